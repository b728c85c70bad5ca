/*
 * Holds a device ID and a card type ID in a packed private struct and converts them to and from a
 * typed C1Packet payload. Each property setter checks the value's range, stores it only if it
 * passes and then raises PropertyChanged. A rejected value leaves the field unchanged and raises
 * no event. GetPayloadData writes the two fields as six bytes in struct order, and SetPayloadData
 * reads them back through the same setters, so a round trip keeps both values. Static attribute
 * properties publish each field's limits, default, description and property number.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace RmrProtocol
{
    public class CDeviceCardPair : IDeviceCardPair, INotifyPropertyChanged
    {
        #region PrivateVariables
        /// <summary>
        /// Backing storage for both public properties. Equals, GetHashCode, IsValid and
        /// GetPayloadData read it directly, bypassing the setters.
        /// </summary>
        private SDeviceCardPair _DeviceCardPair = new SDeviceCardPair();

       
        #endregion

        #region public variables
        public uint DeviceID
        {
            get
            {
                return _DeviceCardPair.DeviceID;
            }
            set
            {
                // A rejected value is dropped without notice, so the getter keeps returning the
                // previous value and no event fires. An accepted value raises PropertyChanged even
                // when it equals the stored one.
                if(IsValidDeviceID(value))
                {
                    _DeviceCardPair.DeviceID = value;
                    OnPropertyChanged(nameof(DeviceID));
                }
            }
        }
        public ushort CardTypeID
        {
            get
            {
                return _DeviceCardPair.CardTypeID;
            }
            set
            {
                if(IsValidCardTypeID(value))
                {
                    _DeviceCardPair.CardTypeID = value;
                    OnPropertyChanged(nameof(CardTypeID));
                }
            }
        }
        #endregion

        #region Device Attribute Information
        /// <summary>
        /// This is the same upper limit that IsValidDeviceID enforces, so setting 4294967041 or
        /// higher is ignored.
        /// </summary>
        public static uint DeviceID_Max
        {
            get
            {
                return 4294967040;
            }
        }
        public static uint DeviceID_Min
        {
            get
            {
                return 0;
            }
        }
        public static uint DeviceID_Default
        {
            get
            {
                return 0;
            }
        }
        public static uint DeviceID_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte DeviceID_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool DeviceID_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint DeviceID_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string DeviceID_Description
        {
            get
            {
                return "ID of the device";
            }
        }
        public static uint DeviceID_PropertyID
        {
            get
            {
                return 65844;
            }
        }

        /// <summary>
        /// Equals ushort.MaxValue, so every possible card type value is inside the range.
        /// </summary>
        public static ushort CardTypeID_Max
        {
            get
            {
                return 65535;
            }
        }
        public static ushort CardTypeID_Min
        {
            get
            {
                return 0;
            }
        }
        public static ushort CardTypeID_Default
        {
            get
            {
                return 0;
            }
        }
        public static ushort CardTypeID_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte CardTypeID_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool CardTypeID_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static uint CardTypeID_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string CardTypeID_Description
        {
            get
            {
                return "Card Type";
            }
        }
        public static uint CardTypeID_PropertyID
        {
            get
            {
                return 65845;
            }
        }
        #endregion

        #region constructor
        /// <summary>
        /// Empty class constructor
        /// </summary>
        public CDeviceCardPair()
        {
            // Zero passes both checks, so both setters store it and the struct ends up all zero.
            // No subscriber can be attached yet, so the events raised here reach nobody.
            this.SetDefaultValues();
        }

        /// <summary>
        /// Fill class constructor
        /// </summary>
        public CDeviceCardPair(CDeviceCardPair devicecardpair) : this()
        {
            // Runs after this() has already zeroed the fields and then copies the source's values
            // through the setters. A null source throws NullReferenceException.
            this.SetValues(devicecardpair);
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~CDeviceCardPair()
        {
        }
        #endregion

        #region Public Methods
        public virtual void SetDefaultValues()
        {
            this.DeviceID = 0;
            this.CardTypeID = 0;
        }
        public void SetValues(CDeviceCardPair devicecardpair)
        {
            this.DeviceID = devicecardpair.DeviceID;
            this.CardTypeID = devicecardpair.CardTypeID;
        }
        public override bool Equals(object other)
        {
            // Compares the raw struct fields of both objects. A null or a different type fails the
            // is test and gives false.
            return ((other is CDeviceCardPair)
                    && (this._DeviceCardPair.DeviceID == ((CDeviceCardPair)(other))._DeviceCardPair.DeviceID)
                    && (this._DeviceCardPair.CardTypeID == ((CDeviceCardPair)(other))._DeviceCardPair.CardTypeID));
        }
        public override int GetHashCode()
        {
            // DeviceID is cast to int without overflow checks, multiplied by 397 and XORed with
            // CardTypeID. For DeviceID 1 and CardTypeID 2 this gives 397 ^ 2 = 399. Equal objects
            // hash alike because both methods use the same two fields.
            return unchecked(((int)_DeviceCardPair.DeviceID * 397) ^ _DeviceCardPair.CardTypeID);
        }
        /// <summary>
        ///  This method tests all the object to make sure
        ///  it is a valid object
        /// </summary>
        public virtual bool IsValid()
        {
            // The two checks are joined with ||, so one passing check is enough for true.
            return IsValidDeviceID(_DeviceCardPair.DeviceID)
                  || IsValidCardTypeID(_DeviceCardPair.CardTypeID);
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool bSuccess = true;

            // The header gets the DeviceCardPair payload type before any bytes exist; the byte
            // buffer is attached afterwards.
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.DeviceCardPair, 1);
    
            try 
            {
	            uint ByteIndex = 0;
                // Four bytes hold the uint DeviceID, followed by two for the ushort CardTypeID, in
                // the same order as SDeviceCardPair.
                uint PayloadLength = 4+2;

                payload.Payload = new byte[PayloadLength];
        
                // BitConverter uses the machine's byte order. On a little-endian machine, DeviceID
                // 5 and CardTypeID 2 become 05 00 00 00 02 00.
                BitConverter.GetBytes(_DeviceCardPair.DeviceID).CopyTo(payload.Payload, ByteIndex);
                ByteIndex += 4;
                BitConverter.GetBytes(_DeviceCardPair.CardTypeID).CopyTo(payload.Payload, ByteIndex);
                ByteIndex += 2;

                // Runs only after the buffer is complete and receives the payload by reference.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any exception yields false, and the payload keeps whatever was written before
                // the failure.
                bSuccess = false;
            }

            return(bSuccess);
        }

        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool bSuccess = true;

            // A payload of any other type is rejected without touching the fields.
            if(payload.Header.PayloadType == (ushort)Constants.EPayloadType.DeviceCardPair)
            {
                try
                {
	                uint ByteIndex = 0;

                    // The value goes through the setter, so an out-of-range ID is dropped and an
                    // accepted one raises PropertyChanged. A buffer shorter than six bytes throws,
                    // which is caught and returns false. DeviceID may already have changed if the
                    // first four bytes were present.
                    DeviceID  = BitConverter.ToUInt32(payload.Payload, (int)ByteIndex);
                    ByteIndex += 4;
                    CardTypeID  = BitConverter.ToUInt16(payload.Payload, (int)ByteIndex);
                    ByteIndex += 2;
                }
                catch
                {
                    bSuccess = false;
                }
            }
            else
            {
                bSuccess = false;
            }

            return(bSuccess);
        }
        #endregion

        #region private Methods
        protected bool IsValidDeviceID(uint deviceid)
	    {
            bool bValue = true;

            // For a uint only the upper bound can reject a value: 4294967040 passes and 4294967041
            // fails.
            if((deviceid < 0) || (deviceid > 4294967040))
	        {
                bValue = false;
	        }
            else if(((deviceid - 0) % 1 != 0) && (deviceid != 4294967040))
	        {
                bValue = false;
	        }

            return bValue;
        }
        protected bool IsValidCardTypeID(ushort cardtypeid)
	    {
            bool bValue = true;

            // Every ushort lies between 0 and 65535, so every card type value is accepted.
            if((cardtypeid < 0) || (cardtypeid > 65535))
	        {
                bValue = false;
	        }
            else if(((cardtypeid - 0) % 1 != 0) && (cardtypeid != 65535))
	        {
                bValue = false;
	        }

            return bValue;
        }
        #endregion

        #region Events
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            if(PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion

        /// <summary>
        /// Pack = 1 removes padding, so the six field bytes sit in the same order that the payload
        /// uses.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SDeviceCardPair
        {
            public uint DeviceID;
            public ushort CardTypeID;
        }
    }
}
