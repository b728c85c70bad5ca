/*
 * Holds one card's five numeric fields in a packed struct and converts them to and from a 14-byte
 * payload body. Every property setter first clamps the incoming value to that field's static
 * Min/Max. It then runs the matching IsValid check, stores the value and raises PropertyChanged.
 * The constructors, SetValues, SetDefaultValues and SetPayloadData all write through those
 * setters, so payload values are clamped exactly like direct assignments. GetPayloadData reads the
 * struct directly. The shared _SendNotification flag lets a payload load replace the per-field
 * events with one combined "DevCard" event.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace IxteLix
{
    public class CDevCard : IDevCard, INotifyPropertyChanged
    {
        #region variables



        // Internal Struct.
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SDevCard
        {
            public uint ID;
            public uint DeviceID;
            public ushort DeviceSlot;
            public ushort DevCardType;
            public ushort DanteChannelCount;
        }

        // Internal struct instance.
        private SDevCard _DevCard = new SDevCard();

        // Used to suppress notifications.
        private bool _SendNotification = true;

        #endregion



        #region Constructors

        public CDevCard()
        {
            // Runs every setter once, so the struct starts at the zero values that also match each
            // _Default property.
            SetDefaultValues();
        }

        public CDevCard(CDevCard devcard)
            : this()
        {
            // The default constructor has already run, so defaults are overwritten field by field;
            // a null devcard throws NullReferenceException inside SetValues.
            SetValues(devcard);
        }

        ~CDevCard()
        {

        }

        #endregion



        #region Interface

        // Property accessors
        public UInt32 ID
        {
            get { return _DevCard.ID; }
            set
            {
                // Clamps rather than rejects: assigning 4294967295 stores ID_Max (4294967000) and
                // still raises "ID". With Increment 1, every clamped value passes IsValidID, so an
                // assignment is never silently dropped, and the event fires even when the stored
                // value does not change.
                UInt32 tmp = value;
                if (tmp > ID_Max)
                    tmp = ID_Max;
                if (tmp < ID_Min)
                    tmp = ID_Min;

                if (IsValidID(tmp))
                {
                    _DevCard.ID = tmp;
                    OnPropertyChanged("ID");
                }
            }
        }

        public UInt32 DeviceID
        {
            get { return _DevCard.DeviceID; }
            set
            {
                // Same clamping as ID: any value above 4294967000 is stored as 4294967000.
                UInt32 tmp = value;
                if (tmp > DeviceID_Max)
                    tmp = DeviceID_Max;
                if (tmp < DeviceID_Min)
                    tmp = DeviceID_Min;

                if (IsValidDeviceID(tmp))
                {
                    _DevCard.DeviceID = tmp;
                    OnPropertyChanged("DeviceID");
                }
            }
        }

        public UInt16 DeviceSlot
        {
            get { return _DevCard.DeviceSlot; }
            set
            {
                // DeviceSlot_Max is 65535 and Min is 0, so neither clamp can change a UInt16 here;
                // they only take effect if the limits are narrowed.
                UInt16 tmp = value;
                if (tmp > DeviceSlot_Max)
                    tmp = DeviceSlot_Max;
                if (tmp < DeviceSlot_Min)
                    tmp = DeviceSlot_Min;

                if (IsValidDeviceSlot(tmp))
                {
                    _DevCard.DeviceSlot = tmp;
                    OnPropertyChanged("DeviceSlot");
                }
            }
        }

        public UInt16 DevCardType
        {
            get { return _DevCard.DevCardType; }
            set
            {
                // As with DeviceSlot, the limits span the whole UInt16 range, so every value is
                // stored unchanged.
                UInt16 tmp = value;
                if (tmp > DevCardType_Max)
                    tmp = DevCardType_Max;
                if (tmp < DevCardType_Min)
                    tmp = DevCardType_Min;

                if (IsValidDevCardType(tmp))
                {
                    _DevCard.DevCardType = tmp;
                    OnPropertyChanged("DevCardType");
                }
            }
        }

        public UInt16 DanteChannelCount
        {
            get { return _DevCard.DanteChannelCount; }
            set
            {
                // This is the only UInt16 field here whose limit is below 65535, so it actually
                // clamps: assigning 2000 stores 1024.
                UInt16 tmp = value;
                if (tmp > DanteChannelCount_Max)
                    tmp = DanteChannelCount_Max;
                if (tmp < DanteChannelCount_Min)
                    tmp = DanteChannelCount_Min;

                if (IsValidDanteChannelCount(tmp))
                {
                    _DevCard.DanteChannelCount = tmp;
                    OnPropertyChanged("DanteChannelCount");
                }
            }
        }

        #endregion



        #region Static

        // ** ID **
        public static UInt32 ID_Max
        {
            // Of the per-field metadata below, only Max, Min and Increment are read inside this
            // class (by the setters and validators); Default, Precision, ReadOnly, ArrayCount,
            // Description and PropertyID are only exposed to callers.
            get { return 4294967000; }
        }
        public static UInt32 ID_Min
        {
            get { return 0; }
        }
        public static UInt32 ID_Default
        {
            get { return 0; }
        }
        public static UInt32 ID_Increment
        {
            get { return 1; }
        }
        public static byte ID_Precision
        {
            get { return 0x01; }
        }
        public static bool ID_ReadOnly
        {
            get { return false; }
        }
        public static UInt32 ID_ArrayCount
        {
            get { return 0; }
        }
        public static string ID_Description
        {
            get { return "ID is a value that will uniquely identify an object."; }
        }
        public static UInt32 ID_PropertyID
        {
            get { return 0x009A; }
        }
        // ** DeviceID **
        public static UInt32 DeviceID_Max
        {
            get { return 4294967000; }
        }
        public static UInt32 DeviceID_Min
        {
            get { return 0; }
        }
        public static UInt32 DeviceID_Default
        {
            get { return 0; }
        }
        public static UInt32 DeviceID_Increment
        {
            get { return 1; }
        }
        public static byte DeviceID_Precision
        {
            get { return 0x01; }
        }
        public static bool DeviceID_ReadOnly
        {
            get { return false; }
        }
        public static UInt32 DeviceID_ArrayCount
        {
            get { return 0; }
        }
        public static string DeviceID_Description
        {
            get { return "ID of the device the card is plugged into"; }
        }
        public static UInt32 DeviceID_PropertyID
        {
            get { return 65910; }
        }
        // ** DeviceSlot **
        public static UInt16 DeviceSlot_Max
        {
            get { return 65535; }
        }
        public static UInt16 DeviceSlot_Min
        {
            get { return 0; }
        }
        public static UInt16 DeviceSlot_Default
        {
            get { return 0; }
        }
        public static UInt16 DeviceSlot_Increment
        {
            get { return 1; }
        }
        public static byte DeviceSlot_Precision
        {
            get { return 0x01; }
        }
        public static bool DeviceSlot_ReadOnly
        {
            get { return false; }
        }
        public static UInt32 DeviceSlot_ArrayCount
        {
            get { return 0; }
        }
        public static string DeviceSlot_Description
        {
            get { return "Number of the slot the devCard is plugged into"; }
        }
        public static UInt32 DeviceSlot_PropertyID
        {
            get { return 65911; }
        }
        // ** DevCardType **
        public static UInt16 DevCardType_Max
        {
            get { return 65535; }
        }
        public static UInt16 DevCardType_Min
        {
            get { return 0; }
        }
        public static UInt16 DevCardType_Default
        {
            get { return 0; }
        }
        public static UInt16 DevCardType_Increment
        {
            get { return 1; }
        }
        public static byte DevCardType_Precision
        {
            get { return 0x01; }
        }
        public static bool DevCardType_ReadOnly
        {
            get { return false; }
        }
        public static UInt32 DevCardType_ArrayCount
        {
            get { return 0; }
        }
        public static string DevCardType_Description
        {
            get { return "Type of the DevCard.  An enumeration found in DeviceCardInfo"; }
        }
        public static UInt32 DevCardType_PropertyID
        {
            get { return 65912; }
        }
        // ** DanteChannelCount **
        public static UInt16 DanteChannelCount_Max
        {
            get { return 1024; }
        }
        public static UInt16 DanteChannelCount_Min
        {
            get { return 0; }
        }
        public static UInt16 DanteChannelCount_Default
        {
            get { return 0; }
        }
        public static UInt16 DanteChannelCount_Increment
        {
            get { return 1; }
        }
        public static byte DanteChannelCount_Precision
        {
            get { return 0x01; }
        }
        public static bool DanteChannelCount_ReadOnly
        {
            get { return false; }
        }
        public static UInt32 DanteChannelCount_ArrayCount
        {
            get { return 0; }
        }
        public static string DanteChannelCount_Description
        {
            get { return "ChannelCount will state the number of channels that a specific object contains."; }
        }
        public static UInt32 DanteChannelCount_PropertyID
        {
            get { return 65913; }
        }


        #endregion



        #region Virtual Methods

        // Sets the default values for this results struct, must be done at construction.
        public virtual void SetDefaultValues()
        {
            // Goes through the setters, so each assignment raises its own PropertyChanged when a
            // handler is attached and notifications are not suppressed.
            ID = 0;
            DeviceID = 0;
            DeviceSlot = 0;
            DevCardType = 0;
            DanteChannelCount = 0;
        }


        // Copies the values of another object into this object.
        public void SetValues(CDevCard devcard)
        {
            // Copies through the public getters and setters, so each value is re-clamped and
            // raises one event per field. Unlike SetPayloadData with isCopy, the ID is copied too.
            ID = devcard.ID;
            DeviceID = devcard.DeviceID;
            DeviceSlot = devcard.DeviceSlot;
            DevCardType = devcard.DevCardType;
            DanteChannelCount = devcard.DanteChannelCount;
        }


        // Instances are considered equal if all their attributes are equal.
        public override bool Equals(Object other)
        {
            // Compares the raw struct fields after an `is` test, so a null or non-CDevCard
            // argument returns false; instances of types derived from CDevCard can compare equal.
            return other is CDevCard &&
                _DevCard.ID == ((CDevCard)other)._DevCard.ID &&
                _DevCard.DeviceID == ((CDevCard)other)._DevCard.DeviceID &&
                _DevCard.DeviceSlot == ((CDevCard)other)._DevCard.DeviceSlot &&
                _DevCard.DevCardType == ((CDevCard)other)._DevCard.DevCardType &&
                _DevCard.DanteChannelCount == ((CDevCard)other)._DevCard.DanteChannelCount;
        }


        // Just because Equals is overridden.
        public override int GetHashCode()
        {
            unchecked
            {
                // Multiply-add over the same five fields Equals compares, so equal objects hash
                // equally; unchecked lets overflow wrap instead of throwing. Example: all fields
                // zero gives 17·31⁵ = 486695567.
                int hash = 17;
                hash = hash * 31 + _DevCard.ID.GetHashCode();
                hash = hash * 31 + _DevCard.DeviceID.GetHashCode();
                hash = hash * 31 + _DevCard.DeviceSlot.GetHashCode();
                hash = hash * 31 + _DevCard.DevCardType.GetHashCode();
                hash = hash * 31 + _DevCard.DanteChannelCount.GetHashCode();
                return hash;
            }
        }


        // Returns "false" only if every attribute of the object is invalid.
        public virtual bool IsValid()
        {
            // Short-circuit OR: true as soon as any one field passes its check, so a single valid
            // field is enough to make the whole object valid.
            return (IsValidID(_DevCard.ID) ||
                IsValidDeviceID(_DevCard.DeviceID) ||
                IsValidDeviceSlot(_DevCard.DeviceSlot) ||
                IsValidDevCardType(_DevCard.DevCardType) ||
                IsValidDanteChannelCount(_DevCard.DanteChannelCount));
        }


        // Fill payload data based on object data.
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool retval = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.DevCard, 3);
            try
            {
                UInt32 tmpIndex = 0;
                // 14 = 4 + 4 + 2 + 2 + 2. The offsets are ID 0, DeviceID 4, DeviceSlot 8,
                // DevCardType 10 and DanteChannelCount 12. BitConverter writes in the machine's
                // byte order, and SetPayloadData reads at these same offsets.
                UInt32 size = 14;
                payload.Payload = new byte[size];
                BitConverter.GetBytes(_DevCard.ID).CopyTo(payload.Payload, tmpIndex);
                tmpIndex += sizeof(UInt32);
                BitConverter.GetBytes(_DevCard.DeviceID).CopyTo(payload.Payload, tmpIndex);
                tmpIndex += sizeof(UInt32);
                BitConverter.GetBytes(_DevCard.DeviceSlot).CopyTo(payload.Payload, tmpIndex);
                tmpIndex += sizeof(UInt16);
                BitConverter.GetBytes(_DevCard.DevCardType).CopyTo(payload.Payload, tmpIndex);
                tmpIndex += sizeof(UInt16);
                BitConverter.GetBytes(_DevCard.DanteChannelCount).CopyTo(payload.Payload, tmpIndex);
                tmpIndex += sizeof(UInt16);

                // Called only after the body array is allocated and filled, so the computed length
                // reflects the full 14 bytes.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any exception while building yields false; payload was already initialised by
                // InitPayload, so the out parameter is still assigned.
                retval = false;
            }
            return retval;
        }


        // Use the payload data to fill the local object data.
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
        {
            bool retval = true;
            // A payload of any other type is rejected with false before any field is touched.
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.DevCard)
            {
                try
                {
                    // Suppressing before the reads means none of the setters below raise events;
                    // the single combined "DevCard" event is raised after the flag is restored.
                    if (!sendNotifications)
                        _SendNotification = false;

                    UInt32 tmpIndex = 0;

                    // With isCopy, the first four bytes are skipped and this object keeps its own
                    // ID, while the other fields are still read from offsets 4, 8, 10 and 12.
                    if (!isCopy)
                        ID = BitConverter.ToUInt32(payload.Payload, (int)tmpIndex);
                    tmpIndex += sizeof(UInt32);
                    
                    // Values pass through the setters, so a DanteChannelCount of 2000 in the
                    // payload is stored as 1024, like a direct assignment.
                    DeviceID = BitConverter.ToUInt32(payload.Payload, (int)tmpIndex);
                    tmpIndex += sizeof(UInt32);
                    
                    DeviceSlot = BitConverter.ToUInt16(payload.Payload, (int)tmpIndex);
                    tmpIndex += sizeof(UInt16);
                    
                    DevCardType = BitConverter.ToUInt16(payload.Payload, (int)tmpIndex);
                    tmpIndex += sizeof(UInt16);
                    
                    DanteChannelCount = BitConverter.ToUInt16(payload.Payload, (int)tmpIndex);
                    tmpIndex += sizeof(UInt16);

                    if (!sendNotifications)
                    {
                        _SendNotification = true;
                        OnPropertyChanged("DevCard");
                    }
                }
                catch
                {
                    // A null body or one shorter than 14 bytes makes BitConverter throw partway
                    // through. Fields read before the failure stay updated, notifications are
                    // re-enabled, no combined event is raised, and false is returned.
                    _SendNotification = true;
                    retval = false;
                }
            }
            else
            {
                retval = false;
            }
            return retval;
        }

        #endregion


        #region Private Functions

        // ** ID function **
        protected bool IsValidID(UInt32 id)
        {
            bool retval = true;

            // The range test runs first, so the subtraction below cannot underflow. The step test
            // then measures the distance from Min in Increment units, and Max counts as valid even
            // when off-step. With Increment 1, every in-range value passes; 4294967001 fails only
            // the range test.
            if (id < ID_Min || id > ID_Max)
            {
                retval = false;
            }
            else if (((id - ID_Min) % ID_Increment) != 0 && id != ID_Max)
            {
                retval = false;
            }

            return retval;
        }
        // ** DeviceID function **
        protected bool IsValidDeviceID(UInt32 deviceid)
        {
            bool retval = true;

            if (deviceid < DeviceID_Min || deviceid > DeviceID_Max)
            {
                retval = false;
            }
            else if (((deviceid - DeviceID_Min) % DeviceID_Increment) != 0 && deviceid != DeviceID_Max)
            {
                retval = false;
            }

            return retval;
        }
        // ** DeviceSlot function **
        protected bool IsValidDeviceSlot(UInt16 deviceslot)
        {
            bool retval = true;

            if (deviceslot < DeviceSlot_Min || deviceslot > DeviceSlot_Max)
            {
                retval = false;
            }
            else if (((deviceslot - DeviceSlot_Min) % DeviceSlot_Increment) != 0 && deviceslot != DeviceSlot_Max)
            {
                retval = false;
            }

            return retval;
        }
        // ** DevCardType function **
        protected bool IsValidDevCardType(UInt16 devcardtype)
        {
            bool retval = true;

            if (devcardtype < DevCardType_Min || devcardtype > DevCardType_Max)
            {
                retval = false;
            }
            else if (((devcardtype - DevCardType_Min) % DevCardType_Increment) != 0 && devcardtype != DevCardType_Max)
            {
                retval = false;
            }

            return retval;
        }
        // ** DanteChannelCount function **
        protected bool IsValidDanteChannelCount(UInt16 dantechannelcount)
        {
            bool retval = true;

            // 1024 passes, while 1025 fails the range test, so this validator can reject a UInt16
            // that the type itself allows.
            if (dantechannelcount < DanteChannelCount_Min || dantechannelcount > DanteChannelCount_Max)
            {
                retval = false;
            }
            else if (((dantechannelcount - DanteChannelCount_Min) % DanteChannelCount_Increment) != 0 && dantechannelcount != DanteChannelCount_Max)
            {
                retval = false;
            }

            return retval;
        }

        #endregion

        #region INotifyPropertyChanged Members

        public virtual event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string name)
        {
            // Raises only when a handler is attached and notifications are not suppressed; events
            // dropped while suppressed are never replayed one by one.
            if (PropertyChanged != null && _SendNotification)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        #endregion
    }
}
