/*
 * Limiter panel implementing IPropertyChannelView that tells its host when the user is done with
 * it, and that can be drawn as a floating adorner or flat. When keyboard focus leaves the whole
 * control, a bubbling LimiterLostFocus routed event goes up to the container. IsAdorner switches
 * the close button and border between the two looks.
 */
namespace PropertyChannels.View
{
    using PropertyChannels.Interfaces;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    /// <summary>
    /// Interaction logic for Limiter.xaml
    /// </summary>
    public partial class Limiter : System.Windows.Controls.UserControl, IPropertyChannelView
    {
        // We'll use this event to inform the container that we're done with the Limiter
        public event RoutedEventHandler LimiterLostFocus
        {
            add { AddHandler(LimiterLostFocusEvent, value); }
            remove { RemoveHandler(LimiterLostFocusEvent, value); }
        }

        /// <summary>
        /// Registered once for the type; bubbling lets any ancestor handle it without holding a
        /// reference to the Limiter.
        /// </summary>
        public static readonly RoutedEvent LimiterLostFocusEvent =
            EventManager.RegisterRoutedEvent(
            "LimiterLostFocus",
            RoutingStrategy.Bubble,
            typeof(RoutedEventHandler),
            typeof(Limiter));

        private bool _isAdorner = true;

        public Limiter()
        {
            this.InitializeComponent();

            this.IsKeyboardFocusWithinChanged += new DependencyPropertyChangedEventHandler(Limiter_IsKeyboardFocusWithinChanged);
        }

        private void Limiter_IsKeyboardFocusWithinChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Raises only on the true-to-false change, when focus moves from inside the control to
            // outside; moving focus between child controls raises nothing.
            if (((bool)e.OldValue) && (!(bool)e.NewValue))
            {
                RaiseEvent(new RoutedEventArgs(Limiter.LimiterLostFocusEvent, this));
            }
        }
        private void UserControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Marking the press handled stops it bubbling to ancestors.
            e.Handled = true;
        }

        #region Interface IPropertyChannelView

        public bool IsAdorner
        {
            get { return _isAdorner; }
            set
            {
                _isAdorner = value;
                // Adorner look: visible close button, corner radius 15 and a 1-pixel border.
                // Otherwise the button is collapsed and the border is squared with zero thickness.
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
