/*
 * Keeps a named list of member component IDs that share one LogicalComponentType, and exposes the
 * group as a routable item with selection and enabled flags. A group can be built from a name,
 * type and ID, from a CComponentGroup, or copied from another group. It can be written out as XML
 * or as a CComponentGroup whose member array mirrors the internal list. Member changes go through
 * AddComponent and RemoveComponent, which call RaisePropertyChanged with MemberIDs, while the
 * MemberIDs property hands out a copy, so callers cannot edit the list behind that call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;

using Common;
using Model;
using IxteLix;
using Common.Interfaces;
using static Common.Utahsystem;

namespace Model
{
    using Common.Interfaces;
    using static Common.Utahsystem;

    // Component group class
    public class ComponentGroup : ModelNotifyChanged, IRoutable, ISerialize
    {
        // Fields
        private UInt32 _compGroupID;
        private String _name;
        private LogicalComponentType _logicalCompGroupType;        
        /// <summary>
        /// Members keep insertion order and may repeat, and Serialize and GetRmrObject emit them in
        /// this order.
        /// </summary>
        private List<UInt32> _memberIDs;
        private Boolean _isSelected;
        private Boolean _isEnabled;

        // Construction
        public ComponentGroup(String groupName, LogicalComponentType type, UInt32 compGroupID)
        {
            _name = groupName;
            _logicalCompGroupType = type;
            _compGroupID = compGroupID;
            _memberIDs = new List<UInt32>();
            _isEnabled = true;
        }

        public ComponentGroup(CComponentGroup cCompGrp)
        {
            _name = cCompGrp.Name;
            // The numeric type from the exchange object is cast straight to the enum, and
            // GetRmrObject casts it back to UInt16.
            _logicalCompGroupType = (LogicalComponentType)cCompGrp.LogicalComponentGrpType;
            _compGroupID = cCompGrp.ID;
            _memberIDs = new List<UInt32>();
            _isEnabled = true;

            foreach (CIDList item in cCompGrp.MemberIDs)
            {
                _memberIDs.Add(item.ID);
            }
        }

        /// <summary>
        /// Only the member list is created: the name stays null, the ID 0 and IsEnabled false until
        /// set. Name must be assigned before Serialize, which cannot take a null attribute value.
        /// </summary>
        public ComponentGroup()
        {
            _memberIDs = new List<uint>();
        }

        public ComponentGroup(ComponentGroup copyGroup)
        {
            // Copies only the type and a separate copy of the members, so the name, ID and the
            // selection and enabled flags keep their defaults.
            this._logicalCompGroupType = copyGroup._logicalCompGroupType;
            this._memberIDs = copyGroup.MemberIDs.ToList();
        }

        //Serialize
        public XElement Serialize()
        {
            //GroupMemberIDs
            XElement memberIDsElem = new XElement("MemberIDs");
            foreach (UInt32 id in _memberIDs)
            {
                memberIDsElem.Add(new XElement("MemberID", new XAttribute("ID", id)));
            }       
       
            //LogicalComponentGroup
            XElement CompGroupElem = new XElement("ComponentGroup",
                new XAttribute("ComponentGroupID", _compGroupID),
                new XAttribute("Name", _name),
                new XAttribute("LogicalComponentGroupType", (int)_logicalCompGroupType),
                memberIDsElem
            );
            
            return CompGroupElem;            
        }        

        // Properties
        public String Name 
        { 
            get
            { 
                return _name;
            }
            set
            {
                // RaisePropertyChanged runs on every set, even when the value is unchanged,
                // whereas the IsSelected and IsEnabled setters call it at no point.
                _name = value;
                this.RaisePropertyChanged("Name");
            }
        }

        // Secondary name to be used with double click on a member of a group
        public String SecondaryName
        {
            get
            {
                return "";
            }
        }

        public RoutableType RoutableType
        {
            get
            {
                // Types without a case, LineInput included, map to Input, so the result never
                // shows that a type was unmapped.
                switch (_logicalCompGroupType)
                {
                    case LogicalComponentType.LineInput:
                        return RoutableType.Input;
                    case LogicalComponentType.Output:
                        return RoutableType.Output;
                    case LogicalComponentType.Microphone:
                        return RoutableType.Microphone;
                    case LogicalComponentType.ELogicalEchoCanceler:
                        return RoutableType.EchoCanceler;
                    case LogicalComponentType.ELogicalExclusion:
                        return RoutableType.Exclusion;
                    case LogicalComponentType.ELogicalFader:
                        return RoutableType.Fader;
                    case LogicalComponentType.ELogicalTelco:
                        return RoutableType.Telco;                  
                    default:
                        return RoutableType.Input;
                }
            }
        }

        public UInt32 ID 
        { 
            get
            {
                return _compGroupID;
            }
            //used for constructing group from configuration xml
            internal set
            {
                _compGroupID = value;
            }
        }

        public Boolean IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                _isSelected = value;
            }
        }

        public UInt32 PhysicalComponentID
        {
            get
            {
                return 0;
            }
        }

        public Boolean IsEnabled
        {
            get
            {
                return _isEnabled;
            }
            set
            {
                _isEnabled = value;
            }
        }

        public LogicalComponentType LogicalCompGroupType
        {
            get
            {
                return _logicalCompGroupType;
            }
        }

        public List<UInt32> MemberIDs
        {
            get
            {
                // Returns a new list on each call, so adding to or removing from it leaves the
                // group unchanged.
                return new List<uint>(_memberIDs);
            }
        }     

        // Methods
        // Add physical component to group
        public void AddComponent(UInt32 ID)
        {
            // No duplicate check, so the same ID can be added more than once.
            _memberIDs.Add(ID);
            this.RaisePropertyChanged("MemberIDs");
        }

        public void RemoveComponent(uint ID)
        {
            // The Contains check skips RaisePropertyChanged when the ID is absent. List.Remove
            // drops only the first match if the ID was added twice.
            if (_memberIDs.Contains(ID))
            {
                _memberIDs.Remove(ID);
                this.RaisePropertyChanged("MemberIDs");
            }
        }

        public Boolean HasMembers()
        {
            return _memberIDs.Count == 0 ? false : true;
        }

        public LogicalComponentType GetLogicalCompGroupType()
        {
            return _logicalCompGroupType;
        }

        public Boolean ContainsComponentID(UInt32 ComponentID)
        {
            return _memberIDs.Contains(ComponentID);
        }

        #region Rmr Data
        internal CComponentGroup GetRmrObject()
        {
            CComponentGroup cCompGroup = new CComponentGroup();
            cCompGroup.ID = _compGroupID;
            cCompGroup.Name = _name;
            cCompGroup.LogicalComponentGrpType = (UInt16)_logicalCompGroupType;

            // The array is sized to the member count and filled in list order, so an empty group
            // yields an empty array rather than null.
            CIDList[] memberIDList = new CIDList[_memberIDs.Count];
            int i = 0;
            
            foreach (uint id in _memberIDs)
            {
                CIDList cCompID = new CIDList();
                cCompID.ID = id;
                memberIDList[i++] = cCompID;
            }

            cCompGroup.MemberIDs = memberIDList;            
           
            return cCompGroup;
        }

        #endregion
    }
}
