/*
 * Models an AVB node as a channel object and converts it to and from a nested binary payload. The
 * node holds a serial number, a MAC address, three small counters, four version records, and four
 * listener and four talker stream objects. Property setters validate or clamp their input and
 * raise PropertyChanged, while SetPayloadData can mute those events and raise a single "AVB"
 * notification at the end instead. GetPayloadData and SetPayloadData walk the same fixed field
 * order: base, serial number, MAC address, three bytes, versions, listeners, talkers.
 * SetLocationNodes builds a path of ID nodes by appending this node and passing the path down to
 * every child. GetLocalObject, SetLocalObject, GetValue and SetValue match that path as a prefix
 * and hand longer paths on to the children.
 */
namespace IxteLix
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Most overrides here call the CChannel version first (defaults, copying, equality, payload,
    /// location), so the base state is handled before the AVB-specific fields.
    /// </summary>
    public class CAVB : CChannel, IAVB, IChannel, INotifyPropertyChanged
    {
        // Declare all private member variables
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SAVB
        {
            // Various properties of the AVB node
            public string SerialNumber;  // Hardware ID (part of identification string
            public string MacAddress;   // MAC address of ethernet interface
            /// <summary>
            /// The NumberTalkers setter keeps this in 0..4.
            /// </summary>
            public byte NumberTalkers; // Number of transmitting streams
            /// <summary>
            /// The NumberListeners setter keeps this in 0..4.
            /// </summary>
            public byte NumberListeners; // Number of receiving streams
            /// <summary>
            /// The Linked setter keeps this at 0 or 1.
            /// </summary>
            public byte Linked; // 0=No streams linked, 1=streams
        }

        /// <summary>
        /// Starts with both strings null; the parameterless constructor sets them to empty before
        /// anything reads them.
        /// </summary>
        private SAVB _AVB = new SAVB();
        /// <summary>
        /// Four version sub-objects, each reset with ID 1 by SetDefaultValues; they are serialized,
        /// compared and addressed as children of this node.
        /// </summary>
        private CVersion _BlackfinVersion = new CVersion();
        private CVersion _FpgaVersion = new CVersion();
        private CVersion _Version = new CVersion();
        private CVersion _XMOSVersion = new CVersion();
        /// <summary>
        /// Fixed four-slot arrays. Several methods index slots 0..3 directly, so the length must
        /// stay 4; the array setters copy into a fresh array of the existing length to keep it that
        /// way.
        /// </summary>
        private CAVBStream[] _Listeners = new CAVBStream[4];
        private CAVBStream[] _Talkers = new CAVBStream[4];
        /// <summary>
        /// Gate read by OnPropertyChanged. SetPayloadData clears it while decoding with
        /// notifications off and sets it back afterwards.
        /// </summary>
        private bool _SendNotification = true;

        /// <summary>
        /// Fills all eight stream slots before SetDefaultValues runs, so the defaults pass can
        /// reset them and number them 0..3.
        /// </summary>
        public CAVB() // Constructor
        {
            _AVB.SerialNumber = String.Empty;
            _AVB.MacAddress = String.Empty;
            
            _Listeners[0] = new CAVBStream();
            _Listeners[1] = new CAVBStream();
            _Listeners[2] = new CAVBStream();
            _Listeners[3] = new CAVBStream();
            _Talkers[0] = new CAVBStream();
            _Talkers[1] = new CAVBStream();
            _Talkers[2] = new CAVBStream();
            _Talkers[3] = new CAVBStream();

            SetDefaultValues();
        }

        /// <summary>
        /// Builds defaults first through this(), so every slot exists, then overwrites them from
        /// avb through SetValues. avb must not be null and its arrays must hold four streams each.
        /// </summary>
        public CAVB(CAVB avb) : this() // Copy constructor
        {
            SetValues(avb);
        }

        ~CAVB() // Destructor
        {
        }

        // Declare all public properties
        public String SerialNumber // Hardware ID (part of identification string
        {
            get { return _AVB.SerialNumber; }
            // Invalid input (null, or longer than SerialNumber_Max, which is 20 characters) is
            // dropped silently: the old value stays and no event fires. A valid value raises
            // PropertyChanged even when it equals the current one.
            set { String serialnumber = value; if (IsValidSerialNumber(serialnumber) == true) { _AVB.SerialNumber = serialnumber; OnPropertyChanged("SerialNumber"); } }
        }

        public String MacAddress // MAC address of ethernet interface
        {
            get { return _AVB.MacAddress; }
            set { String macaddress = value; if (IsValidMacAddress(macaddress) == true) { _AVB.MacAddress = macaddress; OnPropertyChanged("MacAddress"); } }
        }

        public byte NumberTalkers // Number of transmitting streams
        {
            get { return _AVB.NumberTalkers; }
            // Values above 4 are clamped rather than rejected, so 9 is stored as 4 and raises
            // NumberTalkers. After the clamp the validator passes every remaining value.
            set { byte numbertalkers = value; if (numbertalkers > 4) numbertalkers = 4; if (numbertalkers < 0) numbertalkers = 0; if (IsValidNumberTalkers(numbertalkers) == true) { _AVB.NumberTalkers = numbertalkers; OnPropertyChanged("NumberTalkers"); } }
        }

        public byte NumberListeners // Number of receiving streams
        {
            get { return _AVB.NumberListeners; }
            // Same clamp as NumberTalkers: any byte above 4 becomes 4 before validation, so this
            // setter never rejects a byte.
            set { byte numberlisteners = value; if (numberlisteners > 4) numberlisteners = 4; if (numberlisteners < 0) numberlisteners = 0; if (IsValidNumberListeners(numberlisteners) == true) { _AVB.NumberListeners = numberlisteners; OnPropertyChanged("NumberListeners"); } }
        }

        public byte Linked // 0=No streams linked, 1=streams
        {
            get { return _AVB.Linked; }
            // Any byte above 1 collapses to 1, so 200 is stored as 1 and the stored value is
            // always 0 or 1.
            set { byte linked = value; if (linked > 1) linked = 1; if (linked < 0) linked = 0; if (IsValidLinked(linked) == true) { _AVB.Linked = linked; OnPropertyChanged("Linked"); } }
        }

        /// <summary>
        /// The version properties swap the reference with no validation and no PropertyChanged;
        /// afterwards the previously held object no longer belongs to this node.
        /// </summary>
        public CVersion BlackfinVersion
        {
            get { return _BlackfinVersion; }
            set { _BlackfinVersion = value; }
        }

        public CVersion FpgaVersion
        {
            get { return _FpgaVersion; }
            set { _FpgaVersion = value; }
        }

        public CVersion Version
        {
            get { return _Version; }
            set { _Version = value; }
        }

        public CVersion XMOSVersion
        {
            get { return _XMOSVersion; }
            set { _XMOSVersion = value; }
        }

        public CAVBStream[] Listeners
        {
            // Returns the internal array itself, so an indexed write such as Listeners[0] = x
            // changes this node. SetValues and the protocol constructors rely on this.
            get { return _Listeners; }
            // Copies value into a fresh array of the current length (four) instead of adopting it,
            // so the caller's array stays separate; the elements are copied as references. A
            // longer value makes CopyTo throw, and a shorter one leaves the tail slots null.
            set { _Listeners = new CAVBStream[_Listeners.Length]; value.CopyTo(_Listeners, 0); }
        }

        public CAVBStream GetListeners(UInt32 index)
        {
            CAVBStream listeners = null;
            // Indexes 0..3 return the slot; any larger index returns null instead of throwing.
            if ((index < 4) && (index >= 0)) listeners = _Listeners[index];
            return listeners;
        }

        public Boolean SetListeners(UInt32 index, CAVBStream listeners)
        {
            Boolean retval = false;
            // Stores the given object as is, null included, and reports false only for an index of
            // 4 or more.
            if ((index < 4) && (index >= 0)) { _Listeners[index] = listeners; retval = true; }
            return retval;
        }

        public CAVBStream[] Talkers
        {
            // Like Listeners, this hands out the internal array, so indexed writes land in this
            // node.
            get { return _Talkers; }
            // Copies into a new four-slot array with the same length rules as the Listeners
            // setter.
            set { _Talkers = new CAVBStream[_Talkers.Length]; value.CopyTo(_Talkers, 0); }
        }

        public CAVBStream GetTalkers(UInt32 index)
        {
            CAVBStream talkers = null;
            // Indexes 0..3 return the talker slot; larger indexes return null.
            if ((index < 4) && (index >= 0)) talkers = _Talkers[index];
            return talkers;
        }

        public Boolean SetTalkers(UInt32 index, CAVBStream talkers)
        {
            Boolean retval = false;
            // Accepts any object, null included, for indexes 0..3; larger indexes return false.
            if ((index < 4) && (index >= 0)) { _Talkers[index] = talkers; retval = true; }
            return retval;
        }

        /// <summary>
        /// Static metadata for each exposed property: limits, step, precision, read-only flag,
        /// element count, description and numeric ID. The validators below read Max, Min and
        /// Increment. The PropertyID values (108, 118, 139, 140, 141) are the keys that GetValue
        /// and SetValue switch on, so changing one here means changing those switches too.
        /// </summary>
        public static UInt32 SerialNumber_Max
        {
            // For the string properties Max is a length limit: IsValidSerialNumber rejects strings
            // longer than 20 characters.
            get { return 20; }
        }

        public static UInt32 SerialNumber_Min
        {
            get { return 0; }
        }

        public static UInt32 SerialNumber_Default
        {
            get { return 0; }
        }

        public static UInt32 SerialNumber_Increment
        {
            get { return 1; }
        }

        public static byte SerialNumber_Precision
        {
            get { return 1; }
        }

        public static Boolean SerialNumber_ReadOnly
        {
            get { return true; }
        }

        public static UInt32 SerialNumber_ArrayCount
        {
            get { return 0; }
        }

        public static String SerialNumber_Description
        {
            get { return "SerialNumber returns the serial number of the object."; }
        }

        public static UInt32 SerialNumber_PropertyID
        {
            get { return 108; }
        }

        public static UInt32 MacAddress_Max
        {
            // Maximum MacAddress length in characters checked by IsValidMacAddress; a 21-character
            // string is ignored by the setter.
            get { return 20; }
        }

        public static UInt32 MacAddress_Min
        {
            get { return 0; }
        }

        public static UInt32 MacAddress_Default
        {
            get { return 0; }
        }

        public static UInt32 MacAddress_Increment
        {
            get { return 1; }
        }

        public static byte MacAddress_Precision
        {
            get { return 1; }
        }

        public static Boolean MacAddress_ReadOnly
        {
            get { return false; }
        }

        public static UInt32 MacAddress_ArrayCount
        {
            get { return 0; }
        }

        public static String MacAddress_Description
        {
            get { return "MacAddress will hold the Mac address of the ethernet port of the device."; }
        }

        public static UInt32 MacAddress_PropertyID
        {
            get { return 118; }
        }

        public static byte NumberTalkers_Max
        {
            // The setter clamp and the four talker slots use a literal 4, so raising this value
            // alone would leave both of them at 4.
            get { return 4; }
        }

        public static byte NumberTalkers_Min
        {
            get { return 0; }
        }

        public static byte NumberTalkers_Default
        {
            get { return 0; }
        }

        /// <summary>
        /// Used as the step in IsValidNumberTalkers; with a step of 1, every whole value in range
        /// passes.
        /// </summary>
        public static byte NumberTalkers_Increment
        {
            get { return 1; }
        }

        public static byte NumberTalkers_Precision
        {
            get { return 1; }
        }

        public static Boolean NumberTalkers_ReadOnly
        {
            get { return false; }
        }

        public static UInt32 NumberTalkers_ArrayCount
        {
            get { return 0; }
        }

        public static String NumberTalkers_Description
        {
            get { return "NumberTalkers is the number of AVB transmission streams"; }
        }

        public static UInt32 NumberTalkers_PropertyID
        {
            get { return 139; }
        }

        public static byte NumberListeners_Max
        {
            // As with talkers, the listener clamp and slot count are literal 4s that do not follow
            // this value.
            get { return 4; }
        }

        public static byte NumberListeners_Min
        {
            get { return 0; }
        }

        public static byte NumberListeners_Default
        {
            get { return 0; }
        }

        public static byte NumberListeners_Increment
        {
            get { return 1; }
        }

        public static byte NumberListeners_Precision
        {
            get { return 1; }
        }

        public static Boolean NumberListeners_ReadOnly
        {
            get { return false; }
        }

        public static UInt32 NumberListeners_ArrayCount
        {
            get { return 0; }
        }

        public static String NumberListeners_Description
        {
            get { return "NumberListeners is the number of AVB stream receivers"; }
        }

        public static UInt32 NumberListeners_PropertyID
        {
            get { return 140; }
        }

        public static byte Linked_Max
        {
            // Linked is a two-state flag: the setter clamps to a literal 1, and IsValidLinked
            // accepts only 0 and 1.
            get { return 1; }
        }

        public static byte Linked_Min
        {
            get { return 0; }
        }

        public static byte Linked_Default
        {
            get { return 0; }
        }

        public static byte Linked_Increment
        {
            get { return 1; }
        }

        public static byte Linked_Precision
        {
            get { return 1; }
        }

        public static Boolean Linked_ReadOnly
        {
            get { return false; }
        }

        public static UInt32 Linked_ArrayCount
        {
            get { return 0; }
        }

        public static String Linked_Description
        {
            get { return "Linked will state whether there are AVB streams flowing or not. 0 = no linked streams, 1 = linked streams."; }
        }

        public static UInt32 Linked_PropertyID
        {
            get { return 141; }
        }

        /// <summary>
        /// Resets the base state first, then every AVB field through the public setters, so
        /// subscribers receive one PropertyChanged per scalar while notifications are on.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();

            // Empty strings pass validation (length 0 is within 0..20), so both fields really are
            // cleared.
            this.SerialNumber = "";
            this.MacAddress = "";
            this.NumberTalkers = 0;
            this.NumberListeners = 0;
            this.Linked = 0;
            // Each version object is reset in place rather than replaced, and each is given ID 1.
            this.BlackfinVersion.SetDefaultValues();
            this.BlackfinVersion.ID = 1;
            this.FpgaVersion.SetDefaultValues();
            this.FpgaVersion.ID = 1;
            this.Version.SetDefaultValues();
            this.Version.ID = 1;
            this.XMOSVersion.SetDefaultValues();
            this.XMOSVersion.ID = 1;
            // The null checks let this run even when a slot is empty, for example after
            // SetListeners stored null; each stream is reset and numbered by its slot index, 0..3.
            if (_Listeners[0] == null) _Listeners[0] = new CAVBStream();
            _Listeners[0].SetDefaultValues();
            this.Listeners[0].ID = 0;
            if (_Listeners[1] == null) _Listeners[1] = new CAVBStream();
            _Listeners[1].SetDefaultValues();
            this.Listeners[1].ID = 1;
            if (_Listeners[2] == null) _Listeners[2] = new CAVBStream();
            _Listeners[2].SetDefaultValues();
            this.Listeners[2].ID = 2;
            if (_Listeners[3] == null) _Listeners[3] = new CAVBStream();
            _Listeners[3].SetDefaultValues();
            this.Listeners[3].ID = 3;
            // Talker slots get the same treatment, with IDs 0..3 matching their indexes.
            if (_Talkers[0] == null) _Talkers[0] = new CAVBStream();
            _Talkers[0].SetDefaultValues();
            this.Talkers[0].ID = 0;
            if (_Talkers[1] == null) _Talkers[1] = new CAVBStream();
            _Talkers[1].SetDefaultValues();
            this.Talkers[1].ID = 1;
            if (_Talkers[2] == null) _Talkers[2] = new CAVBStream();
            _Talkers[2].SetDefaultValues();
            this.Talkers[2].ID = 2;
            if (_Talkers[3] == null) _Talkers[3] = new CAVBStream();
            _Talkers[3].SetDefaultValues();
            this.Talkers[3].ID = 3;
        }

        /// <summary>
        /// Copies avb into this object: the base part first, then the scalars through the
        /// validating setters, so out-of-range values are clamped or dropped as usual. Sub-objects
        /// become new instances built from avb's, so afterwards neither node holds the other's
        /// version or stream objects.
        /// </summary>
        public void SetValues(CAVB avb)
        {
            base.SetValues(avb);

            this.SerialNumber = avb.SerialNumber;
            this.MacAddress = avb.MacAddress;
            this.NumberTalkers = avb.NumberTalkers;
            this.NumberListeners = avb.NumberListeners;
            this.Linked = avb.Linked;
            this.BlackfinVersion = new CVersion(avb.BlackfinVersion);
            this.FpgaVersion = new CVersion(avb.FpgaVersion);
            this.Version = new CVersion(avb.Version);
            this.XMOSVersion = new CVersion(avb.XMOSVersion);
            // Writes through the Listeners getter straight into this node's slots. Slots 0..3 of
            // avb are read directly, so avb's arrays need at least four elements.
            this.Listeners[0] = new CAVBStream(avb.Listeners[0]);
            this.Listeners[1] = new CAVBStream(avb.Listeners[1]);
            this.Listeners[2] = new CAVBStream(avb.Listeners[2]);
            this.Listeners[3] = new CAVBStream(avb.Listeners[3]);
            this.Talkers[0] = new CAVBStream(avb.Talkers[0]);
            this.Talkers[1] = new CAVBStream(avb.Talkers[1]);
            this.Talkers[2] = new CAVBStream(avb.Talkers[2]);
            this.Talkers[3] = new CAVBStream(avb.Talkers[3]);
        }

        /// <summary>
        /// The "is CAVB" test comes first and &amp;&amp; short-circuits, so the casts only run on a
        /// CAVB, and null or another type gives false. Every scalar, every version and all eight
        /// stream slots must match, each compared with its own Equals.
        /// </summary>
        public override Boolean Equals(Object other)
        {
            return (((other is CAVB) && (base.Equals(other))
                && (_AVB.SerialNumber == ((CAVB)other)._AVB.SerialNumber)
                && (_AVB.MacAddress == ((CAVB)other)._AVB.MacAddress)
                && (_AVB.NumberTalkers == ((CAVB)other)._AVB.NumberTalkers)
                && (_AVB.NumberListeners == ((CAVB)other)._AVB.NumberListeners)
                && (_AVB.Linked == ((CAVB)other)._AVB.Linked)
                && (_BlackfinVersion.Equals(((CAVB)other)._BlackfinVersion))
                && (_FpgaVersion.Equals(((CAVB)other)._FpgaVersion))
                && (_Version.Equals(((CAVB)other)._Version))
                && (_XMOSVersion.Equals(((CAVB)other)._XMOSVersion))
                && (_Listeners[0].Equals(((CAVB)other)._Listeners[0]))
                && (_Listeners[1].Equals(((CAVB)other)._Listeners[1]))
                && (_Listeners[2].Equals(((CAVB)other)._Listeners[2]))
                && (_Listeners[3].Equals(((CAVB)other)._Listeners[3]))
                && (_Talkers[0].Equals(((CAVB)other)._Talkers[0]))
                && (_Talkers[1].Equals(((CAVB)other)._Talkers[1]))
                && (_Talkers[2].Equals(((CAVB)other)._Talkers[2]))
                && (_Talkers[3].Equals(((CAVB)other)._Talkers[3]))));
        }

        /// <summary>
        /// Equals requires base.Equals to hold, so two equal CAVB objects also meet the base
        /// equality. Reusing the base hash therefore keeps hashing consistent with Equals as long
        /// as the base pair is consistent.
        /// </summary>
        public override Int32 GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Combines the checks with OR, so the result is true as soon as the base or any single
        /// field check passes. With the defaults (empty strings, zero counts) it is true.
        /// </summary>
        public override Boolean IsValid()
        {
            return ((base.IsValid()) || (IsValidSerialNumber(_AVB.SerialNumber)) || (IsValidMacAddress(_AVB.MacAddress)) || (IsValidNumberTalkers(_AVB.NumberTalkers)) || (IsValidNumberListeners(_AVB.NumberListeners)) || (IsValidLinked(_AVB.Linked)));
        }

        /// <summary>
        /// Serializes the node into one AVB-typed payload by concatenating sub-payloads in a fixed
        /// order: base, serial number, MAC address, the bytes NumberTalkers, NumberListeners and
        /// Linked, the four versions, listeners 0..3, then talkers 0..3. SetPayloadData reads in
        /// the same order, so the two methods must change together.
        /// </summary>
        public override Boolean GetPayloadData(out C1Packet.SPayload payload)
        {
            Boolean retval = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.AVB, 3);
            try
            {
                C1Packet.SPayload pBASE;
                base.GetPayloadData(out pBASE);
                C1Packet.SPayload pSERIALNUMBER = C1Packet.CreateStringPayload(_AVB.SerialNumber, 0);
                C1Packet.SPayload pMACADDRESS = C1Packet.CreateStringPayload(_AVB.MacAddress, 0);
                C1Packet.SPayload pBLACKFINVERSION;
                _BlackfinVersion.GetPayloadData(out pBLACKFINVERSION);
                C1Packet.SPayload pFPGAVERSION;
                _FpgaVersion.GetPayloadData(out pFPGAVERSION);
                C1Packet.SPayload pVERSION;
                _Version.GetPayloadData(out pVERSION);
                C1Packet.SPayload pXMOSVERSION;
                _XMOSVersion.GetPayloadData(out pXMOSVERSION);
                C1Packet.SPayload pLISTENERS0;
                _Listeners[0].GetPayloadData(out pLISTENERS0);
                C1Packet.SPayload pLISTENERS1;
                _Listeners[1].GetPayloadData(out pLISTENERS1);
                C1Packet.SPayload pLISTENERS2;
                _Listeners[2].GetPayloadData(out pLISTENERS2);
                C1Packet.SPayload pLISTENERS3;
                _Listeners[3].GetPayloadData(out pLISTENERS3);
                C1Packet.SPayload pTALKERS0;
                _Talkers[0].GetPayloadData(out pTALKERS0);
                C1Packet.SPayload pTALKERS1;
                _Talkers[1].GetPayloadData(out pTALKERS1);
                C1Packet.SPayload pTALKERS2;
                _Talkers[2].GetPayloadData(out pTALKERS2);
                C1Packet.SPayload pTALKERS3;
                _Talkers[3].GetPayloadData(out pTALKERS3);
                UInt32 index = 0;
                // The total is the sum of each sub-payload's PayloadLength plus one byte for each
                // of the three scalars. Example: with base length B, serial S and MAC M, the
                // scalars sit at offsets B+S+M, B+S+M+1 and B+S+M+2, and the Blackfin version
                // starts at B+S+M+3.
                UInt32 size = pBASE.Header.PayloadLength + pSERIALNUMBER.Header.PayloadLength + pMACADDRESS.Header.PayloadLength + 1 + 1 + 1 + pBLACKFINVERSION.Header.PayloadLength + pFPGAVERSION.Header.PayloadLength + pVERSION.Header.PayloadLength + pXMOSVERSION.Header.PayloadLength + pLISTENERS0.Header.PayloadLength + pLISTENERS1.Header.PayloadLength + pLISTENERS2.Header.PayloadLength + pLISTENERS3.Header.PayloadLength + pTALKERS0.Header.PayloadLength + pTALKERS1.Header.PayloadLength + pTALKERS2.Header.PayloadLength + pTALKERS3.Header.PayloadLength;
                payload.Payload = new Byte[size];
                // Each block is written at index, and index then advances by the same
                // PayloadLength used in the size sum, so the final index equals size.
                C1Packet.PayloadToByteArray(pBASE).CopyTo(payload.Payload, index);
                index += pBASE.Header.PayloadLength;
                C1Packet.PayloadToByteArray(pSERIALNUMBER).CopyTo(payload.Payload, index);
                index += pSERIALNUMBER.Header.PayloadLength;
                C1Packet.PayloadToByteArray(pMACADDRESS).CopyTo(payload.Payload, index);
                index += pMACADDRESS.Header.PayloadLength;
                payload.Payload[index++] = _AVB.NumberTalkers;
                payload.Payload[index++] = _AVB.NumberListeners;
                payload.Payload[index++] = _AVB.Linked;
                C1Packet.PayloadToByteArray(pBLACKFINVERSION).CopyTo(payload.Payload, index);
                index += pBLACKFINVERSION.Header.PayloadLength;
                C1Packet.PayloadToByteArray(pFPGAVERSION).CopyTo(payload.Payload, index);
                index += pFPGAVERSION.Header.PayloadLength;
                C1Packet.PayloadToByteArray(pVERSION).CopyTo(payload.Payload, index);
                index += pVERSION.Header.PayloadLength;
                C1Packet.PayloadToByteArray(pXMOSVERSION).CopyTo(payload.Payload, index);
                index += pXMOSVERSION.Header.PayloadLength;
                C1Packet.PayloadToByteArray(pLISTENERS0).CopyTo(payload.Payload, index);
                index += pLISTENERS0.Header.PayloadLength;
                C1Packet.PayloadToByteArray(pLISTENERS1).CopyTo(payload.Payload, index);
                index += pLISTENERS1.Header.PayloadLength;
                C1Packet.PayloadToByteArray(pLISTENERS2).CopyTo(payload.Payload, index);
                index += pLISTENERS2.Header.PayloadLength;
                C1Packet.PayloadToByteArray(pLISTENERS3).CopyTo(payload.Payload, index);
                index += pLISTENERS3.Header.PayloadLength;
                C1Packet.PayloadToByteArray(pTALKERS0).CopyTo(payload.Payload, index);
                index += pTALKERS0.Header.PayloadLength;
                C1Packet.PayloadToByteArray(pTALKERS1).CopyTo(payload.Payload, index);
                index += pTALKERS1.Header.PayloadLength;
                C1Packet.PayloadToByteArray(pTALKERS2).CopyTo(payload.Payload, index);
                index += pTALKERS2.Header.PayloadLength;
                C1Packet.PayloadToByteArray(pTALKERS3).CopyTo(payload.Payload, index);
                index += pTALKERS3.Header.PayloadLength;
                // Has C1Packet set the outer payload's length once the byte array is complete.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch (Exception)
            {
                // Any exception while building returns false; payload keeps its initialized header
                // and whatever was assigned before the failure.
                retval = false;
            }
            return retval;
        }

        /// <summary>
        /// Decodes a payload laid out by GetPayloadData. A payload of any other type is refused
        /// with false and leaves this object untouched.
        /// </summary>
        public override Boolean SetPayloadData(C1Packet.SPayload payload, Boolean isCopy = false, Boolean sendNotifications = true)
        {
            Boolean retval = true;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.AVB)
            {
                try
                {
                    // With sendNotifications false, this object's per-property events are muted.
                    // The same flag is also passed on to the base and to every child.
                    if (sendNotifications == false) _SendNotification = false;
                    UInt32 index = 0;
                    // A single index is shared by every read and advanced by ByteArrayToPayload,
                    // so the blocks must be read in exactly the order they were written.
                    C1Packet.SPayload pBASE = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    base.SetPayloadData(pBASE, isCopy, sendNotifications);
                    C1Packet.SPayload pSERIALNUMBER = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    // The bytes are decoded as UTF-8 and go through the setter, so a decoded
                    // string longer than 20 characters is ignored and the old serial number is
                    // kept.
                    this.SerialNumber = System.Text.Encoding.UTF8.GetString(pSERIALNUMBER.Payload);
                    C1Packet.SPayload pMACADDRESS = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    this.MacAddress = System.Text.Encoding.UTF8.GetString(pMACADDRESS.Payload);
                    // Each raw byte is read at index, and index advances by one. The setters
                    // clamp, so a received talker count of 7 becomes 4 and a Linked byte of 5
                    // becomes 1.
                    this.NumberTalkers = payload.Payload[index++];
                    this.NumberListeners = payload.Payload[index++];
                    this.Linked = payload.Payload[index++];
                    C1Packet.SPayload pBLACKFINVERSION = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    // Version and stream sub-objects are updated in place, so references handed
                    // out earlier see the new data.
                    this.BlackfinVersion.SetPayloadData(pBLACKFINVERSION, isCopy, sendNotifications);
                    C1Packet.SPayload pFPGAVERSION = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    this.FpgaVersion.SetPayloadData(pFPGAVERSION, isCopy, sendNotifications);
                    C1Packet.SPayload pVERSION = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    this.Version.SetPayloadData(pVERSION, isCopy, sendNotifications);
                    C1Packet.SPayload pXMOSVERSION = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    this.XMOSVersion.SetPayloadData(pXMOSVERSION, isCopy, sendNotifications);
                    C1Packet.SPayload pLISTENERS0 = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    this.Listeners[0].SetPayloadData(pLISTENERS0, isCopy, sendNotifications);
                    C1Packet.SPayload pLISTENERS1 = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    this.Listeners[1].SetPayloadData(pLISTENERS1, isCopy, sendNotifications);
                    C1Packet.SPayload pLISTENERS2 = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    this.Listeners[2].SetPayloadData(pLISTENERS2, isCopy, sendNotifications);
                    C1Packet.SPayload pLISTENERS3 = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    this.Listeners[3].SetPayloadData(pLISTENERS3, isCopy, sendNotifications);
                    C1Packet.SPayload pTALKERS0 = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    this.Talkers[0].SetPayloadData(pTALKERS0, isCopy, sendNotifications);
                    C1Packet.SPayload pTALKERS1 = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    this.Talkers[1].SetPayloadData(pTALKERS1, isCopy, sendNotifications);
                    C1Packet.SPayload pTALKERS2 = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    this.Talkers[2].SetPayloadData(pTALKERS2, isCopy, sendNotifications);
                    C1Packet.SPayload pTALKERS3 = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    this.Talkers[3].SetPayloadData(pTALKERS3, isCopy, sendNotifications);
                    if (sendNotifications == false)
                    {
                        // Turns notifications back on and raises a single "AVB" change in place of
                        // the per-field events muted above.
                        _SendNotification = true;
                        OnPropertyChanged("AVB");
                    }
                }
                catch (Exception)
                {
                    // A decoding error, such as reading past the end of the byte array, returns
                    // false; fields decoded before the error keep their new values.
                    retval = false;
                }
            }
            else
            {
                retval = false;
            }
            return retval;
        }

        /// <summary>
        /// Builds this node's location path by appending its own ID node to the parent path. It
        /// then passes that path to every child so each one can append itself in turn.
        /// </summary>
        public override void SetLocationNodes(CIDNode[] nodes, Boolean addNode = true)
        {
            if (addNode == true)
            {
                CIDNode idnode = new CIDNode();
                idnode.ObjectID = ID;
                idnode.Type = (ushort)Constants.EObjects.AVB;
                // For a parent path of two nodes, temp holds three: the two parent nodes copied in
                // order and this node last, so Count becomes 3.
                CIDNode[] temp = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++) { temp[i] = nodes[i]; }
                temp[temp.Length - 1] = idnode;
                LocationID.VersionNumber = 1;
                LocationID.Count = (byte)temp.Length;
                LocationID.IDNode = temp;
                // TotalSize comes from the serialized LocationID, so it must be computed after
                // VersionNumber, Count and IDNode are set.
                C1Packet.SPayload payload;
                LocationID.GetPayloadData(out payload);
                LocationID.TotalSize = payload.Header.PayloadLength;
            }
            // With addNode false, the existing LocationID is propagated unchanged. The base gets
            // false because the path already ends with this node, while the children get true so
            // they add themselves below it.
            base.SetLocationNodes(LocationID.IDNode, false);
            _BlackfinVersion.SetLocationNodes(LocationID.IDNode, true);
            _FpgaVersion.SetLocationNodes(LocationID.IDNode, true);
            _Version.SetLocationNodes(LocationID.IDNode, true);
            _XMOSVersion.SetLocationNodes(LocationID.IDNode, true);
            foreach (CAVBStream obj in _Listeners) { obj.SetLocationNodes(LocationID.IDNode, true); }
            foreach (CAVBStream obj in _Talkers) { obj.SetLocationNodes(LocationID.IDNode, true); }
        }

        /// <summary>
        /// Treats this node's path as a prefix of the requested one. With an own path of [A,B], a
        /// request for [A,B] returns this and [A,B,C] is searched among the children. [A,X] fails
        /// at the second node and [A] is too short, so both return null.
        /// </summary>
        public override Object GetLocalObject(CLocationID locationid)
        {
            Object obj = null;
            CLocationID lid = LocationID;
            if (lid.Count <= locationid.Count)
            {
                Boolean match = true;
                for (UInt16 i = 0; i < lid.Count; i++)
                {
                    if ((!lid.IDNode[i].Equals(locationid.IDNode[i])))
                    {
                        match = false;
                        break;
                    }
                }
                if (match == true)
                {
                    // A longer path belongs to a descendant, searched in GetLocalObjectFromChild's
                    // order.
                    if (locationid.Count > lid.Count) // If not local, check children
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
        /// Uses the same prefix match as GetLocalObject. At this node's own path only a CAVB is
        /// accepted, and its values are copied in with SetValues rather than replacing this
        /// instance, so existing references stay valid. Anything else returns false.
        /// </summary>
        public override Boolean SetLocalObject(CLocationID locationid, Object obj)
        {
            Boolean retval = false;
            CLocationID lid = LocationID;
            if (lid.Count <= locationid.Count)
            {
                Boolean match = true;
                for (UInt16 i = 0; i < lid.Count; i++)
                {
                    if (!lid.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        match = false;
                        break;
                    }
                }
                if (match == true)
                {
                    if (locationid.Count > lid.Count) // If not local, check children
                    {
                        retval = SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        if (obj is CAVB)
                        {
                            this.SetValues((CAVB)obj);
                            retval = true;
                        }
                    }
                }
            }
            return retval;
        }

        /// <summary>
        /// Resolves the path first, so the property ID is looked up on whatever object the path
        /// names: this node, a version or a stream. A null result means the path did not resolve,
        /// the target is of another type, or the property itself gave null.
        /// </summary>
        public override Object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            Object val = null;
            Object obj = GetLocalObject(locationid);
            if (obj != null)
            {
                if (obj is CAVB)
                {
                    // The five AVB IDs are answered from this instance; any other ID falls back to
                    // the channel properties through base.GetValue.
                    switch (propertyid)
                    {
                        case 108:
                            val = SerialNumber;
                            break;
                        case 118:
                            val = MacAddress;
                            break;
                        case 139:
                            val = NumberTalkers;
                            break;
                        case 140:
                            val = NumberListeners;
                            break;
                        case 141:
                            val = Linked;
                            break;
                        default:
                            val = base.GetValue(locationid, propertyid); // Get value for base class
                            break;
                    }
                }
                else
                {
                    // A version or stream target receives the same path and property ID and
                    // answers from its own data.
                    if (obj is CVersion) val = ((CVersion)obj).GetValue(locationid, propertyid);
                    if (obj is CVersion) val = ((CVersion)obj).GetValue(locationid, propertyid);
                    if (obj is CVersion) val = ((CVersion)obj).GetValue(locationid, propertyid);
                    if (obj is CVersion) val = ((CVersion)obj).GetValue(locationid, propertyid);
                    if (obj is CAVBStream) val = ((CAVBStream)obj).GetValue(locationid, propertyid);
                    if (obj is CAVBStream) val = ((CAVBStream)obj).GetValue(locationid, propertyid);
                }
            }
            return val;
        }

        /// <summary>
        /// Routes a write the same way GetValue routes a read. Values pass through System.Convert
        /// before reaching the validating setters.
        /// </summary>
        public override Boolean SetValue(CLocationID locationid, UInt32 propertyid, Object value)
        {
            Boolean retval = false;
            Object obj = GetLocalObject(locationid);
            if (obj != null)
            {
                if (obj is CAVB)
                {
                    switch (propertyid)
                    {
                        case 108:
                            SerialNumber = System.Convert.ToString(value);
                            break;
                        case 118:
                            MacAddress = System.Convert.ToString(value);
                            break;
                        case 139:
                            // Convert.ToByte throws OverflowException for numbers outside 0..255,
                            // and nothing here catches it; values from 5 to 255 convert and are
                            // then clamped to 4 by the setter.
                            NumberTalkers = System.Convert.ToByte(value);
                            break;
                        case 140:
                            NumberListeners = System.Convert.ToByte(value);
                            break;
                        case 141:
                            Linked = System.Convert.ToByte(value);
                            break;
                        default:
                            retval = base.SetValue(locationid, propertyid, value); // Set value for base class
                            break;
                    }
                    // Once the path names this node, the result is true, even if a setter dropped
                    // the value or the base call returned false.
                    retval = true;
                }
                else
                {
                    if (obj is CVersion) retval = ((CVersion)obj).SetValue(locationid, propertyid, value);
                    if (obj is CVersion) retval = ((CVersion)obj).SetValue(locationid, propertyid, value);
                    if (obj is CVersion) retval = ((CVersion)obj).SetValue(locationid, propertyid, value);
                    if (obj is CVersion) retval = ((CVersion)obj).SetValue(locationid, propertyid, value);
                    // A stream target is handed to the stream's own SetValue with the same path
                    // and property ID.
                    if (obj is CAVBStream) retval = ((CAVBStream)obj).SetValue(locationid, propertyid, value);
                    if (obj is CAVBStream) retval = ((CAVBStream)obj).SetValue(locationid, propertyid, value);
                    else retval = base.SetValue(locationid, propertyid, value); // Set value for base class
                }
            }
            return retval;
        }

        /// <summary>
        /// Accepts any non-null string of at most SerialNumber_Max (20) characters, the empty
        /// string included; the content is not checked.
        /// </summary>
        protected Boolean IsValidSerialNumber(String serialnumber)
        {
            Boolean valid = true;
            if ((serialnumber == null) || (serialnumber.Length < 0) || (serialnumber.Length > SerialNumber_Max)) valid = false;
            return valid;
        }

        /// <summary>
        /// Only null and length are checked, so any 20-character string passes whatever its format.
        /// </summary>
        protected Boolean IsValidMacAddress(String macaddress)
        {
            Boolean valid = true;
            if ((macaddress == null) || (macaddress.Length < 0) || (macaddress.Length > MacAddress_Max)) valid = false;
            return valid;
        }

        /// <summary>
        /// Accepts 0..NumberTalkers_Max. Trace for 3: 3 &lt;= 4, then (3 - 0) % 1 = 0, so it is
        /// valid, while 5 fails the range test. The step test only matters when Increment is above
        /// 1, and the Max value is exempt from it.
        /// </summary>
        protected Boolean IsValidNumberTalkers(byte numbertalkers)
        {
            Boolean valid = true;
            if ((numbertalkers < 0) || (numbertalkers > NumberTalkers_Max)) valid = false;
            else if (((numbertalkers - NumberTalkers_Min) % NumberTalkers_Increment != 0) && (numbertalkers != NumberTalkers_Max)) valid = false;
            return valid;
        }

        /// <summary>
        /// Same rule as IsValidNumberTalkers, applied with the listener limits.
        /// </summary>
        protected Boolean IsValidNumberListeners(byte numberlisteners)
        {
            Boolean valid = true;
            if ((numberlisteners < 0) || (numberlisteners > NumberListeners_Max)) valid = false;
            else if (((numberlisteners - NumberListeners_Min) % NumberListeners_Increment != 0) && (numberlisteners != NumberListeners_Max)) valid = false;
            return valid;
        }

        /// <summary>
        /// With Max 1, Min 0 and a step of 1, this accepts exactly 0 and 1.
        /// </summary>
        protected Boolean IsValidLinked(byte linked)
        {
            Boolean valid = true;
            if ((linked < 0) || (linked > Linked_Max)) valid = false;
            else if (((linked - Linked_Min) % Linked_Increment != 0) && (linked != Linked_Max)) valid = false;
            return valid;
        }

        /// <summary>
        /// Delegates to the stored version's Equals, as do the three methods that follow.
        /// </summary>
        public Boolean BlackfinVersionEquals(CVersion other)
        {
            Boolean retval = true;
            retval = _BlackfinVersion.Equals(other);
            return retval;

        }

        public Boolean FpgaVersionEquals(CVersion other)
        {
            Boolean retval = true;
            retval = _FpgaVersion.Equals(other);
            return retval;

        }

        public Boolean VersionEquals(CVersion other)
        {
            Boolean retval = true;
            retval = _Version.Equals(other);
            return retval;

        }

        public Boolean XMOSVersionEquals(CVersion other)
        {
            Boolean retval = true;
            retval = _XMOSVersion.Equals(other);
            return retval;

        }

        /// <summary>
        /// Compares only the first other.Length slots, so an empty array gives true. An array of
        /// more than four elements makes _Listeners[i] throw IndexOutOfRangeException.
        /// </summary>
        public Boolean ListenersEquals(CAVBStream[] other)
        {
            Boolean retval = true;
            for (int i = 0; i < other.Length; ++i) { retval = _Listeners[i].Equals(other[i]); if (retval == false) break; }
            return retval;

        }

        /// <summary>
        /// Same prefix comparison as ListenersEquals, applied to the talker slots.
        /// </summary>
        public Boolean TalkersEquals(CAVBStream[] other)
        {
            Boolean retval = true;
            for (int i = 0; i < other.Length; ++i) { retval = _Talkers[i].Equals(other[i]); if (retval == false) break; }
            return retval;

        }

        /// <summary>
        /// Tries the base children first, then the Blackfin, FPGA, main and XMOS versions, then
        /// listeners 0..3 and talkers 0..3, returning the first non-null hit. Each slot is called
        /// directly, so none of them may be null here.
        /// </summary>
        protected Object GetLocalObjectFromChild(CLocationID locationid)
        {
            Object obj = null;
            obj = base.GetLocalObjectFromChild(locationid); // Get from base class
            if (obj == null) obj = _BlackfinVersion.GetLocalObject(locationid);
            if (obj == null) obj = _FpgaVersion.GetLocalObject(locationid);
            if (obj == null) obj = _Version.GetLocalObject(locationid);
            if (obj == null) obj = _XMOSVersion.GetLocalObject(locationid);
            if (obj == null) for (int i = 0; i < _Listeners.Length; i++) { obj = _Listeners[i].GetLocalObject(locationid); if (obj != null) break; }
            if (obj == null) for (int i = 0; i < _Talkers.Length; i++) { obj = _Talkers[i].GetLocalObject(locationid); if (obj != null) break; }
            return obj;
        }

        /// <summary>
        /// Same search order as GetLocalObjectFromChild; it stops at the first child that accepts
        /// the object.
        /// </summary>
        protected Boolean SetLocalObjectToChild(CLocationID locationid, Object obj)
        {
            Boolean retval = false;
            retval = base.SetLocalObjectToChild(locationid, obj); // Set to base class
            if (retval == false) retval = _BlackfinVersion.SetLocalObject(locationid, obj);
            if (retval == false) retval = _FpgaVersion.SetLocalObject(locationid, obj);
            if (retval == false) retval = _Version.SetLocalObject(locationid, obj);
            if (retval == false) retval = _XMOSVersion.SetLocalObject(locationid, obj);
            if (retval == false) for (int i = 0; i < _Listeners.Length; i++) { retval = _Listeners[i].SetLocalObject(locationid, obj); if (retval == true) break; }
            if (retval == false) for (int i = 0; i < _Talkers.Length; i++) { retval = _Talkers[i].SetLocalObject(locationid, obj); if (retval == true) break; }
            return retval;
        }
        
        // Declare INotifyPropertyChanged Members
        public override event PropertyChangedEventHandler PropertyChanged;

        // Declare INotifyPropertyChanged Methods
        protected override void OnPropertyChanged(String name)
        {
            // Raises the event only when there is a subscriber and SetPayloadData has not muted
            // notifications, with this object as the sender.
            if (PropertyChanged != null && _SendNotification == true)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Chains to base(obj) rather than this(), so the parameterless constructor body does not
        /// run. The struct strings start null and stay null when the source's strings are null,
        /// because the setters reject null.
        /// </summary>
        public CAVB(RmrProtocol_V2.CAVB obj) : base(obj)
        {
            this.Linked = obj.Linked;
            this.MacAddress = obj.MacAddress;
            this.NumberListeners = obj.NumberListeners;
            this.NumberTalkers = obj.NumberTalkers;
            this.SerialNumber = obj.SerialNumber;
            this.BlackfinVersion = new CVersion(obj.BlackfinVersion);
            this.FpgaVersion = new CVersion(obj.FpgaVersion);
            // The setter keeps the four-slot array, and the loop runs over this.Listeners.Length,
            // which is 4. The source must therefore supply exactly four listeners: fewer makes
            // obj.Listeners[i] throw and more makes CopyTo throw. The same holds for talkers
            // below.
            this.Listeners = new CAVBStream[obj.Listeners.Length];
            for (int i = 0; i < this.Listeners.Length; ++i) this.Listeners[i] = new CAVBStream(obj.Listeners[i]);
            this.Talkers = new CAVBStream[obj.Talkers.Length];
            for (int i = 0; i < this.Talkers.Length; ++i) this.Talkers[i] = new CAVBStream(obj.Talkers[i]);
            this.Version = new CVersion(obj.Version);
            this.XMOSVersion = new CVersion(obj.XMOSVersion);
        }

        /// <summary>
        /// Same conversion as the constructor above, for the RmrProtocol CAVB type, with the same
        /// exactly-four requirement for listeners and talkers.
        /// </summary>
        public CAVB(RmrProtocol.CAVB obj) : base(obj)
        {
            this.Linked = obj.Linked;
            this.MacAddress = obj.MacAddress;
            this.NumberListeners = obj.NumberListeners;
            this.NumberTalkers = obj.NumberTalkers;
            this.SerialNumber = obj.SerialNumber;
            this.BlackfinVersion = new CVersion(obj.BlackfinVersion);
            this.FpgaVersion = new CVersion(obj.FpgaVersion);
            this.Listeners = new CAVBStream[obj.Listeners.Length];
            for (int i = 0; i < this.Listeners.Length; ++i) this.Listeners[i] = new CAVBStream(obj.Listeners[i]);
            this.Talkers = new CAVBStream[obj.Talkers.Length];
            for (int i = 0; i < this.Talkers.Length; ++i) this.Talkers[i] = new CAVBStream(obj.Talkers[i]);
            this.Version = new CVersion(obj.Version);
            this.XMOSVersion = new CVersion(obj.XMOSVersion);
        }
    } // End class CAVB
} // End namespace IxteLix
