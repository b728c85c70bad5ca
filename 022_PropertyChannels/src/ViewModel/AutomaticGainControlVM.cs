using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;
using PropertyChannels.Enumerations;
using PropertyChannels.Helpers;
using PropertyChannels.Interfaces;
using PropertyChannels.View;
using RoomRWrappers.Interfaces;

namespace PropertyChannels.ViewModel
{
    /// <summary>
    /// The automatic gain control panel of a channel, shown on construction over the pressed
    /// control (adorner) or in a dialog, like the noise canceller panel.
    /// </summary>
    public class AutomaticGainControlVM : ExtendedPropertiesBaseVM
    {
        #region Fields
        private PropertyAdorner _propertyAdorner;
        private AutomaticGainControl _vChannel;
        #endregion

        #region Constructors
        public AutomaticGainControlVM(IPropertyBase propertyBase, UIElement adornedLocationElement, Control adornedElement,
            IWChannel reference, bool isAutoApply, EEditMode editMode, EExtendedPropertiesLayoutType layoutType =
            EExtendedPropertiesLayoutType.Adorner)
            : base(propertyBase, reference, isAutoApply, editMode)
        {
            _layoutType = layoutType;
            _adornedUIElement = adornedElement;
            _vChannel = new AutomaticGainControl();

            switch (_layoutType)
            {
                case EExtendedPropertiesLayoutType.Grid:
                case EExtendedPropertiesLayoutType.Vertical:
                case EExtendedPropertiesLayoutType.Adorner:
                    _propertyAdorner = new PropertyAdorner(adornedElement, adornedLocationElement, _vChannel,
                        PropertyAdorner.ERelativeOrigin.BottomRight, PropertyAdorner.ERelativeOrigin.TopLeft);
                    AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(_adornedUIElement);

                    if (adornerLayer != null)
                        adornerLayer.Add(_propertyAdorner);

                    _propertyAdorner.Loaded += new RoutedEventHandler(_propertyAdorner_Loaded);
                    _vChannel.AGCLostFocus += new RoutedEventHandler(_vChannel_LostFocus);
                    _vChannel.DataContext = this;
                    break;

                case EExtendedPropertiesLayoutType.Dialog:
                    PropertyDialog vDialog = new PropertyDialog();
                    vDialog.presenter.Content = _vChannel;
                    _vChannel.DataContext = this;
                    (_vChannel as IPropertyChannelView).IsAdorner = false;
                    vDialog.ShowDialog();
                    break;
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Focus the close button.
        /// </summary>
        private void _propertyAdorner_Loaded(object sender, RoutedEventArgs e)
        {
            _propertyAdorner.Dispatcher.BeginInvoke(DispatcherPriority.Input, new ThreadStart(delegate
            {
                _vChannel.buttonClose.Focus();
            }));
        }

        /// <summary>
        /// Handle View lost focus. Remove the Adorner.
        /// </summary>
        void _vChannel_LostFocus(object sender, RoutedEventArgs e)
        {
            PropertyAdorner.RemovePropertyAdorner(_adornedUIElement);
        }
        #endregion
    }
}
