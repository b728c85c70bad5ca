using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace BrileNo
{
   // <summary>
    // <b>Generic Properties:</b>
    // <br />CDevice is a generic class. Which means that most functionality of the class is independent of the object it contains.
    // <br />The generic properties are common properties shared by all generic CDevice classes. The values of these generic properties
    // are different for each object and are accessed or set by properties within this class. GetPropertyData, SetPropertyData, GetNodePropertyData... 
    // and SetNodePropertyData are available to access or set any property without knowing the property explicitly.
    // <br />- ArrayCount: Number of array entries in the Property.
    // <br />- Description: Description of the property.
    // <br />- ID: Identifies the actual instance of this object.
    // <br />- LocalObject: Determines whether or not this is a local object or one that exists on other nodes in a route.
    // <br />- Max: Maximum Value of the Property.
    // <br />- MaxParameterSize: Is the maximum payload size of this property as an ascii string when using the protocol with RoomR on the Ethernet
    // <br />- Min: Minimum Value of the Property.
    // <br />- ParameterNumber: Is the parameter number (order within the payload for the object) of this property as an ascii string when using the protocol with RoomR on the Ethernet
    // <br />- PropertyID: Unique ID associated with the property (unique within all objects of the device, not within the object).
    // <br />- ReadOnly: Determines whether or not the property is a read-only property.
    // 
    // <br />
    // <br />
    // <b>Object Specific Properties:</b>
    // <br />The object specific properties are unique to each object and represent the actual requirements of the protocol for the CDevice object.
    // <br />- CDevice.ObjectID.get;CDevice.ObjectID.set: .
    // <br />
    // <br />
    // <b>Object Specific Methods:</b>
    // <br />The object specific methods are unique to each object and represent the actual requirements of the protocol for the CDevice object.
    // </summary>
    public class CDevice : IDevice, INotifyPropertyChanged
    {
        //******************************************************************
        // Private Variables - Start
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet=CharSet.Auto)]
        private struct   SDevice
        {
            /// <summary>
            /// Plain value holder. The binary layout is written by hand in GetPayloadData.
            /// </summary>
            public uint ObjectID;
        };

        private SDevice _Device;
        /// <summary>
        /// Created by the field initializer so SetDefaultValues can reset it in place.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();
        // Private Variables - End
        //******************************************************************

        //******************************************************************
        // Constructor - Start
        public CDevice()
        {
            SetDefaultValues();
        }

        /// <summary>
        /// Defaults are applied first. SetValues then copies ObjectID and a fresh CLocationID, so
        /// no location object is shared with the source.
        /// </summary>
        public CDevice(CDevice device) : this()
        {
            SetValues(device);
        }
        // Constructor - End
        //******************************************************************

        //******************************************************************
        // Destructor - Start
        ~CDevice()
        {
        }
        // Destructor - End
        //******************************************************************


        //******************************************************************
        // Property: ObjectID - Start
        // <summary>
        // <b>Property Name:</b> ObjectID<br />
        // <b>Description:</b> 
        // <br />
        // (ObjectID is a uint)
        // </summary>
        public uint ObjectID
        {
            get
            {
                return _Device.ObjectID;
            }

            // Values above 0xFFFFFF00 are pinned to 0xFFFFFF00.
            set
            {
                uint newData = value;
                if (newData > 0xffffff00) newData = 0xffffff00;
                if (newData < 0x00000000) newData = 0x00000000;

                if (IsValidObjectID(newData))
                {
                    _Device.ObjectID = newData;
                    OnPropertyChanged("ObjectID");
                }
            }
        }
        // Property: ObjectID - End
        //******************************************************************

        //******************************************************************
        // Property: LocationID - Start
        // <summary>
        // <b>Property Name:</b> LocationID<br />
        // <b>Description:</b> The unique object ID of this object and its optional parents
        // <br />
        // (LocationID is a CLocationID)
        // </summary>
        public CLocationID LocationID
        {
            get
            {
                return _LocationID;
            }

            set
            {
                _LocationID = value;
            }
        }

        // Property: LocationID - End
        //******************************************************************


        //******************************************************************
        // Protocol Constraints - Start

        /// <summary>
        /// Maximum Value Allowed<br />
        /// See <see cref="ObjectID" /><br />
        /// Static Property: ObjectID_Max
        /// </summary>
        public static uint        ObjectID_Max                        { get    { return 0xffffff00;                                             } }
        /// <summary>
        /// Minimum Value Allowed<br />
        /// See <see cref="ObjectID" /><br />
        /// Static Property: ObjectID_Min
        /// </summary>
        public static uint        ObjectID_Min                        { get    { return 0x00000000;                                             } }
        /// <summary>
        /// Default Value<br />
        /// See <see cref="ObjectID" /><br />
        /// Static Property: ObjectID_Default
        /// </summary>
        public static uint        ObjectID_Default                    { get    { return 0x00000000;                                             } }
        /// <summary>
        /// Increment Value Allowed - Value must be an even increment of this value.
        /// <br />See <see cref="ObjectID" /><br />
        /// Static Property: ObjectID_Increment
        /// </summary>
        public static uint        ObjectID_Increment                  { get    { return 1;                                                      } }
        /// <summary>
        /// Number of Digits - Specifies the number of digits to use after the decimal place when a conversion to floating point is required.
        /// <br />See <see cref="ObjectID" /><br />
        /// Static Property: ObjectID_Precision
        /// </summary>
        public static byte        ObjectID_Precision                  { get    { return 1;                                                      } }
        /// <summary>
        /// Specifies whether or not this CDevice.ObjectID only responds to get requests and not set requests.
        /// <br />See <see cref="ObjectID" /><br />
        /// Static Property: ObjectID_ReadOnly
        /// </summary>
        public static bool        ObjectID_ReadOnly                   { get    { return false;                                                  } }
        /// <summary>
        /// Number of Array Entries (zero based<br />
        /// See <see cref="ObjectID" /><br />
        /// Static Property: ObjectID_ArrayCount
        /// </summary>
        public static uint        ObjectID_ArrayCount                 { get    { return 0;                                                      } }
        /// <summary>
        /// Description of the Property<br />
        /// See <see cref="ObjectID" /><br />
        /// Static Property: ObjectID_Description
        /// </summary>
        public static string      ObjectID_Description                { get    { return "";                                                     } }
        /// <summary>
        /// Parameter number for this Property<br />
        /// See <see cref="ObjectID" /><br />
        /// Static Property: ObjectID_ParameterNumber
        /// </summary>
        public static uint        ObjectID_ParameterNumber            { get    { return 0;                                                      } }
        /// <summary>
        /// Parameter size of the property.
        /// <br />See <see cref="ObjectID" /><br />
        /// Static Property: ObjectID_MaxParameterSize
        /// </summary>
        public static uint        ObjectID_MaxParameterSize           { get    { return 0;                                                      } }
        /// <summary>
        /// Property ID used with the packet protocol to identify this property.
        /// That is it is unique for every property in the system not just this object.
        /// <br />See <see cref="ObjectID" /><br />
        /// Static Property: ObjectID_PropertyID
        /// </summary>
        public static uint        ObjectID_PropertyID                 { get    { return 0X0000011F;                                             } }


        // Protocol Constraints - End
        //******************************************************************

        //******************************************************************
        // Methods - Start
        public virtual void SetDefaultValues()
        {
            ObjectID = 0;
            // Resets the existing CLocationID in place rather than replacing it.
            LocationID.SetDefaultValues();
        }

        public void SetValues(CDevice device)
        {
            ObjectID = device.ObjectID;
            // A new instance, so later changes to the source's location do not reach this device.
            LocationID = new CLocationID(device.LocationID);
        }

        /// <summary>
        /// Equal when ObjectID matches and the locations compare equal.
        /// </summary>
        public override bool Equals(object other)
        {
            return other is CDevice &&
                   _Device.ObjectID == ((CDevice)other)._Device.ObjectID &&
                   _LocationID.Equals(((CDevice)other)._LocationID)
                   ;
        }

        public override int GetHashCode()
        {
            return _Device.ObjectID.GetHashCode();
        }

        public virtual bool IsValid()
        {
            return IsValidObjectID(_Device.ObjectID) == true
                   ;
        }

        /// <summary>
        /// Payload type 178 layout: a 4-byte ObjectID followed by the LocationID sub-payload.
        /// Example: a location sub-payload of L bytes gives 4 + L bytes. Returns false if any step
        /// throws.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool retVal = true;

            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.Device, 2);

            try
            {
                C1Packet.SPayload LocationID_Payload;
                _LocationID.GetPayloadData(out LocationID_Payload);

                uint Index = 0;
                uint PayloadSize = 
                    4u + LocationID_Payload.Header.PayloadLength;

                payload.Payload = new byte[PayloadSize];

                BitConverter.GetBytes(_Device.ObjectID).CopyTo(payload.Payload, Index);
                Index += 4;

                C1Packet.PayloadToByteArray(LocationID_Payload).CopyTo(payload.Payload, Index);
                Index += LocationID_Payload.Header.PayloadLength;

                // Runs last so the header length covers both parts.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                retVal = false;
            }

            return retVal;

        }

        /// <summary>
        /// Accepts only type 178. A failure part way through can leave ObjectID updated while the
        /// location is not.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool retVal = true;

            if (payload.Header.PayloadType == (ushort)Constants.EDataType.Device)
            {
                try
                {
                    uint Index = 0;

                    // Always taken, even on a copy. This differs from CDELFILE, where isCopy
                    // protects ID.
                    ObjectID = BitConverter.ToUInt32(payload.Payload, (int)Index);
                    Index += 4;

                    // On a copy the device keeps its own location, and the location bytes are not
                    // read.
                    if (isCopy != true)
                    {
                        C1Packet.SPayload LocationID_Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref Index);
                        LocationID.SetPayloadData(LocationID_Payload, isCopy);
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
        /// Appends one device node, type OT_ECPDEVICE with ObjectID 1, after the given nodes.
        /// Example: two nodes in gives Count 3, with the device node at index 2. The caller's array
        /// is not modified. With addNode false nothing changes at all. A null array throws.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode == true)
            {
                // Create the node for the proxy or device
                CIDNode Node = new CIDNode();
                Node.ObjectID = 1;
                Node.Type = (ushort)CIDNode.ETYPE.OT_ECPDEVICE;

                // Add node to nodes
                CIDNode[] newNodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    newNodes[i] = nodes[i];
                }
                newNodes[newNodes.Length - 1] = Node;

                // Locate The Nodes
                LocationID.VersionNumber = 1;
                LocationID.Count = (byte)newNodes.Length;
                LocationID.IDNode = newNodes;
                C1Packet.SPayload LocationPayload;
                LocationID.GetPayloadData(out LocationPayload);
                LocationID.TotalSize = LocationPayload.Header.PayloadLength;
            }
        }

        /// <summary>
        /// Matches when this device's location is a prefix of the requested one. Example: a device
        /// at [A,B] returns itself for [A,B], passes [A,B,C] to GetLocalObjectFromChild, and
        /// returns null for [A] or [A,C].
        /// </summary>
        public virtual object GetLocalObject(CLocationID locationid)
        {
            object retVal = null;

            CLocationID LocationID = this.LocationID;

            // A shorter request can never address this device.
            if (LocationID.Count <= locationid.Count)
            {
                bool sameprefix = true;
                for (ushort i = 0; i < LocationID.Count; i++)
                {
                    if (LocationID.IDNode[i].Equals(locationid.IDNode[i]) == false)
                    {
                        sameprefix = false;
                        break;
                    }
                }

                if (sameprefix == true)
                {
                    if (locationid.Count > LocationID.Count)
                    {
                        retVal = GetLocalObjectFromChild(locationid);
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
        /// Uses the same prefix rule as GetLocalObject. On an exact match only a CDevice is
        /// accepted, and its ObjectID and a copy of its location replace this device's. Any other
        /// object returns false.
        /// </summary>
        public virtual bool SetLocalObject(CLocationID locationid, object obj)
        {
            bool retVal = false;

            CLocationID LocationID = this.LocationID;

            if (LocationID.Count <= locationid.Count)
            {
                bool sameprefix = true;
                for (ushort i = 0; i < LocationID.Count; i++)
                {
                    if (LocationID.IDNode[i].Equals(locationid.IDNode[i]) == false)
                    {
                        sameprefix = false;
                        break;
                    }
                }

                if (sameprefix == true)
                {
                    if (locationid.Count > LocationID.Count)
                    {
                        retVal = SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        if (obj is CDevice)
                        {
                            SetValues((CDevice)obj);
                            retVal = true;
                        }
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// ObjectID is the only property served. Any other property ID, or a location that does not
        /// match, returns null. The result is a boxed uint.
        /// </summary>
        public virtual object GetValue(CLocationID locationid, uint propertyid)
        {
            object retVal = null;

            object device = GetLocalObject(locationid);

            if (device != null &&
                device is CDevice &&
                propertyid == ObjectID_PropertyID)
            {
                    retVal = ObjectID;
            }

            return retVal;
        }

        /// <summary>
        /// Returns true whenever the location matches, even if the property ID is not ObjectID and
        /// nothing was written. Convert.ToUInt32 throws for values it cannot convert, such as
        /// negatives.
        /// </summary>
        public virtual bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool retVal = false;

            object device = GetLocalObject(locationid);

            if (device != null &&
                device is CDevice)
            {
                if (propertyid == ObjectID_PropertyID)
                {
                    ObjectID = Convert.ToUInt32(value);
                }
                retVal = true;
            }

            return retVal;
        }

        // Methods - End
        //******************************************************************

        //******************************************************************
        // OnPropertyChanged - Start
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        // OnPropertyChanged - End
        //******************************************************************

        //******************************************************************
        // IsValid - Start

        protected bool IsValidObjectID(uint objectid)
        {
            bool isValidObjectID = true;

            if (objectid < 0x00000000 ||
                objectid > 0xffffff00)
            {
                isValidObjectID = false;
            }
            else 
            if ((objectid - 0x00000000) % 1 != 0 && objectid != 0xffffff00) 
            {
                isValidObjectID = false;
            }

            return isValidObjectID;
        }


        public bool LocationIDEquals(CLocationID other)
        {
            return _LocationID.Equals(other);
        }

        /// <summary>
        /// Extension point for subclasses that own child objects. The base device has none, so
        /// longer locations resolve to null.
        /// </summary>
        protected virtual object GetLocalObjectFromChild(CLocationID locationid)
        {
            return null;
        }

        /// <summary>
        /// Extension point for subclasses. The base device has no children, so writes to longer
        /// locations return false.
        /// </summary>
        protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            return false;
        }


        // IsValid - End
        //******************************************************************

    }
}
