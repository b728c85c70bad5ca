/*
 * Models a power-amplifier output stage. It holds three byte settings (polarity, impedance and
 * soft clip) in a packed struct and eight child processing blocks, on top of the COutput base.
 * GetPayloadData flattens the base payload, the three bytes and each child payload into one
 * PowerAmp payload in a fixed order. SetPayloadData reads them back in that same order, so the two
 * methods must change together. SetLocationNodes adds this object's node to a location path and
 * passes the longer path to every child. GetLocalObject and SetLocalObject match a requested path
 * against that prefix, and GetValue and SetValue use this routing to read or write properties by
 * numeric ID.
 */
using System;
using System.ComponentModel; // INotifyPropertyChanged
using System.Runtime.InteropServices;

namespace RmrProtocol {
    /// <summary>
    /// Most overrides below call the base version first, so the COutput data comes ahead of this
    /// class's own data in resets, copies, comparisons, payloads and lookups.
    /// </summary>
    public class CPowerAmp : COutput, IPowerAmp, INotifyPropertyChanged
    {

        #region Private Members
        
        /// <summary>
        /// Holds the three settings in the same order GetPayloadData writes them and SetPayloadData
        /// reads them. Pack=1 keeps the one-byte fields adjacent.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Auto)] 
        private struct SPowerAmp
        {
            public byte Polarity;
            public byte Impedance;
            public byte SoftClipEnable;
        }
        
        private SPowerAmp _PowerAmp = new SPowerAmp ();
        /// <summary>
        /// The eight child blocks are created by field initializers. These run before the base
        /// constructor, so the children already exist when SetDefaultValues reaches them. The
        /// declaration order here matches the order used by serialization, equality, value routing
        /// and location lookup.
        /// </summary>
        private CCompressor _Compressor = new CCompressor();
        private CAdaptiveVolume _AdaptiveVolume = new CAdaptiveVolume();
        private CFeedbackElimination _FeedbackElimination = new CFeedbackElimination();
        private CNoiseGate _NoiseGate = new CNoiseGate();
        private CSoundMask _SoundMask = new CSoundMask();
        private CDelay _Delay = new CDelay();
        private CGraphicEqualizer _GEQ = new CGraphicEqualizer();
        private CLimiter _Limiter = new CLimiter();
        
        #endregion
        
        #region Constructors / Destructor
        
        /// <summary>
        /// The virtual SetDefaultValues resets the base part and the children. A new instance
        /// starts with Polarity 0, Impedance 0 and SoftClipEnable 0, and each child is at its
        /// defaults with ID 1.
        /// </summary>
        public CPowerAmp()
            : base() 
        {
            SetDefaultValues();
        }
        
        /// <summary>
        /// Builds a default instance first, then overwrites it from poweramp through SetValues. A
        /// null argument ends in an exception, because SetValues dereferences it.
        /// </summary>
        public CPowerAmp(CPowerAmp poweramp)
            : this()
        {
            SetValues(poweramp);
        }
        
        ~CPowerAmp()
        {
        }
        
        #endregion
        
        #region Public Properties

        public byte Polarity
        {
            get
            {
                return _PowerAmp.Polarity;
            }
            set
            {
                // Values outside 0..2 are dropped silently. The field keeps its old value and no
                // change notification is raised.
                if ( IsValidPolarity(value) )
				{
                    // The value 2 is a command, not a state: it flips the stored value. A stored 0
                    // becomes 1, and any nonzero value becomes 0, so this line only ever stores 0
                    // or 1.
                    _PowerAmp.Polarity = (value == 2) ? (byte)(_PowerAmp.Polarity == 0 ? 1 : 0) : value;
                    // Raised for both a direct set and a toggle, even when the new value equals
                    // the old one.
                    OnPropertyChanged("Polarity");
                }
            }
        }

        public byte Impedance
        {
            get
            {
                return _PowerAmp.Impedance;
            }
            set
            {
                // Only 0 and 1 pass the range check. Impedance has no toggle, so 2 or more is
                // ignored without notification.
                if ( IsValidImpedance(value) )
				{
                    _PowerAmp.Impedance = value;
                    OnPropertyChanged("Impedance");
                }
            }
        }

