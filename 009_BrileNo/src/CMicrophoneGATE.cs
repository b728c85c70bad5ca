/*
 * Holds one unsigned ID and converts it between a notifying property, a four-byte packet payload
 * tagged with this class's data type, and comma-separated strings that start with 6. The
 * constructors, SetValues and SetPayloadData all write ID through its setter, which clamps and
 * then raises PropertyChanged. The copy constructor needs the default constructor to have set the
 * default first. GetPayloadData and SetPayloadData share a four-byte layout at offset 0, so a
 * payload reads back to the same ID when byte order matches.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace BrileNo
{
    // A DSP PARAMETER MUST ONLY BE IDENTIFIED BY ITS PARAMETER NUMBER, ELSE IT WONT BE POSSIBLE TO CREATE GROUPS OUT OF THE FEATURE
    // SO THE PropertyID IS virtually REDUNDANT WITH THE ParameterNumber
    public class CMicrophoneGATE : IMicrophoneGATE, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            // Taking the delegate into a local keeps a concurrent unsubscribe between the check
            // and the call from producing a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        //////////////  PACKED DATABASE
        private SMicrophoneGATE _MicrophoneGATE;
        /// <summary>
        /// Sequential layout with Pack = 1 keeps the struct at one four-byte uint with no padding.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        private struct SMicrophoneGATE
        {
            public uint ID;
        }

        public CMicrophoneGATE()
        {
            // Goes through the setter, so ID starts at 0; no handler exists yet to receive the
            // notification.
            SetDefaultValues();
        }
        public CMicrophoneGATE(CMicrophoneGATE microphonegate)
            : this()
        {
            // this() has already set the default; a null argument throws NullReferenceException
            // here.
            SetValues(microphonegate);
        }
        ~CMicrophoneGATE()
        {
        }

        public uint ID
        {
            get { return _MicrophoneGATE.ID; }
            set
            {
                uint candidate = value;
                #region
                // Too-large input is clamped, for example 4294967295 to ID_Max, 4294967040. ID_Min
                // is 0, so the lower clamp never alters a uint.
                if (candidate > ID_Max) { candidate = ID_Max; }
                if (candidate < ID_Min) { candidate = ID_Min; }
                // With ID_Increment at 1 every clamped value passes, so each assignment stores and
                // notifies even if nothing changed.
                if (IsValidID(candidate))
                {
                    _MicrophoneGATE.ID = candidate;
                    OnPropertyChanged("ID");
                }
                #endregion
            }
        }

        /// <summary>
        /// Upper bound for the clamp and for IsValidID.
        /// </summary>
        public static uint ID_Max          { get { return 4294967040; } }
        public static uint ID_Min          { get { return 0; } }
        public static uint ID_Default      { get { return 0; } }
        public static uint ID_Increment    { get { return 1; } }
        public static byte ID_Precision    { get { return 1; } }
        public static bool ID_ReadOnly     { get { return false; } }
        public static uint ID_ArrayCount   { get { return 0; } }
        public static string ID_Description { get { return ""; } }
        public static uint ID_ParameterNumber { get { return 0; } }
        public static uint ID_MaxParameterSize { get { return 0;} } // Not to be used for constant strings
        /// <summary>
        /// Same value as in the filter classes, so it cannot tell the gate apart by itself.
        /// </summary>
        public static uint ID_PropertyID { get { return 286; } }

        public virtual void SetDefaultValues()
        {
            ID = ID_Default;
        }
        public void SetValues(CMicrophoneGATE microphonegate)
        {
            ID = microphonegate.ID;
        }
        public override bool Equals(object other)
        {
            // Derived types pass the is check, null does not, and only ID is compared.
            return (other is CMicrophoneGATE) &&
                (this._MicrophoneGATE.ID == ((CMicrophoneGATE)other)._MicrophoneGATE.ID);
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual bool IsValid()
        {
            return IsValidID(_MicrophoneGATE.ID);
        }
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool status = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.MicrophoneGATE, 2);
            try
            {
                uint payloadOffset = 0, payloadLength = sizeof(uint);
                // Four bytes in BitConverter's platform byte order; ID 1 on a little-endian
                // machine gives 01 00 00 00.
                payload.Payload = new byte[payloadLength];
                BitConverter.GetBytes(_MicrophoneGATE.ID).CopyTo(payload.Payload, payloadOffset);
                payloadOffset += sizeof(uint);

                // Called only after the bytes are written.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Exceptions produce false; payload is still assigned by InitPayload.
                status = false;
            }
            return status;
        }
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool status = true;
            // A mismatched data type returns false and leaves ID alone.
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.MicrophoneGATE)
            {
                try
                {
                    uint payloadOffset = 0; // Since there is no array all values start from the beginning of the payload
                    // isCopy true skips the read but still returns true. Otherwise the setter
                    // clamps the value, so 4294967295 received becomes ID_Max.
                    if (!isCopy)
                    { ID = BitConverter.ToUInt32(payload.Payload, (int)payloadOffset); } payloadOffset += sizeof(uint);
                }
                catch
                {
                    // A null Payload or one under four bytes throws in ToUInt32 and ends here with
                    // false and ID unchanged.
                    status = false;
                }
            }
            else
            {
                status = false;
            }
            return status;
        }
        public virtual void GetEPAConfigString(ref string configString)
        {
            // Builds "6,<ID>,", for example "6,5," when ID is 5.
            string configBeginning = (ushort)6 + "," + ID + ",";
            // The overload's body is empty here, so configString stays as passed in unless a
            // derived class overrides it.
            GetEPAConfigString(configBeginning, ref configString);
        }
        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
        }
        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // Same prefix with no trailing comma, for example "6,5".
            configString = (ushort)6 + "," + ID;
        }
        public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
        {
            // Does not use ID; prefix "A", sub-block 3 and parameter 7 give "A,3,7,".
            macrostring = prefix + "," + subBlockNumber + "," + parameterNumber + ",";
        }
        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // ID_MaxParameterSize is 0, so the result is always "0".
            uint length = ID_MaxParameterSize;
            payloadLength = "" + length;
        }
        public virtual void GetEPACommandPayload(ref string payload)
        {
        }
        public virtual void SetEPACommandPayload(string payload)
        {
        }

        protected bool IsValidID(uint id)
        {
            bool status = true;
            // Valid means in [ID_Min, ID_Max] and on an ID_Increment step from ID_Min, with ID_Max
            // exempt from the step rule. At increment 1 only the range test can fail, for example
            // for 4294967041.
            if(id < ID_Min || id > ID_Max)
            {
                status = false;
            }
            else if((id - ID_Min) % ID_Increment != 0 && id != ID_Max)
            {
                status = false;
            }

            return status;
        }
    }
}
