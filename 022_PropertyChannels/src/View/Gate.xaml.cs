using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using UserControl = System.Windows.Controls.UserControl;
using PropertyChannels.Interfaces;

namespace PropertyChannels.View
{
    /// <summary>
    /// Interaction logic for Gate.xaml
    /// </summary>
    public partial class Gate : UserControl, IPropertyChannelView
    {
        #region Constructor

        public Gate()
        {
            // The handler attached below and the IsAdorner setter both rely on the named parts
            // that this call creates.
            InitializeComponent();

            // Watch lost focus events
            IsKeyboardFocusWithinChanged += Gate_IsKeyboardFocusWithinChanged;
        }

        #endregion

        #region LostFocus event publication

        // Routed event

        public static readonly RoutedEvent GateLostFocusEvent = EventManager.RegisterRoutedEvent(
            "GateLostFocus", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Gate));
        
        // Gate control lost focus event
        public event RoutedEventHandler GateLostFocus
        {
            add { AddHandler(GateLostFocusEvent, value); }
            remove { RemoveHandler(GateLostFocusEvent, value); }
        }

        /// <summary>
        /// Raised only on the edge from true to false, so moving between the combo boxes and
        /// up-downs inside the panel stays silent.
        /// </summary>
        private void Gate_IsKeyboardFocusWithinChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Watch lost focus and publish event
            if ((bool)e.OldValue && !(bool)e.NewValue)
            {
                // Bubbles so that the view hosting the gate panel can react.
                RaiseEvent(new RoutedEventArgs(GateLostFocusEvent, this));
            }
        }

        #endregion

        #region Mouse Down Handler

        /// <summary>
        /// Handling the press here keeps clicks on the panel's controls from also acting on the
        /// parent view.
        /// </summary>
        private void UserControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Preclude VS bubble events
            e.Handled = true;
        }

        #endregion

        #region IPropertyChannelView

        /// <summary>
        /// Defaults to floating, in line with the XAML border and the visible close button.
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
                // Each set reapplies the full look for the chosen mode.
                _isAdorner = value;

                if (_isAdorner)
                {
                    // Show associated visual elements of all type
                    buttonClose.Visibility = Visibility.Visible;
                    // Keep these equal to the XAML defaults of a radius of 15 and a thickness of
                    // 1.
                    borderMain.CornerRadius = new CornerRadius(15);
                    borderMain.BorderThickness = new Thickness(1);
                }
                else
                {
                    // Hide the associated visual elements for embedded
                    buttonClose.Visibility = Visibility.Hidden;
                    // Hidden rather than Collapsed keeps the row above Gate Settings in place.
                    borderMain.CornerRadius = new CornerRadius(0);
                    borderMain.BorderThickness = new Thickness(0);
                }
            }
        }

        #endregion
    }
}
