using System;
using System.Text;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace BrileNo
{
    #region class CMicrophoneFILTER_5
	/// <summary>
	/// The block carries only its 4-byte ID.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto, Pack=1)]
	struct SMicrophoneFILTER_5
	{
		public uint ID;
	}
	
	/// <summary>
	/// A follow-on block with no settings of its own. Only ID is stored, validated and sent.
	/// </summary>
	public class CMicrophoneFILTER_5: IMicrophoneFILTER_5, INotifyPropertyChanged
	{
		#region Definitions

        private SMicrophoneFILTER_5 _MicrophoneFILTER_5;
        
        #endregion
        
		#region Constructors, Destructor
		public CMicrophoneFILTER_5()
		{
			SetDefaultValues();
		}
		
		public CMicrophoneFILTER_5(CMicrophoneFILTER_5 microphonefilter_5):this()
		{
			SetValues(microphonefilter_5);
		}
		
		~CMicrophoneFILTER_5()
		{
		}
		#endregion
		
		#region Properties
		
        public uint ID
        {
            get
            {
                return _MicrophoneFILTER_5.ID;
            }

            set
			{
                if (IsValidID(value))
				{
                    _MicrophoneFILTER_5.ID = value;
                    OnPropertyChanged("ID");
                }
            }
        }
        
        public static uint ID_Max
        {
            get
            {
                return Constants.ID_Max;
            }
        }
                
        public static uint ID_Min
        {
            get
            {
                return Constants.ID_Min;
            }
        }
        
        public static uint ID_Default
        {
            get
            {
                return Constants.ID_Default;
            }
        }
        
        public static uint ID_Increment
        {
            get
            {
                return Constants.ID_Increment;
            }
        }
        
        public static byte ID_Precision
        {
            get
            {
                return 1;
            }
        }
        
        public static bool ID_ReadOnly
        {
            get
            {
                return false;
            }
        }
        
        public static uint ID_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        
        public static string ID_Description
        {
            get
            {
                return "";
            }
        }
        
        public static uint ID_ParameterNumber
        {
            get
            {
                return Constants.ID_ParameterNumber;
            }
        }
        
        public static uint ID_MaxParameterSize
        {
            get
            {
                return Constants.ID_MaxParameterSize;
            }
        }
        
        public static uint ID_PropertyID
        {
            get
            {
                return Constants.ID_PropertyID;
            }
        }
        
		#endregion
				
		#region Methods
		
        public virtual void SetDefaultValues()
        {
            ID = 0;
        }
        
        public void SetValues(CMicrophoneFILTER_5 microphonefilter_5)
        {
			ID = microphonefilter_5.ID;
		}
		
		public override bool Equals(Object other)
		{
            return other is CMicrophoneFILTER_5 && _MicrophoneFILTER_5.ID == ((CMicrophoneFILTER_5)other)._MicrophoneFILTER_5.ID;
        }
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		
        public virtual bool IsValid()
        {
            return IsValidID(_MicrophoneFILTER_5.ID);
        }

        /// <summary>
        /// The type-34 packet body is exactly the 4-byte ID in host byte order.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool status = true;
            uint offset;
            uint count;

            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.MicrophoneFILTER_5,2);
            
            try
            {

                offset = 0;
                count = 4;

                payload.Payload = new byte[count];
BitConverter.GetBytes(_MicrophoneFILTER_5.ID).CopyTo(payload.Payload, offset);
                offset += 4;

                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {

                status = false;
            }
            return status;
        }
        
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool status = true;
            uint offset;
            
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.MicrophoneFILTER_5)
            {
                try
                {
                    offset = 0;
                    // With isCopy set nothing is read and true is still returned for a type-34
                    // packet. Otherwise fewer than 4 bytes make BitConverter throw, which is
                    // turned into false.
                    if (!isCopy)
                        ID = BitConverter.ToUInt32(payload.Payload, (int)offset);
                    offset += 4;
                }
                catch
                {

                    status = false;
                }
            }
            else
            {

                status = false; 
            }
            return status;  
        }
        
        /// <summary>
        /// The prefix is built, but the overload below appends nothing, so configString is left
        /// unchanged.
        /// </summary>
        public virtual void GetEPAConfigString(ref string configString)
        {
            string configBeginning = string.Format("{0},{1},", Constants.MicrophoneFILTER_5_BlockNumber, ID);
           GetEPAConfigString(configBeginning, ref configString);
        }
        
        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{	
		}
		
		/// <summary>
		/// This assigns rather than appends, as in the FILTER_4 block.
		/// </summary>
		public virtual void GetEPAGroupConfigString(ref string configString)
		{
            configString = string.Format("{0},{1}", Constants.MicrophoneFILTER_5_BlockNumber, ID);	
		}
		
		/// <summary>
		/// No sub-block is handled, so macrostring is always left as passed in.
		/// </summary>
		public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
		{
            string suffix = String.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
		}
		
        /// <summary>
        /// This always yields "0", because ID_MaxParameterSize is 0.
        /// </summary>
        public virtual void GetEPAPayloadLength(ref string payloadLength)
		{	    
            uint length = ID_MaxParameterSize;
		    payloadLength = string.Format("{0}", length);
		}
		
        /// <summary>
        /// The command string carries no fields for this block, so payload is left unchanged.
        /// </summary>
        public virtual void GetEPACommandPayload(ref string payload)
		{
        }
        
        /// <summary>
        /// The input is ignored, since no field is read from a command string.
        /// </summary>
        public virtual void SetEPACommandPayload(string payload)
		{
		}
		
        protected bool IsValidID(uint id)
        {
            bool status = true;
            // Same range as FILTER_4: 0..4294967040.
            if (id < 0 || id > 4294967040)
                status = false;
            else if ((id - 0) % 1 != 0 && id != 4294967040)
                status = false;
            return status;
        }
        
		#endregion

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            // The local copy guards against an unsubscribe racing between the null check and the
            // call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(name));
        }
    }
    #endregion
}
