using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.ComponentModel;

using RmrProtocol;
using RmrProtocol_V2;

namespace IxteLix
{
    public class CGPIOPin : IGPIOPin, INotifyPropertyChanged
    {
        //********************************************************
        #region Public Constructor(s)
        /// <summary>
        /// obj is using the older RmrProtocol_V2 CGPIOPin class.
        /// </summary>
        public CGPIOPin(RmrProtocol_V2.CGPIOPin obj)
            : this()
        {
            // Assigned through the setters, so V2 values are clamped or dropped by the same rules
            // as local assignments. Rejected values keep the defaults set by this().
            DeviceID = obj.DeviceID;
            GPIOPinType = obj.GPIOPinType;
            GPIOPort = obj.GPIOPort;
            ID = obj.ID;
            Name = obj.Name;
            PhysRoomID = obj.PhysRoomID;
            PinNumber = obj.PinNumber;
            // The location is rebuilt from the older type rather than shared.
            LocationID = new CLocationID(obj.LocationID);
        }

        /// <summary>
        /// obj is using the older RmrProtocol CGPIOPin class.
        /// </summary>
        public CGPIOPin(RmrProtocol.CGPIOPin obj)
            : this()
        {
            // Values pass through the validating setters, as in the V2 conversion.
            DeviceID = obj.DeviceID;
            GPIOPinType = obj.GPIOPinType;
            GPIOPort = obj.GPIOPort;
            ID = obj.ID;
            Name = obj.Name;
            PhysRoomID = obj.PhysRoomID;
            PinNumber = obj.PinNumber;
            LocationID = new CLocationID(obj.LocationID);
        }
        #endregion

        //********************************************************
        #region Private data members

        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        struct SGPIOPin
        {
            /// <summary>
            /// Fields are kept in the same order GetPayloadData writes them.
            /// </summary>
            public string Name;
            public UInt32 ID;
            public UInt32 DeviceID;
            public string GPIOPort;
            public byte PinNumber;
            public UInt32 PhysRoomID;
            public UInt16 GPIOPinType;
        }

        private SGPIOPin _GPIOPin = new SGPIOPin();
        private CLocationID _LocationID = new CLocationID();
        private bool _SendNotification = true;
        #endregion

        //********************************************************
        #region Public Constructors/Destructors
        public CGPIOPin()
        {
            // Seeds both strings so neither is ever null. The GPIOPort setter rejects the empty
            // string SetDefaultValues assigns and would otherwise leave the port null.
            _GPIOPin.Name = string.Empty;
            _GPIOPin.GPIOPort = string.Empty;
            SetDefaultValues();
        }

        public CGPIOPin(CGPIOPin gpiopin)
            : this()
        {
            // Defaults are applied first, then overwritten by SetValues. Source values that fail
            // validation keep the defaults.
            SetValues(gpiopin);
        }

        ~CGPIOPin()
        {
        }
        #endregion

        //********************************************************
        #region Public Properties