        public byte SoftClipEnable
        {
            get
            {
                return _PowerAmp.SoftClipEnable;
            }
            set
            {
                if ( IsValidSoftClipEnable(value) )
				{
                    // Same toggle rule as Polarity, done by stepping. A stored 0 is incremented to
                    // 1, and a nonzero value is decremented. Because this setter never stores 2,
                    // the decrement always takes 1 to 0.
                    if(value == 2)
                    {
                        if(_PowerAmp.SoftClipEnable == 0)
                        {
                            _PowerAmp.SoftClipEnable++;
                        }
                        else
                        {
                            _PowerAmp.SoftClipEnable--;
                        }
                    }
                    else
                    {
                        _PowerAmp.SoftClipEnable = value;
                    }
                    OnPropertyChanged("SoftClipEnable");
                }
            }
        }

        /// <summary>
        /// The child setters replace a block with no validation and no notification. A null block
        /// makes SetDefaultValues and Equals throw later, and makes GetPayloadData return false
        /// from its catch.
        /// </summary>
        public CCompressor Compressor
        {
            get
            {
                return _Compressor;
            }
            set
            {
                _Compressor = value;
            }
        }

        public CAdaptiveVolume AdaptiveVolume
        {
            get
            {
                return _AdaptiveVolume;
            }
            set
            {
                _AdaptiveVolume = value;
            }
        }

        public CFeedbackElimination FeedbackElimination
        {
            get
            {
                return _FeedbackElimination;
            }
            set
            {
                _FeedbackElimination = value;
            }
        }

        public CNoiseGate NoiseGate
        {
            get
            {
                return _NoiseGate;
            }
            set
            {
                _NoiseGate = value;
            }
        }

        public CSoundMask SoundMask
        {
            get
            {
                return _SoundMask;
            }
            set
            {
                _SoundMask = value;
            }
        }

        public CDelay Delay
        {
            get
            {
                return _Delay;
            }
            set
            {
                _Delay = value;
            }
        }

        public CGraphicEqualizer GEQ
        {
            get
            {
                return _GEQ;
            }
            set
            {
                _GEQ = value;
            }
        }

        public CLimiter Limiter
        {
            get
            {
                return _Limiter;
            }
            set
            {
                _Limiter = value;
            }
        }
        
        #endregion
        
        #region Public Attributes
        
        #region Polarity
        
        /// <summary>
        /// IsValidPolarity reads these limits: 0..2 in steps of 1. The value 2 is the toggle
        /// command, which the setter accepts but never stores.
        /// </summary>
        static public byte Polarity_Max{get{return 2;}}
        static public byte Polarity_Min{get{return 0;}}
        static public byte Polarity_Default{get{return 0;}}
        static public byte Polarity_Increment{get{return 1;}}
        static public byte Polarity_Precision{get{return 1;}} // Per Digit
        static public bool Polarity_ReadOnly{get{return false;}}
        static public uint Polarity_ArrayCount{get{return 0;}}
        static public string Polarity_Description{get{return "Polarity changes the audio signal polarity. 0 = normal, 1 = reverse, 2 = toggle (used in commands only).";}}
        /// <summary>
        /// GetValue and SetValue repeat 95, 96 and 65624 as literal case labels. Each PropertyID
        /// must be changed together with its case label.
        /// </summary>
        static public uint Polarity_PropertyID{get{return 95;}}
        
        #endregion
        #region Impedance
        
        /// <summary>
        /// Impedance has a maximum of 1, so unlike the other two settings it has no toggle value.
        /// </summary>
        static public byte Impedance_Max{get{return 1;}}
        static public byte Impedance_Min{get{return 0;}}
        static public byte Impedance_Default{get{return 0;}}
        static public byte Impedance_Increment{get{return 1;}}
        static public byte Impedance_Precision{get{return 1;}} // Per Digit
        static public bool Impedance_ReadOnly{get{return false;}}
        static public uint Impedance_ArrayCount{get{return 0;}}
        static public string Impedance_Description{get{return "Impedance sets the output impedance. 0 = 8 ohms, 1 = 70/100 volts.";}}
        static public uint Impedance_PropertyID{get{return 96;}}
        
        #endregion
        #region SoftClipEnable
        
        /// <summary>
        /// Same shape as Polarity. SoftClipEnable accepts 0..2, and 2 toggles the stored value
        /// instead of being kept.
        /// </summary>
        static public byte SoftClipEnable_Max{get{return 2;}}
        static public byte SoftClipEnable_Min{get{return 0;}}
        static public byte SoftClipEnable_Default{get{return 0;}}
        static public byte SoftClipEnable_Increment{get{return 1;}}
        static public byte SoftClipEnable_Precision{get{return 1;}} // Per Digit
        static public bool SoftClipEnable_ReadOnly{get{return false;}}
        static public uint SoftClipEnable_ArrayCount{get{return 0;}}
        static public string SoftClipEnable_Description{get{return "SoftClipEnable will turn on or off soft clipping. 0 = off, 1 = on, 2 = toggle (used in commands only).";}}
        static public uint SoftClipEnable_PropertyID{get{return 65624;}}
        
