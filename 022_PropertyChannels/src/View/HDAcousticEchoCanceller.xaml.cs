/*
 * Raises one bubbling routed event when keyboard focus leaves this control and all its children,
 * so parent views can react, and stops mouse-down events from going further up the tree. The focus
 * handler is attached in the constructor, after the XAML content is built.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using UserControl = System.Windows.Controls.UserControl;


namespace PropertyChannels.View
{
    /// <summary>
    /// Interaction logic for HDAcousticEchoCanceller.xaml
    /// </summary>
    public partial class HDAcousticEchoCanceller : UserControl
    {
        #region Constructor

        public HDAcousticEchoCanceller()
        {
            InitializeComponent();

            // Watch lost focus events
            IsKeyboardFocusWithinChanged += AcousticEchoCanceller_IsKeyboardFocusWithinChanged;
        }

        #endregion

        #region LostFocus event publication

        // Routed event

        public static readonly RoutedEvent HDAECLostFocusEvent = EventManager.RegisterRoutedEvent(
            "HDAECLostFocus", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AcousticEchoCanceller));

        // Echo canceller lost focus event
        public event RoutedEventHandler AECLostFocus
        {
            add { AddHandler(HDAECLostFocusEvent, value); }
            remove { RemoveHandler(HDAECLostFocusEvent, value); }
        }

        /// <summary>
        /// IsKeyboardFocusWithin stays true while focus moves between child elements, so the event
        /// fires only on the true-to-false change, when focus leaves the control entirely. Gaining
        /// focus raises nothing.
        /// </summary>
        private void AcousticEchoCanceller_IsKeyboardFocusWithinChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Watch lost focus and publish event
            if ((bool)e.OldValue && !(bool)e.NewValue)
            {
                RaiseEvent(new RoutedEventArgs(HDAECLostFocusEvent, this));
            }
        }

        #endregion

        #region Mouse Down Handler

        /// <summary>
        /// Marking the event handled stops the bubbling mouse-down from reaching the ordinary
        /// handlers of parent elements.
        /// </summary>
        private void UserControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Preclude VS bubble events
            e.Handled = true;
        }

        #endregion
    }
}
