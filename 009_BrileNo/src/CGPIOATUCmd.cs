using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace BrileNo
{
    /// <summary>
    /// CGPIOATUCmd
    /// </summary>
    public class CGPIOATUCmd : IGPIOATUCmd, INotifyPropertyChanged
    {
        //***************************************************************************************************************
        #region "--------------------DECLARATIONS--------------------"

        #region "Structures"

        #endregion

        #region "Variables"

        private CGPIOATU _GPIOATU = new CGPIOATU();

        #endregion

        #region "PropertyChanged Event"

        /// <summary>
        /// Occurs when a Property on an instance of this class is chanded.  It passes the connection.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged; // Have to implement manually.

        /// <summary>
        /// Function to execute when the PropertyChangedEvent is raised.  This is a helper function to raise the
        /// event on a connection.  It raises only if there is a function pointer to execute.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            // Make sure a function is assigned before trying to raise event on that function.
            if (PropertyChanged != null)
            {
                // Raise the sender(this) and send the event handler delegate
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion

        #endregion

        //***************************************************************************************************************
        #region "--------------------CONSTRUCTION/DESTRUCTION--------------------"

        /// <summary>
        /// Constructor
        /// </summary>
        public CGPIOATUCmd()
        {
            SetDefaultValues();
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="gpioatucmd">GPIOATUCmd</param>
        public CGPIOATUCmd(CGPIOATUCmd gpioatucmd)
            : this()
        {
            // this() builds a default inner object, which SetValues then replaces with a copy of
            // the source's.
            SetValues(gpioatucmd);
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~CGPIOATUCmd()
        {
        }

        #endregion

        //***************************************************************************************************************
        #region "--------------------PROPERTIES--------------------"

        /// <summary>
        /// Gets and Sets the value of GPIOATU
        /// </summary>
        public CGPIOATU GPIOATU
        {
            get { return _GPIOATU; }
            // Stores the caller's reference, so both share one object. No PropertyChanged is
            // raised, and null is accepted.
            set { _GPIOATU = value; }
        }

        #endregion

        //***************************************************************************************************************
        #region "--------------------PUBLIC FUNCTIONS--------------------"

        /// <summary>
        /// Sets all default values for this object.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            GPIOATU.SetDefaultValues();
            // Must follow SetDefaultValues, which resets the ID to 0.
            GPIOATU.ID = 1;
        }

        /// <summary>
        /// Sets all values for this object with the object passed in.
        /// </summary>
        /// <param name="gpioatucmd">CGPIOATUCmd</param>
        public void SetValues(CGPIOATUCmd gpioatucmd)
        {
            // Copies through the CGPIOATU copy constructor so the two commands do not share the
            // inner object. A null argument throws.
            GPIOATU = new CGPIOATU(gpioatucmd.GPIOATU);
        }

        /// <summary>
        /// Function to determine equals
        /// </summary>
        public override bool Equals(object other)
        {
            return other is CGPIOATUCmd &&
                _GPIOATU.Equals(((CGPIOATUCmd)other)._GPIOATU);
        }

#pragma warning disable 1591
        public override int GetHashCode()
        {
            // The hash is per instance, so equal commands normally hash differently.
            return base.GetHashCode();
        }
#pragma warning restore 1591

        /// <summary>
        /// Determines if any parameters that have ranges or defaults are valid.
        /// </summary>
        /// <returns>False if all the required parameters are the default value.</returns>
        public virtual bool IsValid()
        {
            // Always true; the inner object is not checked.
            return true;
        }

        /// <summary>
        /// Function to get the packet data
        /// </summary>
        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket Packet;
            // Packet type 27 must match SetPacketData and GetEPACommandTypeString.
            C1Packet.InitPacket(out Packet, (ushort)Constants.EPayloadType.GPIOATUCmd, 1);

            C1Packet.SPayload Payload;
            // The result of GetPayloadData is ignored, so on failure the packet is built from
            // whatever payload it produced.
            _GPIOATU.GetPayloadData(out Payload);
            uint Index = 0;
            uint PayloadLength = Payload.Header.PayloadLength;
            Packet.Payload.Payload = new byte[PayloadLength];

            C1Packet.PayloadToByteArray(Payload).CopyTo(Packet.Payload.Payload, Index);
            Index += Payload.Header.PayloadLength;
            // Runs only after the payload bytes are copied in.
            C1Packet.CalculatePacketLength(ref Packet);

            return Packet;
        }

        /// <summary>
        /// Function to set packet data
        /// </summary>
        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool Result = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.GPIOATUCmd)
            {
                try
                {
                    uint Index = 0;
                    C1Packet.SPayload Payload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref Index);

                        // The return value of SetPayloadData is not checked, so an inner payload
                        // of the wrong type, or one that fails to parse, still leaves Result true.
                        // The ID is taken from the packet.
                        GPIOATU.SetPayloadData(Payload);

                }
                catch
                {
                    Result = false;
                }
            }
            else
            {
                Result = false;
            }
            return Result;
        }

        /// <summary>
        /// Interface for getting the command type based on its payload type.
        /// </summary>
        /// <param name="commandType">Gets the command type.</param>
        public virtual void GetEPACommandTypeString(ref string commandType)
        {
            commandType = (27).ToString();
        }

        /// <summary>
        /// Interface for getting the payload length.
        /// </summary>
        /// <param name="payloadLength">The payload length.</param>
        public virtual void GetEPACommandPayloadLength(ref string payloadLength)
        {
            _GPIOATU.GetEPAPayloadLength(ref payloadLength);
        }

        /// <summary>
        /// Interface for getting the command payload.
        /// </summary>
        /// <param name="payload">The payload string.</param>
        public virtual void GetEPACommandPayload(ref string payload)
        {
            // Clears the string first because CGPIOATU.GetEPACommandPayload appends.
            payload = string.Empty;
            _GPIOATU.GetEPACommandPayload(ref payload);
        }

        /// <summary>
        /// Interface for setting the command payload.
        /// </summary>
        /// <param name="payload">The payload string.</param>
        public virtual void SetEPACommandPayload(string payload)
        {
            _GPIOATU.SetEPACommandPayload(payload);
        }
        /// <summary>
        /// Function to determine equals
        /// </summary>
        public bool GPIOATUEquals(CGPIOATU other)
        {
            // A null or non-CGPIOATU argument returns false.
            return _GPIOATU.Equals(other);
        }

        #endregion
    }
}
