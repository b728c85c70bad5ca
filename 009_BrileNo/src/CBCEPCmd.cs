using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Diagnostics;

namespace BrileNo
{
    #region CBCEPCmd Command Structure
    //*******************************************************************
    //***************** CBCEP parameters property descriptions **********
    //********************************************************************
    //This object class defines the CBCEP command. It was designed to
    //start a built-in self-test sequence on the unit.
    //
    //Field(s):
    //   BCEP   :   Built-In self-test sequence to run.
    //      0       : Executes the output of the test select screen.
    //      1       : executes Bit 1) process and channels.
    //      2       : executes Bit 2) Sensor A/D input.
    //      4       : executes Bit 4) Articulator open.
    //      8       : executes Bit 8) Articulator closed.
    //      16      : executes Bit 16) Articulator travel limit.
    //      32      : executes Bit 32) Process current (avg + max open).
    //      64      : executes Bit 64) Process current (avg + max close).
    //      128     : executes Bit 128) Transfer Parameter Set over TIP
    //      32768  : executes Bit 32768) memory. The program memory will be checked.
    //               ** For this test the unit will not respond until the test is complete
    //               (~10 sec).
    //
    // Remarks:  NOTE: The test can take several seconds to execute! To use this command effectively
    // the following procedure must be implemented:
    // Step A1: Transmit Built-In Self-Test command.
    // Step A2: If the 813E responds with an error, resend the command.
    // Step A3: Go to Step A1.
    // Step B1: Check the wait time as returned from the response of the command.
    // Step B2: Set a timer of 1.25 times the Wait Time; start the timer.
    // Step B3: Transmit the Request Status command until a response is heard.
    // Step B4: End....
    // Permission :  Controller = read/write, Factory = not used, User = not used
    // See Also: CRpyBCEP,
    //
    //*******************************************************************
    //***************** SBCEP structure description digram  *************
    //*******************************************************
    // -----------------------
    // CBCEP begin
    // -----------------------
    //           | Format  | Default | Min   | Max   | Parameter
    // Parameter |         | Value   | Value | Value | Unit
    //           | int32_t |   0     |   0   |   32768
    // BCEP
    // -----------------------
    // CBCEP end
    // -----------------------
    //*******************************************************
    // @@TCU_GEN@@
    #endregion CBCEPCmd Command Structure

    /// <summary>
    /// This object class defines the CBCEP command. It was designed to
    /// allow an application to CBCEP data.
    /// @@TCU_GEN@@
    /// </summary>
    public class CBCEPCmd : IBCEPCmd, System.ComponentModel.INotifyPropertyChanged
    {

        //******************************************************
        //          Private member variables
        //******************************************************
        private CBCEP _BCEP                                             = new CBCEP();

        //******************************************************
        //          CBCEPCmd Constructors
        //******************************************************
        /// <summary>
        /// Constructor for the class given no parameters.
        /// </summary>
        public CBCEPCmd()
        {
            // The defaults run on every construction, so even a new command carries ID 1 on its
            // data.
            SetDefaultValues();
        }

        /// <summary>
        /// Constructor for the class given point to an CBCEPCmd object.
        /// </summary>
        public CBCEPCmd(CBCEPCmd bcepcmd)
            : this()
        {
            // this() has already built a default instance with ID 1. SetValues then replaces that
            // instance with one built from the source.
            SetValues(bcepcmd);
        }

        /// <summary>
        /// Destructor for the class
        /// </summary>
        ~CBCEPCmd()
        {
        }

