/*
 * Keeps one connectors-in-use record: an ID, a device ID, a connector type, a 64-bit connector
 * flag set and a CLocationID path. Each setter clamps its value into the static Min/Max range,
 * checks it, stores it in a packed struct and raises PropertyChanged. GetPayloadData and
 * SetPayloadData turn the record into and out of an 18-byte block followed by the serialized
 * location payload. The record is looked up by location path through GetLocalObject and
 * SetLocalObject, and GetValue and SetValue use those to reach single fields by numeric property
 * ID. The _SendNotification flag, shared by every setter, lets a bulk load hold back per-field
 * events.
 */
namespace IxteLix
{
    using System;
    using System.Runtime.InteropServices;
    using System.ComponentModel;


    /// <summary>
    /// Raises PropertyChanged through OnPropertyChanged, so subscribers see each accepted setter
    /// write unless _SendNotification is off.
    /// </summary>
    public class CConnectorsInUse : IConnectorsInUse, INotifyPropertyChanged
    {
        #region TypeDefs
        /// <summary>
        /// Sequential layout with Pack = 1 leaves no padding, so the fields take 4 + 4 + 2 + 8 = 18
        /// bytes, the same size and order GetPayloadData writes by hand.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SConnectorsInUse
        {
             public uint ID;
             public uint DeviceID;
             public ushort DeviceConnectorType;
             public ulong ConnectorBitFlags;
        }
        #endregion

        #region Constructors/Destructors
        /// <summary>
        /// Sets every field to its _Default value and resets the location, so a new instance never
        /// has an unset location object.
        /// </summary>
        public CConnectorsInUse()
        {
            SetDefaultValues();
        }

        /// <summary>
        /// Runs this() first to set defaults, then copies the source through the setters, so copied
        /// values are clamped and checked again.
        /// </summary>
        public CConnectorsInUse(CConnectorsInUse connectorsinuse) : this()
        {
            SetValues(connectorsinuse);
        }

        ~CConnectorsInUse()
        {

        }
        #endregion

        #region Properties
        public uint ID
        {
            set
            {
                // Works on a local copy so the value can be clamped before validation and storage.
                uint t_value;

                t_value = value;
                // Caps values above ID_Max, so uint.MaxValue (4294967295) is stored as 4294967000
                // and no exception is raised.
                if (t_value > CConnectorsInUse.ID_Max)
                    t_value = CConnectorsInUse.ID_Max;

                // ID_Min is 0 and the type is unsigned, so this lower clamp only matters if the
                // minimum is raised.
                if (t_value < CConnectorsInUse.ID_Min)
                    t_value = CConnectorsInUse.ID_Min;

                // Once clamped, a value with Increment 1 always passes, so the store and the event
                // only get skipped when the range or step rules are changed.
                if (this.IsValidID(t_value))
                {
                    _ConnectorsInUse.ID = t_value;
                    this.OnPropertyChanged("ID");
                }
            }

            get
            {
                return _ConnectorsInUse.ID;
            }
        }

        public uint DeviceID
        {
            set
            {
                uint t_value;

                t_value = value;
                if (t_value > CConnectorsInUse.DeviceID_Max)
                    t_value = CConnectorsInUse.DeviceID_Max;

                if (t_value < CConnectorsInUse.DeviceID_Min)
                    t_value = CConnectorsInUse.DeviceID_Min;

                if (this.IsValidDeviceID(t_value))
                {
                    _ConnectorsInUse.DeviceID = t_value;
                    this.OnPropertyChanged("DeviceID");
                }
            }

            get
            {
                return _ConnectorsInUse.DeviceID;
            }
        }

        public ushort DeviceConnectorType
        {
            set
            {
                ushort t_value;

                t_value = value;
                if (t_value > CConnectorsInUse.DeviceConnectorType_Max)
                    t_value = CConnectorsInUse.DeviceConnectorType_Max;

                if (t_value < CConnectorsInUse.DeviceConnectorType_Min)
                    t_value = CConnectorsInUse.DeviceConnectorType_Min;

                if (this.IsValidDeviceConnectorType(t_value))
                {
                    _ConnectorsInUse.DeviceConnectorType = t_value;
                    this.OnPropertyChanged("DeviceConnectorType");
                }
            }

            get
            {
                return _ConnectorsInUse.DeviceConnectorType;
            }
        }

