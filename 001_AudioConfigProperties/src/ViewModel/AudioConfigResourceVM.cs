/*
 * Holds one audio resource row for display, with its type, ID, name, enabled flag and group flag,
 * all set once in the constructor. RoutableType turns the resource type into the routing category
 * that ChannelSortComparer ranks on, so rows sort by that category, then group rows before
 * ordinary rows, then by name. GroupTypeName supplies the header text for group rows, and
 * ResourceStyleSelector reads IsGroup to pick the row style. Only IsSelected raises change
 * notification, so bound views follow selection but not the other values.
 */
using static Common.Utahsystem;

namespace AudioConfigProperties.ViewModel
{
    public class AudioConfigResourceVM : ViewModelSupport.ViewModelBase
    {

        #region Private Members
        /// <summary>
        /// Resource type fixed at construction; both GroupTypeName and RoutableType derive from it
        /// on every read.
        /// </summary>
        PropertyResourceType _propertyResourceType;
        bool _isGroup;
        string _name;
        uint _id;
        bool _isSelected;
        uint _physicalComponentID;
        bool _isEnabled;
        #endregion

        #region Constructors
        /// <summary>
        /// A group row and the ordinary rows of the same type share one RoutableType, so the
        /// comparer keeps them together and puts the group row first through its IsGroup check.
        /// </summary>
        public AudioConfigResourceVM(PropertyResourceType resourceType,
                                     uint id,
                                     string name,
                                     bool isEnabled,
                                     bool isGroup)
        {
            _propertyResourceType = resourceType;
            _id = id;
            _name = name;
            _isGroup = isGroup;
            _isEnabled = isEnabled;
        }
        #endregion

        #region Public Properties
        public PropertyResourceType PropertyResourceType
        {
            get { return _propertyResourceType; }
        }
        /// <summary>
        /// The type of the group that will be describe in this class if it's a group
        /// For each type
        /// </summary>
        public string GroupTypeName
        {
            get
            {
                // For example, a Fader group row shows the fader header and, through RoutableType,
                // ranks 101, so it sorts after submixes at 100.
                switch (_propertyResourceType)
                {
                    case PropertyResourceType.Microphone:
                        return Properties.Resources.GroupHeader_Microphone;
                    // BasicMicrophone shares the microphone header but maps to AudioCodecInput, so
                    // its rows sort at rank 3 rather than with the microphones.
                    case PropertyResourceType.BasicMicrophone:
                        return Properties.Resources.GroupHeader_Microphone;
                    case PropertyResourceType.LineInput:
                        return Properties.Resources.GroupHeader_LineInput;
                    case PropertyResourceType.BeamformingMic:
                        return Properties.Resources.GroupHeader_BeamformingMic;

                    // Outputs and GR outputs share one header text, yet they map to different
                    // routable types, ranked 50 and 51.
                    case PropertyResourceType.Output:
                    case PropertyResourceType.OutputGR:
                        return Properties.Resources.GroupHeader_LineOutput;

                    case PropertyResourceType.TelcoRx:
                        return Properties.Resources.GroupHeader_TelcoRx;
                    case PropertyResourceType.TelcoTx:
                        return Properties.Resources.GroupHeader_TelcoTx;

                    case PropertyResourceType.Submix:
                        return Properties.Resources.GroupHeader_Submix;
                    case PropertyResourceType.Fader:
                        return Properties.Resources.GroupHeader_Fader;
                    case PropertyResourceType.GatingGroup:
                        return Properties.Resources.GroupHeader_GatingGroup;

                    // Types without a header here return an empty string rather than null, so a
                    // bound header shows blank.
                    default:
                        return "";
                }
            }
        }
        public bool IsGroup
        {
            get { return _isGroup; }
        }
        public RoutableType RoutableType
        {
            // Computed on each read from the fixed resource type, so the sort rank cannot change
            // during the row's lifetime.
            get { return PropertyResourceTypeToRoutableType(PropertyResourceType); }
        }
        public string Name
        {
            get { return _name; }
        }
        public uint ID
        {
            get { return _id; }
        }
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                // The string must match the property name exactly or bindings on IsSelected will
                // not update.
                RaisePropertyChanged("IsSelected");
            } 
        }
        public uint PhysicalComponentID
        {
            get { return _physicalComponentID; }
        }
        public bool IsEnabled
        {
            get { return _isEnabled; }
            // No PropertyChanged is raised here, so a view bound to IsEnabled will not refresh
            // when code changes it.
            set
            {
                _isEnabled = value;
            }
        }
        #endregion

        /// <summary>
        /// GatingGroup has a header in GroupTypeName but no case here, so it maps to Any.
        /// ChannelSortComparer ranks Any at 150, which puts gating groups after every listed type.
        /// </summary>
        private RoutableType PropertyResourceTypeToRoutableType(PropertyResourceType propertyResourceType)
        {
            switch (propertyResourceType)
            {
                case PropertyResourceType.BeamformingMic:
                    return RoutableType.BeamformingMic;
                case PropertyResourceType.Fader:
                    return RoutableType.Fader;
                case PropertyResourceType.LineInput:
                    return RoutableType.LineInput;
                case PropertyResourceType.Microphone:
                    return RoutableType.Microphone;
                case PropertyResourceType.BasicMicrophone:
                    return RoutableType.AudioCodecInput;
                case PropertyResourceType.Output:
                    return RoutableType.Output;
                case PropertyResourceType.OutputGR:
                    return RoutableType.AudioCodecOutput;
                case PropertyResourceType.Submix:
                    return RoutableType.Submix;
                case PropertyResourceType.TelcoRx:
                    return RoutableType.TelcoRx;
                case PropertyResourceType.TelcoTx:
                    return RoutableType.TelcoTx;
                // Any unmatched type lands here and shares the lowest sort rank with the others.
                default:
                    return RoutableType.Any;
            }
        }
    }
}