        #endregion
        
        #endregion

        #region Public Methods
        
        /// <summary>
        /// The three settings go through their setters, so each default must be a valid non-toggle
        /// value. A default of 2 would flip the current value instead of setting it.
        /// </summary>
        public override void SetDefaultValues()
        {
            // Parent
            base.SetDefaultValues();

            // This Object
            Polarity = CPowerAmp.Polarity_Default;
            Impedance = CPowerAmp.Impedance_Default;
            SoftClipEnable = CPowerAmp.SoftClipEnable_Default;
            // Each child is reset first and then gets ID 1. Because the ID is assigned after
            // SetDefaultValues, whatever the reset leaves in ID is replaced.
            Compressor.SetDefaultValues();
            Compressor.ID = 1;
            AdaptiveVolume.SetDefaultValues();
            AdaptiveVolume.ID = 1;
            FeedbackElimination.SetDefaultValues();
            FeedbackElimination.ID = 1;
            NoiseGate.SetDefaultValues();
            NoiseGate.ID = 1;
            SoundMask.SetDefaultValues();
            SoundMask.ID = 1;
            Delay.SetDefaultValues();
            Delay.ID = 1;
            GEQ.SetDefaultValues();
            GEQ.ID = 1;
            Limiter.SetDefaultValues();
            Limiter.ID = 1;
            
        }
        
        /// <summary>
        /// Copies the base data first, then the three settings through their setters. The setters
        /// never store 2, so the source values of 0 or 1 copy across unchanged.
        /// </summary>
        public void SetValues(CPowerAmp poweramp)
        {
            // Parent
            base.SetValues(poweramp);

			// This Object
            Polarity = poweramp.Polarity;
            Impedance = poweramp.Impedance;
            SoftClipEnable = poweramp.SoftClipEnable;
            // The child blocks are taken from poweramp's properties as they are. No child-level
            // SetValues call is made.
            Compressor = poweramp.Compressor;
            AdaptiveVolume = poweramp.AdaptiveVolume;
            FeedbackElimination = poweramp.FeedbackElimination;
            NoiseGate = poweramp.NoiseGate;
            SoundMask = poweramp.SoundMask;
            Delay = poweramp.Delay;
            GEQ = poweramp.GEQ;
            Limiter = poweramp.Limiter;

        }
        
        public override bool Equals(object other)
        {
            // The type test comes first, so the casts that follow cannot fail. The && chain then
            // stops at the first difference: base data, the three bytes, then each child in
            // declaration order.
            return other is CPowerAmp &&
                // Parent
                base.Equals(other) &&
                // This Object
                _PowerAmp.Polarity == ((CPowerAmp)other)._PowerAmp.Polarity &&
                _PowerAmp.Impedance == ((CPowerAmp)other)._PowerAmp.Impedance &&
                _PowerAmp.SoftClipEnable == ((CPowerAmp)other)._PowerAmp.SoftClipEnable &&
                _Compressor.Equals(((CPowerAmp)other)._Compressor) &&
                _AdaptiveVolume.Equals(((CPowerAmp)other)._AdaptiveVolume) &&
                _FeedbackElimination.Equals(((CPowerAmp)other)._FeedbackElimination) &&
                _NoiseGate.Equals(((CPowerAmp)other)._NoiseGate) &&
                _SoundMask.Equals(((CPowerAmp)other)._SoundMask) &&
                _Delay.Equals(((CPowerAmp)other)._Delay) &&
                _GEQ.Equals(((CPowerAmp)other)._GEQ) &&
                _Limiter.Equals(((CPowerAmp)other)._Limiter);
        }
        
        public override int GetHashCode()
        {
            // Hashes only the base data. Objects that differ only in their PowerAmp settings or
            // children get the same hash code.
            return base.GetHashCode();
        }

        public override bool IsValid()
        {
            // Checks the stored bytes against the same rules the setters use. The base validity is
            // checked first and short-circuits the rest.
            return base.IsValid() && 
                IsValidPolarity(_PowerAmp.Polarity) && 
                IsValidImpedance(_PowerAmp.Impedance) && 
                IsValidSoftClipEnable(_PowerAmp.SoftClipEnable);
        }
        
        public override bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool ret = true;
            
