using System.Windows;
using System.Windows.Input;
using Common;
using PropertyChannels.Enumerations;
using PropertyChannels.Interfaces;
using PropertyChannels.View;
using RoomRWrappers.Interfaces;

namespace PropertyChannels.ViewModel
{
    /// <summary>
    /// Panel of an output channel with its own filters and gain control: builds the OutputGR view with this view model as its data context.
    /// Its status buttons open the filter, compressor and delay editors of the channel.
    /// </summary>
    public class OutputGRVM : PropertyBaseVM
    {
        private ICommand _audioFilterCommand;
        private ICommand _compressorCommand;
        private ICommand _delayCommand;

        public OutputGRVM(IPropertyBase propertyBase, IWChannel reference, EExtendedPropertiesLayoutType context = EExtendedPropertiesLayoutType.Adorner)
            : base(propertyBase, reference)
        {
            Context = context;
            _vChannel = new OutputGR();
            ViewChannel.DataContext = this;
            AdornedLocationElement = (_vChannel as OutputGR).viewBox;
        }

        /// <summary>
        /// The same panel with the edit mode and runtime editing passed down to its channels.
        /// </summary>
        public OutputGRVM(IPropertyBase propertyBase, IWChannel reference, EExtendedPropertiesLayoutType context, EEditMode editMode, bool canEditRuntime)
            : base(propertyBase, reference, editMode, canEditRuntime)
        {
            Context = context;
            _vChannel = new OutputGR();
            ViewChannel.DataContext = this;
            AdornedLocationElement = (_vChannel as OutputGR).viewBox;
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

        public ICommand CompressorProperties
        {
            get
            {
                if (_compressorCommand == null)
                    _compressorCommand = new RelayCommand(param => { if (param != null) new CompressorVM(_propertyBase, AdornedLocationElement, param as UIElement, Reference, IsAutoApply, EditMode, Context); }, param => true);
                return _compressorCommand;
            }
        }

        public ICommand DelayProperties
        {
            get
            {
                if (_delayCommand == null)
                    _delayCommand = new RelayCommand(param => { if (param != null) new CalculatedDelayVM(_propertyBase, AdornedLocationElement, param as UIElement, Reference, IsAutoApply, EditMode, Context); }, param => true);
                return _delayCommand;
            }
        }
    }
}
