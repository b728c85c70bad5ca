/*
 * Noise-canceler panel implementing IPropertyChannelView. When keyboard focus leaves the control,
 * it raises a bubbling NoiseCancellerLostFocus routed event so its container knows the user is
 * done. IsAdorner flips the panel between a framed floating look with a close button and a
 * borderless embedded one.
 */
namespace PropertyChannels.View
{
    using PropertyChannels.Interfaces;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    /// <summary>
    /// Interaction logic for NoiseCanceller.xaml
    /// </summary>
    public partial class NoiseCanceler : System.Windows.Controls.UserControl, IPropertyChannelView
    {
        // We'll use this event to inform the container that we're done with the NCET
        public event RoutedEventHandler NoiseCancellerLostFocus
        {
            add { AddHandler(NoiseCancellerLostFocusEvent, value); }
            remove { RemoveHandler(NoiseCancellerLostFocusEvent, value); }
        }

        /// <summary>
        /// Static, so it is registered with the event system once for the NoiseCanceler type; the
        /// add and remove accessors above attach handlers through it.
        /// </summary>
        public static readonly RoutedEvent NoiseCancellerLostFocusEvent =
            EventManager.RegisterRoutedEvent(
            "NoiseCancellerLostFocus",
            RoutingStrategy.Bubble,
            typeof(RoutedEventHandler),
            typeof(NoiseCanceler));

        /// <summary>
        /// The constructor does not run the IsAdorner setter, so until it is assigned the visuals
        /// are whatever the markup defines.
        /// </summary>
        private bool _isAdorner = true;

        public NoiseCanceler()
        {
            this.InitializeComponent();

            this.IsKeyboardFocusWithinChanged += new DependencyPropertyChangedEventHandler(UserControl1_IsKeyboardFocusWithinChanged);
        }

        private void UserControl1_IsKeyboardFocusWithinChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // OldValue true and NewValue false means focus was somewhere inside and has now left
            // the control entirely.
            if (((bool)e.OldValue) && (!(bool)e.NewValue))
            {
                RaiseEvent(new RoutedEventArgs(NoiseCanceler.NoiseCancellerLostFocusEvent, this));
            }
        }
        private void userControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Stops the mouse press from routing on to parent elements.
            e.Handled = true;
        }

        #region Interface IPropertyChannelView

        public bool IsAdorner
        {
            get { return _isAdorner; }
            set
            {
                _isAdorner = value;
                // Collapsed removes the close button from layout; zero radius and thickness let
                // the panel sit flush in its host.
                if (_isAdorner)
                {
                    this.buttonClose.Visibility = System.Windows.Visibility.Visible;
                    this.borderMain.CornerRadius = new CornerRadius(15);
                    this.borderMain.BorderThickness = new Thickness(1);
                }
                else
                {
                    this.buttonClose.Visibility = System.Windows.Visibility.Collapsed;
                    this.borderMain.CornerRadius = new CornerRadius(0);
                    this.borderMain.BorderThickness = new Thickness(0);
                }
            }
        }
        #endregion
    }
}
