/*
 * A base for dialog windows: once BaseWindow's template is applied, it hides the minimize and
 * maximize buttons.
 */
using System.Windows;
using System.Windows.Controls;

namespace sytevel.WV.GUI.WVStandaloneApplication
{
    public class BaseDialogWindow : BaseWindow
    {
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            MinimizeButton.Visibility = Visibility.Hidden;
            MaximizeButton.Visibility = Visibility.Hidden;
        }
    }
}
