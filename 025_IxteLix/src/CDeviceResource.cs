/*
 * Holds one device resource record (a name, four 32-bit identifiers, a 16-bit type code and a
 * CLocationID path) and moves it between property access, change notifications and a C1Packet byte
 * payload. Each numeric setter clamps its value to the matching static _Max/_Min bounds, checks it
 * with an IsValid method and raises PropertyChanged only when it stores the value. Constructors,
 * SetDefaultValues, SetValues and the payload parser all write through those setters.
 * GetPayloadData and SetPayloadData must agree on one field order. SetLocationNodes builds the
 * location path, which GetLocalObject, SetLocalObject, GetValue and SetValue match as a prefix,
 * using the static *_PropertyID numbers to pick a field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace IxteLix
{
    /// <summary>
    /// Scalar fields live in a private struct, while the location path is a separate CLocationID
    /// object that is serialized, compared and copied on its own.
    /// </summary>
    public class CDeviceResource : IDeviceResource, INotifyPropertyChanged
    {
        /// <summary>Holds the structure for the instance variables.</summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SDeviceResource
        {
            /// <summary>
            /// Field order here is the order GetPayloadData writes and SetPayloadData reads, except
            /// that Name is written as its own nested string payload rather than inline.
            /// </summary>
            public String           Name;                       // --user defined name.
            public UInt32           ID;                         // --object id.
            public UInt32           PropertyID;                 // --object id.
            public UInt32           DevicePoolResourceID;       // --object id.
            public UInt32           SubroomID;                  // --object id.
            /// <summary>
            /// Written to the payload as two bytes, unlike the four bytes of each ID above it.
            /// </summary>
            public UInt16           DeviceResourceType;         // -- Enumeration --DevResType
        }

        /// <summary>Holds the values for this instance.</summary>
        private SDeviceResource _DeviceResource = new SDeviceResource();

        /// <summary>
        /// Kept outside the struct, so SetDefaultValues, SetValues and Equals each handle it with a
        /// separate step.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();

        /// <summary>
        /// Cleared only while SetPayloadData runs with sendNotifications false, so that
        /// OnPropertyChanged stays silent for each field; the parser sets it back to true on both
        /// success and failure.
        /// </summary>
        private bool _SendNotification = true;

        /// <summary>Constructor.</summary>
        public CDeviceResource()
        {
            // The string field is set before SetDefaultValues runs, so the struct never holds a
            // null name even if the setter rejects a value.
            _DeviceResource.Name = String.Empty;                // --user defined name.
            // Each default goes through its setter. Because this method is virtual, an override in
            // a derived class runs here before that class's own constructor body.
            SetDefaultValues();                                 // --initialize the data that is not defined in the constructor.
        }

        /// <summary>Copy constructor.</summary>
        public CDeviceResource(CDeviceResource deviceresource) : this()
        {
            // Runs after this() has applied the defaults, so every field starts from a known state
            // before the copy overwrites it.
            SetValues(deviceresource);                          // --set all of the values from the supplied sender.
        }

        /// <summary>Destructor.</summary>
        ~CDeviceResource()
        {
        }

        /// <summary>Gets/sets the name value.</summary>
        public String Name
        {
            get
            {
                return _DeviceResource.Name;
            }
            set
            {
                String temp = value;
                // A null name or one longer than Name_Max characters is dropped with no error and
                // no event, leaving the old name in place.
                if (IsValidName(temp))
                {
                    _DeviceResource.Name = temp;
                    OnPropertyChanged("Name");
                }
            }
        }

        /// <summary>Gets/sets the id value.</summary>
        public UInt32 ID
        {
            get
            {
                return _DeviceResource.ID;
            }
            set
            {
                UInt32 temp = value;
                // Values above ID_Max are clamped rather than rejected: setting 4294967295 stores
                // 4294967000.
                if (temp > ID_Max) temp = ID_Max;               // clamp to MAX.
                if (temp < ID_Min) temp = ID_Min;               // clamp to MIN.
                // After clamping, the check can only fail on the increment test, and with
                // ID_Increment of 1 that never happens, so every input ends up stored.
                if (IsValidID(temp))
                {
                    _DeviceResource.ID = temp;
                    OnPropertyChanged("ID");
                }
            }
        }

        /// <summary>Gets/sets the id value.</summary>
        public UInt32 PropertyID
        {
            get
            {
                return _DeviceResource.PropertyID;
            }
            set
            {
                UInt32 temp = value;
                // Same clamp as ID: any value above 4294967000 is stored as 4294967000.
                if (temp > PropertyID_Max) temp = PropertyID_Max; // clamp to MAX.
                if (temp < PropertyID_Min) temp = PropertyID_Min; // clamp to MIN.
                if (IsValidPropertyID(temp))
                {
                    _DeviceResource.PropertyID = temp;
                    OnPropertyChanged("PropertyID");
                }
            }
        }

        /// <summary>Gets/sets the id value.</summary>
        public UInt32 DevicePoolResourceID
        {
            get
            {
                return _DeviceResource.DevicePoolResourceID;
            }
            set
            {
                UInt32 temp = value;
                // Same clamp as ID, using this field's own bounds.
                if (temp > DevicePoolResourceID_Max) temp = DevicePoolResourceID_Max; // clamp to MAX.
                if (temp < DevicePoolResourceID_Min) temp = DevicePoolResourceID_Min; // clamp to MIN.
                if (IsValidDevicePoolResourceID(temp))
                {
                    _DeviceResource.DevicePoolResourceID = temp;
                    OnPropertyChanged("DevicePoolResourceID");
                }
            }
        }

        /// <summary>Gets/sets the id value.</summary>
        public UInt32 SubroomID
        {
            get
            {
                return _DeviceResource.SubroomID;
            }
            set
            {
                UInt32 temp = value;
                // Same clamp-then-validate sequence as the other IDs.
                if (temp > SubroomID_Max) temp = SubroomID_Max; 
                if (temp < SubroomID_Min) temp = SubroomID_Min;
                if (IsValidSubroomID(temp))
                {
                    _DeviceResource.SubroomID = temp;
                    OnPropertyChanged("SubroomID");
                }
            }
        }

        /// <summary>Gets/sets the deviceresourcetype value.</summary>
        public UInt16 DeviceResourceType
        {
            get
            {
                return _DeviceResource.DeviceResourceType;
            }
            set
            {
                UInt16 temp = value;
                // Bounds cover the whole UInt16 range, so neither clamp changes the value.
                if (temp > DeviceResourceType_Max) temp = DeviceResourceType_Max; // clamp to MAX.
                if (temp < DeviceResourceType_Min) temp = DeviceResourceType_Min; // clamp to MIN.
                if (IsValidDeviceResourceType(temp))
                {
                    _DeviceResource.DeviceResourceType = temp;
                    OnPropertyChanged("DeviceResourceType");
                }
            }
        }

        /// <summary>Gets/sets the subobjectID value.</summary>
        public CLocationID LocationID
        {
            get
            {
                return _LocationID;
            }
            set
            {
                // Stores the reference it is given without copying it and without raising
                // PropertyChanged, unlike the scalar setters.
                _LocationID = value;
            }
        }

        // --Name instance information.
        /// <summary>Gets the [Max] definition value.</summary>
        public static UInt32 Name_Max
        {
            get
            {
                // IsValidName rejects names whose String.Length exceeds this, so 256 characters is
                // the longest name that can be stored.
                return 256;
            }
        }

        /// <summary>Gets the [Min] definition value.</summary>
        public static UInt32 Name_Min
        {
            get
            {
                return 0;
            }
        }

        /// <summary>Gets the [Default] definition value.</summary>
        public static UInt32 Name_Default
        {
            get
            {
                return 1;
            }
        }

        /// <summary>Gets the increment value.</summary>
        public static UInt32 Name_Increment
        {
            get
            {
                return 1;
            }
        }

        /// <summary>Gets the precision value.</summary>
        public static byte Name_Precision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>Gets the read only value.</summary>
        public static bool Name_ReadOnly
        {
            get
            {
                return false;
            }
        }
        
        /// <summary>Gets the array count value.</summary>
        public static UInt32 Name_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>Gets the description value.</summary>
        public static String Name_Description
        {
            get
            {
                return "Name is the user defined name that will be given to an object.";
            }
        }

        /// <summary>Gets the treeview node - property id value.</summary>
        public static UInt32 Name_PropertyID
        {
            get
            {
                // GetValue and SetValue use property id 0 to select Name; the case labels there
                // are literals and must stay in step with this value.
                return 0;
            }
        }

        // --ID instance information.
        /// <summary>Gets the [Max] definition value.</summary>
        public static UInt32 ID_Max
        {
            get
            {
                // Shared upper bound for all four UInt32 identifiers; it is 295 below
                // UInt32.MaxValue, so the top 295 values are clamped down to it.
                return 4294967000;
            }
        }

        /// <summary>Gets the [Min] definition value.</summary>
        public static UInt32 ID_Min
        {
            get
            {
                // Unsigned values can't go below 0, so the clamp-to-min step in the setter never
                // changes an ID.
                return 0;
            }
        }

        /// <summary>Gets the [Default] definition value.</summary>
        public static UInt32 ID_Default
        {
            get
            {
                return 0;
            }
        }

        /// <summary>Gets the increment value.</summary>
        public static UInt32 ID_Increment
        {
            get
            {
                // An increment of 1 makes the modulo test in IsValidID zero for every value.
                return 1;
            }
        }

        /// <summary>Gets the precision value.</summary>
        public static byte ID_Precision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>Gets the read only value.</summary>
        public static bool ID_ReadOnly
        {
            get
            {
                return false;
            }
        }
        
        /// <summary>Gets the array count value.</summary>
        public static UInt32 ID_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>Gets the description value.</summary>
        public static String ID_Description
        {
            get
            {
                return "ID is a value that will uniquely identify an object.";
            }
        }

        /// <summary>Gets the treeview node - property id value.</summary>
        public static UInt32 ID_PropertyID
        {
            get
            {
                // GetValue and SetValue use case 154 to select ID; changing one of these values
                // without the other breaks that lookup.
                return 154;
            }
        }

        // --PropertyID instance information.
        /// <summary>Gets the [Max] definition value.</summary>
        public static UInt32 PropertyID_Max
        {
            get
            {
                return 4294967000;
            }
        }

        /// <summary>Gets the [Min] definition value.</summary>
        public static UInt32 PropertyID_Min
        {
            get
            {
                return 0;
            }
        }

        /// <summary>Gets the [Default] definition value.</summary>
        public static UInt32 PropertyID_Default
        {
            get
            {
                return 0;
            }
        }

        /// <summary>Gets the increment value.</summary>
        public static UInt32 PropertyID_Increment
        {
            get
            {
                return 1;
            }
        }

        /// <summary>Gets the precision value.</summary>
        public static byte PropertyID_Precision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>Gets the read only value.</summary>
        public static bool PropertyID_ReadOnly
        {
            get
            {
                return false;
            }
        }
        
        /// <summary>Gets the array count value.</summary>
        public static UInt32 PropertyID_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>Gets the description value.</summary>
        public static String PropertyID_Description
        {
            get
            {
                return "PropertyID will hold the enumeration for a property or overridden property.";
            }
        }

        /// <summary>Gets the treeview node - property id value.</summary>
        public static UInt32 PropertyID_PropertyID
        {
            get
            {
                // Case 158 in GetValue and SetValue selects PropertyID through this number.
                return 158;
            }
        }

        // --DevicePoolResourceID instance information.
        /// <summary>Gets the [Max] definition value.</summary>
        public static UInt32 DevicePoolResourceID_Max
        {
            get
            {
                return 4294967000;
            }
        }

        /// <summary>Gets the [Min] definition value.</summary>
        public static UInt32 DevicePoolResourceID_Min
        {
            get
            {
                return 0;
            }
        }

        /// <summary>Gets the [Default] definition value.</summary>
        public static UInt32 DevicePoolResourceID_Default
        {
            get
            {
                return 0;
            }
        }

        /// <summary>Gets the increment value.</summary>
        public static UInt32 DevicePoolResourceID_Increment
        {
            get
            {
                return 1;
            }
        }

        /// <summary>Gets the precision value.</summary>
        public static byte DevicePoolResourceID_Precision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>Gets the read only value.</summary>
        public static bool DevicePoolResourceID_ReadOnly
        {
            get
            {
                return false;
            }
        }
        
        /// <summary>Gets the array count value.</summary>
        public static UInt32 DevicePoolResourceID_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>Gets the description value.</summary>
        public static String DevicePoolResourceID_Description
        {
            get
            {
                return "ID is a value that will uniquely identify an object.";
            }
        }

        /// <summary>Gets the treeview node - property id value.</summary>
        public static UInt32 DevicePoolResourceID_PropertyID
        {
            get
            {
                // Case 65758 in GetValue and SetValue selects DevicePoolResourceID.
                return 65758;
            }
        }

        // --SubroomID instance information.
        /// <summary>Gets the [Max] definition value.</summary>
        public static UInt32 SubroomID_Max
        {
            get
            {
                return 4294967000;
            }
        }

        /// <summary>Gets the [Min] definition value.</summary>
        public static UInt32 SubroomID_Min
        {
            get
            {
                return 0;
            }
        }

        /// <summary>Gets the [Default] definition value.</summary>
        public static UInt32 SubroomID_Default
        {
            get
            {
                return 0;
            }
        }

        /// <summary>Gets the increment value.</summary>
        public static UInt32 SubroomID_Increment
        {
            get
            {
                return 1;
            }
        }

        /// <summary>Gets the precision value.</summary>
        public static byte SubroomID_Precision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>Gets the read only value.</summary>
        public static bool SubroomID_ReadOnly
        {
            get
            {
                return false;
            }
        }
        
        /// <summary>Gets the array count value.</summary>
        public static UInt32 SubroomID_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>Gets the description value.</summary>
        public static String SubroomID_Description
        {
            get
            {
                return "ID is a value that will uniquely identify an object.";
            }
        }

        /// <summary>Gets the treeview node - property id value.</summary>
        public static UInt32 SubroomID_PropertyID
        {
            get
            {
                // Case 65759 in GetValue and SetValue selects SubroomID.
                return 65759;
            }
        }

        // --DeviceResourceType instance information.
        /// <summary>Gets the [Max] definition value.</summary>
        public static UInt16 DeviceResourceType_Max
        {
            get
            {
                // Equal to UInt16.MaxValue, so IsValidDeviceResourceType accepts every possible
                // value.
                return 65535;
            }
        }

        /// <summary>Gets the [Min] definition value.</summary>
        public static UInt16 DeviceResourceType_Min
        {
            get
            {
                return 0;
            }
        }

        /// <summary>Gets the [Default] definition value.</summary>
        public static UInt16 DeviceResourceType_Default
        {
            get
            {
                return 0;
            }
        }

        /// <summary>Gets the increment value.</summary>
        public static UInt16 DeviceResourceType_Increment
        {
            get
            {
                return 1;
            }
        }

        /// <summary>Gets the precision value.</summary>
        public static byte DeviceResourceType_Precision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>Gets the read only value.</summary>
        public static bool DeviceResourceType_ReadOnly
        {
            get
            {
                return false;
            }
        }
        
        /// <summary>Gets the array count value.</summary>
        public static UInt32 DeviceResourceType_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>Gets the description value.</summary>
        public static String DeviceResourceType_Description
        {
            get
            {
                return "Enumeration --DevResType";
            }
        }

        /// <summary>Gets the treeview node - property id value.</summary>
        public static UInt32 DeviceResourceType_PropertyID
        {
            get
            {
                // Case 65760 in GetValue and SetValue selects DeviceResourceType.
                return 65760;
            }
        }



        /// <summary>Sets the default values.</summary>
        public virtual void SetDefaultValues()
        {
            // Each assignment goes through its setter, so subscribers get one PropertyChanged per
            // field if any are attached.
            Name = "";                                          // --user defined name.
            ID = 0;                                             
            PropertyID = 0;                                     
            DevicePoolResourceID = 0;                           
            SubroomID = 0;                                      
            DeviceResourceType = 0;                             // -- Enumeration --DevResType
            // Resets the existing location object in place rather than replacing it, so a
            // reference obtained from LocationID earlier sees the reset.
            LocationID.SetDefaultValues();                      // --initialize the subobjectID to all default values.
        }

        /// <summary>Sets the current instance from another instance.</summary>
        public void SetValues(CDeviceResource deviceresource)
        {
            // Values pass through this instance's setters, so clamping and validation are applied
            // again to the copied data.
            Name = deviceresource.Name;                         // --user defined name.
            ID = deviceresource.ID;                             
            PropertyID = deviceresource.PropertyID;             
            DevicePoolResourceID = deviceresource.DevicePoolResourceID;
            SubroomID = deviceresource.SubroomID;               
            DeviceResourceType = deviceresource.DeviceResourceType;
            // Builds a new CLocationID from the source, so the two resources never share one
            // location object after a copy.
            LocationID = new CLocationID(deviceresource.LocationID); // --subobjectID.
        }

        /// <summary>Determines whether the current object equals the reference object.</summary>
        /// <param name="other">Object to make reference to.</param>
        /// <returns>true if they are the same</returns>
        public override bool Equals(object other)
        {
            bool same = false;
            if (other is CDeviceResource)
            {
                // Name is compared by string value, and the location path is compared through
                // CLocationID.Equals.
                same = ((_DeviceResource.Name == ((CDeviceResource)other)._DeviceResource.Name) &&
                       (_DeviceResource.ID == ((CDeviceResource)other)._DeviceResource.ID) &&
                       (_DeviceResource.PropertyID == ((CDeviceResource)other)._DeviceResource.PropertyID) &&
                       (_DeviceResource.DevicePoolResourceID == ((CDeviceResource)other)._DeviceResource.DevicePoolResourceID) &&
                       (_DeviceResource.SubroomID == ((CDeviceResource)other)._DeviceResource.SubroomID) &&
                       (_DeviceResource.DeviceResourceType == ((CDeviceResource)other)._DeviceResource.DeviceResourceType) &&
                       (_LocationID.Equals(((CDeviceResource)other)._LocationID)));
            }
            return same;
        }

        /// <summary>Gets the hash value.</summary>
        public override Int32 GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>Returns a textual representation of the instance.</summary>
        /// <returns>The decorated textual representation of the instance.</returns>
        public override string ToString()
        {
            String name = Name;                                 // --use the name field.
            // Only an exactly empty name falls back to Object.ToString, which yields the type's
            // full name.
            if (name == String.Empty) name = base.ToString();   // if the name field is empty then use the base classes' name.
            return name;                                        // return a value.
        }

        /// <summary>Checks for default values.</summary>
        /// <returns>Returns true if valid values</returns>
        public virtual bool IsValid()
        {
            // Returns true as soon as any one of the six checks passes, reading the struct fields
            // directly rather than through the properties.
            return (IsValidName(_DeviceResource.Name) || 
                    IsValidID(_DeviceResource.ID) || 
                    IsValidPropertyID(_DeviceResource.PropertyID) || 
                    IsValidDevicePoolResourceID(_DeviceResource.DevicePoolResourceID) || 
                    IsValidSubroomID(_DeviceResource.SubroomID) || 
                    IsValidDeviceResourceType(_DeviceResource.DeviceResourceType));
        }

        /// <summary>Gets the translated payload data from the structure data.</summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;
            // Sets up the outer payload header first, so the out parameter is assigned even if a
            // later step throws and the method returns false.
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.DeviceResource, 3);
            try
            {
                // Name is encoded as a nested string payload, and its header length decides where
                // the fixed-size fields begin.
                C1Packet.SPayload stringname = C1Packet.CreateStringPayload(_DeviceResource.Name, 0); 
                C1Packet.SPayload locationid;
                _LocationID.GetPayloadData(out locationid);             // --create the payload data for subobjectID.
                
                UInt32 startidx = 0;
                // Total size is the name payload length plus 18 bytes (four UInt32 fields of 4
                // bytes and one UInt16 of 2) plus the location payload length. For example, a
                // 10-byte name payload and a 20-byte location payload give 48 bytes.
                UInt32 length = stringname.Header.PayloadLength + sizeof(UInt32) + sizeof(UInt32) + sizeof(UInt32) + sizeof(UInt32) + sizeof(UInt16) + locationid.Header.PayloadLength;
                payload.Payload = new Byte[length];

                C1Packet.PayloadToByteArray(stringname).CopyTo(payload.Payload, (Int32)startidx);
                startidx += stringname.Header.PayloadLength;
                
                // BitConverter writes in the machine's byte order, so SetPayloadData must read
                // with BitConverter on a machine of the same byte order.
                BitConverter.GetBytes(_DeviceResource.ID).CopyTo(payload.Payload, (Int32)startidx);
                startidx += sizeof(UInt32);

                BitConverter.GetBytes(_DeviceResource.PropertyID).CopyTo(payload.Payload, (Int32)startidx);
                startidx += sizeof(UInt32);

                BitConverter.GetBytes(_DeviceResource.DevicePoolResourceID).CopyTo(payload.Payload, (Int32)startidx);
                startidx += sizeof(UInt32);

                BitConverter.GetBytes(_DeviceResource.SubroomID).CopyTo(payload.Payload, (Int32)startidx);
                startidx += sizeof(UInt32);

                BitConverter.GetBytes(_DeviceResource.DeviceResourceType).CopyTo(payload.Payload, (Int32)startidx);
                startidx += sizeof(UInt16);

                // The location payload comes last, so its length has to be known before the array
                // is sized.
                C1Packet.PayloadToByteArray(locationid).CopyTo(payload.Payload, (Int32)startidx);
                startidx += locationid.Header.PayloadLength;

                // Called after the body is filled so that the outer header length reflects the
                // finished array.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any exception from the nested payload calls or from copying into the array is
                // swallowed here and reported only as false.
                success = false;
            }
            return success;
        }

        /// <summary>Parses the payload data for the structure data.</summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
        {
            bool success = true;
            // A payload of any other type is refused without touching any field.
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.DeviceResource)
            {
                try
                {
                    // Turns off per-field events for the whole parse; the single aggregate event
                    // at the end replaces them.
                    if (!sendNotifications) _SendNotification = false;
                    UInt32 startidx = 0;
                    // ByteArrayToPayload advances startidx past the nested name payload, which
                    // positions the reads that follow.
                    C1Packet.SPayload stringname = C1Packet.ByteArrayToPayload(payload.Payload, ref startidx); 
                    // With isCopy set, the name, the ID and the location path are left unchanged,
                    // while the other four fields are still overwritten.
                    if (!isCopy) { Name = Encoding.UTF8.GetString(stringname.Payload); } // --user defined name.
                    if (!isCopy) { ID = BitConverter.ToUInt32(payload.Payload, (Int32)startidx); }
                    // The offset moves past the ID bytes even when isCopy skipped the read, which
                    // keeps the following fields aligned.
                    startidx += sizeof(UInt32);
                    PropertyID = BitConverter.ToUInt32(payload.Payload, (Int32)startidx);
                    startidx += sizeof(UInt32);
                    DevicePoolResourceID = BitConverter.ToUInt32(payload.Payload, (Int32)startidx);
                    startidx += sizeof(UInt32);
                    SubroomID = BitConverter.ToUInt32(payload.Payload, (Int32)startidx);
                    startidx += sizeof(UInt32);
                    DeviceResourceType = BitConverter.ToUInt16(payload.Payload, (Int32)startidx);
                    startidx += sizeof(UInt16);
                    C1Packet.SPayload locationid = C1Packet.ByteArrayToPayload(payload.Payload, ref startidx);
                    // The same isCopy and sendNotifications flags are passed on, so the location
                    // object follows the same rules as this one.
                    if (!isCopy) { LocationID.SetPayloadData(locationid, isCopy, sendNotifications); } // --subobjectID.
                    // After a quiet parse, listeners receive one PropertyChanged named
                    // "DeviceResource" in place of one event per field.
                    if (!sendNotifications) { _SendNotification = true; OnPropertyChanged("DeviceResource"); }
                }
                catch
                {
                    // Notifications come back on after a failure so that a malformed payload can't
                    // leave the object silent, though fields already set stay changed.
                    _SendNotification = true;
                    success = false;
                }
            }
            else
            {
                success = false;
            }
            return success;
        }

        /// <summary>
        /// With addNode false nothing changes; otherwise the location path becomes the given nodes
        /// followed by one node for this resource.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode)
            {
                CIDNode node = new CIDNode();
                node.ObjectID = ID;
                node.Type = (ushort)Constants.EObjects.DeviceResource;
                // Copies into a new array one slot longer, so the caller's array is not modified.
                CIDNode[] n = new CIDNode[nodes.Length + 1];
                for(int i=0;i<nodes.Length;i++)
                {
                    n[i] = nodes[i];
                }
                // The node for this object goes at the end, so its path is its parent's path plus
                // itself. For example, two parent nodes give a Count of 3.
                n[n.Length - 1] = node;
                LocationID.VersionNumber = 1;
                LocationID.Count = (byte)n.Length;
                LocationID.IDNode = n;
                C1Packet.SPayload locid;
                LocationID.GetPayloadData(out locid);
                // TotalSize is found by serializing the updated location and reading its payload
                // length, so it must be set after IDNode and Count.
                LocationID.TotalSize = locid.Header.PayloadLength;
            }
        }

        /// <summary>
        /// Returns this object when the requested path equals its own, passes longer paths with the
        /// same prefix to GetLocalObjectFromChild, and returns null otherwise.
        /// </summary>
        public virtual object GetLocalObject(CLocationID locationid)
        {
            object obj = null;
            CLocationID myid = this.LocationID;
            // A requested path shorter than this object's own can't point at it or at anything
            // below it.
            if (myid.Count <= locationid.Count)
            {
                bool someheadmatches = true;
                // Compares node by node over this object's own length; an empty own path matches
                // any request.
                for (UInt16 i = 0; i < myid.Count; i++)
                {
                    if (!myid.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        someheadmatches = false;
                        break;
                    }
                }
                if (someheadmatches)
                {
                    // Example: with an own path of [A,B], a request for [A,B] returns this,
                    // [A,B,C] goes to the child hook, and [A,X] returns null.
                    if (locationid.Count > myid.Count)
                    {
                        obj = GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        obj = this;
                    }
                }
            }
            return obj;
        }

        /// <summary>
        /// Uses the same prefix match as GetLocalObject; on an exact match it copies the values of
        /// obj into this instance instead of replacing the instance.
        /// </summary>
        public virtual bool SetLocalObject(CLocationID locationid, object obj)
        {
            bool myobj = false;
            CLocationID myid = this.LocationID;
            if (myid.Count <= locationid.Count)
            {
                bool someheadmatches = true;
                for (UInt16 i = 0; i < myid.Count; i++)
                {
                    if (!myid.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        someheadmatches = false;
                        break;
                    }
                }
                if (someheadmatches)
                {
                    if (locationid.Count > myid.Count)
                    {
                        myobj = SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        // Any obj that is not a CDeviceResource is ignored and false is returned,
                        // even when the path matches.
                        if (obj is CDeviceResource)
                        {
                            this.SetValues((CDeviceResource)obj);
                            myobj = true;
                        }
                    }
                }
            }
            return myobj;
        }


        /// <summary>
        /// Resolves the path first; the property id then selects one of this instance's fields, and
        /// an unknown id gives null.
        /// </summary>
        public virtual object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            object value = null;
            object obj = this.GetLocalObject(locationid);
            if (obj != null)
            {
                // Whatever the path resolves to, the value returned is read from this instance's
                // own properties.
                if (obj is CDeviceResource)
                {
                    switch (propertyid)
                    {
                        case 0: value = Name; break; // --user defined name.
                        case 154: value = ID; break;
                        case 158: value = PropertyID; break;
                        case 65758: value = DevicePoolResourceID; break;
                        case 65759: value = SubroomID; break;
                        case 65760: value = DeviceResourceType; break; // -- Enumeration --DevResType
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// Converts value to the target field's type with Convert; a value that can't be converted
        /// throws out of this method, since nothing here catches it.
        /// </summary>
        public virtual bool SetValue(CLocationID locationid, UInt32 propertyid, Object value)
        {
            bool success = false;
            object obj = this.GetLocalObject(locationid);
            if (obj != null)
            {
                if (obj is CDeviceResource)
                {
                    switch (propertyid)
                    {
                        case 0: Name = Convert.ToString(value); break; // --user defined name.
                        case 154: ID = Convert.ToUInt32(value); break;
                        case 158: PropertyID = Convert.ToUInt32(value); break;
                        case 65758: DevicePoolResourceID = Convert.ToUInt32(value); break;
                        case 65759: SubroomID = Convert.ToUInt32(value); break;
                        case 65760: DeviceResourceType = Convert.ToUInt16(value); break; // -- Enumeration --DevResType
                    }
                    // Reports true for any resolved CDeviceResource, including an unknown property
                    // id or a value that the setter clamped or rejected.
                    success = true;
                }
            }
            return success;
        }

        // --Name methods.
        /// <summary>Checks the value to see if it is valid.</summary>
        protected bool IsValidName(String name)
        {
            bool valid = true;
            // Null or over-length names fail the check; the empty string passes because Name_Min
            // is 0.
            if ((name == null) || (name.Length < Name_Min) || (name.Length > Name_Max))
            {
                valid = false;
            }
            return valid;
        }

        // --ID methods.
        /// <summary>Checks the value to see if it is valid.</summary>
        protected bool IsValidID(UInt32 id)
        {
            bool valid = true;
            // A value outside the bounds fails first; the second test then requires the offset
            // from ID_Min to be a whole number of increments.
            if ((id < ID_Min) || (id > ID_Max))
            {
                valid = false;
            }
            else if (((id - ID_Min) % ID_Increment) != 0 && (id != ID_Max))
            {
                valid = false;
            }
            return valid;
        }

        // --PropertyID methods.
        /// <summary>Checks the value to see if it is valid.</summary>
        protected bool IsValidPropertyID(UInt32 propertyid)
        {
            bool valid = true;
            if ((propertyid < PropertyID_Min) || (propertyid > PropertyID_Max))
            {
                valid = false;
            }
            else if (((propertyid - PropertyID_Min) % PropertyID_Increment) != 0 && (propertyid != PropertyID_Max))
            {
                valid = false;
            }
            return valid;
        }

        // --DevicePoolResourceID methods.
        /// <summary>Checks the value to see if it is valid.</summary>
        protected bool IsValidDevicePoolResourceID(UInt32 devicepoolresourceid)
        {
            bool valid = true;
            if ((devicepoolresourceid < DevicePoolResourceID_Min) || (devicepoolresourceid > DevicePoolResourceID_Max))
            {
                valid = false;
            }
            else if (((devicepoolresourceid - DevicePoolResourceID_Min) % DevicePoolResourceID_Increment) != 0 && (devicepoolresourceid != DevicePoolResourceID_Max))
            {
                valid = false;
            }
            return valid;
        }

        // --SubroomID methods.
        /// <summary>Checks the value to see if it is valid.</summary>
        protected bool IsValidSubroomID(UInt32 subroomid)
        {
            bool valid = true;
            if ((subroomid < SubroomID_Min) || (subroomid > SubroomID_Max))
            {
                valid = false;
            }
            else if (((subroomid - SubroomID_Min) % SubroomID_Increment) != 0 && (subroomid != SubroomID_Max))
            {
                valid = false;
            }
            return valid;
        }

        // --DeviceResourceType methods.
        /// <summary>Checks the value to see if it is valid.</summary>
        protected bool IsValidDeviceResourceType(UInt16 deviceresourcetype)
        {
            bool valid = true;
            if ((deviceresourcetype < DeviceResourceType_Min) || (deviceresourcetype > DeviceResourceType_Max))
            {
                valid = false;
            }
            else if (((deviceresourcetype - DeviceResourceType_Min) % DeviceResourceType_Increment) != 0 && (deviceresourcetype != DeviceResourceType_Max))
            {
                valid = false;
            }
            return valid;
        }

        // --LocationID methods.
        public bool LocationIDEquals(CLocationID other)
        {
            bool equal = true;
            // Delegates to CLocationID.Equals with the live location object, whose result decides
            // this method's answer.
            equal = _LocationID.Equals(other);
            return equal;
        }

        /// <summary>
        /// Overridable hook for paths longer than this object's own. Here it returns null, so such
        /// paths resolve to nothing unless a subclass overrides it.
        /// </summary>
        protected virtual object GetLocalObjectFromChild(CLocationID locationid)
        {
            return null;
        }

        /// <summary>
        /// Overridable hook for writing below this object; here it returns false, so a longer path
        /// is never applied unless a subclass overrides it.
        /// </summary>
        protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            return false;
        }


        /// <summary>Event for notification when a property has changed.</summary>
        public virtual event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Sends an event when a property changes.</summary>
        protected virtual void OnPropertyChanged(String name)
        {
            // Fires only when there is a subscriber and notifications are on; SetPayloadData turns
            // them off during a quiet parse.
            if ((PropertyChanged != null) && (_SendNotification))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Builds from an RmrProtocol_V2 object. this() applies the defaults first, and each field
        /// then goes through its setter, so clamping and validation still apply.
        /// </summary>
        public CDeviceResource(RmrProtocol_V2.CDeviceResource obj) : this()
        {
            DevicePoolResourceID = obj.DevicePoolResourceID;
            DeviceResourceType = obj.DeviceResourceType;
            ID = obj.ID;
            Name = obj.Name;
            PropertyID = obj.PropertyID;
            SubroomID = obj.SubroomID;
            // The location is copied through the CLocationID constructor rather than shared with
            // the source object.
            LocationID = new CLocationID(obj.LocationID);
        }

        /// <summary>
        /// Same field-by-field conversion as the RmrProtocol_V2 constructor, starting from an
        /// RmrProtocol object.
        /// </summary>
        public CDeviceResource(RmrProtocol.CDeviceResource obj) : this()
        {
            DevicePoolResourceID = obj.DevicePoolResourceID;
            DeviceResourceType = obj.DeviceResourceType;
            ID = obj.ID;
            Name = obj.Name;
            PropertyID = obj.PropertyID;
            SubroomID = obj.SubroomID;
            LocationID = new CLocationID(obj.LocationID);
        }


    }
}
