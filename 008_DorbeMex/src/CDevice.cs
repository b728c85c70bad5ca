/*
 * Pairs a numeric object ID with a CLocationID path and serializes both into a C1Packet payload.
 * SetLocationNodes builds the path by appending a node for this device to the nodes passed in.
 * GetLocalObject and SetLocalObject treat that path as a prefix: an exact match addresses this
 * device, and a longer request goes to virtual child hooks that resolve nothing in this class.
 * GetValue and SetValue sit on that lookup and expose ObjectID by its property ID. Copies go
 * through the location's payload, so two devices never share a CLocationID instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using DorbeMex;

namespace DorbeMex
{
    public class CDevice : IDevice, INotifyPropertyChanged
    {
        #region Private Members
        //------------------------------------------------------------------------------
        // Private Members
        //------------------------------------------------------------------------------
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private struct SDevice
        {
            public UInt32 ObjectID;
        }
        private SDevice _Device;

        /// <summary>
        /// Created with the device so LocationID is not null after construction. The setter stores
        /// whatever instance it is given.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();

        #endregion

        #region Constructors / Destructors
        //------------------------------------------------------------------------------
        // Constructors / Destructors
        //------------------------------------------------------------------------------
        public CDevice()
        {
            SetDefaultValues();
        }
        public CDevice(CDevice device)
            : this()
        {
            SetValues(device);
        }
        ~CDevice()
        {
        }
    
        #endregion

    
        #region Properties
        //------------------------------------------------------------------------------
        // Properties
        //------------------------------------------------------------------------------
        public UInt32 ObjectID
        {
            get
            {
                return _Device.ObjectID;
            }
            set
            {
                if (IsValidObjectID(value))
                {
                    _Device.ObjectID = value;

                    OnPropertyChanged("ObjectID");
                }
            }
        }
        
        public CLocationID LocationID
        {
            get { return _LocationID; }
            set { _LocationID = value; }
        }
        #endregion

        #region Property Ranges
        //------------------------------------------------------------------------------
        // Property Ranges
        // ------------------------------------------------------------------------------
        public static UInt32 ObjectID_Max
        {
            get { return 4294967040; }
        }
        public static UInt32 ObjectID_Min
        {
            get { return 0; }
        }
        public static UInt32 ObjectID_Default
        {
            get { return 0; }
        }
        public static UInt32 ObjectID_Increment
        {
            get { return 1; }
        }
        public static byte ObjectID_Precision
        {
            get { return 1; }
        }
        public static bool ObjectID_ReadOnly
        {
            get { return false; }
        }
        public static UInt32 ObjectID_ArrayCount
        {
            get { return 0; }
        }
        public static string ObjectID_Description
        {
            get { return ""; }
        }
        public static UInt32 ObjectID_ParameterNumber
        {
            get { return 0; }
        }
        public static UInt32 ObjectID_MaxParameterSize
        {
            get { return 0; }
        }
        public static UInt32 ObjectID_PropertyID
        {
            get { return 258; }
        }

        #endregion


        #region Public Methods
        //------------------------------------------------------------------------------
        // Methods
        //------------------------------------------------------------------------------
        public virtual void SetDefaultValues()
        {
            ObjectID = 0;

            // Resets the existing CLocationID in place, so any other holder of that same instance
            // sees the reset.
            LocationID.SetDefaultValues();
        }
        public void SetValues(CDevice device)
        {
            // Goes through the validated setter, so a source ObjectID within range is always
            // accepted.
            ObjectID = device.ObjectID;
            // Copied through its payload, so this device gets its own CLocationID.
            C1Packet.SPayload locationIDPayload;
            device.LocationID.GetPayloadData(out locationIDPayload);
            LocationID = new CLocationID();
            LocationID.SetPayloadData(locationIDPayload, false);
        }
        public override bool Equals(Object other)
        {
            // Two devices are equal only with the same ObjectID and locations equal under
            // CLocationID.Equals.
            return (other is CDevice &&
                    this._Device.ObjectID == ((CDevice)other)._Device.ObjectID &&
                    this._LocationID.Equals(((CDevice)other)._LocationID));
        }
        public override int GetHashCode()
        {
            // Hashes only ObjectID. Devices equal under Equals share their ObjectID, so they share
            // a hash.
            return _Device.ObjectID.GetHashCode();
        }
        public virtual bool IsValid()
        {
            return (IsValidObjectID(_Device.ObjectID));
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;

            // The header gets the Device data type and version 1. SetPayloadData refuses other
            // types.
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.Device, 1); //!{HEADERPAYLOADTYPE} !{PAYLOADVERSIONNUMBER}
            
            try
            {
                C1Packet.SPayload LocationIDPayload;
                _LocationID.GetPayloadData(out LocationIDPayload);
                
                UInt32 index = 0;
                // Four bytes of ObjectID plus the location payload length. For example, a 30-byte
                // location payload gives a 34-byte buffer, with the location starting at offset 4.
                UInt32 tempPayloadLength = (sizeof(UInt32) + LocationIDPayload.Header.PayloadLength);

                payload.Payload = new byte[tempPayloadLength];

//!{COPYBEGIN}
                BitConverter.GetBytes(_Device.ObjectID).CopyTo(payload.Payload, index); // (UInt32) = !{MEMBERTYPE}
                index += sizeof(UInt32);
//!{COPYEND}

    //!{COPYBEGIN}
                C1Packet.PayloadToByteArray(LocationIDPayload).CopyTo(payload.Payload, index); // (CPayload) = !{MEMBERTYPE}
                // Moves past the location bytes by the same length used to size the buffer.
                index += LocationIDPayload.Header.PayloadLength;
    //!{COPYEND}
                
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                success = false;
            }
            
            return (success);
        }
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool success = true;
            
            // Any other type returns false without touching ObjectID or LocationID.
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.Device) //!{HEADERPAYLOADTYPE}
            {
                try
                {
                    UInt32 index = 0;

//!{SETBEGIN}
                    ObjectID = BitConverter.ToUInt32(payload.Payload, (int)index); // (UInt32) = !{MEMBERTYPE}
                    // ObjectID is read at offset 0. A value above 4294967040 is ignored by the
                    // setter, and reading continues.
                    index += sizeof(UInt32);
//!{SETEND}

    //!{SETBEGIN}
                    if (!isCopy) // MEMBERREADONLY:*
                    {
                        // With isCopy true the location bytes are not parsed, and the device keeps
                        // its current LocationID.
                        C1Packet.SPayload LocationIDPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index); // (CPayload) = !{MEMBERTYPE}
                        // Updates the existing CLocationID in place rather than replacing it.
                        LocationID.SetPayloadData(LocationIDPayload, isCopy);
                    }
    //!{SETEND}
                }
                catch
                {
                    // A short buffer throws here, and an ObjectID already applied keeps its new
                    // value.
                    success = false;
                }
            }
            else
            {
                success = false;
            }
            
            return (success);
        }
        
        public virtual void SetLocationNodes(RmrProtocol.CIDNode[] nodes, bool addNode = true)
        {
            // With addNode false nothing changes and nodes is not read. Otherwise a null nodes
            // array throws NullReferenceException.
            if (addNode)
            {
                // The node captures this device's ObjectID at call time, so ObjectID must be set
                // before this call. A later change to ObjectID does not update the path.
                RmrProtocol.CIDNode node = new RmrProtocol.CIDNode();

                //------------------------------------------------------------------------------
                // SET OBJECT ID AND TYPE
                //------------------------------------------------------------------------------
                node.ObjectID = ObjectID;
                node.Type = (UInt16)Constants.EObjects.Device;

                //------------------------------------------------------------------------------
                // ADD NODE AND INCREASE COUNT
                //------------------------------------------------------------------------------
                RmrProtocol.CIDNode[] idNodeArray = new RmrProtocol.CIDNode[nodes.Length + 1];

                //------------------------------------------------------------------------------
                // ADD EXISTING NODES
                //------------------------------------------------------------------------------
                for (int nodeIndex = 0; nodeIndex < nodes.Length; nodeIndex++)
                {
                    idNodeArray[nodeIndex] = nodes[nodeIndex];
                }

                //------------------------------------------------------------------------------
                // ADD NEW NODE
                //------------------------------------------------------------------------------
                idNodeArray[idNodeArray.Length - 1] = node;

                //------------------------------------------------------------------------------
                // SET LOCATIONID VALUES
                //------------------------------------------------------------------------------
                LocationID.VersionNumber = 1; // !{LOCATIONIDVERSIONNUMBER}
                // Count is cast to byte. For example, two parent nodes give a three-node array and
                // Count 3, but a 256-node array would wrap Count to 0.
                LocationID.Count = (byte)idNodeArray.Length;
                LocationID.IDNode = idNodeArray;

                C1Packet.SPayload locationIDPayload;
                LocationID.GetPayloadData(out locationIDPayload);
                // TotalSize is taken from the serialized length, so it is set only after Count and
                // IDNode are in place.
                LocationID.TotalSize = locationIDPayload.Header.PayloadLength;
            }
        }
        
        public virtual object GetLocalObject(CLocationID locationid)
        {
            object result = null;

            CLocationID locallocationid = LocationID;
            
            // A request shorter than this device's path can never address it, so the method
            // returns null.
            if (locallocationid.Count <= locationid.Count)
            {
                bool found = true;

                // Compares node by node over this device's length only. For example, own path
                // [A,B] matches [A,B], giving this device, and [A,B,C], giving the child lookup,
                // but not [A,X].
                for (UInt16 index = 0; index < locallocationid.Count; index++)
                {
                    if (!locallocationid.IDNode[index].Equals(locationid.IDNode[index]))
                    {
                        found = false;
                        break;
                    }
                }

                if (found)
                {
                    if (locationid.Count > locallocationid.Count)
                    {
                        result = GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        result = this;
                    }
                }
            }
            
            return (result);
        }
        public virtual bool SetLocalObject(CLocationID locationid, object obj)
        {
            bool result = false;

            CLocationID locallocationid = LocationID;
            
            // The same prefix test as GetLocalObject.
            if (locallocationid.Count <= locationid.Count)
            {
                bool found = true;

                for (UInt16 index = 0; index < locallocationid.Count; index++)
                {
                    if (!locallocationid.IDNode[index].Equals(locationid.IDNode[index]))
                    {
                        found = false;
                        break;
                    }
                }

                if (found)
                {
                    if (locationid.Count > locallocationid.Count)
                    {
                        // Longer paths go to the child hook, which returns false in this class.
                        result = SetLocalObjectToChild(locationid, obj);
                    }
                    else if (obj is CDevice)
                    {
                        // SetValues also copies obj's LocationID.
                        SetValues((CDevice)obj);
                        
                        // Only an exact match with a CDevice copies. Any other object type returns
                        // false.
                        result = true;
                    }
                }
            }
            
            return (result);
        }

        public virtual object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            object result = null;
            
            // The path must resolve through GetLocalObject before any property is read.
            object obj = GetLocalObject(locationid);
            if ((obj != null) &&
                (obj is CDevice) &&
                (propertyid == ObjectID_PropertyID))
            {
                // Returns this device's ObjectID, boxed as UInt32. Any other property ID, or a
                // path that does not resolve, gives null.
                result = ObjectID;
            }

            return (result);
        }

        public virtual bool SetValue(CLocationID locationid, UInt32 propertyid, object value)
        {
            bool success = false;
            
            object obj = GetLocalObject(locationid);
            if ((obj != null) && (obj is CDevice))
            {
                if (propertyid == ObjectID_PropertyID)
                {
                    // Convert.ToUInt32 throws for a value it cannot convert or one outside the
                    // UInt32 range, and the exception leaves this method. A converted value above
                    // 4294967040 is dropped by the setter.
                    ObjectID = Convert.ToUInt32(value);
                }
                
                success = true;
            }

            return (success);
        }

        #endregion
        
        
        #region Protected Methods
        //------------------------------------------------------------------------------
        // Protected Methods
        //------------------------------------------------------------------------------
        protected bool IsValidObjectID(UInt32 objectid)
        {
            bool valid = true;
            
            // Accepts 0 through 4294967040, the same range IsValidID uses in CDELFILE.
            if ((objectid < 0) ||
                (objectid > 4294967040))
            {
                valid = false;
            }
            else if (((objectid - 0) % 1 != 0) && (objectid != 4294967040))
            {
                valid = false;
            }

            return (valid);
        }
                
        public bool LocationIDEquals(CLocationID other)
        {
            // Compares by CLocationID.Equals, not by reference.
            return (_LocationID.Equals(other));
        }

        protected virtual object GetLocalObjectFromChild(CLocationID locationid)
        {
            // This class has no children, so any path longer than its own resolves to null unless
            // a derived class overrides this hook.
            return (null);
        }
        protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            // Likewise, assigning to a longer path returns false unless a derived class overrides
            // this hook.
            return (false);
        }


        #endregion


        #region Events
        //------------------------------------------------------------------------------
        // Events
        //------------------------------------------------------------------------------
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion
    }
}
