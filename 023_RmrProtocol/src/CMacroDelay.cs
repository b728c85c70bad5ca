/*
 * Holds one delay step of a macro: a delay time, a success flag and an ID, each checked by a
 * validator before its setter stores it and raises PropertyChanged. GetPacketData writes the three
 * values into a fixed 7-byte packet payload. SetPacketData reads them back at the same offsets,
 * assigning through the same setters.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace RmrProtocol
{
    /* MacroDelay is used to store a delay in a macro. */
    public class CMacroDelay : IMacroDelay, INotifyPropertyChanged
    {
        #region Private Members
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SMacroDelay
        {
            public UInt16 DelayTime; /* DelayTime allows the user to specify the amount of time to delay. The user can only specify time in 1ms increments to a
maximum of 5sec. */
            public bool SuccessStatus;
            public UInt32 ID;
        }
        private SMacroDelay _MacroDelay = new SMacroDelay();
        #endregion

        #region Constructor and Destructor
        public CMacroDelay()
        {
            SetDefaultValues();
        }

        public CMacroDelay(CMacroDelay macrodelay)
            : this()
        {
            SetValues(macrodelay);
        }

        ~CMacroDelay()
        {

        }
        #endregion

        #region Public Properties
        /// <summary>
        /// A value above 5000 is ignored: the previous delay stays and no event is raised.
        /// </summary>
        public UInt16 DelayTime
        {
            get
            {
                return _MacroDelay.DelayTime;
            }
            set
            {
                if (IsValidDelayTime(value))
                {
                    _MacroDelay.DelayTime = value;
                    OnPropertyChanged("DelayTime"); 
                }
            }
        }
        public bool SuccessStatus
        {
            get
            {
                return _MacroDelay.SuccessStatus;
            }
            set
            {
                if (IsValidSuccessStatus(value))
                {
                    _MacroDelay.SuccessStatus = value;
                    OnPropertyChanged("SuccessStatus"); 
                }
            }
        }
        public UInt32 ID
        {
            get
            {
                return _MacroDelay.ID;
            }
            set
            {
                if (IsValidID(value))
                {
                    _MacroDelay.ID = value;
                    OnPropertyChanged("ID");
                }
            }
        }
        #endregion

        #region Public Functions
        public virtual void SetDefaultValues()
        {
            DelayTime = 0;
            SuccessStatus = false;
            ID = 0;
        }
        public void SetValues(CMacroDelay macrodelay)
        {
            DelayTime = macrodelay.DelayTime;
            SuccessStatus = macrodelay.SuccessStatus;
            ID = macrodelay.ID;
        }
        public override bool Equals(object other)
        {
            return other is CMacroDelay &&
_MacroDelay.DelayTime == ((CMacroDelay)other)._MacroDelay.DelayTime &&
_MacroDelay.SuccessStatus == ((CMacroDelay)other)._MacroDelay.SuccessStatus &&
_MacroDelay.ID == ((CMacroDelay)other)._MacroDelay.ID
;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        public virtual bool IsValid()
        {
            if (    !IsValidDelayTime(_MacroDelay.DelayTime)
&& !IsValidSuccessStatus(_MacroDelay.SuccessStatus)
&& !IsValidID(_MacroDelay.ID)
)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Layout is bytes 0–1 delay time, byte 2 success flag (BitConverter writes 1 or 0), and
        /// bytes 3–6 ID, so bufsize is 2+1+4 = 7. The filled packet is then passed by ref to
        /// CalculatePacketLength.
        /// </summary>
        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;

            C1Packet.InitPacket(out packet, (byte)Constants.EPayloadType.MacroDelay, 1);

            uint bufptr = 0;
            uint bufsize = 7;

            packet.Payload.Payload = new byte[bufsize];

            BitConverter.GetBytes(_MacroDelay.DelayTime).CopyTo(packet.Payload.Payload, bufptr);
            bufptr += 2;
            BitConverter.GetBytes(_MacroDelay.SuccessStatus).CopyTo(packet.Payload.Payload, bufptr);
            bufptr += 1;
            BitConverter.GetBytes(_MacroDelay.ID).CopyTo(packet.Payload.Payload, bufptr);
            bufptr += 4;

            C1Packet.CalculatePacketLength(ref packet);

            return packet;
        }
        /// <summary>
        /// Reads the same offsets as GetPacketData, and any nonzero byte at offset 2 reads as true.
        /// Values go through the setters, so a delay of 6000 leaves the old delay while the method
        /// still returns true. A payload shorter than 7 bytes makes BitConverter throw, which
        /// returns false with the fields read before it already changed. A different payload type
        /// returns false and changes nothing.
        /// </summary>
        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool ret = true;

            if (packet.Payload.Header.PayloadType == (byte)Constants.EPayloadType.MacroDelay)
            {
                try
                {
                    uint bufptr = 0;

                    DelayTime = BitConverter.ToUInt16(packet.Payload.Payload, (int)bufptr);
                    bufptr += 2;
                    SuccessStatus = BitConverter.ToBoolean(packet.Payload.Payload, (int)bufptr);
                    bufptr += 1;
                    ID = BitConverter.ToUInt32(packet.Payload.Payload, (int)bufptr);
                    bufptr += 4;
                }
                catch
                {
                    ret = false;;
                }
            }
            else
            {
                ret = false;
            }

            return ret;
        }
        #endregion

        #region Helper Functions
        /// <summary>
        /// Accepts 0 through 5000; the remainder by 1 is always zero, so only the upper bound
        /// rejects a value such as 5001.
        /// </summary>
        protected bool IsValidDelayTime(UInt16 delaytime)
        {
            bool ret = true;

            if ((delaytime < 0) || (delaytime > 5000))
            {
                ret = false;
            }
            else if ((((delaytime - 0) % 1) != 0) && !(delaytime == 5000))
            {
                ret = false;
            }

            return ret;
        }
        /// <summary>
        /// Any bool is accepted, so the SuccessStatus setter always stores and notifies.
        /// </summary>
        protected bool IsValidSuccessStatus(bool successstatus)
        {
            bool ret = true;



            return ret;
        }
        /// <summary>
        /// Same range as CMacro.IsValidID: 0 through 0xFFFFFF00.
        /// </summary>
        protected bool IsValidID(UInt32 id)
        {
            bool ret = true;

            if ((id < 0) || (id > 0xFFFFFF00))
            {
                ret = false;
            }
            else if ((((id - 0) % 1) != 0) && !(id == 0xFFFFFF00))
            {
                ret = false;
            }

            return ret;
        }
        #endregion


        #region INotifyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Setters called from the constructor run before any handler can subscribe, so the default
        /// values raise no visible events.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
 
    } //end CMacroDelay
} //end SelvoRa
