/*
 * Wraps one CDELFILE as a command and converts it to and from a C1Packet whose payload holds the
 * record's own serialized payload. It forwards the EPA text methods to that record. A new command
 * starts from the record's defaults with its ID set to 1. The record is held by reference, so
 * copies and the DELFILE setter share one instance instead of duplicating it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DorbeMex;

namespace DorbeMex
{
    public class CDELFILECmd : IDELFILECmd, INotifyPropertyChanged
    {
        #region Private Members

        /// <summary>
        /// Created here so DELFILE is not null on a new command. The setter stores whatever
        /// instance it is given.
        /// </summary>
        private CDELFILE _DELFILE = new CDELFILE();

        #endregion
        
        
        #region Constructors / Destructors
        // ------------------------------------------------------------------------------
        // Constructors/Destructors
        // ------------------------------------------------------------------------------
        public CDELFILECmd()
        {
            // Runs on the record created above; the copy constructor then replaces that record.
            SetDefaultValues();
        }
        public CDELFILECmd(CDELFILECmd delfilecmd)
            :this()
        {
            SetValues(delfilecmd);
        }
        ~CDELFILECmd()
        {
        }

        #endregion

        
        #region Properties
        // ------------------------------------------------------------------------------
        // Properties
        // ------------------------------------------------------------------------------
        public CDELFILE DELFILE
        {
            get { return _DELFILE; }
            set { _DELFILE = value; }
        }

        #endregion
        
        
        #region Public Methods
        // ------------------------------------------------------------------------------
        // Additional Public Methods
        // ------------------------------------------------------------------------------
        public virtual void SetDefaultValues()
        {
            DELFILE.SetDefaultValues();
            // Set after the defaults reset, which puts ID back to 0.
            DELFILE.ID = 1;
        }
        public void SetValues(CDELFILECmd delfilecmd)
        {
            // Copies the reference, not the values. After the copy constructor both commands point
            // at one CDELFILE, and a change made through either shows in both.
            DELFILE = delfilecmd.DELFILE;
        }
        public override bool Equals(Object other)
        {
            // Equality is decided by the wrapped records' field values, via CDELFILE.Equals.
            return (other is CDELFILECmd &&
                    this._DELFILE.Equals(((CDELFILECmd)other)._DELFILE));
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        public virtual bool IsValid()
        {
            return (true);
        }
        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            // The packet carries the command type. The record's own data type sits in the inner
            // payload header, and SetPacketData checks only this outer type.
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.DELFILECmd, 1); //!{HEADERPAYLOADTYPE} !{PAYLOADVERSIONNUMBER}

            C1Packet.SPayload Payload;
            _DELFILE.GetPayloadData(out Payload);

            UInt32 index = 0;
            // The buffer is sized from the inner payload's PayloadLength, the same figure index
            // advances by below.
            UInt32 tempPayloadLength = (Payload.Header.PayloadLength);

            packet.Payload.Payload = new byte[tempPayloadLength];

//!{SINGLECOPYBEGIN}
            C1Packet.PayloadToByteArray(Payload).CopyTo(packet.Payload.Payload, index); // (CPayload) = !{MEMBERTYPE}
            index += Payload.Header.PayloadLength;
//!{SINGLECOPYEND}
            
            C1Packet.CalculatePacketLength(ref packet);

            return (packet);
        }
        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            
            // Any other packet type returns false and leaves the record unchanged.
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.DELFILECmd) // !{HEADERPAYLOADTYPE}
            {
                try
                {
                    UInt32 index = 0;

//!{SINGLESETBEGIN}
                    C1Packet.SPayload DELFILEPayload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index); // ( = !{MEMBERTYPE})
                    // isCopy is false, so the ID from the bytes is applied along with the other
                    // fields.
                    DELFILE.SetPayloadData(DELFILEPayload, false);
//!{SINGLESETEND}
                }
                catch
                {
                    success = false;
                }
            }
            else
            {
                success = false;
            }
            
            return (success);
        }

        public virtual void GetEPACommandTypeString(ref string commandType)
        {
            // The command type text is the enum value as a decimal number.
            commandType = ((UInt16)Constants.EPayloadType.DELFILECmd).ToString();
        }
        public virtual void GetEPACommandPayloadLength(ref string payloadLength)
        {
            _DELFILE.GetEPAPayloadLength(ref payloadLength);
        }
        public virtual void GetEPACommandPayload(ref string payload)
        {
            // Cleared first, because CDELFILE.GetEPACommandPayload appends to what it is given.
            payload = string.Empty;
            _DELFILE.GetEPACommandPayload(ref payload);
        }
        public virtual void SetEPACommandPayload(string payload)
        {
            // Parsing and validation happen in the record. Rejected values leave the record's
            // fields as they were.
            _DELFILE.SetEPACommandPayload(payload);
        }
                
        public bool DELFILEEquals(CDELFILE other)
        {
            return (_DELFILE.Equals(other));
        }

        #endregion


        #region Events
        // ------------------------------------------------------------------------------
        // Events
        // ------------------------------------------------------------------------------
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
