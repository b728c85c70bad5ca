using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace IxteLix
{
    /// <summary>
    /// A Class for Stack DateTime. This class has properties defined
    /// for obtaining or setting Time in the Stack
    /// </summary>
    public class CStackDateTimeCmd: IStackDateTimeCmd,INotifyPropertyChanged
    {
        /// <summary>
        /// StackDateTimeCmd Structure 
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        struct SStackDateTimeCmd
        {
            public ulong Time;
            public bool SuccessStatus;
            public bool ToDevice;
            public string Message;
        };

        private SStackDateTimeCmd _StackDateTimeCmd = new SStackDateTimeCmd();

        /// <summary>
        /// This is the default constructor for the CStackDateTimeCmd class.
        /// </summary>
        public CStackDateTimeCmd()
        {
            // The field holds a non-null string before any setter runs.
            _StackDateTimeCmd.Message = String.Empty;
            SetDefaultValues();
        }

        /// <summary>
        /// This constructor accepts a CStackDateTimeCmd object.
        /// </summary>        
        public CStackDateTimeCmd(CStackDateTimeCmd stackdatetimecmd)
            : this()
        {
            SetValues(stackdatetimecmd);
        }
        
        /// <summary>
        /// Destructor for CStackDateTimeCmd
        /// </summary>
        ~CStackDateTimeCmd()
        {
        }

        /// <summary>
        /// Determines whether or not property changed events are sent
        /// </summary>
        private bool _SendNotification = true;

        /// <summary>
        /// The event required by the INotifyPropertyChanged interface
        /// </summary>
        public virtual event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// This method will send off a notification that the wrapper properties have changed.
        /// </summary>
        protected virtual void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null && _SendNotification)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }  
        
        /// <summary>
        /// Time property of the object.
        /// </summary>        
        public ulong Time
        {
            get {
                return _StackDateTimeCmd.Time;
            }
            
            set {
                
                ulong tempval = value;
                
                // cap value at maximum
                if(tempval > 18446740000000000000)
                    tempval = 18446740000000000000;
                
                // cap value at minimum
                if(tempval < 0)
                    tempval = 0;
                
                if(IsValidTime(tempval))
                {
                    _StackDateTimeCmd.Time = tempval;
                    OnPropertyChanged("Time");
                }
                else
                {
                    
                }
            }
        }

        /// <summary>
        /// SuccessStatus property of the object.
        /// </summary>               
        public bool SuccessStatus
        {
            get {
                return _StackDateTimeCmd.SuccessStatus;
            }
            
            set {
                
                bool tempval = value;                
                
                if(IsValidSuccessStatus(tempval))
                {
                    _StackDateTimeCmd.SuccessStatus = tempval;
                    OnPropertyChanged("SuccessStatus");
                }
                else
                {
                    
                }
            }
        }

        /// <summary>
        /// ToDevice property of the object.
        /// </summary>               
        public bool ToDevice
        {
            get {
                return _StackDateTimeCmd.ToDevice;
            }
            
            set {
                
                bool tempval = value;                
                
                if(IsValidToDevice(tempval))
                {
                    _StackDateTimeCmd.ToDevice = tempval;
                    OnPropertyChanged("ToDevice");
                }
                else
                {
                    
                }
            }
        }

        /// <summary>
        /// Message property of the object.
        /// </summary>               
        public string Message
        {
            get {
                return _StackDateTimeCmd.Message;
            }
            
            set {
                
                string tempval = value;                
                
                if(IsValidMessage(tempval))
                {
                    _StackDateTimeCmd.Message = tempval;
                    OnPropertyChanged("Message");
                }
                else
                {
                    
                }
            }
        }
        
        /// <summary>
        /// This method sets the default values for all properties
        /// </summary>
        public virtual void SetDefaultValues()
        {
            Time = 0;            
            SuccessStatus = false;            
            // ToDevice starts true, while SuccessStatus starts false.
            ToDevice = true;            
            Message = "";
        }
        
        /// <summary>
        /// This method accepts a CStackDateTimeCmd to set the values of properties
        /// </summary>
        public void SetValues(CStackDateTimeCmd stackdatetimecmd)
        {
            Time = stackdatetimecmd.Time;            
            SuccessStatus = stackdatetimecmd.SuccessStatus;            
            ToDevice = stackdatetimecmd.ToDevice;            
            Message = stackdatetimecmd.Message;
        }
        
        /// <summary>
        /// Overloaded Method for comparing
        /// </summary>
        public override bool Equals(System.Object other)
        {
            return ((other is CStackDateTimeCmd) &&
            (this._StackDateTimeCmd.Time == ((CStackDateTimeCmd)other)._StackDateTimeCmd.Time)            
            && (this._StackDateTimeCmd.SuccessStatus == ((CStackDateTimeCmd)other)._StackDateTimeCmd.SuccessStatus)
            && (this._StackDateTimeCmd.ToDevice == ((CStackDateTimeCmd)other)._StackDateTimeCmd.ToDevice)
            && (this._StackDateTimeCmd.Message == ((CStackDateTimeCmd)other)._StackDateTimeCmd.Message));
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>A 32-bit signed integer hash code.</returns>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + _StackDateTimeCmd.Time.GetHashCode();
                hash = hash * 31 + _StackDateTimeCmd.SuccessStatus.GetHashCode();
                hash = hash * 31 + _StackDateTimeCmd.ToDevice.GetHashCode();
                hash = hash * 31 + (_StackDateTimeCmd.Message == null ? 0 : _StackDateTimeCmd.Message.GetHashCode());
                return hash;
            }
        }

        /// <summary>
        /// This method determines if the values in the properties are valid.
        /// </summary>
        public virtual bool IsValid()
        {
            return !(!this.IsValidTime(this._StackDateTimeCmd.Time)            
            && !this.IsValidSuccessStatus(this._StackDateTimeCmd.SuccessStatus)
            && !this.IsValidToDevice(this._StackDateTimeCmd.ToDevice)
            && !this.IsValidMessage(this._StackDateTimeCmd.Message));
        }
        
        /// <summary>
        /// This method returns an SPacket type that represents the object.
        /// </summary>
        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            
            // Type 34 is what SetPacketData checks for, so both must change together.
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.StackDateTimeCmd, 3);
            
            C1Packet.SPayload tempPayload;
            
            tempPayload = C1Packet.CreateStringPayload(_StackDateTimeCmd.Message,0);
            
            uint k = 0;
                    
            uint iSize;
            
            // The fixed fields take 10 bytes: Time 8 + SuccessStatus 1 + ToDevice 1. The nested
            // string payload holding Message follows them. The offsets are 0, 8, 9 and 10.
            iSize = 10 + tempPayload.Header.PayloadLength;   
                    
            packet.Payload.Payload = new byte[iSize]; 
            
            System.BitConverter.GetBytes(_StackDateTimeCmd.Time).CopyTo(packet.Payload.Payload, k); k += 8;
            
            // BitConverter.GetBytes on a bool yields one byte: 1 for true, 0 for false.
            System.BitConverter.GetBytes(_StackDateTimeCmd.SuccessStatus).CopyTo(packet.Payload.Payload, k); k++;
            
            System.BitConverter.GetBytes(_StackDateTimeCmd.ToDevice).CopyTo(packet.Payload.Payload, k); k++;
            
            C1Packet.PayloadToByteArray(tempPayload).CopyTo(packet.Payload.Payload, k); k += tempPayload.Header.PayloadLength;
            
            // There is no try block here, so a failure while building the packet reaches the
            // caller.
            C1Packet.CalculatePacketLength(ref packet);
            
            return packet;
        }
      
        /// <summary>
        /// This method sets the values of the properties according to the SPacket passed in
        /// </summary>
        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool status = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.StackDateTimeCmd)
            {
                try
                {
                    uint k = 0;
                    
                    // Fields are read in the order and widths GetPacketData writes them, through
                    // the setters, so Time is clamped and an over-long Message is declined.
                    Time = System.BitConverter.ToUInt64(packet.Payload.Payload, (int)k); k += 8;
                    
                    // ToBoolean treats any nonzero byte as true.
                    SuccessStatus = System.BitConverter.ToBoolean(packet.Payload.Payload, (int)k); k++;
                    
                    ToDevice = System.BitConverter.ToBoolean(packet.Payload.Payload, (int)k); k++;
                    
                    C1Packet.SPayload tempPayload1 = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref k);
                    
                    // The nested payload bytes are decoded as UTF-8. A result longer than 256
                    // characters fails IsValidMessage, and the previous Message stays.
                    Message = System.Text.Encoding.UTF8.GetString(tempPayload1.Payload);
                }
                catch
                {
                    // A short buffer throws and the method returns false, keeping any fields
                    // already read.
                    status = false;
                }
                
            }
            else
            {
                    status = false;
            }
            
            return status;
        }

        /// <summary>
        /// This method validates Time according to its MinValue and MaxValue and also checks the precision
        /// </summary>
        protected bool IsValidTime(ulong time)
        {
            bool isValid = true;
            if ((time < 0) || (time > 18446740000000000000))
            {
                isValid = false;
            }
            else if (((time - 0) % 1 != 0) && !(time == 18446740000000000000))
            {
                isValid = false;
            }
            return isValid;
        }

        /// <summary>
        /// This method validates SuccessStatus
        /// </summary>        
        protected bool IsValidSuccessStatus(bool successstatus)
        {
            // SuccessStatus and ToDevice accept any value.
            return true;
        }

        /// <summary>
        /// This method validates ToDevice
        /// </summary>        
        protected bool IsValidToDevice(bool todevice)
        {
            return true;
        }

        /// <summary>
        /// This method validates Message working for a string without a specific length 
        /// </summary>
        protected bool IsValidMessage(string message)
        {
            bool isValid = true;
            // A null message and strings over 256 characters are declined, and the setter then
            // keeps the previous Message. An empty string is allowed.
            if (message == null || !(message.Length >= 0 )
                || message.Length > 256)
                {
                    isValid = false;
                }
            return isValid;
        }

    }
}
