/*
 * Holds one GPIO entry (a numeric ID, a high and a low command string, two binary commands and a
 * location path) and moves it to and from the C1Packet payload format. The scalar values live in a
 * packed struct and pass through validating setters that raise PropertyChanged only when a value
 * is accepted. The binary commands and the location are child objects. GetPayloadData and
 * SetPayloadData write and read the same fixed field order, so they must change together.
 * SetLocationNodes builds this object's path for both binary commands, and the Get/Set local
 * object and value methods route a requested path either to this object or to a child.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.ComponentModel;
namespace RmrProtocol
{
    public class CGPIOProps: IGPIOProps, INotifyPropertyChanged
    {
        /// <summary>
        /// Keeps the three scalar values together with sequential layout and one-byte packing; its
        /// two strings are null until the constructor assigns them.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        private struct SGPIOProps
        {
            public uint ID;
            public string HighCommand;
            public string LowCommand;
        }
        private SGPIOProps _GPIOProps = new SGPIOProps();
        /// <summary>
        /// Child command objects whose payloads are nested inside this object's payload; SetValues
        /// replaces them with copies rather than mutating them.
        /// </summary>
        private CCommand _HighBinaryCommand = new CCommand();
        private CCommand _LowBinaryCommand = new CCommand();
        /// <summary>
        /// Path from the root to this object, filled by SetLocationNodes and compared node by node
        /// in GetLocalObject and SetLocalObject.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();
		public event PropertyChangedEventHandler PropertyChanged;

        #region Public Members
		#region Constructors
        public CGPIOProps()
        {
            // The struct's strings default to null, so they are made empty here and the object
            // never holds a null string, even before SetDefaultValues assigns them through the
            // setters.
            _GPIOProps.HighCommand = String.Empty;
            _GPIOProps.LowCommand = String.Empty;
            // Being virtual, a subclass override of SetDefaultValues runs here during
            // construction.
            SetDefaultValues();
        }

        public CGPIOProps(CGPIOProps gpioprops)
            :this()
        {
            SetValues(gpioprops);
        }

        ~CGPIOProps()
        {
        }
        #endregion Constructors
		#region Public Properties
        public uint ID
        {
            get { return _GPIOProps.ID;  }
            set
            {
                // A value outside ID_Min..ID_Max is dropped silently: the field keeps its old
                // value and no PropertyChanged is raised. For example 0xffffff01 is ignored while
                // 0xffffff00 is stored.
                if (IsValidID(value))
                {
                    _GPIOProps.ID = value;
                    OnPropertyChanged("ID");
                }
            }
        }

        public string HighCommand
        {
            get { return _GPIOProps.HighCommand;  }
            set
            {
                // A null string or one longer than HighCommand_Max (5000) characters is ignored
                // without an event; an empty string is accepted.
                if (IsValidHighCommand(value))
                {
                    _GPIOProps.HighCommand = value;
                    OnPropertyChanged("HighCommand");
                }
            }
        }

        public string LowCommand
        {
            get { return _GPIOProps.LowCommand;  }
            set
            {
                // Same rule as HighCommand: null or over 5000 characters leaves the old value and
                // raises no event.
                if (IsValidLowCommand(value))
                {
                    _GPIOProps.LowCommand = value;
                    OnPropertyChanged("LowCommand");
                }
            }
        }

        public CCommand HighBinaryCommand
        {
            get
            {
                return _HighBinaryCommand;
            }
            // No null check and no PropertyChanged here; GetPayloadData, Equals, SetLocationNodes
            // and the child lookups all call into this object, so it must not be set to null.
            set
            {
                _HighBinaryCommand = value;
            }
        }

        public CCommand LowBinaryCommand
        {
            get
            {
                return _LowBinaryCommand;
            }
            set
            {
                _LowBinaryCommand = value;
            }
        }

        public CLocationID LocationID
        {
            get
            {
                return _LocationID;
            }
            // The instance is replaced as given; SetLocationNodes later mutates it in place, so a
            // LocationID shared with another object would be rewritten for both.
            set
            {
                _LocationID = value;
            }
        }

        /// <summary>
        /// IsValidID accepts 0 up to 0xffffff00 inclusive; with ID_Increment 1 the step check never
        /// rejects a value inside that range.
        /// </summary>
        public static uint ID_Max { get { return 0xffffff00; } }
        public static uint ID_Min { get { return 0x00000000; } }
        public static uint ID_Default { get { return 0x00000000; } }
        public static uint ID_Increment { get { return 0x00000001; } }
        public static byte ID_Precision { get { return 1; } }
        public static bool ID_ReadOnly { get { return false; } }
        public static uint ID_ArrayCount { get { return 0x00000000; } }
        public static string ID_Description
        {
            get { return @"ID is a value that will uniquely identify an object."; }
        }
        /// <summary>
        /// 0x9A is 154, the case label GetValue and SetValue use for ID.
        /// </summary>
        public static uint ID_PropertyID { get { return 0x0000009A; } }

        /// <summary>
        /// Used by IsValidHighCommand as the maximum string length, 0x1388 = 5000 characters, not
        /// as a numeric bound.
        /// </summary>
        public static uint HighCommand_Max { get { return 0x00001388; } }
        public static uint HighCommand_Min { get { return 0x00000000; } }
        public static uint HighCommand_Default { get { return 0x00000000; } }
        public static uint HighCommand_Increment { get { return 0x00000001; } }
        public static byte HighCommand_Precision { get { return 1; } }
        public static bool HighCommand_ReadOnly { get { return false; } }
        public static uint HighCommand_ArrayCount { get { return 0x00000000; } }
        public static string HighCommand_Description
        {
            get { return @"HighCommand will hold a string that is a command for the device or system to run."; }
        }
        /// <summary>
        /// Matches the first case label for HighCommand in GetValue and SetValue.
        /// </summary>
        public static uint HighCommand_PropertyID { get { return 0x0001001Cu; } }

        /// <summary>
        /// Same 5000-character length limit, enforced by IsValidLowCommand.
        /// </summary>
        public static uint LowCommand_Max { get { return 0x00001388; } }
        public static uint LowCommand_Min { get { return 0x00000000; } }
        public static uint LowCommand_Default { get { return 0x00000000; } }
        public static uint LowCommand_Increment { get { return 0x00000001; } }
        public static byte LowCommand_Precision { get { return 1; } }
        public static bool LowCommand_ReadOnly { get { return false; } }
        public static uint LowCommand_ArrayCount { get { return 0x00000000; } }
        public static string LowCommand_Description
        {
            get { return @"LowCommand will hold a string that is a command for the device or system to run."; }
        }
        /// <summary>
        /// Matches the first case label for LowCommand in GetValue and SetValue.
        /// </summary>
        public static uint LowCommand_PropertyID { get { return 0x0001001Du; } }

		#endregion Public Properties
		#region Public Functions
        public virtual void SetDefaultValues()
        {
            // Each assignment goes through the property setter, so every default that passes
            // validation raises PropertyChanged.
            ID = CGPIOProps.ID_Default;
            HighCommand = "";
            LowCommand = "";
            // CmdID is assigned after the child's SetDefaultValues, so both binary commands end
            // with 0x01 whatever the child's own default is.
            HighBinaryCommand.SetDefaultValues();
            HighBinaryCommand.CmdID = 0x01;
            LowBinaryCommand.SetDefaultValues();
            LowBinaryCommand.CmdID = 0x01;
            LocationID.SetDefaultValues();
        }

        public void SetValues(CGPIOProps gpioprops)
        {
            // Scalars are copied through the setters and raise PropertyChanged; gpioprops must not
            // be null, since its members are read directly.
            ID = gpioprops.ID;
            HighCommand = gpioprops.HighCommand;
            LowCommand = gpioprops.LowCommand;
            // New binary commands and a new location are built from the source's, so the two
            // objects do not share them.
            HighBinaryCommand = new CCommand(gpioprops.HighBinaryCommand);
            LowBinaryCommand = new CCommand(gpioprops.LowBinaryCommand);
            LocationID = new CLocationID(gpioprops.LocationID);
        }

		public override bool Equals(object other)
        {
            // Compares the raw struct fields and then each child through its own Equals; null or
            // an object of any other type yields false before any cast is made.
            return  ((other is CGPIOProps) &&
                     (_GPIOProps.ID == ((CGPIOProps)other)._GPIOProps.ID) &&
                     (_GPIOProps.HighCommand == ((CGPIOProps)other)._GPIOProps.HighCommand) &&
                     (_GPIOProps.LowCommand == ((CGPIOProps)other)._GPIOProps.LowCommand) &&
                     (_HighBinaryCommand.Equals(((CGPIOProps)other)._HighBinaryCommand)) &&
                     (_LowBinaryCommand.Equals(((CGPIOProps)other)._LowBinaryCommand)) &&
                     (_LocationID.Equals(((CGPIOProps)other)._LocationID)) );
        }

		public override int GetHashCode()
        {
			return base.GetHashCode ();
		}

        public virtual bool IsValid()
        {
            // Returns true as soon as any one of the three checks passes, so it is false only when
            // the ID, the high command and the low command all fail.
            return (IsValidID(_GPIOProps.ID) || IsValidHighCommand(_GPIOProps.HighCommand) || IsValidLowCommand(_GPIOProps.LowCommand));
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool retval = true;

            // The outer payload is initialised with the GPIOProps type before the try, so it is
            // typed even when serialisation later fails and false is returned.
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.GPIOProps, 1);
            try
            {
                C1Packet.SPayload HighCommandPayload;
                C1Packet.SPayload LowCommandPayload;
                C1Packet.SPayload HighBinaryCommandPayload;
                C1Packet.SPayload LowBinaryCommandPayload;
                C1Packet.SPayload LocationIDPayload;
                uint idx = 0;
                    // Starts at 4 for the ID's four bytes; each child's PayloadLength is added so
                    // one buffer holds every section.
                    uint PayloadSize = 4;
                // Each string becomes its own nested payload, so its length travels with it and
                // SetPayloadData can step past it.
                HighCommandPayload = C1Packet.CreateStringPayload(_GPIOProps.HighCommand, 0);
                PayloadSize += HighCommandPayload.Header.PayloadLength;
                LowCommandPayload = C1Packet.CreateStringPayload(_GPIOProps.LowCommand, 0);
                PayloadSize += LowCommandPayload.Header.PayloadLength;
                _HighBinaryCommand.GetPayloadData(out HighBinaryCommandPayload);
                PayloadSize += HighBinaryCommandPayload.Header.PayloadLength;
                _LowBinaryCommand.GetPayloadData(out LowBinaryCommandPayload);
                PayloadSize += LowBinaryCommandPayload.Header.PayloadLength;
                _LocationID.GetPayloadData(out LocationIDPayload);
                PayloadSize += LocationIDPayload.Header.PayloadLength;
                payload.Payload = new byte[PayloadSize];

                // Layout is the ID in the machine's byte order (BitConverter), then high command,
                // low command, high binary command, low binary command and location. Each child's
                // PayloadLength both sizes the buffer and advances idx, so it must equal the bytes
                // PayloadToByteArray writes. With child lengths 10, 12, 20, 20 and 30 the buffer
                // is 96 bytes and the location starts at idx 66.
                BitConverter.GetBytes(_GPIOProps.ID).CopyTo(payload.Payload, idx);
                idx += 4;
                C1Packet.PayloadToByteArray(HighCommandPayload).CopyTo(payload.Payload, idx);
                idx += HighCommandPayload.Header.PayloadLength;
                C1Packet.PayloadToByteArray(LowCommandPayload).CopyTo(payload.Payload, idx);
                idx += LowCommandPayload.Header.PayloadLength;
                C1Packet.PayloadToByteArray(HighBinaryCommandPayload).CopyTo(payload.Payload, idx);
                idx += HighBinaryCommandPayload.Header.PayloadLength;
                C1Packet.PayloadToByteArray(LowBinaryCommandPayload).CopyTo(payload.Payload, idx);
                idx += LowBinaryCommandPayload.Header.PayloadLength;
                C1Packet.PayloadToByteArray(LocationIDPayload).CopyTo(payload.Payload, idx);
                idx += LocationIDPayload.Header.PayloadLength;
                // Called only once every section has been copied and the buffer is final.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch { retval = false; }
            // Any exception from a child or from a copy past the buffer's end ends as false here,
            // and the payload may then be only partly filled.
            return retval;
        }

        public virtual bool SetPayloadData(C1Packet.SPayload payload,
                                   bool isCopy = false)
        {
            bool retval = true;

            // A payload of any other type is rejected without touching this object.
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.GPIOProps)
            {
                try
                {
                    uint idx = 0;
                    C1Packet.SPayload HighCommandPayload;
                    C1Packet.SPayload LowCommandPayload;
                    C1Packet.SPayload HighBinaryCommandPayload;
                    C1Packet.SPayload LowBinaryCommandPayload;
                    C1Packet.SPayload LocationIDPayload;
                    // When isCopy is true the ID bytes are skipped, not applied, so the target
                    // keeps its own identity.
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(payload.Payload, (int)idx);
                    }
                    // idx moves past the ID in both modes so the nested payloads are read from the
                    // offsets GetPayloadData wrote.
                    idx += 4;
                    // ByteArrayToPayload advances idx by ref past each nested payload, so the
                    // reads must stay in the write order.
                    HighCommandPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref idx);
                    // Decoded as UTF-8 and set through the setter, so a string over 5000
                    // characters is dropped silently instead of failing the call.
                    HighCommand = Encoding.UTF8.GetString(HighCommandPayload.Payload);
                    LowCommandPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref idx);
                    LowCommand = Encoding.UTF8.GetString(LowCommandPayload.Payload);
                    HighBinaryCommandPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref idx);
                    // isCopy is passed on so each binary command applies the same copy rule to its
                    // own fields.
                    _HighBinaryCommand.SetPayloadData(HighBinaryCommandPayload, isCopy);
                    LowBinaryCommandPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref idx);
                    _LowBinaryCommand.SetPayloadData(LowBinaryCommandPayload, isCopy);
                    // In copy mode the location payload is neither read nor applied, so the object
                    // keeps its current path.
                    if (!isCopy)
                    {
                        LocationIDPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref idx);
                        _LocationID.SetPayloadData(LocationIDPayload, isCopy);
                    }
                }
                catch
                {
                    // Fields set before the exception keep their new values; nothing is rolled
                    // back.
                    retval = false;
                }
            }
            else
            {
                retval = false;
            }
            return retval;
        }

        public virtual void SetLocationNodes(CIDNode[] nodes,
                                     bool addNode = true)
        {
            // With addNode false the current LocationID is passed down unchanged; with addNode
            // true, nodes must be non-null.
            if (addNode)
            {
                // A node of type GPIOProps carrying this object's ID is appended to a copy of the
                // parent's path, leaving the caller's array untouched.
                CIDNode node = new CIDNode();
                node.ObjectID = ID;
                node.Type = (ushort)Constants.EObjects.GPIOProps;
                CIDNode[] newnodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; ++i)
                {
                    newnodes[i] = nodes[i];
                }
                newnodes[newnodes.Length - 1] = node;
                LocationID.VersionNumber = 1;
                // Count is a byte: a parent path of 2 nodes gives 3 here, but a path longer than
                // 255 nodes would wrap.
                LocationID.Count = (byte)newnodes.Length;
                LocationID.IDNode = newnodes;
                // TotalSize comes from serialising the updated location, so it is set only after
                // VersionNumber, Count and IDNode.
                C1Packet.SPayload locationidpayload;
                LocationID.GetPayloadData(out locationidpayload);
                LocationID.TotalSize = locationidpayload.Header.PayloadLength;
            }
            // Each binary command receives this object's full path with addNode true and so
            // appends its own node after it.
            _HighBinaryCommand.SetLocationNodes(LocationID.IDNode, true);
            _LowBinaryCommand.SetLocationNodes(LocationID.IDNode, true);
        }

        public virtual Object GetLocalObject(CLocationID locationid)
        {
            Object localobj = null;
            CLocationID cmploc = LocationID;
            // This object's path must be a prefix of the requested one. With its own Count at 2, a
            // 2-node match returns this, a 3-node request whose first 2 nodes match goes to the
            // children, and a 1-node request returns null.
            if (cmploc.Count <= locationid.Count)
            {
                bool isTheSame = true;
                for (ushort i = 0; i < cmploc.Count; ++i)
                {
                    if (!cmploc.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        isTheSame = false;
                        break;
                    }
                }
                if (isTheSame)
                {
                    // A longer path means the target lies below this object, so the binary
                    // commands are asked.
                    if (locationid.Count > cmploc.Count)
                    {
                        localobj = GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        localobj = this;
                    }
                }
            }
            return localobj;
        }

        public virtual bool SetLocalObject(CLocationID locationid,
                                   Object obj)
        {
            bool retval = false;
            CLocationID cmploc = LocationID;
            // Uses the same prefix match as GetLocalObject.
            if (cmploc.Count <= locationid.Count)
            {
                bool isTheSame = true;
                for (ushort i = 0; i < cmploc.Count; ++i)
                {
                    if (!cmploc.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        isTheSame = false;
                        break;
                    }
                }
                if (isTheSame)
                {
                    if (locationid.Count > cmploc.Count)
                    {
                        retval = SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        // At an exact match only another CGPIOProps is accepted and copied in with
                        // SetValues; any other type returns false.
                        if (obj is CGPIOProps)
                        {
                            SetValues((CGPIOProps)obj);
                            retval = true;
                        }
                    }
                }
            }
            return retval;
        }

        public virtual Object GetValue(CLocationID locationid,
                               uint propertyid)
        {
            Object retval = null;
            // Resolves the path first; an unmatched path returns null.
            Object localobj = GetLocalObject(locationid);
            if (localobj != null)
            {
                // When the path ends at this object, the property id picks the value and an
                // unknown id returns null.
                if (localobj is CGPIOProps)
                {
                    switch (propertyid)
                    {
                        // 154 is ID_PropertyID (0x9A).
                        case 154:
                            retval = ID;
                            break;
                        case 0x0001001C:
                        // A second id is accepted for the same property alongside
                        // HighCommand_PropertyID.
                        case 65692:
                            retval = HighCommand;
                            break;
                        case 0x0001001D:
                        case 65693:
                            retval = LowCommand;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // A path ending below this object goes to the resolved binary command with the
                    // same path and property id.
                    if (localobj is CCommand)
                    {
                        retval = ((CCommand)localobj).GetValue(locationid, propertyid);
                    }
                    if (localobj is CCommand)
                    {
                        retval = ((CCommand)localobj).GetValue(locationid, propertyid);
                    }
                }
            }
            return retval;
        }

        public virtual bool SetValue(CLocationID locationid,
                             uint propertyid,
                             Object value)
        {
            bool retval = false;
            Object localobj = GetLocalObject(locationid);
            if (localobj != null)
            {
                if (localobj is CGPIOProps)
                {
                    switch (propertyid)
                    {
                        case 154:
                            // Convert.ToUInt32 throws on a value it cannot convert or that is out
                            // of range, and nothing here catches it; a converted value must still
                            // pass IsValidID in the setter.
                            ID = Convert.ToUInt32(value);
                            break;
                        case 0x0001001C:
                        case 65692:
                            HighCommand = Convert.ToString(value);
                            break;
                        case 0x0001001D:
                        case 65693:
                            LowCommand = Convert.ToString(value);
                            break;
                        default:
                            break;
                    }
                    // True is returned whenever the path ends at this object, even for an unknown
                    // property id or a value the setter rejected.
                    retval = true;
                }
                else
                {
                    // Below this object, the binary command's own SetValue decides the result.
                    if (localobj is CCommand)
                    {
                        retval = ((CCommand)localobj).SetValue(locationid, propertyid, value);
                    }
                    if (localobj is CCommand)
                    {
                        retval = ((CCommand)localobj).SetValue(locationid, propertyid, value);
                    }
                }
            }
            return retval;
        }
		#endregion Public Functions
        #endregion Public Members
        #region Private Members

		#region Validation Functions
        #region Protected Functions
        protected bool IsValidID(uint id)
        {
            bool retval = true;

            // For example 0x10 passes both checks, while 0xffffff80 is above ID_Max and fails.
            if ((id < CGPIOProps.ID_Min) || (id > CGPIOProps.ID_Max))
            {
                retval = false;
            }
            else if (((id - CGPIOProps.ID_Min) % CGPIOProps.ID_Increment) != 0)
            {
                retval = false;
            }
            return retval;
        }

        protected bool IsValidHighCommand(string highcommand)
        {
            bool retval = true;

            // Only null and a length over 5000 UTF-16 code units are rejected; content is not
            // checked, so empty and whitespace strings pass.
            if ((highcommand == null) || 
                (highcommand.Length > CGPIOProps.HighCommand_Max))
            {
                retval = false;
            }
            return retval;
        }

        protected bool IsValidLowCommand(string lowcommand)
        {
            bool retval = true;

            // Same test as IsValidHighCommand, against LowCommand_Max.
            if ((lowcommand == null) || 
                (lowcommand.Length > CGPIOProps.LowCommand_Max))
            {
                retval = false;
            }
            return retval;
        }
        #endregion Protected Functions
		#endregion Validation Functions
		#region Compare Functions
        /// <summary>
        /// Each compare helper delegates to the child's own Equals, so equality for commands and
        /// locations is defined in those classes.
        /// </summary>
        public bool HighBinaryCommandEquals(CCommand other)
        {
            bool retval = true;
            retval = _HighBinaryCommand.Equals(other);

            return retval;
        }

        public bool LowBinaryCommandEquals(CCommand other)
        {
            bool retval = true;
            retval = _LowBinaryCommand.Equals(other);

            return retval;
        }

        public bool LocationIDEquals(CLocationID other)
        {
            bool retval = true;
            retval = _LocationID.Equals(other);

            return retval;
        }

		#endregion Compare Functions
		#region Object And Object Child Communication
        protected virtual Object GetLocalObjectFromChild(CLocationID locationid)
        {
            Object retobj = null;
            // The high command is asked first and the low command only when that returns null, so
            // if both match a path the high one wins.
            if (retobj == null)
            {
                retobj = _HighBinaryCommand.GetLocalObject(locationid);
            }
            if (retobj == null)
            {
                retobj = _LowBinaryCommand.GetLocalObject(locationid);
            }
            return retobj;
        }

        protected virtual bool SetLocalObjectToChild(CLocationID locationid,
                                             Object obj)
        {
            bool retval = false;

            // Tries the high command first and stops at the first child that reports success.
            if (!retval)
            {
                retval = _HighBinaryCommand.SetLocalObject(locationid, obj);
            }
            if (!retval)
            {
                retval = _LowBinaryCommand.SetLocalObject(locationid, obj);
            }
            return retval;
        }
		#endregion Object And Object Child Communication
        #endregion Private Members
        #region Events
        protected void OnPropertyChanged(String name)
        {
            // Raised only from setters that accepted a value, with the property's name as the
            // argument.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
		#endregion Events
    }
}
