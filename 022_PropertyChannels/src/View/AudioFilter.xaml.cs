/*
 * Hosts a filter editor whose nodes are dragged with the mouse. Pressing a node captures the mouse
 * and selects its FilterVM, moving the mouse repositions the node by margin inside MainGrid, and
 * releasing the button ends the drag. A bandwidth handle works the same way, turning horizontal
 * drag distance into a clamped Bandwidth value. Grid size changes go to the AudioFilterVM, loss of
 * keyboard focus is raised as a bubbling AudioFilterLostFocus event, and IsAdorner switches
 * between a framed look with a close button and a flat one.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using PropertyChannels.Interfaces;
using PropertyChannels.ViewModel;

namespace PropertyChannels.View
{
    /// <summary>
    /// Interaction logic for AudioFilter.xaml
    /// </summary>
    public partial class AudioFilter
        : UserControl , IPropertyChannelView
    {

        public AudioFilter()
        {
            InitializeComponent();
            IsKeyboardFocusWithinChanged
                += new DependencyPropertyChangedEventHandler(AudioFilter_IsKeyboardFocusWithinChanged);
        }
        public static readonly RoutedEvent AudioFilterLostFocusEvent =
            EventManager.RegisterRoutedEvent("AudioFilterLostFocus",
            RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AudioFilter));

        public event RoutedEventHandler AudioFilterLostFocus
        {
            add { AddHandler(AudioFilterLostFocusEvent, value); }
            remove { RemoveHandler(AudioFilterLostFocusEvent, value); }
        }
        void AudioFilter_IsKeyboardFocusWithinChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Raised only when focus leaves the control and all its children; moving between
            // children keeps IsKeyboardFocusWithin true.
            if ((bool)e.OldValue && !(bool)e.NewValue)
            {
                RaiseEvent(new RoutedEventArgs(AudioFilterLostFocusEvent, this));
            }
        }

        private void UserControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Marking the press handled keeps it from bubbling past this control.
            e.Handled = true;
        }

        private void e_MouseMove(object sender, MouseEventArgs e)
        {
            // Acts only during a drag started by e_MouseDown's capture, which also keeps moves
            // arriving after the pointer leaves the node.
            if (((FrameworkElement)sender).IsMouseCaptured)
            {
                Point point = e.MouseDevice.GetPosition(MainGrid);
                FrameworkElement node = sender as FrameworkElement;
                FilterVM viewModel = (FilterVM)node.DataContext;
                // Centres the node under the pointer. For a 20×20 node with the pointer at
                // (200,120) in MainGrid, the margin becomes (190,110,0,0).
                viewModel.NodeMargin = new Thickness(point.X - node.Width/2.0, point.Y - node.Height/2.0, 0, 0);
            }
        }

        private void e_MouseUp(object sender, MouseButtonEventArgs e)
        {
            ((FrameworkElement)sender).ReleaseMouseCapture();
        }

        public void e_MouseDown(object sender, MouseButtonEventArgs e)
        {
            ((FrameworkElement)sender).CaptureMouse();
            FilterVM filterVM = ((FrameworkElement) sender).DataContext as FilterVM;
            // The node stays captured even when its DataContext is not a FilterVM; only the
            // selection is skipped.
            if (filterVM != null)
            {
                filterVM.NodeSelected();
            }
        }

        private void Grid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            AudioFilterVM viewModel = this.DataContext as AudioFilterVM;
            if (viewModel != null)
            {
                // Lets the view model respond to the grid's new width and height each time layout
                // resizes it.
                viewModel.SizeChanged(e.NewSize.Width, e.NewSize.Height);
            }
        }
        #region Implementation of IPropertyChannelView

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

        private void DoubleUpDown_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key.Equals(Key.Return))
            {
                // Swallowing Return in the tunnelling preview stage keeps the up-down control and
                // later KeyDown handlers from receiving it.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Bandwidth at the moment of the press; the drag is measured from this value and from
        /// _bandwidthMouseDownPoint.
        /// </summary>
        private decimal _bandwidthClick = 0;
        private Point _bandwidthMouseDownPoint;
        private void BandwidthAdjust_MouseDown(object sender, MouseButtonEventArgs e)
        {
            _bandwidthMouseDownPoint = e.MouseDevice.GetPosition(MainGrid);
            ((FrameworkElement)sender).CaptureMouse();
            FilterVM filterVM = ((FrameworkElement)sender).DataContext as FilterVM;
            if (filterVM != null)
            {
                _bandwidthClick = filterVM.Bandwidth;
                filterVM.NodeSelected();
            }
        }

        private void BandwidthAdjust_MouseUp(object sender, MouseButtonEventArgs e)
        {
            ((FrameworkElement)sender).ReleaseMouseCapture();
        }
        private void BandwidthAdjust_MouseMove(object sender, MouseEventArgs e)
        {
            if (((FrameworkElement)sender).IsMouseCaptured)
            {
                Point point = e.MouseDevice.GetPosition(MainGrid);
                // One bandwidth unit maps to 20 pixels, and only the horizontal offset counts. The
                // result is clamped to 1–100 pixels, which gives a bandwidth of 0.05 to 5.0. For
                // example, starting at 1.0 (20 px) and dragging 30 px right gives 20+30+1 = 51 px,
                // so the bandwidth becomes 2.55.
                double deltaPixels = (double)(_bandwidthClick * 20);
                double newBandwidthPixels = point.X + deltaPixels - _bandwidthMouseDownPoint.X + 1;
                if (newBandwidthPixels < 1)
                {
                    newBandwidthPixels = 1;
                }
                else if (newBandwidthPixels > 100)
                {
                    newBandwidthPixels = 100;
                }
                FilterVM filterVM = ((FrameworkElement)sender).DataContext as FilterVM;
                filterVM.Bandwidth = (decimal)(newBandwidthPixels * 0.05);
            }
        }
    }
}
