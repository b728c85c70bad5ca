/*
 * Models a macro as an ID, a name, a description and two lists: one of command strings and one of
 * binary CCommand objects. Most editing methods change both lists in step by index. The AddCommand
 * overloads put an empty string beside each new binary command, and the remove, move and delete
 * methods act on the same position in both lists. A macro can be built from XML, from a CMacro or
 * as a copy. It goes back out through Serialize (strings only) or GetRmrObject (both lists).
 * Editing support takes a snapshot copy in BeginEdit and restores it in CancelEdit.
 */
using Common;
using Common.Interfaces;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using IxteLix;

namespace Model
{
    public class Macro : ModelNotifyChanged, ISerialize, IEditableObject
    {
        #region Fields
        protected IRoomModel _roomModel;
        protected string _name = string.Empty;
        protected string _description = string.Empty;
        /// <summary>
        /// The Commands and BinaryCommands setters replace these collections rather than copying
        /// into them, so code still holding the old collection stops seeing this macro's list.
        /// </summary>
        protected ObservableCollection<string> _commands;
        protected ObservableCollection<CCommand> _binaryCommands;
        protected uint _macroId;
        /// <summary>
        /// Holds the snapshot between BeginEdit and CancelEdit or EndEdit, and is null at all other
        /// times.
        /// </summary>
        public Macro _cachedCopy;
        private bool _isInEditMode;

        #endregion

        #region Constructors
        public Macro()
        {
            _commands = new ObservableCollection<string>();
            _binaryCommands = new ObservableCollection<CCommand>();
        }

        /// <summary>
        /// The default name is built from the ID: ID 7 gives "Macro7".
        /// </summary>
        public Macro(uint macroId) : this()
        {
            _macroId = macroId;
            _name = $"Macro{macroId}";
        }

        /// <summary>
        /// Serves as the edit snapshot. The two lists are new collections, but their entries are
        /// the same CCommand references. Changes made inside a shared CCommand object are therefore
        /// not undone by CancelEdit.
        /// </summary>
        protected Macro(Macro m) : this(m.MacroId)
        {
            _name = m.Name;
            _description = m._description;
            _roomModel = m._roomModel;
            foreach (string s in m._commands)
            {
                _commands.Add(s);
            }
            foreach (CCommand cmd in m._binaryCommands)
            {
                _binaryCommands.Add(cmd);
            }
        }

        /// <summary>
        /// Reads the MacroID, Name and Description attributes, and takes the text of every child
        /// element as a command string; the binary list stays empty. If MacroID is missing, the
        /// explicit uint conversion throws. If Name or Description is missing, the .Value access
        /// throws NullReferenceException.
        /// </summary>
        public Macro(XElement macroElement) : this()
        {
            _macroId = (uint)macroElement.Attribute("MacroID");
            _name = macroElement.Attribute("Name").Value.ToString();
            _description = macroElement.Attribute("Description").Value.ToString();

            foreach (XElement cmd in macroElement.Elements())
            {
                _commands.Add(cmd.Value);
            }
        }

        /// <summary>
        /// Copies both lists from the CMacro; the CCommand objects are shared, not cloned.
        /// </summary>
        public Macro(CMacro cMacro) : this()
        {
            _macroId = cMacro.ID;
            _name = cMacro.Name;
            _description = cMacro.Description;

            foreach (CCommandString cmd in cMacro.CommandStrings)
            {
                _commands.Add(cmd.CmdString);
            }

            foreach(CCommand cCmd in cMacro.BinaryCommands)
            {
                _binaryCommands.Add(cCmd);
            }
        }
        #endregion

        #region Properties
        public ObservableCollection<string> Commands
        {
            get { return _commands; }
            // A null value clears the current collection instead of storing null, so this setter
            // never leaves Commands null.
            set
            {
                if (value == null)
                    _commands.Clear();
                else
                    _commands = value;
                RaisePropertyChanged("Commands");
            }
        }

        public ObservableCollection<CCommand> BinaryCommands
        {
            get { return _binaryCommands; }
            // Same null handling as Commands: null clears the existing list.
            set
            {
                if (value == null)
                    _binaryCommands.Clear();
                else
                    _binaryCommands = value;
                RaisePropertyChanged("BinaryCommands");
            }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; RaisePropertyChanged("Name"); }
        }