        /// <summary>
        /// Name is the user defined name that will be given to an object.
        /// </summary>
        public string Name
        {
            get { return _GPIOPin.Name; }
            set
            {
                string tmp = value;
                
                // A null name, or one longer than 256 characters, is ignored without error. The
                // old name stays and no event is raised.
                if (IsValidName(tmp))
                {
                    _GPIOPin.Name = tmp;
                    // Raised on every accepted assignment, even when the value is unchanged.
                    OnPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// ID is a value that will uniquely identify an object.
        /// </summary>
        public UInt32 ID
        {
            get { return _GPIOPin.ID; }
            set
            {
                UInt32 tmp = value;
                // Values above ID_Max are clamped, so 4294967295 is stored as 4294967000.
                if (tmp > 4294967000) tmp = 4294967000;
                if (tmp < 0) tmp = 0;
                
                if (IsValidID(tmp))
                {
                    _GPIOPin.ID = tmp;
                    OnPropertyChanged("ID");
                }
            }
        }

        /// <summary>
        /// Device ID
        /// </summary>
        public UInt32 DeviceID
        {
            get { return _GPIOPin.DeviceID; }
            set
            {
                UInt32 tmp = value;
                if (tmp > 4294967000) tmp = 4294967000;
                if (tmp < 0) tmp = 0;
                
                if (IsValidDeviceID(tmp))
                {
                    _GPIOPin.DeviceID = tmp;
                    OnPropertyChanged("DeviceID");
                }
            }
        }

        /// <summary>
        /// GPIO Port, A or B
        /// </summary>
        public string GPIOPort
        {
            get { return _GPIOPin.GPIOPort; }
            set
            {
                string tmp = value;
                
                // Only a one-character string is accepted. Null, empty or longer input is ignored
                // and the previous port kept.
                if (IsValidGPIOPort(tmp))
                {
                    _GPIOPin.GPIOPort = tmp;
                    OnPropertyChanged("GPIOPort");
                }
            }
        }

        public byte PinNumber
        {
            get { return _GPIOPin.PinNumber; }
            set
            {
                byte tmp = value;
                // Clamped to 1..25 before validation, so every byte is accepted: 0 is stored as 1
                // and 200 as 25.
                if (tmp > 25) tmp = 25;
                if (tmp < 1) tmp = 1;
                
                if (IsValidPinNumber(tmp))
                {
                    _GPIOPin.PinNumber = tmp;
                    OnPropertyChanged("PinNumber");
                }
            }
        }

        /// <summary>
        /// ID is a value that will uniquely identify an object.
        /// </summary>
        public UInt32 PhysRoomID
        {
            get { return _GPIOPin.PhysRoomID; }
            set
            {
                UInt32 tmp = value;
                if (tmp > 4294967000) tmp = 4294967000;
                if (tmp < 0) tmp = 0;
                
                if (IsValidPhysRoomID(tmp))
                {
                    _GPIOPin.PhysRoomID = tmp;
                    OnPropertyChanged("PhysRoomID");
                }
            }
        }

        /// <summary>
        /// Enumeration
        /// </summary>
        public UInt16 GPIOPinType
        {
            get { return _GPIOPin.GPIOPinType; }
            set
            {
                UInt16 tmp = value;
                if (tmp > UInt16.MaxValue) tmp = UInt16.MaxValue;
                if (tmp < 0) tmp = 0;
                
                if (IsValidGPIOPinType(tmp))
                {
                    _GPIOPin.GPIOPinType = tmp;
                    OnPropertyChanged("GPIOPinType");
                }
            }
        }

        public CLocationID LocationID
        {
            get { return _LocationID; }
            // Stores the reference as given, without copying or raising a change event. SetValues
            // makes a copy instead.
            set { _LocationID = value; }
        }
        #endregion

        //********************************************************
        #region Public Static Properties

        /// <summary>
        /// Name is the user defined name that will be given to an object.
        /// </summary>
        public static UInt32 Name_Max { get { return 256; } }

        /// <summary>
        /// Name is the user defined name that will be given to an object.
        /// </summary>
        public static UInt32 Name_Min { get { return 0; } }

        /// <summary>
        /// Name is the user defined name that will be given to an object.
        /// </summary>
        public static UInt32 Name_Default { get { return 1; } }

        /// <summary>
        /// Name is the user defined name that will be given to an object.
        /// </summary>
        public static UInt32 Name_Increment { get { return 1; } }

        /// <summary>
        /// Name is the user defined name that will be given to an object.
        /// </summary>
        public static Byte Name_Precision { get { return 1; } }

        /// <summary>
        /// Name is the user defined name that will be given to an object.
        /// </summary>
        public static Boolean Name_ReadOnly { get { return false; } }

        /// <summary>
        /// Name is the user defined name that will be given to an object.
        /// </summary>
        public static UInt32 Name_ArrayCount { get { return 0; } }

        /// <summary>
        /// Name is the user defined name that will be given to an object.
        /// </summary>
        public static string Name_Description { get { return "Name is the user defined name that will be given to an object."; } }

        /// <summary>
        /// GetValue and SetValue switch on these same literal ids, so a change here must be made
        /// there too.
        /// </summary>
        public static UInt32 Name_PropertyID { get { return 0; } }

        /// <summary>
        /// ID is a value that will uniquely identify an object.
        /// </summary>
        public static UInt32 ID_Max { get { return 4294967000; } }

        /// <summary>
        /// ID is a value that will uniquely identify an object.
        /// </summary>
        public static UInt32 ID_Min { get { return 0; } }

        /// <summary>
        /// ID is a value that will uniquely identify an object.
        /// </summary>
        public static UInt32 ID_Default { get { return 0; } }

        /// <summary>
        /// ID is a value that will uniquely identify an object.
        /// </summary>
        public static UInt32 ID_Increment { get { return 1; } }

        /// <summary>
        /// ID is a value that will uniquely identify an object.
        /// </summary>
        public static Byte ID_Precision { get { return 1; } }

        /// <summary>
        /// ID is a value that will uniquely identify an object.
        /// </summary>
        public static Boolean ID_ReadOnly { get { return false; } }

        /// <summary>
        /// ID is a value that will uniquely identify an object.
        /// </summary>
        public static UInt32 ID_ArrayCount { get { return 0; } }

        /// <summary>
        /// ID is a value that will uniquely identify an object.
        /// </summary>
        public static string ID_Description { get { return "ID is a value that will uniquely identify an object."; } }

        public static UInt32 ID_PropertyID { get { return 154; } }

        /// <summary>
        /// Device ID
        /// </summary>
        public static UInt32 DeviceID_Max { get { return 4294967000; } }

        /// <summary>
        /// Device ID
        /// </summary>
        public static UInt32 DeviceID_Min { get { return 0; } }

        /// <summary>
        /// Device ID
        /// </summary>
        public static UInt32 DeviceID_Default { get { return 0; } }

        /// <summary>
        /// Device ID
        /// </summary>
        public static UInt32 DeviceID_Increment { get { return 1; } }

        /// <summary>
        /// Device ID
        /// </summary>
        public static Byte DeviceID_Precision { get { return 1; } }

        /// <summary>
        /// Device ID
        /// </summary>
        public static Boolean DeviceID_ReadOnly { get { return false; } }

        /// <summary>
        /// Device ID
        /// </summary>
        public static UInt32 DeviceID_ArrayCount { get { return 0; } }

        /// <summary>
        /// Device ID
        /// </summary>
        public static string DeviceID_Description { get { return "Device ID"; } }

        public static UInt32 DeviceID_PropertyID { get { return 65792; } }

        /// <summary>
        /// GPIO Port, A or B
        /// </summary>
        public static UInt32 GPIOPort_Max { get { return 1; } }

        /// <summary>
        /// GPIO Port, A or B
        /// </summary>
        public static UInt32 GPIOPort_Min { get { return 1; } }

        /// <summary>
        /// GPIO Port, A or B
        /// </summary>
        public static UInt32 GPIOPort_Default { get { return 0; } }

        /// <summary>
        /// GPIO Port, A or B
        /// </summary>
        public static UInt32 GPIOPort_Increment { get { return 1; } }

        /// <summary>
        /// GPIO Port, A or B
        /// </summary>
        public static Byte GPIOPort_Precision { get { return 1; } }

        /// <summary>
        /// GPIO Port, A or B
        /// </summary>
        public static Boolean GPIOPort_ReadOnly { get { return false; } }

        /// <summary>
        /// GPIO Port, A or B
        /// </summary>
        public static UInt32 GPIOPort_ArrayCount { get { return 0; } }

        /// <summary>
        /// GPIO Port, A or B
        /// </summary>
        public static string GPIOPort_Description { get { return "GPIO Port, A or B"; } }

        public static UInt32 GPIOPort_PropertyID { get { return 65793; } }

        public static Byte PinNumber_Max { get { return 25; } }

        public static Byte PinNumber_Min { get { return 1; } }

        public static Byte PinNumber_Default { get { return 0; } }

        public static Byte PinNumber_Increment { get { return 1; } }

        public static Byte PinNumber_Precision { get { return 1; } }

        public static Boolean PinNumber_ReadOnly { get { return false; } }

        public static UInt32 PinNumber_ArrayCount { get { return 0; } }

        public static string PinNumber_Description { get { return ""; } }

        public static UInt32 PinNumber_PropertyID { get { return 65794; } }

        /// <summary>
        /// ID is a value that will uniquely identify an object.
        /// </summary>
        public static UInt32 PhysRoomID_Max { get { return 4294967000; } }

        /// <summary>
        /// ID is a value that will uniquely identify an object.
        /// </summary>
        public static UInt32 PhysRoomID_Min { get { return 0; } }

        /// <summary>
        /// ID is a value that will uniquely identify an object.
        /// </summary>
        public static UInt32 PhysRoomID_Default { get { return 0; } }

        /// <summary>
        /// ID is a value that will uniquely identify an object.
        /// </summary>
        public static UInt32 PhysRoomID_Increment { get { return 1; } }

        /// <summary>
        /// ID is a value that will uniquely identify an object.
        /// </summary>
        public static Byte PhysRoomID_Precision { get { return 1; } }

        /// <summary>
        /// ID is a value that will uniquely identify an object.
        /// </summary>
        public static Boolean PhysRoomID_ReadOnly { get { return false; } }

        /// <summary>
        /// ID is a value that will uniquely identify an object.
        /// </summary>
        public static UInt32 PhysRoomID_ArrayCount { get { return 0; } }

        /// <summary>
        /// ID is a value that will uniquely identify an object.
        /// </summary>
        public static string PhysRoomID_Description { get { return "ID is a value that will uniquely identify an object."; } }

        public static UInt32 PhysRoomID_PropertyID { get { return 65795; } }

        /// <summary>
        /// Enumeration
        /// </summary>
        public static UInt16 GPIOPinType_Max { get { return UInt16.MaxValue; } }

        /// <summary>
        /// Enumeration
        /// </summary>
        public static UInt16 GPIOPinType_Min { get { return 0; } }

        /// <summary>
        /// Enumeration
        /// </summary>
        public static UInt16 GPIOPinType_Default { get { return 0; } }

        /// <summary>
        /// Enumeration
        /// </summary>
        public static UInt16 GPIOPinType_Increment { get { return 1; } }

        /// <summary>
        /// Enumeration
        /// </summary>
        public static Byte GPIOPinType_Precision { get { return 1; } }

        /// <summary>
        /// Enumeration
        /// </summary>
        public static Boolean GPIOPinType_ReadOnly { get { return false; } }

        /// <summary>
        /// Enumeration
        /// </summary>
        public static UInt32 GPIOPinType_ArrayCount { get { return 0; } }

        /// <summary>
        /// Enumeration
        /// </summary>
        public static string GPIOPinType_Description { get { return "Enumeration"; } }

        public static UInt32 GPIOPinType_PropertyID { get { return 65796; } }
        #endregion

        //********************************************************
        #region Public Methods
        public virtual void SetDefaultValues()
        {
            this.Name = "";
            this.ID = 0;
            this.DeviceID = 0;
            // Rejected by IsValidGPIOPort, so the port keeps its previous value. For a new pin
            // that is the empty string, and IsValid reports false until a port is set.
            this.GPIOPort = "";
            // Through the setter, 0 is clamped, so a default pin has PinNumber 1.
            this.PinNumber = 0;
            this.PhysRoomID = 0;
            this.GPIOPinType = 0;
            this.LocationID.SetDefaultValues();
        }

        public void SetValues(CGPIOPin gpiopin)
        {
            this.Name = gpiopin.Name;
            this.ID = gpiopin.ID;
            this.DeviceID = gpiopin.DeviceID;
            this.GPIOPort = gpiopin.GPIOPort;
            this.PinNumber = gpiopin.PinNumber;
            this.PhysRoomID = gpiopin.PhysRoomID;
            this.GPIOPinType = gpiopin.GPIOPinType;
            // A new CLocationID, so the two pins never share one location object.
            this.LocationID = new CLocationID(gpiopin.LocationID);
        }

        public override bool Equals(Object other)
        {
            // Compares every stored field and the location.
            return (other is CGPIOPin
                && (_GPIOPin.Name == ((CGPIOPin)other)._GPIOPin.Name)

                && (_GPIOPin.ID == ((CGPIOPin)other)._GPIOPin.ID)

                && (_GPIOPin.DeviceID == ((CGPIOPin)other)._GPIOPin.DeviceID)

                && (_GPIOPin.GPIOPort == ((CGPIOPin)other)._GPIOPin.GPIOPort)

                && (_GPIOPin.PinNumber == ((CGPIOPin)other)._GPIOPin.PinNumber)

                && (_GPIOPin.PhysRoomID == ((CGPIOPin)other)._GPIOPin.PhysRoomID)

                && (_GPIOPin.GPIOPinType == ((CGPIOPin)other)._GPIOPin.GPIOPinType)

                && (_LocationID.Equals(((CGPIOPin)other)._LocationID)));
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + _GPIOPin.ID.GetHashCode();
                hash = hash * 31 + _GPIOPin.DeviceID.GetHashCode();
                hash = hash * 31 + _GPIOPin.PinNumber.GetHashCode();
                hash = hash * 31 + _GPIOPin.PhysRoomID.GetHashCode();
                hash = hash * 31 + _GPIOPin.GPIOPinType.GetHashCode();
                return hash;
            }
        }

        public override string ToString()
        {
            string str = Name;
            // An unnamed pin falls back to object.ToString, which gives the type name.
            if (str == string.Empty) str = base.ToString();

            return str;
        }

        public virtual Boolean IsValid()
        {
            // Checks the stored fields directly, so it also covers values seeded by the
            // constructor rather than by the setters.
            return !(
                !IsValidName(_GPIOPin.Name)

                || !IsValidID(_GPIOPin.ID)

                || !IsValidDeviceID(_GPIOPin.DeviceID)

                || !IsValidGPIOPort(_GPIOPin.GPIOPort)

                || !IsValidPinNumber(_GPIOPin.PinNumber)

                || !IsValidPhysRoomID(_GPIOPin.PhysRoomID)

                || !IsValidGPIOPinType(_GPIOPin.GPIOPinType));
        }
        #endregion

        //********************************************************
        #region Public Methods dealing with Payload Serialization
        public virtual Boolean GetPayloadData(out C1Packet.SPayload payload)
        {
            Boolean returnValue = true;
            // 89 marks this payload as a pin, and SetPayloadData rejects any other type.
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.GPIOPin, 3);

            try
            {
                C1Packet.SPayload payload_Name = C1Packet.CreateStringPayload(_GPIOPin.Name, 0);
                C1Packet.SPayload payload_GPIOPort = C1Packet.CreateStringPayload(_GPIOPin.GPIOPort, 0);
                C1Packet.SPayload payload_LocationID;

                _LocationID.GetPayloadData(out payload_LocationID);

                UInt32 idx = 0;

                // The fixed part is 4+4+1+4+2 = 15 bytes. With nested payloads of 10 bytes for
                // Name, 5 for GPIOPort and 20 for LocationID, the buffer is 10+5+20+15 = 50 bytes.
                UInt32 totalSize =
                    payload_Name.Header.PayloadLength
                    + 4
                    + 4
                    + payload_GPIOPort.Header.PayloadLength
                    + 1
                    + 4
                    + 2
                    + payload_LocationID.Header.PayloadLength;

                payload.Payload = new byte[totalSize];

                C1Packet.PayloadToByteArray(payload_Name).CopyTo(payload.Payload, idx);
                // idx advances by Header.PayloadLength, so that length must equal the size of the
                // array PayloadToByteArray returns; otherwise the following fields overlap or
                // leave gaps.
                idx += payload_Name.Header.PayloadLength;

                // BitConverter uses the machine's byte order. SetPayloadData reads with
                // BitConverter too, so writer and reader must share that order.
                BitConverter.GetBytes(_GPIOPin.ID).CopyTo(payload.Payload, idx);
                idx += 4;

                BitConverter.GetBytes(_GPIOPin.DeviceID).CopyTo(payload.Payload, idx);
                idx += 4;

                C1Packet.PayloadToByteArray(payload_GPIOPort).CopyTo(payload.Payload, idx);
                idx += payload_GPIOPort.Header.PayloadLength;

                // PinNumber takes one raw byte with no length or type tag.
                payload.Payload[idx++] = _GPIOPin.PinNumber;

                BitConverter.GetBytes(_GPIOPin.PhysRoomID).CopyTo(payload.Payload, idx);
                idx += 4;

                BitConverter.GetBytes(_GPIOPin.GPIOPinType).CopyTo(payload.Payload, idx);
                idx += 2;

                C1Packet.PayloadToByteArray(payload_LocationID).CopyTo(payload.Payload, idx);
                idx += payload_LocationID.Header.PayloadLength;

                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any exception, including one from the nested payload builders, yields false. The
                // payload may then hold a partly filled buffer.
                returnValue = false;
            }

            return returnValue;
        }

        public virtual Boolean SetPayloadData(C1Packet.SPayload payload, Boolean isCopy = false, Boolean sendNotifications = true)
        {
            Boolean returnValue = true;

            // Only payload type 89, the type GetPayloadData produces, is accepted. Any other type
            // returns false and changes nothing.
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.GPIOPin)
            {
                try
                {
                    // Muting uses an instance flag, so it also silences every other
                    // OnPropertyChanged call on this pin until the end of this block turns it back
                    // on.
                    if(sendNotifications == false) _SendNotification = false;
                    // Fields are read in exactly the order GetPayloadData writes them: Name, ID,
                    // DeviceID, GPIOPort, PinNumber, PhysRoomID, GPIOPinType, LocationID. Changing
                    // one side without the other shifts every later field.
                    UInt32 idx = 0;

                    //-----------------------------------------
                    C1Packet.SPayload payload_Name = C1Packet.ByteArrayToPayload(payload.Payload, ref idx);
                    // With isCopy, this pin keeps its own Name, ID and LocationID. The nested Name
                    // payload is still parsed so idx moves past it and later fields line up.
                    if (isCopy == false) { Name = System.Text.Encoding.UTF8.GetString(payload_Name.Payload); }

                    //-----------------------------------------
                    if (isCopy == false) { ID = BitConverter.ToUInt32(payload.Payload, (int)idx); }
                    // Advance even when isCopy skipped the ID read, because the 4 bytes are in the
                    // payload either way.
                    idx += 4;

                    //-----------------------------------------
                    DeviceID = BitConverter.ToUInt32(payload.Payload, (int)idx);
                    idx += 4;

                    //-----------------------------------------
                    C1Packet.SPayload payload_GPIOPort = C1Packet.ByteArrayToPayload(payload.Payload, ref idx);
                    // Decoded values go through the setters, so out-of-range or malformed values
                    // are clamped or dropped silently rather than failing the call. For example, a
                    // port that is not one character leaves the old port in place, and a pin
                    // number of 0 is stored as 1.
                    GPIOPort = System.Text.Encoding.UTF8.GetString(payload_GPIOPort.Payload);

                    //-----------------------------------------
                    PinNumber = payload.Payload[idx++];

                    //-----------------------------------------
                    PhysRoomID = BitConverter.ToUInt32(payload.Payload, (int)idx);
                    idx += 4;

                    //-----------------------------------------
                    GPIOPinType = BitConverter.ToUInt16(payload.Payload, (int)idx);
                    idx += 2;

                    //-----------------------------------------
                    C1Packet.SPayload payload_LocationID = C1Packet.ByteArrayToPayload(payload.Payload, ref idx);
                    if (isCopy == false) { LocationID.SetPayloadData(payload_LocationID, isCopy, sendNotifications); }
                    // With notifications muted, the setters above raised nothing. Turn them back
                    // on and raise one "GPIOPin" change so listeners still learn the pin was
                    // reloaded. When sendNotifications is true, each setter has already raised its
                    // own event and this step is skipped.
                    if (sendNotifications == false) { _SendNotification = true; OnPropertyChanged("GPIOPin"); }
                }
                catch
                {
                    // A short or malformed buffer makes BitConverter or ByteArrayToPayload throw.
                    // Fields decoded before that point keep their new values, so a false result
                    // can leave the pin partly updated.
                    if (sendNotifications == false) _SendNotification = true;
                    returnValue = false;
                }
            }
            else { returnValue = false; }

            return returnValue;
        }

