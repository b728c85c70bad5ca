/*
 * Represents a disconnect message: a success flag and a text message of at most 256 characters,
 * set through validating properties that raise PropertyChanged. GetPacketData builds a Disconnect
 * packet holding a one-byte flag followed by the message as a nested UTF-8 string payload, and
 * SetPacketData reads that layout back in the same order.
 */
using System;
using System.Xml.Schema;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;

namespace RmrProtocol
{  
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    struct SDisconnect{
        public bool SuccessStatus;
        public String Message;
    }

    public class CDisconnect : IDisconnect, INotifyPropertyChanged {
	    private SDisconnect _Disconnect = new SDisconnect();

	    /// <summary>
	    /// Message is made non-null first; the virtual SetDefaultValues then resets both fields
	    /// through the setters.
	    /// </summary>
	    public CDisconnect(){
		    _Disconnect.Message = string.Empty;
		    SetDefaultValues();
	    }
	    public CDisconnect(CDisconnect disconnect) : this(){
		    //copy constructor;
		    SetValues(disconnect);
	    }
	    ~CDisconnect(){
	    }

        public bool SuccessStatus {
            get { return _Disconnect.SuccessStatus; }
            set {
                if (IsValidSuccessStatus(value)) {
                    _Disconnect.SuccessStatus = value;
                    OnPropertyChanged("SuccessStatus");
                }
            }
        }

        public String Message {
            get { return _Disconnect.Message; }
            set {
                // Null or a message over 256 characters is ignored, with no event and the old text
                // kept.
                if (IsValidMessage(value)) {
                    _Disconnect.Message = value;
                    OnPropertyChanged("Message");
                }
            }
        }

	    public virtual void SetDefaultValues(){
		    SuccessStatus = false;
		    Message = "";
	    }

	    public void SetValues(CDisconnect disconnect){
		    SuccessStatus = disconnect.SuccessStatus;
		    Message = disconnect.Message;
	    }

	    public override bool Equals(Object other){
		    return (other is CDisconnect &&
				    _Disconnect.SuccessStatus == ((CDisconnect)other)._Disconnect.SuccessStatus &&
				    _Disconnect.Message == ((CDisconnect)other)._Disconnect.Message);
	    }

	    public override int GetHashCode(){
		    return base.GetHashCode();
	    }

	    public virtual bool IsValid(){
		    return (IsValidSuccessStatus(_Disconnect.SuccessStatus) ||
			    IsValidMessage(_Disconnect.Message));
	    }

	    /// <summary>
	    /// BitConverter.GetBytes on a bool yields one byte, which is why the index advances by one;
	    /// a 10-byte message payload gives a buffer of 1+10 = 11 bytes. The packet length is
	    /// computed last, after the buffer is filled. Exceptions are not caught here.
	    /// </summary>
	    public virtual C1Packet.SPacket GetPacketData(){
		    C1Packet.SPacket packet;
		    C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.Disconnect, 1);
		    C1Packet.SPayload message = 
			    C1Packet.CreateStringPayload(this._Disconnect.Message, 0 /*UTF8*/);
		    uint index = 0;
		    uint payloadLength = sizeof(bool) + message.Header.PayloadLength;
		    packet.Payload.Payload = new byte[payloadLength];

		    BitConverter.GetBytes(this._Disconnect.SuccessStatus).CopyTo(packet.Payload.Payload, index);
		    index++;
		    C1Packet.PayloadToByteArray(message).CopyTo(packet.Payload.Payload, index);
		    index += message.Header.PayloadLength;

		    C1Packet.CalculatePacketLength(ref packet);
		    return packet;
	    }

	    /// <summary>
	    /// Returns false for another payload type or on any exception, such as an empty buffer.
	    /// ToBoolean treats any nonzero first byte as true. A decoded message over 256 characters
	    /// is dropped by the setter while the method still returns true.
	    /// </summary>
	    public virtual bool SetPacketData(C1Packet.SPacket packet){
		    bool returnValue = true;
		    if(packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.Disconnect){
			    try{
				    uint index = 0;
				    this.SuccessStatus = BitConverter.ToBoolean(packet.Payload.Payload, (int)index);
				    index++;
				    C1Packet.SPayload messageOstring = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index);
				    this.Message = System.Text.Encoding.UTF8.GetString(messageOstring.Payload);
			    }
			    catch{
				    returnValue = false;
			    }
		    }
		    else{
			    returnValue = false;	
		    }
		    return returnValue;
	    }

        /// <summary>
        /// Every bool is accepted.
        /// </summary>
        protected Boolean IsValidSuccessStatus(bool successstatus) {
            return true;
        }

        protected Boolean IsValidMessage(String message) {
            Boolean returnValue = true;
            if (message == null || message.Length < 0 || message.Length > 256) {
                returnValue = false;
            }
            return returnValue;
        }


	    public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name) {
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
