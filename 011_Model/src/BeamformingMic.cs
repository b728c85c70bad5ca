/*
 * Represents a beamforming microphone as a PLink device with an ID, a DID, a name and an order
 * index, plus a device type name, DID bounds and a class name set through properties. The device
 * type is fixed at BeamformingMic. Serialize writes a PLinkDevice element carrying the ID, type,
 * name, order index, type name and DID. MinDID, MaxDID and ClassName are held in memory only and
 * are not written out.
 */
using System;
using System.Xml.Linq;

using Common;
using Common.Devices;
using static Common.Utahsystem;
using Common.Interfaces;

namespace Model
{
    public class BeamformingMic : ModelNotifyChanged, IPLinkDevice
    {
        private uint _ID;
        private String _name;
        private Int32 _pLinkOrder;
        private Int32 _DID;
        private String _devTypeName;
        private Int32 _minDID;
        private Int32 _maxDID;
        private String _className;
        

        /// <summary>
        /// DeviceTypeName, MinDID, MaxDID and ClassName are not set here and start as null or zero
        /// until assigned.
        /// </summary>
        public BeamformingMic(uint ID, Int32 DID, String name, Int32 pLinkOrder)
        {
            _DID = DID;
            _ID = ID;
            _name = name;
            _pLinkOrder = pLinkOrder;
        }

        public uint ID
        {
            get
            {
                return _ID;
            }
        }

        public String Name
        {
            get
            {
                return _name;
            }
            set
            {
                if (value != _name)
                {
                    _name = value;
                }
            }
        }

        /// <summary>
        /// Position of this device in the PLink order, written by Serialize as OrderIndex.
        /// </summary>
        public Int32 PLinkOrderIndex
        {
            get
            {
                return _pLinkOrder;
            }
            set
            {
                if (value != _pLinkOrder)
                {
                    _pLinkOrder = value;
                }
            }
        }

        public PlinkDeviceInfo.PlinkDeviceType PLinkDevType
        {
            get
            {
                // Fixed for this class, so the DeviceTypeID attribute in Serialize is always the
                // enum member name BeamformingMic.
                return PlinkDeviceInfo.PlinkDeviceType.BeamformingMic;
            }
        }
        
        public Int32 DID
        {
            get
            {
                return _DID;
            }
            set
            {
                _DID = value;
            }
        }

        public String DeviceTypeName
        {
            get
            {
                return _devTypeName;
            }
            set
            {
                _devTypeName = value;
            }
        }
        /// <summary>
        /// Stored value only: the DID setter does not compare DID against MinDID or MaxDID.
        /// </summary>
        public Int32 MinDID
        {
            get
            {
                return _minDID;
            }
            set
            {
                _minDID = value;
            }
        }
        public Int32 MaxDID
        {
            get
            {
                return _maxDID;
            }
            set
            {
                _maxDID = value;
            }
        }
        public String ClassName
        {
            get
            {
                return _className;
            }
            set
            {
                _className = value;
            }
        }

        public XElement Serialize()
        {
            // Name and DeviceTypeName must be non-null when this runs, because XAttribute rejects
            // a null value, and the constructor alone leaves DeviceTypeName null.
            return new XElement("PLinkDevice",
                                    new XAttribute("ID", _ID),
                                    new XAttribute("DeviceTypeID", PLinkDevType.ToString()),
                                    new XAttribute("Name", _name),
                                    new XAttribute("OrderIndex", _pLinkOrder),
                                    new XAttribute("DeviceTypeName", _devTypeName),
                                    new XAttribute("DID", _DID));
        }
    }
}
