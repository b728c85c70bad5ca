using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

namespace BrileNo
{
    /// <summary>
    /// Holds one UInt32 ID. Every assignment clamps it into 0..0xFFFFFF00. The ID converts to a
    /// 4-byte packet payload and to text strings whose leading field is 35 (0x23).
    /// </summary>
    public class CMicrophoneFILTER_29 : IMicrophoneFILTER_29, INotifyPropertyChanged
    {
        #region Variable declarations found in the definition file

        /// <summary>
        /// Sequential with Pack = 1 and a single UInt32, so the struct is 4 bytes with ID at offset
        /// 0, matching the payload size written below.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        private struct SMicrophoneFILTER_29
        {
            public UInt32 ID;				// 0
        }

        SMicrophoneFILTER_29 _MicrophoneFILTER_29;

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public CMicrophoneFILTER_29()
        {
            // Goes through the ID setter, so the default gets the same clamp. No handler can be
            // attached yet, so no PropertyChanged event reaches anyone here.
            SetDefaultValues();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="microphonefilter_29"></param>
        public CMicrophoneFILTER_29(CMicrophoneFILTER_29 microphonefilter_29)
            : this()
        {
            // Runs after this() has applied the defaults. A null source throws
            // NullReferenceException when its ID is read.
            SetValues(microphonefilter_29);
        }
        
        /// <summary>
        /// Destructor.
        /// </summary>
        ~CMicrophoneFILTER_29() { }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the node address (read/write).
        /// </summary>
        public UInt32 ID
        {
            get { return _MicrophoneFILTER_29.ID; }
            set 
            {
                UInt32 v = value;

                // Clamps instead of rejecting: 0xFFFFFFFF is stored as 0xFFFFFF00.
                if (v > ID_Max) v = ID_Max;
                if (v < ID_Min) v = ID_Min;

                // With ID_Increment of 1 every clamped value passes, so each assignment stores and
                // raises PropertyChanged, even when the value is unchanged.
                if (IsValidID(v))
                {
                    _MicrophoneFILTER_29.ID = v;
                    OnPropertyChanged("ID");
                }
            }
        }


        /// <summary>
        /// Gets the maximum valid value of the node address.
        /// </summary>
        public static UInt32 ID_Max { get { return 0xFFFFFF00; } }

        /// <summary>
        /// Gets the minimum valid value of the node address.
        /// </summary>
        public static UInt32 ID_Min { get { return 0x00000000; } }

        /// <summary>
        /// Gets the default value of the node address.
        /// </summary>
        public static UInt32 ID_Default { get { return 0x00000000; } }

        /// <summary>
        /// Gets the increment value of the node address.
        /// </summary>
        public static UInt32 ID_Increment { get { return 1; } }

        /// <summary>
        /// Gets the precision value of the node address.
        /// </summary>
        public static byte ID_Precision { get { return 1; } }

        /// <summary>
        /// Gets the read-only value of the node address.
        /// </summary>
        public static bool ID_ReadOnly { get { return false; } }

        /// <summary>
        /// Gets the array count of the node address.
        /// </summary>
        public static UInt32 ID_ArrayCount { get { return 0; } }

        /// <summary>
        /// Gets the description of the node address.
        /// </summary>
        public static string ID_Description { get { return ""; } }

        /// <summary>
        /// Gets the parameter number of the node address.
        /// </summary>
        public static UInt32 ID_ParameterNumber { get { return 0; } }

        /// <summary>
        /// Gets the maximum parameter size of the node address.
        /// </summary>
        public static UInt32 ID_MaxParameterSize { get { return 0; } }

        /// <summary>
        /// Gets the property ID of the node address.
        /// </summary>
        public static UInt32 ID_PropertyID { get { return 0x11E; } }

        #endregion

        #region Methods

        #region Public Methods

        /// <summary>
        /// Virtual and called from the constructor, so an override runs before a derived
        /// constructor body.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            ID = ID_Default;
        }

        /// <summary>
        /// Sets the values of this object from another object.
        /// </summary>
        /// <param name="microphonefilter_29"></param>
        public void SetValues(CMicrophoneFILTER_29 microphonefilter_29)
        {
			// Copies through the setter, so the value is clamped again and PropertyChanged is
			// raised on this object.
			ID = microphonefilter_29.ID;
        }

        /// <summary>
        /// Determines whether the specified Object is equal to the current Object.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public override bool Equals(object other)
        {
            bool bResult = false;

            // A null or unrelated argument gives false. Derived instances pass the type test and
            // are compared by ID only.
            if (other is CMicrophoneFILTER_29)
            {
                CMicrophoneFILTER_29 m = (CMicrophoneFILTER_29)other;

                bResult = (_MicrophoneFILTER_29.ID == m._MicrophoneFILTER_29.ID);
            }

            return bResult;
        }

