using System;
using System.Collections.Generic;

using System.ComponentModel; // For INotifyPropertyChanged
using System.Dynamic;


namespace DorbeMex
{
    /// <summary>
    /// Command wrapper that sends one message-box table record as a packet or as a text command.
    /// </summary>
    public class CVBOXTABLECmd : IVBOXTABLECmd,INotifyPropertyChanged
    {
    
        #region Member Variables
        /// <summary>
        /// Created here, before any constructor body runs, so SetDefaultValues always has a record
        /// to work on.
        /// </summary>
        private CVBOXTABLE _VBOXTABLE = new CVBOXTABLE();
        #endregion
    
        #region Member Properties
        public CVBOXTABLE VBOXTABLE {
            get { return _VBOXTABLE; }
            set { _VBOXTABLE = value; }
        }
        #endregion
    

        #region Constructors
        public CVBOXTABLECmd() {
            SetDefaultValues();
        }
    
        /// <summary>
        /// Create an instance the same as the provided instance of VBOXTABLECmd
        /// </summary>
        /// <param name="vboxtablecmd"> The instance to copy </param>
        public CVBOXTABLECmd(CVBOXTABLECmd vboxtablecmd) 
            : this() 
        {
            SetValues(vboxtablecmd);
        }
    
        ~CVBOXTABLECmd() {
        }
        #endregion
    
        #region Methods
        /// <summary>
        /// Set all member variables to their default values
        /// </summary>
        public virtual void SetDefaultValues() {
            VBOXTABLE.SetDefaultValues();
            // Commands start with device identity 1, not the record's own default of 0.
            VBOXTABLE.VBOXTABLE_DID = 1;
        }
    
        /// <summary>
        /// Set this instance of VBOXTABLECmd to match the provided instance
        /// </summary>
        /// <param name="vboxtablecmd"> The instance which to match </param>
        public void SetValues(CVBOXTABLECmd vboxtablecmd) {
            // Copies the values into this command's own record, so the two commands stay independent.
            C1Packet.SPayload vboxtable_pl;
            vboxtablecmd.VBOXTABLE.GetPayloadData(out vboxtable_pl);
            VBOXTABLE.SetPayloadData(vboxtable_pl);
        }

        public override bool Equals(object other) {
            return other is CVBOXTABLECmd 
                && _VBOXTABLE.Equals(((CVBOXTABLECmd)other)._VBOXTABLE);
        }

        /// <summary>
        /// Required override; get the hashcode
        /// </summary>
        /// <returns> The hashcode </returns>
        public override int GetHashCode() {
            return base.GetHashCode();
        }
    
        /// <summary>
        /// Check whether all instance variable values are valid within that variable's bounds and step increment
        /// </summary>
        /// <returns> 
        /// true    The variables are within their bounds and step increment. 
        /// false   The variables are *not* within their bounds and step increment. 
        /// </returns>
        public virtual bool IsValid() {
            return true;
        }
    
        /// <summary>
        /// The packet payload is exactly the record's serialized payload, nested as one
        /// sub-payload.
        /// </summary>
        public virtual C1Packet.SPacket GetPacketData() {
            // Allocate and initialize the serialized structure
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, 
                (uint)Constants.EPayloadType.VBOXTABLECmd, 1);
    
                // Create a payloads for sub commands
                // A payload needed for the following single object
                C1Packet.SPayload vboxtable_pl;
                _VBOXTABLE.GetPayloadData(out vboxtable_pl);

                // Actual payload length is equal to the sum of the sub command payloads lengths
                uint pls = 0;     

                // Calculate the length for the vboxtable_pl payload
                uint vboxtablePayloadLength = vboxtable_pl.Header.PayloadLength;

                // Add the lengths of the vboxtable_pl payload
                uint data_vboxtablePayloadLength = vboxtablePayloadLength; 

                // Set the payload length to the sum of the payload lengths
                packet.Payload.Payload = new byte[data_vboxtablePayloadLength];

                // Copy the vboxtable_pl payload
                C1Packet.PayloadToByteArray(vboxtable_pl).CopyTo(packet.Payload.Payload, pls);
                pls += vboxtable_pl.Header.PayloadLength;
    
            // The packet length is worked out only after the nested bytes are copied in.
            C1Packet.CalculatePacketLength(ref packet);
    
            return packet;
        }
    
        public virtual bool SetPacketData(C1Packet.SPacket packet) {
            bool isSerialized = true;
            // Only packets whose payload type matches the command's packet type are decoded. Any
            // other packet returns false with the record untouched.
            if (packet.Payload.Header.PayloadType == 
                (uint)Constants.EPayloadType.VBOXTABLECmd)
            {
                try
                {
                    // Parse the pl sub command
                    uint pls = 0;

                    // Copy the vboxtable_pl payload
                    C1Packet.SPayload vboxtable_pl;
                    vboxtable_pl = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref pls);
                    // Called without isCopy, so the record's ID is replaced by the ID in the
                    // packet.
                    _VBOXTABLE.SetPayloadData(vboxtable_pl);

                }
                catch
                {
                    isSerialized = false;
                }
            }
            else
            {
                isSerialized = false;
            }
            return isSerialized;
        }
        public virtual void GetEPACommandTypeString(ref string commandType)
        {
            commandType = ((uint)(Constants.EPayloadType.VBOXTABLECmd)).ToString();
        }

        public virtual void GetEPACommandPayloadLength(ref string payloadLength)
        {
            _VBOXTABLE.GetEPAPayloadLength(ref payloadLength);
        }

        public virtual void GetEPACommandPayload(ref string payload)
        {
            // Clears the payload first. The record's method only appends.
            payload = string.Empty; 

            _VBOXTABLE.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            // The text must be in the fixed-width layout from GetEPACommandPayload: four numbers,
            // then the message.
            _VBOXTABLE.SetEPACommandPayload(payload);
        }
    
        public bool VBOXTABLEEquals(CVBOXTABLE other) {
            return _VBOXTABLE.Equals(other);
        }

        #endregion
    
        #region Event Handling
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
