/*
 * Holds one compressor's settings, checks each setter against the range and step constants
 * declared in the class, and raises PropertyChanged only for accepted values. GetPayloadData
 * writes the fields into a byte payload, followed by the nested delay and location-ID payloads.
 * SetPayloadData reads them back in the same order. SetLocationNodes adds this object's node to a
 * parent path and passes the result to the owned CDelay. GetValue and SetValue then route a
 * location path and numeric property ID either to this object or down to that delay.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace RmrProtocol
{
    /// <summary>
    /// A compressor node that keeps its eight scalar settings in a packed struct and owns one
    /// CDelay child and one CLocationID path; rejected property writes are silently ignored, so
    /// callers cannot tell a rejected value from an accepted one except by reading it back.
    /// </summary>
    public class CCompressor : INotifyPropertyChanged, ICompressor
    {
        /// <summary>
        /// Pack = 1 lays the fields out byte-adjacent in declaration order, matching the order
        /// GetPayloadData writes them; the class itself copies them field by field with
        /// BitConverter rather than marshalling the struct.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        private struct SCompressor
        {
            public ushort Attack;
            public byte CompressorRatio;
            public ushort Release;
            public UInt32 ID;
            public byte Enable;
            public float Gain;
            public float Threshold;
            public byte GateRatio;
        }

        #region Private Variables
        /// <summary>
        /// Backing store for every scalar property; the setters write here only after validation
        /// succeeds.
        /// </summary>
        private SCompressor _Compressor = new SCompressor();
        /// <summary>
        /// Child delay object; it is serialized after the scalar fields and receives paths one
        /// level below this compressor.
        /// </summary>
        private CDelay _DelayObject = new CDelay();
        /// <summary>
        /// Path of ID nodes that addresses this compressor; GetLocalObject and SetLocalObject
        /// compare it as a prefix against requested paths.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();
        #endregion

        #region Constructors / Destructor
        public CCompressor()
        {
            SetDefaultValues();
        }

        /// <summary>
        /// Copy constructor: chains to the default constructor so every field starts at its
        /// default, then copies the source through SetValues; a null source throws when its first
        /// property is read.
        /// </summary>
        public CCompressor(CCompressor compressor)
            : this()
        {
            SetValues(compressor);
        }

        ~CCompressor()
        {
        }
        #endregion

        #region Public Members
        #region Properties
        public ushort Attack
        {
            get
            {
                return ( _Compressor.Attack );
            }
            set
            {
                // Out-of-range or off-step values leave the field unchanged and raise no event;
                // IsValidAttack allows 100..10000 in steps of 10, so 150 is stored and 155 is
                // dropped.
                if (IsValidAttack(value) == true)
                {
                    _Compressor.Attack = value; 
                    OnPropertyChanged("Attack");
                }
            }
        }
        public byte CompressorRatio
        {
            get
            {
                return ( _Compressor.CompressorRatio );
            }
            set
            {
                if (IsValidCompressorRatio(value) == true)
                {
                    _Compressor.CompressorRatio = value; 
                    OnPropertyChanged("CompressorRatio");
                }
            }
        }
        public ushort Release
        {
            get
            {
                return ( _Compressor.Release );
            }
            set
            {
                if (IsValidRelease(value) == true)
                {
                    _Compressor.Release = value; 
                    OnPropertyChanged("Release");
                }
            }
        }
        public uint ID
        {
            get
            {
                return ( _Compressor.ID );
            }
            set
            {
                if (IsValidID(value) == true)
                {
                    _Compressor.ID = value; 
                    OnPropertyChanged("ID");
                }
            }
        }
        /// <summary>
        /// Stored values are 0 and 1; writing 2 does not store 2 but flips the current state, e.g.
        /// 0 becomes 1 and 1 becomes 0.
        /// </summary>
        public byte Enable
        {
            get
            {
                return ( _Compressor.Enable );
            }
            set
            {
                if (IsValidEnable(value) == true)
                {
                    // Toggle request: because 2 is never stored by this setter, the current value
                    // is 0 or 1, so incrementing or decrementing always lands on the other state.
                    if (value == 2)
                    {
                        if (_Compressor.Enable == 0x00)
                        {
                            _Compressor.Enable++;
                        }
                        else
                        {
                            _Compressor.Enable--;
                        }
                    }
                    else
                    {
                        _Compressor.Enable = value; 
                    }
                    // The event fires for both a toggle and a direct write, even when the written
                    // value equals the old one.
                    OnPropertyChanged("Enable");
                }
            }
        }
        public float Gain
        {
            get
            {
                return ( _Compressor.Gain );
            }
            set
            {
                // Accepts 0.0..20.0 in steps of 0.5 after scaling by 1000, so 1.5 passes and 1.25
                // is dropped.
                if (IsValidGain(value) == true)
                {
                    _Compressor.Gain = value; 
                    OnPropertyChanged("Gain");
                }
            }
        }
        public float Threshold
        {
            get
            {
                return ( _Compressor.Threshold );
            }
            set
            {
                // Accepts -30.0..20.0 in steps of 0.5; see IsValidThreshold for the scaled check.
                if (IsValidThreshold(value) == true)
                {
                    _Compressor.Threshold = value; 
                    OnPropertyChanged("Threshold");
                }
            }
        }
        public byte GateRatio
        {
            get
            {
                return ( _Compressor.GateRatio );
            }
            set
            {
                if (IsValidGateRatio(value) == true)
                {
                    _Compressor.GateRatio = value; 
                    OnPropertyChanged("GateRatio");
                }
            }
        }
        /// <summary>
        /// Replaces the child reference directly, with no validation and no PropertyChanged event.
        /// </summary>
        public CDelay DelayObject { get { return (_DelayObject); } set { _DelayObject=value; } }
        /// <summary>
        /// Replaces the path reference directly; GetLocalObject and SetLocationNodes use whatever
        /// object is assigned here.
        /// </summary>
        public CLocationID LocationID { get { return (_LocationID); } set { _LocationID=value; } }
        #endregion
        #region Property Constants
        /// <summary>
        /// Per-property limits read by the IsValid methods: Min and Max bound the value, Increment
        /// sets the step counted from Min, and Default is applied by SetDefaultValues.
        /// </summary>
        public static ushort Attack_Max       { get { return(10000); } }
        public static ushort Attack_Min       { get { return(100); } }
        public static ushort Attack_Default   { get { return(100); } }
        public static ushort Attack_Increment { get { return(10); } }
        public static byte Attack_Precision { get { return(1); } }
        public static bool Attack_ReadOnly { get { return(false); } }
        public static uint Attack_ArrayCount { get { return(0); } }
        public static string Attack_Description { get { return(@"Attack will set the speed that the audio processing will happen."); } }
        /// <summary>
        /// The PropertyID values are the numeric keys matched by the switch statements in GetValue
        /// and SetValue.
        /// </summary>
        public static uint Attack_PropertyID { get { return(7); } }
        public static byte CompressorRatio_Max       { get { return(20); } }
        public static byte CompressorRatio_Min       { get { return(1); } }
        public static byte CompressorRatio_Default   { get { return(1); } }
        public static byte CompressorRatio_Increment { get { return(1); } }
        public static byte CompressorRatio_Precision { get { return(1); } }
        public static bool CompressorRatio_ReadOnly { get { return(false); } }
        public static uint CompressorRatio_ArrayCount { get { return(0); } }
        public static string CompressorRatio_Description { get { return(@"CompressorRatio will set the compression ratio."); } }
        public static uint CompressorRatio_PropertyID { get { return(33); } }
        public static ushort Release_Max       { get { return(2000); } }
        public static ushort Release_Min       { get { return(100); } }
        public static ushort Release_Default   { get { return(100); } }
        public static ushort Release_Increment { get { return(1); } }
        public static byte Release_Precision { get { return(1); } }
        public static bool Release_ReadOnly { get { return(false); } }
        public static uint Release_ArrayCount { get { return(0); } }
        public static string Release_Description { get { return(@"Release will set the time before the audio processing stops."); } }
        public static uint Release_PropertyID { get { return(34); } }
        public static uint ID_Max       { get { return(4294967040); } }
        public static uint ID_Min       { get { return(0); } }
        public static uint ID_Default   { get { return(0); } }
        public static uint ID_Increment { get { return(1); } }
        public static byte ID_Precision { get { return(1); } }
        public static bool ID_ReadOnly { get { return(false); } }
        public static uint ID_ArrayCount { get { return(0); } }
        public static string ID_Description { get { return(@"ID is a value that will uniquely identify an object."); } }
        public static uint ID_PropertyID { get { return(154); } }
        public static byte Enable_Max       { get { return(2); } }
        public static byte Enable_Min       { get { return(0); } }
        public static byte Enable_Default   { get { return(0); } }
        public static byte Enable_Increment { get { return(1); } }
        public static byte Enable_Precision { get { return(1); } }
        public static bool Enable_ReadOnly { get { return(false); } }
        public static uint Enable_ArrayCount { get { return(0); } }
        public static string Enable_Description { get { return(@"CompressorEnable will turn on or off the compressor."); } }
        public static uint Enable_PropertyID { get { return(65571); } }
        public static float Gain_Max       { get { return(20.0f); } }
        public static float Gain_Min       { get { return(0.0f); } }
        public static float Gain_Default   { get { return(0.0f); } }
        public static float Gain_Increment { get { return(0.5f); } }
        public static byte Gain_Precision { get { return(2); } }
        public static bool Gain_ReadOnly { get { return(false); } }
        public static uint Gain_ArrayCount { get { return(0); } }
        public static string Gain_Description { get { return(@"Gain will control the volume level of the audio within the object."); } }
        public static uint Gain_PropertyID { get { return(65572); } }
        public static float Threshold_Max       { get { return(20.0f); } }
        public static float Threshold_Min       { get { return(-30.0f); } }
        public static float Threshold_Default   { get { return(0.0f); } }
        public static float Threshold_Increment { get { return(0.5f); } }
        public static byte Threshold_Precision { get { return(2); } }
        public static bool Threshold_ReadOnly { get { return(false); } }
        public static uint Threshold_ArrayCount { get { return(0); } }
        public static string Threshold_Description { get { return(@"Threshold will set the level at which the object will start processing the audio."); } }
        public static uint Threshold_PropertyID { get { return(65573); } }
        public static byte GateRatio_Max       { get { return(100); } }
        public static byte GateRatio_Min       { get { return(0); } }
        public static byte GateRatio_Default   { get { return(0); } }
        public static byte GateRatio_Increment { get { return(1); } }
        public static byte GateRatio_Precision { get { return(1); } }
        public static bool GateRatio_ReadOnly { get { return(false); } }
        public static uint GateRatio_ArrayCount { get { return(0); } }
        public static string GateRatio_Description { get { return(@"GateRatio will set the gating ratio."); } }
        public static uint GateRatio_PropertyID { get { return(65574); } }
        #endregion
        #region Inherited Methods
        /// <summary>
        /// Resets every field through its property setter, so each default must itself pass
        /// validation; Enable_Default is 0 and is therefore written directly rather than toggled.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            Attack = CCompressor.Attack_Default;
            CompressorRatio = CCompressor.CompressorRatio_Default;
            Release = CCompressor.Release_Default;
            ID = CCompressor.ID_Default;
            Enable = CCompressor.Enable_Default;
            Gain = CCompressor.Gain_Default;
            Threshold = CCompressor.Threshold_Default;
            GateRatio = CCompressor.GateRatio_Default;
            // The child delay is reset to its own defaults and then given ID 1; the location path
            // is reset separately and is not rebuilt here.
            DelayObject.SetDefaultValues();
            DelayObject.ID = 1;
            LocationID.SetDefaultValues();
        }

        /// <summary>
        /// Copies the scalars through the validating setters, so a source value that fails
        /// validation leaves this object's old value in place.
        /// </summary>
        public void SetValues(CCompressor compressor)
        {
            Attack = compressor.Attack;
            CompressorRatio = compressor.CompressorRatio;
            Release = compressor.Release;
            ID = compressor.ID;
            // The source's stored Enable is 0 or 1, so this is a direct copy and never triggers
            // the toggle path.
            Enable = compressor.Enable;
	        Gain = compressor.Gain;
	        Threshold = compressor.Threshold;
	        GateRatio = compressor.GateRatio;
            // Child objects are copied by serializing the source's child and parsing it into this
            // object's child with isCopy false, so their IDs and paths are copied too.
            C1Packet.SPayload delaypayload;
            compressor.DelayObject.GetPayloadData(out delaypayload);
            DelayObject.SetPayloadData(delaypayload, false);
            C1Packet.SPayload locationidpayload;
            compressor.LocationID.GetPayloadData(out locationidpayload);
            LocationID.SetPayloadData(locationidpayload, false);
        }

        /// <summary>
        /// Compares the raw struct fields of another CCompressor and then both children via their
        /// Equals; any non-CCompressor argument, including null, gives false.
        /// </summary>
        public override bool Equals(object other)
        {
            bool isEqual = false;

            if (other is CCompressor)
            {
                isEqual = true;

                // Each check runs only while isEqual is still true, so the first mismatch
                // short-circuits the remaining comparisons.
                if (isEqual && (_Compressor.Attack != ((CCompressor)other)._Compressor.Attack)) isEqual = false;
                if (isEqual && (_Compressor.CompressorRatio != ((CCompressor)other)._Compressor.CompressorRatio)) isEqual = false;
                if (isEqual && (_Compressor.Release != ((CCompressor)other)._Compressor.Release)) isEqual = false;
                if (isEqual && (_Compressor.ID != ((CCompressor)other)._Compressor.ID)) isEqual = false;
                if (isEqual && (_Compressor.Enable != ((CCompressor)other)._Compressor.Enable)) isEqual = false;
                // Floats are compared exactly, so values that differ in the last bit count as
                // unequal.
                if (isEqual && (_Compressor.Gain != ((CCompressor)other)._Compressor.Gain)) isEqual = false;
                if (isEqual && (_Compressor.Threshold != ((CCompressor)other)._Compressor.Threshold)) isEqual = false;
                if (isEqual && (_Compressor.GateRatio != ((CCompressor)other)._Compressor.GateRatio)) isEqual = false;
                if (isEqual && (_DelayObject.Equals(((CCompressor)other)._DelayObject) == false)) isEqual = false;
                if (isEqual && (_LocationID.Equals(((CCompressor)other)._LocationID) == false)) isEqual = false;
            }

            return (isEqual);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual bool IsValid()
        {
            return (
                IsValidAttack(_Compressor.Attack) ||
                IsValidCompressorRatio(_Compressor.CompressorRatio) ||
                IsValidRelease(_Compressor.Release) ||
                IsValidID(_Compressor.ID) ||
                IsValidEnable(_Compressor.Enable) ||
                IsValidGain(_Compressor.Gain) ||
                IsValidThreshold(_Compressor.Threshold) ||
                IsValidGateRatio(_Compressor.GateRatio));
        }

        /// <summary>
        /// Builds a Compressor-type payload: 19 bytes of scalars (2+1+2+4+1+4+4+1), then the delay
        /// payload, then the location-ID payload. Any exception during the build is caught and
        /// reported as false.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
	    {
           bool isSuccessful = true;
	       C1Packet.InitPayload(out payload, (byte)Constants.EPayloadType.Compressor, 1);
	
           try
           {
               // The child payloads are produced first because their header lengths are needed to
               // size the buffer before any byte is written.
               C1Packet.SPayload delaypayload;
               _DelayObject.GetPayloadData(out delaypayload);
               C1Packet.SPayload locationidpayload;
               _LocationID.GetPayloadData(out locationidpayload);

               UInt32 currentLength = 0;
               UInt32 payloadLength = 0 +
                   (UInt32)(sizeof(UInt16)) +
                   (sizeof(byte)) +
                   (sizeof(UInt16)) +
                   (sizeof(UInt32)) +
                   (sizeof(byte)) +
                   (sizeof(float)) +
                   (sizeof(float)) +
                   (sizeof(byte)) +
                   delaypayload.Header.PayloadLength +
                   locationidpayload.Header.PayloadLength;
                // The buffer is sized once from the computed total; each write below advances
                // currentLength by exactly the size it wrote, so the offsets must stay in step
                // with the sizes summed above.
                payload.Payload = new byte[payloadLength];

                // BitConverter emits the host's byte order, so the reader must use BitConverter on
                // a machine with the same endianness.
                BitConverter.GetBytes(_Compressor.Attack).CopyTo(payload.Payload, currentLength);
                currentLength = currentLength + (sizeof(UInt16));
                payload.Payload[currentLength++] = _Compressor.CompressorRatio;
                BitConverter.GetBytes(_Compressor.Release).CopyTo(payload.Payload, currentLength);
                currentLength = currentLength + (sizeof(UInt16));
                BitConverter.GetBytes(_Compressor.ID).CopyTo(payload.Payload, currentLength);
                currentLength = currentLength + (sizeof(UInt32));
                payload.Payload[currentLength++] = _Compressor.Enable;
                BitConverter.GetBytes(_Compressor.Gain).CopyTo(payload.Payload, currentLength);
                currentLength = currentLength + (sizeof(float));
                BitConverter.GetBytes(_Compressor.Threshold).CopyTo(payload.Payload, currentLength);
                currentLength = currentLength + (sizeof(float));
                payload.Payload[currentLength++] = _Compressor.GateRatio;
                // The delay child starts at offset 19; the location-ID child follows at 19 plus
                // the delay payload's header length.
                C1Packet.PayloadToByteArray(delaypayload).CopyTo(payload.Payload, currentLength);
                currentLength = currentLength + delaypayload.Header.PayloadLength;
                C1Packet.PayloadToByteArray(locationidpayload).CopyTo(payload.Payload, currentLength);
                currentLength = currentLength + locationidpayload.Header.PayloadLength;
                // Called last so that it sees the fully populated byte array.
                C1Packet.CalculatePayloadLength(ref payload);

            }
            catch
            {
                isSuccessful = false;
            }
        	
            return (isSuccessful);
	    }

        /// <summary>
        /// Parses a payload laid out by GetPayloadData. A wrong payload type returns false without
        /// touching any field. With isCopy true, the ID and the trailing location-ID payload are
        /// left untouched, so only settings are transferred.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool isSuccessful = true;

            if (payload.Header.PayloadType == (byte)Constants.EPayloadType.Compressor)
            {
                try
                {
                    UInt32 currentLength = 0;
                    // Each value goes through its validating setter, so an out-of-range byte
                    // sequence keeps the old value rather than failing the call.
                    Attack = BitConverter.ToUInt16(payload.Payload, (int)currentLength);
                    currentLength = currentLength + (sizeof(UInt16));
                    CompressorRatio = (payload.Payload[currentLength++]);
                    Release = BitConverter.ToUInt16(payload.Payload, (int)currentLength);
                    currentLength = currentLength + (sizeof(UInt16));
                    // When isCopy is true the four ID bytes are still skipped, so the offsets of
                    // the later fields stay the same.
                    if (isCopy == false) ID = BitConverter.ToUInt32(payload.Payload, (int)currentLength);
                     currentLength = currentLength + (sizeof(UInt32));
                    // A received 2 toggles the current state instead of being stored.
                    Enable = (payload.Payload[currentLength++]);
                    Gain = BitConverter.ToSingle(payload.Payload, (int)currentLength);
                    currentLength = currentLength + (sizeof(float));
                    Threshold = BitConverter.ToSingle(payload.Payload, (int)currentLength);
                    currentLength = currentLength + (sizeof(float));
                    GateRatio = (payload.Payload[currentLength++]);
                    // ByteArrayToPayload advances currentLength past the delay payload by ref,
                    // which positions the reader at the location-ID payload.
                    C1Packet.SPayload delaypayload = C1Packet.ByteArrayToPayload(payload.Payload, ref currentLength);
                    DelayObject.SetPayloadData(delaypayload, isCopy);
                    if (isCopy == false) {
                        C1Packet.SPayload locationidpayload = C1Packet.ByteArrayToPayload(payload.Payload, ref currentLength);
                        LocationID.SetPayloadData(locationidpayload, isCopy);
                    }
                }
                catch
                {
                    // An exception, for example from a buffer that is too short, reports failure,
                    // but any fields assigned before the exception keep their new values.
                    isSuccessful = false;
                }
            }
            else
            {
                isSuccessful = false;
            }
            return (isSuccessful);
        }

        /// <summary>
        /// Builds this object's path by copying the parent's nodes and appending one node that
        /// carries this compressor's ID and type. For example, a two-node parent path becomes three
        /// nodes with this compressor last. The delay child then receives that path.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode == true)
            {
                CIDNode localnode = new CIDNode();
                localnode.ObjectID = ID;
                localnode.Type = (byte)Constants.EObjects.Compressor;
                // A new array is allocated instead of resizing, so the caller's nodes array is not
                // modified.
                CIDNode[] objectnodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    objectnodes[i] = nodes[i];
                }
                objectnodes[objectnodes.Length - 1] = localnode;
                _LocationID.VersionNumber = 1;
                // Count is stored as a byte, so a path longer than 255 nodes would wrap.
                _LocationID.Count = (byte)(objectnodes.Length);
                _LocationID.IDNode = objectnodes;
            // TotalSize is taken from a fresh serialization so that it reflects the count and
            // nodes just assigned.
            C1Packet.SPayload payload;
            _LocationID.GetPayloadData(out payload);
            _LocationID.TotalSize = payload.Header.PayloadLength;
            }

            // Runs even when addNode is false, so the child is re-pathed from whatever LocationID
            // currently holds.
            _DelayObject.SetLocationNodes(LocationID.IDNode, true);

        }

        /// <summary>
        /// Resolves a path by prefix. With a local path [A,B] and a request [A,B] it returns this
        /// object. A request [A,B,C] is passed to the delay child. A request [A,X] or [A] gives
        /// null.
        /// </summary>
        public virtual object GetLocalObject(CLocationID locationid)
        {
            object obj = null;

            CLocationID localnodes = LocationID;
            // A request shorter than this object's own path cannot address this object or anything
            // below it.
            if (localnodes.Count <= locationid.Count)
            {
                bool isMatch = true;
                for (ushort i = 0; i < localnodes.Count; i++)
                {
                    // Only the first localnodes.Count entries of the request are compared; any
                    // extra entries select a descendant.
                    if (localnodes.IDNode[i].Equals(locationid.IDNode[i]) == false)
                    {
                        isMatch = false;
                        break;
                    }
                }
                if (isMatch == true)
                {
                    if (locationid.Count > localnodes.Count)
                    {
                        obj = GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        obj = this;
                    }
                }
            }

            return ( obj );
        }

        /// <summary>
        /// Uses the same prefix match as GetLocalObject. An exact match copies the fields from obj,
        /// and only when obj is a CCompressor. A longer path is passed to the delay child.
        /// </summary>
        public virtual bool SetLocalObject(CLocationID locationid, object obj)
        {
            bool setvalue = false;

            CLocationID localnodes = LocationID;
            if ( localnodes.Count <= locationid.Count ) 
            {
                bool isMatch = true;
                for (ushort i = 0; i < localnodes.Count; i++)
                {
                    if (localnodes.IDNode[i].Equals(locationid.IDNode[i]) == false)
                    {
                        isMatch = false;
                        break;
                    }
                }
                if (isMatch == true)
                {
                    if (locationid.Count > localnodes.Count)
                    {
                        setvalue = SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        if (obj is CCompressor)
                        {
                            SetValues((CCompressor)obj);
                            setvalue = true;
                        }
                    }
                }
            }

            return ( setvalue );
        }

        /// <summary>
        /// Resolves the path first, then reads by property ID. An unknown ID or an unmatched path
        /// yields null. If the path resolves to the delay child, that child handles the read.
        /// </summary>
        public virtual object GetValue(CLocationID locationid, uint propertyid)
        {
            object value = null;

            object obj = GetLocalObject(locationid);
            if (obj != null)
            {
                if (obj is CCompressor)
                {
                    switch (propertyid)
                    {
                        // The case labels match the *_PropertyID constants.
                        case 7: value = Attack; break;
                        case 33: value = CompressorRatio; break;
                        case 34: value = Release; break;
                        case 154: value = ID; break;
                        case 65571: value = Enable; break;
                        case 65572: value = Gain; break;
                        case 65573: value = Threshold; break;
                        case 65574: value = GateRatio; break;
                    }
                }
                else if (obj is CDelay)
                {
                    value = ((CDelay)obj).GetValue(locationid, propertyid);
                }
            }

            return ( value );
        }

        /// <summary>
        /// Converts the value to the property's type and writes it through the validating setter.
        /// It returns true for any path that resolves to this compressor, even when the ID is
        /// unknown or the setter rejects the value. Convert throws on values that cannot be
        /// converted or do not fit, for example 300 converted to a byte.
        /// </summary>
        public virtual bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool setvalue = false;

            object obj = GetLocalObject(locationid);
            if (obj != null)
            {
                if (obj is CCompressor)
                {
                    switch (propertyid)
                    {
                        case 7: Attack = Convert.ToUInt16(value); break;
                        case 33: CompressorRatio = Convert.ToByte(value); break;
                        case 34: Release = Convert.ToUInt16(value); break;
                        case 154: ID = Convert.ToUInt32(value); break;
                        case 65571: Enable = Convert.ToByte(value); break;
                        case 65572: Gain = Convert.ToSingle(value); break;
                        case 65573: Threshold = Convert.ToSingle(value); break;
                        case 65574: GateRatio = Convert.ToByte(value); break;
                        default: break;
                    }
                    setvalue = true;
                }
                else if (obj is CDelay)
                {
                    setvalue = ((CDelay)obj).SetValue(locationid, propertyid, value);
                }
            }

            return (setvalue);
        }
        #endregion
        #endregion

        #region Protected Members
        #region Methods
        #region IsValid - Methods
        /// <summary>
        /// Range check followed by a step check counted from Attack_Min: 150 gives (150-100)%10 ==
        /// 0 and is valid, 155 gives a remainder of 5 and is invalid. Max is accepted even if it is
        /// off-step.
        /// </summary>
        protected bool IsValidAttack(UInt16 attack)
        {
            bool isValid = true;
            if ((attack < Attack_Min) || (attack > Attack_Max))
            {
                isValid = false;
            }
            else if (((attack - Attack_Min) % Attack_Increment != 0) && (attack != Attack_Max))
            {
                isValid = false;
            }

            return ( isValid );
        }

        protected bool IsValidCompressorRatio(byte compressorratio)
        {
            bool isValid = true;
            if ((compressorratio < CompressorRatio_Min) || (compressorratio > CompressorRatio_Max))
            {
                isValid = false;
            }
            else if (((compressorratio - CompressorRatio_Min) % CompressorRatio_Increment != 0) && (compressorratio != CompressorRatio_Max))
            {
                isValid = false;
            }

            return ( isValid );
        }

        protected bool IsValidRelease(UInt16 release)
        {
            bool isValid = true;
            if ((release < Release_Min) || (release > Release_Max))
            {
                isValid = false;
            }
            else if (((release - Release_Min) % Release_Increment != 0) && (release != Release_Max))
            {
                isValid = false;
            }

            return ( isValid );
        }

        /// <summary>
        /// ID_Increment is 1, so every value from 0 to ID_Max passes the step check and only the
        /// upper bound rejects anything.
        /// </summary>
        protected bool IsValidID(UInt32 id)
        {
            bool isValid = true;
            if ((id < ID_Min) || (id > ID_Max))
            {
                isValid = false;
            }
            else if (((id - ID_Min) % ID_Increment != 0) && (id != ID_Max))
            {
                isValid = false;
            }

            return ( isValid );
        }

        /// <summary>
        /// Accepts 0, 1 and 2; 2 is the toggle request that the Enable setter handles.
        /// </summary>
        protected bool IsValidEnable(byte enable)
        {
            bool isValid = true;
            if ((enable < Enable_Min) || (enable > Enable_Max))
            {
                isValid = false;
            }
            else if (((enable - Enable_Min) % Enable_Increment != 0) && (enable != Enable_Max))
            {
                isValid = false;
            }

            return ( isValid );
        }

        /// <summary>
        /// Scales to thousandths and rounds to Int64 so that the float step test becomes an integer
        /// remainder. For example, 1.5 gives 1500 % 500 == 0 (valid) and 1.25 gives 1250 % 500 ==
        /// 250 (invalid).
        /// </summary>
        protected bool IsValidGain(float gain)
        {
            bool isValid = true;
            if ((Convert.ToInt64((gain * 1000)) < Convert.ToInt64((Gain_Min*1000))) || (Convert.ToInt64((gain * 1000)) > Convert.ToInt64((Gain_Max*1000))))
            {
                isValid = false;
            }
            else if ((Convert.ToInt64((gain * 1000))%Convert.ToInt64((Gain_Increment*1000)) != 0) && (gain != Gain_Max))
            {
                isValid = false;
            }

            return ( isValid );
        }

        /// <summary>
        /// The step is counted from zero rather than from Threshold_Min; that gives the same result
        /// here because -30000 is a multiple of 500. For example, -2.5 gives -2500 % 500 == 0 and
        /// is valid.
        /// </summary>
        protected bool IsValidThreshold(float threshold)
        {
            bool isValid = true;
            if ((Convert.ToInt64((threshold * 1000)) < Convert.ToInt64((Threshold_Min*1000))) || (Convert.ToInt64((threshold * 1000)) > Convert.ToInt64((Threshold_Max*1000))))
            {
                isValid = false;
            }
            else if ((Convert.ToInt64((threshold * 1000))%Convert.ToInt64((Threshold_Increment*1000)) != 0) && (threshold != Threshold_Max))
            {
                isValid = false;
            }

            return ( isValid );
        }

        protected bool IsValidGateRatio(byte gateratio)
        {
            bool isValid = true;
            if ((gateratio < GateRatio_Min) || (gateratio > GateRatio_Max))
            {
                isValid = false;
            }
            else if (((gateratio - GateRatio_Min) % GateRatio_Increment != 0) && (gateratio != GateRatio_Max))
            {
                isValid = false;
            }

            return ( isValid );
        }
        #endregion
        #region Class-specific - Methods
        /// <summary>
        /// Compares only the delay child, through CDelay.Equals.
        /// </summary>
        public bool DelayObjectEquals(CDelay other)
        {
            bool isEqual = true;
            isEqual = _DelayObject.Equals(other);
            return (isEqual);
        }

        public bool LocationIDEquals(CLocationID other)
        {
            bool isEqual = true;
            isEqual = _LocationID.Equals(other);
            return (isEqual);
        }

        /// <summary>
        /// The delay is the only child searched; a null result means no descendant matched the
        /// path.
        /// </summary>
        protected virtual object GetLocalObjectFromChild(CLocationID locationid)
        {
            object obj = null;

            if (obj == null)
            {
                obj = _DelayObject.GetLocalObject(locationid);
            }

            return ( obj );
        }

        /// <summary>
        /// Passes the path and object to the delay child, which applies its own prefix match.
        /// </summary>
        protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            bool setvalue = false;

            if (setvalue == false)
            {
                setvalue = _DelayObject.SetLocalObject(locationid, obj);
            }

            return ( setvalue );
        }
        #endregion
        #endregion
        #endregion

        #region Events
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Copies the delegate to a local variable so that a handler removed between the null check
        /// and the call cannot cause a null invocation.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
