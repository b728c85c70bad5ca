using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace IxteLix
{
    /// <summary>
    /// Discovery message sent as a packet of payload type 0: a status byte, three string payloads
    /// and a vtable payload, in that order.
    /// </summary>
    public class CDiscovery : IDiscovery, INotifyPropertyChanged
    {
        /// <summary>Holds the structure for the instance variables.</summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SDiscovery
        {
            /// <summary>
            /// Length limits in characters: Message 256, StatusMessage 32, VirtualDID 10.
            /// </summary>
            public Boolean SuccessStatus;                       // --Status for response.
            public String Message;                              // --Message.
            public String StatusMessage;                        // --short status message.
            public String VirtualDID;                           // --Virtual ID used to associate routers.
        }

        /// <summary>Holds the values for this instance.</summary>
        private SDiscovery _Discovery = new SDiscovery();

        private CVTable _VTable = new CVTable();

        private bool _SendNotification = true;

        /// <summary>Constructor.</summary>
        public CDiscovery()
        {
            // Set directly so the strings are never null, even if an override of the virtual
            // SetDefaultValues skips them.
            _Discovery.Message = String.Empty;                  // --Message.
            _Discovery.StatusMessage = String.Empty;            // --short status message.
            _Discovery.VirtualDID = String.Empty;               // --Virtual ID used to associate routers.
            SetDefaultValues();                                 // --initialize the data that is not defined in the constructor.
        }

        /// <summary>Copy constructor.</summary>
        public CDiscovery(CDiscovery discovery) : this()
        {
            SetValues(discovery);                               // --set all of the values from the supplied sender.
        }

        /// <summary>Destructor.</summary>
        ~CDiscovery()
        {
        }

        /// <summary>Gets/sets the successstatus value.</summary>
        public Boolean SuccessStatus
        {
            get
            {
                return _Discovery.SuccessStatus;
            }
            set
            {
                Boolean temp = value;
                if (IsValidSuccessStatus(temp))
                {
                    _Discovery.SuccessStatus = temp;
                    OnPropertyChanged("SuccessStatus");
                }
            }
        }

        /// <summary>Gets/sets the message value.</summary>
        public String Message
        {
            get
            {
                return _Discovery.Message;
            }
            set
            {
                String temp = value;
                if (IsValidMessage(temp))
                {
                    _Discovery.Message = temp;
                    OnPropertyChanged("Message");
                }
            }
        }

        /// <summary>Gets/sets the statusmessage value.</summary>
        public String StatusMessage
        {
            get
            {
                return _Discovery.StatusMessage;
            }
            set
            {
                String temp = value;
                if (IsValidStatusMessage(temp))
                {
                    _Discovery.StatusMessage = temp;
                    OnPropertyChanged("StatusMessage");
                }
            }
        }

        /// <summary>Gets/sets the virtualdid value.</summary>
        public String VirtualDID
        {
            get
            {
                return _Discovery.VirtualDID;
            }
            set
            {
                String temp = value;
                // A VirtualDID over 10 characters is dropped silently and the old value stays.
                if (IsValidVirtualDID(temp))
                {
                    _Discovery.VirtualDID = temp;
                    OnPropertyChanged("VirtualDID");
                }
            }
        }

        /// <summary>Gets/sets the vtable value.</summary>
        public CVTable VTable
        {
            get
            {
                return _VTable;
            }
            set
            {
                // Assigned as given, with no change notice; SetValues and the conversions pass a
                // newly built CVTable instead.
                _VTable = value;
            }
        }



        /// <summary>Sets the default values.</summary>
        public virtual void SetDefaultValues()
        {
            SuccessStatus = false;                              // --Status for response.
            Message = "";                                       // --Message.
            StatusMessage = "";                                 // --short status message.
            VirtualDID = "";                                    // --Virtual ID used to associate routers.
            // Resets the existing vtable in place.
            VTable.SetDefaultValues();                          // --initialize the vtable to all default values.
        }

        /// <summary>Sets the current instance from another instance.</summary>
        public void SetValues(CDiscovery discovery)
        {
            SuccessStatus = discovery.SuccessStatus;            // --Status for response.
            Message = discovery.Message;                        // --Message.
            StatusMessage = discovery.StatusMessage;            // --short status message.
            VirtualDID = discovery.VirtualDID;                  // --Virtual ID used to associate routers.
            // A new CVTable is built from the source so the two messages do not hold the same
            // object.
            VTable = new CVTable(discovery.VTable);             // --vtable.
        }

        /// <summary>Determines whether the current object equals the reference object.</summary>
        /// <param name="other">Object to make reference to.</param>
        /// <returns>true if they are the same</returns>
        public override bool Equals(object other)
        {
            bool same = false;
            if (other is CDiscovery)
            {
                same = ((_Discovery.SuccessStatus == ((CDiscovery)other)._Discovery.SuccessStatus) &&
                       (_Discovery.Message == ((CDiscovery)other)._Discovery.Message) &&
                       (_Discovery.StatusMessage == ((CDiscovery)other)._Discovery.StatusMessage) &&
                       (_Discovery.VirtualDID == ((CDiscovery)other)._Discovery.VirtualDID) &&
                       (_VTable.Equals(((CDiscovery)other)._VTable)));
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
            return (IsValidSuccessStatus(_Discovery.SuccessStatus) || 
                    IsValidMessage(_Discovery.Message) || 
                    IsValidStatusMessage(_Discovery.StatusMessage) || 
                    IsValidVirtualDID(_Discovery.VirtualDID)); // --Virtual ID used to associate routers.                           
        }

        /// <summary>Gets the translated packet data from the structure data.</summary>
        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.Discovery, 3);
            C1Packet.SPayload messagestring = C1Packet.CreateStringPayload(_Discovery.Message, 0); 
            C1Packet.SPayload statusstring = C1Packet.CreateStringPayload(_Discovery.StatusMessage, 0); 
            C1Packet.SPayload didstring = C1Packet.CreateStringPayload(_Discovery.VirtualDID, 0); 
            C1Packet.SPayload vtable;
            _VTable.GetPayloadData(out vtable);                     // --create the payload data for vtable.

            UInt32 startidx = 0;
            // Total is one status byte plus the four nested payload lengths; payloads of 5, 4, 6
            // and 12 bytes give 28.
            UInt32 length = sizeof(Boolean) + messagestring.Header.PayloadLength + statusstring.Header.PayloadLength + didstring.Header.PayloadLength + vtable.Header.PayloadLength;
            packet.Payload.Payload = new Byte[length];
            BitConverter.GetBytes(_Discovery.SuccessStatus).CopyTo(packet.Payload.Payload, (Int32)startidx);
            startidx += sizeof(Boolean);
            // This write order must match the read order in SetPacketData.
            C1Packet.PayloadToByteArray(messagestring).CopyTo(packet.Payload.Payload, (Int32)startidx);
            startidx += messagestring.Header.PayloadLength;
            C1Packet.PayloadToByteArray(statusstring).CopyTo(packet.Payload.Payload, (Int32)startidx);
            startidx += statusstring.Header.PayloadLength;
            C1Packet.PayloadToByteArray(didstring).CopyTo(packet.Payload.Payload, (Int32)startidx);
            startidx += didstring.Header.PayloadLength;
            C1Packet.PayloadToByteArray(vtable).CopyTo(packet.Payload.Payload, (Int32)startidx);
            startidx += vtable.Header.PayloadLength;
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        /// <summary>Sets the payload or packet data for the structure data.</summary>
        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.Discovery)
            {
                try
                {
                    UInt32 startidx = 0;
                    // Fields are applied as they are read; a failure partway leaves the earlier
                    // ones changed and returns false.
                    SuccessStatus = BitConverter.ToBoolean(packet.Payload.Payload, (Int32)startidx);
                    startidx += sizeof(Boolean);
                    C1Packet.SPayload messagestring = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref startidx); 
                    // Strings over their limits (256, 32 or 10 characters) are dropped silently by
                    // the setters while parsing continues.
                    Message = Encoding.UTF8.GetString(messagestring.Payload);
                    C1Packet.SPayload statusstring = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref startidx); 
                    StatusMessage = Encoding.UTF8.GetString(statusstring.Payload);
                    C1Packet.SPayload didstring = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref startidx); 
                    VirtualDID = Encoding.UTF8.GetString(didstring.Payload);
                    C1Packet.SPayload vtable = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref startidx);
                    // Vtable contents are loaded into the existing CVTable instance.
                    VTable.SetPayloadData(vtable, false, true);     // --vtable.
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

        // --StatusMessage methods.
        /// <summary>Checks the value to see if it is valid.</summary>
        protected bool IsValidStatusMessage(String statusmessage)
        {
            bool valid = true;
            if (statusmessage == null || statusmessage.Length < 0 || statusmessage.Length > 32)
            {
                valid = false;
            }
            return valid;
        }

        // --VirtualDID methods.
        /// <summary>Checks the value to see if it is valid.</summary>
        protected bool IsValidVirtualDID(String virtualdid)
        {
            bool valid = true;
            if (virtualdid == null || virtualdid.Length < 0 || virtualdid.Length > 10)
            {
                valid = false;
            }
            return valid;
        }

        // --VTable methods.
        public bool VTableEquals(CVTable other)
        {
            bool equal = true;
            equal = _VTable.Equals(other);
            return equal;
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

        public CDiscovery(RmrProtocol_V2.CDiscovery obj) : this()
        {
            // The V2 conversion copies all five fields through the setters, so over-long strings
            // are dropped.
            Message = obj.Message;
            StatusMessage = obj.StatusMessage;
            SuccessStatus = obj.SuccessStatus;
            VirtualDID = obj.VirtualDID;
            VTable = new CVTable(obj.VTable);
        }

        public CDiscovery(RmrProtocol.CDiscovery obj) : this()
        {
            // Only these three fields are taken from the first-version record; StatusMessage and
            // VirtualDID keep their "" defaults.
            Message = obj.Message;
            SuccessStatus = obj.SuccessStatus;
            VTable = new CVTable(obj.VTable);
        }

    }
}