            // Runs before the try so the out parameter already holds a PowerAmp-typed payload. It
            // stays that way even when a later step throws and the method returns false.
            C1Packet.InitPayload(out payload, (byte)Constants.EPayloadType.PowerAmp, 1);
            
            try
            {
                C1Packet.SPayload payload_poweramp;
                
                // The base data is built as its own sub-payload and is later embedded whole, ahead
                // of this class's bytes.
                base.GetPayloadData(out payload_poweramp);
                
                C1Packet.SPayload payload_compressor;
                _Compressor.GetPayloadData(out payload_compressor);
                
                C1Packet.SPayload payload_adaptivevolume;
                _AdaptiveVolume.GetPayloadData(out payload_adaptivevolume);
                
                C1Packet.SPayload payload_feedbackelimination;
                _FeedbackElimination.GetPayloadData(out payload_feedbackelimination);
                
                C1Packet.SPayload payload_noisegate;
                _NoiseGate.GetPayloadData(out payload_noisegate);
                
                C1Packet.SPayload payload_soundmask;
                _SoundMask.GetPayloadData(out payload_soundmask);
                
                C1Packet.SPayload payload_delay;
                _Delay.GetPayloadData(out payload_delay);
                
                C1Packet.SPayload payload_geq;
                _GEQ.GetPayloadData(out payload_geq);
                
                C1Packet.SPayload payload_limiter;
                _Limiter.GetPayloadData(out payload_limiter);
                
                uint payload_bytes_index = 0;
                // The total size is the base length, plus 3 raw bytes, plus each child length. For
                // example, a 20-byte base and eight 10-byte children give 20 + 3 + 80 = 103 bytes.
                // Polarity then sits at index 20, Impedance at 21, SoftClipEnable at 22, and the
                // compressor starts at 23.
                uint payload_size = payload_poweramp.Header.PayloadLength + sizeof(byte) + sizeof(byte) + sizeof(byte) + payload_compressor.Header.PayloadLength + payload_adaptivevolume.Header.PayloadLength + payload_feedbackelimination.Header.PayloadLength + payload_noisegate.Header.PayloadLength + payload_soundmask.Header.PayloadLength + payload_delay.Header.PayloadLength + payload_geq.Header.PayloadLength + payload_limiter.Header.PayloadLength;
                
                payload.Payload = new byte[payload_size];
                // Each sub-payload is copied in as PayloadToByteArray produces it, and the index
                // then moves on by its header's PayloadLength. The layout relies on that byte form
                // being exactly PayloadLength long. Otherwise the next block overlaps it or leaves
                // a gap, or CopyTo runs past the end and throws.
                C1Packet.PayloadToByteArray(payload_poweramp).CopyTo(payload.Payload, payload_bytes_index);
                payload_bytes_index += payload_poweramp.Header.PayloadLength;
                // The three settings are written as single raw bytes in struct order, between the
                // base block and the first child.
                payload.Payload[payload_bytes_index++] = this._PowerAmp.Polarity;
                payload.Payload[payload_bytes_index++] = this._PowerAmp.Impedance;
                payload.Payload[payload_bytes_index++] = this._PowerAmp.SoftClipEnable;
                C1Packet.PayloadToByteArray(payload_compressor).CopyTo(payload.Payload, payload_bytes_index);
                payload_bytes_index += payload_compressor.Header.PayloadLength;
                C1Packet.PayloadToByteArray(payload_adaptivevolume).CopyTo(payload.Payload, payload_bytes_index);
                payload_bytes_index += payload_adaptivevolume.Header.PayloadLength;
                C1Packet.PayloadToByteArray(payload_feedbackelimination).CopyTo(payload.Payload, payload_bytes_index);
                payload_bytes_index += payload_feedbackelimination.Header.PayloadLength;
                C1Packet.PayloadToByteArray(payload_noisegate).CopyTo(payload.Payload, payload_bytes_index);
                payload_bytes_index += payload_noisegate.Header.PayloadLength;
                C1Packet.PayloadToByteArray(payload_soundmask).CopyTo(payload.Payload, payload_bytes_index);
                payload_bytes_index += payload_soundmask.Header.PayloadLength;
                C1Packet.PayloadToByteArray(payload_delay).CopyTo(payload.Payload, payload_bytes_index);
                payload_bytes_index += payload_delay.Header.PayloadLength;
                C1Packet.PayloadToByteArray(payload_geq).CopyTo(payload.Payload, payload_bytes_index);
                payload_bytes_index += payload_geq.Header.PayloadLength;
                C1Packet.PayloadToByteArray(payload_limiter).CopyTo(payload.Payload, payload_bytes_index);
                payload_bytes_index += payload_limiter.Header.PayloadLength;
                
                // Fills the outer header's length from the finished Payload array. This must run
                // after every block has been copied in.
                C1Packet.CalculatePayloadLength(ref payload);
                
            }
            catch
            {
                // Any exception, such as a CopyTo overrun or a child call that throws, becomes a
                // false return. The payload then holds whatever was written before the failure.
                ret = false;
            }

