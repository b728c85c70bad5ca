using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace IxteLix
{
    /// <summary>
    /// Disconnect message sent as a whole packet of payload type 1: a one-byte status followed by a
    /// string payload.
    /// </summary>
    public class CDisconnect : IDisconnect, INotifyPropertyChanged
    {
        /// <summary>Holds the structure for the instance variables.</summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SDisconnect
        {
            public Boolean SuccessStatus;                       // --status of packet.
            public String Message;                              // --more message.
        }

        /// <summary>Holds the values for this instance.</summary>
        private SDisconnect _Disconnect = new SDisconnect();

        private bool _SendNotification = true;

        /// <summary>Constructor.</summary>
        public CDisconnect()
        {
            // Keeps Message non-null even if an override of the virtual SetDefaultValues does not
            // set it.
            _Disconnect.Message = String.Empty;                 // --more message.
            SetDefaultValues();                                 // --initialize the data that is not defined in the constructor.
        }

        /// <summary>Copy constructor.</summary>
        public CDisconnect(CDisconnect disconnect) : this()
        {
            SetValues(disconnect);                              // --set all of the values from the supplied sender.
        }

        /// <summary>Destructor.</summary>
        ~CDisconnect()
        {
        }

        /// <summary>Gets/sets the successstatus value.</summary>
        public Boolean SuccessStatus
        {
            get
            {
                return _Disconnect.SuccessStatus;
            }
            set
            {
                Boolean temp = value;
                if (IsValidSuccessStatus(temp))
                {
                    _Disconnect.SuccessStatus = temp;
                    OnPropertyChanged("SuccessStatus");
                }
            }
        }

        /// <summary>Gets/sets the message value.</summary>
        public String Message
        {
            get
            {
                return _Disconnect.Message;
            }
            set
            {
                String temp = value;
                // A null message or one over 256 characters is dropped silently; the old message
                // stays.
                if (IsValidMessage(temp))
                {
                    _Disconnect.Message = temp;
                    OnPropertyChanged("Message");
                }
            }
        }


        /// <summary>Sets the default values.</summary>
        public virtual void SetDefaultValues()
        {
            SuccessStatus = false;                              // --status of packet.
            Message = "";                                       // --more message.
        }

        /// <summary>Sets the current instance from another instance.</summary>
        public void SetValues(CDisconnect disconnect)
        {
            // A null argument throws NullReferenceException.
            SuccessStatus = disconnect.SuccessStatus;           // --status of packet.
            Message = disconnect.Message;                       // --more message.
        }

        /// <summary>Determines whether the current object equals the reference object.</summary>
        /// <param name="other">Object to make reference to.</param>
        /// <returns>true if they are the same</returns>
        public override bool Equals(object other)
        {
            bool same = false;
            if (other is CDisconnect)
            {
                same = ((_Disconnect.SuccessStatus == ((CDisconnect)other)._Disconnect.SuccessStatus) &&
                       (_Disconnect.Message == ((CDisconnect)other)._Disconnect.Message));
            }
            return same;
        }

        /// <summary>Gets the hash value.</summary>
        public override Int32 GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>Checks for default values.</summary>
        /// <returns>Returns true if valid values</returns>
        public virtual bool IsValid()
        {
            return (IsValidSuccessStatus(_Disconnect.SuccessStatus) || 
                    IsValidMessage(_Disconnect.Message)); // --more message.                           
        }

        /// <summary>Gets the translated packet data from the structure data.</summary>
        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            // Type 1 must match the check in SetPacketData.
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.Disconnect, 3);
            C1Packet.SPayload messagestring = C1Packet.CreateStringPayload(_Disconnect.Message, 0);

            UInt32 startidx = 0;
            // BitConverter.GetBytes(bool) yields one byte, matching sizeof(Boolean), so a 7-byte
            // message payload gives a length of 8.
            UInt32 length = sizeof(Boolean) + messagestring.Header.PayloadLength;
            packet.Payload.Payload = new Byte[length];
            BitConverter.GetBytes(_Disconnect.SuccessStatus).CopyTo(packet.Payload.Payload, (Int32)startidx);
            startidx += sizeof(Boolean);
            C1Packet.PayloadToByteArray(messagestring).CopyTo(packet.Payload.Payload, (Int32)startidx);
            startidx += messagestring.Header.PayloadLength;
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        /// <summary>Sets the payload or packet data for the structure data.</summary>
        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.Disconnect)
            {
                try
                {
                    UInt32 startidx = 0;
                    // Any non-zero first byte reads as true.
                    SuccessStatus = BitConverter.ToBoolean(packet.Payload.Payload, (Int32)startidx);
                    startidx += sizeof(Boolean);
                    // Message is applied after SuccessStatus, so a bad string payload leaves the
                    // new status with the old message and returns false.
                    C1Packet.SPayload messagestring = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref startidx);
                    Message = Encoding.UTF8.GetString(messagestring.Payload);
                }
                catch
                {
                    success = false;
                }
            }
            else
            {
                success = false;
            }
            return success;
        }


        // --SuccessStatus methods.
        /// <summary>Checks the value to see if it is valid.</summary>
        protected bool IsValidSuccessStatus(Boolean successstatus)
        {
            // Every Boolean is accepted.
            return true;
        }

        // --Message methods.
        /// <summary>Checks the value to see if it is valid.</summary>
        protected bool IsValidMessage(String message)
        {
            bool valid = true;
            if (message == null || message.Length < 0 || message.Length > 256)
            {
                valid = false;
            }
            return valid;
        }



        /// <summary>Event for notification when a property has changed.</summary>
        public virtual event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Sends an event when a property changes.</summary>
        protected virtual void OnPropertyChanged(String name)
        {
            if ((PropertyChanged != null) && (_SendNotification))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        public CDisconnect (RmrProtocol_V2.CDisconnect obj) : this()
        {
            // Conversion from older versions goes through the setters, so a message over 256
            // characters is dropped and stays "".
            Message = obj.Message;
            SuccessStatus = obj.SuccessStatus;
        }

        public CDisconnect(RmrProtocol.CDisconnect obj) : this()
        {
            Message = obj.Message;
            SuccessStatus = obj.SuccessStatus;
        }       

    }
}