        public uint MacroId
        {
            get { return _macroId; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; RaisePropertyChanged("Description"); }
        }

        /// <summary>
        /// Decodes each binary command into a packet, resetting the read offset to 0 so each decode
        /// starts at the beginning of its own byte array. The list is rebuilt on every read.
        /// </summary>
        public IEnumerable<C1Packet.SPacket> PacketCommands
        {
            get
            {
                uint index = 0;
                List<C1Packet.SPacket> ret = new List<C1Packet.SPacket>();
                foreach (CCommand cmd in _binaryCommands)
                {
                    index = 0;
                    ret.Add(C1Packet.ByteArrayToPacket(cmd.Cmd, ref index));
                }
                return ret;
            }
        }

        /// <summary>
        /// Counts binary commands only; after loading from XML the string list can hold more
        /// entries than this.
        /// </summary>
        public int CommandCount { get { return _binaryCommands.Count; } }

        #endregion

        #region Methods

        /// <summary>
        /// Adds an empty string and an empty CCommand so both lists grow by one.
        /// </summary>
        public void AddCommand()
        {
            string cmd = string.Empty;
            _commands.Add(cmd);
            _binaryCommands.Add(new CCommand());
        }

        /// <summary>
        /// An index of -1 appends to both lists; any other value inserts at that position in both.
        /// An index greater than a list's count makes Insert throw ArgumentOutOfRangeException.
        /// </summary>
        public void AddCommand(CCommand cmd, int index = -1)
        {
            if (index == -1)
            {
                _commands.Add(string.Empty);
                _binaryCommands.Add(cmd);
            }
            else
            {
                _commands.Insert(index, string.Empty);
                _binaryCommands.Insert(index, cmd);
            }
        }

        /// <summary>
        /// Wraps the packet in a CCommand holding its bytes from PacketToByteArray, their length,
        /// and the header's payload type as CmdID, then appends it.
        /// </summary>
        public void AddCommand(C1Packet.SPacket packet)
        {
            CCommand cmd = new CCommand();
            byte[] packetBytes = C1Packet.PacketToByteArray(packet);
            cmd.CmdLength = (uint)packetBytes.Length;
            cmd.Cmd = packetBytes;
            cmd.CmdID = packet.Payload.Header.PayloadType;
            AddCommand(cmd);
        }

        /// <summary>
        /// Wraps the packet the same way as the overload above, but inserts it at index.
        /// </summary>
        public void AddCommand(C1Packet.SPacket packet, int index)
        {
            CCommand cmd = new CCommand();
            byte[] packetBytes = C1Packet.PacketToByteArray(packet);
            cmd.CmdLength = (uint)packetBytes.Length;
            cmd.Cmd = packetBytes;
            cmd.CmdID = packet.Payload.Header.PayloadType;
            AddCommand(cmd, index);
        }

        /// <summary>
        /// Each list is bounds-checked on its own, so an index valid for only one list removes from
        /// that list alone.
        /// </summary>
        public void RemoveCommand(int cmdIndex)
        {
            if (cmdIndex < _commands.Count && cmdIndex >= 0)
                _commands.RemoveAt(cmdIndex);
            if (cmdIndex < _binaryCommands.Count && cmdIndex >= 0)
                _binaryCommands.RemoveAt(cmdIndex);
        }

        /// <summary>
        /// Moves one entry up or down by one place in both lists, and does nothing if the old or
        /// new position falls outside either list. For example, index 2 with increaseByOne false
        /// moves entry 2 to position 1; index 0 with false leaves both lists unchanged.
        /// </summary>
        public void MoveCommand(int cmdIndex, bool increaseByOne)
        {
            int origPos = cmdIndex;
            if (origPos < _commands.Count && origPos >= 0)
            {
                int newPos = increaseByOne ? origPos + 1 : origPos - 1;
                if (newPos < 0 || newPos >= _commands.Count || newPos >= _binaryCommands.Count || origPos >= _binaryCommands.Count)
                    return;
                _commands.Move(origPos, newPos);
                _binaryCommands.Move(origPos, newPos);
            }
        }