        public virtual void SetLocationNodes(CIDNode[] nodes, Boolean addNode = true)
        {
            // Builds this pin's location as the parent's path plus one node for the pin itself.
            // With addNode false the location is left untouched.
            if (addNode == true)
            {
                CIDNode thisNode = new CIDNode();
                // ID is read now, so set ID before calling. A later ID change is not reflected in
                // the node.
                thisNode.ObjectID = ID;
                thisNode.Type = (ushort)Constants.EObjects.GPIOPin;

                // A new array is built so the caller's array is not modified.
                CIDNode[] newNodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++) { newNodes[i] = nodes[i]; }
                newNodes[newNodes.Length - 1] = thisNode;
                nodes = newNodes;

                LocationID.VersionNumber = 1;
                // Count is a byte, so a path of more than 255 nodes wraps.
                LocationID.Count = (byte)nodes.Length;
                LocationID.IDNode = nodes;
                C1Packet.SPayload payload;
                // Serialized after IDNode and Count are set, so TotalSize measures the new path.
                LocationID.GetPayloadData(out payload);
                LocationID.TotalSize = payload.Header.PayloadLength;
            }
        }
        #endregion

        //********************************************************
        #region ILocalObject implementation
        /// <summary>
        /// This function will search through a object's children to find a match for the locationid.  
        /// If a match is found, then the object is returned.  The object could be a class object itself or
        /// a variable of the class's type.
        /// 
        /// Ex.
        /// class CAccountID : ILocalObject
        /// {
        /// private uint _AccountID;
        /// public uint AccountID {
        /// get { return AccountID }
        /// set { AccountID = value }
        /// }
        /// 
        /// 
        /// objects.. CAccountID myAccount;
        /// 
        /// If you search for myAccount's ID locationid, this function 
        /// would return the myAccount object since calling myAccount.AccountID would return the ID you are
        /// looking for.
        /// 
        /// </summary>
        public virtual object GetLocalObject(CLocationID locationid)
        {
            object retVal = null;

            CLocationID myLocationID = this.LocationID;
            // This pin's path must be a prefix of the requested path. A request with fewer nodes
            // can never address it and returns null.
            if (myLocationID.Count <= locationid.Count)
            {
                Boolean isMatched = true;
                for (ushort i = 0; i < myLocationID.Count; i++)
                {
                    if (myLocationID.IDNode[i].Equals(locationid.IDNode[i]) == false)
                    {
                        isMatched = false;
                        break;
                    }
                }

                if (isMatched == true)
                {
                    // A longer path addresses something below this pin. GetLocalObjectFromChild
                    // returns null in this class, so only an exact match yields an object here.
                    if (locationid.Count > myLocationID.Count)
                    {
                        retVal = this.GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        retVal = this;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// This function will replace the current ILocalObject object with the incoming ILocalObject object
        /// obj.  Another name for this function might be ReplaceLocalObject.  I chose SetLocalObject so as to
        /// keep the design of the ILocal interface similar to IProperty.
        /// </summary>
        public virtual Boolean SetLocalObject(CLocationID locationid, object obj)
        {
            Boolean retVal = false;

            CLocationID myLocationID = this.LocationID;
            if (myLocationID.Count <= locationid.Count)
            {
                Boolean isMatched = true;
                for (ushort i = 0; i < myLocationID.Count; i++)
                {
                    if (!myLocationID.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        isMatched = false;
                        break;
                    }
                }

                if (isMatched == true)
                {
                    if (locationid.Count > myLocationID.Count)
                    {
                        retVal = this.SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        // SetValues copies the fields into this instance rather than replacing it,
                        // including a copy of obj's LocationID. Any other type leaves the pin
                        // unchanged and returns false.
                        if (obj is CGPIOPin)
                        {
                            this.SetValues((CGPIOPin)obj);
                            retVal = true;
                        }
                    }
                }
            }

            return retVal;
        }

        public virtual Object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            Object retVal = null;

            object localObject = this.GetLocalObject(locationid);
            if (localObject != null)
            {
                if (localObject is CGPIOPin)
                {
                    // Cases use the same numbers as the *_PropertyID properties. An unknown id
                    // returns null.
                    switch (propertyid)
                    {
                        case 0:
                            retVal = Name;
                            break;

                        case 154:
                            retVal = ID;
                            break;

                        case 65792:
                            retVal = DeviceID;
                            break;

                        case 65793:
                            retVal = GPIOPort;
                            break;

                        case 65794:
                            retVal = PinNumber;
                            break;

                        case 65795:
                            retVal = PhysRoomID;
                            break;

                        case 65796:
                            retVal = GPIOPinType;
                            break;
                    }
                }
                else
                {
                    ;
                }
            }

            return retVal;
        }

        public virtual Boolean SetValue(CLocationID locationid, UInt32 propertyid, Object value)
        {
            Boolean retVal = false;

            object localObject = this.GetLocalObject(locationid);
            if (localObject != null)
            {
                if (localObject is CGPIOPin)
                {
                    // Convert throws on values that do not fit, for example 300 for PinNumber or
                    // -1 for an ID, and the exception leaves this method.
                    switch (propertyid)
                    {
                        case 0:
                            Name = Convert.ToString(value);
                            break;

                        case 154:
                            ID = Convert.ToUInt32(value);
                            break;

                        case 65792:
                            DeviceID = Convert.ToUInt32(value);
                            break;

                        case 65793:
                            GPIOPort = Convert.ToString(value);
                            break;

                        case 65794:
                            PinNumber = Convert.ToByte(value);
                            break;

                        case 65795:
                            PhysRoomID = Convert.ToUInt32(value);
                            break;

                        case 65796:
                            GPIOPinType = Convert.ToUInt16(value);
                            break;
                    }
                    // True is returned for any property id, even when a setter rejected the value,
                    // so true only means the location matched.
                    retVal = true;
                }
                else
                {
                    ;
                }
            }

            return retVal;
        }
        #endregion

        //********************************************************
        #region Protected Data Constraint Handling Methods
        protected bool IsValidName(string name)
        {
            bool isValid = true;
            // An empty name is valid. 256 characters is the longest accepted, matching Name_Max.
            if (name == null || name.Length < 0 || name.Length > 256)
            {
                isValid = false;
            }

            return isValid;
        }

        protected bool IsValidID(UInt32 id)
        {
            bool isValid = true;
            if (id < 0 || id > 4294967000)
            {
                isValid = false;
            }
            else if (((id - 0) % 1 != 0) && (id != 4294967000))
            {
                isValid = false;
            }

            return isValid;
        }

        protected bool IsValidDeviceID(UInt32 deviceid)
        {
            bool isValid = true;
            if (deviceid < 0 || deviceid > 4294967000)
            {
                isValid = false;
            }
            else if (((deviceid - 0) % 1 != 0) && (deviceid != 4294967000))
            {
                isValid = false;
            }

            return isValid;
        }

        protected bool IsValidGPIOPort(string gpioport)
        {
            bool isValid = true;
            // Exactly one character, matching GPIOPort_Min and GPIOPort_Max.
            if (gpioport == null || gpioport.Length < 1 || gpioport.Length > 1)
            {
                isValid = false;
            }

            return isValid;
        }

        protected bool IsValidPinNumber(byte pinnumber)
        {
            bool isValid = true;
            // 1..25 inclusive, matching PinNumber_Min and PinNumber_Max.
            if (pinnumber < 1 || pinnumber > 25)
            {
                isValid = false;
            }
            else if (((pinnumber - 1) % 1 != 0) && (pinnumber != 25))
            {
                isValid = false;
            }

            return isValid;
        }

        protected bool IsValidPhysRoomID(UInt32 physroomid)
        {
            bool isValid = true;
            if (physroomid < 0 || physroomid > 4294967000)
            {
                isValid = false;
            }
            else if (((physroomid - 0) % 1 != 0) && (physroomid != 4294967000))
            {
                isValid = false;
            }

            return isValid;
        }

        protected bool IsValidGPIOPinType(UInt16 gpiopintype)
        {
            bool isValid = true;
            if (gpiopintype < 0 || gpiopintype > UInt16.MaxValue)
            {
                isValid = false;
            }
            else if (((gpiopintype - 0) % 1 != 0) && (gpiopintype != UInt16.MaxValue))
            {
                isValid = false;
            }

            return isValid;
        }
        #endregion

        //********************************************************
        #region Protected LocationID "lock" Methods
        public bool LocationIDEquals(CLocationID other)
        {
            bool retValue = true;

            retValue = _LocationID.Equals(other);

            return retValue;
        }
        #endregion

        //********************************************************
        #region Protected Child Object Methods
        protected virtual object GetLocalObjectFromChild(CLocationID locationid)
        {
            // A pin has no children here. Derived classes override this to resolve deeper paths.
            object retVal = null;

            return retVal;
        }

        protected virtual Boolean SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            Boolean retVal = false;

            return retVal;
        }
        #endregion

        //********************************************************
        #region INotifyPropertyChanged Implementations

        public virtual event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string name)
        {
            // No event while SetPayloadData has muted notifications, or when nobody has
            // subscribed.
            if (PropertyChanged != null && _SendNotification == true)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