        /// <summary>
        /// Stored as a ulong, with values above ConnectorBitFlags_Max clamped down to it before
        /// storage.
        /// </summary>
        public ulong ConnectorBitFlags
        {
            set
            {
                ulong t_value;

                t_value = value;
                if (t_value > CConnectorsInUse.ConnectorBitFlags_Max)
                    t_value = CConnectorsInUse.ConnectorBitFlags_Max;

                if (t_value < CConnectorsInUse.ConnectorBitFlags_Min)
                    t_value = CConnectorsInUse.ConnectorBitFlags_Min;

                if (this.IsValidConnectorBitFlags(t_value))
                {
                    _ConnectorsInUse.ConnectorBitFlags = t_value;
                    this.OnPropertyChanged("ConnectorBitFlags");
                }
            }

            get
            {
                return _ConnectorsInUse.ConnectorBitFlags;
            }
        }

        /// <summary>
        /// Stores and returns the reference as given, with no copy and no event, so a caller that
        /// keeps the object shares it with this record, unlike SetValues, which makes a copy.
        /// </summary>
        public CLocationID LocationID
        {
            set { _LocationID = value; }

            get { return _LocationID; }
        }

        /// <summary>
        /// Holds the four scalar fields that the property setters write and the serializer reads.
        /// </summary>
        private SConnectorsInUse _ConnectorsInUse = new SConnectorsInUse();
        /// <summary>
        /// Created by the field initializer before any constructor body runs, so SetDefaultValues
        /// can call into it from the constructor.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();

        /// <summary>
        /// Gates OnPropertyChanged; SetPayloadData turns it off while a payload is loading and
        /// turns it back on afterwards, including when loading fails.
        /// </summary>
        private bool _SendNotification = true;
        #endregion

        #region ID Properties
        public static uint ID_Max
        {
            get
            {
                // Used as the upper clamp in the ID setter and as the upper bound in IsValidID.
                return 4294967000;
            }
        }

        public static uint ID_Min
        {
            get
            {
                return 0;
            }
        }

        public static uint ID_Default
        {
            get
            {
                return 0;
            }
        }

        public static uint ID_Increment
        {
            get
            {
                return 1;
            }
        }

        public static byte ID_Precision
        {
            get
            {
                return 1;
            }
        }

        public static bool ID_ReadOnly
        {
            get
            {
                return false;
            }
        }

        public static uint ID_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static string ID_Description
        {
            get
            {
                return "ID is a value that will uniquely identify an object.";
            }
        }

        /// <summary>
        /// GetValue and SetValue use this same literal as a case label to select the ID property.
        /// </summary>
        public static uint ID_PropertyID
        {
            get
            {
                return 0x009A;
            }
        }
        #endregion

        #region DeviceID Properties
        public static uint DeviceID_Max
        {
            get
            {
                return 4294967000;
            }
        }

        public static uint DeviceID_Min
        {
            get
            {
                return 0;
            }
        }

        public static uint DeviceID_Default
        {
            get
            {
                return 0;
            }
        }

        public static uint DeviceID_Increment
        {
            get
            {
                return 1;
            }
        }

        public static byte DeviceID_Precision
        {
            get
            {
                return 1;
            }
        }

        public static bool DeviceID_ReadOnly
        {
            get
            {
                return false;
            }
        }

        public static uint DeviceID_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static string DeviceID_Description
        {
            get
            {
                return "ID is a value that will uniquely identify an object.";
            }
        }

        public static uint DeviceID_PropertyID
        {
            get
            {
                // Matches the DeviceID case label in GetValue and SetValue.
                return 0x0100F1;
            }
        }
        #endregion

