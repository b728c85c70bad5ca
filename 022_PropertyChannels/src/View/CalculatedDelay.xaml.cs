using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using UserControl = System.Windows.Controls.UserControl;
using PropertyChannels.Interfaces;

namespace PropertyChannels.View
{
    /// <summary>
    /// Interaction logic for CalculatedDelay.xaml
    /// </summary>
    public partial class CalculatedDelay : UserControl, IPropertyChannelView
    {
        #region Constructor

        public CalculatedDelay()
        {
            // Must run before the focus handler is attached and before IsAdorner is set, because
            // the named parts only exist after this call.
            InitializeComponent();

            // Watch lost focus events
            IsKeyboardFocusWithinChanged += Delay_IsKeyboardFocusWithinChanged;
        }

        #endregion

        #region LostFocus event publication

        // Routed event

        public static readonly RoutedEvent DelayLostFocusEvent = EventManager.RegisterRoutedEvent(
            "DelayLostFocus", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(CalculatedDelay));

        // Delay control lost focus event
        public event RoutedEventHandler DelayLostFocus
        {
            add { AddHandler(DelayLostFocusEvent, value); }
            remove { RemoveHandler(DelayLostFocusEvent, value); }
        }

        /// <summary>
        /// Raises only when focus moves from inside the panel to outside it; moves between its own
        /// children do not count.
        /// </summary>
        private void Delay_IsKeyboardFocusWithinChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Watch lost focus and publish event
            if ((bool)e.OldValue && !(bool)e.NewValue)
            {
                // A bubbling event, so the table or parent view that holds this panel can catch
                // it.
                RaiseEvent(new RoutedEventArgs(DelayLostFocusEvent, this));
            }
        }

        #endregion

        #region Mouse Down Handler

        /// <summary>
        /// Handling every mouse press here keeps clicks inside the panel from reaching the parent
        /// view.
        /// </summary>
        private void UserControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Preclude VS bubble events
            e.Handled = true;
        }

        #endregion

        #region IPropertyChannelView

        /// <summary>
        /// The default is floating, matching the XAML border radius of 15, thickness of 1 and the
        /// visible close button.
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
                // The look is reapplied on every set, even when the value does not change.
                _isAdorner = value;

                if (_isAdorner)
                {
                    // Show associated visual elements of all type
                    buttonClose.Visibility = Visibility.Visible;
                    // These repeat the XAML defaults, so both places must change together.
                    borderMain.CornerRadius = new CornerRadius(15);
                    borderMain.BorderThickness = new Thickness(1);
                }
                else
                {
                    // Hide the associated visual elements for embedded
                    buttonClose.Visibility = Visibility.Hidden;
                    // Hidden keeps the button's space in the layout, unlike Collapsed.
                    borderMain.CornerRadius = new CornerRadius(0);
                    borderMain.BorderThickness = new Thickness(0);
                }
            }
        }

        #endregion
    }
}
