using System;
using System.ComponentModel;

namespace BrileNo
{
    #region CBOXCmd Command Structure
    //*******************************************************************
    //***************** CBOX parameters property descriptions **********
    //********************************************************************
    //This object class defines the CBOX command.
    //
    //Field(s):
    //   BOX   : the CBOX data carried by the command
    //*******************************************************************
    // @@TCU_GEN@@
    #endregion CBOXCmd Command Structure

    /// <summary>
    /// This object class defines the CBOX command. It was designed to
    /// pass recipe boxes bewteen host and the NuLMG.
    /// @@TCU_GEN@@
    /// </summary>
    public class CBOXCmd : IBOXCmd, System.ComponentModel.INotifyPropertyChanged
    {

        //******************************************************
        //          Private member variables
        //******************************************************
        private CBOX _BOX                                               = new CBOX();

        //******************************************************
        //          CBOXCmd Constructors
        //******************************************************
        /// <summary>
        /// Constructor for the class given no parameters.
        /// </summary>
        public CBOXCmd()
        {
            // The defaults run on every construction, leaving a new command's box with ID 1.
            SetDefaultValues();
        }

        /// <summary>
        /// Constructor for the class given point to an CBOXCmd object.
        /// </summary>
        public CBOXCmd(CBOXCmd boxcmd)
            : this()
        {
            // this() has already set the defaults and ID 1. SetValues then swaps in a copy of the
            // source's box, whose ID replaces that 1.
            SetValues(boxcmd);
        }

        /// <summary>
        /// Destructor for the class
        /// </summary>
        ~CBOXCmd()
        {
        }

        //******************************************************
        //      Public accessor objects for the member variables
        //******************************************************
        #region GETTERS/SETTERS
        /// <summary>
        /// Gets sets the _BOX object.
        /// </summary>
        public CBOX BOX
        {
            get
            {
                return _BOX;
            }
            set
            {
                // The given instance is shared, not copied, and no PropertyChanged is raised.
                _BOX                                                            = value;
            }
        }
        #endregion

        //******************************************************
        //          Public member functions
        //******************************************************
        /// <summary>
        /// Sets the default values of all member variables of the object.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            BOX.SetDefaultValues();

            // ID 1 overrides the 0 that CBOX.SetDefaultValues assigns, so these two lines must
            // stay in this order.
            BOX.ID                                                           =  1;
        }
        /// <summary>
        /// Sets the passed value for all member variables of the object.
        /// </summary>
        public void SetValues(CBOXCmd boxcmd)
        {
            // The new CBOX copies all six fields, ID included, so the two commands do not share
            // one box.
            BOX                                                             =  new CBOX(boxcmd.BOX);
        }

        /// <summary>
        /// Determines whether the specified Object is equal to
        /// the member variables of the Object.
        /// </summary>
        /// <param name="other">The Object to compare.</param>
        /// <returns>true if the specified Object is equal to
        /// the Object; otherwise, false.</returns>
        public override bool Equals(object other)
        {
            // Equality rests on CBOX.Equals, which compares all six fields.
            return other is CBOXCmd && this._BOX.Equals(((CBOXCmd)other)._BOX);
        }

        /// <summary>
        /// Gets the hash code for the Object.
        /// </summary>
        /// <returns>The hash code for the Object.</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Returns whether the member variables of the object are valid.
        /// </summary>
        public virtual bool IsValid()
        {
            return                 true;
        }
        /// <summary>
        /// Builds a packet from the command data.
        /// </summary>
        /// <returns>The built packet.</returns>
        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;

            // Packet type 7 must match SetPacketData and GetEPACommandTypeString. The nested box
            // payload has its own type, 14.
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.BOXCmd, 1);

            C1Packet.SPayload commandPayload;
            BOX.GetPayloadData(out commandPayload);

            UInt32 byteArrayStart = 0;
            var payloadLen = commandPayload.Header.PayloadLength;
            // The buffer is sized from the nested payload's header length, so the serialised box
            // must occupy exactly that many bytes.
            packet.Payload.Payload = new byte[payloadLen];
            C1Packet.PayloadToByteArray(commandPayload).CopyTo(packet.Payload.Payload, byteArrayStart);
            byteArrayStart += commandPayload.Header.PayloadLength;


            C1Packet.CalculatePacketLength(ref packet);

            return packet;
        }

        /// <summary>
        /// Converts the data in a passed packet to the actual command class.
        /// </summary>
        /// <param name="packet">The packet to convert.</param>
        /// <returns>True if converted correctly.</returns>
        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;

            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.BOXCmd)
            {
                try
                {
                    UInt32 byteArrayStart = 0;
                    // The nested box payload starts at offset 0, as GetPacketData writes it.
                    var payload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref byteArrayStart);
                    // Passing false lets the ID carried in the packet replace the current one.
                    BOX.SetPayloadData(payload, false);

                }
                catch
                {
                    // Any exception is reported as false. Box fields read before it stay changed.
                    success = false;
                }
            }
            else
            {
                success = false;
            }

            return success;
        }

        #region EPA Support Functions
        /// <summary>
        /// Gets the EPA Command Type String
        /// </summary>
        /// <param name="commandType">The command type string to return.</param>
        /// <returns>void</returns>
        public virtual void GetEPACommandTypeString(ref string commandType)
        {
            commandType = ((ushort)7).ToString();
        }

        /// <summary>
        /// Gets the EPA Command Payload Length
        /// </summary>
        /// <param name="payloadLength">The payload length to return.</param>
        /// <returns>void</returns>
        public virtual void GetEPACommandPayloadLength(ref string payloadLength)
        {
            BOX.GetEPAPayloadLength(ref payloadLength);
        }

        /// <summary>
        /// returns the Command Payload.
        /// </summary>
        /// <returns>void</returns>
        public virtual void GetEPACommandPayload(ref string payload)
        {
            // CBOX.GetEPACommandPayload appends with +=, so clearing first keeps the caller's old
            // text out of the result.
            payload = string.Empty;       
            BOX.GetEPACommandPayload(ref payload); 
        }

        /// <summary>
        /// sets the command Payload.
        /// </summary>
        /// <returns>void</returns>
        public virtual void SetEPACommandPayload(string payload)
        {
            // The text format holds no ID, so the box's ID is left unchanged.
            BOX.SetEPACommandPayload(payload);
        }
        #endregion

        /// <summary>
        /// Determines whether the specified Object is equal to
        /// the member variables of the Object.
        /// </summary>
        /// <param name="other">The Object to compare.</param>
        /// <returns>true if the specified Object is equal to
        /// the Object; otherwise, false.</returns>
        public bool BOXEquals(CBOX other)
        {
            return _BOX.Equals(other);
        }
  
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
