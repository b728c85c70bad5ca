/*
 * Models a ten-band graphic equalizer that can be found by a location path and converted to and
 * from C1Packet payloads. ID and EqAction live in a packed private struct, while the location path
 * and the ten CEQBand children are held as separate objects. Setters clamp values to the published
 * ranges and raise PropertyChanged unless notifications are suspended. GetPayloadData writes ID,
 * EqAction, the location sub-payload and then bands 0 to 9 in that order, and SetPayloadData reads
 * them back in the same order, so the two must change together. Path lookups treat this object's
 * own path as a prefix and hand longer paths down to the bands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace IxteLix
{
    public class CGraphicEqualizer : IGraphicEqualizer, INotifyPropertyChanged
    {
        /// <summary>
        /// Chains to this(), so it starts from ten default bands and default values, then
        /// overwrites them from the source object.
        /// </summary>
        public CGraphicEqualizer(RmrProtocol_V2.CGraphicEqualizer obj)
            : this()
        {
            // The converted array goes through the EQBand setter, which copies it into a fresh
            // array of the current length of ten. A source with more than ten bands makes CopyTo
            // throw, and one with fewer leaves the trailing slots null.
            this.EQBand = new CEQBand[obj.EQBand.Length];
            for (int index = 0; index < this.EQBand.Length; index++)
            {
                this.EQBand[index] = new CEQBand(obj.EQBand[index]);
            }
            // Goes through the clamping setter, so a source action of 7 is stored as 2.
            this.EqAction = obj.EqAction;
            this.ID = obj.ID;
            // Wrapped in a new CLocationID built from the source's location rather than holding
            // the source's object.
            this.LocationID = new CLocationID(obj.LocationID);
        }

        /// <summary>
        /// Builds from an RmrProtocol.CGraphicEqualizer, whose Enable field feeds EqAction through
        /// the same clamping setter.
        /// </summary>
        public CGraphicEqualizer(RmrProtocol.CGraphicEqualizer obj)
            : this()
        {
            this.EQBand = new CEQBand[0];
            for (int index = 0; index < this.EQBand.Length; index++)
            {
                this.EQBand[index] = new CEQBand();
                this.EQBand[index].EqFilter = System.Convert.ToDecimal(obj.EqFilter[index]);
            }
            this.EqAction = obj.Enable;
            this.ID = obj.ID;
            this.LocationID = new CLocationID(obj.LocationID);
        }
        #region Structures
        /// <summary>
        /// Holds the two scalar fields with sequential layout and one-byte packing. GetPayloadData
        /// writes these fields by hand, ID as four bytes and then EqAction as one, rather than
        /// marshalling the struct.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SGraphicEqualizer
        {
            // Unique ID for this object (read only property)
            public uint ID;
            // Optional Directive to tell what action we are doing toward the EQ ( 0 = disable, 1 = enable, 2 = toggle, can use other values as well if desired)
            public byte EqAction;
        }
        #endregion

        #region Class variables/methods
        /// <summary>
        /// Kept as a field, not a property, so assignments like _GraphicEqualizer.ID = value change
        /// the stored struct itself and not a copy.
        /// </summary>
        private SGraphicEqualizer _GraphicEqualizer = new SGraphicEqualizer();

        private CLocationID _LocationID = new CLocationID();

        /// <summary>
        /// Exactly ten slots. SetDefaultValues, SetValues, Equals, GetPayloadData and
        /// SetPayloadData all address indices 0 to 9 directly, so this length must not change.
        /// </summary>
        private CEQBand[] _EQBand = new CEQBand[10];

        /// <summary>
        /// When false, OnPropertyChanged raises nothing. SetPayloadData clears it for a quiet bulk
        /// update and sets it back afterwards, on failure as well.
        /// </summary>
        private bool _SendNotification = true;


        /// <summary>
        /// Fills every band slot before SetDefaultValues runs, and SetDefaultValues then gives band
        /// n the ID n.
        /// </summary>
        public CGraphicEqualizer()
        {
            // Initialise class variables
            _EQBand[0] = new CEQBand();
            _EQBand[1] = new CEQBand();
            _EQBand[2] = new CEQBand();
            _EQBand[3] = new CEQBand();
            _EQBand[4] = new CEQBand();
            _EQBand[5] = new CEQBand();
            _EQBand[6] = new CEQBand();
            _EQBand[7] = new CEQBand();
            _EQBand[8] = new CEQBand();
            _EQBand[9] = new CEQBand();
            SetDefaultValues();
            // Initialising default values and overwrite class variables
        }
        /// <summary>
        /// Starts from defaults. SetValues then takes the other object's ID, action and location,
        /// plus new CEQBand instances built from each of its ten bands.
        /// </summary>
        public CGraphicEqualizer(CGraphicEqualizer graphicequalizer)
            : this()
        {
            SetValues(graphicequalizer);
        }
        ~CGraphicEqualizer()
        {
        }
        //----------------------------------------------------------------
        // Member access
        //----------------------------------------------------------------
        /// <summary>
        /// ID object
        /// ID is a value that will uniquely identify an object.
        /// </summary>
        public uint ID
        {
            // Clamps before validating, so 4294967295 becomes 4294967000, which IsValidID accepts;
            // the value is then stored and ID is announced.
            set
            {
                if (value > 4294967000)
                    value = 4294967000;
                if (value < 0)
                    value = 0;
                if (this.IsValidID(value))
                {
                    this._GraphicEqualizer.ID = value;
                    this.OnPropertyChanged("ID");
                }
            }
            get
            {
                return _GraphicEqualizer.ID;
            }
        }
        /// <summary>
        /// Matches the limit used by the ID setter's clamp and by IsValidID.
        /// </summary>
        public static uint ID_Max
        {
            get
            {
                return 4294967000;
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
        /// <summary>
        /// Key that GetValue and SetValue switch on to reach ID.
        /// </summary>
        public static uint ID_PropertyID
        {
            get
            {
                return 154;
            }
        }
        /// <summary>
        /// EqAction object
        /// EqAction will tell what action to do to the GEQ. 0 = disable, 1 = enable, 2 = toggle.
        /// </summary>
        public byte EqAction
        {
            // Clamped to the range 0 to 2 first, so 5 is stored as 2 and raises an EqAction
            // notification.
            set
            {
                if (value > 2)
                    value = 2;
                if (value < 0)
                    value = 0;
                if (this.IsValidEqAction(value))
                {
                    this._GraphicEqualizer.EqAction = value;
                    this.OnPropertyChanged("EqAction");
                }
            }
            get
            {
                return _GraphicEqualizer.EqAction;
            }
        }
        /// <summary>
        /// Same upper limit that the EqAction setter clamps to.
        /// </summary>
        public static byte EqAction_Max
        {
            get
            {
                return 2;
            }
        }
        public static byte EqAction_Min
        {
            get
            {
                return 0;
            }
        }
        public static byte EqAction_Default
        {
            get
            {
                return 0;
            }
        }
        public static byte EqAction_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte EqAction_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool EqAction_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint EqAction_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string EqAction_Description
        {
            get
            {
                return "EqAction will tell what action to do to the GEQ. 0 = disable, 1 = enable, 2 = toggle.";
            }
        }
        /// <summary>
        /// Key that GetValue and SetValue switch on to reach EqAction.
        /// </summary>
        public static uint EqAction_PropertyID
        {
            get
            {
                return 188;
            }
        }
        /// <summary>
        /// LocationID object
        /// LocationID - Location of object, object can be located within this object.
        /// </summary>
        public CLocationID LocationID
        {
            // Stores the reference as given and raises no notification. SetLocationNodes later
            // writes into whatever instance is held here.
            set
            {
                _LocationID = value;
            }
            get
            {
                return _LocationID;
            }
        }
        /// <summary>
        /// EQBand object
        /// EQBand
        /// </summary>
        public CEQBand[] EQBand
        {
            // Replaces the array with a new one of the current length and copies value into it
            // from index 0, so the array stays ten long. A longer value throws from CopyTo, and a
            // shorter one leaves the later slots null. The slots hold the caller's band
            // references.
            set
            {
                _EQBand = new CEQBand[_EQBand.Length];
                value.CopyTo(_EQBand, 0);
            }
            // Returns the live array, so writes like EQBand[3] = x change this object's bands
            // directly without passing through the setter.
            get
            {
                return _EQBand;
            }
        }
        /// <summary>
        /// Returns null for an index past the last band instead of throwing; for example, index 10
        /// gives null.
        /// </summary>
        public CEQBand GetEQBand(uint index)
        {
            CEQBand eqband = null;

            if ((index >= 0) && (index < _EQBand.Length))
            {
                eqband = _EQBand[(int)index];
            }

            return eqband;
        }
        /// <summary>
        /// Stores the given band reference, null included. It reports false for an index of ten or
        /// more and leaves the array untouched.
        /// </summary>
        public bool SetEQBand(uint index, CEQBand eqband)
        {
            bool success = false;

            if ((index >= 0) && (index < _EQBand.Length))
            {
                _EQBand[(int)index] = eqband;
                success = true;
            }

            return success;
        }
        //----------------------------------------------------------------
        // Member functions
        //----------------------------------------------------------------
        public virtual void SetDefaultValues()
        {
            // Goes through the setters, so both resets raise PropertyChanged while notifications
            // are on.
            this.ID = 0;
            this.EqAction = 0;
            this.LocationID.SetDefaultValues();
            // Recreates a missing band before resetting it, then numbers the bands 0 to 9 by
            // position.
            if (_EQBand[0] == null) 
                _EQBand[0] = new CEQBand();
            _EQBand[0].SetDefaultValues();
            this.EQBand[0].ID = 0;
            if (_EQBand[1] == null) 
                _EQBand[1] = new CEQBand();
            _EQBand[1].SetDefaultValues();
            this.EQBand[1].ID = 1;
            if (_EQBand[2] == null) 
                _EQBand[2] = new CEQBand();
            _EQBand[2].SetDefaultValues();
            this.EQBand[2].ID = 2;
            if (_EQBand[3] == null) 
                _EQBand[3] = new CEQBand();
            _EQBand[3].SetDefaultValues();
            this.EQBand[3].ID = 3;
            if (_EQBand[4] == null) 
                _EQBand[4] = new CEQBand();
            _EQBand[4].SetDefaultValues();
            this.EQBand[4].ID = 4;
            if (_EQBand[5] == null) 
                _EQBand[5] = new CEQBand();
            _EQBand[5].SetDefaultValues();
            this.EQBand[5].ID = 5;
            if (_EQBand[6] == null) 
                _EQBand[6] = new CEQBand();
            _EQBand[6].SetDefaultValues();
            this.EQBand[6].ID = 6;
            if (_EQBand[7] == null) 
                _EQBand[7] = new CEQBand();
            _EQBand[7].SetDefaultValues();
            this.EQBand[7].ID = 7;
            if (_EQBand[8] == null) 
                _EQBand[8] = new CEQBand();
            _EQBand[8].SetDefaultValues();
            this.EQBand[8].ID = 8;
            if (_EQBand[9] == null) 
                _EQBand[9] = new CEQBand();
            _EQBand[9].SetDefaultValues();
            this.EQBand[9].ID = 9;
        }
        /// <summary>
        /// Writes through the live array. Each slot gets a new CEQBand built from the matching
        /// source band, so the slots do not hold the source's band objects. The source must have
        /// all ten bands set, since each index is read.
        /// </summary>
        public void SetValues(CGraphicEqualizer graphicequalizer)
        {
            this.ID = graphicequalizer.ID;
            this.EqAction = graphicequalizer.EqAction;
            this.LocationID = new CLocationID(graphicequalizer.LocationID);
            this.EQBand[0] = new CEQBand(graphicequalizer.EQBand[0]);
            this.EQBand[1] = new CEQBand(graphicequalizer.EQBand[1]);
            this.EQBand[2] = new CEQBand(graphicequalizer.EQBand[2]);
            this.EQBand[3] = new CEQBand(graphicequalizer.EQBand[3]);
            this.EQBand[4] = new CEQBand(graphicequalizer.EQBand[4]);
            this.EQBand[5] = new CEQBand(graphicequalizer.EQBand[5]);
            this.EQBand[6] = new CEQBand(graphicequalizer.EQBand[6]);
            this.EQBand[7] = new CEQBand(graphicequalizer.EQBand[7]);
            this.EQBand[8] = new CEQBand(graphicequalizer.EQBand[8]);
            this.EQBand[9] = new CEQBand(graphicequalizer.EQBand[9]);
        }

        /// <summary>
        /// Compares the stored fields in order and stops at the first difference. Location and
        /// bands are compared with their own Equals, so both objects need all ten band slots
        /// filled.
        /// </summary>
        public override bool Equals(object other)
        {
            return ((other is CGraphicEqualizer) &&
                    (this._GraphicEqualizer.ID == ((CGraphicEqualizer)other)._GraphicEqualizer.ID) &&
                    (this._GraphicEqualizer.EqAction == ((CGraphicEqualizer)other)._GraphicEqualizer.EqAction) &&
                    (this._LocationID.Equals(((CGraphicEqualizer)other)._LocationID)) &&
                    (this._EQBand[0].Equals(((CGraphicEqualizer)other)._EQBand[0])) &&
                    (this._EQBand[1].Equals(((CGraphicEqualizer)other)._EQBand[1])) &&
                    (this._EQBand[2].Equals(((CGraphicEqualizer)other)._EQBand[2])) &&
                    (this._EQBand[3].Equals(((CGraphicEqualizer)other)._EQBand[3])) &&
                    (this._EQBand[4].Equals(((CGraphicEqualizer)other)._EQBand[4])) &&
                    (this._EQBand[5].Equals(((CGraphicEqualizer)other)._EQBand[5])) &&
                    (this._EQBand[6].Equals(((CGraphicEqualizer)other)._EQBand[6])) &&
                    (this._EQBand[7].Equals(((CGraphicEqualizer)other)._EQBand[7])) &&
                    (this._EQBand[8].Equals(((CGraphicEqualizer)other)._EQBand[8])) &&
                    (this._EQBand[9].Equals(((CGraphicEqualizer)other)._EQBand[9])));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual bool IsValid()
        {
            return IsValidID(_GraphicEqualizer.ID) ||
                   IsValidEqAction(_GraphicEqualizer.EqAction);
        }
        /// <summary>
        /// Produces one payload whose body is ID, EqAction, the location sub-payload and the ten
        /// band sub-payloads back to back. It returns false if any step throws.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;

            // Starts a payload tagged with the GraphicEqualizer type; the body is filled in below.
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.GraphicEqualizer, 3);

            try
            {
                // Each child serializes itself first, so its length is known before the buffer is
                // sized.
                C1Packet.SPayload locationIDpayload;
                _LocationID.GetPayloadData(out locationIDpayload);
                C1Packet.SPayload edpayload0;
                _EQBand[0].GetPayloadData(out edpayload0);
                C1Packet.SPayload edpayload1;
                _EQBand[1].GetPayloadData(out edpayload1);
                C1Packet.SPayload edpayload2;
                _EQBand[2].GetPayloadData(out edpayload2);
                C1Packet.SPayload edpayload3;
                _EQBand[3].GetPayloadData(out edpayload3);
                C1Packet.SPayload edpayload4;
                _EQBand[4].GetPayloadData(out edpayload4);
                C1Packet.SPayload edpayload5;
                _EQBand[5].GetPayloadData(out edpayload5);
                C1Packet.SPayload edpayload6;
                _EQBand[6].GetPayloadData(out edpayload6);
                C1Packet.SPayload edpayload7;
                _EQBand[7].GetPayloadData(out edpayload7);
                C1Packet.SPayload edpayload8;
                _EQBand[8].GetPayloadData(out edpayload8);
                C1Packet.SPayload edpayload9;
                _EQBand[9].GetPayloadData(out edpayload9);
                uint index = 0;
                // Five bytes cover ID and EqAction, and each child adds its payload length. For
                // example, a 20-byte location and ten 12-byte bands give 5 + 20 + 120 = 145 bytes.
                uint size = 5 + locationIDpayload.Header.PayloadLength + edpayload0.Header.PayloadLength + edpayload1.Header.PayloadLength + edpayload2.Header.PayloadLength + edpayload3.Header.PayloadLength + edpayload4.Header.PayloadLength + edpayload5.Header.PayloadLength + edpayload6.Header.PayloadLength + edpayload7.Header.PayloadLength + edpayload8.Header.PayloadLength + edpayload9.Header.PayloadLength;
                payload.Payload = new byte[size];

                // ID fills the first four bytes in the platform's byte order, as BitConverter
                // produces it.
                BitConverter.GetBytes(_GraphicEqualizer.ID).CopyTo(payload.Payload, index);
                index += 4;

                payload.Payload[index++] = _GraphicEqualizer.EqAction;

                // Each child is written at the running offset, which then moves by that child's
                // header length, the same amounts that were summed into size.
                C1Packet.PayloadToByteArray(locationIDpayload).CopyTo(payload.Payload, index);
                index += locationIDpayload.Header.PayloadLength;

                C1Packet.PayloadToByteArray(edpayload0).CopyTo(payload.Payload, index);
                index += edpayload0.Header.PayloadLength;

                C1Packet.PayloadToByteArray(edpayload1).CopyTo(payload.Payload, index);
                index += edpayload1.Header.PayloadLength;

                C1Packet.PayloadToByteArray(edpayload2).CopyTo(payload.Payload, index);
                index += edpayload2.Header.PayloadLength;

                C1Packet.PayloadToByteArray(edpayload3).CopyTo(payload.Payload, index);
                index += edpayload3.Header.PayloadLength;

                C1Packet.PayloadToByteArray(edpayload4).CopyTo(payload.Payload, index);
                index += edpayload4.Header.PayloadLength;

                C1Packet.PayloadToByteArray(edpayload5).CopyTo(payload.Payload, index);
                index += edpayload5.Header.PayloadLength;

                C1Packet.PayloadToByteArray(edpayload6).CopyTo(payload.Payload, index);
                index += edpayload6.Header.PayloadLength;

                C1Packet.PayloadToByteArray(edpayload7).CopyTo(payload.Payload, index);
                index += edpayload7.Header.PayloadLength;

                C1Packet.PayloadToByteArray(edpayload8).CopyTo(payload.Payload, index);
                index += edpayload8.Header.PayloadLength;

                C1Packet.PayloadToByteArray(edpayload9).CopyTo(payload.Payload, index);
                index += edpayload9.Header.PayloadLength;

                // Runs after all bytes are written, so the header reflects the finished body.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any exception during building yields false, and payload may then be only partly
                // filled.
                success = false;
            }

            return success;
        }
        /// <summary>
        /// Reads a payload in the layout GetPayloadData writes. isCopy keeps this object's own ID
        /// and location while taking the action and band contents. sendNotifications set to false
        /// swaps the per-field events for one event at the end.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
        {
            bool success = true;

            // Only payloads tagged as GraphicEqualizer are read; any other type returns false with
            // nothing changed.
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.GraphicEqualizer)
            {
                try
                {
                    // Suspending here lets the whole read update fields quietly and announce the
                    // change once at the end.
                    if (!sendNotifications)
                        _SendNotification = false;
                    uint index = 0;

                    // With isCopy the ID is kept, but the offset still skips its four bytes so
                    // later fields line up.
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(payload.Payload, (int)index);
                    }
                    index += 4;

                    // EqAction is taken in both modes, through the clamping setter.
                    EqAction = payload.Payload[index++];

                    // The location sub-payload is always parsed so that index moves past it, even
                    // when isCopy skips applying it.
                    C1Packet.SPayload locationIDpayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    if (!isCopy)
                    {
                        LocationID.SetPayloadData(locationIDpayload, isCopy, sendNotifications);
                    }

                    // ByteArrayToPayload moves index past each band's bytes, so bands must be read
                    // in the same 0 to 9 order that GetPayloadData wrote them.
                    C1Packet.SPayload edpayload0 = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    EQBand[0].SetPayloadData(edpayload0, isCopy, sendNotifications);

                    C1Packet.SPayload edpayload1 = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    EQBand[1].SetPayloadData(edpayload1, isCopy, sendNotifications);

                    C1Packet.SPayload edpayload2 = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    EQBand[2].SetPayloadData(edpayload2, isCopy, sendNotifications);

                    C1Packet.SPayload edpayload3 = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    EQBand[3].SetPayloadData(edpayload3, isCopy, sendNotifications);

                    C1Packet.SPayload edpayload4 = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    EQBand[4].SetPayloadData(edpayload4, isCopy, sendNotifications);

                    C1Packet.SPayload edpayload5 = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    EQBand[5].SetPayloadData(edpayload5, isCopy, sendNotifications);

                    C1Packet.SPayload edpayload6 = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    EQBand[6].SetPayloadData(edpayload6, isCopy, sendNotifications);

                    C1Packet.SPayload edpayload7 = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    EQBand[7].SetPayloadData(edpayload7, isCopy, sendNotifications);

                    C1Packet.SPayload edpayload8 = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    EQBand[8].SetPayloadData(edpayload8, isCopy, sendNotifications);

                    C1Packet.SPayload edpayload9 = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    EQBand[9].SetPayloadData(edpayload9, isCopy, sendNotifications);

                    // Restores notifications and raises a single GraphicEqualizer change in place
                    // of the suppressed per-field ones.
                    if (!sendNotifications)
                    {
                        _SendNotification = true;
                        OnPropertyChanged("GraphicEqualizer");
                    }
                }
                catch
                {
                    // The flag is restored on failure too, but fields read before the exception
                    // keep their new values.
                    if (!sendNotifications)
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
        /// Extends the parent path with a node for this object and stores the result as this
        /// object's location, then passes the resulting path to every band.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode)
            {
                CIDNode node = new CIDNode();
                node.ObjectID = ID;
                node.Type = (ushort)Constants.EObjects.GraphicEqualizer;

                // Copies the parent nodes and appends this one last. A two-node parent path yields
                // a three-node array.
                CIDNode[] array = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    array[i] = nodes[i];
                }
                array[array.Length - 1] = node;

                LocationID.VersionNumber = 1;
                // Count is a byte, so a path of 256 nodes would wrap to 0.
                LocationID.Count = (byte)array.Length;
                LocationID.IDNode = array;
                C1Packet.SPayload payload;
                // The location is serialized here only to learn its size for TotalSize.
                LocationID.GetPayloadData(out payload);
                LocationID.TotalSize = payload.Header.PayloadLength;
            }

            // Runs even when addNode is false, handing the bands the current path unchanged.
            foreach(CEQBand node in this.EQBand)
            {
                node.SetLocationNodes(this.LocationID.IDNode);
            }
        }

        /// <summary>
        /// Treats this object's path as a prefix of the requested one. It returns null when this
        /// path is longer or any node differs, returns this on an equal-length match, and searches
        /// the bands when the request is longer. With a 2-node path here, a 3-node request sharing
        /// both nodes goes to the bands, while a 1-node request gives null.
        /// </summary>
        public virtual object GetLocalObject(CLocationID locationid)
        {
            object localobj = null;

            CLocationID thisLID = LocationID;
            if (!(thisLID.Count > locationid.Count))
            {
                bool equal = true;
                for (ushort index = 0; index < thisLID.Count; ++index)
                {
                    if (!(thisLID.IDNode[index].Equals(locationid.IDNode[index])))
                    {
                        equal = false;
                        break;
                    }
                }
                if (equal)
                {
                    if (locationid.Count > thisLID.Count)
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

        /// <summary>
        /// Uses the same prefix match as GetLocalObject. On an exact match only a CGraphicEqualizer
        /// is accepted and copied in with SetValues, which also takes its ID and location; any
        /// other type returns false.
        /// </summary>
        public virtual bool SetLocalObject(CLocationID locationid, object obj)
        {
            bool success = false;

            CLocationID thisLID = LocationID;
            if (!(thisLID.Count > locationid.Count))
            {
                bool equal = true;
                for (ushort index = 0; index < thisLID.Count; ++index)
                {
                    if (!thisLID.IDNode[index].Equals(locationid.IDNode[index]))
                    {
                        equal = false;
                        break;
                    }
                }
                if (equal)
                {
                    if (locationid.Count > thisLID.Count)
                    {
                        success = SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        if (obj is CGraphicEqualizer)
                        {
                            SetValues((CGraphicEqualizer)obj);
                            success = true;
                        }
                    }
                }
            }

            return success;
        }

        /// <summary>
        /// Resolves the path first. On this object, key 154 returns ID, 188 returns EqAction and
        /// any other key gives null. A band match defers to that band's GetValue with the same path
        /// and key.
        /// </summary>
        public virtual object GetValue(CLocationID locationid, uint propertyid)
        {
            object value = null;

            object obj = GetLocalObject(locationid);
            if (obj != null)
            {
                if (obj is CGraphicEqualizer)
                {
                    switch(propertyid)
                    {
                        case 154:
                            value = ID;
                            break;
                        case 188:
                            value = EqAction;
                            break;
                    }
                }
                else if (obj is CEQBand)
                {
                    value = ((CEQBand)obj).GetValue(locationid, propertyid);
                }
            }

            return value;
        }
        
        /// <summary>
        /// On this object, success is reported once the path resolves, whatever the key; keys other
        /// than 154 and 188 change nothing. Convert throws for values that don't convert, for
        /// example Convert.ToByte(300) overflows before the EqAction clamp is reached.
        /// </summary>
        public virtual bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool success = false;

            object obj = GetLocalObject(locationid);
            if (obj != null)
            {
                if (obj is CGraphicEqualizer)
                {
                    switch (propertyid)
                    {
                        case 154:
                            ID = Convert.ToUInt32(value);
                            break;
                        case 188:
                            EqAction = Convert.ToByte(value);
                            break;
                    }
                    success = true;
                }
                else if (obj is CEQBand)
                {
                    success = ((CEQBand)obj).SetValue(locationid, propertyid, value);
                }
            }

            return success;
        }

        #region Helper functions
        /// <summary>
        /// Accepts 0 through 4294967000 inclusive, the same range as ID_Min and ID_Max.
        /// </summary>
        protected bool IsValidID(uint id)
        {
            bool success = true;

            // Check id with precision
            if (id < 0 ||
                id > 4294967000)
            {
                success = false;
            }
            else if (((id - 0) % 1) != 0 &&
                     !(id == 4294967000))
            {
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Accepts 0, 1 and 2, the range given by EqAction_Min and EqAction_Max.
        /// </summary>
        protected bool IsValidEqAction(byte eqaction)
        {
            bool success = true;

            // Check eqaction with precision
            if (eqaction < 0 ||
                eqaction > 2)
            {
                success = false;
            }
            else if (((eqaction - 0) % 1) != 0 &&
                     !(eqaction == 2))
            {
                success = false;
            }
            return success;
        }
        /// <summary>
        /// Defers entirely to CLocationID.Equals on the stored location.
        /// </summary>
        public bool LocationIDEquals(CLocationID other)
        {
            bool success = true;

            success = _LocationID.Equals(other);

            return success;
        }
        /// <summary>
        /// Walks the given array's length and stops at the first unequal band. An empty array
        /// returns true, and an array longer than ten indexes past this object's bands.
        /// </summary>
        public bool EQBandEquals(CEQBand[] other)
        {
            bool success = true;

            for (int index = 0; index < other.Length; index++)
            {
                success = _EQBand[index].Equals(other[index]);
                if (!success)
                {
                    break;
                }
            }
            return success;
        }

        /// <summary>
        /// Asks the bands in index order and returns the first non-null result, or null when none
        /// matches.
        /// </summary>
        protected virtual object GetLocalObjectFromChild(CLocationID locationid)
        {
            object localobj = null;

            if (localobj == null)
            {
                for (int index = 0; index < EQBand.Length; index++)
                {
                    localobj = this.EQBand[index].GetLocalObject(locationid);
                    if (localobj != null)
                    {
                        break;
                    }
                }
            }

            return localobj;
        }

        /// <summary>
        /// Tries the bands in index order and stops at the first one that accepts the object.
        /// </summary>
        protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            bool success = false;

            if (!success)
            {
                for (int index = 0; index < EQBand.Length; index++)
                {
                    success = this.EQBand[index].SetLocalObject(locationid, obj);
                    if (success)
                    {
                        break;
                    }
                }
            }

            return success;
        }
        #endregion

        #region INotifyPropertyChanged Members

        public virtual event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the event only when there are subscribers and SetPayloadData has not suspended
        /// notifications.
        /// </summary>
        protected virtual void OnPropertyChanged(string name)
        {
            if ((!(PropertyChanged == null)) && (_SendNotification))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion
        #endregion
    }
}