        #region DeviceConnectorType Properties
        public static ushort DeviceConnectorType_Max
        {
            get
            {
                // Equals ushort.MaxValue, so the DeviceConnectorType upper clamp never changes a
                // value.
                return 65535;
            }
        }

        public static ushort DeviceConnectorType_Min
        {
            get
            {
                return 0;
            }
        }

        public static ushort DeviceConnectorType_Default
        {
            get
            {
                return 0;
            }
        }

        public static ushort DeviceConnectorType_Increment
        {
            get
            {
                return 1;
            }
        }

        public static byte DeviceConnectorType_Precision
        {
            get
            {
                return 1;
            }
        }

        public static bool DeviceConnectorType_ReadOnly
        {
            get
            {
                return false;
            }
        }

        public static uint DeviceConnectorType_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static string DeviceConnectorType_Description
        {
            get
            {
                return "This represents an enumeration";
            }
        }

        public static uint DeviceConnectorType_PropertyID
        {
            get
            {
                return 0x0100F2;
            }
        }
        #endregion

        #region ConnectorBitFlags Properties
        public static ulong ConnectorBitFlags_Max
        {
            get
            {
                // Upper clamp for the flag set; a value above it is lowered to this number by the
                // setter.
                return 281475000000000;
            }
        }

        public static ulong ConnectorBitFlags_Min
        {
            get
            {
                return 0;
            }
        }

        public static ulong ConnectorBitFlags_Default
        {
            get
            {
                return 0;
            }
        }

        public static ulong ConnectorBitFlags_Increment
        {
            get
            {
                return 1;
            }
        }

        public static byte ConnectorBitFlags_Precision
        {
            get
            {
                return 1;
            }
        }

        public static bool ConnectorBitFlags_ReadOnly
        {
            get
            {
                return false;
            }
        }

        public static uint ConnectorBitFlags_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static string ConnectorBitFlags_Description
        {
            get
            {
                return "Bits correspond to indexed connector on a device";
            }
        }

        public static uint ConnectorBitFlags_PropertyID
        {
            get
            {
                // Matches the ConnectorBitFlags case label in GetValue and SetValue.
                return 0x0100F3;
            }
        }
        #endregion

        #region IConnectorsInUse Methods
        /// <summary>
        /// Writes each default through its setter, so a subscriber gets one PropertyChanged per
        /// field, then resets the existing location object in place.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            this.ID = CConnectorsInUse.ID_Default;
            this.DeviceID = CConnectorsInUse.DeviceID_Default;
            this.DeviceConnectorType = CConnectorsInUse.DeviceConnectorType_Default;
            this.ConnectorBitFlags = CConnectorsInUse.ConnectorBitFlags_Default;
            this.LocationID.SetDefaultValues();
        }

        /// <summary>
        /// Copies scalars through the setters, clamping and raising events, and gives this record
        /// its own CLocationID copy so that later changes to the source location do not reach this
        /// one.
        /// </summary>
        public void SetValues(CConnectorsInUse connectorsinuse)
        {
            this.ID = connectorsinuse.ID;
            this.DeviceID = connectorsinuse.DeviceID;
            this.DeviceConnectorType = connectorsinuse.DeviceConnectorType;
            this.ConnectorBitFlags = connectorsinuse.ConnectorBitFlags;
            this.LocationID = new CLocationID(connectorsinuse.LocationID);
        }

