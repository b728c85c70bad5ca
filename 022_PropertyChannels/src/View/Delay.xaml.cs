using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using UserControl = System.Windows.Controls.UserControl;
using PropertyChannels.Interfaces;

namespace PropertyChannels.View
{
    /// <summary>
    /// Interaction logic for Delay.xaml
    /// </summary>
    public partial class Delay : UserControl, IPropertyChannelView
    {
        #region Constructor

        public Delay()
        {
            // The named elements used by IsAdorner only exist after this call.
            InitializeComponent();

            // Watch lost focus events
            IsKeyboardFocusWithinChanged += Delay_IsKeyboardFocusWithinChanged;
        }

        #endregion

        #region LostFocus event publication

        // Routed event

        public static readonly RoutedEvent DelayLostFocusEvent = EventManager.RegisterRoutedEvent(
            "DelayLostFocus", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Delay));

        // Delay control lost focus event
        public event RoutedEventHandler DelayLostFocus
        {
            add { AddHandler(DelayLostFocusEvent, value); }
            remove { RemoveHandler(DelayLostFocusEvent, value); }
        }

        /// <summary>
        /// Only a change from true to false counts as focus leaving, so focus moving between the
        /// panel's own controls raises nothing.
        /// </summary>
        private void Delay_IsKeyboardFocusWithinChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Watch lost focus and publish event
            if ((bool)e.OldValue && !(bool)e.NewValue)
            {
                // This bubbles up from the panel, letting any ancestor handle the lost focus.
                RaiseEvent(new RoutedEventArgs(DelayLostFocusEvent, this));
            }
        }

        #endregion

        #region Mouse Down Handler

        /// <summary>
        /// Stops a press inside the panel from bubbling on to the parent view.
        /// </summary>
        private void UserControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Preclude VS bubble events
            e.Handled = true;
        }

        #endregion

        #region IPropertyChannelView

        /// <summary>
        /// True by default, matching the rounded, bordered XAML with a visible close button.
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
                // The value is stored before the visuals change; there is no early return when it
                // is unchanged.
                _isAdorner = value;

                if (_isAdorner)
                {
                    // Show associated visual elements of all type
                    buttonClose.Visibility = Visibility.Visible;
                    // These match the XAML defaults of a radius of 15 and a thickness of 1, so
                    // keep the two in step.
                    borderMain.CornerRadius = new CornerRadius(15);
                    borderMain.BorderThickness = new Thickness(1);
                }
                else
                {
                    // Hide the associated visual elements for embedded
                    buttonClose.Visibility = Visibility.Hidden;
                    // Hidden instead of Collapsed keeps the header row the same height whether the
                    // panel floats or is embedded.
                    borderMain.CornerRadius = new CornerRadius(0);
                    borderMain.BorderThickness = new Thickness(0);
                }
            }
        }

        #endregion
    }
}
