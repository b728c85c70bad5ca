/*
 * Wraps one resource that a preset may contain, holding its kind, ID, name, group flag and two
 * linked flags for inclusion and selection. The kind is translated two ways: into a localized
 * header label that the group converter matches on, and into a RoutableType that the sort comparer
 * ranks. The IncludedInPreset and IsSelected setters update each other, so a row selected through
 * them is always included and an excluded row is never selected.
 */
using System;
using ViewModelSupport;
using static Common.Utahsystem;
using PresetProperties.Properties;
namespace PresetProperties.ViewModel
{
    public class PresetResourceVM : ViewModelBase
    {
        private PropertyResourceType _propertyResourceType;
        private bool _includedInPreset;
        private bool _isGroup;
        private string _name;
        private uint _id;
        private bool _isSelected;
        private uint _physicalComponentID;
        private bool _isEnabled;
        /// <summary>
        /// Only the kind, ID, name and group flag are fixed here; IsSelected and IsEnabled start
        /// false.
        /// </summary>
        public PresetResourceVM(PropertyResourceType resourceType, uint id, string name, bool isGroup, bool includedInPreset = false)
        {
            this._propertyResourceType = resourceType;
            this._id = id;
            this._name = name;
            this._includedInPreset = includedInPreset;
            this._isGroup = isGroup;
        }

        public PropertyResourceType PropertyResourceType
        {
            get { return _propertyResourceType; }
        }

        public string GroupName
        {
            get 
            {
                // Both mic input kinds share the microphone header and both output kinds share the
                // line output header, so the converter treats each pair as one group.
                switch (_propertyResourceType)
                {
                    case PropertyResourceType.BasicMicLineInput: return Resources.GroupHeader_Microphone;
                    case PropertyResourceType.MicLineInput: return Resources.GroupHeader_Microphone;
                    case PropertyResourceType.LineInput: return Resources.GroupHeader_LineInput;
                    case PropertyResourceType.BeamformingMic: return Resources.GroupHeader_BeamformingMic;                    
                    case PropertyResourceType.Output: return Resources.GroupHeader_LineOutput; 
                    case PropertyResourceType.OutputGR: return Resources.GroupHeader_LineOutput;                    
                    case PropertyResourceType.TelcoRx: return Resources.GroupHeader_TelcoRx; 
                    case PropertyResourceType.TelcoTx: return Resources.GroupHeader_TelcoTx; 
                    case PropertyResourceType.Submix: return Resources.GroupHeader_Submix;       
                    case PropertyResourceType.Fader: return Resources.GroupHeader_Fader;         
                    case PropertyResourceType.Program: return Resources.GroupHeader_GatingGroup;         
                    default: return "";
                }
            }
        }
        public bool IncludedInPreset
        {
            get { return _includedInPreset; }
            set 
            {
                _includedInPreset = value;
                this.RaisePropertyChanged("IncludedInPreset");
                // Clearing inclusion also clears selection; this cannot loop back, because
                // IsSelected only writes IncludedInPreset when set to true.
                if (!_includedInPreset)
                {
                    IsSelected = false;
                }
            }
        }

        public bool IsGroup
        {
            get { return _isGroup; }
        }


        public RoutableType RoutableType
        {
            // This is computed on every read from the stored kind, so the comparer always sees the
            // current mapping.
            get { return PropertyResourceTypeToRoutableType(PropertyResourceType); }
        }

        public string Name
        {
            get { return _name; }
        }

        public UInt32 ID
        {
            get { return _id; }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set 
            {
                _isSelected = value;
                this.RaisePropertyChanged("IsSelected");
                // Selecting a row forces it into the preset; setting IncludedInPreset to true does
                // not touch IsSelected, so the two setters stop after one hop.
                if(_isSelected)
                {
                    IncludedInPreset = true;
                }
            }
        }

        public UInt32 PhysicalComponentID
        {
            get { return _physicalComponentID; }
        }

        public bool IsEnabled
        {
            get { return _isEnabled; }
            // Unlike the other setters this raises no property change notice, so bound views do
            // not see updates made after binding.
            set { _isEnabled = value; }
        }

        private RoutableType PropertyResourceTypeToRoutableType(PropertyResourceType propertyResourceType)
        {
            // The pairing does not follow matching names: for example Submix yields
            // RoutableType.Fader, which the comparer ranks 100, while MicLineInput yields
            // Microphone, ranked 0.
            switch (propertyResourceType)
            {
                case PropertyResourceType.BeamformingMic: return RoutableType.BeamformingMic;
                case PropertyResourceType.Fader: return RoutableType.InputGatingGroup;
                case PropertyResourceType.LineInput: return RoutableType.LineInput;
                case PropertyResourceType.MicLineInput: return RoutableType.Microphone;
                case PropertyResourceType.BasicMicLineInput: return RoutableType.Telco;
                case PropertyResourceType.Output: return RoutableType.Output;
                case PropertyResourceType.Submix: return RoutableType.Fader;
                case PropertyResourceType.TelcoRx: return RoutableType.Submix;
                case PropertyResourceType.TelcoTx: return RoutableType.TelcoHybrid;

                // Kinds not listed here, such as OutputGR and Program, map to
                // Null and sort last.
                default: return RoutableType.Null;
            }
        }
    }
}
