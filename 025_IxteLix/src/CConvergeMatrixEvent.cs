/*
 * Holds a converge-matrix event and converts it to and from a nested byte payload. The event is a
 * description string, an event ID and an array of CConvMatrixEvtCommand objects. The description
 * and event ID go through validating setters that raise PropertyChanged, while the command array
 * is kept beside a count field that the array setter updates. GetPayloadData nests the description
 * and each command as sub-payloads around a fixed EventID and count. SetPayloadData parses the
 * same layout, muting per-property events through _SendNotification and handing each command's
 * bytes to that command's own SetPayloadData.
 */
namespace IxteLix
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Text;

    public class CConvergeMatrixEvent : IConvergeMatrixEvent, INotifyPropertyChanged
    {
        // internal data
        private SConvergeMatrixEvent _ConvergeMatrixEvent = new SConvergeMatrixEvent();
        private CConvMatrixEvtCommand[] _ConvMatrixEvtCommands;
        /// <summary>
        /// Kept equal to the array's length by the ConvMatrixEvtCommands setter; GetPayloadData
        /// writes this count, not Length, into the payload.
        /// </summary>
        private UInt32 _ConvMatrixEvtCommandsCount;
        private bool _SendNotification = true;

        // constructors / destructor
        public CConvergeMatrixEvent()
        {
            // A struct's string field starts as null; assigning it directly keeps Description
            // non-null before any setter runs, since the setter refuses null.
            this._ConvergeMatrixEvent.Description = System.String.Empty;
            this._ConvMatrixEvtCommandsCount = 0;
            this._ConvMatrixEvtCommands = new CConvMatrixEvtCommand[this._ConvMatrixEvtCommandsCount];
            this.SetDefaultValues();
        }

        public CConvergeMatrixEvent(CConvergeMatrixEvent convergematrixevent)
            : this()
        {
            this.SetValues(convergematrixevent); 
        }

        // destructor
        ~CConvergeMatrixEvent()
        {
        }


        // properties
        public string Description
        {
            get
            {
                return this._ConvergeMatrixEvent.Description;
            }
            set
            {
                string valueIn = value;
                
                // Strings are not clamped: a null or over-60-character value is silently ignored
                // and the previous description stays.
                if (this.IsValidDescription(valueIn))
                {
                    this._ConvergeMatrixEvent.Description = valueIn;
                    this.OnPropertyChanged("Description");
                }
            } 
        }

        public UInt16 EventID
        {
            get
            {
                return this._ConvergeMatrixEvent.EventID;
            }
            set
            {
                UInt16 valueIn = value;
                // Range is 1..255, so for example 300 is stored as 255 and 0 as 1.
                if (valueIn > IxteLix.CConvergeMatrixEvent.EventID_Max)
                    valueIn = IxteLix.CConvergeMatrixEvent.EventID_Max;
                if (valueIn < IxteLix.CConvergeMatrixEvent.EventID_Min)
                    valueIn = IxteLix.CConvergeMatrixEvent.EventID_Min;

                if (this.IsValidEventID(valueIn))
                {
                    this._ConvergeMatrixEvent.EventID = valueIn;
                    this.OnPropertyChanged("EventID");
                }
            } 
        }

        public CConvMatrixEvtCommand[] ConvMatrixEvtCommands
        {
            get
            {
                return this._ConvMatrixEvtCommands;
            }
            set
            {
                // value must not be null, because its Length is read at once to refresh the count.
                this._ConvMatrixEvtCommands = value;
                this._ConvMatrixEvtCommandsCount = (UInt32)value.Length;
            } 
        }



        // Constants
        public static UInt32 Description_Max { get { return 60; } }
        public static UInt32 Description_Min { get { return 0; } }
        public static UInt32 Description_Default { get { return 0; } }
        public static UInt32 Description_Increment { get { return 1; } }
        public static byte Description_Precision { get { return 1; } }
        public static bool Description_ReadOnly { get { return false; } }
        public static UInt32 Description_ArrayCount { get { return 0; } }
        public static string Description_Description { get { return @"user description"; } }
        public static UInt32 Description_PropertyID { get { return 65859; } }
        public static UInt16 EventID_Max { get { return 255; } }
        public static UInt16 EventID_Min { get { return 1; } }
        public static UInt16 EventID_Default { get { return 0; } }
        public static UInt16 EventID_Increment { get { return 1; } }
        public static byte EventID_Precision { get { return 1; } }
        public static bool EventID_ReadOnly { get { return false; } }
        public static UInt32 EventID_ArrayCount { get { return 0; } }
        public static string EventID_Description { get { return @"ID of the Event this custom event is tied to"; } }
        public static UInt32 EventID_PropertyID { get { return 65861; } }

        // user-defined functions
        public virtual void SetDefaultValues()
        {
            this.Description = System.String.Empty;
            // The default 0 is below EventID_Min, so the setter clamps it and a new instance ends
            // up with EventID 1.
            this.EventID = CConvergeMatrixEvent.EventID_Default;
            this._ConvMatrixEvtCommandsCount = 0;
            // set up arrays
            this.ConvMatrixEvtCommands = new CConvMatrixEvtCommand[this._ConvMatrixEvtCommandsCount];
            {
                for (int i = 0; i < this._ConvMatrixEvtCommands.Length; ++i)
                {
                    this.ConvMatrixEvtCommands[i] = new CConvMatrixEvtCommand();
                }
            }

            return;
        }

        public void SetValues(CConvergeMatrixEvent convergematrixevent)
        {
            this.Description = convergematrixevent.Description;
            this.EventID = convergematrixevent.EventID;
            {
                // Each command is rebuilt through the CConvMatrixEvtCommand constructor that takes
                // a source command, into a new array owned by this object.
                this.ConvMatrixEvtCommands = new CConvMatrixEvtCommand[convergematrixevent.ConvMatrixEvtCommands.Length];
                for (int i = 0; i < this.ConvMatrixEvtCommands.Length; ++i)
                {
                    this.ConvMatrixEvtCommands[i] = new CConvMatrixEvtCommand(convergematrixevent.ConvMatrixEvtCommands[i]);
                }
            }
    
            return;
        }

        public override bool Equals(object other)
        {
            // Description is compared with string.Equals, which is ordinal and case-sensitive;
            // commands are compared element by element through ConvMatrixEvtCommandsEquals.
            return (other is CConvergeMatrixEvent
                && this._ConvergeMatrixEvent.Description.Equals(((CConvergeMatrixEvent)other)._ConvergeMatrixEvent.Description)
                && this._ConvergeMatrixEvent.EventID.Equals(((CConvergeMatrixEvent)other)._ConvergeMatrixEvent.EventID)
                && this.ConvMatrixEvtCommandsEquals(((CConvergeMatrixEvent)other)._ConvMatrixEvtCommands)
                );
        }

        public override int GetHashCode()
        {
            // Commands are left out of the hash; equal objects still agree on Description and
            // EventID, so their hashes match.
            return this._ConvergeMatrixEvent.Description.GetHashCode() ^ this._ConvergeMatrixEvent.EventID.GetHashCode();
        }

        public virtual bool IsValid()
        {
            return (this.IsValidDescription(this._ConvergeMatrixEvent.Description)
                || this.IsValidEventID(this._ConvergeMatrixEvent.EventID)
                );
        }
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool retVal = true;

            // The header type is set before the try, so it is in place even if packing fails.
            C1Packet.InitPayload(out payload, (byte)Constants.EPayloadType.ConvergeMatrixEvent, 3);

            try
            {
                C1Packet.SPayload DescriptionPayload = C1Packet.CreateStringPayload(this._ConvergeMatrixEvent.Description, 0);


                UInt32 index = 0;
                UInt32 ConvMatrixEvtCommandPayloadLength = 0;

                // Commands are serialized first so their lengths are known before the buffer is
                // sized.
                C1Packet.SPayload[] ConvMatrixEvtCommandsPayloads = new C1Packet.SPayload[this._ConvMatrixEvtCommands.Length];
                {
                    for (int i = 0; i < this._ConvMatrixEvtCommands.Length; ++i)
                    {
                        this._ConvMatrixEvtCommands[i].GetPayloadData(out ConvMatrixEvtCommandsPayloads[i]);
                        ConvMatrixEvtCommandPayloadLength += ConvMatrixEvtCommandsPayloads[i].Header.PayloadLength;
                    }
                }

                // 2 + 4 are the EventID (UInt16) and the command count (UInt32); for example a
                // description payload of 12 and two commands of 20 and 30 give 12 + 6 + 50 = 68
                // bytes.
                UInt32 fullpayloadlength = (
                    DescriptionPayload.Header.PayloadLength
                    + 2 + 4 // all fixed length except for CConvMatrixEvtCommand's and Description
                    + ConvMatrixEvtCommandPayloadLength);
                payload.Payload = new byte[fullpayloadlength];

                // Layout: description sub-payload, EventID, command count, then each command
                // sub-payload in array order.
                C1Packet.PayloadToByteArray(DescriptionPayload).CopyTo(payload.Payload, index);
                index += DescriptionPayload.Header.PayloadLength;
                BitConverter.GetBytes(this._ConvergeMatrixEvent.EventID).CopyTo(payload.Payload, index);
                index += sizeof(UInt16);
                BitConverter.GetBytes(this._ConvMatrixEvtCommandsCount).CopyTo(payload.Payload, index);
                index += sizeof(UInt32);

                {
                    for (int i = 0; i < ConvMatrixEvtCommandsPayloads.Length; ++i)
                    {
                        C1Packet.PayloadToByteArray(ConvMatrixEvtCommandsPayloads[i]).CopyTo(payload.Payload, index);
                        index += ConvMatrixEvtCommandsPayloads[i].Header.PayloadLength;
                    }
                }
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any exception during packing is swallowed and reported only as false.
                retVal = false;
            }

            return retVal;
        }

        
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
        {
            bool retVal = true;
            if (payload.Header.PayloadType == (byte)Constants.EPayloadType.ConvergeMatrixEvent)
            {
                try
                {
                    // turn off individual property change firing
                    if (sendNotifications == false)
                        this._SendNotification = false;

                    UInt32 index = 0;
                    C1Packet.SPayload DescriptionPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    // The description bytes are decoded as UTF-8; a result longer than 60
                    // characters is dropped by the setter and the old description kept.
                    this.Description = Encoding.UTF8.GetString(DescriptionPayload.Payload);
                    this.EventID = BitConverter.ToUInt16(payload.Payload, (int)index);
                    index += sizeof(UInt16);
                    UInt32 convMatrixEvtCommandsCount = BitConverter.ToUInt32(payload.Payload, (int)index);
                    index += sizeof(UInt32);
                    // Rejects a count larger than the bytes left after the header fields, for
                    // example 25 with 10 bytes remaining, before the array is allocated; the throw
                    // is caught below and becomes a false return.
                    if (convMatrixEvtCommandsCount > (UInt32)payload.Payload.Length - index)
                        throw new ArgumentOutOfRangeException("payload", "Command count exceeds the remaining payload length.");
                    this._ConvMatrixEvtCommandsCount = convMatrixEvtCommandsCount;
                    // The array setter refreshes the count from Length, matching the value just
                    // stored.
                    this.ConvMatrixEvtCommands = new CConvMatrixEvtCommand[this._ConvMatrixEvtCommandsCount];
                    // Each command is parsed from its own sub-payload. A failed command makes the
                    // method return false; the loop goes on, so every slot is filled.
                    for (int i = 0; i < this._ConvMatrixEvtCommandsCount; ++i)
                    {
                        C1Packet.SPayload ConvMatrixEvtCommandsPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                        this.ConvMatrixEvtCommands[i] = new CConvMatrixEvtCommand();
                        if (this.ConvMatrixEvtCommands[i].SetPayloadData(ConvMatrixEvtCommandsPayload, isCopy, sendNotifications) == false)
                        {
                            retVal = false;
                            continue;
                        }
                    }

                    // turn back on and send single property change event
                    if (sendNotifications == false)
                    {
                        this._SendNotification = true;
                        // One aggregate event replaces the muted per-property ones.
                        this.OnPropertyChanged("ConvergeMatrixEvent");
                    }
                }
                catch
                {
                    // Values and commands parsed before the failure stay in place; notifications
                    // are restored without an aggregate event.
                    retVal = false;
                    if (sendNotifications == false)
                        this._SendNotification = true;
                }
            }
            else
            {
                // A payload of another type is rejected before any field is touched.
                retVal = false;
            }
            return (retVal);
        }

        // validation routines
        protected Boolean IsValidDescription(string description)
        {
            Boolean retVal = true;

            // Description_Min is 0, so only null or more than 60 characters fail; the empty string
            // passes.
            if (description == null || description.Length < CConvergeMatrixEvent.Description_Min || description.Length > CConvergeMatrixEvent.Description_Max)
            {
                retVal = false;
            }

            return (retVal);
        }
        protected Boolean IsValidEventID(UInt16 eventid)
        {
            Boolean retVal = true;

            if (eventid < CConvergeMatrixEvent.EventID_Min || eventid > CConvergeMatrixEvent.EventID_Max)
            {
                retVal = false;
            }
            else
            {
                // With Increment 1 every in-range value passes this step, so only the range test
                // above can reject.
                if ((eventid - CConvergeMatrixEvent.EventID_Min) % CConvergeMatrixEvent.EventID_Increment != 0
                    && eventid != CConvergeMatrixEvent.EventID_Max)
                {
                    retVal = false;
                }
            }

            return (retVal);
        }
        
        // array management routines
        private void SetConvMatrixEvtCommandsArray()
        {
            // Rebuilds the array to the stored count, filling each slot with a fresh default
            // command.
            this._ConvMatrixEvtCommands = new CConvMatrixEvtCommand[this._ConvMatrixEvtCommandsCount];
            for (int i = 0; i < this._ConvMatrixEvtCommandsCount; ++i)
            {
                this._ConvMatrixEvtCommands[i] = new CConvMatrixEvtCommand();
            }
        }
        public bool ConvMatrixEvtCommandsEquals(CConvMatrixEvtCommand[] other)
        {
			// other must not be null; a length mismatch returns false without comparing elements.
			bool retVal = (other.Length == this._ConvMatrixEvtCommands.Length);
            for (int i = 0; retVal == true && i < other.Length; ++i)
            {
                retVal = this._ConvMatrixEvtCommands[i].Equals(other[i]);
                if (retVal == false)
                    break;
            }
            return (retVal);
        }

        // INotifyPropertyChanged management routines
        public virtual event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string name)
        {
            // Raises nothing when no handler is attached or while SetPayloadData has muted
            // notifications.
            if (PropertyChanged != null && this._SendNotification == true)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        public CConvergeMatrixEvent(RmrProtocol_V2.CConvergeMatrixEvent obj)
            : this()
        {
            // Builds the command array first, then copies Description (ignored if null or over 60
            // characters) and EventID (clamped to 1..255).
            this.ConvMatrixEvtCommands = new CConvMatrixEvtCommand[obj.ConvMatrixEvtCommands.Length];

            for (int i = 0; i < this.ConvMatrixEvtCommands.Length; i++)
            {
                this.ConvMatrixEvtCommands[i] = new CConvMatrixEvtCommand(obj.ConvMatrixEvtCommands[i]);
            }

            this.Description = obj.Description;

            this.EventID = obj.EventID;
        }
        public CConvergeMatrixEvent(RmrProtocol.CConvergeMatrixEvent obj)
            : this()
        {
            // Same conversion as the RmrProtocol_V2 constructor, element by element.
            this.ConvMatrixEvtCommands = new CConvMatrixEvtCommand[obj.ConvMatrixEvtCommands.Length];

            for (int i = 0; i < this.ConvMatrixEvtCommands.Length; i++)
            {
                this.ConvMatrixEvtCommands[i] = new CConvMatrixEvtCommand(obj.ConvMatrixEvtCommands[i]);
            }

            this.Description = obj.Description;

            this.EventID = obj.EventID;
        }
        // internal structure
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SConvergeMatrixEvent
        {
            public string Description;
            public UInt16 EventID;
        }
    }
}
