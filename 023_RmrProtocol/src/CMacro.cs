/*
 * Models a protocol macro: a name, an ID and a description held in one struct, plus arrays of
 * binary commands and command strings and a location path. The Name, ID and Description setters
 * check each value with the IsValid helpers and raise PropertyChanged only when the value is
 * accepted. GetPayloadData flattens the macro and its children into one byte payload, and
 * SetPayloadData reads that layout back in the same order. SetLocationNodes builds this macro's
 * path and pushes it down to its children. The location-based GetValue, SetValue, GetLocalObject
 * and SetLocalObject calls then walk that path to reach either this macro or one child.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace RmrProtocol
{
    public class CMacro : IMacro, INotifyPropertyChanged
    {
        #region Private Members
        /// <summary>
        /// Backs Name, ID and Description; Equals and GetPayloadData read these fields directly
        /// rather than through the validating properties.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SMacro
        {
            public string Name; /* Name is the user defined name that will be given to an object. */
            public uint ID; /* ID is a value that will uniquely identify an object. */
            public string Description; /* Macro Description */
        }
        private SMacro _Macro = new SMacro();
        private CCommand[] _BinaryCommands;
        /// <summary>
        /// Kept equal to _BinaryCommands.Length by the BinaryCommands setter and by SetPayloadData.
        /// GetPayloadData writes this value as the 4-byte element count ahead of the serialized
        /// commands, so it must describe the bytes that follow.
        /// </summary>
        private uint _BinaryCommandsCount;
        private CLocationID _LocationID = new CLocationID();
        private CCommandString[] _CommandStrings;
        /// <summary>
        /// Mirrors _CommandStrings.Length and is written as the 4-byte count ahead of the
        /// serialized command strings.
        /// </summary>
        private uint _CommandStringsCount;
        #endregion

        #region Constructor and Destructor
        /// <summary>
        /// Empty arrays are created before SetDefaultValues runs, so the array properties and later
        /// loops never meet a null array. Description starts as string.Empty here because the empty
        /// string fails IsValidDescription, and the setter call in SetDefaultValues does not change
        /// it.
        /// </summary>
        public CMacro()
        {
            _Macro.Name = string.Empty;
            _Macro.Description = string.Empty;
            _BinaryCommandsCount = 0;
            _BinaryCommands = new CCommand[_BinaryCommandsCount];

            _CommandStringsCount = 0;
            _CommandStrings = new CCommandString[_CommandStringsCount];

            SetDefaultValues();
        }

        /// <summary>
        /// Applies defaults first, then SetValues copies the source's fields. The command and
        /// command-string arrays are the same array objects as the source's, not duplicates, so
        /// replacing an element through either macro affects both.
        /// </summary>
        public CMacro(CMacro macro)
            : this()
        {
            SetValues(macro);
        }

        ~CMacro()
        {

        }
        #endregion

        #region Public Properties
        /// <summary>
        /// An invalid value (null or longer than 256 characters) is silently ignored: the old name
        /// stays and no PropertyChanged event fires.
        /// </summary>
        public string Name
        {
            get
            {
                return _Macro.Name;
            }
            set
            {
                if (IsValidName(value))
                {
                    _Macro.Name = value;
                    OnPropertyChanged("Name"); 
                }
            }
        }
        /// <summary>
        /// Values above 0xFFFFFF00 are ignored without error. SetLocationNodes copies the ID into
        /// this macro's location node when it runs, so changing the ID afterwards does not update a
        /// path that was already built.
        /// </summary>
        public uint ID
        {
            get
            {
                return _Macro.ID;
            }
            set
            {
                if (IsValidID(value))
                {
                    _Macro.ID = value;
                    OnPropertyChanged("ID");
                }
            }
        }
        /// <summary>
        /// Accepts only 1 to 256 characters, so assigning an empty string leaves the previous
        /// description in place and raises no event.
        /// </summary>
        public string Description
        {
            get
            {
                return _Macro.Description;
            }
            set
            {
                if (IsValidDescription(value))
                {
                    _Macro.Description = value;
                    OnPropertyChanged("Description"); 
                }
            }
        }
        /// <summary>
        /// Stores the given array itself and resyncs the count from its length; a null value throws
        /// NullReferenceException when its length is read.
        /// </summary>
        public CCommand[] BinaryCommands
        {
            get { return _BinaryCommands; }
            set 
            {
                _BinaryCommands = value;
                _BinaryCommandsCount = (uint)value.Length;
            }
        }
        public CLocationID LocationID
        {
            get { return _LocationID; }
            set { _LocationID = value; }
        }
        /// <summary>
        /// Same contract as BinaryCommands: the array is kept by reference and the count follows
        /// its length.
        /// </summary>
        public CCommandString[] CommandStrings
        {
            get { return _CommandStrings; }
            set 
            {
                _CommandStrings = value;
                _CommandStringsCount = (uint)value.Length;
            }
        }
        /// <summary>
        /// Static metadata describing each field's limits; Name_Max and Name_Min match IsValidName,
        /// which accepts 0 to 256 characters.
        /// </summary>
        public static uint Name_Max
        {
            get
            {
                return 256;
            }
        }
        public static uint Name_Min
        {
            get
            {
                return 0;
            }
        }
        public static uint Name_Default
        {
            get
            {
                return 1;
            }
        }
        public static uint Name_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte Name_Precision 
        {
            get
            {
                return 1;
            }
        }
        public static bool Name_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint Name_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string Name_Description
        {
            get
            {
                return "Name is the user defined name that will be given to an object.";
            }
        }
        public static uint Name_PropertyID
        {
            get
            {
                return 0;
            }
        }
        /// <summary>
        /// ID_Max equals the upper bound checked in IsValidID.
        /// </summary>
        public static uint ID_Max
        {
            get
            {
                return 0xFFFFFF00;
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
        public static uint ID_PropertyID
        {
            get
            {
                return 154;
            }
        }
        /// <summary>
        /// Description_Min of 1 and Description_Max of 256 match the range IsValidDescription
        /// accepts.
        /// </summary>
        public static uint Description_Max
        {
            get
            {
                return 256;
            }
        }
        public static uint Description_Min
        {
            get
            {
                return 1;
            }
        }
        public static uint Description_Default
        {
            get
            {
                return 1;
            }
        }
        public static uint Description_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte Description_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool Description_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint Description_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string Description_Description
        {
            get
            {
                return "Macro Description";
            }
        }
        public static uint Description_PropertyID
        {
            get
            {
                return 65813;
            }
        }
        #endregion

        #region Public Functions
        /// <summary>
        /// Resets the fields through the public setters, so the Name and ID assignments raise
        /// PropertyChanged, while the empty Description is rejected and keeps its current text.
        /// Both element counts are zero, so the fill loops create no elements and the arrays end up
        /// empty; LocationID resets through its own SetDefaultValues.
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
                BinaryCommands[i].CmdID = (ushort)i;
            }
            LocationID.SetDefaultValues();
            _CommandStringsCount = 0;
            CommandStrings = new CCommandString[_CommandStringsCount];
            for (int i = 0; i < _CommandStrings.Length; i++)
            {
                CommandStrings[i] = new CCommandString();
            }
        }
        /// <summary>
        /// Assigns through the setters, so invalid source values are skipped and the current values
        /// are kept. Arrays are taken by reference, and a source with a null array makes the array
        /// setter throw.
        /// </summary>
        public void SetValues(CMacro macro)
        {
            Name = macro.Name;
            ID = macro.ID;
            Description = macro.Description;
            BinaryCommands = macro.BinaryCommands;
            LocationID = macro.LocationID;
            CommandStrings = macro.CommandStrings;
        }
        /// <summary>
        /// Compares the scalar fields, then both arrays element by element in order, and the
        /// location ID; any other type, including null, gives false.
        /// </summary>
        public override bool Equals(object other)
        {
            return other is CMacro &&
_Macro.Name == ((CMacro)other)._Macro.Name &&
_Macro.ID == ((CMacro)other)._Macro.ID &&
_Macro.Description == ((CMacro)other)._Macro.Description &&
BinaryCommandsEquals(((CMacro)other)._BinaryCommands) &&
_LocationID.Equals(((CMacro)other)._LocationID) &&
CommandStringsEquals(((CMacro)other)._CommandStrings)
;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        public virtual bool IsValid()
        {
            if (    !IsValidName(_Macro.Name)
&& !IsValidID(_Macro.ID)
&& !IsValidDescription(_Macro.Description)
)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Builds the payload in two passes. First it serializes each part on its own to learn the
        /// lengths, then it allocates one buffer of the exact total and copies the parts in wire
        /// order. Any exception in either pass is caught and reported as false, leaving payload
        /// with its header from InitPayload and whatever buffer was reached.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool ret = true;

            C1Packet.InitPayload(out payload, (byte)Constants.EPayloadType.Macro, 1);

            try
            {
                C1Packet.SPayload nameData = C1Packet.CreateStringPayload(_Macro.Name, 0);
                C1Packet.SPayload descriptionData = C1Packet.CreateStringPayload(_Macro.Description, 0);

                // Accumulates the lengths of both child lists: the command-string loop below also
                // adds into this total, so it covers all child payloads.
                uint binarycommandsBufSize = 0;
                C1Packet.SPayload[] binarycommandsData = new C1Packet.SPayload[_BinaryCommands.Length];
                for (int i = 0; i < _BinaryCommands.Length; i++)
                {
                    _BinaryCommands[i].GetPayloadData(out binarycommandsData[i]);
                    binarycommandsBufSize += binarycommandsData[i].Header.PayloadLength; 
                }

                C1Packet.SPayload locationIDData;
                _LocationID.GetPayloadData(out locationIDData);

                C1Packet.SPayload[] commandstringsData = new C1Packet.SPayload[_CommandStrings.Length];
                for (int i = 0; i < _CommandStrings.Length; i++)
                {
                    _CommandStrings[i].GetPayloadData(out commandstringsData[i]);
                    binarycommandsBufSize += commandstringsData[i].Header.PayloadLength; 
                }

                uint payloadptr = 0;
                // Three 4-byte fields are added: the ID and the two element counts. Example: name
                // 10, description 12, location 20, two commands of 8 and one command string of 6
                // bytes give 10+4+12+4+20+4+22 = 76.
                uint totalLength = nameData.Header.PayloadLength + 4 + descriptionData.Header.PayloadLength + 4 + locationIDData.Header.PayloadLength + 4 + binarycommandsBufSize;
                payload.Payload = new byte[totalLength];

                // Wire order is name, ID, description, command count, commands, location ID,
                // command-string count, command strings. SetPayloadData reads in exactly this
                // order, so both must change together.
                C1Packet.PayloadToByteArray(nameData).CopyTo(payload.Payload, payloadptr);
                payloadptr += nameData.Header.PayloadLength;
                // BitConverter writes in the host's byte order, and SetPayloadData also reads with
                // BitConverter, so both ends must share that order.
                BitConverter.GetBytes(_Macro.ID).CopyTo(payload.Payload, payloadptr);
                payloadptr += 4;
                C1Packet.PayloadToByteArray(descriptionData).CopyTo(payload.Payload, payloadptr);
                payloadptr += descriptionData.Header.PayloadLength;

                BitConverter.GetBytes(_BinaryCommandsCount).CopyTo(payload.Payload, payloadptr);
                payloadptr += 4;
                for (int i = 0; i < binarycommandsData.Length; i++)
                {
                    C1Packet.PayloadToByteArray(binarycommandsData[i]).CopyTo(payload.Payload, payloadptr);
                    payloadptr += binarycommandsData[i].Header.PayloadLength;
                }

                C1Packet.PayloadToByteArray(locationIDData).CopyTo(payload.Payload, payloadptr);
                payloadptr += locationIDData.Header.PayloadLength;

                BitConverter.GetBytes(_CommandStringsCount).CopyTo(payload.Payload, payloadptr);
                payloadptr += 4;
                for (int i = 0; i < commandstringsData.Length; i++)
                {
                    C1Packet.PayloadToByteArray(commandstringsData[i]).CopyTo(payload.Payload, payloadptr);
                    payloadptr += commandstringsData[i].Header.PayloadLength;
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
        /// Reads the layout written by GetPayloadData, advancing payloadptr through the buffer; a
        /// payload of another type returns false without touching any field. When isCopy is true,
        /// the name, ID and location ID are parsed but not applied, and the flag is passed on to
        /// each child.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool ret = true;

            if (payload.Header.PayloadType == (byte)Constants.EPayloadType.Macro)
            {
                try
                {
                    uint payloadptr = 0;

                    C1Packet.SPayload nameData = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadptr);
                    if (!isCopy)
                    {
                        Name = ASCIIEncoding.UTF8.GetString(nameData.Payload);
                    }
                    // ID is read at the offset left after the name payload. The pointer advances
                    // past its 4 bytes even when isCopy skips the assignment, which keeps the
                    // later offsets aligned.
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(payload.Payload, (int)payloadptr);
                    }
                    payloadptr += 4;
                    C1Packet.SPayload descriptionData = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadptr);
                    // Goes through the Description setter, so an empty description in the payload
                    // is ignored and the current text stays.
                    Description = ASCIIEncoding.UTF8.GetString(descriptionData.Payload);

                    // Count and array are set directly on the fields, so no setter or event runs.
                    // A child that fails sets the result to false and stops the loop, leaving the
                    // remaining slots null.
                    _BinaryCommandsCount = ReadElementCount(payload.Payload, ref payloadptr);
                    _BinaryCommands = new CCommand[_BinaryCommandsCount];
                    for (int i = 0; i < _BinaryCommandsCount; i++)
                    {
                        C1Packet.SPayload binarycommandsData = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadptr);
                        BinaryCommands[i] = new CCommand();
                        if (!BinaryCommands[i].SetPayloadData(binarycommandsData, isCopy))
                        {
                            ret = false;
                            break;
                        }
                    }

                    // The location ID payload follows the commands and is parsed even under
                    // isCopy, so the pointer reaches the command-string count.
                    C1Packet.SPayload locationIDData = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadptr);
                    if (!isCopy)
                    {
                        LocationID.SetPayloadData(locationIDData, isCopy);
                    }

                    _CommandStringsCount = ReadElementCount(payload.Payload, ref payloadptr);
                    _CommandStrings = new CCommandString[_CommandStringsCount];
                    for (int i = 0; i < _CommandStringsCount; i++)
                    {
                        C1Packet.SPayload commandstringsData = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadptr);
                        CommandStrings[i] = new CCommandString();
                        if (!CommandStrings[i].SetPayloadData(commandstringsData, isCopy))
                        {
                            ret = false;
                            break;
                        }
                    }
                }
                catch
                {
                    // Any exception while parsing ends it with false, such as an offset past the
                    // end of the buffer or an oversized count from ReadElementCount. Fields
                    // already assigned keep their new values.
                    ret = false;
                }
            }
            else
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Appends a node for this macro (its current ID and the Macro object type) to the parent
        /// path. The result is stored as LocationID with version 1, the node count and the
        /// serialized size. Example: a parent path of two nodes gives three, and each child then
        /// receives these three nodes to extend with its own. With addNode false, the existing
        /// LocationID is passed down unchanged.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            CIDNode tempNode;
            if (addNode)
            {
                tempNode = new CIDNode();
                tempNode.ObjectID = this.ID;
                tempNode.Type = (byte)Constants.EObjects.Macro;

                // The parent nodes are copied into a new array one slot longer, so the caller's
                // array itself is not modified.
                CIDNode[] locationNodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    locationNodes[i] = nodes[i];
                }
                locationNodes[locationNodes.Length - 1] = tempNode;

                C1Packet.SPayload locationIDData;
                LocationID.VersionNumber = 1;
                LocationID.Count = (byte)locationNodes.Length;
                LocationID.IDNode = locationNodes;
                // The payload is built only to measure it; TotalSize takes its length and the
                // buffer is not kept.
                LocationID.GetPayloadData(out locationIDData);
                LocationID.TotalSize = locationIDData.Header.PayloadLength;
            }

            // Children receive the full path, including this macro's node; a null element in
            // either array throws here.
            foreach (CCommand c in BinaryCommands)
            {
                c.SetLocationNodes(LocationID.IDNode, true);
            }

            foreach (CCommandString c in CommandStrings)
            {
                c.SetLocationNodes(LocationID.IDNode, true);
            }
        }

        /// <summary>
        /// Resolves a location path by checking whether this macro's own path is a prefix of the
        /// requested one. Equal counts return this macro, a longer request is handed to the
        /// children, and a shorter or diverging one gives null. Example: with own path [A,B], a
        /// request for [A,B,C] searches the children, [A,B] returns this, and [A] or [A,X,C]
        /// returns null.
        /// </summary>
        public virtual object GetLocalObject(CLocationID locationid)
        {
           object obj = null;

            CLocationID mylocationID = LocationID;

            if (mylocationID.Count <= locationid.Count)
            {
                bool isEqual = true;

                // Only the first Count nodes are compared, so the requested IDNode array must hold
                // at least this macro's Count entries or indexing throws.
                for (UInt16 i = 0; i < mylocationID.Count; i++)
                {
                    if (!mylocationID.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        isEqual = false;
                        break;
                    }
                }

                if (isEqual)
                {
                    if (locationid.Count > mylocationID.Count)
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
        /// Uses the same prefix match as GetLocalObject. On an exact match it copies obj's fields
        /// into this macro and returns true when obj is a CMacro; any other type gives false. A
        /// longer path is handed to the children.
        /// </summary>
        public virtual bool SetLocalObject(CLocationID locationid, object obj)
        {
            bool ret = false;
            CLocationID mylocationID = LocationID;

            if (!(mylocationID.Count > locationid.Count))
            {
                bool isEqual = true;

                for (UInt16 i = 0; i < mylocationID.Count; i++)
                {
                    if (!mylocationID.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        isEqual = false;
                        break;
                    }
                }

                if (isEqual)
                {
                    if (locationid.Count > mylocationID.Count)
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
        #endregion

        #region Get/Set Values
        /// <summary>
        /// Resolves the path first. When the result is a CMacro, the property ID selects this
        /// macro's Name, ID or Description, and any other property ID gives null. For a command or
        /// command-string match, the same path and property ID are passed to that child, which
        /// resolves the path again itself; a path that matches nothing gives null.
        /// </summary>
        public virtual object GetValue(CLocationID locationid, uint propertyid)
        {
            object ret = null;

            object obj = GetLocalObject(locationid);

            if (obj != null)
            {
                if (obj is CMacro)
                {
                    switch (propertyid)
                    {
                        case (uint)Constants.EPropertyId.MacroName:
                            ret = Name;
                            break;
                        case (uint)Constants.EPropertyId.ID:
                            ret = ID;
                            break;
                        case (uint)Constants.EPropertyId.MacroDescription:
                            ret = Description;
                            break;
                        default:
                            break;
                    }
                }
                else if (obj is CCommand)
                {
                    ret = ((CCommand)obj).GetValue(locationid, propertyid);
                }
                else if (obj is CCommandString)
                {
                    ret = ((CCommandString)obj).GetValue(locationid, propertyid);
                }
            }
            
            return ret;
        }

        /// <summary>
        /// Mirrors GetValue. For a CMacro match it returns true once the switch runs, even for an
        /// unknown property ID or a value the setter rejects, since the setters ignore invalid
        /// input silently. Convert.ToString and Convert.ToUInt32 are not guarded, so a value that
        /// cannot convert, such as a negative number for the ID, throws to the caller.
        /// </summary>
        public virtual bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool ret = false;

            object obj = GetLocalObject(locationid);

            if (obj != null)
            {
                if (obj is CMacro)
                {
                    switch (propertyid)
                    {
                        case (uint)Constants.EPropertyId.MacroName:
                            Name = Convert.ToString(value);
                            break;
                        case (uint)Constants.EPropertyId.ID:
                            ID = Convert.ToUInt32(value);
                            break;
                        case (uint)Constants.EPropertyId.MacroDescription:
                            Description = Convert.ToString(value);
                            break;
                        default:
                            break;
                    }
                    ret = true;
                }
                else if (obj is CCommand)
                {
                    ret = ((CCommand)obj).SetValue(locationid, propertyid, value);
                }
                else if (obj is CCommandString)
                {
                    ret = ((CCommandString)obj).SetValue(locationid, propertyid, value);
                }
            }
            
            return ret;
        }
        #endregion

        #region Helper Functions
        /// <summary>
        /// Accepts any non-null string of up to 256 characters, empty included; null fails before
        /// Length is read.
        /// </summary>
        protected bool IsValidName(string name)
        {
            bool ret = true;

            if ((name == null || name.Length < 0) || (name.Length > 256))
            {
                ret = false;
            }

            return ret;
        }
        /// <summary>
        /// In effect accepts 0 through 0xFFFFFF00: a uint cannot be below zero and any remainder by
        /// 1 is zero, so only the upper bound rejects. Example: 0xFFFFFF00 passes and 0xFFFFFF01
        /// fails.
        /// </summary>
        protected bool IsValidID(uint id)
        {
            bool ret = true;

            if ((id < 0) || (id > 0xFFFFFF00))
            {
                ret = false;
            }
            else if ((((id - 0) % 1) != 0) && !(id == 0xFFFFFF00))
            {
                ret = false;
            }

            return ret;
        }
        /// <summary>
        /// Requires 1 to 256 characters; null and the empty string both fail.
        /// </summary>
        protected bool IsValidDescription(string description)
        {
            bool ret = true;

            if ((description == null || description.Length < 1) || (description.Length > 256))
            {
                ret = false;
            }

            return ret;
        }
        /// <summary>
        /// Reads a 4-byte element count at offset and moves offset past it. A count above the bytes
        /// left after it throws before any array of that size is allocated. The int-minus-uint
        /// subtraction is done in long, so it stays correct even when offset has passed the end.
        /// Example: a 20-byte buffer with the count at offset 8 leaves 8 bytes, so 8 passes and 9
        /// throws.
        /// </summary>
        private static uint ReadElementCount(byte[] buffer, ref uint offset)
        {
            uint count = BitConverter.ToUInt32(buffer, (int)offset);
            offset += 4;
            if (count > buffer.Length - offset)
            {
                throw new ArgumentOutOfRangeException("buffer");
            }
            return count;
        }
        /// <summary>
        /// Rebuilds the command array at the size held in _BinaryCommandsCount, with a fresh
        /// default CCommand in each slot; the count must be set first.
        /// </summary>
        private void SetBinaryCommandsArray()
        {

            _BinaryCommands = new CCommand[_BinaryCommandsCount];
            for (int i = 0; i < _BinaryCommandsCount; i++)
            {
                _BinaryCommands[i] = new CCommand();
            }
        }
        /// <summary>
        /// Same as SetBinaryCommandsArray, sized by _CommandStringsCount and filled with new
        /// CCommandString instances.
        /// </summary>
        private void SetCommandStringsArray()
        {

            _CommandStrings = new CCommandString[_CommandStringsCount];
            for (int i = 0; i < _CommandStringsCount; i++)
            {
                _CommandStrings[i] = new CCommandString();
            }
        }
        /// <summary>
        /// Compares by position: arrays of different length are unequal, two empty arrays are
        /// equal, and the first mismatching pair stops the loop. A null argument or a null element
        /// in this macro's array throws.
        /// </summary>
        public bool BinaryCommandsEquals(CCommand[] other)
        {
            bool ret = true;

            if (other.Length != _BinaryCommands.Length)
            {
                return false;
            }

            for (int i = 0; i < other.Length; i++)
            {
                ret = _BinaryCommands[i].Equals(other[i]);
                if (!ret)
                {
                    break;
                }
            }

            return ret;
        }

        public bool LocationIDEquals(CLocationID other)
        {
            bool ret = true;

            ret = _LocationID.Equals(other);

            return ret;
        }

        public bool CommandStringsEquals(CCommandString[] other)
        {
            bool ret = true;

            if (other.Length != _CommandStrings.Length)
            {
                return false;
            }

            for (int i = 0; i < other.Length; i++)
            {
                ret = _CommandStrings[i].Equals(other[i]);
                if (!ret)
                {
                    break;
                }
            }

            return ret;
        }
        /// <summary>
        /// Searches the binary commands first and the command strings second, and returns the first
        /// child whose GetLocalObject gives a non-null result; when paths overlap, the earlier
        /// child wins.
        /// </summary>
        protected virtual object GetLocalObjectFromChild(CLocationID locationid)
        {
            object obj = null;

            if (obj == null)
            {
                for (int i = 0; i < _BinaryCommands.Length; i++)
                {
                    obj = _BinaryCommands[i].GetLocalObject(locationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }
            if (obj == null)
            {
                for (int i = 0; i < _CommandStrings.Length; i++)
                {
                    obj = _CommandStrings[i].GetLocalObject(locationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }
            return obj;
        }

        /// <summary>
        /// Uses the same order as GetLocalObjectFromChild. The first child whose SetLocalObject
        /// returns true ends the search, and false means no child accepted the path.
        /// </summary>
        protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            bool ret = false;

            if (!ret)
            {
                for (int i = 0; i < _BinaryCommands.Length; i++)
                {
                    ret = _BinaryCommands[i].SetLocalObject(locationid, obj);
                    if (ret)
                    {
                        break;
                    }
                }
            }
            if (!ret)
            {
                for (int i = 0; i < _CommandStrings.Length; i++)
                {
                    ret = _CommandStrings[i].SetLocalObject(locationid, obj);
                    if (ret)
                    {
                        break;
                    }
                }
            }
            return ret;
        }

        #endregion

        #region INotifyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called from the Name, ID and Description setters after a value is accepted, even if it
        /// equals the old one; with no subscribers nothing happens.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                    PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }  
        #endregion
    } //end CMacro
} //end RmrProtocol
