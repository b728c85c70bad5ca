using PropertyChannels.Enumerations;
using PropertyChannels.Interfaces;
using PropertyChannels.View;
using RoomRWrappers.Interfaces;

namespace PropertyChannels.ViewModel
{
    /// <summary>
    /// Panel of a fader channel: builds the Fader view with this view model as its data context.
    /// </summary>
    public class FaderVM : PropertyBaseVM
    {
        public FaderVM(IPropertyBase propertyBase, IWChannel reference, EExtendedPropertiesLayoutType context = EExtendedPropertiesLayoutType.Adorner)
            : base(propertyBase, reference)
        {
            Context = context;
            _vChannel = new Fader();
            ViewChannel.DataContext = this;
        }

        /// <summary>
        /// The same panel with the edit mode and runtime editing passed down to its channels.
        /// </summary>
        public FaderVM(IPropertyBase propertyBase, IWChannel reference, EExtendedPropertiesLayoutType context, EEditMode editMode, bool canEditRuntime)
            : base(propertyBase, reference, editMode, canEditRuntime)
        {
            Context = context;
            _vChannel = new Fader();
            ViewChannel.DataContext = this;
        }
    }
}
