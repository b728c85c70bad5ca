/*
 * Represents a discovery message: a success flag, a message of at most 256 characters and a nested
 * CVTable. GetPacketData writes a Discovery packet as a one-byte flag, then the message as a
 * nested UTF-8 string payload, then the VTable's own payload, and SetPacketData reads them back in
 * that order. The scalar fields go through validating setters that raise PropertyChanged, while
 * the VTable is an object reset in place by SetDefaultValues.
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
    struct SDiscovery{
        public bool SuccessStatus;
        public String Message;
    }

    public class CDiscovery : IDiscovery, INotifyPropertyChanged {
	    private SDiscovery _Discovery = new SDiscovery();
	    /// <summary>
	    /// Each instance starts with its own table; the VTable setter takes any reference without
	    /// validation or event, and SetDefaultValues, Equals and GetPacketData all call into it.
	    /// </summary>
	    private CVTable _VTable = new CVTable();

	    public CDiscovery(){
		    _Discovery.Message = string.Empty;
		    SetDefaultValues();
	    }
	    public CDiscovery(CDiscovery discovery) : this(){
		    //copy constructor;
		    SetValues(discovery);
	    }
	    ~CDiscovery(){
	    }

        public bool SuccessStatus {
            get { return _Discovery.SuccessStatus; }
            set {
                if (IsValidSuccessStatus(value)) {
                    _Discovery.SuccessStatus = value;
                    OnPropertyChanged("SuccessStatus");
                }
            }
        }

        public String Message {
            get { return _Discovery.Message; }
            set {
                if (IsValidMessage(value)) {
                    _Discovery.Message = value;
                    OnPropertyChanged("Message");
                }
            }
        }

        public CVTable VTable {
            get { return _VTable; }
            set {
                _VTable = value;
            }
        }

	    public virtual void SetDefaultValues(){
		    SuccessStatus = false;
		    Message = "";
		    VTable.SetDefaultValues();
	    }

	    /// <summary>
	    /// After the copy, VTable is a new object built from the source's.
	    /// </summary>
	    public void SetValues(CDiscovery discovery){
		    SuccessStatus = discovery.SuccessStatus;
		    Message = discovery.Message;
		    VTable = new CVTable(discovery.VTable);
	    }

	    /// <summary>
	    /// Compares flag, message text and the VTable through CVTable.Equals; anything that is not
	    /// a CDiscovery is unequal.
	    /// </summary>
	    public override bool Equals(Object other){
		    return (other is CDiscovery &&
				    _Discovery.SuccessStatus == ((CDiscovery)other)._Discovery.SuccessStatus &&
				    _Discovery.Message == ((CDiscovery)other)._Discovery.Message &&
				    _VTable.Equals(((CDiscovery)other)._VTable));
	    }

	    public override int GetHashCode(){
		    return base.GetHashCode();
	    }

	    public virtual bool IsValid(){
		    return (IsValidSuccessStatus(_Discovery.SuccessStatus) ||
			    IsValidMessage(_Discovery.Message));
	    }

	    /// <summary>
	    /// A 10-byte message payload and a 30-byte VTable payload give a buffer of 1+10+30 = 41
	    /// bytes. Offsets advance by each nested payload's Header.PayloadLength, which must match
	    /// what PayloadToByteArray writes. Exceptions are not caught and reach the caller.
	    /// </summary>
	    public virtual C1Packet.SPacket GetPacketData(){
		    C1Packet.SPacket packet;
		    C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.Discovery, 1);
		    C1Packet.SPayload message = 
			    C1Packet.CreateStringPayload(this._Discovery.Message, 0 /*UTF8*/);
		    C1Packet.SPayload vtable;
		    _VTable.GetPayloadData(out vtable);
		    uint index = 0;
		    uint payloadLength = sizeof(bool) + message.Header.PayloadLength + vtable.Header.PayloadLength;
		    packet.Payload.Payload = new byte[payloadLength];

		    BitConverter.GetBytes(this._Discovery.SuccessStatus).CopyTo(packet.Payload.Payload, index);
		    index++;
		    C1Packet.PayloadToByteArray(message).CopyTo(packet.Payload.Payload, index);
		    index += message.Header.PayloadLength;
		    C1Packet.PayloadToByteArray(vtable).CopyTo(packet.Payload.Payload, index);
		    index += vtable.Header.PayloadLength;

		    C1Packet.CalculatePacketLength(ref packet);
		    return packet;
	    }

	    /// <summary>
	    /// Returns false for another payload type or on any exception, and fields already assigned
	    /// keep their new values. The VTable is filled in place, with false passed as the second
	    /// argument of its SetPayloadData.
	    /// </summary>
	    public virtual bool SetPacketData(C1Packet.SPacket packet){
		    bool returnValue = true;
		    if(packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.Discovery){
			    try{
				    uint index = 0;
				    this.SuccessStatus = BitConverter.ToBoolean(packet.Payload.Payload, (int)index);
				    index++;
				    C1Packet.SPayload messageOstring = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index);
				    this.Message = System.Text.Encoding.UTF8.GetString(messageOstring.Payload);
				    // After the message, index points at the VTable sub-payload, and
				    // ByteArrayToPayload advances it past that.
				    C1Packet.SPayload vtablePayload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index);
				    VTable.SetPayloadData(vtablePayload, false);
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


	    /// <summary>
	    /// Delegates to CVTable.Equals on this object's table.
	    /// </summary>
	    public bool VTableEquals(CVTable other){
		    bool returnValue = true;
		    returnValue = _VTable.Equals(other);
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
