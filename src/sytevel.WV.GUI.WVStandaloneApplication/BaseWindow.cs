using System.Windows;
using System.Windows.Controls;

namespace sytevel.WV.GUI.WVStandaloneApplication
{
    /// <summary>
    /// A window that draws its own chrome from its default style in Themes/Generic.xaml: a title,
    /// minimize, maximize and close buttons, then the content. The style's WindowChrome keeps it
    /// movable by its title and resizable by its edges.
    /// </summary>
    public class BaseWindow : Window
    {
        static BaseWindow()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BaseWindow), new
                FrameworkPropertyMetadata(typeof(BaseWindow)));
        }

        protected Button MinimizeButton { get; private set; }

        protected Button MaximizeButton { get; private set; }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            MinimizeButton = GetTemplateChild("PART_Minimize") as Button;
            MaximizeButton = GetTemplateChild("PART_Maximize") as Button;
            Button closeButton = GetTemplateChild("PART_Close") as Button;

            MinimizeButton.Click += delegate { WindowState = WindowState.Minimized; };
            MaximizeButton.Click += delegate
            {
                WindowState = WindowState == WindowState.Maximized ? WindowState.Normal : WindowState.Maximized;
            };
            closeButton.Click += delegate { Close(); };
        }
    }
}