        //******************************************************
        //      Public accessor objects for the member variables
        //******************************************************
        #region GETTERS/SETTERS
        /// <summary>
        /// Gets sets the _BCEP object.
        /// </summary>
        public CBCEP BCEP
        {
            get
            {
                return _BCEP;
            }
            // Replacing the data object raises no PropertyChanged.
            set
            {
                _BCEP = value;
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
            BCEP.SetDefaultValues();
            // This must come after BCEP.SetDefaultValues, which could otherwise overwrite the ID
            // forced here.
            BCEP.ID                                     = 1;
        }
        /// <summary>
        /// Sets the passed value for all member variables of the object.
        /// </summary>
        public void SetValues(CBCEPCmd bcepcmd)
        {
            // A new instance is built from the source's data rather than sharing it, so later
            // edits to one command do not show up in the other.
            BCEP																            = new CBCEP(bcepcmd.BCEP);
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
            // Equality depends only on the wrapped data. Two commands holding equal data compare
            // equal.
            return other is CBCEPCmd && this._BCEP.Equals(((CBCEPCmd)other)._BCEP);
        }

        /// <summary>
        /// Gets the hash code for the Object.
        /// </summary>
        /// <returns>The hash code for the Object.</returns>
        public override int GetHashCode()
        {
            return _BCEP == null ? 0 : _BCEP.ID.GetHashCode();
        }

        /// <summary>
        /// Returns whether the member variables of the object are valid.
        /// </summary>
        public virtual bool IsValid()
        {
            return true;
        }

        /// <summary>
        /// Builds a packet from the command data.
        /// </summary>
        /// <returns>The built packet.</returns>
        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;

            // Packet type 21 must match the type checked in SetPacketData and the string from
            // GetEPACommandTypeString.
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.BCEPCmd, 1);

            C1Packet.SPayload commandPayload;
            // The data serialises itself into a nested payload, which becomes the whole packet
            // payload below.
            BCEP.GetPayloadData(out commandPayload);

            UInt32 byteArrayStart = 0;
            var payloadLen = commandPayload.Header.PayloadLength;
            // The buffer is sized from the nested payload's header length, so the serialised
            // payload must occupy exactly that many bytes or CopyTo throws.
            packet.Payload.Payload = new byte[payloadLen];
            C1Packet.PayloadToByteArray(commandPayload).CopyTo(packet.Payload.Payload, byteArrayStart);
            byteArrayStart += commandPayload.Header.PayloadLength;

            // The length is computed only after the payload bytes are in place.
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

            // A packet of any other type is rejected without touching the data.
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.BCEPCmd)
            {
                try
                {
                    UInt32 byteArrayStart = 0;
                    // The nested payload starts at offset 0 of the packet payload, as
                    // GetPacketData writes it.
                    var payload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref byteArrayStart);
                    BCEP.SetPayloadData(payload, false);
                }
                catch
                {
                    // Any exception while unpacking is reported as false rather than thrown.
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
            // This is the same 21 as the packet type in GetPacketData and SetPacketData.
            commandType = ((ushort)21).ToString();
        }

        /// <summary>
        /// Gets the EPA Command Payload Length
        /// </summary>
        /// <param name="payloadLength">The payload length to return.</param>
        /// <returns>void</returns>
        public virtual void GetEPACommandPayloadLength(ref string payloadLength)
        {
            BCEP.GetEPAPayloadLength(ref payloadLength);
        }

        /// <summary>
        /// returns the Command Payload.
        /// </summary>
        /// <returns>void</returns>
        public virtual void GetEPACommandPayload(ref string payload)
        {
            // The string is cleared first, so any text the caller passed in is discarded before
            // the data fills it.
            payload = string.Empty;       
            BCEP.GetEPACommandPayload(ref payload); 
        }

        /// <summary>
        /// sets the command Payload.
        /// </summary>
        /// <returns>void</returns>
        public virtual void SetEPACommandPayload(string payload)
        {
            BCEP.SetEPACommandPayload(payload);
        }
        #endregion

        /// <summary>
        /// Determines whether the specified Object is equal to
        /// the member variables of the Object.
        /// </summary>
        /// <param name="other">The Object to compare.</param>
        /// <returns>true if the specified Object is equal to
        /// the Object; otherwise, false.</returns>
        public bool BCEPEquals(CBCEP other)
        {
            return _BCEP.Equals(other);
        }
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            // The handler is copied to a local, so an unsubscribe between the null check and the
            // call cannot leave a null delegate to invoke.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