        /// <summary>
        /// Compares the raw stored fields and then defers to CLocationID.Equals for the path; any
        /// non-CConnectorsInUse argument, null included, gives false.
        /// </summary>
        public override bool Equals(Object other)
        {
            return other is CConnectorsInUse &&
                   this._ConnectorsInUse.ID == ((CConnectorsInUse)other)._ConnectorsInUse.ID &&
                   this._ConnectorsInUse.DeviceID == ((CConnectorsInUse)other)._ConnectorsInUse.DeviceID &&
                   this._ConnectorsInUse.DeviceConnectorType == ((CConnectorsInUse)other)._ConnectorsInUse.DeviceConnectorType &&
                   this._ConnectorsInUse.ConnectorBitFlags == ((CConnectorsInUse)other)._ConnectorsInUse.ConnectorBitFlags &&
                   this._LocationID.Equals(((CConnectorsInUse)other)._LocationID);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual bool IsValid()
        {
            return (this.IsValidID(this._ConnectorsInUse.ID) ||
                    this.IsValidDeviceID(this._ConnectorsInUse.DeviceID) ||
                    this.IsValidDeviceConnectorType(this._ConnectorsInUse.DeviceConnectorType) ||
                    this.IsValidConnectorBitFlags(this._ConnectorsInUse.ConnectorBitFlags));
        }

        /// <summary>
        /// Serializes the record: 18 bytes of scalars in struct order, then the serialized location
        /// payload. It returns false if any step throws.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool t_result = true;
            // The payload header is set up before the try, so it is already initialized when the
            // method returns false.
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.ConnectorsInUse, 3);

            try
            {
                uint t_payloadOffset = 0;
                C1Packet.SPayload t_locationid;

                _LocationID.GetPayloadData(out t_locationid);
                // Total size is 18 scalar bytes (4 ID + 4 DeviceID + 2 type + 8 flags) plus the
                // length the location payload reports for itself.
                uint t_payloadLength = 0 +
                                       18 +  // ConnectorsInUse
                                       t_locationid.Header.PayloadLength;
                payload.Payload = new byte[t_payloadLength];

                // BitConverter writes in the machine's native byte order, and SetPayloadData reads
                // the fields back with the same order.
                System.BitConverter.GetBytes(_ConnectorsInUse.ID).CopyTo(payload.Payload, t_payloadOffset);
                t_payloadOffset += 4;
                System.BitConverter.GetBytes(_ConnectorsInUse.DeviceID).CopyTo(payload.Payload, t_payloadOffset);
                t_payloadOffset += 4;
                System.BitConverter.GetBytes(_ConnectorsInUse.DeviceConnectorType).CopyTo(payload.Payload, t_payloadOffset);
                t_payloadOffset += 2;
                System.BitConverter.GetBytes(_ConnectorsInUse.ConnectorBitFlags).CopyTo(payload.Payload, t_payloadOffset);
                t_payloadOffset += 8;

                // The location block starts at byte 18, right after the scalar fields.
                C1Packet.PayloadToByteArray(t_locationid).CopyTo(payload.Payload, t_payloadOffset);
                t_payloadOffset += t_locationid.Header.PayloadLength;
                // Called only after every byte is written, so the header length matches the
                // finished buffer.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any exception during serialization, such as a copy past the buffer end, ends up
                // here as a false result.
                t_result = false;
            }

