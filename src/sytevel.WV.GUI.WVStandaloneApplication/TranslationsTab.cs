using sytevel.WV.Framework.VocabularyModel.VocabularyModel.Interfaces;
using sytevel.WV.GUI.WVStandaloneApplication.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using sytevel.WV.Framework.Storage.Interfaces;
using sytevel.WV.Framework.Testing;
using sytevel.WV.GUI.WVStandaloneApplication.Windows.Dialogs;

namespace sytevel.WV.GUI.WVStandaloneApplication
{
    /// <summary>
    /// TabItem representing one tab with translation of vocabulary.
    /// </summary>
    public class TranslationsTab : System.Windows.Controls.TabItem
    {
        private TranslationsControl innerControl;

        #region Constructors

        /// <summary>
        /// A bubbling event, so a single handler on a parent can close any tab.
        /// </summary>
        public static readonly RoutedEvent CloseTabEvent = EventManager.RegisterRoutedEvent(
           "CloseTab", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(TranslationsTab));

        public event RoutedEventHandler CloseTab
        {
            add { AddHandler(CloseTabEvent, value); }
            remove { RemoveHandler(CloseTabEvent, value); }
        }

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // PART_Close is optional in the template. Without it the tab has no close button and
            // never raises CloseTab.
            Button closeButton = this.GetTemplateChild("PART_Close") as Button;
            if (closeButton != null)
            {
                closeButton.Click += new RoutedEventHandler(closeButton_Click);
            }
        }  

        private void closeButton_Click(object sender, RoutedEventArgs e)
        {
            RaiseEvent(new RoutedEventArgs(CloseTabEvent, this));
            
        }

        /// <summary>
        /// Points the tab at its own default style. Without this the plain TabItem style applies
        /// and PART_Close never exists.
        /// </summary>
        static TranslationsTab()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TranslationsTab), new
                FrameworkPropertyMetadata(typeof(TranslationsTab)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TranslationsTab"/> class.
        /// </summary>
        public TranslationsTab(IStorageManager manager)
            : this(string.Empty, manager)
        {
            // Runs after the two-argument constructor, so only tabs made through this overload get
            // the gray and black colours.
            this.Background = Brushes.Gray;
           
            this.BorderBrush = Brushes.Black;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TranslationsTab" /> class.
        /// </summary>
        public TranslationsTab(string tabName, IStorageManager manager)
        {
            innerControl = new TranslationsControl(manager);
            innerControl.Margin = new Thickness(0, 0, 0, 0);
            // Nothing has set this tab's size yet, so the inner control copies NaN and sizes
            // itself automatically.
            innerControl.Width = this.Width;
            innerControl.Height = this.Height;
            Header = tabName;
          
            // Makes the inner control the tab's content.
            AddChild(innerControl);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the inner control.
        /// </summary>
        /// <value>The inner control.</value>
        public TranslationsControl InnerControl
        {
            get { return innerControl; }
        }
        #endregion
    }
}