        /// <summary>
        /// Writes one &lt;command&gt; element per string command inside a Macro element. This is
        /// the shape the XElement constructor reads back; binary commands are not included.
        /// </summary>
        public XElement Serialize()
        {
            List<XElement> commands = new List<XElement>();
            foreach (string s in _commands)
            {
                commands.Add(new XElement("command", s));
            }

            return new XElement("Macro",
                new XAttribute("MacroID", _macroId),
                new XAttribute("Name", _name),
                new XAttribute("Description", _description),
                commands);
        }

        /// <summary>
        /// Overwrites any earlier snapshot, so a second BeginEdit without EndEdit or CancelEdit
        /// discards the first one.
        /// </summary>
        public void BeginEdit()
        {
            _cachedCopy = new Macro(this);
            IsInEditMode = true;
        }

        /// <summary>
        /// Restores the fields and both lists from the snapshot. The existing collections are
        /// cleared and refilled rather than replaced, so references held to them stay valid.
        /// Without a snapshot it only leaves edit mode. No PropertyChanged is raised for Name or
        /// Description here.
        /// </summary>
        public void CancelEdit()
        {
            if (_cachedCopy != null)
            {
                _macroId = _cachedCopy._macroId;
                _name = _cachedCopy._name;
                _description = _cachedCopy._description;
                _roomModel = _cachedCopy._roomModel; ;
                _commands.Clear();
                _binaryCommands.Clear();
                foreach (string s in _cachedCopy._commands)
                {
                    _commands.Add(s);
                }
                foreach(CCommand cmd in _cachedCopy._binaryCommands)
                {
                    _binaryCommands.Add(cmd);
                }
            }
            _cachedCopy = null;
            IsInEditMode = false;
        }

        /// <summary>
        /// Keeps the current values and just drops the snapshot.
        /// </summary>
        public void EndEdit()
        {
            _cachedCopy = null;
            IsInEditMode = false;
        }

        public bool IsInEditMode
        {
            get { return _isInEditMode; }
            // Raises IsInEditMode only when the value actually changes.
            private set
            {
                if (_isInEditMode != value)
                {
                    _isInEditMode = value;
                    RaisePropertyChanged("IsInEditMode");
                }
            }
        }

        /// <summary>
        /// Returns null for an empty list, where Last() alone would throw.
        /// </summary>
        public CCommand GetLastCommand()
        {
            if (_binaryCommands.Count() > 0)
            {
                return _binaryCommands.Last();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Takes the last index from the binary list and removes at it from both lists. If the
        /// string list is shorter, RemoveAt on it throws ArgumentOutOfRangeException.
        /// </summary>
        public void DeleteLastCommand()
        {
            if (_binaryCommands.Count() > 0)
            {
                // Delete the last items from collections
                int lastCmdIndex = _binaryCommands.Count() - 1;

                _commands.RemoveAt(lastCmdIndex);
                _binaryCommands.RemoveAt(lastCmdIndex);
            }
        }

        /// <summary>
        /// Only the upper bound against the binary list is checked. A negative index, or one past
        /// the end of the string list, makes RemoveAt throw.
        /// </summary>
        public void DeleteCommand(int deleteIndex)
        {
            if (_binaryCommands.Count > deleteIndex)
            {
                _commands.RemoveAt(deleteIndex);
                _binaryCommands.RemoveAt(deleteIndex);
            }
        }

        /// <summary>
        /// Sets the ID and name together without raising any change notification.
        /// </summary>
        public void SetMacroId(uint p, string name)
        {
            _macroId = p;
            _name = name;
        }

        /// <summary>
        /// Copies both lists into arrays in order. Each string becomes a new CCommandString, while
        /// the CCommand objects go into the array as the same references.
        /// </summary>
        internal CMacro GetRmrObject()
        {
            CMacro retObj = new CMacro();
            retObj.ID = _macroId;
            retObj.Description = _description;
            retObj.Name = _name;
            int x = 0;
            CCommandString[] cmdStrings = new CCommandString[_commands.Count];
            foreach(string str in _commands)
            {
                CCommandString cmd = new CCommandString();
                cmd.CmdString = str;
                cmdStrings[x++] = cmd;
            }
            retObj.CommandStrings = cmdStrings;

            x = 0;
            CCommand[] cmds = new CCommand[_binaryCommands.Count];
            foreach (CCommand cmd in _binaryCommands)
            {
                cmds[x++] = cmd;
            }
            retObj.BinaryCommands = cmds;

            return retObj;
        }
        #endregion
    }
}
