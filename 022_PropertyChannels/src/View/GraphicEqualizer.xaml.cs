using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using UserControl = System.Windows.Controls.UserControl;
using PropertyChannels.Interfaces;

namespace PropertyChannels.View
{
    /// <summary>
    /// Interaction logic for GraphicEqualizer.xaml
    /// </summary>
    public partial class GraphicEqualizer : UserControl, IPropertyChannelView
    {
        #region Constructor

        public GraphicEqualizer()
        {
            // The focus handler is attached in the XAML, not here, so this call alone hooks it up.
            InitializeComponent();
        }

        #endregion

        #region LostFocus event publication

        // Routed event

        public static readonly RoutedEvent GraphicEQLostFocusEvent = EventManager.RegisterRoutedEvent(
            "GraphicEQLostFocus", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AutomaticGainControl));

        // Graphic Equalizer lost focus event
        public event RoutedEventHandler GraphicEQLostFocus
        {
            add { AddHandler(GraphicEQLostFocusEvent, value); }
            remove { RemoveHandler(GraphicEQLostFocusEvent, value); }
        }

        /// <summary>
        /// Fires only when focus leaves the whole panel, not when it moves between the panel's own
        /// children.
        /// </summary>
        private void UserControl_IsKeyboardFocusWithinChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Watch lost focus and publish event
            if ((bool)e.OldValue && !(bool)e.NewValue)
            {
                // Raised as a bubbling event so that ancestors can listen for it by its routed
                // event.
                RaiseEvent(new RoutedEventArgs(GraphicEQLostFocusEvent, this));
            }
        }
        #endregion

        #region Mouse Down Handler
        /// <summary>
        /// Stops a mouse press inside the panel from reaching the parent view.
        /// </summary>
        private void UserControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Preclude VS bubble events
            e.Handled = true;
        }
        #endregion

        #region IPropertyChannelView

        /// <summary>
        /// Starts as floating, matching the XAML border and close button.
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
                // The visuals are refreshed on every set, even for a repeated value.
                _isAdorner = value;

                if (_isAdorner)
                {
                    // Show associated visual elements of all type
                    buttonClose.Visibility = Visibility.Visible;
                    // These mirror the XAML defaults of a radius of 15 and a thickness of 1.
                    borderMain.CornerRadius = new CornerRadius(15);
                    borderMain.BorderThickness = new Thickness(1);
                }
                else
                {
                    // Hide the associated visual elements for embedded
                    buttonClose.Visibility = Visibility.Hidden;
                    // Hidden keeps the close button's space so the layout does not shift.
                    borderMain.CornerRadius = new CornerRadius(0);
                    borderMain.BorderThickness = new Thickness(0);
                }
            }
        }
        #endregion
    }
}
