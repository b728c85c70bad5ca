/*
 * Holds a macro: a name, an ID, a description, a location path and two ordered lists of child
 * commands (CCommand and CCommandString), each scalar validated by its property setter. It can be
 * built from either protocol's CMacro or copied from another instance. GetPayloadData and
 * SetPayloadData write and read it as one Macro payload in a fixed field order, with the children
 * nested as sub-payloads. SetLocationNodes appends this macro's node to the parent path and pushes
 * the result to every child, and GetLocalObject, SetLocalObject, GetValue and SetValue then use
 * those paths to route a request to this macro or to the matching child.
 */
using RmrProtocol;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace IxteLix
{
    /// <summary>
    /// Property change events come only from OnPropertyChanged: one for each accepted Name, ID or
    /// Description assignment, plus a single "Macro" event after a muted payload load. The array
    /// and LocationID setters raise none.
    /// </summary>
    public class CMacro : IMacro, INotifyPropertyChanged
    {
        /// <summary>
        /// Groups the three scalar fields. GetPayloadData serializes each field on its own, so this
        /// layout attribute does not decide the payload format.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        private struct SMacro
        {
            public string Name;
            public UInt32 ID;
            public string Description;
        }

        private SMacro _Macro = new SMacro();
        private CCommand[] _BinaryCommands;
        /// <summary>
        /// The BinaryCommands setter keeps this equal to the array length. It is written as the
        /// count field ahead of the commands in the payload.
        /// </summary>
        private UInt32 _BinaryCommandsCount;
        private CLocationID _LocationID = new CLocationID();
        private CCommandString[] _CommandStrings;
        /// <summary>
        /// The CommandStrings setter keeps this equal to the array length. It is written as the
        /// count field ahead of the command strings in the payload.
        /// </summary>
        private UInt32 _CommandStringsCount;
        /// <summary>
        /// SetPayloadData clears this when called with sendNotifications false, so no per-property
        /// events fire during the load. OnPropertyChanged checks it.
        /// </summary>
        private bool _SendNotification = true;

        /// <summary>
        /// Converts a protocol-V2 macro by deep-copying each command and command string through
        /// their converting constructors. this() runs the defaults first, so a name or description
        /// that the setters reject keeps its default.
        /// </summary>
        public CMacro(RmrProtocol_V2.CMacro obj)
            : this()
        {
            BinaryCommands = new CCommand[obj.BinaryCommands.Length];
            for (int i = 0; i < BinaryCommands.Length; i++) { BinaryCommands[i] = new CCommand(obj.BinaryCommands[i]); }
            CommandStrings = new CCommandString[obj.CommandStrings.Length];
            for (int i = 0; i < CommandStrings.Length; i++) { CommandStrings[i] = new CCommandString(obj.CommandStrings[i]); }
            LocationID = new CLocationID(obj.LocationID);
            Description = obj.Description;
            ID = obj.ID;
            Name = obj.Name;
        }
        /// <summary>
        /// Performs the same deep-copy conversion for the other protocol's CMacro type.
        /// </summary>
        public CMacro(RmrProtocol.CMacro obj)
            : this()
        {
            BinaryCommands = new CCommand[obj.BinaryCommands.Length];
            for (int i = 0; i < BinaryCommands.Length; i++) { BinaryCommands[i] = new CCommand(obj.BinaryCommands[i]); }
            CommandStrings = new CCommandString[obj.CommandStrings.Length];
            for (int i = 0; i < CommandStrings.Length; i++) { CommandStrings[i] = new CCommandString(obj.CommandStrings[i]); }
            LocationID = new CLocationID(obj.LocationID);
            Description = obj.Description;
            ID = obj.ID;
            Name = obj.Name;
        }
        /// <summary>
        /// The direct field assignments matter. SetDefaultValues sets Description through the
        /// setter, which rejects the empty string (minimum length 1), so without them the
        /// description would stay null.
        /// </summary>
        public CMacro()
        {
            _Macro.Name = String.Empty;
            _Macro.Description = String.Empty;
            _BinaryCommandsCount = 0;
            _BinaryCommands = new CCommand[_BinaryCommandsCount];
            _CommandStringsCount = 0;
            _CommandStrings = new CCommandString[_CommandStringsCount];
            SetDefaultValues();
        }
        /// <summary>
        /// Copy constructor. SetValues rebuilds the child arrays and LocationID, so the new macro
        /// shares no child objects with the source.
        /// </summary>
        public CMacro(CMacro macro)
            : this()
        {
            SetValues(macro);
        }
        ~CMacro()
        {

        }
        public string Name
        {
            get { return _Macro.Name; }
            // A null value or one longer than 256 characters is dropped without an event. Any
            // accepted value raises PropertyChanged, even one equal to the current name.
            set
            {
                string temp = value;
                if (IsValidName(temp)) { _Macro.Name = temp; OnPropertyChanged("Name"); }
            }
        }
        public UInt32 ID
        {
            get { return _Macro.ID; }
            // Values above 4294967000 are clamped to it before validation, so 4294967295 is stored
            // as 4294967000.
            set
            {
                UInt32 temp = value;
                if (temp > 4294967000) temp = 4294967000;
                if (temp < 0) temp = 0;
                if (IsValidID(temp)) { _Macro.ID = temp; OnPropertyChanged("ID"); }
            }
        }
        public string Description
        {
            get { return _Macro.Description; }
            // Accepts 1 to 256 characters. A null, empty or longer value leaves the previous
            // description in place and raises no event.
            set
            {
                string temp = value;
                if (IsValidDescription(temp)) { _Macro.Description = temp; OnPropertyChanged("Description"); }
            }
        }
        public CCommand[] BinaryCommands
        {
            get { return _BinaryCommands; }
            // Also refreshes the count written into the payload. Assigning null throws on
            // value.Length.
            set { _BinaryCommands = value; _BinaryCommandsCount = (UInt32)value.Length; }
        }
        public CLocationID LocationID
        {
            get { return _LocationID; }
            // Stores the given reference without copying and raises no event. SetValues passes a
            // fresh copy here.
            set { _LocationID = value; }
        }
        public CCommandString[] CommandStrings
        {
            get { return _CommandStrings; }
            set { _CommandStrings = value; _CommandStringsCount = (UInt32)value.Length; }
        }
        /// <summary>
        /// Static metadata for Name. The 256 limit matches IsValidName, and Name_PropertyID (0) is
        /// the key GetValue and SetValue switch on.
        /// </summary>
        public static UInt32 Name_Max
        {
            get { return 256; }
        }
        public static UInt32 Name_Min
        {
            get { return 0; }
        }
        public static UInt32 Name_Default
        {
            get { return 1; }
        }
        public static UInt32 Name_Increment
        {
            get { return 1; }
        }
        public static Byte Name_Precision
        {
            get { return 1; }
        }
        public static Boolean Name_ReadOnly
        {
            get { return false; }
        }
        public static UInt32 Name_ArrayCount
        {
            get { return 0; }
        }
        public static string Name_Description
        {
            get { return "Name is the user defined name that will be given to an object."; }
        }
        public static UInt32 Name_PropertyID
        {
            get { return 0; }
        }
        /// <summary>
        /// Static metadata for ID. ID_Max is the ceiling the ID setter clamps to, and ID_PropertyID
        /// (154) is the switch key in GetValue and SetValue.
        /// </summary>
        public static UInt32 ID_Max
        {
            get { return 4294967000; }
        }
        public static UInt32 ID_Min
        {
            get { return 0; }
        }
        public static UInt32 ID_Default
        {
            get { return 0; }
        }
        public static UInt32 ID_Increment
        {
            get { return 1; }
        }
        public static Byte ID_Precision
        {
            get { return 1; }
        }
        public static Boolean ID_ReadOnly
        {
            get { return false; }
        }
        public static UInt32 ID_ArrayCount
        {
            get { return 0; }
        }
        public static string ID_Description
        {
            get { return "ID is a value that will uniquely identify an object."; }
        }
        public static UInt32 ID_PropertyID
        {
            get { return 154; }
        }
        /// <summary>
        /// Static metadata for Description. The 1 to 256 range matches IsValidDescription, and
        /// 65813 is its key in GetValue and SetValue.
        /// </summary>
        public static UInt32 Description_Max
        {
            get { return 256; }
        }
        public static UInt32 Description_Min
        {
            get { return 1; }
        }
        public static UInt32 Description_Default
        {
            get { return 1; }
        }
        public static UInt32 Description_Increment
        {
            get { return 1; }
        }
        public static Byte Description_Precision
        {
            get { return 1; }
        }
        public static Boolean Description_ReadOnly
        {
            get { return false; }
        }
        public static UInt32 Description_ArrayCount
        {
            get { return 0; }
        }
        public static string Description_Description
        {
            get { return "Macro Description"; }
        }
        public static UInt32 Description_PropertyID
        {
            get { return 65813; }
        }
        /// <summary>
        /// Resets the scalars through their setters and replaces both command lists with arrays of
        /// the stored count, which is 0 here. LocationID is reset in place, so any holder of the
        /// same reference sees the reset.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            Name = "";
            ID = 0;
            Description = "";
            _BinaryCommandsCount = 0;
            BinaryCommands = new CCommand[_BinaryCommandsCount];
            for (int i = 0; i < _BinaryCommands.Length; i++)
            {
                BinaryCommands[i] = new CCommand();
                BinaryCommands[i].ID = (uint)i;
            }
            LocationID.SetDefaultValues();
            _CommandStringsCount = 0;
            CommandStrings = new CCommandString[_CommandStringsCount];
            for (int i = 0; i < _CommandStrings.Length; i++)
            {
                CommandStrings[i] = new CCommandString();
                CommandStrings[i].ID = (uint)i;
            }
        }
        /// <summary>
        /// Scalars go through the validating setters. Each command, each command string and the
        /// LocationID are rebuilt by their copy constructors, so this macro also takes over the
        /// source's location path.
        /// </summary>
        public void SetValues(CMacro macro)
        {
            Name = macro.Name;
            ID = macro.ID;
            Description = macro.Description;
            BinaryCommands = new CCommand[macro.BinaryCommands.Length];
            for (int i = 0; i < BinaryCommands.Length; i++) { BinaryCommands[i] = new CCommand(macro.BinaryCommands[i]); }
            LocationID = new CLocationID(macro.LocationID);
            CommandStrings = new CCommandString[macro.CommandStrings.Length];
            for (int i = 0; i < CommandStrings.Length; i++) { CommandStrings[i] = new CCommandString(macro.CommandStrings[i]); }
        }
        /// <summary>
        /// Compares the three scalars, both child lists element by element in order, and
        /// LocationID. Two macros holding the same commands in a different order are not equal.
        /// </summary>
        public override bool Equals(object other)
        {
            return other is CMacro &&
                _Macro.Name == ((CMacro)other)._Macro.Name &&
                _Macro.ID == ((CMacro)other)._Macro.ID &&
                _Macro.Description == ((CMacro)other)._Macro.Description &&
                BinaryCommandsEquals(((CMacro)other)._BinaryCommands) &&
                _LocationID.Equals(((CMacro)other)._LocationID) &&
                CommandStringsEquals(((CMacro)other)._CommandStrings);
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// Falls back to object.ToString, the type's full name, when Name is empty.
        /// </summary>
        public override string ToString()
        {
            string ret = Name;
            if (ret == String.Empty) ret = base.ToString();
            return ret;
        }
        public virtual bool IsValid()
        {
            return
                IsValidName(_Macro.Name) ||
                IsValidID(_Macro.ID) ||
                IsValidDescription(_Macro.Description);
        }
        /// <summary>
        /// Writes, in order: name payload, ID (4 bytes), description payload, binary command count
        /// (4 bytes), each binary command payload, location payload, command string count (4
        /// bytes), each command string payload. SetPayloadData reads the same order. The children
        /// are serialized first so their lengths can size the buffer. Any exception returns false,
        /// and payload may then hold a partly filled buffer.
        /// </summary>
        public virtual Boolean GetPayloadData(out C1Packet.SPayload payload)
        {
            bool ret = true;
            C1Packet.InitPayload(out payload, (byte)Constants.EPayloadType.Macro, 3);
            try
            {
                C1Packet.SPayload namepayload = C1Packet.CreateStringPayload(_Macro.Name, 0);
                C1Packet.SPayload descriptionpayload = C1Packet.CreateStringPayload(_Macro.Description, 0);
                UInt32 totalcommandsize = 0;
                C1Packet.SPayload[] binarycommands = new C1Packet.SPayload[_BinaryCommands.Length];
                for (int i = 0; i < _BinaryCommands.Length; i++) { _BinaryCommands[i].GetPayloadData(out binarycommands[i]); totalcommandsize += binarycommands[i].Header.PayloadLength; }
                C1Packet.SPayload locationidpayload;
                _LocationID.GetPayloadData(out locationidpayload);
                C1Packet.SPayload[] commandstrings = new C1Packet.SPayload[_CommandStrings.Length];
                for (int i = 0; i < _CommandStrings.Length; i++) { _CommandStrings[i].GetPayloadData(out commandstrings[i]); totalcommandsize += commandstrings[i].Header.PayloadLength; }

                UInt32 ptr = 0;
                // Adds three 4-byte fields: the ID and the two counts. With name, description and
                // location payloads of 10, 20 and 30 bytes and no children, this is 72 bytes. The
                // binary count then sits at offset 34, the location at 38 and the command string
                // count at 68.
                UInt32 payloadlength =
                    namepayload.Header.PayloadLength + sizeof(UInt32) +
                    descriptionpayload.Header.PayloadLength + sizeof(UInt32) +
                    locationidpayload.Header.PayloadLength + sizeof(UInt32) + totalcommandsize;
                payload.Payload = new byte[payloadlength];
                C1Packet.PayloadToByteArray(namepayload).CopyTo(payload.Payload, ptr);
                ptr += namepayload.Header.PayloadLength;
                BitConverter.GetBytes(_Macro.ID).CopyTo(payload.Payload, ptr);
                ptr += sizeof(UInt32);
                C1Packet.PayloadToByteArray(descriptionpayload).CopyTo(payload.Payload, ptr);
                ptr += descriptionpayload.Header.PayloadLength;
                // The BinaryCommands setter keeps _BinaryCommandsCount equal to the array length,
                // so this count matches the loop below.
                BitConverter.GetBytes(_BinaryCommandsCount).CopyTo(payload.Payload, ptr);
                ptr += sizeof(UInt32);
                for (int i = 0; i < binarycommands.Length; i++)
                {
                    C1Packet.PayloadToByteArray(binarycommands[i]).CopyTo(payload.Payload, ptr);
                    ptr += binarycommands[i].Header.PayloadLength;
                }
                C1Packet.PayloadToByteArray(locationidpayload).CopyTo(payload.Payload, ptr);
                ptr += locationidpayload.Header.PayloadLength;
                BitConverter.GetBytes(_CommandStringsCount).CopyTo(payload.Payload, ptr);
                ptr += sizeof(UInt32);
                for (int i = 0; i < commandstrings.Length; i++)
                {
                    C1Packet.PayloadToByteArray(commandstrings[i]).CopyTo(payload.Payload, ptr);
                    ptr += commandstrings[i].Header.PayloadLength;
                }

                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                ret = false;
            }
            return ret;
        }
        /// <summary>
        /// Parses a Macro payload and returns false for any other payload type. With isCopy true
        /// the name, ID and location are left unchanged, while the description and both command
        /// lists are always replaced. Each child gets a fresh object filled by its own
        /// SetPayloadData, and a failing child sets ret false and ends that list's loop.
        /// </summary>
        public virtual Boolean SetPayloadData(C1Packet.SPayload payload, Boolean isCopy = false, Boolean sendNotifications = true)
        {
            bool ret = true;
            if (payload.Header.PayloadType == (byte)Constants.EPayloadType.Macro)
            {
                try
                {
                    // With sendNotifications false, per-property events are muted for the whole
                    // load and replaced by one "Macro" event at the end. The catch block unmutes
                    // without raising that event.
                    if (!sendNotifications) _SendNotification = false;
                    UInt32 ptr = 0;
                    C1Packet.SPayload namepayload = C1Packet.ByteArrayToPayload(payload.Payload, ref ptr);
                    if (!isCopy) { Name = Encoding.UTF8.GetString(namepayload.Payload); }
                    if (!isCopy) { ID = BitConverter.ToUInt32(payload.Payload, (int)ptr); }
                    // Advances past the ID even when isCopy skips reading it, so ptr stays aligned
                    // with the description that follows.
                    ptr += sizeof(UInt32);
                    C1Packet.SPayload descriptionpayload = C1Packet.ByteArrayToPayload(payload.Payload, ref ptr);
                    Description = Encoding.UTF8.GetString(descriptionpayload.Payload);
                    UInt32 binarycommandscount = BitConverter.ToUInt32(payload.Payload, (int)ptr);
                    ptr += sizeof(UInt32);
                    // Rejects a count larger than the bytes left before the array is allocated. A
                    // corrupt count therefore throws here and the catch returns false, so no
                    // oversized array is allocated.
                    CheckItemCount(binarycommandscount, payload.Payload, ptr);
                    _BinaryCommandsCount = binarycommandscount;
                    // The setter derives _BinaryCommandsCount again from the new array's length,
                    // which equals the value just stored.
                    BinaryCommands = new CCommand[_BinaryCommandsCount];
                    for (int i = 0; i < (int)_BinaryCommandsCount; i++)
                    {
                        C1Packet.SPayload temppayload = C1Packet.ByteArrayToPayload(payload.Payload, ref ptr);
                        BinaryCommands[i] = new CCommand();
                        if (!BinaryCommands[i].SetPayloadData(temppayload, isCopy, sendNotifications)) { ret = false; break; }
                    }
                    C1Packet.SPayload locationidpayload = C1Packet.ByteArrayToPayload(payload.Payload, ref ptr);
                    if (!isCopy)
                    {
                        LocationID.SetPayloadData(locationidpayload, isCopy, sendNotifications);
                    }
                    UInt32 commandstringscount = BitConverter.ToUInt32(payload.Payload, (int)ptr);
                    ptr += sizeof(UInt32);
                    CheckItemCount(commandstringscount, payload.Payload, ptr);
                    _CommandStringsCount = commandstringscount;
                    // Assigned to the field directly. _CommandStringsCount was set on the previous
                    // line, so the count and the array stay consistent without the setter.
                    _CommandStrings = new CCommandString[_CommandStringsCount];
                    for (int i = 0; i < (int)_CommandStringsCount; i++)
                    {
                        C1Packet.SPayload temppayload = C1Packet.ByteArrayToPayload(payload.Payload, ref ptr);
                        CommandStrings[i] = new CCommandString();
                        if (!CommandStrings[i].SetPayloadData(temppayload, isCopy, sendNotifications)) { ret = false; break; }
                    }
                    if (!sendNotifications)
                    {
                        _SendNotification = true;
                        OnPropertyChanged("Macro");
                    }
                }
                catch
                {
                    ret = false;
                    if (!sendNotifications) _SendNotification = true;
                }
            }
            else
            {
                ret = false;
            }
            return ret;
        }
        /// <summary>
        /// With addNode true, builds this macro's path by appending a node (this ID, Macro type) to
        /// a copy of the parent's nodes, then sets VersionNumber 1 and Count. A 2-node parent path
        /// gives a 3-node path with Count 3. With addNode false the current path is kept. In both
        /// cases every child command and command string receives the resulting node list.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, Boolean addNode = true)
        {
            if (addNode)
            {
                CIDNode node = new CIDNode();
                node.ObjectID = ID;
                node.Type = (ushort)Constants.EObjects.Macro;
                CIDNode[] newnodes = new CIDNode[nodes.Length + 1];
                // Copies into a new array, so the caller's nodes array is left unchanged.
                for (int i = 0; i < nodes.Length; i++) { newnodes[i] = nodes[i]; }
                newnodes[newnodes.Length - 1] = node;
                LocationID.VersionNumber = 1;
                LocationID.Count = (byte)newnodes.Length;
                LocationID.IDNode = newnodes;
                C1Packet.SPayload locationidpayload;
                // Serializes once to learn the payload length for TotalSize, so this must come
                // after Count and IDNode are set.
                LocationID.GetPayloadData(out locationidpayload);
                LocationID.TotalSize = locationidpayload.Header.PayloadLength;
            }
            foreach (CCommand item in _BinaryCommands)
            {
                item.SetLocationNodes(LocationID.IDNode);
            }
            foreach (CCommandString item in _CommandStrings)
            {
                item.SetLocationNodes(LocationID.IDNode);
            }
        }
        /// <summary>
        /// Treats this macro's path as a prefix of the requested one. An equal path returns this, a
        /// longer one is handed to the children, and a shorter path or any differing node gives
        /// null. For own path [A,B], the request [A,B,C] asks the children, [A,B] returns this, and
        /// [A] returns null.
        /// </summary>
        public virtual Object GetLocalObject(CLocationID locationid)
        {
            object ret = null;
            CLocationID localLocationID = LocationID;
            if (localLocationID.Count <= locationid.Count)
            {
                bool foundmatch = true;
                for (ushort i = 0; i < localLocationID.Count; i++) { if (!localLocationID.IDNode[i].Equals(locationid.IDNode[i])) { foundmatch = false; break; } }
                if (foundmatch)
                {
                    if (locationid.Count > localLocationID.Count)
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
        /// Uses the same prefix match as GetLocalObject. On an exact match only a CMacro is
        /// accepted, and it is copied in through SetValues, which includes its LocationID. A longer
        /// path goes to the children. False means nothing took the object.
        /// </summary>
        public virtual Boolean SetLocalObject(CLocationID locationid, Object obj)
        {
            bool ret = false;
            CLocationID localLocationID = LocationID;
            if (localLocationID.Count <= locationid.Count)
            {
                bool foundmatch = true;
                for (ushort i = 0; i < localLocationID.Count; i++) { if (!localLocationID.IDNode[i].Equals(locationid.IDNode[i])) { foundmatch = false; break; } }
                if (foundmatch)
                {
                    if (locationid.Count > localLocationID.Count)
                    {
                        ret = SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        if (obj is CMacro)
                        {
                            SetValues((CMacro)obj);
                            ret = true;
                        }
                    }
                }
            }
            return ret;
        }
        /// <summary>
        /// Resolves the path with GetLocalObject, then returns Name, ID or Description by the
        /// property IDs from the static metadata, or delegates to the matched child. An unknown
        /// property ID or an unresolved path returns null.
        /// </summary>
        public virtual Object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            object ret = null;
            Object localobject = GetLocalObject(locationid);
            if (localobject != null)
            {
                if (localobject is CMacro)
                {
                    switch (propertyid)
                    {
                        case 0: { ret = Name; break; }
                        case 154: { ret = ID; break; }
                        case 65813: { ret = Description; break; }
                    }
                }
                else if (localobject is CCommand)
                {
                    ret = ((CCommand)localobject).GetValue(locationid, propertyid);
                }
                else if (localobject is CCommandString)
                {
                    ret = ((CCommandString)localobject).GetValue(locationid, propertyid);
                }
            }
            return ret;
        }
        /// <summary>
        /// Routes like GetValue. For this macro it returns true whenever the path resolves here,
        /// even when the property ID is unknown or the setter dropped the value. Convert.ToUInt32
        /// throws on non-numeric or out-of-range input, and the exception is not caught here.
        /// </summary>
        public virtual Boolean SetValue(CLocationID locationid, UInt32 propertyid, Object value)
        {
            bool ret = false;
            Object localobject = GetLocalObject(locationid);
            if (localobject != null)
            {
                if (localobject is CMacro)
                {
                    switch (propertyid)
                    {
                        case 0: { Name = Convert.ToString(value); break; }
                        case 154: { ID = Convert.ToUInt32(value); break; }
                        case 65813: { Description = Convert.ToString(value); break; }
                    }
                    ret = true;
                }
                else if (localobject is CCommand)
                {
                    ret = ((CCommand)localobject).SetValue(locationid, propertyid, value);
                }
                else if (localobject is CCommandString)
                {
                    ret = ((CCommandString)localobject).SetValue(locationid, propertyid, value);
                }
            }
            return ret;
        }
        /// <summary>
        /// Accepts any non-null name of at most 256 characters, including the empty string.
        /// </summary>
        protected Boolean IsValidName(string name)
        {
            bool ret = true;
            if (name == null || name.Length < 0 || name.Length > 256)
            {
                ret = false;
            }
            return ret;
        }
        /// <summary>
        /// Accepts 0 through 4294967000, the same ceiling the ID setter clamps to.
        /// </summary>
        protected Boolean IsValidID(UInt32 id)
        {
            bool ret = true;
            if (id < 0 || id > 4294967000) { ret = false; }
            else if (((id - 0) % (1) != 0) && (id != 4294967000)) { ret = false; }
            return ret;
        }
        protected Boolean IsValidDescription(string description)
        {
            bool ret = true;
            if (description == null || description.Length < 1 || description.Length > 256)
            {
                ret = false;
            }
            return ret;
        }
        /// <summary>
        /// data.Length is int and ptr is UInt32, so the subtraction is done as long. With 10 bytes
        /// and ptr 4 the limit is 6, so a count of 7 throws. A ptr past the end gives a negative
        /// limit, which rejects every count, even zero.
        /// </summary>
        private static void CheckItemCount(UInt32 count, byte[] data, UInt32 ptr)
        {
            // every nested item occupies at least one byte of the remaining data
            if (count > data.Length - ptr) { throw new ArgumentOutOfRangeException("count"); }
        }
        /// <summary>
        /// Rebuilds _BinaryCommands from _BinaryCommandsCount using default CCommand objects,
        /// without assigning the IDs that SetDefaultValues gives.
        /// </summary>
        private void SetBinaryCommandsArray()
        {
            _BinaryCommands = new CCommand[_BinaryCommandsCount];
            for (int i = 0; i < _BinaryCommandsCount; i++) { _BinaryCommands[i] = new CCommand(); }
        }
        /// <summary>
        /// Rebuilds _CommandStrings from _CommandStringsCount using default CCommandString objects.
        /// </summary>
        private void SetCommandStringsArray()
        {
            _CommandStrings = new CCommandString[_CommandStringsCount];
            for (int i = 0; i < _CommandStringsCount; i++) { _CommandStrings[i] = new CCommandString(); }
        }
        /// <summary>
        /// Requires equal lengths, then compares element by element in order and stops at the first
        /// difference. A null other throws on its Length.
        /// </summary>
        public Boolean BinaryCommandsEquals(CCommand[] other)
        {
            bool ret = other.Length == _BinaryCommands.Length;
            for (int i = 0; ret && i < other.Length; i++)
            {
                ret = _BinaryCommands[i].Equals(other[i]);
                if (!ret) break;
            }
            return ret;
        }
        public Boolean LocationIDEquals(CLocationID other)
        {
            bool ret = true;
            ret = _LocationID.Equals(other);
            return ret;
        }
        public Boolean CommandStringsEquals(CCommandString[] other)
        {
            bool ret = other.Length == _CommandStrings.Length;
            for (int i = 0; ret && i < other.Length; i++)
            {
                ret = _CommandStrings[i].Equals(other[i]);
                if (!ret) break;
            }
            return ret;
        }
        /// <summary>
        /// Searches the binary commands first, then the command strings, and returns the first
        /// child that resolves the path. If children in both lists would match, the binary command
        /// wins.
        /// </summary>
        protected virtual Object GetLocalObjectFromChild(CLocationID locationid)
        {
            object ret = null;
            if (ret == null)
            {
                for (int i = 0; i < _BinaryCommands.Length; i++)
                {
                    ret = _BinaryCommands[i].GetLocalObject(locationid);
                    if (ret != null) break;
                }
            }
            if (ret == null)
            {
                for (int i = 0; i < _CommandStrings.Length; i++)
                {
                    ret = _CommandStrings[i].GetLocalObject(locationid);
                    if (ret != null) break;
                }
            }
            return ret;
        }
        /// <summary>
        /// Offers obj to the binary commands first, then to the command strings, stopping at the
        /// first child that accepts it.
        /// </summary>
        protected virtual Boolean SetLocalObjectToChild(CLocationID locationid, Object obj)
        {
            bool ret = false;
            if (!ret)
            {
                for (int i = 0; i < _BinaryCommands.Length; i++)
                {
                    ret = _BinaryCommands[i].SetLocalObject(locationid, obj);
                    if (ret) break;
                }
            }
            if (!ret)
            {
                for (int i = 0; i < _CommandStrings.Length; i++)
                {
                    ret = _CommandStrings[i].SetLocalObject(locationid, obj);
                    if (ret) break;
                }
            }
            return ret;
        }
        public virtual event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the event only when a handler is attached and SetPayloadData has not muted
        /// notifications.
        /// </summary>
        protected virtual void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null && this._SendNotification)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
