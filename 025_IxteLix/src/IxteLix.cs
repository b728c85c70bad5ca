/*
 * Two command classes keep a filter command's fields in a private struct, check each value on
 * assignment, announce accepted changes through PropertyChanged, and turn themselves into or back
 * from a C1Packet. Each public setter clamps where it has bounds, asks the matching IsValid
 * method, and only on success stores the value and raises the event, so a rejected value leaves
 * the old one in place without any error. Construction first runs SetDefaultValues through those
 * same setters, and the other constructors then overwrite fields from a protocol object or another
 * instance. GetPacketData and SetPacketData walk the same field order with the same offsets.
 * CPeqFilterCmd differs by adding gain and bandwidth slots in place of Type.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Collections.Generic;

namespace IxteLix {
    /// <summary>
    /// Backing store for every CPassFilterCmd value except LocationID; the properties read and
    /// write these fields, and Equals and GetHashCode compare them directly rather than through the
    /// properties.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto, Pack=1)]
    internal struct SPassFilterCmd {
		public decimal Frequency;
		public ushort Type;
        public bool SuccessStatus;
        public UInt32 ID;
		public byte Enable;
		public string Message;
        public string GroupName;
        public UInt32 GroupID;
        public ushort GroupType;
	} // SPassFilterCmd

    /// <summary>
    /// Pass-filter command: setters validate, Equals and GetHashCode work on field values, and the
    /// packet methods serialize under payload type PassFilterCmd.
    /// </summary>
    public class CPassFilterCmd: IPassFilterCmd, INotifyPropertyChanged {
        /// <summary>
        /// Chains to the parameterless constructor, so defaults are set first. Each assignment then
        /// goes through its validating setter, so an out-of-range field from obj is clamped or, if
        /// still invalid, leaves the default in place. The source's Bypass value feeds Enable.
        /// </summary>
        public CPassFilterCmd(RmrProtocol_V2.CPassFilterCmd obj): this() {
            this.LocationID = new CLocationID(obj.LocationID);
			this.Enable = obj.Bypass;
            this.Frequency = obj.Frequency;
			this.GroupID = obj.GroupID;
			this.GroupName = obj.GroupName;
			this.GroupType = obj.GroupType;
			this.ID = obj.ID;
			this.Message = obj.Message;
			this.SuccessStatus = obj.SuccessStatus;
			this.Type = obj.Type;
        }

        /// <summary>
        /// Starts with null strings and zero numbers; the constructor replaces these before any
        /// property is read.
        /// </summary>
        private SPassFilterCmd   _PassFilterCmd = new SPassFilterCmd();
        private CLocationID _LocationID = new CLocationID();
        /// <summary>
        /// Gate checked by OnPropertyChanged; it starts true, so events fire as soon as a handler
        /// is attached.
        /// </summary>
        private bool _SendNotification = true;

        public CPassFilterCmd() {
            // The struct's strings start null; giving them empty values before SetDefaultValues
            // runs keeps the string getters from returning null even if a derived SetDefaultValues
            // leaves them alone.
            _PassFilterCmd.Message = String.Empty;
            _PassFilterCmd.GroupName = String.Empty;
            // SetDefaultValues is virtual, so a derived override runs here, before the derived
            // constructor body.
            SetDefaultValues();
        } // CPassFilterCmd


        /// <summary>
        /// Builds defaults first, then copies every field from the source through SetValues.
        /// </summary>
        public CPassFilterCmd(CPassFilterCmd passfiltercmd): this() {
            SetValues(passfiltercmd);
        } // CPassFilterCmd


        ~CPassFilterCmd() {
            
        } // ~CPassFilterCmd


        public decimal Frequency {
            get {
                return _PassFilterCmd.Frequency;
            } // get
            // Clamps to 20–20000, then requires a 0.01 step. For example, 1000.005 stays in range
            // but scales to 1000005, not a multiple of 10, so the old value is kept and no event
            // is raised; 25000 is clamped to 20000 and stored. An accepted value raises the event
            // even when it equals the current one.
            set {
                decimal displayValue = value;
                
                if (displayValue > 20000.00m) {
                    displayValue = 20000.00m;
                } // if

                if (displayValue < 20.00m) {
                    displayValue = 20.00m;
                } // if
                
                if (IsValidFrequency(displayValue) == true) {
                    _PassFilterCmd.Frequency = displayValue;
                    OnPropertyChanged("Frequency");
                } // if
                
            } // set
        } // Frequency

        
        public UInt16 Type {
            get {
               return _PassFilterCmd.Type;
            } // get
            // Any UInt16 passes IsValidType, so each assignment is stored and raises a Type
            // notification.
            set {
                UInt16 displayValue = value;
                
                if (displayValue > 65535) {
                    displayValue = 65535;
                } // if

                if (displayValue < 0) {
                    displayValue = 0;
                } // if
                
                if (IsValidType(displayValue) == true) {
                    _PassFilterCmd.Type = displayValue;
                    OnPropertyChanged("Type");
                } // if
                
            } // set
        } // Type

        
        public bool SuccessStatus {
            get {
               return _PassFilterCmd.SuccessStatus;
            } // get
            // IsValidSuccessStatus accepts both values, so every assignment is stored and
            // announced.
            set {
                bool displayValue = value;
                
                if (IsValidSuccessStatus(displayValue) == true) {
                    _PassFilterCmd.SuccessStatus = displayValue;
                    OnPropertyChanged("SuccessStatus");
                } // if
                
            } // set
        } // SuccessStatus

        
        public UInt32 ID {
            get {
               return _PassFilterCmd.ID;
            } // get
            // Values above 4294967000 are capped to it before validation; for example, 4294967295
            // is stored as 4294967000.
            set {
                UInt32 displayValue = value;
                
                if (displayValue > 4294967000) {
                    displayValue = 4294967000;
                } // if

                if (displayValue < 0) {
                    displayValue = 0;
                } // if
                
                if (IsValidID(displayValue) == true) {
                    _PassFilterCmd.ID = displayValue;
                    OnPropertyChanged("ID");
                } // if
                
            } // set
        } // ID

        
        public byte Enable {
            get {
                return _PassFilterCmd.Enable;
            } // get
            // Enable is capped at 2, so 7 is stored as 2, while 0, 1 and 2 pass through unchanged.
            set {
                byte displayValue = value;
                
                if (displayValue > 2) {
                    displayValue = 2;
                } // if

                if (displayValue < 0) {
                    displayValue = 0;
                } // if
                
                if (IsValidEnable(displayValue) == true) {
                    _PassFilterCmd.Enable = displayValue;
                    OnPropertyChanged("Enable");
                } // if
                
            } // set
        } // Enable

        
        public string Message {
            get {
                return _PassFilterCmd.Message;
            } // get
            // A null value fails IsValidMessage and is ignored, as is any string longer than 256
            // characters; the empty string is accepted.
            set {
                string displayValue = value;
                
                if (IsValidMessage(displayValue) == true) {
                    _PassFilterCmd.Message = displayValue;
                    OnPropertyChanged("Message");
                } // if
                
            } // set
        } // Message

        
        public string GroupName {
            get {
               return _PassFilterCmd.GroupName;
            } // get
            // Same rule as Message: null, or more than 256 characters, leaves the current name in
            // place.
            set {
                string displayValue = value;
                
                if (IsValidGroupName(displayValue) == true) {
                    _PassFilterCmd.GroupName = displayValue;
                    OnPropertyChanged("GroupName");
                } // if
                
            } // set
        } // GroupName

        
        public UInt32 GroupID {
            get {
               return _PassFilterCmd.GroupID;
            } // get
            // Capped at 4294967000 like ID, so all UInt32 values from 4294967000 upward are stored
            // as that cap.
            set {
                UInt32 displayValue = value;
                
                if (displayValue > 4294967000) {
                    displayValue = 4294967000;
                } // if

                if (displayValue < 0) {
                    displayValue = 0;
                } // if
                
                if (IsValidGroupID(displayValue) == true) {
                    _PassFilterCmd.GroupID = displayValue;
                    OnPropertyChanged("GroupID");
                } // if
                
            } // set
        } // GroupID

        
        public ushort GroupType {
            get {
               return _PassFilterCmd.GroupType;
            } // get
            // Every UInt16 passes IsValidGroupType, so this stores and notifies on each
            // assignment.
            set {
                ushort displayValue = value;
                
                if (displayValue > 65535) {
                    displayValue = 65535;
                } // if

                if (displayValue < 0) {
                    displayValue = 0;
                } // if
                
                if (IsValidGroupType(displayValue) == true) {
                    _PassFilterCmd.GroupType = displayValue;
                    OnPropertyChanged("GroupType");
                } // if
                
            } // set
        } // GroupType


        public CLocationID LocationID {
            get {
                return _LocationID;
            } // get

            // Stores the reference as given, with no validation and no PropertyChanged, unlike the
            // other properties; SetValues uses this to attach a newly built CLocationID.
            set {
                _LocationID		= value;
            } // set
        } // LocationID
        
        
        
        /// <summary>
        /// Goes through the setters, so each default is validated and raises PropertyChanged if a
        /// handler is attached. The LocationID object is reset in place rather than replaced.
        /// </summary>
        public virtual void SetDefaultValues() {
            // 1000 lies inside 20–20000 and on the 0.01 grid, so it is accepted.
            Frequency = 1000.00m;
            Type = 0;
            SuccessStatus = false;
            ID = 0;
            Enable = 0;
            Message = "";
            GroupName = "";
            GroupID = 0;
            GroupType = 0;
            LocationID.SetDefaultValues();
            
        } // SetDefaultValues
			
			
        /// <summary>
        /// Copies field by field through the setters, so the source's values are checked again and
        /// this object's handlers see one event per field. A null argument throws on the first
        /// property read.
        /// </summary>
        public void SetValues(CPassFilterCmd passfiltercmd) {
            Frequency = passfiltercmd.Frequency;
            Type = passfiltercmd.Type;
            SuccessStatus = passfiltercmd.SuccessStatus;
            ID = passfiltercmd.ID;
            Enable = passfiltercmd.Enable;
            Message = passfiltercmd.Message;
            GroupName = passfiltercmd.GroupName;
            GroupID = passfiltercmd.GroupID;
            GroupType = passfiltercmd.GroupType;
            // A new CLocationID is constructed from the source's instance, so this object does not
            // keep the source's reference.
            LocationID = new CLocationID(passfiltercmd.LocationID);
        } // SetValues
    

		/// <summary>
		/// Compares the backing struct fields directly, strings by value, and LocationID through
		/// CLocationID.Equals; a null or non-CPassFilterCmd argument yields false.
		/// </summary>
		public override bool Equals(Object other) {
			return other is CPassFilterCmd && _PassFilterCmd.Frequency == ( (CPassFilterCmd)other )._PassFilterCmd.Frequency && _PassFilterCmd.Type == ( (CPassFilterCmd)other )._PassFilterCmd.Type && _PassFilterCmd.SuccessStatus == ( (CPassFilterCmd)other )._PassFilterCmd.SuccessStatus && _PassFilterCmd.ID == ( (CPassFilterCmd)other )._PassFilterCmd.ID && _PassFilterCmd.Enable == ( (CPassFilterCmd)other )._PassFilterCmd.Enable && _PassFilterCmd.Message == ( (CPassFilterCmd)other )._PassFilterCmd.Message && _PassFilterCmd.GroupName == ( (CPassFilterCmd)other )._PassFilterCmd.GroupName && _PassFilterCmd.GroupID == ( (CPassFilterCmd)other )._PassFilterCmd.GroupID && _PassFilterCmd.GroupType == ( (CPassFilterCmd)other )._PassFilterCmd.GroupType && _LocationID.Equals( ( (CPassFilterCmd)other )._LocationID );
		} // Equals


        /// <summary>
        /// XORs the hashes of the struct fields, with null strings hashed as empty. LocationID is
        /// left out, and objects that are equal still hash alike because each field used here is
        /// also compared by Equals.
        /// </summary>
        public override int GetHashCode() {
            return _PassFilterCmd.Frequency.GetHashCode() ^ _PassFilterCmd.Type.GetHashCode() ^ _PassFilterCmd.SuccessStatus.GetHashCode() ^ _PassFilterCmd.ID.GetHashCode() ^ _PassFilterCmd.Enable.GetHashCode() ^ (_PassFilterCmd.Message ?? String.Empty).GetHashCode() ^ (_PassFilterCmd.GroupName ?? String.Empty).GetHashCode() ^ _PassFilterCmd.GroupID.GetHashCode() ^ _PassFilterCmd.GroupType.GetHashCode();
        } // GetHashCode

        public virtual bool IsValid() {
            return !(IsValidFrequency(_PassFilterCmd.Frequency) == false  &&  
						IsValidType(_PassFilterCmd.Type) == false  &&  
						IsValidSuccessStatus(_PassFilterCmd.SuccessStatus) == false  &&  
						IsValidID(_PassFilterCmd.ID) == false  &&  
						IsValidEnable(_PassFilterCmd.Enable) == false  &&  
						IsValidMessage(_PassFilterCmd.Message) == false  &&  
						IsValidGroupName(_PassFilterCmd.GroupName) == false  &&  
						IsValidGroupID(_PassFilterCmd.GroupID) == false )  ||  
						IsValidGroupType(_PassFilterCmd.GroupType);

        } // IsValid
		

		
        /// <summary>
        /// Builds a packet of type PassFilterCmd whose payload is a flat byte array: fixed-width
        /// fields first, then the Message and GroupName string payloads, GroupID, GroupType and
        /// finally the LocationID payload. SetPacketData reads the same order and offsets, so the
        /// two methods must change together.
        /// </summary>
        public virtual  C1Packet.SPacket GetPacketData() {
            C1Packet.SPacket	packet;
			
			C1Packet.InitPacket(out packet, (byte)Constants.EPayloadType.PassFilterCmd, 3);
            // The two strings and the location become nested payloads before the buffer is
            // allocated, because their header lengths are needed to size it.
            C1Packet.SPayload payload_payload = C1Packet.CreateStringPayload(_PassFilterCmd.Message, 0);
            C1Packet.SPayload payload_payload2 = C1Packet.CreateStringPayload(_PassFilterCmd.GroupName, 0);
            C1Packet.SPayload payload_payload3;
            _LocationID.GetPayloadData(out payload_payload3);
            UInt32 bytes_offset = 0;
            
            // Allocate memory for the payload
			UInt32 bytes_size = 24 + payload_payload.Header.PayloadLength + payload_payload2.Header.PayloadLength + 4 + 2 + payload_payload3.Header.PayloadLength;
            // 24 covers the leading fixed slots (16 frequency, 2 type, 1 status, 4 id, 1 enable).
            // Then come the message and group-name payload lengths, 4 for GroupID, 2 for GroupType
            // and the location payload length. With payload lengths m, g and l the array is 30 + m
            // + g + l bytes.
            packet.Payload.Payload = new byte[bytes_size];
			
            // frequency
            BitConverter.GetBytes((float)_PassFilterCmd.Frequency).CopyTo(
                packet.Payload.Payload, 
                bytes_offset
            );
            // The frequency is rounded to a 4-byte float and written at the start of a 16-byte
            // slot whose remaining bytes stay zero. BitConverter uses the machine's byte order for
            // this and every later multi-byte field.
            bytes_offset += 16;

            // type
            BitConverter.GetBytes(_PassFilterCmd.Type).CopyTo(
                packet.Payload.Payload, 
                bytes_offset
            );
            // Type occupies offsets 16 and 17.
            bytes_offset += 2;

            // success status
            BitConverter.GetBytes(_PassFilterCmd.SuccessStatus).CopyTo(
                packet.Payload.Payload, 
                bytes_offset
            );
            // BitConverter.GetBytes(bool) yields a single byte, hence the step of 1; the status
            // sits at offset 18.
            bytes_offset += 1;

            // id
            BitConverter.GetBytes(_PassFilterCmd.ID).CopyTo(
                packet.Payload.Payload, 
                bytes_offset
            );
            // ID fills offsets 19 to 22, so Enable lands at 23 and the message payload starts at
            // 24, the fixed size counted into bytes_size.
            bytes_offset += 4;

            // enable
            packet.Payload.Payload[bytes_offset++] = _PassFilterCmd.Enable;

            // message
            C1Packet.PayloadToByteArray(payload_payload).CopyTo(
                packet.Payload.Payload,
                bytes_offset
            );
            // The offset advances by the nested payload's header length, the same figure added
            // into bytes_size.
            bytes_offset += payload_payload.Header.PayloadLength;

            // groupname
            C1Packet.PayloadToByteArray(payload_payload2).CopyTo(
                packet.Payload.Payload,
                bytes_offset
            );
            // GroupID follows the group-name payload directly, so its offset depends on both
            // string lengths.
            bytes_offset += payload_payload2.Header.PayloadLength;

            // groupid
            BitConverter.GetBytes(_PassFilterCmd.GroupID).CopyTo(
                packet.Payload.Payload, 
                bytes_offset
            );
            // Four bytes for GroupID, matching the 4 in bytes_size.
            bytes_offset += 4;

            // grouptype
            BitConverter.GetBytes(_PassFilterCmd.GroupType).CopyTo(
                packet.Payload.Payload, 
                bytes_offset
            );
            // Two bytes for GroupType, matching the 2 in bytes_size.
            bytes_offset += 2;

            // locationid
            C1Packet.PayloadToByteArray(payload_payload3).CopyTo(
                packet.Payload.Payload,
                bytes_offset
            );
            // The location payload is the last item, so the final offset should equal bytes_size.
            bytes_offset += payload_payload3.Header.PayloadLength;

			
            // Called once the payload array is complete, so the length it works out sees the final
            // buffer.
            C1Packet.CalculatePacketLength(ref packet);
			return packet;
        } // GetPacketData

        
        /// <summary>
        /// Fills this instance from a packet of payload type PassFilterCmd, reading the layout
        /// GetPacketData writes. Each value goes through its setter, so out-of-range numbers are
        /// clamped or ignored and handlers get one event per accepted field. Returns false for
        /// another payload type without touching the object, and false if reading throws.
        /// </summary>
        public virtual bool SetPacketData(C1Packet.SPacket packet) {
            bool    state = true;


            if (packet.Payload.Header.PayloadType == (byte)Constants.EPayloadType.PassFilterCmd) {
                try {
                    UInt32   bytes_offset = 0;


                    // Extract the data
                    // frequency
                    Frequency = (decimal)BitConverter.ToSingle(
                        packet.Payload.Payload, 
                        (int)bytes_offset
                    );
                    // Only the first 4 bytes of the 16-byte slot are read as a float. Converting
                    // that float to decimal keeps at most 7 significant digits, so 1000.01 comes
                    // back as 1000.01.
                    bytes_offset += 16;

                    // type
                    Type = BitConverter.ToUInt16(
                        packet.Payload.Payload, 
                        (int)bytes_offset
                    );
                    // Type is read from offsets 16 and 17.
                    bytes_offset += 2;

                    // success status
                    SuccessStatus = BitConverter.ToBoolean(
                        packet.Payload.Payload, 
                        (int)bytes_offset
                    );
                    // ToBoolean treats any nonzero byte as true.
                    bytes_offset += 1;

                    // id
                    ID = BitConverter.ToUInt32(
                        packet.Payload.Payload, 
                        (int)bytes_offset
                    );
                    // The ID occupies offsets 19 to 22, and the Enable byte follows.
                    bytes_offset += 4;

                    // enable
                    Enable = packet.Payload.Payload[bytes_offset++];

                    // message
                    C1Packet.SPayload encapsulatedpayload_message = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref bytes_offset);
                    // ByteArrayToPayload has moved bytes_offset past the message payload, so the
                    // group name is read next. A decoded message over 256 characters is dropped by
                    // the setter and the previous message is kept.
                    Message = System.Text.Encoding.UTF8.GetString( encapsulatedpayload_message.Payload );

                    // groupname
                    C1Packet.SPayload encapsulatedpayload_groupname = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref bytes_offset);
                    // Decoded as UTF-8, just as the message is; a null or over-long result leaves
                    // the old group name.
                    GroupName = System.Text.Encoding.UTF8.GetString( encapsulatedpayload_groupname.Payload );

                    // groupid
                    GroupID = BitConverter.ToUInt32(
                        packet.Payload.Payload, 
                        (int)bytes_offset
                    );
                    // GroupID sits right after the group-name payload, at whatever offset
                    // ByteArrayToPayload left.
                    bytes_offset += 4;

                    // grouptype
                    GroupType = BitConverter.ToUInt16(
                        packet.Payload.Payload, 
                        (int)bytes_offset
                    );
                    // GroupType is the last fixed field before the location payload.
                    bytes_offset += 2;

                    // locationid
                     C1Packet.SPayload encapsulatedpayload_locationid = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref bytes_offset);
                    // The location payload is loaded into the existing LocationID object rather
                    // than a new one.
                    LocationID.SetPayloadData(encapsulatedpayload_locationid, false, true);

                }
                catch {
                    // Fields assigned before the exception keep their new values, so a truncated
                    // packet can leave the object partly updated while the method returns false. A
                    // buffer too short for a BitConverter read is one way to land here.
                    state = false;
                    System.Diagnostics.Debug.Write( "CPassFilterCmd.SetPacketData(SPacket packet) failed\n" );
                }
            }
            else {
                state = false;
            } // if

            return state;
        } // SetPacketData



        /// <summary>
        /// Scales to thousandths and rounds to Int64; the result must lie between 20000 and
        /// 20000000 (20 to 20000) and be a multiple of 10, which puts it on a 0.01 grid. For
        /// example, 440.25 scales to 440250 and passes, while 440.255 scales to 440255 and fails.
        /// </summary>
        protected bool IsValidFrequency(decimal frequency) {
            bool    state = true;
                                
            if ( Convert.ToInt64( frequency * 1000 ) < Convert.ToInt64( 20000.00m ) || Convert.ToInt64( frequency * 1000 ) > Convert.ToInt64( 20000000.00m ) ) {
                state = false;
            }
            else if ( (Convert.ToInt64( frequency * 1000 ) % Convert.ToInt64( 10.00m ) != 0 ) && frequency != 20000.00m ) {
                state = false;
            } // if

            return state;
        } // IsValidFrequency

		
        /// <summary>
        /// For a UInt16 argument neither test can reject, so the result is true.
        /// </summary>
        protected bool IsValidType(UInt16 type) {
            bool state = true;
            
            if (type < 0 || type > 65535) {
                state = false;
            }
            else if ((type-0)%1 != 0 && type != 65535) {
                state = false;
            } // if

            return state;
        } // IsValidType
		

        /// <summary>
        /// Accepts both values.
        /// </summary>
        protected bool IsValidSuccessStatus(bool successstatus) {
            bool state = true;
            
            return state;
        } // IsValidSuccessStatus
		

        /// <summary>
        /// Rejects only ids above 4294967000, the same cap the ID setter applies, so values
        /// arriving through that setter pass.
        /// </summary>
        protected bool IsValidID(UInt32 id) {
            bool state = true;
            
            if (id < 0 || id > 4294967000) {
                state = false;
            }
            else if ((id-0)%1 != 0 && id != 4294967000) {
                state = false;
            } // if

            return state;
        } // IsValidID


        /// <summary>
        /// Accepts 0, 1 and 2 and rejects any larger byte.
        /// </summary>
        protected bool IsValidEnable(byte enable) {
            bool state = true;
            
            if (enable < 0 || enable > 2) {
                state = false;
            }
            else if ((enable-0)%1 != 0 && enable != 2) {
                state = false;
            } // if

            return state;
        } // IsValidEnable


        /// <summary>
        /// Null fails the first test, and the length check is only reached for non-null strings, so
        /// the empty string passes and a 257-character string fails.
        /// </summary>
        protected bool IsValidMessage(string message) {
            bool state = true;
            
            if (!(message != null && message.Length >= 0 ) || message.Length > 256) {
                state = false;
            } // if

            return state;
        } // IsValidMessage


        /// <summary>
        /// Same limits as IsValidMessage: the name must be non-null and at most 256 characters.
        /// </summary>
        protected bool IsValidGroupName(string groupname) {
            bool state = true;
            
            if (!(groupname != null && groupname.Length >= 0 ) || groupname.Length > 256) {
                state = false;
            } // if

            return state;
        } // IsValidGroupName

       
        /// <summary>
        /// Accepts 0 through 4294967000.
        /// </summary>
        protected bool IsValidGroupID(UInt32 groupid) {
            bool state = true;
            
            if (groupid < 0 || groupid > 4294967000) {
                state = false;
            }
            else if ((groupid-0)%1 != 0 && groupid != 4294967000) {
                state = false;
            } // if

            return state;
        } // IsValidGroupID
		

        /// <summary>
        /// As with IsValidType, any ushort argument passes.
        /// </summary>
        protected bool IsValidGroupType(ushort grouptype) {
            bool state = true;
            
            if (grouptype < 0 || grouptype > 65535) {
                state = false;
            }
            else if ((grouptype-0)%1 != 0 && grouptype != 65535) {
                state = false;
            } // if

            return state;
        } // IsValidGroupType
		

		/// <summary>
		/// Delegates to CLocationID.Equals; the initial true is replaced before it is returned.
		/// </summary>
		public bool LocationIDEquals(CLocationID other) {
			bool 		result = true;
			
            result = _LocationID.Equals( other );

			return result;
		} // LocationIDEquals
		
		

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Raised by OnPropertyChanged with the name of the property whose value was accepted.
        /// </summary>
        public virtual event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notifies Clients that a Value has changed
        /// </summary>
        /// <param name="name">Name of the Property</param>
        protected virtual void OnPropertyChanged(string name)  {
            // Nothing is raised when no handler is attached or when _SendNotification is false.
            if (PropertyChanged != null &&  _SendNotification) {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            } // if
        } // OnPropertyChanged

        #endregion

    } // CPassFilterCmd



    /// <summary>
    /// Backing store for CPeqFilterCmd: the pass-filter fields with FilterGain and Bandwidth in
    /// place of Type.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto, Pack=1)]
    internal struct SPeqFilterCmd {
		public decimal Frequency;
		public decimal FilterGain;
		public decimal Bandwidth;
        public bool SuccessStatus;
        public UInt32 ID;
		public byte Enable;
		public string Message;
        public string GroupName;
        public UInt32 GroupID;
        public ushort GroupType;
	} // SPeqFilterCmd

    /// <summary>
    /// Filter command that adds gain and bandwidth to the pass-filter fields and serializes under
    /// payload type PeqFilterCmd; its members follow the same validate-then-store pattern.
    /// </summary>
    public class CPeqFilterCmd: IPeqFilterCmd, INotifyPropertyChanged {
        /// <summary>
        /// After defaults, source values pass through the setters: Gain feeds FilterGain and Bypass
        /// feeds Enable. An invalid source value leaves the default in place, for example 0 gain or
        /// 0.33 bandwidth.
        /// </summary>
        public CPeqFilterCmd(RmrProtocol_V2.CPeqFilterCmd obj): this() {
            this.LocationID = new CLocationID(obj.LocationID);
			this.Bandwidth = obj.Bandwidth;
			this.Enable = obj.Bypass;
			this.FilterGain = obj.Gain;
            this.Frequency = obj.Frequency;
			this.GroupID = obj.GroupID;
			this.GroupName = obj.GroupName;
			this.GroupType = obj.GroupType;
			this.ID = obj.ID;
			this.Message = obj.Message;
			this.SuccessStatus = obj.SuccessStatus;
        }

        /// <summary>
        /// Starts with null strings; the constructor fills them before any getter runs.
        /// </summary>
        private SPeqFilterCmd   _PeqFilterCmd = new SPeqFilterCmd();
        private CLocationID _LocationID = new CLocationID();
        /// <summary>
        /// OnPropertyChanged checks this flag, and it starts true.
        /// </summary>
        private bool _SendNotification = true;

        public CPeqFilterCmd() {
            // Gives the struct's null strings empty values before the virtual SetDefaultValues is
            // applied.
            _PeqFilterCmd.Message = String.Empty;
            _PeqFilterCmd.GroupName = String.Empty;
            SetDefaultValues();
        } // CPeqFilterCmd


        /// <summary>
        /// Defaults first, then SetValues copies and revalidates each field of the source.
        /// </summary>
        public CPeqFilterCmd(CPeqFilterCmd peqfiltercmd): this() {
            SetValues(peqfiltercmd);
        } // CPeqFilterCmd


        ~CPeqFilterCmd() {
            
        } // ~CPeqFilterCmd


        public decimal Frequency {
            get {
                return _PeqFilterCmd.Frequency;
            } // get
            // Same 20–20000 clamp and 0.01 grid as the pass filter. For example, 20.004 scales to
            // 20004, fails, and the old value is kept.
            set {
                decimal displayValue = value;
                
                if (displayValue > 20000.00m) {
                    displayValue = 20000.00m;
                } // if

                if (displayValue < 20.00m) {
                    displayValue = 20.00m;
                } // if
                
                if (IsValidFrequency(displayValue) == true) {
                    _PeqFilterCmd.Frequency = displayValue;
                    OnPropertyChanged("Frequency");
                } // if
                
            } // set
        } // Frequency

        
        public decimal FilterGain {
            get {
                return _PeqFilterCmd.FilterGain;
            } // get
            // Clamped to ±15, then held to a 0.01 step: -20 becomes -15 and is stored, while 3.005
            // scales to 3005, fails the step test and is ignored.
            set {
                decimal displayValue = value;
                
                if (displayValue > 15.00m) {
                    displayValue = 15.00m;
                } // if

                if (displayValue < -15.00m) {
                    displayValue = -15.00m;
                } // if
                
                if (IsValidFilterGain(displayValue) == true) {
                    _PeqFilterCmd.FilterGain = displayValue;
                    OnPropertyChanged("FilterGain");
                } // if
                
            } // set
        } // FilterGain

        
        public decimal Bandwidth {
            get {
                return _PeqFilterCmd.Bandwidth;
            } // get
            // Clamped to 0.05–5 and held to a 0.01 step: 0.01 is raised to 0.05 and stored, while
            // 0.125 scales to 125 and is ignored.
            set {
                decimal displayValue = value;
                
                if (displayValue > 5.00m) {
                    displayValue = 5.00m;
                } // if

                if (displayValue < 0.05m) {
                    displayValue = 0.05m;
                } // if
                
                if (IsValidBandwidth(displayValue) == true) {
                    _PeqFilterCmd.Bandwidth = displayValue;
                    OnPropertyChanged("Bandwidth");
                } // if
                
            } // set
        } // Bandwidth

        
        public bool SuccessStatus {
            get {
               return _PeqFilterCmd.SuccessStatus;
            } // get
            // Both boolean values are accepted and announced.
            set {
                bool displayValue = value;
                
                if (IsValidSuccessStatus(displayValue) == true) {
                    _PeqFilterCmd.SuccessStatus = displayValue;
                    OnPropertyChanged("SuccessStatus");
                } // if
                
            } // set
        } // SuccessStatus

        
        public UInt32 ID {
            get {
               return _PeqFilterCmd.ID;
            } // get
            // Capped at 4294967000 before the range check, so the capped value always passes.
            set {
                UInt32 displayValue = value;
                
                if (displayValue > 4294967000) {
                    displayValue = 4294967000;
                } // if

                if (displayValue < 0) {
                    displayValue = 0;
                } // if
                
                if (IsValidID(displayValue) == true) {
                    _PeqFilterCmd.ID = displayValue;
                    OnPropertyChanged("ID");
                } // if
                
            } // set
        } // ID

        
        public byte Enable {
            get {
                return _PeqFilterCmd.Enable;
            } // get
            // Anything above 2 is stored as 2.
            set {
                byte displayValue = value;
                
                if (displayValue > 2) {
                    displayValue = 2;
                } // if

                if (displayValue < 0) {
                    displayValue = 0;
                } // if
                
                if (IsValidEnable(displayValue) == true) {
                    _PeqFilterCmd.Enable = displayValue;
                    OnPropertyChanged("Enable");
                } // if
                
            } // set
        } // Enable

        
        public string Message {
            get {
                return _PeqFilterCmd.Message;
            } // get
            // Null, or a string over 256 characters, is ignored and the current message kept.
            set {
                string displayValue = value;
                
                if (IsValidMessage(displayValue) == true) {
                    _PeqFilterCmd.Message = displayValue;
                    OnPropertyChanged("Message");
                } // if
                
            } // set
        } // Message

        
        public string GroupName {
            get {
               return _PeqFilterCmd.GroupName;
            } // get
            // Null, or over 256 characters, keeps the current name.
            set {
                string displayValue = value;
                
                if (IsValidGroupName(displayValue) == true) {
                    _PeqFilterCmd.GroupName = displayValue;
                    OnPropertyChanged("GroupName");
                } // if
                
            } // set
        } // GroupName

        
        public UInt32 GroupID {
            get {
               return _PeqFilterCmd.GroupID;
            } // get
            // Same 4294967000 cap as ID.
            set {
                UInt32 displayValue = value;
                
                if (displayValue > 4294967000) {
                    displayValue = 4294967000;
                } // if

                if (displayValue < 0) {
                    displayValue = 0;
                } // if
                
                if (IsValidGroupID(displayValue) == true) {
                    _PeqFilterCmd.GroupID = displayValue;
                    OnPropertyChanged("GroupID");
                } // if
                
            } // set
        } // GroupID

        
        public ushort GroupType {
            get {
               return _PeqFilterCmd.GroupType;
            } // get
            // Any ushort passes IsValidGroupType and is stored.
            set {
                ushort displayValue = value;
                
                if (displayValue > 65535) {
                    displayValue = 65535;
                } // if

                if (displayValue < 0) {
                    displayValue = 0;
                } // if
                
                if (IsValidGroupType(displayValue) == true) {
                    _PeqFilterCmd.GroupType = displayValue;
                    OnPropertyChanged("GroupType");
                } // if
                
            } // set
        } // GroupType


        public CLocationID LocationID {
            get {
                return _LocationID;
            } // get

            // Replaces the reference without validation or notification.
            set {
                _LocationID		= value;
            } // set
        } // LocationID
        
        
        
        /// <summary>
        /// Defaults are 1000 frequency, 0 gain and 0.33 bandwidth; 0.33 scales to 330, a multiple
        /// of 10 within 50–5000, so IsValidBandwidth accepts it.
        /// </summary>
        public virtual void SetDefaultValues() {
            Frequency = 1000.00m;
            FilterGain = 0.00m;
            Bandwidth = 0.33m;
            SuccessStatus = false;
            ID = 0;
            Enable = 0;
            Message = "";
            GroupName = "";
            GroupID = 0;
            GroupType = 0;
            LocationID.SetDefaultValues();
            
        } // SetDefaultValues
			
			
        /// <summary>
        /// Copies through the setters in declaration order, so gain and bandwidth are clamped and
        /// checked like any new input.
        /// </summary>
        public void SetValues(CPeqFilterCmd peqfiltercmd) {
            Frequency = peqfiltercmd.Frequency;
            FilterGain = peqfiltercmd.FilterGain;
            Bandwidth = peqfiltercmd.Bandwidth;
            SuccessStatus = peqfiltercmd.SuccessStatus;
            ID = peqfiltercmd.ID;
            Enable = peqfiltercmd.Enable;
            Message = peqfiltercmd.Message;
            GroupName = peqfiltercmd.GroupName;
            GroupID = peqfiltercmd.GroupID;
            GroupType = peqfiltercmd.GroupType;
            // The new CLocationID is built from the source's instance, so this object holds its
            // own reference rather than the source's.
            LocationID = new CLocationID(peqfiltercmd.LocationID);
        } // SetValues
    

		/// <summary>
		/// Field-by-field comparison that includes FilterGain and Bandwidth, plus
		/// CLocationID.Equals for the location.
		/// </summary>
		public override bool Equals(Object other) {
			return other is CPeqFilterCmd && _PeqFilterCmd.Frequency == ( (CPeqFilterCmd)other )._PeqFilterCmd.Frequency && _PeqFilterCmd.FilterGain == ( (CPeqFilterCmd)other )._PeqFilterCmd.FilterGain && _PeqFilterCmd.Bandwidth == ( (CPeqFilterCmd)other )._PeqFilterCmd.Bandwidth && _PeqFilterCmd.SuccessStatus == ( (CPeqFilterCmd)other )._PeqFilterCmd.SuccessStatus && _PeqFilterCmd.ID == ( (CPeqFilterCmd)other )._PeqFilterCmd.ID && _PeqFilterCmd.Enable == ( (CPeqFilterCmd)other )._PeqFilterCmd.Enable && _PeqFilterCmd.Message == ( (CPeqFilterCmd)other )._PeqFilterCmd.Message && _PeqFilterCmd.GroupName == ( (CPeqFilterCmd)other )._PeqFilterCmd.GroupName && _PeqFilterCmd.GroupID == ( (CPeqFilterCmd)other )._PeqFilterCmd.GroupID && _PeqFilterCmd.GroupType == ( (CPeqFilterCmd)other )._PeqFilterCmd.GroupType && _LocationID.Equals( ( (CPeqFilterCmd)other )._LocationID );
		} // Equals


        /// <summary>
        /// The ten struct fields are XORed together, with null strings hashed as empty; LocationID
        /// is not hashed.
        /// </summary>
        public override int GetHashCode() {
            return _PeqFilterCmd.Frequency.GetHashCode() ^ _PeqFilterCmd.FilterGain.GetHashCode() ^ _PeqFilterCmd.Bandwidth.GetHashCode() ^ _PeqFilterCmd.SuccessStatus.GetHashCode() ^ _PeqFilterCmd.ID.GetHashCode() ^ _PeqFilterCmd.Enable.GetHashCode() ^ (_PeqFilterCmd.Message ?? String.Empty).GetHashCode() ^ (_PeqFilterCmd.GroupName ?? String.Empty).GetHashCode() ^ _PeqFilterCmd.GroupID.GetHashCode() ^ _PeqFilterCmd.GroupType.GetHashCode();
        } // GetHashCode

        public virtual bool IsValid() {
            return !(IsValidFrequency(_PeqFilterCmd.Frequency) == false  &&  
						IsValidFilterGain(_PeqFilterCmd.FilterGain) == false  &&  
						IsValidBandwidth(_PeqFilterCmd.Bandwidth) == false  &&  
						IsValidSuccessStatus(_PeqFilterCmd.SuccessStatus) == false  &&  
						IsValidID(_PeqFilterCmd.ID) == false  &&  
						IsValidEnable(_PeqFilterCmd.Enable) == false  &&  
						IsValidMessage(_PeqFilterCmd.Message) == false  &&  
						IsValidGroupName(_PeqFilterCmd.GroupName) == false  &&  
						IsValidGroupID(_PeqFilterCmd.GroupID) == false )  ||  
						IsValidGroupType(_PeqFilterCmd.GroupType);

        } // IsValid
		

		
        /// <summary>
        /// Same layout as the pass-filter packet, except the 2-byte Type slot is replaced by two
        /// more 16-byte float slots, FilterGain and Bandwidth, right after Frequency.
        /// </summary>
        public virtual  C1Packet.SPacket GetPacketData() {
            C1Packet.SPacket	packet;
			
			C1Packet.InitPacket(out packet, (byte)Constants.EPayloadType.PeqFilterCmd, 3);
            C1Packet.SPayload payload_payload = C1Packet.CreateStringPayload(_PeqFilterCmd.Message, 0);
            C1Packet.SPayload payload_payload2 = C1Packet.CreateStringPayload(_PeqFilterCmd.GroupName, 0);
            C1Packet.SPayload payload_payload3;
            _LocationID.GetPayloadData(out payload_payload3);
            UInt32 bytes_offset = 0;
            
            // Allocate memory for the payload
			UInt32 bytes_size = 54 + payload_payload.Header.PayloadLength + payload_payload2.Header.PayloadLength + 4 + 2 + payload_payload3.Header.PayloadLength;
            // 54 covers three 16-byte float slots, 1 status byte, 4 id bytes and 1 enable byte (48
            // + 1 + 4 + 1); the rest of the sizing matches the pass filter.
            packet.Payload.Payload = new byte[bytes_size];
			
            // frequency
            BitConverter.GetBytes((float)_PeqFilterCmd.Frequency).CopyTo(
                packet.Payload.Payload, 
                bytes_offset
            );
            // The frequency float takes the first 4 bytes of its 16-byte slot.
            bytes_offset += 16;

            // filtergain
            BitConverter.GetBytes((float)_PeqFilterCmd.FilterGain).CopyTo(
                packet.Payload.Payload, 
                bytes_offset
            );
            // FilterGain starts at offset 16 and Bandwidth at 32, each as a 4-byte float followed
            // by zero bytes.
            bytes_offset += 16;

            // bandwidth
            BitConverter.GetBytes((float)_PeqFilterCmd.Bandwidth).CopyTo(
                packet.Payload.Payload, 
                bytes_offset
            );
            // After the third float slot the offset is 48, where the status byte goes.
            bytes_offset += 16;

            // success status
            BitConverter.GetBytes(_PeqFilterCmd.SuccessStatus).CopyTo(
                packet.Payload.Payload, 
                bytes_offset
            );
            bytes_offset += 1;

            // id
            BitConverter.GetBytes(_PeqFilterCmd.ID).CopyTo(
                packet.Payload.Payload, 
                bytes_offset
            );
            // The offsets so far are status 48, id 49 to 52 and enable 53, so the message payload
            // begins at 54.
            bytes_offset += 4;

            // enable
            packet.Payload.Payload[bytes_offset++] = _PeqFilterCmd.Enable;

            // message
            C1Packet.PayloadToByteArray(payload_payload).CopyTo(
                packet.Payload.Payload,
                bytes_offset
            );
            // The offset moves on by the message payload's header length, as counted in
            // bytes_size.
            bytes_offset += payload_payload.Header.PayloadLength;

            // groupname
            C1Packet.PayloadToByteArray(payload_payload2).CopyTo(
                packet.Payload.Payload,
                bytes_offset
            );
            // The group-name payload ends where GroupID begins.
            bytes_offset += payload_payload2.Header.PayloadLength;

            // groupid
            BitConverter.GetBytes(_PeqFilterCmd.GroupID).CopyTo(
                packet.Payload.Payload, 
                bytes_offset
            );
            // Four bytes for GroupID.
            bytes_offset += 4;

            // grouptype
            BitConverter.GetBytes(_PeqFilterCmd.GroupType).CopyTo(
                packet.Payload.Payload, 
                bytes_offset
            );
            // Two bytes for GroupType, after which only the location payload remains.
            bytes_offset += 2;

            // locationid
            C1Packet.PayloadToByteArray(payload_payload3).CopyTo(
                packet.Payload.Payload,
                bytes_offset
            );
            // After this the offset should have reached bytes_size.
            bytes_offset += payload_payload3.Header.PayloadLength;

			
            // Runs after every field is written, so it sees the finished payload.
            C1Packet.CalculatePacketLength(ref packet);
			return packet;
        } // GetPacketData

        
        /// <summary>
        /// Mirror of GetPacketData for type PeqFilterCmd. Returns false on another payload type or
        /// on any exception, and fields read before a failure keep their new values.
        /// </summary>
        public virtual bool SetPacketData(C1Packet.SPacket packet) {
            bool    state = true;


            if (packet.Payload.Header.PayloadType == (byte)Constants.EPayloadType.PeqFilterCmd) {
                try {
                    UInt32   bytes_offset = 0;


                    // Extract the data
                    // frequency
                    Frequency = (decimal)BitConverter.ToSingle(
                        packet.Payload.Payload, 
                        (int)bytes_offset
                    );
                    // The offset skips the whole 16-byte slot, although only 4 bytes were read.
                    bytes_offset += 16;

                    // filtergain
                    FilterGain = (decimal)BitConverter.ToSingle(
                        packet.Payload.Payload, 
                        (int)bytes_offset
                    );
                    // Gain comes back through a float; 12.34 returns as 12.34 and passes the 0.01
                    // step check, while a value with more than two decimals is ignored by the
                    // setter.
                    bytes_offset += 16;

                    // bandwidth
                    Bandwidth = (decimal)BitConverter.ToSingle(
                        packet.Payload.Payload, 
                        (int)bytes_offset
                    );
                    // A bandwidth outside 0.05–5 is clamped by the setter, and one off the 0.01
                    // grid is ignored.
                    bytes_offset += 16;

                    // success status
                    SuccessStatus = BitConverter.ToBoolean(
                        packet.Payload.Payload, 
                        (int)bytes_offset
                    );
                    // The status byte is at offset 48.
                    bytes_offset += 1;

                    // id
                    ID = BitConverter.ToUInt32(
                        packet.Payload.Payload, 
                        (int)bytes_offset
                    );
                    // The ID is read from offsets 49 to 52, and the Enable byte at 53 follows.
                    bytes_offset += 4;

                    // enable
                    Enable = packet.Payload.Payload[bytes_offset++];

                    // message
                    C1Packet.SPayload encapsulatedpayload_message = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref bytes_offset);
                    // Strings are UTF-8 decoded from nested payloads, and each ByteArrayToPayload
                    // call advances bytes_offset past its payload.
                    Message = System.Text.Encoding.UTF8.GetString( encapsulatedpayload_message.Payload );

                    // groupname
                    C1Packet.SPayload encapsulatedpayload_groupname = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref bytes_offset);
                    // A group name that is null or longer than 256 characters leaves the old one
                    // in place.
                    GroupName = System.Text.Encoding.UTF8.GetString( encapsulatedpayload_groupname.Payload );

                    // groupid
                    GroupID = BitConverter.ToUInt32(
                        packet.Payload.Payload, 
                        (int)bytes_offset
                    );
                    // GroupID is read from wherever the group-name payload ended.
                    bytes_offset += 4;

                    // grouptype
                    GroupType = BitConverter.ToUInt16(
                        packet.Payload.Payload, 
                        (int)bytes_offset
                    );
                    // Two bytes for GroupType, leaving the offset at the location payload.
                    bytes_offset += 2;

                    // locationid
                     C1Packet.SPayload encapsulatedpayload_locationid = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref bytes_offset);
                    // Loaded into the existing LocationID object.
                    LocationID.SetPayloadData(encapsulatedpayload_locationid, false, true);

                }
                catch {
                    // A short or malformed buffer lands here, with any earlier fields already
                    // changed.
                    state = false;
                    System.Diagnostics.Debug.Write( "CPeqFilterCmd.SetPacketData(SPacket packet) failed\n" );
                }
            }
            else {
                state = false;
            } // if

            return state;
        } // SetPacketData



        /// <summary>
        /// Same 20–20000 range on a 0.01 grid as the pass filter's check.
        /// </summary>
        protected bool IsValidFrequency(decimal frequency) {
            bool    state = true;
                                
            if ( Convert.ToInt64( frequency * 1000 ) < Convert.ToInt64( 20000.00m ) || Convert.ToInt64( frequency * 1000 ) > Convert.ToInt64( 20000000.00m ) ) {
                state = false;
            }
            else if ( (Convert.ToInt64( frequency * 1000 ) % Convert.ToInt64( 10.00m ) != 0 ) && frequency != 20000.00m ) {
                state = false;
            } // if

            return state;
        } // IsValidFrequency

		
        /// <summary>
        /// The range is −15 to 15 in thousandths (−15000 to 15000) on a multiple-of-10 grid; -7.5
        /// scales to -7500 and passes, and 7.505 scales to 7505 and fails.
        /// </summary>
        protected bool IsValidFilterGain(decimal filtergain) {
            bool state = true;
            
            if ( Convert.ToInt64( filtergain * 1000 ) < Convert.ToInt64( -15000.00m ) || Convert.ToInt64( filtergain * 1000 ) > Convert.ToInt64( 15000.00m ) ) {
                state = false;
            }
            else if ( (Convert.ToInt64( filtergain * 1000 ) % Convert.ToInt64( 10.00m ) != 0 ) && filtergain != 15.00m ) {
                state = false;
            } // if

            return state;
        } // IsValidFilterGain
		

        /// <summary>
        /// The range is 0.05 to 5 (50 to 5000 thousandths) on a 0.01 grid; 0.33 gives 330 and
        /// passes, while 0.045 gives 45 and fails the lower bound.
        /// </summary>
        protected bool IsValidBandwidth(decimal bandwidth) {
            bool state = true;
            
            if ( Convert.ToInt64( bandwidth * 1000 ) < Convert.ToInt64( 50.00m ) || Convert.ToInt64( bandwidth * 1000 ) > Convert.ToInt64( 5000.00m ) ) {
                state = false;
            }
            else if ( (Convert.ToInt64( bandwidth * 1000 ) % Convert.ToInt64( 10.00m ) != 0 ) && bandwidth != 5.00m ) {
                state = false;
            } // if

            return state;
        } // IsValidBandwidth
		

        /// <summary>
        /// Accepts both values.
        /// </summary>
        protected bool IsValidSuccessStatus(bool successstatus) {
            bool state = true;
            
            return state;
        } // IsValidSuccessStatus
		

        /// <summary>
        /// Accepts ids from 0 through 4294967000.
        /// </summary>
        protected bool IsValidID(UInt32 id) {
            bool state = true;
            
            if (id < 0 || id > 4294967000) {
                state = false;
            }
            else if ((id-0)%1 != 0 && id != 4294967000) {
                state = false;
            } // if

            return state;
        } // IsValidID


        /// <summary>
        /// Accepts 0, 1 and 2 only.
        /// </summary>
        protected bool IsValidEnable(byte enable) {
            bool state = true;
            
            if (enable < 0 || enable > 2) {
                state = false;
            }
            else if ((enable-0)%1 != 0 && enable != 2) {
                state = false;
            } // if

            return state;
        } // IsValidEnable


        /// <summary>
        /// Rejects null and anything over 256 characters; the empty string passes.
        /// </summary>
        protected bool IsValidMessage(string message) {
            bool state = true;
            
            if (!(message != null && message.Length >= 0 ) || message.Length > 256) {
                state = false;
            } // if

            return state;
        } // IsValidMessage


        /// <summary>
        /// Same limits as IsValidMessage.
        /// </summary>
        protected bool IsValidGroupName(string groupname) {
            bool state = true;
            
            if (!(groupname != null && groupname.Length >= 0 ) || groupname.Length > 256) {
                state = false;
            } // if

            return state;
        } // IsValidGroupName

       
        /// <summary>
        /// Accepts 0 through 4294967000.
        /// </summary>
        protected bool IsValidGroupID(UInt32 groupid) {
            bool state = true;
            
            if (groupid < 0 || groupid > 4294967000) {
                state = false;
            }
            else if ((groupid-0)%1 != 0 && groupid != 4294967000) {
                state = false;
            } // if

            return state;
        } // IsValidGroupID
		

        /// <summary>
        /// Any ushort argument passes.
        /// </summary>
        protected bool IsValidGroupType(ushort grouptype) {
            bool state = true;
            
            if (grouptype < 0 || grouptype > 65535) {
                state = false;
            }
            else if ((grouptype-0)%1 != 0 && grouptype != 65535) {
                state = false;
            } // if

            return state;
        } // IsValidGroupType
		

		/// <summary>
		/// Delegates to CLocationID.Equals; the initial true is always replaced.
		/// </summary>
		public bool LocationIDEquals(CLocationID other) {
			bool 		result = true;
			
            result = _LocationID.Equals( other );

			return result;
		} // LocationIDEquals
		
		

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Raised with the name of each property whose new value was accepted.
        /// </summary>
        public virtual event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notifies Clients that a Value has changed
        /// </summary>
        /// <param name="name">Name of the Property</param>
        protected virtual void OnPropertyChanged(string name)  {
            // Skipped when no handler is attached or when _SendNotification is false.
            if (PropertyChanged != null &&  _SendNotification) {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            } // if
        } // OnPropertyChanged

        #endregion

    } // CPeqFilterCmd


} // IxteLix
