/*
 * Wraps one CDELFILE and carries it as a command: GetPacketData serializes the inner object's
 * payload into a packet typed DELFILECmd, and SetPacketData reads that nested payload back into
 * it. The EPA string methods pass straight through to the same CDELFILE, so packet and string
 * forms always read and write one shared inner instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace BrileNo
{
    public class CDELFILECmd : IDELFILECmd, INotifyPropertyChanged
    {
        //******************************************************************
        // Private Variables - Start
        
        private CDELFILE _DELFILE = new CDELFILE();
        // Private Variables - End
        //******************************************************************

        //******************************************************************
        // Constructor - Start

        public CDELFILECmd()
        {
            // The call is virtual, so a derived override runs here before the derived constructor
            // body does.
            SetDefaultValues();
        }

        public CDELFILECmd(CDELFILECmd delfilecmd) : this()
        {
            // this() has already applied defaults; SetValues then swaps in a fresh CDELFILE copied
            // from the source, so the two commands do not share an inner object.
            SetValues(delfilecmd);
        }
        // Constructor - End
        //******************************************************************

        //******************************************************************
        // Destructor - Start
        ~CDELFILECmd()
        {
        }
        // Destructor - End
        //******************************************************************

        //******************************************************************
        // Property: DELFILE - Start

        public CDELFILE DELFILE
        {
            get
            {
                return _DELFILE;
            }

            set
            {
                // The reference is stored as given, so the caller and this command share one
                // CDELFILE, and no PropertyChanged event is raised.
                _DELFILE = value;
            }
        }

        // Property: DELFILE - End
        //******************************************************************

        //******************************************************************
        // Methods - Start

        public virtual void SetDefaultValues()
        {
            DELFILE.SetDefaultValues();
            // CDELFILE.SetDefaultValues resets ID to 0, so this line must come after it to leave a
            // new command's inner ID at 1.
            DELFILE.ID = 1;
        }

        public void SetValues(CDELFILECmd delfilecmd)
        {
            DELFILE = new CDELFILE(delfilecmd.DELFILE);
        }

        public override bool Equals(object other)
        {
            // Only the field values of the two inner CDELFILE objects are compared, not the
            // instances themselves.
            return other is CDELFILECmd &&
                   _DELFILE.Equals(((CDELFILECmd)other)._DELFILE)
                   ;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual bool IsValid()
        {
            return true;
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            // Get The Data
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.DELFILECmd, 1);

            C1Packet.SPayload Payload0;
            _DELFILE.GetPayloadData(out Payload0);

            // Fill The Payload
            uint Index = 0;
            // The buffer is sized to the inner payload's recorded length, so the serialized inner
            // payload fills it starting at index 0.
            uint PayloadSize = Payload0.Header.PayloadLength;
            packet.Payload.Payload = new byte[PayloadSize];

            C1Packet.PayloadToByteArray(Payload0).CopyTo(packet.Payload.Payload, Index);
            Index += Payload0.Header.PayloadLength;

            // This must run after the buffer is filled so the packet length reflects the nested
            // payload.
            C1Packet.CalculatePacketLength(ref packet);

            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool retVal = true;

            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.DELFILECmd)
            {
                try
                {
                    // Extract The Payloads
                    uint Index = 0;
                    // Reads the single nested payload from offset 0; the inner SetPayloadData call
                    // that follows passes isCopy false, so the ID is overwritten from the packet
                    // as well.
                    C1Packet.SPayload Payload0 = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref Index);

                    // Set The Values
                    DELFILE.SetPayloadData(Payload0, false);
                }
                catch
                {
                    // CDELFILE assigns its fields one after another, so any fields set before the
                    // failing read keep their new values.
                    retVal = false;
                }
            }
            else
            {
                retVal = false;
            }

            return retVal;
        }

        public virtual void GetEPACommandTypeString(ref string commandType)
        {
            commandType = ((uint)31).ToString();
        }

        public virtual void GetEPACommandPayloadLength(ref string payloadLength)
        {
            // Sums the per-field sizes 4 + 2 + 4 + 0 + 0, so the string is "10".
            DELFILE.GetEPAPayloadLength(ref payloadLength);
        }

        public virtual void GetEPACommandPayload(ref string payload)
        {
            // Cleared first because CDELFILE appends, so the result holds only this command's
            // fields.
            payload = string.Empty;
            DELFILE.GetEPACommandPayload(ref payload);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            // Reads fixed widths of 4, 2 and 4 characters for the three numbers, then takes the
            // rest of the string as DELFILE_MSG.
            DELFILE.SetEPACommandPayload(payload);
        }



        // Methods - End
        //******************************************************************

        //******************************************************************
        // Called Methods - Start

        public bool DELFILEEquals(CDELFILE other)
        {
            return _DELFILE.Equals(other);
        }


        // Called Methods - End
        //******************************************************************
        //******************************************************************
        // OnPropertyChanged - Start
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        // OnPropertyChanged - End
        //******************************************************************

    }
}
