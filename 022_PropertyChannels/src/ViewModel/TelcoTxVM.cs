using PropertyChannels.Enumerations;
using PropertyChannels.Interfaces;
using PropertyChannels.View;
using RoomRWrappers.Interfaces;

namespace PropertyChannels.ViewModel
{
    /// <summary>
    /// Panel of a telephone transmit channel: builds the TelcoTx view with this view model as its data context.
    /// </summary>
    public class TelcoTxVM : PropertyBaseVM
    {
        public TelcoTxVM(IPropertyBase propertyBase, IWChannel reference, EExtendedPropertiesLayoutType context = EExtendedPropertiesLayoutType.Adorner)
            : base(propertyBase, reference)
        {
            Context = context;
            _vChannel = new TelcoTx();
            ViewChannel.DataContext = this;
        }

        /// <summary>
        /// The same panel with the edit mode and runtime editing passed down to its channels.
        /// </summary>
        public TelcoTxVM(IPropertyBase propertyBase, IWChannel reference, EExtendedPropertiesLayoutType context, EEditMode editMode, bool canEditRuntime)
            : base(propertyBase, reference, editMode, canEditRuntime)
        {
            Context = context;
            _vChannel = new TelcoTx();
            ViewChannel.DataContext = this;
        }
    }
}
