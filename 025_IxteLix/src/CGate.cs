/*
 * Models a gate setting made of a ratio, a mode, a hold time in seconds, an ID, an override flag
 * and a location path. The scalar values live in one private struct behind properties that clamp,
 * validate and then raise PropertyChanged. Instances are built from two protocol classes, copied,
 * or filled from a typed binary payload, and GetPayloadData and SetPayloadData must agree on one
 * fixed byte layout followed by the embedded location payload. SetLocationNodes builds the path,
 * and GetLocalObject, SetLocalObject, GetValue and SetValue use it to route a request here when
 * this path is a prefix of the requested one. Static *_Max, *_Min, *_PropertyID and related
 * members publish the same limits and keys that the setters and switches hard-code.
 */
using System;
using System.ComponentModel;


namespace IxteLix {
    public class CGate : IGate, INotifyPropertyChanged {
        /// <summary>
        /// Sequential layout with packing 1 does not shape the wire format: GetPayloadData writes
        /// each field by hand at its own offset.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto, Pack = 1)]
        private struct SGate {
            public byte GateRatio;
            public byte GateMode;
            /// <summary>
            /// Kept as decimal in memory but sent as a 4-byte float, so a value a float cannot hold
            /// exactly is rounded on the wire.
            /// </summary>
            public decimal GateHold;
            public uint ID;
            public byte OverrideEnable;
        }

        /// <summary>
        /// Backing store for every scalar property; Equals and GetPayloadData read it directly,
        /// while the payload reader and the copy paths go through the setters so clamping applies.
        /// </summary>
        private SGate _Gate = new SGate();
        /// <summary>
        /// Path of nodes from the root to this gate; replaced wholesale by the LocationID setter
        /// and SetValues, and filled in place by SetLocationNodes and SetPayloadData.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();
        /// <summary>
        /// Cleared only while SetPayloadData applies a payload with notifications off, so that one
        /// combined change event can be raised afterwards.
        /// </summary>
        private bool _SendNotification = true;

        /// <summary>
        /// this() sets the defaults first, then each value goes through the clamping setters, and
        /// the location gets its own CLocationID built from the source's.
        /// </summary>
        public CGate(RmrProtocol_V2.CGate obj)
            : this() {
            GateHold = obj.GateHold;
            GateMode = obj.GateMode;
            GateRatio = obj.GateRatio;
            ID = obj.ID;
            LocationID = new CLocationID(obj.LocationID);
            OverrideEnable = obj.OverrideEnable;
        }

        public CGate(RmrProtocol.CGate obj)
            : this() {
            // The hold time is converted to decimal before the setter; a value off the 0.1 step,
            // such as 0.25, is rejected there and the default 0.10 stays.
            GateHold = Convert.ToDecimal(obj.GateHold);
            GateMode = obj.GateMode;
            GateRatio = obj.GateRatio;
            ID = obj.ID;
            LocationID = new CLocationID(obj.LocationID);
            OverrideEnable = obj.OverrideEnable;
        }

        public CGate() {
            SetDefaultValues();
        }

        /// <summary>
        /// Copies field by field through SetValues, so the copy also gets a new CLocationID built
        /// from the source's rather than a shared one.
        /// </summary>
        public CGate(CGate gate)
            : this() {
            SetValues(gate);
        }

        ~CGate() {
        }

        public byte GateRatio {
            get {
                return _Gate.GateRatio;
            }
            // Out-of-range input is clamped rather than rejected: 60 becomes 50. A byte cannot be
            // negative, and with a step of 1 every clamped value passes IsValidGateRatio, so the
            // store and the event always happen.
            set {
                byte val = value;
                if (val > 50) val = 50;
                if (val < 0) val = 0;
                if (IsValidGateRatio(val)) {
                    _Gate.GateRatio = val;
                    OnPropertyChanged("GateRatio");
                }
            }
        }

        public byte GateMode {
            get {
                return _Gate.GateMode;
            }
            // Clamped into 0..2, so 5 is stored as 2; every clamped value passes validation.
            set {
                byte val = value;
                if (val > 2) val = 2;
                if (val < 0) val = 0;
                if (IsValidGateMode(val)) {
                    _Gate.GateMode = val;
                    OnPropertyChanged("GateMode");
                }
            }
        }