            return ret;
        }
        
        public override bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool ret = true;
            
            // Only a PowerAmp-typed payload is read. Any other type returns false and changes
            // nothing.
            if(payload.Header.PayloadType == (byte)Constants.EPayloadType.PowerAmp)
            {
                try
                {
                    uint payload_bytes_index = 0;
                    // ByteArrayToPayload decodes one embedded sub-payload at the index, and the
                    // ref index continues from there. Each later read picks up where the previous
                    // one ended, matching the write order in GetPayloadData.
                    C1Packet.SPayload payload_poweramp = C1Packet.ByteArrayToPayload(payload.Payload, ref payload_bytes_index);
                    base.SetPayloadData(payload_poweramp, isCopy);
                    // The bytes are applied through the setters. An out-of-range byte is ignored,
                    // and a byte of 2 toggles the current value instead of being stored.
                    this.Polarity = (payload.Payload[payload_bytes_index++]);
                    this.Impedance = (payload.Payload[payload_bytes_index++]);
                    this.SoftClipEnable = (payload.Payload[payload_bytes_index++]);
                    
                    // The children are decoded in the same fixed order they were written:
                    // compressor, adaptive volume, feedback elimination, noise gate, sound mask,
                    // delay, GEQ, limiter.
                    C1Packet.SPayload payload_compressor = C1Packet.ByteArrayToPayload(payload.Payload, ref payload_bytes_index);
                    _Compressor.SetPayloadData(payload_compressor, isCopy);
                    
                    C1Packet.SPayload payload_adaptivevolume = C1Packet.ByteArrayToPayload(payload.Payload, ref payload_bytes_index);
                    _AdaptiveVolume.SetPayloadData(payload_adaptivevolume, isCopy);
                    
                    C1Packet.SPayload payload_feedbackelimination = C1Packet.ByteArrayToPayload(payload.Payload, ref payload_bytes_index);
                    _FeedbackElimination.SetPayloadData(payload_feedbackelimination, isCopy);
                    
                    C1Packet.SPayload payload_noisegate = C1Packet.ByteArrayToPayload(payload.Payload, ref payload_bytes_index);
                    _NoiseGate.SetPayloadData(payload_noisegate, isCopy);
                    
                    C1Packet.SPayload payload_soundmask = C1Packet.ByteArrayToPayload(payload.Payload, ref payload_bytes_index);
                    _SoundMask.SetPayloadData(payload_soundmask, isCopy);
                    
                    C1Packet.SPayload payload_delay = C1Packet.ByteArrayToPayload(payload.Payload, ref payload_bytes_index);
                    _Delay.SetPayloadData(payload_delay, isCopy);
                    
                    C1Packet.SPayload payload_geq = C1Packet.ByteArrayToPayload(payload.Payload, ref payload_bytes_index);
                    _GEQ.SetPayloadData(payload_geq, isCopy);
                    
                    C1Packet.SPayload payload_limiter = C1Packet.ByteArrayToPayload(payload.Payload, ref payload_bytes_index);
                    _Limiter.SetPayloadData(payload_limiter, isCopy);
                }
                catch
                {
                    // A short or malformed array throws partway through and returns false. Values
                    // already applied before the failure stay in place.
                    ret = false;
                }
            }
            else
            {
                ret = false;
            }
            
