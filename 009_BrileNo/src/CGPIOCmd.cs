using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace BrileNo
{
    /// <summary>
    /// CGPIOCmd
    /// </summary>
    public class CGPIOCmd : IGPIOCmd, INotifyPropertyChanged
    {
        //***************************************************************************************************************
        #region "--------------------DECLARATIONS--------------------"

        #region "Structures"

        #endregion

        #region "Variables"

        private CGPIO _GPIO = new CGPIO();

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
        public CGPIOCmd()
        {
            SetDefaultValues();
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="gpiocmd">GPIOCmd</param>
        public CGPIOCmd(CGPIOCmd gpiocmd)
            : this()
        {
            // this() sets up defaults, which SetValues then replaces with a copy of the source's
            // GPIO.
            SetValues(gpiocmd);
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~CGPIOCmd()
        {
        }

        #endregion

        //***************************************************************************************************************
        #region "--------------------PROPERTIES--------------------"

        /// <summary>
        /// Gets and Sets the value of GPIO
        /// </summary>
        public CGPIO GPIO
        {
            get { return _GPIO; }
            // Stores the caller's reference without a copy. No PropertyChanged is raised, and null
            // is accepted.
            set { _GPIO = value; }
        }

        #endregion

        //***************************************************************************************************************
        #region "--------------------PUBLIC FUNCTIONS--------------------"

        /// <summary>
        /// Sets all default values for this object.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            GPIO.SetDefaultValues();
            // Set after SetDefaultValues so the defaults cannot overwrite it.
            GPIO.ID = 1;
        }

        /// <summary>
        /// Sets all values for this object with the object passed in.
        /// </summary>
        /// <param name="gpiocmd">CGPIOCmd</param>
        public void SetValues(CGPIOCmd gpiocmd)
        {
            // Builds a new CGPIO from the source's instead of sharing its reference. A null
            // argument throws.
            GPIO = new CGPIO(gpiocmd.GPIO);
        }

        /// <summary>
        /// Function to determine equals
        /// </summary>
        public override bool Equals(object other)
        {
            return other is CGPIOCmd &&
                _GPIO.Equals(((CGPIOCmd)other)._GPIO);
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
            // Always true; the inner GPIO is not checked.
            return true;
        }

        /// <summary>
        /// Function to get the packet data
        /// </summary>
        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket Packet;
            // Packet type 22 must match SetPacketData and GetEPACommandTypeString.
            C1Packet.InitPacket(out Packet, (ushort)Constants.EPayloadType.GPIOCmd, 1);

            C1Packet.SPayload Payload;
            // The result of GetPayloadData is ignored, so the packet is built from whatever
            // payload it produced.
            _GPIO.GetPayloadData(out Payload);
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
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.GPIOCmd)
            {
                try
                {
                    uint Index = 0;
                    C1Packet.SPayload Payload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref Index);

                        // The return value of SetPayloadData is not checked, so Result reflects
                        // only the outer type check and exceptions thrown while unwrapping.
                        GPIO.SetPayloadData(Payload);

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
            commandType = (22).ToString();
        }

        /// <summary>
        /// Interface for getting the payload length.
        /// </summary>
        /// <param name="payloadLength">The payload length.</param>
        public virtual void GetEPACommandPayloadLength(ref string payloadLength)
        {
            _GPIO.GetEPAPayloadLength(ref payloadLength);
        }

        /// <summary>
        /// Interface for getting the command payload.
        /// </summary>
        /// <param name="payload">The payload string.</param>
        public virtual void GetEPACommandPayload(ref string payload)
        {
            // Clears the string first so the result holds only the GPIO command payload.
            payload = string.Empty;
            _GPIO.GetEPACommandPayload(ref payload);
        }

        /// <summary>
        /// Interface for setting the command payload.
        /// </summary>
        /// <param name="payload">The payload string.</param>
        public virtual void SetEPACommandPayload(string payload)
        {
            _GPIO.SetEPACommandPayload(payload);
        }
        /// <summary>
        /// Function to determine equals
        /// </summary>
        public bool GPIOEquals(CGPIO other)
        {
            // Delegates to CGPIO.Equals, so a null argument is handled there.
            return _GPIO.Equals(other);
        }

        #endregion
    }
}