        public decimal GateHold {
            get {
                return _Gate.GateHold;
            }
            // Clamps into 0.10..8.00, then IsValidGateHold also demands a multiple of 0.10: 9
            // becomes 8.00 and is stored, while 2.35 fails the step check and is dropped with no
            // event, leaving the old value.
            set {
                decimal val = value;
                if (val > 8.00m) val = 8.00m;
                if (val < 0.10m) val = 0.10m;
                if (IsValidGateHold(val)) {
                    _Gate.GateHold = val;
                    OnPropertyChanged("GateHold");
                }
            }
        }

        public uint ID {
            get {
                return _Gate.ID;
            }
            // Capped at 4294967000, just below uint.MaxValue, so 4294967295 is stored as
            // 4294967000; every capped value passes IsValidID.
            set {
                uint val = value;
                if (val > 4294967000u) val = 4294967000u;
                if (val < 0u) val = 0u;
                if (IsValidID(val)) {
                    _Gate.ID = val;
                    OnPropertyChanged("ID");
                }
            }
        }

        public byte OverrideEnable {
            get {
                return _Gate.OverrideEnable;
            }
            // Values above 2 are ignored. 0 and 1 are stored as given, while 2 toggles: from 0 it
            // becomes 1, from 1 it becomes 0. Starting from the default 0, the stored value stays
            // 0 or 1, and a payload byte or SetValue of 2 also toggles rather than stores.
            set {
                if (IsValidOverrideEnable(value)) {
                    if (value == 2) {
                        if (_Gate.OverrideEnable == 0)
                            _Gate.OverrideEnable++;
                        else
                            _Gate.OverrideEnable--;
                    } else {
                        _Gate.OverrideEnable = value;
                    }
                    OnPropertyChanged("OverrideEnable");
                }
            }
        }

        public CLocationID LocationID {
            get {
                return _LocationID;
            }
            // Stores the given reference without copying and raises no PropertyChanged event.
            set {
                _LocationID = value;
            }
        }

        /// <summary>
        /// These limits must stay in step with the literals in the setters and IsValid* methods,
        /// which do not read them.
        /// </summary>
        public static byte GateRatio_Max { get { return 50; } }
        public static byte GateRatio_Min { get { return 0; } }
        public static byte GateRatio_Default { get { return 0; } }
        public static byte GateRatio_Increment { get { return 1; } }
        public static byte GateRatio_Precision { get { return 1; } }
        public static bool GateRatio_ReadOnly { get { return false; } }
        public static uint GateRatio_ArrayCount { get { return 0; } }
        public static string GateRatio_Description { get { return "GateRatio will set the gating ratio."; } }
        /// <summary>
        /// The *_PropertyID values are the keys matched by the switches in GetValue and SetValue.
        /// </summary>
        public static uint GateRatio_PropertyID { get { return 8; } }

        public static byte GateMode_Max { get { return 2; } }
        public static byte GateMode_Min { get { return 0; } }
        public static byte GateMode_Default { get { return 0; } }
        public static byte GateMode_Increment { get { return 1; } }
        public static byte GateMode_Precision { get { return 1; } }
        public static bool GateMode_ReadOnly { get { return false; } }
        public static uint GateMode_ArrayCount { get { return 0; } }
        public static string GateMode_Description { get { return "GateMode will give set the gating mode. 0 = off, 1 = on, 2 = auto."; } }
        public static uint GateMode_PropertyID { get { return 9; } }

        public static decimal GateHold_Max { get { return 8.00m; } }
        public static decimal GateHold_Min { get { return 0.10m; } }
        public static decimal GateHold_Default { get { return 0.10m; } }
        public static decimal GateHold_Increment { get { return 0.10m; } }
        public static byte GateHold_Precision { get { return 1; } }
        public static bool GateHold_ReadOnly { get { return false; } }
        public static uint GateHold_ArrayCount { get { return 0; } }
        public static string GateHold_Description { get { return "GateHold will set the gating hold time in seconds."; } }
        public static uint GateHold_PropertyID { get { return 10; } }

        public static uint ID_Max { get { return 4294967000u; } }
        public static uint ID_Min { get { return 0; } }
        public static uint ID_Default { get { return 0; } }
        public static uint ID_Increment { get { return 1; } }
        public static byte ID_Precision { get { return 1; } }
        public static bool ID_ReadOnly { get { return false; } }
        public static uint ID_ArrayCount { get { return 0; } }
        public static string ID_Description { get { return "ID is a value that will uniquely identify an object."; } }
        public static uint ID_PropertyID { get { return 154; } }

