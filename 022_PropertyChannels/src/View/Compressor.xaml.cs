using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using UserControl = System.Windows.Controls.UserControl;
using PropertyChannels.Interfaces;

namespace PropertyChannels.View
{
    /// <summary>
    /// Interaction logic for Compressor.xaml
    /// </summary>
    public partial class Compressor : UserControl, IPropertyChannelView
    {
        #region Constructor

        /// <summary>
        /// Builds the panel from its XAML, then starts watching keyboard focus so the panel can
        /// report when focus leaves it.
        /// </summary>
        public Compressor()
        {
            // Must run before anything below, because the named parts such as buttonClose and
            // borderMain are only assigned here.
            InitializeComponent();

            // Watch lost focus events
            IsKeyboardFocusWithinChanged += Compressor_IsKeyboardFocusWithinChanged;
        }

        #endregion
        
        #region LostFocus event publication

        // Routed event

        public static readonly RoutedEvent CompressorLostFocusEvent = EventManager.RegisterRoutedEvent(
            "CompressorLostFocus", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Compressor));

        // Compressor lost focus event
        public event RoutedEventHandler CompressorLostFocus
        {
            add { AddHandler(CompressorLostFocusEvent, value); }
            remove { RemoveHandler(CompressorLostFocusEvent, value); }
        }

        /// <summary>
        /// Fires only on a true-to-false change, so moving focus between child controls inside the
        /// panel raises nothing.
        /// </summary>
        private void Compressor_IsKeyboardFocusWithinChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Watch lost focus and publish event
            if ((bool)e.OldValue && !(bool)e.NewValue)
            {
                // Bubbles from this panel, so a parent view can handle it without holding a
                // reference to the panel.
                RaiseEvent(new RoutedEventArgs(CompressorLostFocusEvent, this));
            }
        }

        #endregion

        #region Mouse Down Handler

        /// <summary>
        /// Marking the press handled stops it from bubbling to the parent view, so a click inside
        /// the panel is not also taken as a click on whatever holds it.
        /// </summary>
        private void UserControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Preclude VS bubble events
            e.Handled = true;
        }

        #endregion

        #region IPropertyChannelView

        /// <summary>
        /// Starts as floating, which matches the rounded border and visible close button declared
        /// in the XAML.
        /// </summary>
        bool _isAdorner = true;

        /// <summary>
        /// Gets and sets an indication that the control is an 
        /// adorner (standalone control) or is in a table of 
        /// controls in a parent view.
        /// </summary>
        public bool IsAdorner
        {
            get { return _isAdorner; }
            set
            {
                // The field is stored first and the setter always reapplies the look, so setting
                // the same value twice is harmless.
                _isAdorner = value;

                if (_isAdorner)
                {
                    // Show associated visual elements of all type
                    buttonClose.Visibility = Visibility.Visible;
                    // These values repeat the XAML defaults and have to stay in step with them.
                    borderMain.CornerRadius = new CornerRadius(15);
                    borderMain.BorderThickness = new Thickness(1);
                }
                else
                {
                    // Hide the associated visual elements for embedded
                    buttonClose.Visibility = Visibility.Hidden;
                    // Hidden rather than Collapsed, so the close button keeps its space and
                    // embedded panels lay out the same as floating ones.
                    borderMain.CornerRadius = new CornerRadius(0);
                    borderMain.BorderThickness = new Thickness(0);
                }
            }
        }

        #endregion
    }
}
