/*
 * Wraps one CMTCF record as a command, packs it into a packet of the MTCF command type, reads it
 * back, and forwards the text-string operations to the record. The record is created with the
 * command, and SetDefaultValues then sets its ID to 1 rather than the record's own default of 0.
 * Copies go through the record's binary payload, while the MTCF property hands out and accepts the
 * record object itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DorbeMex
{
    public class CMTCFCmd : IMTCFCmd, INotifyPropertyChanged
    {
        /// <summary>
        /// Created inline, so the record exists before the constructor body calls SetDefaultValues
        /// on it.
        /// </summary>
        CMTCF _MTCF = new CMTCF();
         
        public CMTCFCmd()
        {
            SetDefaultValues();
        }
        public CMTCFCmd(CMTCFCmd mtcfcmd)
            : this()
        {
            SetValues(mtcfcmd);
        }
        ~CMTCFCmd()
        {

        }
        #region sCommand Field Properties
        public CMTCF MTCF
        {
            get
            {
                return _MTCF;
            }
            set
            {
                // Stores the reference as given, so after assignment the caller and the command
                // share one record; no PropertyChanged is raised.
                _MTCF = value; 
            }
        }
        #endregion sCommand Field Properties
        #region Get/Set
        public virtual void SetDefaultValues()
        {
            MTCF.SetDefaultValues();
            // Applied after the record's defaults, so a fresh command's record has ID 1 rather
            // than 0.
            MTCF.ID = 1;
        }
        public void SetValues(CMTCFCmd mtcfcmd)
        {
            // Copies the record's data, so each command keeps its own CMTCF.
            C1Packet.SPayload payload;
            // SetPayloadData runs with isCopy false, so the ID is copied along with the float and
            // the message.
            mtcfcmd.MTCF.GetPayloadData(out payload);
            MTCF.SetPayloadData(payload);
        }
        public override bool Equals(object other)
        {
             bool eql = (other is CMTCFCmd);
             if (eql)
             {
                // Equality rests on the wrapped records' three values, not on reference identity.
                eql &= _MTCF.Equals(((CMTCFCmd)other)._MTCF);
             }
             return eql;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion Get/Set
        #region IsValid Helpers
        public virtual bool IsValid()
        {
            return true;
        }
        #endregion IsValid Helpers

        #region GetPacketData Helpers
        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.MTCFCmd, 1);
            C1Packet.SPayload payload;
            _MTCF.GetPayloadData(out payload);
            uint payloadIndex = 0;
            // The packet's buffer is sized to the record payload's PayloadLength and filled with
            // its serialized bytes from offset 0.
            uint size = payload.Header.PayloadLength;
            packet.Payload.Payload = new byte[size];
        
            C1Packet.PayloadToByteArray(payload).CopyTo(packet.Payload.Payload, payloadIndex);
            payloadIndex+=payload.Header.PayloadLength;
        
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }
        #endregion GetPacketData Helpers
        #region SetPacketData Helpers
        /// <summary>
        /// Accepts only packets whose payload type is the MTCF command type, then unpacks the
        /// nested record payload from offset 0 and hands it to the record; an exception during
        /// unpacking returns false.
        /// </summary>
        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool eql = true;

            if (packet.Payload.Header.PayloadType == (byte)Constants.EPayloadType.MTCFCmd)
            {
                try
                {
                    
                    uint payloadIndex = 0;
                    C1Packet.SPayload payload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref payloadIndex);
                    MTCF.SetPayloadData(payload);
                }
                catch
                {
                    eql = false;
                }
            }
            else
            {
                eql = false;
            }
            return eql;
        }
        #endregion SetPacketData Helpers
        #region GetEPACommandTypeString Helpers
        public virtual void GetEPACommandTypeString(ref string commandType)
        {
            // The command type string is the enum value cast to byte, written in decimal.
            commandType = ((byte)Constants.EPayloadType.MTCFCmd).ToString();
        }
        #endregion GetEPACommandTypeString Helpers

        #region GetEPACommandPayloadLength Helpers
        public virtual void GetEPACommandPayloadLength(ref string payloadLength)
        {
            _MTCF.GetEPAPayloadLength(ref payloadLength);
        }
        #endregion GetEPACommandPayloadLength Helpers

        #region GetEPACommandPayload Helpers
        public virtual void GetEPACommandPayload(ref string payload)
        {
            // Clears payload first, so unlike the record's own method, which appends, the result
            // holds only this command's text.
            payload = String.Empty;
        
            _MTCF.GetEPACommandPayload(ref payload);
            
                
            
        }
        #endregion GetEPACommandPayload Helpers
        #region SetEPACommandPayload Helpers
        public virtual void SetEPACommandPayload(string payload)
        {
        
            // Delegates to the record, which reads the float and then takes the rest of the string
            // as the message; the ID is untouched.
            _MTCF.SetEPACommandPayload(payload);
            
        }
        #endregion SetEPACommandPayload Helpers
        #region sCommand Field Helpers
        public bool MTCFEquals(CMTCF other)
        {
            // Same comparison as Equals, but against a bare record rather than another command.
            return _MTCF.Equals(other);
        }
        #endregion sCommand Field Helpers
        #region INotifyPropertyChanged Memebers

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }
        #endregion INotifyPropertyChanged Memebers
    }
}