        public static byte OverrideEnable_Max { get { return 2; } }
        public static byte OverrideEnable_Min { get { return 0; } }
        public static byte OverrideEnable_Default { get { return 0; } }
        public static byte OverrideEnable_Increment { get { return 1; } }
        public static byte OverrideEnable_Precision { get { return 1; } }
        public static bool OverrideEnable_ReadOnly { get { return false; } }
        public static uint OverrideEnable_ArrayCount { get { return 0; } }
        public static string OverrideEnable_Description { get { return "GateOverrideEnable will enable the gating override."; } }
        public static uint OverrideEnable_PropertyID { get { return 65684; } }

        /// <summary>
        /// Goes through the setters, so subscribers receive one event per field; during
        /// construction no handler can be attached yet. The CLocationID already exists from its
        /// field initializer when this runs.
        /// </summary>
        public virtual void SetDefaultValues() {
            GateRatio = 0;
            GateMode = 0;
            GateHold = 0.10m;
            ID = 0;
            OverrideEnable = 0;
            LocationID.SetDefaultValues();
        }

        /// <summary>
        /// Assigns through the setters, so the source's values are clamped and validated again;
        /// since a CGate only ever holds OverrideEnable as 0 or 1, the toggle value 2 does not
        /// arise here.
        /// </summary>
        public void SetValues(CGate gate) {
            GateRatio = gate.GateRatio;
            GateMode = gate.GateMode;
            GateHold = gate.GateHold;
            ID = gate.ID;
            OverrideEnable = gate.OverrideEnable;
            LocationID = new CLocationID(gate.LocationID);
        }

        /// <summary>
        /// Compares the raw stored fields and delegates the location comparison to
        /// CLocationID.Equals; null or a non-CGate argument gives false.
        /// </summary>
        public override bool Equals(object other) {
            return (other is CGate) && (_Gate.GateRatio == ((CGate)other)._Gate.GateRatio) && (_Gate.GateMode == ((CGate)other)._Gate.GateMode) && (_Gate.GateHold == ((CGate)other)._Gate.GateHold) && (_Gate.ID == ((CGate)other)._Gate.ID) && (_Gate.OverrideEnable == ((CGate)other)._Gate.OverrideEnable) && (_LocationID.Equals(((CGate)other)._LocationID));
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }

        public virtual bool IsValid() {
            return IsValidGateRatio(_Gate.GateRatio) || IsValidGateMode(_Gate.GateMode) || IsValidGateHold(_Gate.GateHold) || IsValidID(_Gate.ID) || IsValidOverrideEnable(_Gate.OverrideEnable);
        }

