/*
 * Holds one sound mask's settings (mode, timer, ID, enable flag, level) plus a location path, and
 * converts them to and from a binary payload. Every write to the five settings goes through a
 * property setter. Each setter checks the value against the static min, max and step limits and
 * raises PropertyChanged only when the value is accepted; rejected values are dropped without
 * error. SetDefaultValues, SetValues, SetPayloadData and the property-ID based SetValue all route
 * through those setters, so they share the same checks. GetLocalObject matches a requested
 * location path against this object's own path, and GetValue and SetValue use it before touching a
 * property by its numeric ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

// The following namespaces contain classes that are helpful
// for implementing packets.
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.ComponentModel;

namespace RmrProtocol
{
    /// <summary>
    /// Derived classes can extend location lookup below this object through GetLocalObjectFromChild
    /// and SetLocalObjectToChild, which resolve nothing in this class.
    /// </summary>
    public class CSoundMask : ISoundMask, INotifyPropertyChanged
    {
        #region -- DataStructures --
        /// <summary>
        /// Field order matches the order in which GetPayloadData writes the first 12 payload bytes:
        /// 1 + 2 + 4 + 1 + 4. The shown serialization copies each field by hand with BitConverter,
        /// so these layout attributes do not drive the byte format.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        private struct SSoundMask
        {
            public byte SoundMaskMode;
            public UInt16 SoundMaskTimer;
            public UInt32 ID;
            public byte Enable;
            public Single Level;
        }
        #endregion

        #region -- Member Variables --
        /// <summary>
        /// Backing store for the five settings. Only the property setters write its fields, so a
        /// stored Enable is only ever 0 or 1.
        /// </summary>
        private SSoundMask _SoundMask = new SSoundMask();
        /// <summary>
        /// Location path of this object; unlike the settings it is filled or replaced without range
        /// checks.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();
        #endregion

        #region -- Constructors/Destructors --
        public CSoundMask()
        {
            // Runs the defaults through the setters. No handler can be attached yet, so the
            // PropertyChanged events raised here reach no one.
            this.SetDefaultValues();
        }

        public CSoundMask(CSoundMask soundmask)
            : this()
        {
            // Copy constructor: defaults are applied first, then each setting and a LocationID
            // rebuilt from the source's path. A null source throws NullReferenceException.
            this.SetValues(soundmask);
        }

        ~CSoundMask()
        {
        }
        #endregion

        #region -- Properties --
        // attribute1: accessor/id/member variable name
        // attribute2: data type
        // attribute3: units
        // attribute4: version
        // attribute5: max
        // attribute6: min
        // attribute7: default value
        // attribute8: step size, value will be incremented a minimum of one step
        // attribute9: number of digits to the right of the decimal place
        // attribute10: read only?
        // attribute11: number of index
        // attribute12: description reference
        // attribute13: save in config file
        public byte SoundMaskMode
        {
            get { return _SoundMask.SoundMaskMode; }
            // An out-of-range value is ignored silently: the field keeps its old value and no
            // event fires. An accepted value raises PropertyChanged even when it equals the
            // current one.
            set { if (IsValidSoundMaskMode(value)) 
            { _SoundMask.SoundMaskMode = value; OnPropertyChanged(@"SoundMaskMode"); } }
        }

        public UInt16 SoundMaskTimer
        {
            get { return _SoundMask.SoundMaskTimer; }
            // Accepts 0 through 1440 in whole steps. For example, 1441 is dropped and the timer
            // keeps its previous value.
            set { if (IsValidSoundMaskTimer(value)) 
            { _SoundMask.SoundMaskTimer = value; OnPropertyChanged(@"SoundMaskTimer"); } }
        }

        public UInt32 ID
        {
            get { return _SoundMask.ID; }
            // Values above ID_Max are dropped. Every value from 0 up to it passes, since the step
            // is 1.
            set { if (IsValidID(value)) 
            { _SoundMask.ID = value; OnPropertyChanged(@"ID"); } }
        }

        public byte Enable
        {
            get { return _SoundMask.Enable; }
            set { if (IsValidEnable(value)) 
            {
                // Value 2 is a command, not a state: it flips the stored flag, so 0 becomes 1 and
                // 1 becomes 0, and Enable never holds 2. The prefix increment or decrement changes
                // the field, and the assignment stores that same result.
                if (value == 2)
                {
                    _SoundMask.Enable = ((_SoundMask.Enable == 0) ? (++_SoundMask.Enable) : (--_SoundMask.Enable));
                }
                else
                {
                    _SoundMask.Enable = value;
                }
            // The event fires for a toggle as well as for a plain 0 or 1 write.
            OnPropertyChanged(@"Enable"); } }
        }

        public Single Level
        {
            get { return _SoundMask.Level; }
            // Accepted levels lie between -65 and 20 in 0.5 steps, as checked by IsValidLevel on
            // values scaled by 1000.
            set { if (IsValidLevel(value)) 
            { _SoundMask.Level = value; OnPropertyChanged(@"Level"); } }
        }

        /// <summary>
        /// Plain accessor with no validation and no PropertyChanged event.
        /// </summary>
        public CLocationID LocationID { get { return _LocationID; } set { _LocationID = value; } }
        // attribute1: description
        // attribute2: maximum value
        public static byte SoundMaskMode_Max { get { return 1; } }

        // attribute1: description
        // attribute2: minimum value
        public static byte SoundMaskMode_Min { get { return 0; } }

        // attribute1: description
        // attribute2: default value
        public static byte SoundMaskMode_Default { get { return 0; } }

        // attribute1: description
        // attribute2: increment value
        public static byte SoundMaskMode_Increment { get { return 1; } }

        // attribute1: description
        // attribute2: precision value in digits to the right of the decimal place
        public static byte SoundMaskMode_Precision { get { return 1; } }

        // attribute1: description
        // attribute2: read only
        public static bool SoundMaskMode_ReadOnly { get { return false; } }

        // attribute1: description
        // attribute2: array count
        public static uint SoundMaskMode_ArrayCount { get { return 0; } }

        // attribute1: description
        // attribute2: description
        public static string SoundMaskMode_Description { get { return "SoundMaskMode sets the sound mask mode. 0 = voice mode, 1 = wideband mode."; } }

        // attribute1: description
        // attribute2: property id
        public static UInt32 SoundMaskMode_PropertyID { get { return 92; } }

        // attribute1: description
        // attribute2: maximum value
        public static UInt16 SoundMaskTimer_Max { get { return 1440; } }

        // attribute1: description
        // attribute2: minimum value
        public static UInt16 SoundMaskTimer_Min { get { return 0; } }

        // attribute1: description
        // attribute2: default value
        public static UInt16 SoundMaskTimer_Default { get { return 0; } }

        // attribute1: description
        // attribute2: increment value
        public static UInt16 SoundMaskTimer_Increment { get { return 1; } }

        // attribute1: description
        // attribute2: precision value in digits to the right of the decimal place
        public static byte SoundMaskTimer_Precision { get { return 1; } }

        // attribute1: description
        // attribute2: read only
        public static bool SoundMaskTimer_ReadOnly { get { return false; } }

        // attribute1: description
        // attribute2: array count
        public static uint SoundMaskTimer_ArrayCount { get { return 0; } }

        // attribute1: description
        // attribute2: description
        public static string SoundMaskTimer_Description { get { return "SoundMaskTimer sets the timer on sound mask signal in hours."; } }

        // attribute1: description
        // attribute2: property id
        public static UInt32 SoundMaskTimer_PropertyID { get { return 93; } }

        // attribute1: description
        // attribute2: maximum value
        public static UInt32 ID_Max { get { return 4294967040; } }

        // attribute1: description
        // attribute2: minimum value
        public static UInt32 ID_Min { get { return 0; } }

        // attribute1: description
        // attribute2: default value
        public static UInt32 ID_Default { get { return 0; } }

        // attribute1: description
        // attribute2: increment value
        public static UInt32 ID_Increment { get { return 1; } }

        // attribute1: description
        // attribute2: precision value in digits to the right of the decimal place
        public static byte ID_Precision { get { return 1; } }

        // attribute1: description
        // attribute2: read only
        public static bool ID_ReadOnly { get { return false; } }

        // attribute1: description
        // attribute2: array count
        public static uint ID_ArrayCount { get { return 0; } }

        // attribute1: description
        // attribute2: description
        public static string ID_Description { get { return "ID is a value that will uniquely identify an object."; } }

        // attribute1: description
        // attribute2: property id
        public static UInt32 ID_PropertyID { get { return 154; } }

        // attribute1: description
        // attribute2: maximum value
        public static byte Enable_Max { get { return 2; } }

        // attribute1: description
        // attribute2: minimum value
        public static byte Enable_Min { get { return 0; } }

        // attribute1: description
        // attribute2: default value
        public static byte Enable_Default { get { return 0; } }

        // attribute1: description
        // attribute2: increment value
        public static byte Enable_Increment { get { return 1; } }

        // attribute1: description
        // attribute2: precision value in digits to the right of the decimal place
        public static byte Enable_Precision { get { return 1; } }

        // attribute1: description
        // attribute2: read only
        public static bool Enable_ReadOnly { get { return false; } }

        // attribute1: description
        // attribute2: array count
        public static uint Enable_ArrayCount { get { return 0; } }

        // attribute1: description
        // attribute2: description
        public static string Enable_Description { get { return "Enable will turn the sound mask on and off. 0 = off, 1 = on, 2 = toggle (used in commands only)."; } }

        // attribute1: description
        // attribute2: property id
        public static UInt32 Enable_PropertyID { get { return 65620; } }

        // attribute1: description
        // attribute2: maximum value
        public static Single Level_Max { get { return 20.0f; } }

        // attribute1: description
        // attribute2: minimum value
        public static Single Level_Min { get { return -65.0f; } }

        // attribute1: description
        // attribute2: default value
        public static Single Level_Default { get { return 0.0f; } }

        // attribute1: description
        // attribute2: increment value
        public static Single Level_Increment { get { return 0.5f; } }

        // attribute1: description
        // attribute2: precision value in digits to the right of the decimal place
        public static byte Level_Precision { get { return 1; } }

        // attribute1: description
        // attribute2: read only
        public static bool Level_ReadOnly { get { return false; } }

        // attribute1: description
        // attribute2: array count
        public static uint Level_ArrayCount { get { return 0; } }

        // attribute1: description
        // attribute2: description
        public static string Level_Description { get { return "Level will control the sound mask level of the audio within the object."; } }

        // attribute1: description
        // attribute2: property id
        public static UInt32 Level_PropertyID { get { return 65621; } }

        #endregion

        #region -- Methods --
        /// <summary>
        /// Each default passes through its setter and raises its event. LocationID is reset in
        /// place through its own SetDefaultValues rather than being replaced.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            this.SoundMaskMode = SoundMaskMode_Default;
            this.SoundMaskTimer = SoundMaskTimer_Default;
            this.ID = ID_Default;
            this.Enable = Enable_Default;
            this.Level = Level_Default;
            this.LocationID.SetDefaultValues();
        }

        /// <summary>
        /// Copies field by field through the setters, so the same limits apply to the source's
        /// values. A null source throws on the first read.
        /// </summary>
        public void SetValues(CSoundMask soundmask)
        {
            this.SoundMaskMode = soundmask.SoundMaskMode;
            this.SoundMaskTimer = soundmask.SoundMaskTimer;
            this.ID = soundmask.ID;
            // The source's Enable is only 0 or 1, so copying it never reaches the toggle branch of
            // the setter.
            this.Enable = soundmask.Enable;
            this.Level = soundmask.Level;
            // LocationID is copied into a new instance without validation. ID and LocationID are
            // both taken from the source along with the settings.
            C1Packet.SPayload loLocationIDPayload;
            // The source path is read out as a payload here and parsed back in below, rather than
            // assigning the source's LocationID object.
            soundmask.LocationID.GetPayloadData(out loLocationIDPayload);
            CLocationID loLocationID = new CLocationID();
            loLocationID.SetPayloadData(loLocationIDPayload, false);
            this.LocationID = loLocationID;
        }

        /// <summary>
        /// Two objects are equal when all five settings and the location paths match. A null or
        /// non-CSoundMask argument gives false, because the is test fails for it.
        /// </summary>
        public override bool Equals(object other)
        {
            return (other is CSoundMask) ?
                (_SoundMask.SoundMaskMode == ((CSoundMask)other)._SoundMask.SoundMaskMode) &&
                (_SoundMask.SoundMaskTimer == ((CSoundMask)other)._SoundMask.SoundMaskTimer) &&
                (_SoundMask.ID == ((CSoundMask)other)._SoundMask.ID) &&
                (_SoundMask.Enable == ((CSoundMask)other)._SoundMask.Enable) &&
                (_SoundMask.Level == ((CSoundMask)other)._SoundMask.Level) &&
                _LocationID.Equals(((CSoundMask)other)._LocationID) : false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual bool IsValid()
        {
            return (IsValidSoundMaskMode(_SoundMask.SoundMaskMode) ||
                IsValidSoundMaskTimer(_SoundMask.SoundMaskTimer) ||
                IsValidID(_SoundMask.ID) ||
                IsValidEnable(_SoundMask.Enable) ||
                IsValidLevel(_SoundMask.Level));
        }

        /// <summary>
        /// Builds a SoundMask-typed payload of 12 fixed bytes followed by the serialized
        /// LocationID. For example, a 20-byte location payload gives a 32-byte buffer: mode at 0,
        /// timer at 1-2, ID at 3-6, enable at 7, level at 8-11, and the location from 12 on.
        /// Numbers use BitConverter's host byte order. Any exception during the build is caught and
        /// reported as false, leaving the payload partly filled.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool result = true;
            // This runs before the try block, so it is not covered by the catch below.
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.SoundMask, 1);
            try
            {
                C1Packet.SPayload loLocationIDPayload = new C1Packet.SPayload();
                _LocationID.GetPayloadData(out loLocationIDPayload);
                UInt32 liOffset = 0;
                // The length is the 12 bytes of fixed fields plus the length that the location
                // payload's header reports.
                uint liPayloadLength = 12 + loLocationIDPayload.Header.PayloadLength;
                payload.Payload = new byte[liPayloadLength];
                payload.Payload[liOffset++] = _SoundMask.SoundMaskMode;
                Debug.Assert(liOffset == 1);
                BitConverter.GetBytes(_SoundMask.SoundMaskTimer).CopyTo(payload.Payload, liOffset);
                liOffset += 2;
                BitConverter.GetBytes(_SoundMask.ID).CopyTo(payload.Payload, liOffset);
                liOffset += 4;
                payload.Payload[liOffset++] = _SoundMask.Enable;
                BitConverter.GetBytes(_SoundMask.Level).CopyTo(payload.Payload, liOffset);
                liOffset += 4;
                // The nested location is written from its byte-array form. If that array does not
                // fit in the remaining space, CopyTo throws and the method returns false.
                C1Packet.PayloadToByteArray(loLocationIDPayload).CopyTo(payload.Payload, liOffset);
                liOffset += loLocationIDPayload.Header.PayloadLength;
                Debug.Assert(liOffset == liPayloadLength);
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Reads the layout that GetPayloadData writes, and a payload of another type gives false
        /// without touching any field. Each value goes through its setter, so an out-of-range value
        /// on the wire is skipped and the old value kept, while the method still returns true. A
        /// short buffer makes indexing or BitConverter throw, which is caught as false; fields read
        /// before that point stay changed.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool result = true;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.SoundMask)
            {
                try
                {
                    UInt32 liOffset = 0;
                    SoundMaskMode = (payload.Payload[liOffset++]);
                    Debug.Assert(liOffset == 1);
                    SoundMaskTimer = BitConverter.ToUInt16(payload.Payload, (int)liOffset);
                    liOffset += 2;
                    // With isCopy true, the ID bytes are skipped but the offset still moves past
                    // them, so Enable and Level are read from the right place. The LocationID is
                    // not read at all, so this object keeps its own ID and path.
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(payload.Payload, (int)liOffset);
                    }
                    liOffset += 4;
                    // A wire value of 2 toggles the current Enable rather than storing 2.
                    Enable = (payload.Payload[liOffset++]);
                    Level = BitConverter.ToSingle(payload.Payload, (int)liOffset);
                    liOffset += 4;
                    if (!isCopy)
                    {
                        Debug.Assert(payload.Payload.Length >= liOffset);
                        // Parses the nested location starting at offset 12; liOffset is passed by
                        // ref.
                        C1Packet.SPayload loLocationIDPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref liOffset);
                        LocationID.SetPayloadData(loLocationIDPayload, isCopy);
                    }
                }
                catch
                {
                    result = false;
                }
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Builds this object's location path as the parent path plus one node for itself. For
        /// example, a nodes array with 2 entries gives a 3-entry IDNode array and Count 3, and the
        /// last node carries this ID and the SoundMask object type. The node takes ID as it is at
        /// the time of the call. With addNode false nothing changes; a null nodes array throws when
        /// its Length is read.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode)
            {
                CIDNode loIDNode = new CIDNode();
                loIDNode.ObjectID = ID;
                loIDNode.Type = (ushort)Constants.EObjects.SoundMask;
                // Keeps the parent entries in their order, so the new node lands last.
                CIDNode[] loIDNodeArray = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; ++i)
                {
                    loIDNodeArray[i] = nodes[i];
                }
                loIDNodeArray[loIDNodeArray.Length - 1] = loIDNode;
                LocationID.VersionNumber = 1;
                LocationID.Count = (byte)(loIDNodeArray.Length);
                LocationID.IDNode = loIDNodeArray;
                C1Packet.SPayload loIDNodePayload;
                LocationID.GetPayloadData(out loIDNodePayload);
                // TotalSize comes from serializing the finished path, so this step must follow the
                // IDNode and Count assignments to include the new node.
                LocationID.TotalSize = loIDNodePayload.Header.PayloadLength;
            }
        }

        /// <summary>
        /// Returns this object when the requested path equals its own path. Longer paths whose
        /// prefix matches go to GetLocalObjectFromChild, and anything else gives null. For example,
        /// with its own path [A, B], a request for [A, B] gives this, [A, B, C] goes to the child
        /// hook (null in this class), and [A, X] or [A] gives null.
        /// </summary>
        public virtual Object GetLocalObject(CLocationID locationid)
        {
            Object loLocalObject = null;
            CLocationID loCurrentLocationID = LocationID;
            // A request shorter than this object's path cannot address this object or anything
            // below it.
            if ((loCurrentLocationID.Count <= locationid.Count))
            {
                bool lbValid = true;
                for (UInt16 i = 0; i < loCurrentLocationID.Count; ++i)
                {
                    // Nodes are compared with CIDNode.Equals, position by position, up to this
                    // object's own count.
                    if (!loCurrentLocationID.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        lbValid = false;
                        break;
                    }
                }
                if (lbValid)
                {
                    if (locationid.Count > loCurrentLocationID.Count)
                    {
                        loLocalObject = GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        loLocalObject = this;
                    }
                }
            }
            return loLocalObject;
        }

        /// <summary>
        /// Uses the same prefix walk as GetLocalObject. On an exact match, obj's settings are
        /// copied in through SetValues, which also replaces LocationID with one rebuilt from obj's
        /// path. Anything but a CSoundMask gives false.
        /// </summary>
        public virtual bool SetLocalObject(CLocationID locationid, Object obj)
        {
            bool result = false;
            CLocationID loCurrentLocationID = LocationID;
            if ((loCurrentLocationID.Count <= locationid.Count))
            {
                bool lbValid = true;
                for (UInt16 i = 0; i < loCurrentLocationID.Count; ++i)
                {
                    if (!loCurrentLocationID.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        lbValid = false;
                        break;
                    }
                }
                if (lbValid)
                {
                    if (locationid.Count > loCurrentLocationID.Count)
                    {
                        result = SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        if (obj is CSoundMask)
                        {
                            SetValues((CSoundMask)(obj));
                            result = true;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Looks up a setting by its numeric property ID, using the values returned by the matching
        /// _PropertyID members, and returns it boxed. An unmatched path or an unknown ID gives
        /// null.
        /// </summary>
        public virtual Object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            Object result = null;
            Object loObject = GetLocalObject(locationid);
            if (loObject != null)
            {
                if (loObject is CSoundMask)
                {
                    switch(propertyid)
                    {
                        case 92:
                            result = SoundMaskMode;
                            break;
                        case 93:
                            result = SoundMaskTimer;
                            break;
                        case 154:
                            result = ID;
                            break;
                        case 65620:
                            result = Enable;
                            break;
                        case 65621:
                            result = Level;
                            break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Converts the object with Convert before calling the setter, so the setter's limit check
        /// still applies and a rejected value is dropped. A value that Convert cannot turn into the
        /// target type, or one outside that type's range (such as 300 for a byte), throws and is
        /// not caught here.
        /// </summary>
        public virtual bool SetValue(CLocationID locationid, UInt32 propertyid, Object value)
        {
            bool result = false;
            Object loObject = GetLocalObject(locationid);
            if (loObject != null)
            {
                if (loObject is CSoundMask)
                {
                    switch(propertyid)
                    {
                        case 92:
                            SoundMaskMode = Convert.ToByte(value);
                            break;
                        case 93:
                            SoundMaskTimer = Convert.ToUInt16(value);
                            break;
                        case 154:
                            ID = Convert.ToUInt32(value);
                            break;
                        case 65620:
                            Enable = Convert.ToByte(value);
                            break;
                        case 65621:
                            Level = Convert.ToSingle(value);
                            break;
                    }
                    result = true;
                }
            }
            return result;
        }

        // attribute1: description
        // attribute2: value
        protected bool IsValidSoundMaskMode(byte soundmaskmode)
        {
            // Rejects values outside min and max, then values off the step grid counted from min;
            // the maximum passes even when it is off the grid. With a step of 1, the grid test
            // never rejects anything.
            bool result = true;
            // Check Min/Max
            if ((soundmaskmode < SoundMaskMode_Min) ||
                (soundmaskmode > SoundMaskMode_Max))
            {
                result = false;
            }
            // Check Increment
            else if (((soundmaskmode - SoundMaskMode_Min) % SoundMaskMode_Increment != 0) &&
                (soundmaskmode != SoundMaskMode_Max))
            {
                result = false;
            }
            return result;
        }

        // attribute1: description
        // attribute2: value
        protected bool IsValidSoundMaskTimer(UInt16 soundmasktimer)
        {
            // Same rule as the mode check, for 0 to 1440. For example, 1440 passes and 1441 fails
            // the max test.
            bool result = true;
            // Check Min/Max
            if ((soundmasktimer < SoundMaskTimer_Min) ||
                (soundmasktimer > SoundMaskTimer_Max))
            {
                result = false;
            }
            // Check Increment
            else if (((soundmasktimer - SoundMaskTimer_Min) % SoundMaskTimer_Increment != 0) &&
                (soundmasktimer != SoundMaskTimer_Max))
            {
                result = false;
            }
            return result;
        }

        // attribute1: description
        // attribute2: id
        protected bool IsValidID(UInt32 id)
        {
            // For an unsigned value with min 0, the min test can never fail; only the max test
            // rejects.
            bool result = true;
            // Check Min/Max
            if ((id < ID_Min) ||
                (id > ID_Max))
            {
                result = false;
            }
            // Check Increment
            else if (((id - ID_Min) % ID_Increment != 0) &&
                (id != ID_Max))
            {
                result = false;
            }
            return result;
        }

        // attribute1: description
        // attribute2: value
        protected bool IsValidEnable(byte enable)
        {
            // Allows 0, 1 and 2. Value 2 is the toggle that the Enable setter handles.
            bool result = true;
            // Check Min/Max
            if ((enable < Enable_Min) ||
                (enable > Enable_Max))
            {
                result = false;
            }
            // Check Increment
            else if (((enable - Enable_Min) % Enable_Increment != 0) &&
                (enable != Enable_Max))
            {
                result = false;
            }
            return result;
        }

        // attribute1: description
        // attribute2: value
        protected bool IsValidLevel(Single level)
        {
            // Scales by 1000 and rounds to Int64 so the 0.5 step can be tested with integer
            // modulo. For example, 2.5 gives 2500 % 500 = 0 and passes, while 2.3 gives 2300 % 500
            // = 300 and fails. -65 gives -65000 and sits exactly on the lower limit. The modulo
            // counts from zero rather than from Level_Min; both give the same grid here because
            // -65 is a multiple of 0.5.
            bool result = true;
            // Check Min/Max
            if ((Convert.ToInt64(level * 1000) < Convert.ToInt64(Level_Min * 1000)) ||
                (Convert.ToInt64(level * 1000) > Convert.ToInt64(Level_Max * 1000)))
            {
                result = false;
            }
            // Check Increment
            else if (((Convert.ToInt64(level * 1000) % Convert.ToInt64(Level_Increment * 1000)) != 0) &&
                (level != Level_Max))
            {
                result = false;
            }
            return result;
        }

        public bool LocationIDEquals(CLocationID other)
        {
            bool result = true;
            // Compares only the location path, delegating to CLocationID.Equals; the settings are
            // not compared.
            result = (this._LocationID.Equals(other));
            return result;
        }

        protected virtual object GetLocalObjectFromChild(CLocationID locationid)
        {
            // Hook for derived classes that hold children. In this class no path longer than this
            // object's own path resolves, so GetLocalObject returns null for it.
            return null;
        }

        protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            // Counterpart hook for SetLocalObject. In this class a deeper path is never written,
            // and the call returns false.
            return false;
        }
        #endregion

        #region -- Event Methods --
        protected void OnPropertyChanged(string name)
        {
            // With no subscriber attached, nothing happens. Otherwise each handler receives this
            // object and the property name that the setter passed.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion

        #region -- Events --
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
    }
}
