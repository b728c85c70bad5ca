using PropertyChannels.Enumerations;
using PropertyChannels.Interfaces;
using PropertyChannels.View;
using RoomRWrappers.Interfaces;

namespace PropertyChannels.ViewModel
{
    /// <summary>
    /// Panel of an output channel: builds the Output view with this view model as its data context.
    /// </summary>
    public class OutputVM : PropertyBaseVM
    {
        public OutputVM(IPropertyBase propertyBase, IWChannel reference, EExtendedPropertiesLayoutType context = EExtendedPropertiesLayoutType.Adorner)
            : base(propertyBase, reference)
        {
            Context = context;
            _vChannel = new Output();
            ViewChannel.DataContext = this;
        }

        /// <summary>
        /// The same panel with the edit mode and runtime editing passed down to its channels.
        /// </summary>
        public OutputVM(IPropertyBase propertyBase, IWChannel reference, EExtendedPropertiesLayoutType context, EEditMode editMode, bool canEditRuntime)
            : base(propertyBase, reference, editMode, canEditRuntime)
        {
            Context = context;
            _vChannel = new Output();
            ViewChannel.DataContext = this;
        }
    }
}
