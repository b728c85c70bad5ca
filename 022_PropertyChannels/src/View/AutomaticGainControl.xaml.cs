/*
 * A user control that raises a bubbling AGCLostFocus event once keyboard focus has left it and all
 * its descendants. It consumes mouse presses so they do not reach ancestors. IsAdorner toggles
 * between a rounded, bordered frame with a visible close button and a flat, borderless one.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using PropertyChannels.Interfaces;

namespace PropertyChannels.View
{
    /// <summary>
    /// Interaction logic for AutomaticGainControl.xaml
    /// </summary>
    public partial class AutomaticGainControl
        : UserControl , IPropertyChannelView
    {
        public AutomaticGainControl()
        {
            InitializeComponent();
            // Registered per instance in the constructor so focus loss is reported for the whole
            // lifetime of the control.
            this.IsKeyboardFocusWithinChanged
                += new DependencyPropertyChangedEventHandler(AutomaticGainControl_IsKeyboardFocusWithinChanged);
        }
        public static readonly RoutedEvent AGCLostFocusEvent =
            EventManager.RegisterRoutedEvent("AGCLostFocus",
            RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AutomaticGainControl));
    
        public event RoutedEventHandler AGCLostFocus
        {
            add { AddHandler(AGCLostFocusEvent, value); }
            remove { RemoveHandler(AGCLostFocusEvent, value); }
        }
        void AutomaticGainControl_IsKeyboardFocusWithinChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only a true-to-false change counts; shifting focus among child elements leaves
            // IsKeyboardFocusWithin true and raises nothing.
            if ((bool)e.OldValue && !(bool)e.NewValue)
            {
                RaiseEvent(new RoutedEventArgs(AGCLostFocusEvent, this));
            }
        }

        private void UserControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Handled keeps the press from bubbling to ancestors, except to handlers registered
            // for handled events.
            e.Handled = true;
        }

        #region Implementation of IPropertyChannelView

        /// <summary>
        /// The field starts true without running the setter, so the initial frame is whatever the
        /// markup defines until IsAdorner is first set.
        /// </summary>
        private bool _isAdorner = true;
        public bool IsAdorner
        {
            get
            {
                return _isAdorner;
            }
            set
            {
                _isAdorner = value;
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
