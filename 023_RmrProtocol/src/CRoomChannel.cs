using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace RmrProtocol
{

    /// <summary>
    /// Sequential layout with one-byte packing keeps these fields in declaration order with no
    /// padding. GetPayloadData writes each field separately in this same order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    struct SRoomChannel
    {
        public UInt32 ID;                         /**ID is a value that will uniquely identify an object.*/
        public UInt32 PropertyID;                 /**PropertyID will hold the enumeration for a property or overridden property.*/
        public Boolean IsChannelOwner;            /**IsChannelOwner will tell if the containing object owns the given channel*/
        public UInt32 KernelChannelID;            /**KernelChannelID is the ID of the associated physical channel*/
        public UInt16 RoomChannelType;            /**Enumeration--Input or Output type*/
    };

    /// <summary>
    /// Room channel addressed by a CLocationID path. Property setters silently ignore values their
    /// check rejects: no exception is thrown and no PropertyChanged event is raised. An accepted
    /// value raises PropertyChanged even when it equals the old one.
    /// </summary>
    public class CRoomChannel : IRoomChannel, INotifyPropertyChanged
    {
        SRoomChannel _RoomChannel = new SRoomChannel();
        CLocationID _LocationID = new CLocationID();

        public CRoomChannel()
        {
            SetDefaultValues();
        }

        /// <summary>
        /// Copy constructor. Every field is then taken from roomchannel, which must not be null.
        /// </summary>
        public CRoomChannel(CRoomChannel roomchannel)
        {
            SetDefaultValues();
            SetValues(roomchannel);
        }

        ~CRoomChannel() { }

        public UInt32 ID
        {
            get { return _RoomChannel.ID; }
            set { if (IsValidID(value)) { _RoomChannel.ID = value; OnPropertyChanged("ID"); } }
        }
        public UInt32 PropertyID
        {
            get { return _RoomChannel.PropertyID; }
            set { if (IsValidPropertyID(value)) { _RoomChannel.PropertyID = value; OnPropertyChanged("PropertyID"); } }
        }
        public Boolean IsChannelOwner
        {
            get { return _RoomChannel.IsChannelOwner; }
            set { if (IsValidIsChannelOwner(value)) { _RoomChannel.IsChannelOwner = value; OnPropertyChanged("IsChannelOwner"); } }
        }
        public UInt32 KernelChannelID
        {
            get { return _RoomChannel.KernelChannelID; }
            set { if (IsValidKernelChannelID(value)) { _RoomChannel.KernelChannelID = value; OnPropertyChanged("KernelChannelID"); } }
        }
        public ushort RoomChannelType
        {
            get { return _RoomChannel.RoomChannelType; }
            set { if (IsValidRoomChannelType(value)) { _RoomChannel.RoomChannelType = value; OnPropertyChanged("RoomChannelType"); } }
        }


        public CLocationID LocationID
        {
            get { return _LocationID; }
            set { _LocationID = value; }
        }

        /// <summary>
        /// 4294967040 is 0xFFFFFF00. The UInt32 setters drop anything above it, so the top 255
        /// UInt32 values can never be stored.
        /// </summary>
        public static UInt32 ID_Max { get { return 4294967040; } } 
        public static UInt32 ID_Min { get { return 0; } } 
        public static UInt32 ID_Default { get { return 0; } } 
        public static UInt32 ID_Increment { get { return 1U; } } 
        public static Byte ID_Precision { get { return 1; } } 
        public static Boolean ID_ReadOnly { get { return false; } } 
        public static UInt32 ID_ArrayCount { get { return 0; } } 
        public static String ID_Description { get { return "ID is a value that will uniquely identify an object."; } } 
        /// <summary>
        /// The *_PropertyID values are the keys GetValue and SetValue switch on; a change here must
        /// be made there too.
        /// </summary>
        public static UInt32 ID_PropertyID { get { return 0x0000009A; } } 

        public static UInt32 PropertyID_Max { get { return 4294967040; } } 
        public static UInt32 PropertyID_Min { get { return 0; } } 
        public static UInt32 PropertyID_Default { get { return 0; } } 
        public static UInt32 PropertyID_Increment { get { return 1U; } } 
        public static Byte PropertyID_Precision { get { return 1; } } 
        public static Boolean PropertyID_ReadOnly { get { return false; } } 
        public static UInt32 PropertyID_ArrayCount { get { return 0; } } 
        public static String PropertyID_Description { get { return "PropertyID will hold the enumeration for a property or overridden property."; } } 
        public static UInt32 PropertyID_PropertyID { get { return 0x0000009E; } } 

        public static Boolean IsChannelOwner_Max { get { return true; } } 
        public static Boolean IsChannelOwner_Min { get { return false; } } 
        public static Boolean IsChannelOwner_Default { get { return false; } } 
        public static Boolean IsChannelOwner_Increment { get { return true; } } 
        public static Byte IsChannelOwner_Precision { get { return 1; } } 
        public static Boolean IsChannelOwner_ReadOnly { get { return false; } } 
        public static UInt32 IsChannelOwner_ArrayCount { get { return 0; } } 
        public static String IsChannelOwner_Description { get { return "IsChannelOwner will tell if the containing object owns the given channel"; } } 
        public static UInt32 IsChannelOwner_PropertyID { get { return 0x000000A3; } } 

        public static UInt32 KernelChannelID_Max { get { return 4294967040; } } 
        public static UInt32 KernelChannelID_Min { get { return 0; } } 
        public static UInt32 KernelChannelID_Default { get { return 0; } } 
        public static UInt32 KernelChannelID_Increment { get { return 1U; } } 
        public static Byte KernelChannelID_Precision { get { return 1; } } 
        public static Boolean KernelChannelID_ReadOnly { get { return false; } } 
        public static UInt32 KernelChannelID_ArrayCount { get { return 0; } } 
        public static String KernelChannelID_Description { get { return "KernelChannelID is the ID of the associated physical channel"; } } 
        public static UInt32 KernelChannelID_PropertyID { get { return 0x000100DC; } } 

        public static ushort RoomChannelType_Max { get { return 65535; } } 
        public static ushort RoomChannelType_Min { get { return 0; } } 
        public static ushort RoomChannelType_Default { get { return 0; } } 
        public static ushort RoomChannelType_Increment { get { return 1; } } 
        public static Byte RoomChannelType_Precision { get { return 1; } } 
        public static Boolean RoomChannelType_ReadOnly { get { return false; } } 
        public static UInt32 RoomChannelType_ArrayCount { get { return 0; } } 
        public static String RoomChannelType_Description { get { return "Enumeration--Input or Output type"; } } 
        public static UInt32 RoomChannelType_PropertyID { get { return 0x000100DD; } } 


        /// <summary>
        /// Each reset goes through its setter, so it raises PropertyChanged. The location is reset
        /// in place rather than replaced.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            ID = 0;
            PropertyID = 0;
            IsChannelOwner = false;
            KernelChannelID = 0;
            RoomChannelType = 0;
            LocationID.SetDefaultValues();
        }

        /// <summary>
        /// Each value passes through its setter. A value the setter rejects leaves this object's
        /// field unchanged.
        /// </summary>
        public void SetValues(CRoomChannel roomchannel)
        {
            this.ID = roomchannel.ID;
            this.PropertyID = roomchannel.PropertyID;
            this.IsChannelOwner = roomchannel.IsChannelOwner;
            this.KernelChannelID = roomchannel.KernelChannelID;
            this.RoomChannelType = roomchannel.RoomChannelType;
            C1Packet.SPayload locID;
            roomchannel.LocationID.GetPayloadData(out locID);
            this.LocationID.SetPayloadData(locID, false);
        }

        public override bool Equals(Object other)
        {
            // Equal only when all five scalar fields and the location path match.
            return ((other is CRoomChannel) &&
                (this._RoomChannel.ID == ((CRoomChannel)other)._RoomChannel.ID) &&
                (this._RoomChannel.PropertyID == ((CRoomChannel)other)._RoomChannel.PropertyID) &&
                (this._RoomChannel.IsChannelOwner == ((CRoomChannel)other)._RoomChannel.IsChannelOwner) &&
                (this._RoomChannel.KernelChannelID == ((CRoomChannel)other)._RoomChannel.KernelChannelID) &&
                (this._RoomChannel.RoomChannelType == ((CRoomChannel)other)._RoomChannel.RoomChannelType) &&
                (this._LocationID.Equals(((CRoomChannel)other)._LocationID)));
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + _RoomChannel.ID.GetHashCode();
                hash = hash * 31 + _RoomChannel.PropertyID.GetHashCode();
                hash = hash * 31 + _RoomChannel.IsChannelOwner.GetHashCode();
                hash = hash * 31 + _RoomChannel.KernelChannelID.GetHashCode();
                hash = hash * 31 + _RoomChannel.RoomChannelType.GetHashCode();
                return hash;
            }
        }

        public virtual Boolean IsValid()
        {
            return (IsValidID(_RoomChannel.ID) ||
            IsValidPropertyID(_RoomChannel.PropertyID) ||
            IsValidIsChannelOwner(_RoomChannel.IsChannelOwner) ||
            IsValidKernelChannelID(_RoomChannel.KernelChannelID) ||
            IsValidRoomChannelType(_RoomChannel.RoomChannelType) )
            ;
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool retVal = true;
            // Payload type 77 is the tag SetPayloadData requires. It is set before the try, so
            // payload is assigned even when false is returned.
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.RoomChannel, 1);

            try
            {
                C1Packet.SPayload locID;
                _LocationID.GetPayloadData(out locID);

                uint i = 0;
                // The fixed part is 4+4+1+4+2 = 15 bytes: ID, PropertyID, IsChannelOwner as one
                // byte, KernelChannelID and RoomChannelType. The serialized location follows it.
                // Example: a 20-byte location payload gives a 35-byte buffer.
                uint dataoffset = 15U + locID.Header.PayloadLength; 

                payload.Payload = new byte[dataoffset];

                // BitConverter uses the machine's byte order. SetPayloadData reads the bytes back
                // with the same converter.
                BitConverter.GetBytes(_RoomChannel.ID).CopyTo(payload.Payload, i);
                i += 4;
                
                BitConverter.GetBytes(_RoomChannel.PropertyID).CopyTo(payload.Payload, i);
                i += 4;
                
                BitConverter.GetBytes(_RoomChannel.IsChannelOwner).CopyTo(payload.Payload, i);
                i += 1;
                
                BitConverter.GetBytes(_RoomChannel.KernelChannelID).CopyTo(payload.Payload, i);
                i += 4;
                
                BitConverter.GetBytes(_RoomChannel.RoomChannelType).CopyTo(payload.Payload, i);
                i += 2;
                
                // The location goes last, so its variable length never shifts the fixed fields.
                C1Packet.PayloadToByteArray(locID).CopyTo(payload.Payload, i);
                i += locID.Header.PayloadLength;
                
                // The length is computed only after every part is in the buffer.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch 
            {
                // Any exception during serialization is reported only as false.
                retVal = false;
            }

            return retVal;

        }

        /// <summary>
        /// Reads the layout GetPayloadData writes. With isCopy true, this object's ID and location
        /// are kept. Returns false for any payload type other than 77 or on any exception; fields
        /// assigned before the exception stay changed.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool retVal = true;

            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.RoomChannel)
            {
                try
                {
                    UInt32 i = 0; 

                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(payload.Payload, (int)i);
                    }

                    // The offset advances even when ID is skipped; otherwise every later field
                    // would be read 4 bytes early.
                    i += 4;

                    PropertyID = BitConverter.ToUInt32(payload.Payload, (int)i);
                    i += 4;

                    IsChannelOwner = BitConverter.ToBoolean(payload.Payload, (int)i);
                    i += 1;

                    KernelChannelID = BitConverter.ToUInt32(payload.Payload, (int)i);
                    i += 4;

                    RoomChannelType = BitConverter.ToUInt16(payload.Payload, (int)i);
                    i += 2;

                    if (!isCopy)
                    {
                        // ByteArrayToPayload moves i past the location bytes.
                        C1Packet.SPayload locID = C1Packet.ByteArrayToPayload(payload.Payload, ref i);
                        LocationID.SetPayloadData(locID, isCopy);
                    }
                }
                catch
                {
                    retVal = false;
                }
            }
            else
            {
                retVal = false;
            }

            return retVal;


        }

        /// <summary>
        /// Appends a node for this channel (ObjectID = ID, Type 67) to the parent path and makes
        /// the result this channel's location. With addNode false nothing changes. nodes must be
        /// non-null when addNode is true.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, Boolean addNode = true)
        {
            if (addNode)
            {
                CIDNode node = new CIDNode();
                node.ObjectID = this.ID;
                node.Type = (ushort)Constants.EObjects.RoomChannel;
                CIDNode[] dest = new CIDNode[nodes.Length + 1];

                for (int i = 0; i < nodes.Length; i++)
                {
                    dest[i] = nodes[i];
                }
                dest[dest.Length - 1] = node;
                LocationID.VersionNumber = 1;
                // Count is a byte, so the cast keeps only the low 8 bits: a path of 256 nodes
                // stores 0.
                LocationID.Count = (byte)dest.Length;
                LocationID.IDNode = dest;

                C1Packet.SPayload payload;
                // The location is serialized after IDNode is set, so TotalSize is the length of
                // the new path.
                LocationID.GetPayloadData(out payload);
                LocationID.TotalSize = payload.Header.PayloadLength;
            }
        }
        /// <summary>
        /// Returns this when locationid equals this channel's path. When this path is a strict
        /// prefix of locationid, it returns the child hook's result; otherwise null. Example: an
        /// own path of 2 nodes and a request of 3 nodes whose first 2 match goes to
        /// GetLocalObjectFromChild.
        /// </summary>
        public virtual Object GetLocalObject(CLocationID locationid)
        {
            Object ret = null;

            CLocationID current = this.LocationID;

            // A shorter request cannot match, and this check keeps the loop inside
            // locationid.IDNode.
            if (current.Count <= locationid.Count)
            {

                bool match = true;
                for (ushort i = 0; i < current.Count; i++)
                {
                    if (!current.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        match = false;
                        break;
                    }
                }
                if (match)
                {

                    if (locationid.Count > current.Count)
                    {
                        ret = GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        ret = this;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Uses the same path matching as GetLocalObject. An exact match copies values from obj
        /// only when obj is a CRoomChannel; anything else returns false.
        /// </summary>
        public virtual Boolean SetLocalObject(CLocationID locationid, Object obj)
        {
            bool ret = false;
            CLocationID current = this.LocationID;

            if (current.Count <= locationid.Count)
            {

                bool match = true;
                for (ushort i = 0; i < current.Count; i++)
                {
                    if (!current.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        match = false;
                        break;
                    }
                }
                if (match)
                {

                    if (locationid.Count > current.Count)
                    {
                        ret = SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        if (obj is CRoomChannel)
                        {
                            this.SetValues((CRoomChannel)obj);
                            ret = true;
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// propertyid is one of the *_PropertyID constants. An unknown id or an unresolved path
        /// yields null. Values are read from this object's properties.
        /// </summary>
        public virtual Object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            Object ret = null;
            Object obj = GetLocalObject(locationid);

            if (obj != null)
            {
                if (obj is CRoomChannel)
                {
                    switch (propertyid)
                    {
                        case 0x0000009A: ret = ID; break;
                        case 0x0000009E: ret = PropertyID; break;
                        case 0x000000A3: ret = IsChannelOwner; break;
                        case 0x000100DC: ret = KernelChannelID; break;
                        case 0x000100DD: ret = RoomChannelType; break;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Convert throws when value cannot become the target type, and the exception propagates.
        /// The method returns true once the path resolves to a CRoomChannel. A propertyid matching
        /// no case changes nothing, and a value the setter rejects is ignored.
        /// </summary>
        public virtual Boolean SetValue(CLocationID locationid, UInt32 propertyid, Object value)
        {
            Boolean ret = false;
            Object obj = GetLocalObject(locationid);

            if (obj != null)
            {
                if (obj is CRoomChannel)
                {
                    switch (propertyid)
                    {
                        case 0x0000009A: ID = Convert.ToUInt32(value); break;
                        case 0x0000009E: PropertyID = Convert.ToUInt32(value); break;
                        case 0x000000A3: IsChannelOwner = Convert.ToBoolean(value); break;
                        case 0x000100DC: KernelChannelID = Convert.ToUInt32(value); break;
                        case 0x000100DD: RoomChannelType = Convert.ToUInt16(value); break;
                    }
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// With Min 0 and Increment 1, only the upper bound can reject a value.
        /// </summary>
        protected Boolean IsValidID(UInt32 id)
        //          VALUEMIN            VALUEMAX          VALUEINCREMENTVALUE          
        //CRoomChannel        0                4294967040                  1                   
        {
            bool retVal = true;
            if (id < ID_Min || id > ID_Max)
            {
                retVal = false;
            }
            if (((id - ID_Min) % ID_Increment) != 0 && (id != ID_Max))
            {
                retVal = false;
            }
            return retVal;
        }
        protected Boolean IsValidPropertyID(UInt32 propertyid)
        //          VALUEMIN            VALUEMAX          VALUEINCREMENTVALUE          
        //CRoomChannel        0                4294967040                  1                   
        {
            bool retVal = true;
            if (propertyid < PropertyID_Min || propertyid > PropertyID_Max)
            {
                retVal = false;
            }
            if (((propertyid - PropertyID_Min) % PropertyID_Increment) != 0 && (propertyid != PropertyID_Max))
            {
                retVal = false;
            }
            return retVal;
        }
        /// <summary>
        /// Every Boolean is accepted.
        /// </summary>
        protected Boolean IsValidIsChannelOwner(Boolean ischannelowner)
        {
            return true;
        }
        protected Boolean IsValidKernelChannelID(UInt32 kernelchannelid)
        //          VALUEMIN            VALUEMAX          VALUEINCREMENTVALUE          
        //CRoomChannel        0                4294967040                  1                   
        {
            bool retVal = true;
            if (kernelchannelid < KernelChannelID_Min || kernelchannelid > KernelChannelID_Max)
            {
                retVal = false;
            }
            if (((kernelchannelid - KernelChannelID_Min) % KernelChannelID_Increment) != 0 && (kernelchannelid != KernelChannelID_Max))
            {
                retVal = false;
            }
            return retVal;
        }
        /// <summary>
        /// The range covers all of UInt16, so every value is accepted.
        /// </summary>
        protected Boolean IsValidRoomChannelType(UInt16 roomchanneltype)
        //          VALUEMIN            VALUEMAX          VALUEINCREMENTVALUE          
        //CRoomChannel        0                65535                       1                    
        {
            bool retVal = true;
            if (roomchanneltype < RoomChannelType_Min || roomchanneltype > RoomChannelType_Max)
            {
                retVal = false;
            }
            if (((roomchanneltype - RoomChannelType_Min) % RoomChannelType_Increment) != 0 && (roomchanneltype != RoomChannelType_Max))
            {
                retVal = false;
            }
            return retVal;
        }

        public Boolean LocationIDEquals(CLocationID other)
        {
            Boolean retVal = true;

            retVal = _LocationID.Equals(other);

            return retVal;
        }
        /// <summary>
        /// Hook for objects below this channel in the path. This class has none, so it returns
        /// null; an override can resolve deeper paths.
        /// </summary>
        protected virtual Object GetLocalObjectFromChild(CLocationID locationid)
        {
            Object ret = null;


            return ret;
        }
        /// <summary>
        /// Counterpart hook for SetLocalObject; it returns false here.
        /// </summary>
        protected virtual Boolean SetLocalObjectToChild(CLocationID locationid, Object obj)
        {
            bool ret = false;


            return ret;
        }
        
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Handlers run synchronously on the thread that called the setter.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