            return ret;
        }
        
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // When addNode is false, the nodes argument is not read. The existing LocationID path
            // is passed on as it is.
            if(addNode)
            {
                // This object's own node is built from its ID and the PowerAmp object type.
                CIDNode node = new CIDNode();
                node.ObjectID = ID;
                node.Type = (ushort)Constants.EObjects.PowerAmp;
                
                // Builds a new array one longer than the caller's path and appends this node at
                // the end. For example, a 2-node path becomes 3 nodes with this object at index 2,
                // and each child then extends it to 4.
                CIDNode[] newnodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    newnodes[i] = nodes[i];
                }
                newnodes[newnodes.Length-1] = node;
                
                 LocationID.VersionNumber = 1;
                 // The count is stored as a byte, so paths are expected to stay within 255 nodes.
                 LocationID.Count = (byte)newnodes.Length;
                 LocationID.IDNode = newnodes;
                 C1Packet.SPayload idnodeloc;
                 LocationID.GetPayloadData(out idnodeloc);
                 // TotalSize comes from serializing the finished path and taking its payload
                 // length. This keeps it in step with Count and IDNode.
                 LocationID.TotalSize = idnodeloc.Header.PayloadLength;
            }
            
            // The base receives the finished path with addNode false, so it uses this path without
            // extending it.
            base.SetLocationNodes(LocationID.IDNode, false);
            
            // Each child gets this object's full path with addNode true and appends its own node.
            // The children therefore sit one level below this object.
            _Compressor.SetLocationNodes(LocationID.IDNode, true);
            _AdaptiveVolume.SetLocationNodes(LocationID.IDNode, true);
            _FeedbackElimination.SetLocationNodes(LocationID.IDNode, true);
            _NoiseGate.SetLocationNodes(LocationID.IDNode, true);
            _SoundMask.SetLocationNodes(LocationID.IDNode, true);
            _Delay.SetLocationNodes(LocationID.IDNode, true);
            _GEQ.SetLocationNodes(LocationID.IDNode, true);
            _Limiter.SetLocationNodes(LocationID.IDNode, true);
        }
        
        public override object GetLocalObject(CLocationID locationid)
        {
            object obj = null;
            CLocationID temploc;
            
            temploc = this.LocationID;
            
            // A match requires this object's path to be a prefix of the request. For example, with
            // an own path of [A,B], the request [A,B] returns this, [A,B,C] is searched among the
            // children, and [A] returns null.
            if(temploc.Count <= locationid.Count)
            {
                bool match = true;
                for(ushort i = 0; i < temploc.Count; i++)
                {
                    if(!temploc.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        match = false;
                        break;
                    }
                }
                
                if (match)
                {
                    if(locationid.Count > temploc.Count)
                    {
                        // A longer request means the target lies below this object, so the search
                        // moves to the base and the children.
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
        
        public override bool SetLocalObject(CLocationID locationid, object obj)
        {
            bool ret = false;
            CLocationID temploc;
            
            temploc = this.LocationID;
            
            // Uses the same prefix match as GetLocalObject. An exact match updates this object,
            // and a longer request is passed down to the children.
            if(temploc.Count <= locationid.Count)
            {
                bool match = true;
                for(ushort i = 0; i < temploc.Count; i++)
                {
                    if(!temploc.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        match = false;
                        break;
                    }
                }
                
                if (match)
                {
                    if(locationid.Count > temploc.Count)
                    {
                        ret = SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        // An exact-path match with any other object type returns false and changes
                        // nothing.
                        if(obj is CPowerAmp)
                        {
                            this.SetValues((CPowerAmp)obj);
                            ret = true;
                        }
                    }
                }
            }
            
            return ret;
        }
        
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object obj = null;
            object localobj = GetLocalObject(locationid);
            
            // A location that matches nothing here returns null for any property ID.
            if(localobj != null)
            {
                if(localobj is CPowerAmp)
                {
                    // For this object, the three known IDs are read directly. Any other ID falls
                    // through to the COutput properties.
                    switch(propertyid)
                    {
                        case 95:
                            obj = Polarity;
                            break;
                        case 96:
                            obj = Impedance;
                            break;
                        case 65624:
                            obj = SoftClipEnable;
                            break;
                        default: // base
                            obj = base.GetValue(locationid, propertyid);
                            break;
                    }
                }
                else
                {
                    // A matched child receives the full location and property ID and resolves the
                    // property itself.
                    if(localobj is CCompressor)
                    {
                        obj = ((CCompressor)localobj).GetValue(locationid, propertyid);
                    }
                    
                    if(localobj is CAdaptiveVolume)
                    {
                        obj = ((CAdaptiveVolume)localobj).GetValue(locationid, propertyid);
                    }
                    
                    if(localobj is CFeedbackElimination)
                    {
                        obj = ((CFeedbackElimination)localobj).GetValue(locationid, propertyid);
                    }
                    
                    if(localobj is CNoiseGate)
                    {
                        obj = ((CNoiseGate)localobj).GetValue(locationid, propertyid);
                    }
                    
                    if(localobj is CSoundMask)
                    {
                        obj = ((CSoundMask)localobj).GetValue(locationid, propertyid);
                    }
                    
                    if(localobj is CDelay)
                    {
                        obj = ((CDelay)localobj).GetValue(locationid, propertyid);
                    }
                    
                    if(localobj is CGraphicEqualizer)
                    {
                        obj = ((CGraphicEqualizer)localobj).GetValue(locationid, propertyid);
                    }
                    
                    if(localobj is CLimiter)
                    {
                        obj = ((CLimiter)localobj).GetValue(locationid, propertyid);
                    }
                }
            }
            
            return obj;
        }
        
        public override bool SetValue(CLocationID  locationid, uint propertyid, object value)
        {
            bool ret = false;
            object localobj = GetLocalObject(locationid);
            
            // A location that matches nothing here returns false.
            if(localobj != null)
            {
                if(localobj is CPowerAmp)
                {
                    switch(propertyid)
                    {
                        case 95:
                            // Convert.ToByte throws for values that are not convertible or lie
                            // outside 0..255, and nothing here catches it. An in-range byte then
                            // goes through the setter's validation and toggle rule.
                            Polarity = System.Convert.ToByte(value);
                            break;
                        case 96:
                            Impedance = System.Convert.ToByte(value);
                            break;
                        case 65624:
                            SoftClipEnable = System.Convert.ToByte(value);
                            break;
                        default: // base
                            ret = base.SetValue(locationid, propertyid, value);
                            break;
                    }
                    ret = true;
                }
                else
                {
                    // The child type decides which block resolves the request; each child receives
                    // the full location and property ID.
                    if(localobj is CCompressor)
                    {
                        ret = ((CCompressor)localobj).SetValue(locationid, propertyid, value);
                    }
                    
                    else if(localobj is CAdaptiveVolume)
                    {
                        ret = ((CAdaptiveVolume)localobj).SetValue(locationid, propertyid, value);
                    }
                    
                    else if(localobj is CFeedbackElimination)
                    {
                        ret = ((CFeedbackElimination)localobj).SetValue(locationid, propertyid, value);
                    }
                    
                    else if(localobj is CNoiseGate)
                    {
                        ret = ((CNoiseGate)localobj).SetValue(locationid, propertyid, value);
                    }
                    
                    else if(localobj is CSoundMask)
                    {
                        ret = ((CSoundMask)localobj).SetValue(locationid, propertyid, value);
                    }
                    
                    else if(localobj is CDelay)
                    {
                        ret = ((CDelay)localobj).SetValue(locationid, propertyid, value);
                    }
                    
                    else if(localobj is CGraphicEqualizer)
                    {
                        ret = ((CGraphicEqualizer)localobj).SetValue(locationid, propertyid, value);
                    }
                    
                    else if(localobj is CLimiter)
                    {
                        ret = ((CLimiter)localobj).SetValue(locationid, propertyid, value);
                    }
                    else
                    {
                        ret = base.SetValue(locationid, propertyid, value);
                    }
                }
            }
            
            return ret;
        }

        #endregion
        
        #region Private Methods
        
        protected bool IsValidPolarity(byte polarity)
        {
            bool ret = true;
            
            // The range check comes first. Because Increment is 1, any remainder is 0, so only the
            // range decides. For example, 3 is rejected and 0, 1 and 2 pass. The exception for 2
            // would matter only if ReadOnly were true and the step were larger.
            if((polarity < CPowerAmp.Polarity_Min) ||
               (polarity > CPowerAmp.Polarity_Max))
            {
                ret = false;
            }
            else if(((polarity-CPowerAmp.Polarity_Min)%CPowerAmp.Polarity_Increment != 0) &&
                    !((polarity==2)&&CPowerAmp.Polarity_ReadOnly))
            {
                ret = false;
            }
            
            return ret;
        }
        
        protected bool IsValidImpedance(byte impedance)
        {
            bool ret = true;
            
            // Same pattern as IsValidPolarity, with range 0..1. Any value of 2 or more is rejected
            // by the range check alone.
            if((impedance < CPowerAmp.Impedance_Min) ||
               (impedance > CPowerAmp.Impedance_Max))
            {
                ret = false;
            }
            else if(((impedance-CPowerAmp.Impedance_Min)%CPowerAmp.Impedance_Increment != 0) &&
                    !((impedance==2)&&CPowerAmp.Impedance_ReadOnly))
            {
                ret = false;
            }
            
            return ret;
        }
        
        protected bool IsValidSoftClipEnable(byte softclipenable)
        {
            bool ret = true;
            
            // Same pattern as IsValidPolarity, with range 0..2. The toggle value 2 passes
            // validation so the setter can act on it.
            if((softclipenable < CPowerAmp.SoftClipEnable_Min) ||
               (softclipenable > CPowerAmp.SoftClipEnable_Max))
            {
                ret = false;
            }
            else if(((softclipenable-CPowerAmp.SoftClipEnable_Min)%CPowerAmp.SoftClipEnable_Increment != 0) &&
                    !((softclipenable==2)&&CPowerAmp.SoftClipEnable_ReadOnly))
            {
                ret = false;
            }
            
            return ret;
        }
        
        public bool CompressorEquals(CCompressor other)
        {
            bool ret = true;
            
            // Compares this object's compressor with another block using that child's own Equals.
            // The helpers below do the same for each remaining child.
            ret = _Compressor.Equals(other);
            
            return ret;
        }
        
        public bool AdaptiveVolumeEquals(CAdaptiveVolume other)
        {
            bool ret = true;
            
            ret = _AdaptiveVolume.Equals(other);
            
            return ret;
        }
        
        public bool FeedbackEliminationEquals(CFeedbackElimination other)
        {
            bool ret = true;
            
            ret = _FeedbackElimination.Equals(other);
            
            return ret;
        }
        
        public bool NoiseGateEquals(CNoiseGate other)
        {
            bool ret = true;
            
            ret = _NoiseGate.Equals(other);
            
            return ret;
        }
        
        public bool SoundMaskEquals(CSoundMask other)
        {
            bool ret = true;
            
            ret = _SoundMask.Equals(other);
            
            return ret;
        }
        
        public bool DelayEquals(CDelay other)
        {
            bool ret = true;
            
            ret = _Delay.Equals(other);
            
            return ret;
        }
        
        public bool GEQEquals(CGraphicEqualizer other)
        {
            bool ret = true;
            
            ret = _GEQ.Equals(other);
            
            return ret;
        }
        
        public bool LimiterEquals(CLimiter other)
        {
            bool ret = true;
            
            ret = _Limiter.Equals(other);
            
            return ret;
        }
        
        protected object GetLocalObjectFromChild(CLocationID locationid)
        {
            // First check the parent
            object obj = null;
            // The base gets the first chance to resolve the deeper path. Then each child tries in
            // declaration order, and the first non-null result is returned.
            obj = base.GetLocalObjectFromChild(locationid);
            
            // Then check myself
            if(obj == null)
            {
                // Each child does its own prefix match against its longer path. Only the child
                // whose node matches the next step of the request returns an object.
                obj = _Compressor.GetLocalObject(locationid);
            }
            
            if(obj == null)
            {
                obj = _AdaptiveVolume.GetLocalObject(locationid);
            }
            
            if(obj == null)
            {
                obj = _FeedbackElimination.GetLocalObject(locationid);
            }
            
            if(obj == null)
            {
                obj = _NoiseGate.GetLocalObject(locationid);
            }
            
            if(obj == null)
            {
                obj = _SoundMask.GetLocalObject(locationid);
            }
            
            if(obj == null)
            {
                obj = _Delay.GetLocalObject(locationid);
            }
            
            if(obj == null)
            {
                obj = _GEQ.GetLocalObject(locationid);
            }
            
            if(obj == null)
            {
                obj = _Limiter.GetLocalObject(locationid);
            }
            
            return obj;
        }
        
        protected bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            bool ret = false;
            
            // First check the parent
            ret = base.SetLocalObjectToChild(locationid, obj);
            
            // Then check myself
            if(!ret)
            {
                // A child returns false when the path does not pass through it, which lets the
                // search move on to the next child.
                ret = _Compressor.SetLocalObject(locationid, obj);
            }
            
            if(!ret)
            {
                ret = _AdaptiveVolume.SetLocalObject(locationid, obj);
            }
            
            if(!ret)
            {
                ret = _FeedbackElimination.SetLocalObject(locationid, obj);
            }
            
            if(!ret)
            {
                ret = _NoiseGate.SetLocalObject(locationid, obj);
            }
            
            if(!ret)
            {
                ret = _SoundMask.SetLocalObject(locationid, obj);
            }
            
            if(!ret)
            {
                ret = _Delay.SetLocalObject(locationid, obj);
            }
            
            if(!ret)
            {
                ret = _GEQ.SetLocalObject(locationid, obj);
            }
            
            if(!ret)
            {
                ret = _Limiter.SetLocalObject(locationid, obj);
            }
            
            return ret;
        }
        
        #endregion
    }
}
