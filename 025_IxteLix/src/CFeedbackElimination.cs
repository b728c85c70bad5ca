/*
 * Models one feedback-elimination block as eight numeric settings plus a location path, kept in a
 * private struct behind properties whose setters clamp, validate and raise PropertyChanged.
 * Instances are filled from protocol objects, from another instance, or from a binary payload.
 * GetPayloadData and SetPayloadData write and read the same fixed layout: four single bytes, a
 * 32-bit ID, two more bytes, a 16-byte gain slot, then the location sub-payload. A change to one
 * side must be mirrored in the other. GetValue and SetValue address a setting by its numeric
 * PropertyID once GetLocalObject has matched the location path, and the _SendNotification flag
 * lets SetPayloadData fold many changes into one notification.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using RmrProtocol_V2;

namespace IxteLix
{
    /// <summary>
    /// Every load path (the constructors, SetValues, SetPayloadData and SetValue) writes through
    /// the property setters, so all of them share the same clamping, validation and change
    /// notification.
    /// </summary>
    public class CFeedbackElimination : IFeedbackElimination, INotifyPropertyChanged
    {
        /// <summary>
        /// Runs the default constructor first, then assigns through the setters, so out-of-range
        /// values are clamped. For example, NumberFixedFeedbackNodes 30 becomes 24. A
        /// FeedbackEnable or FeedbackRingEnable of 2 acts as a toggle, turning the default 0 into
        /// 1.
        /// </summary>
        public CFeedbackElimination(RmrProtocol_V2.CFeedbackElimination obj)
            : this()
        {
            FeedbackBandwidth = obj.FeedbackBandwidth;
            FeedbackDepth = obj.FeedbackDepth;
            FeedbackEnable = obj.FeedbackEnable;
            FeedbackGain = obj.FeedbackGain;
            FeedbackMode = obj.FeedbackMode;
            FeedbackRingEnable = obj.FeedbackRingEnable;
            ID = obj.ID;
            NumberFixedFeedbackNodes = obj.NumberFixedFeedbackNodes;
            LocationID = new CLocationID(obj.LocationID);
        }

        /// <summary>
        /// Same mapping from the older protocol object. Its FeedbackGain passes through
        /// Convert.ToDecimal and then the setter, so a gain off the 0.5 grid, such as 2.3, is
        /// dropped and the default 0.00 remains.
        /// </summary>
        public CFeedbackElimination(RmrProtocol.CFeedbackElimination obj)
            : this()
        {
            FeedbackBandwidth = obj.FeedbackBandwidth;
            FeedbackDepth = obj.FeedbackDepth;
            FeedbackEnable = obj.FeedbackEnable;
            FeedbackGain = Convert.ToDecimal(obj.FeedbackGain);
            FeedbackMode = obj.FeedbackMode;
            FeedbackRingEnable = obj.FeedbackRingEnable;
            ID = obj.ID;
            NumberFixedFeedbackNodes = obj.NumberFixedFeedbackNodes;
            LocationID = new CLocationID(obj.LocationID);
        }

        /// <summary>
        /// Holds the raw scalar values behind the properties. Sequential layout with Pack = 1 fixes
        /// field order without padding, but GetPayloadData writes each field by hand, so the wire
        /// layout is defined there rather than by this struct.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto, Pack = 1)]
        private struct SFeedbackElimination
        {
            public byte FeedbackMode;
            public byte NumberFixedFeedbackNodes;
            public byte FeedbackBandwidth;
            public byte FeedbackDepth;
            public uint ID;
            public byte FeedbackEnable;
            public byte FeedbackRingEnable;
            public decimal FeedbackGain;
        }

        /// <summary>
        /// Backing store for all scalar properties. Equals and IsValid read it directly instead of
        /// going through the getters.
        /// </summary>
        private SFeedbackElimination _FeedbackElimination = new SFeedbackElimination();
        /// <summary>
        /// Location path of this object. SetValues and the LocationID setter replace it, while
        /// SetDefaultValues resets the existing instance in place.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();
        /// <summary>
        /// When false, OnPropertyChanged raises nothing. SetPayloadData clears it for a silent load
        /// and restores it on both success and failure.
        /// </summary>
        private bool _SendNotification = true;

        /// <summary>
        /// Every other constructor chains here first, so all fields start at their defaults before
        /// any copying happens.
        /// </summary>
        public CFeedbackElimination()
        {
            SetDefaultValues();
        }

        /// <summary>
        /// Defaults are applied first; SetValues then copies all settings, including ID, plus a
        /// fresh CLocationID built from the source's path.
        /// </summary>
        public CFeedbackElimination(CFeedbackElimination feedbackelimination)
            : this()
        {
            SetValues(feedbackelimination);
        }

        ~CFeedbackElimination()
        {
        }

        public byte FeedbackMode
        {
            get
            {
                return _FeedbackElimination.FeedbackMode;
            }
            set
            {
                // Clamps into 0..1 before validating, so 7 is stored as 1 rather than rejected.
                // After clamping, the check passes for every byte, and PropertyChanged fires even
                // when the stored value does not change.
                byte newvalue = value;
                if (newvalue > 1) newvalue = 1;
                if (newvalue < 0) newvalue = 0;
                if (IsValidFeedbackMode(newvalue))
                {
                    _FeedbackElimination.FeedbackMode = newvalue;
                    OnPropertyChanged("FeedbackMode");
                }
            }
        }

        public byte NumberFixedFeedbackNodes
        {
            get
            {
                return _FeedbackElimination.NumberFixedFeedbackNodes;
            }
            set
            {
                // Clamped to 0..24 before validation, so 30 is stored as 24 with a notification.
                byte newvalue = value;
                if (newvalue > 24) newvalue = 24;
                if (newvalue < 0) newvalue = 0;
                if (IsValidNumberFixedFeedbackNodes(newvalue))
                {
                    _FeedbackElimination.NumberFixedFeedbackNodes = newvalue;
                    OnPropertyChanged("NumberFixedFeedbackNodes");
                }
            }
        }

        public byte FeedbackBandwidth
        {
            get
            {
                return _FeedbackElimination.FeedbackBandwidth;
            }
            set
            {
                // Same clamp-to-0..1 rule as FeedbackMode, so any value above 1 is stored as 1.
                byte newvalue = value;
                if (newvalue > 1) newvalue = 1;
                if (newvalue < 0) newvalue = 0;
                if (IsValidFeedbackBandwidth(newvalue))
                {
                    _FeedbackElimination.FeedbackBandwidth = newvalue;
                    OnPropertyChanged("FeedbackBandwidth");
                }
            }
        }

        public byte FeedbackDepth
        {
            get
            {
                return _FeedbackElimination.FeedbackDepth;
            }
            set
            {
                // Same clamp-to-0..1 rule as FeedbackMode, so any value above 1 is stored as 1.
                byte newvalue = value;
                if (newvalue > 1) newvalue = 1;
                if (newvalue < 0) newvalue = 0;
                if (IsValidFeedbackDepth(newvalue))
                {
                    _FeedbackElimination.FeedbackDepth = newvalue;
                    OnPropertyChanged("FeedbackDepth");
                }
            }
        }

        public UInt32 ID
        {
            get
            {
                return _FeedbackElimination.ID;
            }
            set
            {
                // Values above 4294967000 are clamped down to it; UInt32.MaxValue (4294967295) is
                // stored as 4294967000.
                UInt32 newvalue = value;
                if (newvalue > 4294967000) newvalue = 4294967000;
                if (newvalue < 0) newvalue = 0;
                if (IsValidID(newvalue))
                {
                    _FeedbackElimination.ID = newvalue;
                    OnPropertyChanged("ID");
                }
            }
        }

        public byte FeedbackEnable
        {
            get
            {
                return _FeedbackElimination.FeedbackEnable;
            }
            set
            {
                // No clamping here. 0 and 1 are stored as given, 2 is a toggle command, and 3 or
                // more fails validation and is ignored without a notification.
                if (IsValidFeedbackEnable(value))
                {
                    // Toggle rule: a stored 0 becomes 1 and any other stored value is decremented,
                    // so a stored 1 becomes 0. The value 2 itself is never stored.
                    if (value == 2)
                    {
                        if (_FeedbackElimination.FeedbackEnable == 0) _FeedbackElimination.FeedbackEnable++;
                        else _FeedbackElimination.FeedbackEnable--;
                    }
                    else
                        _FeedbackElimination.FeedbackEnable = value;
                    OnPropertyChanged("FeedbackEnable");
                }
            }
        }

        public byte FeedbackRingEnable
        {
            get
            {
                return _FeedbackElimination.FeedbackRingEnable;
            }
            set
            {
                // Same 0, 1 and 2-as-toggle rule as FeedbackEnable; 3 or more is ignored without a
                // notification.
                if (IsValidFeedbackRingEnable(value))
                {
                    if (value == 2)
                    {
                        if (_FeedbackElimination.FeedbackRingEnable == 0) _FeedbackElimination.FeedbackRingEnable++;
                        else _FeedbackElimination.FeedbackRingEnable--;
                    }
                    else
                        _FeedbackElimination.FeedbackRingEnable = value;
                    OnPropertyChanged("FeedbackRingEnable");
                }
            }
        }

        public decimal FeedbackGain
        {
            get
            {
                return _FeedbackElimination.FeedbackGain;
            }
            set
            {
                // Clamps to 0..8, then requires a 0.5 step. So 9.3 is stored as 8.00 and 2.5 is
                // stored as given, but 2.3 fails IsValidFeedbackGain and the old value stays with
                // no notification.
                decimal newvalue = value;
                if (newvalue > 8.00m) newvalue = 8.00m;
                if (newvalue < 0.00m) newvalue = 0.00m;
                if (IsValidFeedbackGain(newvalue))
                {
                    _FeedbackElimination.FeedbackGain = newvalue;
                    OnPropertyChanged("FeedbackGain");
                }
            }
        }

        public CLocationID LocationID
        {
            get
            {
                return _LocationID;
            }
            // Stores the reference as given, with no copy and no PropertyChanged, so the caller
            // and this object share the same CLocationID.
            set
            {
                _LocationID = value;
            }
        }

        /// <summary>
        /// FeedbackMode metadata. Max and Min match the setter's clamp and IsValidFeedbackMode.
        /// PropertyID 85 is the key GetValue and SetValue switch on, so these values have to change
        /// together.
        /// </summary>
        public static byte FeedbackMode_Max
        {
            get
            {
                return 1;
            }
        }

        public static byte FeedbackMode_Min
        {
            get
            {
                return 0;
            }
        }

        public static byte FeedbackMode_Default
        {
            get
            {
                return 0;
            }
        }

        public static byte FeedbackMode_Increment
        {
            get
            {
                return 1;
            }
        }

        public static byte FeedbackMode_Precision
        {
            get
            {
                return 1;
            }
        }

        public static bool FeedbackMode_ReadOnly
        {
            get
            {
                return false;
            }
        }

        public static UInt32 FeedbackMode_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static string FeedbackMode_Description
        {
            get
            {
                return "FeedbackMode will set the feedback mode. 0 = Voice, 1 = Music.";
            }
        }

        public static UInt32 FeedbackMode_PropertyID
        {
            get
            {
                return 85;
            }
        }

        /// <summary>
        /// Max 24 is the bound used by both the NumberFixedFeedbackNodes setter clamp and
        /// IsValidNumberFixedFeedbackNodes. PropertyID 86 is the matching switch case in GetValue
        /// and SetValue.
        /// </summary>
        public static byte NumberFixedFeedbackNodes_Max
        {
            get
            {
                return 24;
            }
        }

        public static byte NumberFixedFeedbackNodes_Min
        {
            get
            {
                return 0;
            }
        }

        public static byte NumberFixedFeedbackNodes_Default
        {
            get
            {
                return 0;
            }
        }

        public static byte NumberFixedFeedbackNodes_Increment
        {
            get
            {
                return 1;
            }
        }

        public static byte NumberFixedFeedbackNodes_Precision
        {
            get
            {
                return 1;
            }
        }

        public static bool NumberFixedFeedbackNodes_ReadOnly
        {
            get
            {
                return false;
            }
        }

        public static UInt32 NumberFixedFeedbackNodes_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static string NumberFixedFeedbackNodes_Description
        {
            get
            {
                return "NumberFixedFeedbackNodes will set the number of fixed nodes for feedback elimination.";
            }
        }

        public static UInt32 NumberFixedFeedbackNodes_PropertyID
        {
            get
            {
                return 86;
            }
        }

        /// <summary>
        /// Max 1 matches the FeedbackBandwidth setter clamp and validator. PropertyID 87 is its
        /// switch key in GetValue and SetValue.
        /// </summary>
        public static byte FeedbackBandwidth_Max
        {
            get
            {
                return 1;
            }
        }

        public static byte FeedbackBandwidth_Min
        {
            get
            {
                return 0;
            }
        }

        public static byte FeedbackBandwidth_Default
        {
            get
            {
                return 0;
            }
        }

        public static byte FeedbackBandwidth_Increment
        {
            get
            {
                return 1;
            }
        }

        public static byte FeedbackBandwidth_Precision
        {
            get
            {
                return 1;
            }
        }

        public static bool FeedbackBandwidth_ReadOnly
        {
            get
            {
                return false;
            }
        }

        public static UInt32 FeedbackBandwidth_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static string FeedbackBandwidth_Description
        {
            get
            {
                return "FeedbackBandwidth sets the filter bandwidth of the notch filter (Q). 0 = five, 1 = ten.";
            }
        }

        public static UInt32 FeedbackBandwidth_PropertyID
        {
            get
            {
                return 87;
            }
        }

        /// <summary>
        /// Max 1 matches the FeedbackDepth setter clamp and validator. PropertyID 88 is its switch
        /// key in GetValue and SetValue.
        /// </summary>
        public static byte FeedbackDepth_Max
        {
            get
            {
                return 1;
            }
        }

        public static byte FeedbackDepth_Min
        {
            get
            {
                return 0;
            }
        }

        public static byte FeedbackDepth_Default
        {
            get
            {
                return 0;
            }
        }

        public static byte FeedbackDepth_Increment
        {
            get
            {
                return 1;
            }
        }

        public static byte FeedbackDepth_Precision
        {
            get
            {
                return 1;
            }
        }

        public static bool FeedbackDepth_ReadOnly
        {
            get
            {
                return false;
            }
        }

        public static UInt32 FeedbackDepth_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static string FeedbackDepth_Description
        {
            get
            {
                return "FeedbackDepth sets the operation of a fixed filter node to be either locked or unlocked. In locked mode, the fixed filter?s depth will remain the same after all the fixed filters are placed. In unlocked mode, the fixed filter?s depth can be modified anytime until the maximum depth is achieved. 0 = unlocked, 1 = locked";
            }
        }

        public static UInt32 FeedbackDepth_PropertyID
        {
            get
            {
                return 88;
            }
        }

        /// <summary>
        /// 4294967000 is the same bound the ID setter clamps to and IsValidID enforces. PropertyID
        /// 154 is the ID's switch key.
        /// </summary>
        public static UInt32 ID_Max
        {
            get
            {
                return 4294967000;
            }
        }

        public static UInt32 ID_Min
        {
            get
            {
                return 0;
            }
        }

        public static UInt32 ID_Default
        {
            get
            {
                return 0;
            }
        }

        public static UInt32 ID_Increment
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

        public static UInt32 ID_ArrayCount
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

        public static UInt32 ID_PropertyID
        {
            get
            {
                return 154;
            }
        }

        /// <summary>
        /// Max is 2 because the setter accepts 2 as a toggle command, even though only 0 or 1 ever
        /// ends up stored. PropertyID 65615 is its switch key.
        /// </summary>
        public static byte FeedbackEnable_Max
        {
            get
            {
                return 2;
            }
        }

        public static byte FeedbackEnable_Min
        {
            get
            {
                return 0;
            }
        }

        public static byte FeedbackEnable_Default
        {
            get
            {
                return 0;
            }
        }

        public static byte FeedbackEnable_Increment
        {
            get
            {
                return 1;
            }
        }

        public static byte FeedbackEnable_Precision
        {
            get
            {
                return 1;
            }
        }

        public static bool FeedbackEnable_ReadOnly
        {
            get
            {
                return false;
            }
        }

        public static UInt32 FeedbackEnable_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static string FeedbackEnable_Description
        {
            get
            {
                return "FeedbackEnable will enable the feedback elimination process.";
            }
        }

        public static UInt32 FeedbackEnable_PropertyID
        {
            get
            {
                return 65615;
            }
        }

        /// <summary>
        /// Same 0..2 range as FeedbackEnable, with 2 acting as a toggle. PropertyID 65616 is the
        /// ring setting's switch key.
        /// </summary>
        public static byte FeedbackRingEnable_Max
        {
            get
            {
                return 2;
            }
        }

        public static byte FeedbackRingEnable_Min
        {
            get
            {
                return 0;
            }
        }

        public static byte FeedbackRingEnable_Default
        {
            get
            {
                return 0;
            }
        }

        public static byte FeedbackRingEnable_Increment
        {
            get
            {
                return 1;
            }
        }

        public static byte FeedbackRingEnable_Precision
        {
            get
            {
                return 1;
            }
        }

        public static bool FeedbackRingEnable_ReadOnly
        {
            get
            {
                return false;
            }
        }

        public static UInt32 FeedbackRingEnable_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static string FeedbackRingEnable_Description
        {
            get
            {
                return "This command enables the Ring Elimination Mode on the feedback eliminator. 0 = off, 1 = on, 2 = toggle (used in commands only).";
            }
        }

        public static UInt32 FeedbackRingEnable_PropertyID
        {
            get
            {
                return 65616;
            }
        }

        /// <summary>
        /// Increment 0.50 matches the step of 500 that IsValidFeedbackGain checks on gain times
        /// 1000, and Precision 2 matches two decimal places. PropertyID 65617 is the gain's switch
        /// key.
        /// </summary>
        public static decimal FeedbackGain_Max
        {
            get
            {
                return 8.00m;
            }
        }

        public static decimal FeedbackGain_Min
        {
            get
            {
                return 0.00m;
            }
        }

        public static decimal FeedbackGain_Default
        {
            get
            {
                return 0.00m;
            }
        }

        public static decimal FeedbackGain_Increment
        {
            get
            {
                return 0.50m;
            }
        }

        public static byte FeedbackGain_Precision
        {
            get
            {
                return 2;
            }
        }

        public static bool FeedbackGain_ReadOnly
        {
            get
            {
                return false;
            }
        }

        public static UInt32 FeedbackGain_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static string FeedbackGain_Description
        {
            get
            {
                return "FeedbackGain sets the target gain for auto setup in feedback cancellation";
            }
        }

        public static UInt32 FeedbackGain_PropertyID
        {
            get
            {
                return 65617;
            }
        }

        /// <summary>
        /// Resets each setting through its setter, so every reset raises PropertyChanged for any
        /// existing subscriber. LocationID is reset in place rather than replaced. Because the base
        /// constructor calls this method, an override runs before the derived class's constructor
        /// body.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            FeedbackMode = 0;
            NumberFixedFeedbackNodes = 0;
            FeedbackBandwidth = 0;
            FeedbackDepth = 0;
            ID = 0;
            FeedbackEnable = 0;
            FeedbackRingEnable = 0;
            FeedbackGain = 0.00m;
            LocationID.SetDefaultValues();
        }

        /// <summary>
        /// Copies the settings through the setters in declaration order, so each one raises its own
        /// notification. LocationID gets a new CLocationID copied from the source, so the two
        /// objects do not share a path. A null argument throws NullReferenceException at the first
        /// read.
        /// </summary>
        public void SetValues(CFeedbackElimination feedbackelimination)
        {
            FeedbackMode = feedbackelimination.FeedbackMode;
            NumberFixedFeedbackNodes = feedbackelimination.NumberFixedFeedbackNodes;
            FeedbackBandwidth = feedbackelimination.FeedbackBandwidth;
            FeedbackDepth = feedbackelimination.FeedbackDepth;
            ID = feedbackelimination.ID;
            FeedbackEnable = feedbackelimination.FeedbackEnable;
            FeedbackRingEnable = feedbackelimination.FeedbackRingEnable;
            FeedbackGain = feedbackelimination.FeedbackGain;
            LocationID = new CLocationID(feedbackelimination.LocationID);
        }

        /// <summary>
        /// Value equality over all eight stored settings plus the location path. Null or any object
        /// that is not a CFeedbackElimination gives false.
        /// </summary>
        public override bool Equals(Object other)
        {
            if (!(other is CFeedbackElimination))
                return false;

            if (_FeedbackElimination.FeedbackMode != ((CFeedbackElimination)other)._FeedbackElimination.FeedbackMode)
                return false;
            if (_FeedbackElimination.NumberFixedFeedbackNodes != ((CFeedbackElimination)other)._FeedbackElimination.NumberFixedFeedbackNodes)
                return false;
            if (_FeedbackElimination.FeedbackBandwidth != ((CFeedbackElimination)other)._FeedbackElimination.FeedbackBandwidth)
                return false;
            if (_FeedbackElimination.FeedbackDepth != ((CFeedbackElimination)other)._FeedbackElimination.FeedbackDepth)
                return false;
            if (_FeedbackElimination.ID != ((CFeedbackElimination)other)._FeedbackElimination.ID)
                return false;
            if (_FeedbackElimination.FeedbackEnable != ((CFeedbackElimination)other)._FeedbackElimination.FeedbackEnable)
                return false;
            if (_FeedbackElimination.FeedbackRingEnable != ((CFeedbackElimination)other)._FeedbackElimination.FeedbackRingEnable)
                return false;
            if (_FeedbackElimination.FeedbackGain != ((CFeedbackElimination)other)._FeedbackElimination.FeedbackGain)
                return false;
            if (!_LocationID.Equals(((CFeedbackElimination)other)._LocationID)) return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Re-checks the stored fields with the same validators the setters apply, stopping at the
        /// first failure.
        /// </summary>
        public virtual bool IsValid()
        {
            if (!IsValidFeedbackMode(_FeedbackElimination.FeedbackMode))
                return false;
            if (!IsValidNumberFixedFeedbackNodes(_FeedbackElimination.NumberFixedFeedbackNodes))
                return false;
            if (!IsValidFeedbackBandwidth(_FeedbackElimination.FeedbackBandwidth))
                return false;
            if (!IsValidFeedbackDepth(_FeedbackElimination.FeedbackDepth))
                return false;
            if (!IsValidID(_FeedbackElimination.ID))
                return false;
            if (!IsValidFeedbackEnable(_FeedbackElimination.FeedbackEnable))
                return false;
            if (!IsValidFeedbackRingEnable(_FeedbackElimination.FeedbackRingEnable))
                return false;
            if (!IsValidFeedbackGain(_FeedbackElimination.FeedbackGain))
                return false;
            return true;
        }

        /// <summary>
        /// Builds a FeedbackElimination payload with this layout: offset 0 mode, 1 node count, 2
        /// bandwidth, 3 depth, 4 to 7 ID, 8 enable, 9 ring enable, 10 to 25 the gain slot, and 26
        /// onward the serialized LocationID. That layout is where the fixed 26 comes from. Any
        /// exception returns false and may leave the payload partly filled.
        /// </summary>
        public virtual bool GetPayloadData(out RmrProtocol.C1Packet.SPayload payload)
        {
            bool retVal = true;
            RmrProtocol.C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.FeedbackElimination, 3);

            try
            {
                RmrProtocol.C1Packet.SPayload subPayload;
                _LocationID.GetPayloadData(out subPayload);
                UInt32 idx = 0;
                UInt32 payloadLength = 26 + subPayload.Header.PayloadLength;
                payload.Payload = new byte[payloadLength];
                payload.Payload[idx++] = _FeedbackElimination.FeedbackMode;
                payload.Payload[idx++] = _FeedbackElimination.NumberFixedFeedbackNodes;
                payload.Payload[idx++] = _FeedbackElimination.FeedbackBandwidth;
                payload.Payload[idx++] = _FeedbackElimination.FeedbackDepth;
                // BitConverter writes the ID in the platform's byte order, and SetPayloadData
                // reads it back the same way.
                BitConverter.GetBytes(_FeedbackElimination.ID).CopyTo(payload.Payload, idx);
                idx += sizeof(UInt32);
                payload.Payload[idx++] = _FeedbackElimination.FeedbackEnable;
                payload.Payload[idx++] = _FeedbackElimination.FeedbackRingEnable;
                // The gain is written as a 4-byte float, so it fills only the first four bytes of
                // the 16-byte slot. The other twelve bytes stay zero from the array allocation,
                // and a value like 2.50 converts to float exactly.
                BitConverter.GetBytes((float)_FeedbackElimination.FeedbackGain).CopyTo(payload.Payload, idx);
                // Steps over the whole 16-byte slot so the LocationID starts at offset 26, the
                // same offset SetPayloadData reads it from.
                idx += 16;
                RmrProtocol.C1Packet.PayloadToByteArray(subPayload).CopyTo(payload.Payload, idx);
                idx += subPayload.Header.PayloadLength;
                RmrProtocol.C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Loads settings from a payload laid out as GetPayloadData writes it; a payload of any
        /// other type returns false and changes nothing. With isCopy true, the ID and LocationID
        /// are skipped (their bytes are still stepped over), so the object takes another's settings
        /// but keeps its own identity. With sendNotifications false, per-property events are
        /// suppressed and one "FeedbackElimination" event is raised at the end.
        /// </summary>
        public virtual bool SetPayloadData(RmrProtocol.C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
        {
            bool retval = true;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.FeedbackElimination)
            {
                try
                {
                    // Only notifications are silenced here; every setter below still clamps and
                    // validates.
                    if (!sendNotifications) _SendNotification = false;
                    UInt32 idx = 0;
                    FeedbackMode = payload.Payload[idx++];
                    NumberFixedFeedbackNodes = payload.Payload[idx++];
                    FeedbackBandwidth = payload.Payload[idx++];
                    FeedbackDepth = payload.Payload[idx++];
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(payload.Payload, (int)idx);
                    }
                    // Advanced even when the ID is skipped, so the later offsets stay aligned with
                    // the writer.
                    idx += sizeof(UInt32);
                    FeedbackEnable = payload.Payload[idx++];
                    FeedbackRingEnable = payload.Payload[idx++];
                    // Reads the float at offset 10 and converts it to decimal. The gain setter
                    // then clamps it and drops values off the 0.5 grid, keeping the previous gain.
                    FeedbackGain = (decimal)BitConverter.ToSingle(payload.Payload, (int)idx);
                    // Skips the rest of the 16-byte slot to land on the LocationID at offset 26.
                    idx += 16;
                    // ByteArrayToPayload reads from idx and advances it past the sub-payload.
                    RmrProtocol.C1Packet.SPayload subPayload = RmrProtocol.C1Packet.ByteArrayToPayload(payload.Payload, ref idx);
                    if (!isCopy)
                    {
                        // The location is loaded with the same notification setting as the outer
                        // call.
                        LocationID.SetPayloadData(subPayload, isCopy, sendNotifications);
                    }
                    // When loading silently, the flag is restored and one aggregate event is
                    // published, since no per-property events went out.
                    if (!sendNotifications)
                    {
                        _SendNotification = true;
                        OnPropertyChanged("FeedbackElimination");
                    }
                }
                catch
                {
                    // On any exception, such as a body too short for the reads above,
                    // notifications are restored and false is returned. Settings read before the
                    // failure keep their new values.
                    if (!sendNotifications) _SendNotification = true;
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
        /// Builds this object's location path from the given parent nodes plus one node carrying
        /// the current ID and the FeedbackElimination type. For example, two parent nodes give a
        /// three-node path with Count 3. With addNode false, nothing changes. The node records the
        /// ID at call time, so a later ID change does not update the path.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode)
            {
                CIDNode tempNode = new CIDNode();
                tempNode.ObjectID = ID;
                tempNode.Type = (ushort)Constants.EObjects.FeedbackElimination;
                CIDNode[] tempNodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    tempNodes[i] = nodes[i];
                }
                tempNodes[tempNodes.Length - 1] = tempNode;
                LocationID.VersionNumber = 1;
                LocationID.Count = (byte)tempNodes.Length;
                LocationID.IDNode = tempNodes;
                RmrProtocol.C1Packet.SPayload sPayload;
                LocationID.GetPayloadData(out sPayload);
                // Set last, after Count and IDNode, so the serialized length includes the appended
                // node.
                LocationID.TotalSize = sPayload.Header.PayloadLength;

            }
        }

        /// <summary>
        /// Matches a query path against this object's path as a prefix. With this path [A,B]: [A,B]
        /// returns this, [A,B,C] goes to GetLocalObjectFromChild (null in this class), and [A,X],
        /// [A] or any other mismatch returns null.
        /// </summary>
        public virtual object GetLocalObject(CLocationID locationid)
        {
            object retVal = null;
            CLocationID myLocationID = LocationID;
            if (myLocationID.Count <= locationid.Count)
            {
                bool valid = true;
                for (ushort i = 0; i < myLocationID.Count; i++)
                {
                    // Compares node by node with CIDNode.Equals, and the first mismatch ends the
                    // search.
                    if (!myLocationID.IDNode[i].Equals(locationid.IDNode[i])) { valid = false; break; }
                }
                if (valid)
                {
                    if (locationid.Count > myLocationID.Count)
                    {
                        retVal = GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        retVal = this;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Uses the same prefix match as GetLocalObject. On an exact match, a CFeedbackElimination
        /// argument is copied in through SetValues, which includes its ID, and true is returned;
        /// any other object type returns false. Longer paths go to SetLocalObjectToChild.
        /// </summary>
        public virtual bool SetLocalObject(CLocationID locationid, object obj)
        {
            bool retVal = false;
            CLocationID myLocationID = LocationID;
            if (myLocationID.Count <= locationid.Count)
            {
                bool valid = true;
                for (ushort i = 0; i < myLocationID.Count; i++)
                {
                    if (!myLocationID.IDNode[i].Equals(locationid.IDNode[i])) { valid = false; break; }
                }
                if (valid)
                {
                    if (locationid.Count > myLocationID.Count)
                    {
                        retVal = SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        if (obj is CFeedbackElimination)
                        {
                            SetValues((CFeedbackElimination)obj);
                            retVal = true;
                        }
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Once the path resolves, reads a setting by PropertyID; the case labels equal the
        /// *_PropertyID values. An unknown ID or an unresolved path returns null, and matched
        /// values come back boxed.
        /// </summary>
        public virtual object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            object retVal = null;
            object myObject = GetLocalObject(locationid);
            if (myObject != null)
            {
                if (myObject is CFeedbackElimination)
                {
                    switch (propertyid)
                    {
                        case 85:
                            retVal = FeedbackMode;
                            break;
                        case 86:
                            retVal = NumberFixedFeedbackNodes;
                            break;
                        case 87:
                            retVal = FeedbackBandwidth;
                            break;
                        case 88:
                            retVal = FeedbackDepth;
                            break;
                        case 154:
                            retVal = ID;
                            break;
                        case 65615:
                            retVal = FeedbackEnable;
                            break;
                        case 65616:
                            retVal = FeedbackRingEnable;
                            break;
                        case 65617:
                            retVal = FeedbackGain;
                            break;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Once the path resolves, converts value with Convert.ToByte, ToUInt32 or ToDecimal and
        /// passes it to the setter's clamping and validation. Returns true whenever the path
        /// matches, including for an unknown PropertyID or a value the setter ignores. Conversion
        /// exceptions, such as OverflowException for 300 into a byte, are not caught.
        /// </summary>
        public virtual bool SetValue(CLocationID locationid, UInt32 propertyid, object value)
        {
            bool retVal = false;
            object myObject = GetLocalObject(locationid);
            if (myObject != null)
            {
                if (myObject is CFeedbackElimination)
                {
                    switch (propertyid)
                    {
                        case 85:
                            FeedbackMode = Convert.ToByte(value);
                            break;
                        case 86:
                            NumberFixedFeedbackNodes = Convert.ToByte(value);
                            break;
                        case 87:
                            FeedbackBandwidth = Convert.ToByte(value);
                            break;
                        case 88:
                            FeedbackDepth = Convert.ToByte(value);
                            break;
                        case 154:
                            ID = Convert.ToUInt32(value);
                            break;
                        case 65615:
                            FeedbackEnable = Convert.ToByte(value);
                            break;
                        case 65616:
                            FeedbackRingEnable = Convert.ToByte(value);
                            break;
                        case 65617:
                            FeedbackGain = Convert.ToDecimal(value);
                            break;
                    }
                    retVal = true;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Accepts 0 and 1. With a step of 1, the remainder test cannot reject an integer, so the
        /// range test alone decides.
        /// </summary>
        protected bool IsValidFeedbackMode(byte feedbackmode)
        {
            bool retVal = true;
            if (feedbackmode < 0 || feedbackmode > 1)
            {
                retVal = false;
            }
            else if ((feedbackmode - 0) % 1 != 0 && feedbackmode != 1)
            {
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Accepts 0 through 24; the range test alone decides.
        /// </summary>
        protected bool IsValidNumberFixedFeedbackNodes(byte numberfixedfeedbacknodes)
        {
            bool retVal = true;
            if (numberfixedfeedbacknodes < 0 || numberfixedfeedbacknodes > 24)
            {
                retVal = false;
            }
            else if ((numberfixedfeedbacknodes - 0) % 1 != 0 && numberfixedfeedbacknodes != 24)
            {
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Accepts 0 and 1; the range test alone decides.
        /// </summary>
        protected bool IsValidFeedbackBandwidth(byte feedbackbandwidth)
        {
            bool retVal = true;
            if (feedbackbandwidth < 0 || feedbackbandwidth > 1)
            {
                retVal = false;
            }
            else if ((feedbackbandwidth - 0) % 1 != 0 && feedbackbandwidth != 1)
            {
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Accepts 0 and 1; the range test alone decides.
        /// </summary>
        protected bool IsValidFeedbackDepth(byte feedbackdepth)
        {
            bool retVal = true;
            if (feedbackdepth < 0 || feedbackdepth > 1)
            {
                retVal = false;
            }
            else if ((feedbackdepth - 0) % 1 != 0 && feedbackdepth != 1)
            {
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Accepts 0 through 4294967000; the range test alone decides.
        /// </summary>
        protected bool IsValidID(UInt32 id)
        {
            bool retVal = true;
            if (id < 0 || id > 4294967000)
            {
                retVal = false;
            }
            else if ((id - 0) % 1 != 0 && id != 4294967000)
            {
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Accepts 0, 1 and 2, where 2 is what the setter treats as a toggle.
        /// </summary>
        protected bool IsValidFeedbackEnable(byte feedbackenable)
        {
            bool retVal = true;
            if (feedbackenable < 0 || feedbackenable > 2)
            {
                retVal = false;
            }
            else if ((feedbackenable - 0) % 1 != 0 && feedbackenable != 2)
            {
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Accepts 0, 1 and 2, matching the toggle handling in the FeedbackRingEnable setter.
        /// </summary>
        protected bool IsValidFeedbackRingEnable(byte feedbackringenable)
        {
            bool retVal = true;
            if (feedbackringenable < 0 || feedbackringenable > 2)
            {
                retVal = false;
            }
            else if ((feedbackringenable - 0) % 1 != 0 && feedbackringenable != 2)
            {
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Works in thousandths so the step test uses integers. For example, 2.5 gives 2500, which
        /// is within 0..8000 and divisible by 500, so it is valid; 2.3 gives 2300, leaves a
        /// remainder of 300, and is rejected. Convert.ToInt64 rounds, so 2.5004 also gives 2500 and
        /// passes.
        /// </summary>
        protected bool IsValidFeedbackGain(decimal feedbackgain)
        {
            bool retVal = true;
            if (Convert.ToInt64(feedbackgain * 1000) < Convert.ToInt64(0.00m) || Convert.ToInt64(feedbackgain * 1000) > Convert.ToInt64(8000.00m))
            {
                retVal = false;
            }
            else if (Convert.ToInt64(feedbackgain * 1000) % Convert.ToInt64(500.00m) != 0 && feedbackgain != 8.00m)
            {
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Compares only the location path, using CLocationID.Equals.
        /// </summary>
        public bool LocationIDEquals(CLocationID other)
        {
            bool retVal = true;
            retVal = _LocationID.Equals(other);
            return retVal;
        }

        /// <summary>
        /// Hook for objects with children. This class returns null, so a path longer than its own
        /// resolves to nothing here.
        /// </summary>
        protected virtual object GetLocalObjectFromChild(CLocationID locationid)
        {
            return null;
        }


        /// <summary>
        /// Hook for objects with children. This class returns false, so writes to deeper paths fail
        /// here.
        /// </summary>
        protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            return false;
        }

        public virtual event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises only when there are subscribers and SetPayloadData has not suppressed
        /// notifications.
        /// </summary>
        protected virtual void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null && _SendNotification)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
