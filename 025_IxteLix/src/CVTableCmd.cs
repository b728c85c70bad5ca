/*
 * Holds a command result made of a success flag, a message and a CVTable, raises change
 * notifications, and converts itself to and from a C1Packet. The flag and message live in a
 * private struct, and the table is a separate field. Setters validate first and notify only when
 * they store a value. GetPacketData writes a flag byte, then the message payload, then the table
 * payload, and SetPacketData reads them back in that same order, so the two methods must change
 * together.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;


namespace IxteLix {
    public class CVTableCmd : IVTableCmd, INotifyPropertyChanged {

        /// <summary>
        /// Groups the flag and message; the layout attribute fixes their field order and packing.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SVTableCmd {

            public bool SuccessStatus;
            public string Message;
        }

        /// <summary>
        /// The this() call resets defaults first; Message still passes through validation, so a
        /// null or over-long source message leaves the empty default.
        /// </summary>
        public CVTableCmd(RmrProtocol_V2.CVTableCmd obj) : this() {
            this.VTable = new CVTable(obj.VTable);
            this.Message = obj.Message;
            this.SuccessStatus = obj.SuccessStatus;
        }

        public CVTableCmd(RmrProtocol.CVTableCmd obj) : this() {
            this.VTable = new CVTable(obj.VTable);
            this.Message = obj.Message;
            this.SuccessStatus = obj.SuccessStatus;
        }

        // Members:

        private SVTableCmd _VTableCmd = new SVTableCmd();
        /// <summary>
        /// Created at field initialization so that SetDefaultValues, called from the constructor,
        /// has a table to reset.
        /// </summary>
        private CVTable _VTable = new CVTable();

        /// <summary>
        /// Gates PropertyChanged; it starts true.
        /// </summary>
        private bool _SendNotification = true;

        // Initialization:

        public CVTableCmd() {
            // Gives the struct a non-null message before the validating setters run in
            // SetDefaultValues.
            this._VTableCmd.Message = string.Empty;
            this.SetDefaultValues();
        }

        public CVTableCmd (CVTableCmd vtablecmd) : this() {
            this.SetValues (vtablecmd);
        }

        ~CVTableCmd() {
        }

        // Properties:

        public bool SuccessStatus {
            get { return this._VTableCmd.SuccessStatus; }
            // Invalid values are dropped silently and raise no notification; IsValidSuccessStatus
            // accepts every value.
            set {
                bool successstatus = value;
                if (this.IsValidSuccessStatus (successstatus)) {
                    this._VTableCmd.SuccessStatus = successstatus;
                    this.OnPropertyChanged ("SuccessStatus");
                }
            }
        }

        public string Message {
            get { return this._VTableCmd.Message; }
            set {
                string message = value;
                if (this.IsValidMessage (message)) {
                    this._VTableCmd.Message = message;
                    this.OnPropertyChanged ("Message");
                }
            }
        }

        public CVTable VTable {
            get { return this._VTable; }
            // No validation or notification is applied when the table is replaced.
            set { this._VTable = value; }
        }

        // Methods:

        public virtual void SetDefaultValues() {
            this.SuccessStatus = false;
            this.Message = "";
            this.VTable.SetDefaultValues();
        }

        public void SetValues (CVTableCmd vtablecmd) {
            this.SuccessStatus = vtablecmd.SuccessStatus;
            this.Message = vtablecmd.Message;
            // Assigns a new CVTable built from the source's table, not the source's instance
            // itself.
            this.VTable = new CVTable (vtablecmd.VTable);
        }

        public override bool Equals (object other) {
            return other is CVTableCmd &&

                this._VTableCmd.SuccessStatus == ((CVTableCmd)other)._VTableCmd.SuccessStatus &&
                this._VTableCmd.Message == ((CVTableCmd)other)._VTableCmd.Message &&
                this._VTable.Equals (((CVTableCmd)other)._VTable);
        }

        /// <summary>
        /// The table is left out of the hash, so equal objects still hash alike. For a true flag
        /// and a null message this gives 1 * 31 + 0 = 31.
        /// </summary>
        public override int GetHashCode() {
            int hash = this._VTableCmd.SuccessStatus.GetHashCode();
            hash = hash * 31 + (this._VTableCmd.Message == null ? 0 : this._VTableCmd.Message.GetHashCode());
            return hash;
        }

        public virtual bool IsValid() {
            // Because IsValidSuccessStatus always returns true, this always returns true.
            return this.IsValidSuccessStatus (this._VTableCmd.SuccessStatus) || this.IsValidMessage (this._VTableCmd.Message);
        }

        public virtual C1Packet.SPacket GetPacketData() {
            C1Packet.SPacket packet;
            C1Packet.InitPacket (out packet, 12, 3);

            C1Packet.SPayload payload_message = C1Packet.CreateStringPayload (this._VTableCmd.Message, 0);
            C1Packet.SPayload payload_vtable;
            this._VTable.GetPayloadData (out payload_vtable);

            uint dataindex = 0;
            // One byte for the flag plus both payload lengths; a 10-byte message payload and a
            // 40-byte table payload give 51.
            uint datalength =
                1
                + payload_message.Header.PayloadLength
                + payload_vtable.Header.PayloadLength;

            packet.Payload.Payload = new byte[datalength];
            // A bool converts to one byte, which is why the index then advances by 1.
            BitConverter.GetBytes (this._VTableCmd.SuccessStatus).CopyTo (packet.Payload.Payload, dataindex);
            dataindex += 1;
            C1Packet.PayloadToByteArray (payload_message).CopyTo (packet.Payload.Payload, dataindex);
            dataindex += payload_message.Header.PayloadLength;
            C1Packet.PayloadToByteArray (payload_vtable).CopyTo (packet.Payload.Payload, dataindex);
            dataindex += payload_vtable.Header.PayloadLength;

            // Runs only after the payload array is filled, since the packet length depends on it.
            C1Packet.CalculatePacketLength (ref packet);
            return packet;
        }

        public virtual bool SetPacketData (C1Packet.SPacket packet) {
            bool retval = true;
            // A wrong payload type returns false and changes no field.
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.VTableCmd) {
                try {
                    uint dataindex = 0;
                    // Fields are assigned as they are read, so a failure partway through leaves
                    // the earlier fields already updated.
                    this.SuccessStatus = BitConverter.ToBoolean (packet.Payload.Payload, (int)dataindex);
                    dataindex += 1;

                    // ByteArrayToPayload moves dataindex past the payload it reads, positioning it
                    // for the table.
                    C1Packet.SPayload payload_message = C1Packet.ByteArrayToPayload (packet.Payload.Payload, ref dataindex);
                    // Decoded as UTF-8 and stored through the setter, so a message over 256
                    // characters is ignored.
                    this.Message = Encoding.UTF8.GetString (payload_message.Payload);

                    C1Packet.SPayload payload_vtable = C1Packet.ByteArrayToPayload (packet.Payload.Payload, ref dataindex);
                    this.VTable.SetPayloadData (payload_vtable, false, true);
                }
                catch {
                    // Any exception during parsing is reported only as a false return.
                    retval = false;
                }
            }
            else {
                retval = false;
            }
            return retval;
        }

        protected bool IsValidSuccessStatus (bool successstatus) {
            bool retval = true;

            return retval;
        }

        protected bool IsValidMessage (string message) {
            bool retval = true;

            // A null message or one longer than 256 characters fails; exactly 256 passes.
            if (message == null || (message.Length < 0 || message.Length > 256)) {
                retval = false;
            }

            return retval;
        }

        // Inherited members:                

        public bool VTableEquals (CVTable other) {
            bool same = true;
            same = this._VTable.Equals (other);
            return same;
        }

        // Events and their handlers:

        public virtual event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged (string name) {
            // Raised only when there is a subscriber and _SendNotification is set.
            if (this.PropertyChanged != null && this._SendNotification) {
                this.PropertyChanged (this, new PropertyChangedEventArgs (name));
            }
        }
    }
}