        /// <summary>
        /// Layout: byte 0 GateRatio, byte 1 GateMode, bytes 2-17 a 16-byte slot whose first 4 bytes
        /// hold GateHold as a float in the machine's byte order, bytes 18-21 ID, byte 22
        /// OverrideEnable, then the serialized location from byte 23. Any exception yields false
        /// with a partly filled payload.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload) {
            bool success = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.Gate, 3);
            try {
                C1Packet.SPayload locationPayload;
                _LocationID.GetPayloadData(out locationPayload);
                uint index = 0;
                // 23 fixed bytes (1 + 1 + 16 + 4 + 1) plus the location's PayloadLength, e.g. 33
                // for a location length of 10.
                uint payloadSize = 23 + locationPayload.Header.PayloadLength;
                payload.Payload = new byte[payloadSize];
                payload.Payload[index++] = _Gate.GateRatio;
                payload.Payload[index++] = _Gate.GateMode;
                BitConverter.GetBytes((float)_Gate.GateHold).CopyTo(payload.Payload, index);
                // Skips the whole 16-byte slot although only 4 bytes were written; the other 12
                // stay zero, and SetPayloadData skips the same 16.
                index = index + (2 * 8);
                BitConverter.GetBytes(_Gate.ID).CopyTo(payload.Payload, index);
                index = index + 4;
                payload.Payload[index++] = _Gate.OverrideEnable;
                C1Packet.PayloadToByteArray(locationPayload).CopyTo(payload.Payload, index);
                index = index + locationPayload.Header.PayloadLength;
                // Called last, after the buffer is fully written, and receives the payload by
                // reference.
                C1Packet.CalculatePayloadLength(ref payload);
            } catch { success = false; }
            return success;
        }

        /// <summary>
        /// Any other payload type returns false without touching the object. isCopy keeps this
        /// object's ID and location while still stepping over their bytes; sendNotifications false
        /// mutes the per-field events and raises a single "Gate" event once all fields are set.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true) {
            bool success = true;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.Gate) {
                try {
                    if (!sendNotifications) _SendNotification = false;
                    uint index = 0;
                    // Values go through the setters, so a ratio byte of 60 is stored as 50, a hold
                    // time off the 0.1 step is dropped, and an override byte of 2 toggles the
                    // current value.
                    GateRatio = payload.Payload[index++];
                    GateMode = payload.Payload[index++];
                    // Reads the float from the first 4 bytes of the 16-byte slot that
                    // GetPayloadData fills.
                    GateHold = Convert.ToDecimal(BitConverter.ToSingle(payload.Payload, (int)index));
                    index = index + (2 * 8);
                    if (!isCopy) ID = BitConverter.ToUInt32(payload.Payload, (int)index);
                    index = index + 4;
                    OverrideEnable = payload.Payload[index++];
                    // Parsed even when isCopy is set, which moves index past the location bytes by
                    // ref; if parsing throws, the call returns false.
                    C1Packet.SPayload locationPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    if (!isCopy) _LocationID.SetPayloadData(locationPayload, isCopy, sendNotifications);
                    if (!sendNotifications) {
                        _SendNotification = true;
                        OnPropertyChanged("Gate");//Fire off the notification now.
                    }
                } catch {
                    // A short or malformed buffer ends here: fields already assigned keep their
                    // new values, notifications are re-enabled, and no "Gate" event is raised.
                    success = false;
                    if (!sendNotifications) _SendNotification = true;
                }
            } else { success = false; }
            return success;
        }

        /// <summary>
        /// Builds this gate's path as the given parent nodes plus one node for this gate, holding
        /// its current ID and the Gate object type, e.g. parents [A,B] give [A,B,G]. The input
        /// array is copied, not changed; with addNode false nothing happens.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true) {
            if (addNode) {
                //Base Definition
                CIDNode node = new CIDNode();
                node.ObjectID = ID;
                node.Type = (ushort)Constants.EObjects.Gate;
                CIDNode[] tempNodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; ++i) {
                    tempNodes[i] = nodes[i];
                }
                tempNodes[tempNodes.Length - 1] = node;
                LocationID.VersionNumber = 1;
                // Count is a byte, so a path longer than 255 nodes wraps.
                LocationID.Count = (byte)tempNodes.Length;
                LocationID.IDNode = tempNodes;
                C1Packet.SPayload payload;
                // Serialized only to measure it: TotalSize comes from the payload length after
                // Count and IDNode are set, so this must stay last. The node keeps the ID from
                // this call; a later ID change shows up only when this runs again.
                LocationID.GetPayloadData(out payload);
                LocationID.TotalSize = payload.Header.PayloadLength;
            }
        }

        /// <summary>
        /// Matches when this gate's path is a prefix of the requested one. With this path [A,B]:
        /// [A,B] returns this, [A,B,C] goes to GetLocalObjectFromChild (null in this class), and
        /// [A] or [A,X] return null.
        /// </summary>
        public virtual Object GetLocalObject(CLocationID locationid) {
            Object value = null;
            CLocationID thisLocationID = LocationID;
            if (thisLocationID.Count <= locationid.Count) {
                bool match = true;
                for (ushort i = 0; i < thisLocationID.Count; ++i) {
                    if (!thisLocationID.IDNode[i].Equals(locationid.IDNode[i])) {
                        match = false;
                        break;
                    }
                }
                if (match) {
                    if (locationid.Count > thisLocationID.Count) {
                        value = GetLocalObjectFromChild(locationid);
                    } else {
                        value = this;
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// Uses the same prefix match as GetLocalObject. On an exact match only a CGate is accepted
        /// and copied in through SetValues, including its ID and location; any other object gives
        /// false.
        /// </summary>
        public virtual bool SetLocalObject(CLocationID locationid, Object obj) {
            bool success = false;
            CLocationID thisLocationID = LocationID;
            if (thisLocationID.Count <= locationid.Count) {
                bool match = true;
                for (ushort i = 0; i < thisLocationID.Count; ++i) {
                    if (!thisLocationID.IDNode[i].Equals(locationid.IDNode[i])) {
                        match = false;
                        break;
                    }
                }
                if (match) {
                    if (locationid.Count > thisLocationID.Count) {
                        success = SetLocalObjectToChild(locationid, obj);
                    } else {
                        if (obj is CGate) {
                            SetValues((CGate)obj);
                            success = true;
                        }
                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Resolves the path first; an unmatched path or an unknown property ID returns null, and a
        /// known ID returns the value boxed in its own type, e.g. GateHold as decimal.
        /// </summary>
        public virtual Object GetValue(CLocationID locationid, uint propertyid) {
            Object value = null;
            Object obj = this.GetLocalObject(locationid);
            if (obj != null) {
                if (obj is CGate) {
                    switch (propertyid) {
                        case 8: value = GateRatio; break;
                        case 9: value = GateMode; break;
                        case 10: value = GateHold; break;
                        case 154: value = ID; break;
                        case 65684: value = OverrideEnable; break;
                    }
                } else {
                    //Operation through child?
                }
            }
            return value;
        }

        /// <summary>
        /// Returns true once the path resolves to a CGate, even when the property ID is unknown or
        /// the setter clamps or drops the value, e.g. GateHold 2.35 is ignored yet reports success.
        /// Convert exceptions, such as OverflowException from Convert.ToByte(300), are not caught
        /// and reach the caller.
        /// </summary>
        public virtual bool SetValue(CLocationID locationid, uint propertyid, Object value) {
            bool success = false;
            Object obj = GetLocalObject(locationid);
            if (obj != null) {
                if (obj is CGate) {
                    switch (propertyid) {
                        case 8: GateRatio = Convert.ToByte(value); break;
                        case 9: GateMode = Convert.ToByte(value); break;
                        case 10: GateHold = Convert.ToDecimal(value); break;
                        case 154: ID = Convert.ToUInt32(value); break;
                        case 65684: OverrideEnable = Convert.ToByte(value); break;
                    }
                    success = true;
                } else {
                    //Operation through child?
                }
            }
            return success;
        }

        /// <summary>
        /// With a step of 1 the remainder test is always zero, so the result depends only on the
        /// 0..50 range; the same holds for the mode, ID and override validators.
        /// </summary>
        protected bool IsValidGateRatio(byte gateratio) {
            bool success = true;
            if ((gateratio < 0) || (gateratio > 50)) {
                success = false;
            } else if (((gateratio - 0) % 1) != 0) {
                if (gateratio != 50) success = false;
            }
            return success;
        }

        protected bool IsValidGateMode(byte gatemode) {
            bool success = true;
            if ((gatemode < 0) || (gatemode > 2)) {
                success = false;
            } else if (((gatemode - 0) % 1) != 0) {
                if (gatemode != 2) success = false;
            }
            return success;
        }

        /// <summary>
        /// Scales by 1000 and rounds to Int64 so the step test works on whole numbers: 0.30 gives
        /// 300, a multiple of 100, and passes; 7.95 gives 7950, remainder 50, and fails. 0.1001
        /// scales to 100.1, rounds to 100, passes, and is then stored unrounded.
        /// </summary>
        protected bool IsValidGateHold(decimal gatehold) {
            bool success = true;
            if ((Convert.ToInt64(gatehold * 1000m) < Convert.ToInt64(0.10m * 1000m)) || (Convert.ToInt64(gatehold * 1000m) > Convert.ToInt64(8.00m * 1000m))) {
                success = false;
            } else if (Convert.ToInt64(gatehold * 1000m) % Convert.ToInt64(0.10m * 1000m) != 0) {
                if (gatehold != 8.00m) success = false;
            }
            return success;
        }

        protected bool IsValidID(uint id) {
            bool success = true;
            if ((id < 0) || (id > 4294967000)) {
                success = false;
            } else if (((id - 0) % 1) != 0) {
                if (id != 4294967000) success = false;
            }
            return success;
        }

        protected bool IsValidOverrideEnable(byte overrideenable) {
            bool success = true;
            if ((overrideenable < 0) || (overrideenable > 2)) {
                success = false;
            } else if (((overrideenable - 0) % 1) != 0) {
                if (overrideenable != 2) success = false;
            }
            return success;
        }

        public bool LocationIDEquals(CLocationID other) {
            bool equal = true;
            equal = _LocationID.Equals(other);
            return equal;
        }

        /// <summary>
        /// Extension points for types holding child objects; in this class any path longer than
        /// this gate's finds nothing and cannot be set.
        /// </summary>
        protected virtual Object GetLocalObjectFromChild(CLocationID locationid) {
            return null;
        }

        protected virtual bool SetLocalObjectToChild(CLocationID locationid, Object obj) {
            return false;
        }

        public virtual event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises only when at least one handler is attached and SetPayloadData has not muted
        /// notifications.
        /// </summary>
        protected virtual void OnPropertyChanged(string name) {
            if ((PropertyChanged != null) && _SendNotification) {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