        /// <summary>
        /// Provides the hash code for copied objects.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return _MicrophoneFILTER_29.ID.GetHashCode();
        }

        /// <summary>
        /// Checks the validity of all data members.
        /// </summary>
        /// <returns></returns>
        public virtual bool IsValid()
        {
            bool bResult = true;

            if (!IsValidID(_MicrophoneFILTER_29.ID)) bResult = false;

            return bResult;
        }

        /// <summary>
        /// Gets the payload data for this object.
        /// </summary>
        /// <param name="payload"></param>
        /// <returns></returns>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool bResult = true;

            // Initialized before the try so the out payload carries its type and priority header
            // even when false is returned.
            C1Packet.InitPayload(out payload, (byte)(Constants.EDataType.MicrophoneFILTER_29), 2);

            try
            {
                UInt32 index = 0;
                // Four bytes, one per byte of the UInt32 ID; there are no other fields.
                UInt32 size = 4;

                payload.Payload = new byte[size];

                // BitConverter writes in the machine's byte order; on little-endian hardware ID
                // 0x0102 becomes 02 01 00 00.
                BitConverter.GetBytes(_MicrophoneFILTER_29.ID).CopyTo(payload.Payload, index); index += 4;

                // Runs after the bytes are written, when the payload array has its final size.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any exception is swallowed and reported only through the false return.
                bResult = false;
            }

            return bResult;
        }


        /// <summary>
        /// Sets the payload data for this object.
        /// </summary>
        /// <param name="payload"></param>
        /// <param name="isCopy">
        /// True during the copy process ONLY. Used to signify that the member's setter should
        /// not reset any default block numbers.
        /// </param>
        /// <returns></returns>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool bResult = true;

            // A payload of any other type returns false and leaves ID untouched.
            if (payload.Header.PayloadType == (byte)(Constants.EDataType.MicrophoneFILTER_29))
            {
                try
                {
                    UInt32 index = 0;

                    // Reads four bytes at offset 0 through the clamping setter. When isCopy is
                    // true ID is not read at all. A null or shorter array throws, which yields
                    // false.
                    if (!isCopy) ID = BitConverter.ToUInt32(payload.Payload, (int)(index)); index += 4;
                }
                catch
                {
                    bResult = false;
                }
            }
            else
            {
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// Gets the EPA config string of data for this object.
        /// </summary>
        /// <param name="configString"></param>
        public virtual void GetEPAConfigString(ref string configString)
        {
            // Builds "35,<ID>," with a trailing comma, e.g. ID 5 gives "35,5,", and hands it to
            // the overload as configBeginning.
            string strConfigString = string.Format("{0},{1},", Constants.MicrophoneFILTER_29_BlockNumber, ID);

            GetEPAConfigString(strConfigString, ref configString);
        }

        /// <summary>
        /// Gets the EPA config string of data for this object.
        /// </summary>
        /// <param name="configBeginning"></param>
        /// <param name="configString"></param>
        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
        }

        /// <summary>
        /// Gets the EPA config string of data for this object.
        /// </summary>
        /// <param name="configString"></param>
        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // Same fields without the trailing comma: ID 5 gives "35,5". The result replaces
            // configString.
            configString = string.Format("{0},{1}", Constants.MicrophoneFILTER_29_BlockNumber, ID);
        }

        /// <summary>
        /// Gets the EPA macro string of data for this object.
        /// </summary>
        /// <param name="prefix"></param>
        /// <param name="subBlockNumber"></param>
        /// <param name="parameterNumber"></param>
        /// <param name="macrostring"></param>
        public virtual void GetEPAMacroString(string prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref string macrostring)
        {
            string strMacroString = string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
        }

        /// <summary>
        /// Gets the EPA payload length of data for this object.
        /// </summary>
        /// <param name="payloadLength"></param>
        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
			// ID_MaxParameterSize is 0, so this always reports "0".
			UInt32 length = ID_MaxParameterSize;

            payloadLength = string.Format("{0}", length);
        }

        /// <summary>
        /// Gets the EPA command payload of data for this object.
        /// </summary>
        /// <param name="payload"></param>
        public virtual void GetEPACommandPayload(ref string payload)
        {
        }

        /// <summary>
        /// Sets the EPA command payload of data for this object.
        /// </summary>
        /// <param name="payload"></param>
        public virtual void SetEPACommandPayload(string payload)
        {
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Accepts 0..0xFFFFFF00 inclusive. ID_Max is exempt from the step test so the setter's
        /// clamp target is always accepted.
        /// </summary>
        protected bool IsValidID(UInt32 id)
        {
            bool bResult = true;

            if (id < ID_Min || id > ID_Max)
                bResult = false;
            else if ((((id - ID_Min) % ID_Increment) != 0) && (id != ID_Max))
                bResult = false;

            return bResult;
        }

        #endregion

        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            // With no subscribers nothing is raised.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion
    }
}