            return t_result;
        }

        /// <summary>
        /// Loads the record from a payload of type ConnectorsInUse and rejects other types with
        /// false. isCopy keeps the current ID and location. sendNotifications false swaps per-field
        /// events for one combined event at the end.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
        {
            bool t_result = true;

            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.ConnectorsInUse)
            {
                try
                {
                    // Turns per-field events off for the length of the load; every setter call
                    // below then changes state without notifying.
                    if (sendNotifications == false)
                        _SendNotification = false;

                    uint t_payloadOffset = 0;

                    // When isCopy is true the ID bytes are skipped but the offset still moves
                    // forward by 4, so the fields after it stay aligned.
                    if (isCopy == false)
                        this.ID = System.BitConverter.ToUInt32(payload.Payload, (int)t_payloadOffset);
                    t_payloadOffset += 4;
                    // DeviceID, type and flags are always taken from the payload, even in copy
                    // mode, and each goes through its clamping setter.
                    this.DeviceID = System.BitConverter.ToUInt32(payload.Payload, (int)t_payloadOffset);
                    t_payloadOffset += 4;
                    this.DeviceConnectorType = System.BitConverter.ToUInt16(payload.Payload, (int)t_payloadOffset);
                    t_payloadOffset += 2;
                    this.ConnectorBitFlags = System.BitConverter.ToUInt64(payload.Payload, (int)t_payloadOffset);
                    t_payloadOffset += 8;

                    // The offset now points at byte 18, where GetPayloadData put the location
                    // block, and it is passed by reference.
                    C1Packet.SPayload t_locationid = C1Packet.ByteArrayToPayload(payload.Payload, ref t_payloadOffset);
                    // In copy mode the location is still parsed from the bytes but never applied,
                    // so the record keeps its own path.
                    if (isCopy == false)
                    {
                        _LocationID.SetPayloadData(t_locationid, isCopy, sendNotifications);
                    }

                    // Only in quiet mode: events are turned back on and one "ConnectorsInUse"
                    // event stands in for the held-back field events.
                    if (sendNotifications == false)
                    {
                        _SendNotification = true;
                        this.OnPropertyChanged("ConnectorsInUse");
                    }
                }
                catch
                {
                    // Turns events back on so a failed quiet load does not leave the instance
                    // silent; fields set before the failure keep their new values.
                    _SendNotification = true;
                    t_result = false;
                }
            }
            else
            {
                t_result = false;
            }

            return t_result;
        }

        /// <summary>
        /// Builds this record's location as the parent path plus one node of its own, which carries
        /// its current ID and the ConnectorsInUse object type. With addNode false nothing changes.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode == true)
            {
                CIDNode t_idNode = new CIDNode();
                t_idNode.ObjectID = this.ID;
                t_idNode.Type = (ushort)Constants.EObjects.ConnectorsInUse;

                // Allocates one extra slot; for a two-node parent path [A, B] the result is [A, B,
                // self].
                CIDNode[] t_nodes = new CIDNode[nodes.Length + 1];
                for (int t_count = 0; t_count < nodes.Length; t_count++)
                {
                    t_nodes[t_count] = nodes[t_count];
                }

                t_nodes[t_nodes.Length - 1] = t_idNode;

                // Count is cast to byte, so a path longer than 255 nodes would wrap.
                LocationID.VersionNumber = 1;
                LocationID.Count = (byte)t_nodes.Length;
                LocationID.IDNode = t_nodes;

                C1Packet.SPayload t_locationID;
                LocationID.GetPayloadData(out t_locationID);
                // Serializes the updated location once to learn its length and stores that as
                // TotalSize, so TotalSize follows the new node count.
                LocationID.TotalSize = t_locationID.Header.PayloadLength;
            }
        }

        /// <summary>
        /// Resolves a location path against this record by prefix match: the same path gives this,
        /// a deeper path with a matching prefix is handed to GetLocalObjectFromChild, and anything
        /// else gives null.
        /// </summary>
        public virtual object GetLocalObject(CLocationID locationid)
        {
            object t_result = null;

            CLocationID t_locationId = this.LocationID;
            // A query shorter than this record's own path can never match, so a one-node query
            // against a two-node path returns null without comparing nodes.
            if (t_locationId.Count <= locationid.Count)  // Device must be equal or be a parent
            {
                Boolean t_locationIdMatch = true;
                for (ushort t_count = 0; t_count < t_locationId.Count; t_count++)
                {
                    if (t_locationId.IDNode[t_count].Equals(locationid.IDNode[t_count]) == false)
                    {
                        t_locationIdMatch = false;
                        break;
                    }
                }

                if (t_locationIdMatch == true)
                {
                    // For example, own path [A, B] with query [A, B, C] goes to the child lookup,
                    // which in this class returns null.
                    if (locationid.Count > t_locationId.Count)      // It is a parent and we need to look internal for a match
                    {
                        t_result = GetLocalObjectFromChild(locationid);
                    }
                    else      // equal and we found a match
                    {
                        t_result = this;
                    }
                }
            }

            return t_result;
        }

        /// <summary>
        /// Uses the same prefix match as GetLocalObject, but on an exact match it copies obj into
        /// this record through SetValues.
        /// </summary>
        public virtual bool SetLocalObject(CLocationID locationid, object obj)
        {
            bool t_result = false;
            CLocationID t_locationId = this.LocationID;

            if (t_locationId.Count <= locationid.Count)  // Must be equal or be a parent to be a match
            {
                Boolean t_locationIdMatch = true;
                for (ushort t_count = 0; t_count < t_locationId.Count; t_count++)
                {
                    if (t_locationId.IDNode[t_count].Equals(locationid.IDNode[t_count]) == false)
                    {
                        t_locationIdMatch = false;
                        break;
                    }
                }

                if (t_locationIdMatch == true)
                {
                    if (locationid.Count > t_locationId.Count)                  // It is a parent and we need to look internally
                    {
                        t_result = SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        // An exact path match with an object of another type leaves the result
                        // false and makes no change.
                        if (obj is CConnectorsInUse)                            // IT is equal and we have a match
                        {
                            this.SetValues((CConnectorsInUse)obj);
                            t_result = true;
                        }
                    }
                }
            }

            return t_result;
        }

        /// <summary>
        /// Reads one field by numeric property ID after confirming that the location resolves to
        /// this record. It returns the value boxed, or null for an unknown ID or a location that
        /// does not match.
        /// </summary>
        public virtual object GetValue(CLocationID locationid, uint propertyid)
        {
            object t_result = null;

            object t_obj = this.GetLocalObject(locationid);
            if (t_obj != null)
            {
                if (t_obj is CConnectorsInUse)      // This object is the Device so look internally for the PropertyID only
                {
                    // The case labels match the *_PropertyID values for ID, DeviceID,
                    // DeviceConnectorType and ConnectorBitFlags.
                    switch (propertyid)
                    {
                        case 0x009A:
                            t_result = this.ID;
                            break;
                        case 0x0100F1:
                            t_result = this.DeviceID;
                            break;
                        case 0x0100F2:
                            t_result = this.DeviceConnectorType;
                            break;
                        case 0x0100F3:
                            t_result = this.ConnectorBitFlags;
                            break;
                        default:
                            break;
                    }
                }
            }

            return t_result;
        }

        /// <summary>
        /// Writes one field by property ID through its clamping setter once the location resolves
        /// to this record.
        /// </summary>
        public virtual bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool t_result = false;
            object t_obj = this.GetLocalObject(locationid);
            if (t_obj != null)
            {
                if (t_obj is CConnectorsInUse)      // This object is the Device so look internally for the PropertyID only
                {
                    // System.Convert throws for values that cannot convert, such as a negative
                    // number or one too large for the target type, and this method does not catch
                    // it.
                    switch (propertyid)
                    {
                        case 0x009A:
                            this.ID = System.Convert.ToUInt32(value);
                            break;
                        case 0x0100F1:
                            this.DeviceID = System.Convert.ToUInt32(value);
                            break;
                        case 0x0100F2:
                            this.DeviceConnectorType = System.Convert.ToUInt16(value);
                            break;
                        case 0x0100F3:
                            this.ConnectorBitFlags = System.Convert.ToUInt64(value);
                            break;
                        default:
                            break;
                    }
                    // Set for any property ID once the location matches, so true means the
                    // location matched even when no case wrote a field.
                    t_result = true;
                }
            }

            return t_result;
        }
        #endregion

        #region Property Validation
        /// <summary>
        /// Accepts values within [ID_Min, ID_Max] that lie on the Increment grid counted from Min,
        /// and always accepts Max itself; with a step of 5 and Min 0, 7 would fail and 10 would
        /// pass.
        /// </summary>
        protected bool IsValidID(uint id)
        {
            bool t_result = true;

            // Checking the range first keeps id - ID_Min from wrapping below zero in the step
            // test.
            if ((id < ID_Min) ||
                (id > ID_Max))
            {
                t_result = false;
            }
            else if (((id - ID_Min) % ID_Increment != 0) &&
                     (id != ID_Max))
            {
                t_result = false;
            }

            return t_result;
        }

        /// <summary>
        /// Same range-and-step rule as IsValidID, using the DeviceID limits.
        /// </summary>
        protected bool IsValidDeviceID(uint deviceid)
        {
            bool t_result = true;

            if ((deviceid < DeviceID_Min) ||
                (deviceid > DeviceID_Max))
            {
                t_result = false;
            }
            else if (((deviceid - DeviceID_Min) % DeviceID_Increment != 0) &&
                     (deviceid != DeviceID_Max))
            {
                t_result = false;
            }

            return t_result;
        }

        /// <summary>
        /// Same range-and-step rule, using the DeviceConnectorType limits; the subtraction runs in
        /// int after ushort promotion.
        /// </summary>
        protected bool IsValidDeviceConnectorType(ushort deviceconnectortype)
        {
            bool t_result = true;

            if ((deviceconnectortype < DeviceConnectorType_Min) ||
                (deviceconnectortype > DeviceConnectorType_Max))
            {
                t_result = false;
            }
            else if (((deviceconnectortype - DeviceConnectorType_Min) % DeviceConnectorType_Increment != 0) &&
                     (deviceconnectortype != DeviceConnectorType_Max))
            {
                t_result = false;
            }

            return t_result;
        }

        /// <summary>
        /// Same range-and-step rule on 64-bit values, using the ConnectorBitFlags limits.
        /// </summary>
        protected bool IsValidConnectorBitFlags(ulong connectorbitflags)
        {
            bool t_result = true;

            if ((connectorbitflags < ConnectorBitFlags_Min) ||
                (connectorbitflags > ConnectorBitFlags_Max))
            {
                t_result = false;
            }
            else if (((connectorbitflags - ConnectorBitFlags_Min) % ConnectorBitFlags_Increment != 0) &&
                     (connectorbitflags != ConnectorBitFlags_Max))
            {
                t_result = false;
            }

            return t_result;
        }

        #endregion

        #region Property Helper Methods
        /// <summary>
        /// Compares only the location path and ignores the scalar fields, unlike Equals.
        /// </summary>
        public bool LocationIDEquals(CLocationID other)
        {
            bool t_result = true;

            t_result = this._LocationID.Equals(other);

            return t_result;
        }
        #endregion

        #region Child
        /// <summary>
        /// Called by GetLocalObject for paths deeper than this record's own; this class has no
        /// children and returns null, and subclasses can override it.
        /// </summary>
        protected virtual object GetLocalObjectFromChild(CLocationID locationid)
        {
            object t_result = null;

            return t_result;
        }

        /// <summary>
        /// Called by SetLocalObject for deeper paths; this class has no children and reports false,
        /// and subclasses can override it.
        /// </summary>
        protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            bool t_result = false;

            return t_result;
        }
        #endregion

        #region Notifications
        public virtual event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event only when at least one handler is attached and _SendNotification is on.
        /// </summary>
        protected virtual void OnPropertyChanged(String name)
        {
            if (this.PropertyChanged != null &&
                _SendNotification)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion

		/// <summary>
		/// Builds from the RmrProtocol_V2 type by sending each field through the clamping setters
		/// after this() has set defaults, and takes a copy of its location.
		/// </summary>
		public CConnectorsInUse(RmrProtocol_V2.CConnectorsInUse obj) : this ()
        {
            this.ConnectorBitFlags = obj.ConnectorBitFlags;
            this.DeviceConnectorType = obj.DeviceConnectorType;
            this.DeviceID = obj.DeviceID;
            this.ID = obj.ID;
            this.LocationID = new CLocationID(obj.LocationID);
        }

        /// <summary>
        /// Builds from the RmrProtocol type the same way but never assigns ID, so ID keeps
        /// ID_Default from this().
        /// </summary>
        public CConnectorsInUse(RmrProtocol.CConnectorsInUse obj) : this ()
        {
            this.ConnectorBitFlags = obj.ConnectorBitFlags;
            this.DeviceConnectorType = obj.DeviceConnectorType;
            this.DeviceID = obj.DeviceID;
            this.LocationID = new CLocationID(obj.LocationID);
        }
    }
}
