/*
 * Represents one room channel as a routable item that is either the owner or a member and either
 * telco or label type. Its display name is not stored: each read of Name calls the supplied
 * delegate with the kernel channel ID. The object can be written as an XML element or as a
 * CRoomChannel for the device. New channels start enabled and unselected.
 */
using System;

using System.Xml.Linq;

using IxteLix;
using IxteLix.Constants;
using Common;
using Common.Interfaces;
using static Common.Utahsystem;

namespace Model
{
    public class RoomChannel : ModelNotifyChanged, IRoutable, ISerialize
    {
        private UInt32 _kernChannelID;
        private UInt32 _ID;
        private Boolean _isChannelOwner;
        private RoomChannelType _roomChannelType = RoomChannelType.RCtype_Telco;
        private Boolean _isEnabled;
        /// <summary>
        /// Must be non-null before Name or Serialize is used, because both call it.
        /// </summary>
        private Kernel.GetRoomChannelNamesDelegate _getRoomChannelNamesDelegate;
        private bool _isSelected = false;
        private string _channelTemplateName;

        //****************************
        // Member Functions
        //****************************

        public RoomChannel(uint kernChannelID, uint ID, RoomChannelType roomChannelType, Boolean isChannelOwner, Kernel.GetRoomChannelNamesDelegate getNamesDelegate, string ChannelTemplateName)
        {
            _getRoomChannelNamesDelegate = getNamesDelegate;
            _kernChannelID = kernChannelID;
            _ID = ID;
            _isSelected = false;
            _roomChannelType = roomChannelType;
            _isChannelOwner = isChannelOwner;
            _channelTemplateName = ChannelTemplateName;
            _isEnabled = true;
        }

        public XElement Serialize()
        {
            // The ChannelTemplateName attribute takes its value from Name, the name resolved
            // through the delegate, not from _channelTemplateName. IsEnabled and IsSelected are
            // not written.
            XElement serializedChanElem =
                new XElement("RoomChannel",
                             new XAttribute("ID", _ID),
                             new XAttribute("KernelChannelID", _kernChannelID),
                             new XAttribute("IsChannelOwner", _isChannelOwner),
                             new XAttribute("RoomChannelType", (Int32)_roomChannelType),
                             new XAttribute("ChannelTemplateName", Name)
                            );

            return serializedChanElem;
        }

        //****************************
        // Properties
        //****************************

        public RoomChannelType RoomChannelType
        {
            get { return _roomChannelType; }
        }

        public uint KernelRoomChannelID
        {
            get { return _kernChannelID; }
            // Changing this ID also changes which names Name resolves.
            internal set {_kernChannelID = value; }
        }

        public string ChannelTemplateName
        {
            get { return _channelTemplateName; }
            set { _channelTemplateName = value; }
        }
        /// <summary>
        /// Owners show the plain name. Members prefix the core name: core "Core1" and name "Line2"
        /// give "Core1 : Line2".
        /// </summary>
        public string Name
        {
            get
            {
                string name, coreName;
                _getRoomChannelNamesDelegate(_kernChannelID, out name, out coreName);

                if (_isChannelOwner)
                {
                    return (name);
                }
                else
                {
                    return (coreName + " : " + name);
                }
            }
        }

        public string SecondaryName
        {
            // Always empty.
            get { return ""; }
        }

        public UInt32 ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        /// <summary>
        /// Telco maps to the Telco kind and any other type to the label kind, for owners and
        /// members alike.
        /// </summary>
        public RoutableType RoutableType
        {
            get
            {
                if (_isChannelOwner)
                {
                    if (_roomChannelType == RoomChannelType.RCtype_Telco)
                        return RoutableType.RT_TELCO_CH_OWNER;
                    else
                        return RoutableType.RT_LABEL_CH_OWNER;
                }
                else
                {
                    if (_roomChannelType == RoomChannelType.RCtype_Telco)
                        return RoutableType.RT_TELCO_CH_MEMBER;
                    else
                        return RoutableType.RT_LABEL_CH_MEMBER;
                }
            }
        }

        public bool IsSelected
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
            // Always 0.
            get { return 0; }
        }

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; }
        }

        /***************Using C# RMR Objects**********************/
        internal CRoomChannel GetRmrObject()
        {
            // Carries only the ID, owner flag, kernel ID and type, with the type cast to ushort.
            // No name is included.
            return new CRoomChannel()
            {
                ID = _ID,
                IsChannelOwner = _isChannelOwner, 
                KernelChannelID = _kernChannelID,
                RoomChannelType = (ushort)_roomChannelType
            };
        }
    }
}
