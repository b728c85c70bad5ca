using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common;
using PropertyChannels.Enumerations;
using PropertyChannels.Interfaces;
using PropertyChannels.View;
using RoomRWrappers.Interfaces;

namespace PropertyChannels.ViewModel
{
    /// <summary>
    /// Panel of a basic microphone / line input channel: builds the BasicMicLineInput view with this view model as its data context.
    /// Its status buttons open the filter and automatic gain control editors of the channel.
    /// </summary>
    public class BasicMicLineInputVM : PropertyBaseVM
    {
        private ICommand _audioFilterCommand;
        private ICommand _automaticGainControlCommand;

        public BasicMicLineInputVM(IPropertyBase propertyBase, IWChannel reference, EExtendedPropertiesLayoutType context = EExtendedPropertiesLayoutType.Adorner)
            : base(propertyBase, reference)
        {
            Context = context;
            _vChannel = new BasicMicLineInput();
            ViewChannel.DataContext = this;
            AdornedLocationElement = (_vChannel as BasicMicLineInput).viewBox;
        }

        /// <summary>
        /// The same panel with the edit mode and runtime editing passed down to its channels.
        /// </summary>
        public BasicMicLineInputVM(IPropertyBase propertyBase, IWChannel reference, EExtendedPropertiesLayoutType context, EEditMode editMode, bool canEditRuntime)
            : base(propertyBase, reference, editMode, canEditRuntime)
        {
            Context = context;
            _vChannel = new BasicMicLineInput();
            ViewChannel.DataContext = this;
            AdornedLocationElement = (_vChannel as BasicMicLineInput).viewBox;
        }

        /// <summary>
        /// Opens the filter editor next to the button passed as the parameter; without one nothing opens.
        /// </summary>
        public ICommand AudioFilterProperties
        {
            get
            {
                if (_audioFilterCommand == null)
                    _audioFilterCommand = new RelayCommand(param => { if (param != null) new AudioFilterVM(_propertyBase, AdornedLocationElement, param as UIElement, Reference, IsAutoApply, EditMode, Context); }, param => true);
                return _audioFilterCommand;
            }
        }

        public ICommand AutomaticGainControlProperties
        {
            get
            {
                if (_automaticGainControlCommand == null)
                    _automaticGainControlCommand = new RelayCommand(param => { if (param != null) new AutomaticGainControlVM(_propertyBase, AdornedLocationElement, param as Control, Reference, IsAutoApply, EditMode, Context); }, param => true);
                return _automaticGainControlCommand;
            }
        }
    }
}
