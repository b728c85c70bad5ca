/*
 * Holds a success flag, a text message of at most 256 characters and a location path, and converts
 * them to and from a whole packet rather than a nested payload. Setters validate and raise
 * PropertyChanged only for accepted values. GetPacketData writes the flag byte, then a string
 * payload, then the location payload, and SetPacketData reads them back in that order.
 */
namespace RmrProtocol {
    using System;
    using System.Text;
    using System.Runtime.InteropServices;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using System.ComponentModel;

    public class CClearMatrix : IClearMatrix,INotifyPropertyChanged {
        #region STRUCTURE
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SClearMatrix {
            public bool SuccessStatus;
            public String Message;
        }
        #endregion

        private SClearMatrix _ClearMatrix = new SClearMatrix();
        private CLocationID _LocationID = new CLocationID();


        #region DEFAULT_CONSTRUCTORS
        public CClearMatrix() {
            // Set directly, not through the setter, so the field is non-null before
            // SetDefaultValues runs.
            _ClearMatrix.Message = String.Empty;
            SetDefaultValues();
        }
        public CClearMatrix(CClearMatrix clearmatrix)
            : this() {
            this.SetValues(clearmatrix);
        }
        ~CClearMatrix() { }
        #endregion

        #region PROPERTIES
        public bool SuccessStatus {
            get { return _ClearMatrix.SuccessStatus; }
            set { if (IsValidSuccessStatus(value)) { _ClearMatrix.SuccessStatus = value; OnPropertyChanged("SuccessStatus"); } }
        }
        public String Message {
            get { return _ClearMatrix.Message; }
            // A null or over-256-character message is rejected and the old text is kept, with no
            // event.
            set { if (IsValidMessage(value)) { _ClearMatrix.Message = value; OnPropertyChanged("Message"); } }
        }
        public CLocationID LocationID {
            get { return _LocationID; }
            set { _LocationID = value; }
        }
        #endregion

        #region INTERFACE_METHODS
        public virtual void SetDefaultValues() {
            this.SuccessStatus = false;
            this.Message = "";
            LocationID.SetDefaultValues();
        }

        /// <summary>
        /// The location is copied through a payload round trip so it is not shared; a null argument
        /// throws.
        /// </summary>
        public void SetValues(CClearMatrix clearmatrix) {
            this.SuccessStatus = clearmatrix.SuccessStatus;
            this.Message = clearmatrix.Message;
            C1Packet.SPayload locationid;
            clearmatrix.LocationID.GetPayloadData(out locationid);
            CLocationID locationCopy = new CLocationID();
            locationCopy.SetPayloadData(locationid, false);
            this.LocationID = locationCopy;
        }

        /// <summary>
        /// Equal when the flag, the message text (string ==) and the location all match.
        /// </summary>
        public override bool Equals(object other) {
            if (other is CClearMatrix &&
               this._ClearMatrix.SuccessStatus == ((CClearMatrix)other)._ClearMatrix.SuccessStatus &&
               this._ClearMatrix.Message == ((CClearMatrix)other)._ClearMatrix.Message &&
               this._LocationID.Equals(((CClearMatrix)other)._LocationID))
            { return true; }
            else { return false; }
        }
        /// <summary>
        /// The location is left out and a null message contributes 0, so equal objects still hash
        /// alike.
        /// </summary>
        public override int GetHashCode() {
            return _ClearMatrix.SuccessStatus.GetHashCode() ^
                   (_ClearMatrix.Message == null ? 0 : _ClearMatrix.Message.GetHashCode());
        }

        /// <summary>
        /// The two checks are joined with ||, so the result is true when either passes.
        /// </summary>
        public virtual bool IsValid() {
            return IsValidSuccessStatus(_ClearMatrix.SuccessStatus) ||
                  IsValidMessage(_ClearMatrix.Message);
        }

        /// <summary>
        /// The packet is typed ClearMatrix; the packet length is computed only after the buffer is
        /// filled.
        /// </summary>
        public virtual C1Packet.SPacket GetPacketData() {
            C1Packet.SPacket request;
            C1Packet.InitPacket(out request, (ushort)Constants.EPayloadType.ClearMatrix, 1);
            C1Packet.SPayload clearmatrix = C1Packet.CreateStringPayload(_ClearMatrix.Message, 0);

            C1Packet.SPayload locationid;
            _LocationID.GetPayloadData(out locationid);

            uint index = 0;
            // Example: sizeof(bool) is 1, so with a message payload of length m and a location
            // payload of length l the buffer is 1 + m + l bytes.
            uint totalPayloadLength = sizeof(bool) + clearmatrix.Header.PayloadLength + locationid.Header.PayloadLength;
            request.Payload.Payload = new byte[totalPayloadLength];

            BitConverter.GetBytes(_ClearMatrix.SuccessStatus).CopyTo(request.Payload.Payload, index);
            index += sizeof(bool);
            C1Packet.PayloadToByteArray(clearmatrix).CopyTo(request.Payload.Payload, index);
            index += clearmatrix.Header.PayloadLength;
            C1Packet.PayloadToByteArray(locationid).CopyTo(request.Payload.Payload, index);
            index += locationid.Header.PayloadLength;
            C1Packet.CalculatePacketLength(ref request);

            return request;
        }

        /// <summary>
        /// Other packet types return false untouched; malformed data makes a read throw, giving
        /// false with earlier fields already set.
        /// </summary>
        public virtual bool SetPacketData(C1Packet.SPacket packet) {
            bool result = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.ClearMatrix) {
                try {
                    uint index = 0;
                    this.SuccessStatus = BitConverter.ToBoolean(packet.Payload.Payload, (int)index);
                    index += sizeof(bool);

                    C1Packet.SPayload messageload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index);
                    // Decoded as UTF-8; a decoded string over 256 characters is dropped by the
                    // setter while the method still returns true.
                    this.Message = Encoding.UTF8.GetString(messageload.Payload);

                    C1Packet.SPayload locationIDload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index);
                    LocationID.SetPayloadData(locationIDload, false);

                }

                catch { result = false; }
            }
            else { result = false; }

            return result;
        }
        #endregion

        #region SET_AND_TEST
        /// <summary>
        /// Accepts both values.
        /// </summary>
        protected bool IsValidSuccessStatus(bool successstatus) {
            Boolean ret = true;
        
            return ret;
        }
        /// <summary>
        /// Allows the empty string; null and strings longer than 256 characters fail.
        /// </summary>
        protected bool IsValidMessage(String message) {
            Boolean ret = true;
        
            if (message == null || message.Length < 0 || message.Length > 256) {ret = false;}

            return ret;
        }
        #endregion


        public Boolean LocationIDEquals(CLocationID other)
        {
            Boolean ret = true;
        
            ret = _LocationID.Equals(other);    

            return ret;
        }

        
        #region NOTIFY_PROPCHANGE
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged ( String name ) {
            if (this.PropertyChanged != null) {
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion

    }
}
