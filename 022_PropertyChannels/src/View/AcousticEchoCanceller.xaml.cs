/*
 * A user control that raises its own bubbling AECLostFocus event when keyboard focus leaves it and
 * everything inside it. It also keeps mouse presses from travelling to its ancestors. IsAdorner
 * switches it between a rounded, bordered look with a close button and a flat, borderless look.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using PropertyChannels.Interfaces;

namespace PropertyChannels.View
{
    /// <summary>
    /// Interaction logic for AcousticEchoCanceller.xaml
    /// </summary>
    public partial class AcousticEchoCanceller
        : UserControl , IPropertyChannelView
    {
        public AcousticEchoCanceller()
        {
            InitializeComponent();
            // Subscribing in the constructor lets each instance report focus loss from the start;
            // the handler below turns the change into AECLostFocus.
            IsKeyboardFocusWithinChanged
                += new DependencyPropertyChangedEventHandler(AcousticEchoCanceller_IsKeyboardFocusWithinChanged);
        }
        public static readonly RoutedEvent AECLostFocusEvent =
            EventManager.RegisterRoutedEvent("AECLostFocus",
            RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AcousticEchoCanceller));

        public event RoutedEventHandler AECLostFocus
        {
            add { AddHandler(AECLostFocusEvent, value); }
            remove { RemoveHandler(AECLostFocusEvent, value); }
        }
        void AcousticEchoCanceller_IsKeyboardFocusWithinChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Fires only on the true-to-false change, so moving focus between child elements
            // raises nothing, because IsKeyboardFocusWithin stays true.
            if ((bool)e.OldValue && !(bool)e.NewValue)
            {
                RaiseEvent(new RoutedEventArgs(AECLostFocusEvent, this));
            }
        }

        private void UserControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Handled stops the press bubbling to ancestors, apart from handlers registered for
            // handled events.
            e.Handled = true;
        }

        #region Implementation of IPropertyChannelView

        /// <summary>
        /// Starts true, but the setter is not run at construction, so the first look comes from the
        /// markup until IsAdorner is assigned.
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
