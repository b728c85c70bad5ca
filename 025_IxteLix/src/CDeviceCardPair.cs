/*
 * Holds a device ID and card type ID pair in a packed struct and converts it to and from a 6-byte
 * payload body. Every setter clamps to the field's static limits, validates, stores and raises
 * PropertyChanged. The constructors, SetValues, SetDefaultValues and SetPayloadData all write
 * through those setters. GetPayloadData reads the struct directly. Two extra constructors copy a
 * pair from the RmrProtocol and RmrProtocol_V2 types through the same setters.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace IxteLix
{
    public class CDeviceCardPair : IDeviceCardPair, INotifyPropertyChanged
    {
        #region variables



        // Internal Struct.
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SDeviceCardPair
        {
            /// <summary>
            /// Packed back to back: 4 + 2 = 6 bytes, matching the size and order GetPayloadData
            /// writes.
            /// </summary>
            public UInt32 DeviceID;
            public UInt16 CardTypeID;
        }

        // Internal struct instance.
        private SDeviceCardPair _DeviceCardPair = new SDeviceCardPair();

        // Used to suppress notifications.
        private bool _SendNotification = true;

        #endregion



        #region Constructors

        public CDeviceCardPair()
        {
            SetDefaultValues();
        }

        public CDeviceCardPair(CDeviceCardPair devicecardpair)
            : this()
        {
            // Defaults are set first by this(), then overwritten; a null argument throws
            // NullReferenceException inside SetValues.
            SetValues(devicecardpair);
        }

        ~CDeviceCardPair()
        {

        }

        #endregion



        #region Interface

        // Property accessors
        public UInt32 DeviceID
        {
            get { return _DeviceCardPair.DeviceID; }
            set
            {
                // Clamps rather than rejects: 4294967295 is stored as 4294967000, and the event
                // fires on every accepted assignment, even without a change.
                UInt32 tmp = value;
                if (tmp > DeviceID_Max)
                    tmp = DeviceID_Max;
                if (tmp < DeviceID_Min)
                    tmp = DeviceID_Min;

                if (IsValidDeviceID(tmp))
                {
                    _DeviceCardPair.DeviceID = tmp;
                    OnPropertyChanged("DeviceID");
                }
            }
        }

        public UInt16 CardTypeID
        {
            get { return _DeviceCardPair.CardTypeID; }
            set
            {
                // CardTypeID_Max is 65535, so every UInt16 passes unchanged.
                UInt16 tmp = value;
                if (tmp > CardTypeID_Max)
                    tmp = CardTypeID_Max;
                if (tmp < CardTypeID_Min)
                    tmp = CardTypeID_Min;

                if (IsValidCardTypeID(tmp))
                {
                    _DeviceCardPair.CardTypeID = tmp;
                    OnPropertyChanged("CardTypeID");
                }
            }
        }

        #endregion



        #region Static

        // ** DeviceID **
        public static UInt32 DeviceID_Max
        {
            // Only Max, Min and Increment are read inside this class; the remaining metadata is
            // exposed to callers.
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
            get { return "ID of the device"; }
        }
        public static UInt32 DeviceID_PropertyID
        {
            get { return 65844; }
        }
        // ** CardTypeID **
        public static UInt16 CardTypeID_Max
        {
            get { return 65535; }
        }
        public static UInt16 CardTypeID_Min
        {
            get { return 0; }
        }
        public static UInt16 CardTypeID_Default
        {
            get { return 0; }
        }
        public static UInt16 CardTypeID_Increment
        {
            get { return 1; }
        }
        public static byte CardTypeID_Precision
        {
            get { return 0x01; }
        }
        public static bool CardTypeID_ReadOnly
        {
            get { return false; }
        }
        public static UInt32 CardTypeID_ArrayCount
        {
            get { return 0; }
        }
        public static string CardTypeID_Description
        {
            get { return "Card Type"; }
        }
        public static UInt32 CardTypeID_PropertyID
        {
            get { return 65845; }
        }


        #endregion



        #region Virtual Methods

        // Sets the default values for this results struct, must be done at construction.
        public virtual void SetDefaultValues()
        {
            // Each setter raises its own event if a handler is attached; the zeros match the
            // _Default values.
            DeviceID = 0;
            CardTypeID = 0;
        }


        // Copies the values of another object into this object.
        public void SetValues(CDeviceCardPair devicecardpair)
        {
            // Both values are re-clamped by the setters, and one event is raised per field.
            DeviceID = devicecardpair.DeviceID;
            CardTypeID = devicecardpair.CardTypeID;
        }


        // Instances are considered equal if all their attributes are equal.
        public override bool Equals(Object other)
        {
            // A null or non-CDeviceCardPair argument fails the `is` test and returns false.
            return other is CDeviceCardPair &&
                _DeviceCardPair.DeviceID == ((CDeviceCardPair)other)._DeviceCardPair.DeviceID &&
                _DeviceCardPair.CardTypeID == ((CDeviceCardPair)other)._DeviceCardPair.CardTypeID;
        }


        // Just because Equals is overridden.
        public override int GetHashCode()
        {
            // The DeviceID is cast to int, multiplied by 31 and added to CardTypeID, with
            // unchecked wrapping. Example: (2, 5) gives 67. Distinct pairs can share a hash: (0,
            // 31) and (1, 0) both give 31.
            return unchecked((int)_DeviceCardPair.DeviceID * 31 + _DeviceCardPair.CardTypeID);
        }


        // Returns "false" only if every attribute of the object is invalid.
        public virtual bool IsValid()
        {
            // True if either field passes its check.
            return (IsValidDeviceID(_DeviceCardPair.DeviceID) ||
                IsValidCardTypeID(_DeviceCardPair.CardTypeID));
        }


        // Fill payload data based on object data.
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool retval = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.DeviceCardPair, 3);
            try
            {
                UInt32 tmpIndex = 0;
                // 6 bytes: DeviceID at offsets 0–3 and CardTypeID at 4–5, in the machine's byte
                // order as BitConverter writes them.
                UInt32 size = 6;
                payload.Payload = new byte[size];
                BitConverter.GetBytes(_DeviceCardPair.DeviceID).CopyTo(payload.Payload, tmpIndex);
                tmpIndex += sizeof(UInt32);
                BitConverter.GetBytes(_DeviceCardPair.CardTypeID).CopyTo(payload.Payload, tmpIndex);
                tmpIndex += sizeof(UInt16);

                // Computed after the body is filled, so it covers all 6 bytes.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                retval = false;
            }
            return retval;
        }


        // Use the payload data to fill the local object data.
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
        {
            bool retval = true;
            // A payload of another type returns false with no field changed.
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.DeviceCardPair)
            {
                try
                {
                    // Suppresses the per-field events so that only the combined "DeviceCardPair"
                    // event is raised at the end.
                    if (!sendNotifications)
                        _SendNotification = false;

                    UInt32 tmpIndex = 0;
                    
                    // isCopy is not read in this method; both fields are always loaded, and they
                    // pass through the setters' clamping.
                    DeviceID = BitConverter.ToUInt32(payload.Payload, (int)tmpIndex);
                    tmpIndex += sizeof(UInt32);
                    
                    CardTypeID = BitConverter.ToUInt16(payload.Payload, (int)tmpIndex);
                    tmpIndex += sizeof(UInt16);

                    if (!sendNotifications)
                    {
                        _SendNotification = true;
                        OnPropertyChanged("DeviceCardPair");
                    }
                }
                catch
                {
                    // A null body or one shorter than 6 bytes throws partway through; a DeviceID
                    // already read stays stored, and false is returned.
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

        // ** DeviceID function **
        protected bool IsValidDeviceID(UInt32 deviceid)
        {
            bool retval = true;

            // The range test runs first, so the subtraction cannot underflow. With Increment 1,
            // every in-range value passes; only values above 4294967000 fail.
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
        // ** CardTypeID function **
        protected bool IsValidCardTypeID(UInt16 cardtypeid)
        {
            bool retval = true;

            if (cardtypeid < CardTypeID_Min || cardtypeid > CardTypeID_Max)
            {
                retval = false;
            }
            else if (((cardtypeid - CardTypeID_Min) % CardTypeID_Increment) != 0 && cardtypeid != CardTypeID_Max)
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
            // Fires only when a handler is attached and _SendNotification is true.
            if (PropertyChanged != null && _SendNotification)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        #endregion

        public CDeviceCardPair(RmrProtocol_V2.CDeviceCardPair obj)
            : this()
        {
            // this() has set the defaults first. The fields are then copied through the setters,
            // so clamping applies; a null obj throws NullReferenceException.
            this.CardTypeID = obj.CardTypeID;
            this.DeviceID = obj.DeviceID;
        }

        public CDeviceCardPair(RmrProtocol.CDeviceCardPair obj)
            : this()
        {
            // Same copy as the RmrProtocol_V2 overload, for the other protocol's pair type.
            this.CardTypeID = obj.CardTypeID;
            this.DeviceID = obj.DeviceID;
        }

    }
}
