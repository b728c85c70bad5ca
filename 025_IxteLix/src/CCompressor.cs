using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;

#region IxteLix
namespace IxteLix
{
#region CCompressor
	/// <summary>
	/// CCompressor
	/// </summary>
    public class CCompressor : ICompressor, System.ComponentModel.INotifyPropertyChanged
    {

        #region CCompressor::SCompressor
        /// <summary>
        /// Compressors of the system
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        private struct SCompressor
        {
        	/// <summary>
        	/// CompressorRatio
        	/// </summary>
        	public byte CompressorRatio;
        	/// <summary>
        	/// Release
        	/// </summary>
        	public ushort Release;
        	/// <summary>
        	/// DelayTime
        	/// </summary>
        	public decimal DelayTime;
        	/// <summary>
        	/// ID
        	/// </summary>
        	public uint ID;
        	/// <summary>
        	/// CompressorGroup
        	/// </summary>
        	public byte CompressorGroup;
        	/// <summary>
        	/// Enable
        	/// </summary>
        	public byte Enable;
        	/// <summary>
        	/// Gain
        	/// </summary>
        	public decimal Gain;
        	/// <summary>
        	/// Threshold
        	/// </summary>
        	public decimal Threshold;
        	/// <summary>
        	/// GateRatio
        	/// </summary>
        	public byte GateRatio;
        	/// <summary>
        	/// Attack
        	/// </summary>
        	public ushort Attack;
        	/// <summary>
        	/// DelayEnable
        	/// </summary>
        	public byte DelayEnable;

        }
        #endregion CCompressor::SCompressor

        #region Constructors
        
	    #region Constructor: CCompressor()
        /// <summary>
        /// Default Constructor
        /// </summary>
        public CCompressor()
        {
        	// Sets every field through its setter, so PropertyChanged fires for each one, though
        	// no handler can be attached yet. SetDefaultValues is virtual: an override in a
        	// derived class runs here, before that class's own constructor body.
        	SetDefaultValues();
        }
        #endregion Constructor: CCompressor()

	    #region Constructor: CCompressor( CCompressor compressor)
        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name='compressor'>CCompressor object</param>
        /// <returns>CCompressor object</returns>
        public CCompressor(CCompressor compressor) : this()
        {
        	// this() runs first and sets the defaults. SetValues then overwrites every field,
        	// including LocationID.
        	SetValues(compressor);
        }
        #endregion Constructor: CCompressor( CCompressor compressor)
        #endregion Constructors

        #region Destructor
        /// <summary>
        /// Destructor
        /// </summary>
        ~CCompressor()
        {
        }
        #endregion Destructor

        #region Properties

        #region Property: CompressorRatio
        /// <summary>
        /// CompressorRatio will set the compression ratio.
        /// </summary>
        /// <remarks>
        /// Check Documentation for more Information.
        /// </remarks>
        public byte CompressorRatio
        {
            get
            {
                return _Compressor.CompressorRatio;
            }
            set
            {
                byte newvalue = value;
                // Out-of-range values are clamped, not rejected: 0 becomes 1 and 35 becomes 20.
                // Every whole number from 1 to 20 lies on the step of 1, so the check below then
                // always passes.
                if (Convert.ToByte(newvalue) > 20)
                {
                    newvalue = 20;
                }
                else if (Convert.ToByte(newvalue) < 1)
                {
                    newvalue = 1;
                }
                if(IsValidCompressorRatio(newvalue))
                {
                    _Compressor.CompressorRatio = newvalue;
                    OnPropertyChanged("CompressorRatio");

                }
            }
        }
        #endregion Property: CompressorRatio

        #region Property: Release
        /// <summary>
        /// Release will set the time before the audio processing stops.
        /// </summary>
        /// <remarks>
        /// Check Documentation for more Information.
        /// </remarks>
        public ushort Release
        {
            get
            {
                return _Compressor.Release;
            }
            set
            {
                ushort newvalue = value;
                // Clamped to 100 to 2000: 50 becomes 100 and 5000 becomes 2000. The step of 1 then
                // lets the check below always pass.
                if (Convert.ToUInt16(newvalue) > 2000)
                {
                    newvalue = 2000;
                }
                else if (Convert.ToUInt16(newvalue) < 100)
                {
                    newvalue = 100;
                }
                if(IsValidRelease(newvalue))
                {
                    _Compressor.Release = newvalue;
                    OnPropertyChanged("Release");

                }
            }
        }
        #endregion Property: Release

        #region Property: DelayTime
        /// <summary>
        /// DelayTime will set the amount of time in ms to delay the audio stream.
        /// </summary>
        /// <remarks>
        /// Check Documentation for more Information.
        /// </remarks>
        public decimal DelayTime
        {
            get
            {
                return _Compressor.DelayTime;
            }
            set
            {
                decimal newvalue = value;
                // Clamped to 0 to 20 first: -3 becomes 0 and 25 becomes 20. The check below can
                // still reject an in-range value off the 0.5 step, such as 7.3. Such a write is
                // dropped silently and raises no notification.
                if (Convert.ToDecimal(newvalue) > 20.0M)
                {
                    newvalue = 20.0M;
                }
                else if (Convert.ToDecimal(newvalue) < 0.0M)
                {
                    newvalue = 0.0M;
                }
                if(IsValidDelayTime(newvalue))
                {
                    _Compressor.DelayTime = newvalue;
                    OnPropertyChanged("DelayTime");

                }
            }
        }
        #endregion Property: DelayTime

        #region Property: ID
        /// <summary>
        /// ID is a value that will uniquely identify an object.
        /// </summary>
        /// <remarks>
        /// Check Documentation for more Information.
        /// </remarks>
        public uint ID
        {
            get
            {
                return _Compressor.ID;
            }
            set
            {
                uint newvalue = value;
                // The upper limit is 4294967000, just below uint.MaxValue (4294967295). Larger
                // IDs, such as uint.MaxValue, are stored as 4294967000.
                if (Convert.ToUInt32(newvalue) > 4294967000)
                {
                    newvalue = 4294967000;
                }
                else if (Convert.ToUInt32(newvalue) < 0)
                {
                    newvalue = 0;
                }
                if(IsValidID(newvalue))
                {
                    _Compressor.ID = newvalue;
                    OnPropertyChanged("ID");

                }
            }
        }
        #endregion Property: ID

        #region Property: CompressorGroup
        /// <summary>
        /// CompressorGroup will select in which group the compressor belongs
        /// </summary>
        /// <remarks>
        /// Check Documentation for more Information.
        /// </remarks>
        public byte CompressorGroup
        {
            get
            {
                return _Compressor.CompressorGroup;
            }
            set
            {
                byte newvalue = value;
                // Groups above 4 are stored as 4, so 9 becomes 4.
                if (Convert.ToByte(newvalue) > 4)
                {
                    newvalue = 4;
                }
                else if (Convert.ToByte(newvalue) < 0)
                {
                    newvalue = 0;
                }
                if(IsValidCompressorGroup(newvalue))
                {
                    _Compressor.CompressorGroup = newvalue;
                    OnPropertyChanged("CompressorGroup");

                }
            }
        }
        #endregion Property: CompressorGroup

        #region Property: Enable
        /// <summary>
        /// CompressorEnable will turn on or off the compressor. | 1 = on | 0 = off 
        /// </summary>
        /// <remarks>
        /// Check Documentation for more Information.
        /// </remarks>
        public byte Enable
        {
            get
            {
                return _Compressor.Enable;
            }
            set
            {
                if(IsValidEnable(value))
                {
                    if (value == 2)
                    {
                        if (_Compressor.Enable == 0x00)
                        {
                        	_Compressor.Enable++;
                        }
                        else
                        {
                        	_Compressor.Enable--;
                        }
                    }
                    else
                    {
                        _Compressor.Enable = value;
                    }
                    OnPropertyChanged("Enable");

                }
            }
        }
        #endregion Property: Enable

        #region Property: Gain
        /// <summary>
        /// Gain will control the volume level of the audio within the object.
        /// </summary>
        /// <remarks>
        /// Check Documentation for more Information.
        /// </remarks>
        public decimal Gain
        {
            get
            {
                return _Compressor.Gain;
            }
            set
            {
                decimal newvalue = value;
                // Clamped to 0 to 20, then checked on the 0.5 step. 20.3 becomes 20, while 3.2 is
                // in range but fails the step check and leaves Gain unchanged.
                if (Convert.ToDecimal(newvalue) > 20.0M)
                {
                    newvalue = 20.0M;
                }
                else if (Convert.ToDecimal(newvalue) < 0.0M)
                {
                    newvalue = 0.0M;
                }
                if(IsValidGain(newvalue))
                {
                    _Compressor.Gain = newvalue;
                    OnPropertyChanged("Gain");

                }
            }
        }
        #endregion Property: Gain

        #region Property: Threshold
        /// <summary>
        /// Threshold will set the level at which the object will start processing the audio.
        /// </summary>
        /// <remarks>
        /// Check Documentation for more Information.
        /// </remarks>
        public decimal Threshold
        {
            get
            {
                return _Compressor.Threshold;
            }
            set
            {
                decimal newvalue = value;
                // Clamped to -60 to 20, so -80 becomes -60 and 35 becomes 20.
                if (Convert.ToDecimal(newvalue) > 20.0M)
                {
                    newvalue = 20.0M;
                }
                else if (Convert.ToDecimal(newvalue) < -60.0M)
                {
                    newvalue = -60.0M;
                }
                if(IsValidThreshold(newvalue))
                {
                    _Compressor.Threshold = newvalue;
                    OnPropertyChanged("Threshold");

                }
            }
        }
        #endregion Property: Threshold

        #region Property: GateRatio
        /// <summary>
        /// GateRatio will set the gating ratio.
        /// </summary>
        /// <remarks>
        /// Check Documentation for more Information.
        /// </remarks>
        public byte GateRatio
        {
            get
            {
                return _Compressor.GateRatio;
            }
            set
            {
                byte newvalue = value;
                // Same clamping as CompressorRatio: 0 becomes 1 and 35 becomes 20.
                if (Convert.ToByte(newvalue) > 20)
                {
                    newvalue = 20;
                }
                else if (Convert.ToByte(newvalue) < 1)
                {
                    newvalue = 1;
                }
                if(IsValidGateRatio(newvalue))
                {
                    _Compressor.GateRatio = newvalue;
                    OnPropertyChanged("GateRatio");

                }
            }
        }
        #endregion Property: GateRatio

        #region Property: Attack
        /// <summary>
        /// Attack will set the speed that the audio processing will happen.
        /// </summary>
        /// <remarks>
        /// Check Documentation for more Information.
        /// </remarks>
        public ushort Attack
        {
            get
            {
                return _Compressor.Attack;
            }
            set
            {
                ushort newvalue = value;
                // Values above 100 become 100. As a ushort, Attack cannot go below 0.
                if (Convert.ToUInt16(newvalue) > 100)
                {
                    newvalue = 100;
                }
                else if (Convert.ToUInt16(newvalue) < 0)
                {
                    newvalue = 0;
                }
                if(IsValidAttack(newvalue))
                {
                    _Compressor.Attack = newvalue;
                    OnPropertyChanged("Attack");

                }
            }
        }
        #endregion Property: Attack

        #region Property: DelayEnable
        /// <summary>
        /// DelayEnable will turn on/off the delay. | 0 = off | 1 = on | 2 = toggle (used in commands only).
        /// </summary>
        /// <remarks>
        /// Check Documentation for more Information.
        /// </remarks>
        public byte DelayEnable
        {
            get
            {
                return _Compressor.DelayEnable;
            }
            set
            {
                if(IsValidDelayEnable(value))
                {
                    if (value == 2)
                    {
                        if (_Compressor.DelayEnable == 0x00)
                        {
                        	_Compressor.DelayEnable++;
                        }
                        else
                        {
                        	_Compressor.DelayEnable--;
                        }
                    }
                    else
                    {
                        _Compressor.DelayEnable = value;
                    }
                    OnPropertyChanged("DelayEnable");

                }
            }
        }
        #endregion Property: DelayEnable

        #region Property: LocationID
        public CLocationID LocationID
        {
            get
            {
                return _LocationID;
            }
            set
            {
                // Unlike every other property, this setter raises no PropertyChanged notification.
                _LocationID = value;
            }
        }
        #endregion Property: LocationID
        #endregion Properties

        #region   Definition Getter
        
        #region Attributes: CompressorRatio
        /// <summary>
        /// CompressorRatio Max
        /// </summary>
        /// <returns>CompressorRatio Max value</returns>
		public static byte CompressorRatio_Max { get {return 20; } }
        /// <summary>
        /// CompressorRatio Min
        /// </summary>
        /// <returns>CompressorRatio Min value</returns>
		public static byte CompressorRatio_Min { get {return 1; } }
        /// <summary>
        /// CompressorRatio Default
        /// </summary>
        /// <returns>CompressorRatio Default value</returns>
		public static byte CompressorRatio_Default { get {return 1; } }
        /// <summary>
        /// CompressorRatio Increment
        /// </summary>
        /// <returns>CompressorRatio Increment value</returns>
		public static byte CompressorRatio_Increment { get {return 1; } }
        /// <summary>
        /// CompressorRatio Precision
        /// </summary>
        /// <returns>CompressorRatio Precision value</returns>
		public static byte CompressorRatio_Precision { get {return 1; } }
        /// <summary>
        /// CompressorRatio Read Only
        /// </summary>
        /// <returns>CompressorRatio Read Only value</returns>
		public static bool CompressorRatio_ReadOnly { get {return false; } }
        /// <summary>
        /// CompressorRatio Array
        /// </summary>
        /// <returns>CompressorRatio Array value</returns>
		public static UInt32 CompressorRatio_ArrayCount { get {return 0; } }
        /// <summary>
        /// CompressorRatio Description
        /// </summary>
        /// <returns>CompressorRatio Description value</returns>
		public static String CompressorRatio_Description { get {return "CompressorRatio will set the compression ratio."; } }
        /// <summary>
        /// CompressorRatio Property ID
        /// </summary>
        /// <returns>CompressorRatio Property ID</returns>
		public static UInt32 CompressorRatio_PropertyID { get {return 33; } }
        #endregion CompressorRatio

        #region Attributes: Release
        /// <summary>
        /// Release Max
        /// </summary>
        /// <returns>Release Max value</returns>
		public static ushort Release_Max { get {return 2000; } }
        /// <summary>
        /// Release Min
        /// </summary>
        /// <returns>Release Min value</returns>
		public static ushort Release_Min { get {return 100; } }
        /// <summary>
        /// Release Default
        /// </summary>
        /// <returns>Release Default value</returns>
		public static ushort Release_Default { get {return 500; } }
        /// <summary>
        /// Release Increment
        /// </summary>
        /// <returns>Release Increment value</returns>
		public static ushort Release_Increment { get {return 1; } }
        /// <summary>
        /// Release Precision
        /// </summary>
        /// <returns>Release Precision value</returns>
		public static byte Release_Precision { get {return 1; } }
        /// <summary>
        /// Release Read Only
        /// </summary>
        /// <returns>Release Read Only value</returns>
		public static bool Release_ReadOnly { get {return false; } }
        /// <summary>
        /// Release Array
        /// </summary>
        /// <returns>Release Array value</returns>
		public static UInt32 Release_ArrayCount { get {return 0; } }
        /// <summary>
        /// Release Description
        /// </summary>
        /// <returns>Release Description value</returns>
		public static String Release_Description { get {return "Release will set the time before the audio processing stops."; } }
        /// <summary>
        /// Release Property ID
        /// </summary>
        /// <returns>Release Property ID</returns>
		public static UInt32 Release_PropertyID { get {return 34; } }
        #endregion Release

        #region Attributes: DelayTime
        /// <summary>
        /// DelayTime Max
        /// </summary>
        /// <returns>DelayTime Max value</returns>
		public static decimal DelayTime_Max { get {return 20.0M; } }
        /// <summary>
        /// DelayTime Min
        /// </summary>
        /// <returns>DelayTime Min value</returns>
		public static decimal DelayTime_Min { get {return 0.0M; } }
        /// <summary>
        /// DelayTime Default
        /// </summary>
        /// <returns>DelayTime Default value</returns>
		public static decimal DelayTime_Default { get {return 0.0M; } }
        /// <summary>
        /// DelayTime Increment
        /// </summary>
        /// <returns>DelayTime Increment value</returns>
		public static decimal DelayTime_Increment { get {return 0.5M; } }
        /// <summary>
        /// DelayTime Precision
        /// </summary>
        /// <returns>DelayTime Precision value</returns>
		public static byte DelayTime_Precision { get {return 1; } }
        /// <summary>
        /// DelayTime Read Only
        /// </summary>
        /// <returns>DelayTime Read Only value</returns>
		public static bool DelayTime_ReadOnly { get {return false; } }
        /// <summary>
        /// DelayTime Array
        /// </summary>
        /// <returns>DelayTime Array value</returns>
		public static UInt32 DelayTime_ArrayCount { get {return 0; } }
        /// <summary>
        /// DelayTime Description
        /// </summary>
        /// <returns>DelayTime Description value</returns>
		public static String DelayTime_Description { get {return "DelayTime will set the amount of time in ms to delay the audio stream."; } }
        /// <summary>
        /// DelayTime Property ID
        /// </summary>
        /// <returns>DelayTime Property ID</returns>
		public static UInt32 DelayTime_PropertyID { get {return 35; } }
        #endregion DelayTime

        #region Attributes: ID
        /// <summary>
        /// ID Max
        /// </summary>
        /// <returns>ID Max value</returns>
		public static uint ID_Max { get {return 4294967000; } }
        /// <summary>
        /// ID Min
        /// </summary>
        /// <returns>ID Min value</returns>
		public static uint ID_Min { get {return 0; } }
        /// <summary>
        /// ID Default
        /// </summary>
        /// <returns>ID Default value</returns>
		public static uint ID_Default { get {return 0; } }
        /// <summary>
        /// ID Increment
        /// </summary>
        /// <returns>ID Increment value</returns>
		public static uint ID_Increment { get {return 1; } }
        /// <summary>
        /// ID Precision
        /// </summary>
        /// <returns>ID Precision value</returns>
		public static byte ID_Precision { get {return 1; } }
        /// <summary>
        /// ID Read Only
        /// </summary>
        /// <returns>ID Read Only value</returns>
		public static bool ID_ReadOnly { get {return false; } }
        /// <summary>
        /// ID Array
        /// </summary>
        /// <returns>ID Array value</returns>
		public static UInt32 ID_ArrayCount { get {return 0; } }
        /// <summary>
        /// ID Description
        /// </summary>
        /// <returns>ID Description value</returns>
		public static String ID_Description { get {return "ID is a value that will uniquely identify an object."; } }
        /// <summary>
        /// ID Property ID
        /// </summary>
        /// <returns>ID Property ID</returns>
		public static UInt32 ID_PropertyID { get {return 154; } }
        #endregion ID

        #region Attributes: CompressorGroup
        /// <summary>
        /// CompressorGroup Max
        /// </summary>
        /// <returns>CompressorGroup Max value</returns>
		public static byte CompressorGroup_Max { get {return 4; } }
        /// <summary>
        /// CompressorGroup Min
        /// </summary>
        /// <returns>CompressorGroup Min value</returns>
		public static byte CompressorGroup_Min { get {return 0; } }
        /// <summary>
        /// CompressorGroup Default
        /// </summary>
        /// <returns>CompressorGroup Default value</returns>
		public static byte CompressorGroup_Default { get {return 0; } }
        /// <summary>
        /// CompressorGroup Increment
        /// </summary>
        /// <returns>CompressorGroup Increment value</returns>
		public static byte CompressorGroup_Increment { get {return 1; } }
        /// <summary>
        /// CompressorGroup Precision
        /// </summary>
        /// <returns>CompressorGroup Precision value</returns>
		public static byte CompressorGroup_Precision { get {return 1; } }
        /// <summary>
        /// CompressorGroup Read Only
        /// </summary>
        /// <returns>CompressorGroup Read Only value</returns>
		public static bool CompressorGroup_ReadOnly { get {return false; } }
        /// <summary>
        /// CompressorGroup Array
        /// </summary>
        /// <returns>CompressorGroup Array value</returns>
		public static UInt32 CompressorGroup_ArrayCount { get {return 0; } }
        /// <summary>
        /// CompressorGroup Description
        /// </summary>
        /// <returns>CompressorGroup Description value</returns>
		public static String CompressorGroup_Description { get {return "CompressorGroup will select in which group the compressor belongs"; } }
        /// <summary>
        /// CompressorGroup Property ID
        /// </summary>
        /// <returns>CompressorGroup Property ID</returns>
		public static UInt32 CompressorGroup_PropertyID { get {return 187; } }
        #endregion CompressorGroup

        #region Attributes: Enable
        /// <summary>
        /// Enable Max
        /// </summary>
        /// <returns>Enable Max value</returns>
		public static byte Enable_Max { get {return 2; } }
        /// <summary>
        /// Enable Min
        /// </summary>
        /// <returns>Enable Min value</returns>
		public static byte Enable_Min { get {return 0; } }
        /// <summary>
        /// Enable Default
        /// </summary>
        /// <returns>Enable Default value</returns>
		public static byte Enable_Default { get {return 0; } }
        /// <summary>
        /// Enable Increment
        /// </summary>
        /// <returns>Enable Increment value</returns>
		public static byte Enable_Increment { get {return 1; } }
        /// <summary>
        /// Enable Precision
        /// </summary>
        /// <returns>Enable Precision value</returns>
		public static byte Enable_Precision { get {return 1; } }
        /// <summary>
        /// Enable Read Only
        /// </summary>
        /// <returns>Enable Read Only value</returns>
		public static bool Enable_ReadOnly { get {return false; } }
        /// <summary>
        /// Enable Array
        /// </summary>
        /// <returns>Enable Array value</returns>
		public static UInt32 Enable_ArrayCount { get {return 0; } }
        /// <summary>
        /// Enable Description
        /// </summary>
        /// <returns>Enable Description value</returns>
		public static String Enable_Description { get {return "CompressorEnable will turn on or off the compressor."; } }
        /// <summary>
        /// Enable Property ID
        /// </summary>
        /// <returns>Enable Property ID</returns>
		public static UInt32 Enable_PropertyID { get {return 65571; } }
        #endregion Enable

        #region Attributes: Gain
        /// <summary>
        /// Gain Max
        /// </summary>
        /// <returns>Gain Max value</returns>
		public static decimal Gain_Max { get {return 20.0M; } }
        /// <summary>
        /// Gain Min
        /// </summary>
        /// <returns>Gain Min value</returns>
		public static decimal Gain_Min { get {return 0.0M; } }
        /// <summary>
        /// Gain Default
        /// </summary>
        /// <returns>Gain Default value</returns>
		public static decimal Gain_Default { get {return 0.0M; } }
        /// <summary>
        /// Gain Increment
        /// </summary>
        /// <returns>Gain Increment value</returns>
		public static decimal Gain_Increment { get {return 0.5M; } }
        /// <summary>
        /// Gain Precision
        /// </summary>
        /// <returns>Gain Precision value</returns>
		public static byte Gain_Precision { get {return 2; } }
        /// <summary>
        /// Gain Read Only
        /// </summary>
        /// <returns>Gain Read Only value</returns>
		public static bool Gain_ReadOnly { get {return false; } }
        /// <summary>
        /// Gain Array
        /// </summary>
        /// <returns>Gain Array value</returns>
		public static UInt32 Gain_ArrayCount { get {return 0; } }
        /// <summary>
        /// Gain Description
        /// </summary>
        /// <returns>Gain Description value</returns>
		public static String Gain_Description { get {return "Gain will control the volume level of the audio within the object."; } }
        /// <summary>
        /// Gain Property ID
        /// </summary>
        /// <returns>Gain Property ID</returns>
		public static UInt32 Gain_PropertyID { get {return 65572; } }
        #endregion Gain

        #region Attributes: Threshold
        /// <summary>
        /// Threshold Max
        /// </summary>
        /// <returns>Threshold Max value</returns>
		public static decimal Threshold_Max { get {return 20.0M; } }
        /// <summary>
        /// Threshold Min
        /// </summary>
        /// <returns>Threshold Min value</returns>
		public static decimal Threshold_Min { get {return -60.0M; } }
        /// <summary>
        /// Threshold Default
        /// </summary>
        /// <returns>Threshold Default value</returns>
		public static decimal Threshold_Default { get {return 0.0M; } }
        /// <summary>
        /// Threshold Increment
        /// </summary>
        /// <returns>Threshold Increment value</returns>
		public static decimal Threshold_Increment { get {return 1.0M; } }
        /// <summary>
        /// Threshold Precision
        /// </summary>
        /// <returns>Threshold Precision value</returns>
		public static byte Threshold_Precision { get {return 2; } }
        /// <summary>
        /// Threshold Read Only
        /// </summary>
        /// <returns>Threshold Read Only value</returns>
		public static bool Threshold_ReadOnly { get {return false; } }
        /// <summary>
        /// Threshold Array
        /// </summary>
        /// <returns>Threshold Array value</returns>
		public static UInt32 Threshold_ArrayCount { get {return 0; } }
        /// <summary>
        /// Threshold Description
        /// </summary>
        /// <returns>Threshold Description value</returns>
		public static String Threshold_Description { get {return "Threshold will set the level at which the object will start processing the audio."; } }
        /// <summary>
        /// Threshold Property ID
        /// </summary>
        /// <returns>Threshold Property ID</returns>
		public static UInt32 Threshold_PropertyID { get {return 65573; } }
        #endregion Threshold

        #region Attributes: GateRatio
        /// <summary>
        /// GateRatio Max
        /// </summary>
        /// <returns>GateRatio Max value</returns>
		public static byte GateRatio_Max { get {return 20; } }
        /// <summary>
        /// GateRatio Min
        /// </summary>
        /// <returns>GateRatio Min value</returns>
		public static byte GateRatio_Min { get {return 1; } }
        /// <summary>
        /// GateRatio Default
        /// </summary>
        /// <returns>GateRatio Default value</returns>
		public static byte GateRatio_Default { get {return 1; } }
        /// <summary>
        /// GateRatio Increment
        /// </summary>
        /// <returns>GateRatio Increment value</returns>
		public static byte GateRatio_Increment { get {return 1; } }
        /// <summary>
        /// GateRatio Precision
        /// </summary>
        /// <returns>GateRatio Precision value</returns>
		public static byte GateRatio_Precision { get {return 1; } }
        /// <summary>
        /// GateRatio Read Only
        /// </summary>
        /// <returns>GateRatio Read Only value</returns>
		public static bool GateRatio_ReadOnly { get {return false; } }
        /// <summary>
        /// GateRatio Array
        /// </summary>
        /// <returns>GateRatio Array value</returns>
		public static UInt32 GateRatio_ArrayCount { get {return 0; } }
        /// <summary>
        /// GateRatio Description
        /// </summary>
        /// <returns>GateRatio Description value</returns>
		public static String GateRatio_Description { get {return "GateRatio will set the gating ratio."; } }
        /// <summary>
        /// GateRatio Property ID
        /// </summary>
        /// <returns>GateRatio Property ID</returns>
		public static UInt32 GateRatio_PropertyID { get {return 65574; } }
        #endregion GateRatio

        #region Attributes: Attack
        /// <summary>
        /// Attack Max
        /// </summary>
        /// <returns>Attack Max value</returns>
		public static ushort Attack_Max { get {return 100; } }
        /// <summary>
        /// Attack Min
        /// </summary>
        /// <returns>Attack Min value</returns>
		public static ushort Attack_Min { get {return 0; } }
        /// <summary>
        /// Attack Default
        /// </summary>
        /// <returns>Attack Default value</returns>
		public static ushort Attack_Default { get {return 10; } }
        /// <summary>
        /// Attack Increment
        /// </summary>
        /// <returns>Attack Increment value</returns>
		public static ushort Attack_Increment { get {return 1; } }
        /// <summary>
        /// Attack Precision
        /// </summary>
        /// <returns>Attack Precision value</returns>
		public static byte Attack_Precision { get {return 1; } }
        /// <summary>
        /// Attack Read Only
        /// </summary>
        /// <returns>Attack Read Only value</returns>
		public static bool Attack_ReadOnly { get {return false; } }
        /// <summary>
        /// Attack Array
        /// </summary>
        /// <returns>Attack Array value</returns>
		public static UInt32 Attack_ArrayCount { get {return 0; } }
        /// <summary>
        /// Attack Description
        /// </summary>
        /// <returns>Attack Description value</returns>
		public static String Attack_Description { get {return "Attack will set the speed that the audio processing will happen."; } }
        /// <summary>
        /// Attack Property ID
        /// </summary>
        /// <returns>Attack Property ID</returns>
		public static UInt32 Attack_PropertyID { get {return 65888; } }
        #endregion Attack

        #region Attributes: DelayEnable
        /// <summary>
        /// DelayEnable Max
        /// </summary>
        /// <returns>DelayEnable Max value</returns>
		public static byte DelayEnable_Max { get {return 2; } }
        /// <summary>
        /// DelayEnable Min
        /// </summary>
        /// <returns>DelayEnable Min value</returns>
		public static byte DelayEnable_Min { get {return 0; } }
        /// <summary>
        /// DelayEnable Default
        /// </summary>
        /// <returns>DelayEnable Default value</returns>
		public static byte DelayEnable_Default { get {return 0; } }
        /// <summary>
        /// DelayEnable Increment
        /// </summary>
        /// <returns>DelayEnable Increment value</returns>
		public static byte DelayEnable_Increment { get {return 1; } }
        /// <summary>
        /// DelayEnable Precision
        /// </summary>
        /// <returns>DelayEnable Precision value</returns>
		public static byte DelayEnable_Precision { get {return 1; } }
        /// <summary>
        /// DelayEnable Read Only
        /// </summary>
        /// <returns>DelayEnable Read Only value</returns>
		public static bool DelayEnable_ReadOnly { get {return false; } }
        /// <summary>
        /// DelayEnable Array
        /// </summary>
        /// <returns>DelayEnable Array value</returns>
		public static UInt32 DelayEnable_ArrayCount { get {return 0; } }
        /// <summary>
        /// DelayEnable Description
        /// </summary>
        /// <returns>DelayEnable Description value</returns>
		public static String DelayEnable_Description { get {return "DelayEnable will turn on/off the delay. 0 = off, 1 = on, 2 = toggle (used in commands only)."; } }
        /// <summary>
        /// DelayEnable Property ID
        /// </summary>
        /// <returns>DelayEnable Property ID</returns>
		public static UInt32 DelayEnable_PropertyID { get {return 65916; } }
        #endregion DelayEnable
        #endregion   Definition Getter
        
        #region Public Methods
        
	    #region Method: SetDefaultValues()
        /// <summary>
        /// Sets default values to all variables
        /// </summary>
        /// <remarks>
		/// CompressorRatio BYTE Default value of 1
        /// </remarks>
		/// <remarks>
		/// Release UINT16 Default value of 500
        /// </remarks>
		/// <remarks>
		/// DelayTime DOUBLE Default value of 0.0
        /// </remarks>
		/// <remarks>
		/// ID UINT Default value of 0
        /// </remarks>
		/// <remarks>
		/// CompressorGroup BYTE Default value of 0
        /// </remarks>
		/// <remarks>
		/// Enable BOOL Default value of 0
        /// </remarks>
		/// <remarks>
		/// Gain DOUBLE Default value of 0.0
        /// </remarks>
		/// <remarks>
		/// Threshold DOUBLE Default value of 0.0
        /// </remarks>
		/// <remarks>
		/// GateRatio BYTE Default value of 1
        /// </remarks>
		/// <remarks>
		/// Attack UINT16 Default value of 10
        /// </remarks>
		/// <remarks>
		/// DelayEnable BOOL Default value of 0
        /// </remarks>
        public virtual void SetDefaultValues()
        {
        	/// CompressorRatio ( BYTE )
        	CompressorRatio = 1;
        	/// Release ( UINT16 )
        	Release = 500;
        	/// DelayTime ( DOUBLE )
        	DelayTime = 0.0M;
        	/// ID ( UINT )
        	ID = 0;
        	/// CompressorGroup ( BYTE )
        	CompressorGroup = 0;
        	/// Enable ( BOOL )
        	Enable = 0;
        	/// Gain ( DOUBLE )
        	Gain = 0.0M;
        	/// Threshold ( DOUBLE )
        	Threshold = 0.0M;
        	/// GateRatio ( BYTE )
        	GateRatio = 1;
        	/// Attack ( UINT16 )
        	Attack = 10;
        	/// DelayEnable ( BOOL )
        	DelayEnable = 0;
        /// LocationID (  CLocationID  )<br />
            LocationID.SetDefaultValues();

        }
        #endregion Method: SetDefaultValues()

	    #region Method: SetValues( CCompressor compressor)
        /// <summary>
        /// Sets values from another object to this one
        /// </summary>
        /// <param name='compressor'>
        /// Compressors of the system
		///
        /// </param>
        /// <remarks>
        /// SetValues takes all of the values from the supplied object and sets the values in this object
        /// Derivation : data >> data
        /// </remarks>
        /// <returns>void</returns>
        public void SetValues(CCompressor compressor )
        {
        	// Copies through the setters, so each field raises PropertyChanged and is clamped and
        	// checked again. A null compressor throws NullReferenceException at this first read.
        	CompressorRatio = compressor.CompressorRatio;
        	Release = compressor.Release;
        	DelayTime = compressor.DelayTime;
        	ID = compressor.ID;
        	CompressorGroup = compressor.CompressorGroup;
        	// The source Enable is 0 or 1 when it was written through a setter, so it is copied as
        	// is rather than toggled.
        	Enable = compressor.Enable;
        	Gain = compressor.Gain;
        	Threshold = compressor.Threshold;
        	GateRatio = compressor.GateRatio;
        	Attack = compressor.Attack;
        	DelayEnable = compressor.DelayEnable;
        /// LocationID (  CLocationID  )<br />
            LocationID = new CLocationID(compressor.LocationID);

        }
        #endregion Method: SetValues( CCompressor compressor)

	    #region Method: Equals( System.Object other)
        /// <summary>
        /// Compares this object with the supplied object
        /// </summary>
        /// <param name='other'>
        /// Standard System Object description
        /// </param>
        /// <returns>
        /// True:Equal, False:Not Equal
        /// </returns>
        #region Documentation 
        /// <summary>
		///
		/// | Variable | Type | Descriptoin |<br />
		/// |:--------:|:----:|:-----------:|<br />
		/// | compressorratio | uint8_t | CompressorRatio will set the compression ratio.<br />@param compressorratio in range of between 1 and 20<br />@param compressorratio in increments of 1.0<br />@param compressorratio Array size is 0 |
		/// | release | uint16_t | Release will set the time before the audio processing stops.<br />@param release in range of between 100 and 2000<br />@param release in increments of 1.0<br />@param release Array size is 0 |
		/// | attack | uint16_t | Attack will set the speed that the audio processing will happen.<br />@param attack in range of between 0 and 100<br />@param attack in increments of 1.0<br />@param attack Array size is 0 |
		/// | gateratio | uint8_t | GateRatio will set the gating ratio.<br />@param gateratio in range of between 1 and 20<br />@param gateratio in increments of 1.0<br />@param gateratio Array size is 0 |
		/// | delaytime | float | DelayTime will set the amount of time in ms to delay the audio stream.<br />@param delaytime in range of between 0.0 and 20.0<br />@param delaytime in increments of 0.5<br />@param delaytime Array size is 0 |
		/// | id | uint32_t | ID is a value that will uniquely identify an object.<br />@param id in range of between 0 and 4294967000<br />@param id in increments of 1.0<br />@param id Array size is 0 |
		/// | compressorgroup | uint8_t | CompressorGroup will select in which group the compressor belongs<br />@param compressorgroup in range of between 0 and 4<br />@param compressorgroup in increments of 1.0<br />@param compressorgroup Array size is 0 |
		/// | delayenable | bool | DelayEnable will turn on/off the delay. 0 = off, 1 = on, 2 = toggle (used in commands only).<br />@param delayenable in range of between 0 and 2<br />@param delayenable in increments of 1.0<br />@param delayenable Array size is 0 |
		/// | enable | bool | CompressorEnable will turn on or off the compressor.<br />@param enable in range of between 0 and 2<br />@param enable in increments of 1.0<br />@param enable Array size is 0 |
		/// | gain | float | Gain will control the volume level of the audio within the object.<br />@param gain in range of between 0.0 and 20.0<br />@param gain in increments of 0.5<br />@param gain Array size is 0 |
		/// | threshold | float | Threshold will set the level at which the object will start processing the audio.<br />@param threshold in range of between -60.0 and 20.0<br />@param threshold in increments of 1.0<br />@param threshold Array size is 0 |
		///
        /// </summary>
        #endregion Documentation
        public override bool Equals(System.Object other)
        {
        	// A null or other-typed object gives false. Compares the stored fields and the
        	// LocationID. Decimals compare by value, so 2.5M equals 2.50M.
        	return (
        		(other is CCompressor) &&
        		(_Compressor.CompressorRatio == ((CCompressor)other)._Compressor.CompressorRatio ) &&
        		(_Compressor.Release == ((CCompressor)other)._Compressor.Release ) &&
        		(_Compressor.DelayTime == ((CCompressor)other)._Compressor.DelayTime ) &&
        		(_Compressor.ID == ((CCompressor)other)._Compressor.ID ) &&
        		(_Compressor.CompressorGroup == ((CCompressor)other)._Compressor.CompressorGroup ) &&
        		(_Compressor.Enable == ((CCompressor)other)._Compressor.Enable ) &&
        		(_Compressor.Gain == ((CCompressor)other)._Compressor.Gain ) &&
        		(_Compressor.Threshold == ((CCompressor)other)._Compressor.Threshold ) &&
        		(_Compressor.GateRatio == ((CCompressor)other)._Compressor.GateRatio ) &&
        		(_Compressor.Attack == ((CCompressor)other)._Compressor.Attack ) &&
        		(_Compressor.DelayEnable == ((CCompressor)other)._Compressor.DelayEnable ) &&
        		(_LocationID.Equals(((CCompressor)other)._LocationID)) &&
        	 true );
        }
        #endregion Method: Equals( System.Object other)

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
	    #region Method: IsValid()
        /// <summary>
        /// Checks to see if values have been set up
        /// </summary>
        /// <returns>
        /// true: At least one variable in this object holds a valid value
        /// false: No variable holds a valid value
        /// </returns>
        public virtual bool IsValid()
        {
        	// The checks are joined with OR, so one field in range is enough for true. This does
        	// not test that every field is valid.
        	return
			(
				IsValidCompressorRatio(_Compressor.CompressorRatio ) ||
				IsValidRelease(_Compressor.Release ) ||
				IsValidDelayTime(_Compressor.DelayTime ) ||
				IsValidID(_Compressor.ID ) ||
				IsValidCompressorGroup(_Compressor.CompressorGroup ) ||
				IsValidEnable(_Compressor.Enable ) ||
				IsValidGain(_Compressor.Gain ) ||
				IsValidThreshold(_Compressor.Threshold ) ||
				IsValidGateRatio(_Compressor.GateRatio ) ||
				IsValidAttack(_Compressor.Attack ) ||
				IsValidDelayEnable(_Compressor.DelayEnable ) ||
			false);
        }
        #endregion Method: IsValid()

	    #region Method: GetPayloadData( out C1Packet.SPayload payload)
        /// <summary>
        /// Gets the data of this object to place it into the payload
        /// </summary>
        /// <param name='payload'>
        /// Generic Packet containing the data - used for all messages delivered
        /// </param>
        /// <remarks>
        /// The payload is initialized here and its length is calculated after the data has been written
        /// </remarks>
        /// <returns>
        /// true: SPayload value filled with data
        /// false: SPayload value not filled.
        /// </returns>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
        	bool _result = true;

        	// Initialized before the try, so the out parameter is assigned even when an exception
        	// makes the method return false. Type 21 is the value SetPayloadData checks for.
        	C1Packet.InitPayload(out payload,(ushort)Constants.EPayloadType.Compressor,3);

        	try
        	{
	            C1Packet.SPayload _locationidPayload;
	            // The location payload is built first because its length decides the size of the
	            // buffer below.
	            _LocationID.GetPayloadData(out _locationidPayload);
	            // Allocate the SPayload object for this object to send out
	            uint _offset = 0;
	            // The fixed part is 61 bytes: CompressorRatio 1, Release 2, DelayTime 16, ID 4,
	            // CompressorGroup 1, Enable 1, Gain 16, Threshold 16, GateRatio 1, Attack 2 and
	            // DelayEnable 1. The location payload starts at byte 61. Changing the width of any
	            // slot here means changing this total and the matching offsets in SetPayloadData.
	            uint _size = 61+_locationidPayload.Header.PayloadLength;
	            payload.Payload = new byte[_size];

	            payload.Payload[_offset++] = _Compressor.CompressorRatio;
	            // BitConverter writes in the host's byte order (BitConverter.IsLittleEndian). A
	            // reader on a machine with the other byte order would see different numbers.
	            BitConverter.GetBytes(_Compressor.Release).CopyTo(payload.Payload,_offset);
	            _offset+=2;
	            // The decimal is narrowed to a 4-byte float. Values on the 0.5 step, such as 7.5,
	            // are exact in float, so they come back unchanged through SetPayloadData.
	            BitConverter.GetBytes((float)_Compressor.DelayTime).CopyTo(payload.Payload,_offset);
	            // Each real-number slot is 16 bytes wide, but the float fills only its first 4.
	            // The other 12 bytes stay zero from the array allocation. SetPayloadData skips the
	            // same 16 bytes, so the two methods must change together. The resulting offsets
	            // are DelayTime at 3, ID at 19, CompressorGroup at 23 and Enable at 24.
	            _offset+=8+8;
	            BitConverter.GetBytes(_Compressor.ID).CopyTo(payload.Payload,_offset);
	            _offset+=4;
	            payload.Payload[_offset++] = _Compressor.CompressorGroup;
	            payload.Payload[_offset++] = _Compressor.Enable;
	            BitConverter.GetBytes((float)_Compressor.Gain).CopyTo(payload.Payload,_offset);
	            // Gain takes bytes 25 to 40, with its float written at 25.
	            _offset+=8+8;
	            BitConverter.GetBytes((float)_Compressor.Threshold).CopyTo(payload.Payload,_offset);
	            // Threshold takes bytes 41 to 56. GateRatio follows at 57, Attack at 58 and 59,
	            // and DelayEnable at 60.
	            _offset+=8+8;
	            payload.Payload[_offset++] = _Compressor.GateRatio;
	            BitConverter.GetBytes(_Compressor.Attack).CopyTo(payload.Payload,_offset);
	            _offset+=2;
	            payload.Payload[_offset++] = _Compressor.DelayEnable;
	            // The location bytes must fit in the PayloadLength reserved for them. If they are
	            // longer, CopyTo throws past the end of the buffer and the method returns false.
	            C1Packet.PayloadToByteArray(_locationidPayload).CopyTo(payload.Payload, _offset);
	            _offset+= _locationidPayload.Header.PayloadLength;

	            // Do not forget to add this to update the length
	            C1Packet.CalculatePayloadLength(ref payload);
        	}
        	catch
        	{
        		// Any exception while building lands here. The payload may then be only partly
        		// filled.
        		_result = false;
        	}

            return _result;
        }
        #endregion Method: GetPayloadData( out C1Packet.SPayload payload)

	    #region Method: SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
        /// <summary>
        /// Sets the data of this object from the incoming payload
        /// </summary>
        /// <param name='payload'>
        /// Generic Payload data - used for all messages delivered
        /// </param>
        /// <param name='isCopy'>
        /// False: Include everything in the payload
        /// True: do not include identifying information in the payload
        /// </param>
        /// <param name='sendNotifications'>
        /// False: do not send property changed notifications
        /// True: send property changed notifications
        /// </param>
        /// <remarks>
        /// The payload must be of the compressor payload type
        /// </remarks>
        /// <returns>
        /// true: SPayload value filled with data
        /// false: SPayload value not filled.
        /// </returns>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
        {
        	bool _result = true;

        	// Any other payload type returns false without touching a field.
        	if(payload.Header.PayloadType == (ushort)Constants.EPayloadType.Compressor)
        	{
	        	try
	        	{
	        		
	        		// With notifications off, the setters below raise no PropertyChanged. A single
	        		// "Compressor" notification is raised at the end instead.
	        		if(!sendNotifications)	_SendNotification = false;
	                uint _offset = 0;
	                // Every field is written through its property setter, so incoming values are
	                // clamped and checked like any other write. A ratio byte of 0 becomes 1. A
	                // DelayTime of 7.3 is in range but off the 0.5 step, so it is dropped and the
	                // old value stays.
	                CompressorRatio = payload.Payload[_offset++];
	                Release = BitConverter.ToUInt16(payload.Payload, (int)_offset);
	                _offset+=2;
	                // Reads the float from the first 4 bytes of the 16-byte slot and skips the
	                // rest, mirroring GetPayloadData.
	                DelayTime = (decimal)BitConverter.ToSingle(payload.Payload, (int)_offset);
	                _offset+=8+8;
	                // With isCopy the ID is kept. The offset still moves past its 4 bytes so the
	                // later fields stay aligned.
	                if(!isCopy)
	                {
		                ID = BitConverter.ToUInt32(payload.Payload, (int)_offset);
	                }
	                _offset+=4;
	                CompressorGroup =  payload.Payload[_offset++];
	                // A value of 2 here toggles the current Enable state rather than storing 2.
	                // Any value above 2 is ignored.
	                Enable = payload.Payload[_offset++];
	                Gain = (decimal)BitConverter.ToSingle(payload.Payload, (int)_offset);
	                _offset+=8+8;
	                Threshold = (decimal)BitConverter.ToSingle(payload.Payload, (int)_offset);
	                _offset+=8+8;
	                GateRatio =  payload.Payload[_offset++];
	                Attack = BitConverter.ToUInt16(payload.Payload, (int)_offset);
	                _offset+=2;
	                // As with Enable, 2 toggles the current DelayEnable state.
	                DelayEnable = payload.Payload[_offset++];
		            // The location payload is parsed even for a copy. Only applying it is skipped,
		            // so a copy keeps this object's own location.
		            C1Packet.SPayload _locationRxPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref _offset);
		            if(!isCopy)
		            {
		            	// Passes on the same isCopy and sendNotifications flags.
		            	LocationID.SetPayloadData(_locationRxPayload,isCopy,sendNotifications);
		            }

			        if(!sendNotifications )
					{
						// Restored before raising the summary notification, because
						// OnPropertyChanged stays silent while the flag is false.
						_SendNotification = true;
						OnPropertyChanged("Compressor");
					}
	            }
	        	catch
	        	{
	        		// An exception, for instance from a payload shorter than 61 bytes, returns
	        		// false. Fields read before the failure keep their new values.
	        		if(!sendNotifications)	_SendNotification = true;
	        		_result = false;
	        	}
	        }
	        else
	        {
	        	_result = false;
	        }
            return _result;
        }
        #endregion Method: SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)

        #region Method: SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        /// <summary>
        /// Sets the location id node list.
        /// </summary>
        /// <param name='nodes'>
        /// The list of nodes to be placed in the location id
        /// </param>
        /// <param name='addNode'>
        /// False: the location id is left unchanged
        /// True: Node specifying this object is placed as the last element in the node list prior to setting location id
        /// </param>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
        	// With addNode false the method does nothing at all; the given nodes are not used.
        	if(addNode)
        	{
	        	// Add this node to the list of nodes
	        	CIDNode newnode = new CIDNode();
	        	// The node takes the ID at the moment of the call. Set ID before calling, because
	        	// a later ID change does not reach this node.
	        	newnode.ObjectID = this.ID;
	        	newnode.Type = (ushort)Constants.EObjects.Compressor;

	        	// nodes must not be null, or nodes.Length throws. The caller's array is copied
	        	// into a new one that is one element longer; the caller's array itself is left
	        	// unchanged.
	        	CIDNode[] newnodelist = new CIDNode[nodes.Length+1];

	        	for (int i = 0; i < nodes.Length; i++ )
	        	{
	        		newnodelist[i] = nodes[i];
	        	}

	        	// This compressor's node always goes last, after the parent path.
	        	newnodelist[newnodelist.Length-1] = newnode;

		        LocationID.VersionNumber = 1;
		        // Count is a byte. In the default unchecked context, a list of 256 nodes would be
		        // stored as 0.
		        LocationID.Count = (byte)newnodelist.Length;
		        LocationID.IDNode = newnodelist;

                // Set the total size from the location payload length
		        C1Packet.SPayload _LocationPayload;
		        // Must come after Count and IDNode are set, because the total size is taken from
		        // the payload built from them.
		        LocationID.GetPayloadData(out _LocationPayload);
                LocationID.TotalSize = _LocationPayload.Header.PayloadLength;
        	}
        }
        #endregion Method: SetLocationNodes(CIDNode[] nodes, bool addNode = true)

	    #region Method: GetLocalObject(CLocationID locationid)
        /// <summary>
        /// Gets a local object based on a location id.
        /// </summary>
        /// <param name='locationid'>
        /// Location ID, a list of nodes to specify objects to retrieve, an empty list will automatically retrieve this object
        /// </param>
        /// <returns>
        /// null: Unsuccessful at getting proper object
        /// Pointer to the object specified by the location id.
        /// </returns>
        public virtual object GetLocalObject(CLocationID locationid)
        {
        	object _result = null;

        	CLocationID _locationid = LocationID;
        	// This object's location must be a prefix of the requested one: each of its own nodes
        	// must match the node at the same position in locationid. If this object's own path is
        	// longer, null is returned. An own path of zero nodes matches any request.
        	if(_locationid.Count <= locationid.Count)
        	{
        		bool _same = true;
				for(ushort _index = 0; _index < _locationid.Count; _index++)
				{
					if(!_locationid.IDNode[_index].Equals( locationid.IDNode[_index]))
					{
						_same = false;
						break;
					}
				}
				if(_same)
				{
					// A longer request addresses something below this object. The base class has
					// no children, so GetLocalObjectFromChild returns null unless a derived class
					// overrides it.
					if(locationid.Count > _locationid.Count)
					{
						_result = GetLocalObjectFromChild(locationid);
					}
					else
					{
						// Equal length with every node matching means this compressor itself.
						_result = this;
					}
				}
        	}
        	return _result;
        }
        #endregion Method: GetLocalObject(CLocationID locationid)

	    #region Method: SetLocalObject(CLocationID locationid, object obj)
        /// <summary>
        /// Sets a local objects values: notice that the values are copied into the the local object.
        /// </summary>
        /// <param name='locationid'>
        /// Location ID, a list of nodes to specify objects to set, an empty list will automatically set this object
        /// </param>
        /// <param name='obj'>
        /// Object that must be of the type of the object being set
        /// </param>
        /// <remarks>
        /// Be careful to make sure that the object fits into the type of object to be set, wrong types will do nothing
		/// The object a relative CC... so cast is in that direction.  Variables are not copied.  Check header for valid COPY types
        /// </remarks>
        /// <returns>
        /// False: Improper type or incorrect object was specified in location id (no location id to set)
        /// True: successfully set the values of the local object
        /// </returns>
        public virtual bool SetLocalObject(CLocationID locationid, object obj)
        {
        	bool _result = false;
		    CLocationID _locationid = LocationID;
        	// Same prefix rule as GetLocalObject.
        	if(_locationid.Count <= locationid.Count)
        	{
        		bool _same = true;
				for(ushort _index = 0; _index < _locationid.Count; _index++)
				{
					if(!_locationid.IDNode[_index].Equals(locationid.IDNode[_index]))
					{
						_same = false;
						break;
					}
				}
				if(_same)
				{
					if(locationid.Count > _locationid.Count)
					{
						_result = SetLocalObjectToChild(locationid, obj);
					}
					else
					{
						// Only a CCompressor is accepted. Any other object returns false and
						// changes nothing. The values are copied in; obj itself is not kept.
						if(obj is CCompressor)
						{
							// SetValues also replaces this object's LocationID with a new one
							// built from obj's LocationID.
							SetValues((CCompressor)obj );
							_result = true;
						}
					}
				}
			}
			return _result;
        }
        #endregion Method: SetLocalObject(CLocationID locationid, object obj)

	    #region Method: GetValue(CLocationID locationid, UInt32 propertyid)
        /// <summary>
        /// Gets the value based on the Property Identification Number.
        /// </summary>
        /// <param name='locationid'>
        /// Location ID, a list of nodes to specify objects to retrieve, an empty list will automatically retrieve this object
		///
        /// </param>
        /// <param name='propertyid'>
        /// Property ID : ID that specifies the property of the object
        /// </param>
        /// <returns>
        /// Allocated variable containing the value of the property specified
        /// </returns>
        #region Documentation 
        /// <summary>
		///
		/// | Property | Property ID |<br />
		/// |:--------:|:-----------:|<br />
		/// |  CompressorRatio  |  33  |<br />
        /// |  Release  |  34  |<br />
		/// |  DelayTime  |  35  |<br />
		/// |  ID  |  154  |<br />
		/// |  CompressorGroup  |  187  |<br />
		/// |  Enable  |  65571  |<br />
		/// |  Gain  |  65572  |<br />
		/// |  Threshold  |  65573  |<br />
		/// |  GateRatio  |  65574  |<br />
		/// |  Attack  |  65888  |<br />
		/// |  DelayEnable  |  65916  |<br />
		/// </summary>
        #endregion Documentation
        public virtual object GetValue(CLocationID locationid, UInt32 propertyid)
        {
        	object _result = null;

        	// The location only decides whether this object is addressed. The values below are
        	// read from this instance.
        	object _theobject = GetLocalObject(locationid);
        	if( _theobject != null )
        	{
		    	if(_theobject is CCompressor)
		    	{
			    	// An unknown property ID falls through and returns null, the same result as a
			    	// location that does not match.
			    	switch (propertyid)
			    	{
				    	case 33:
							// Values come back boxed in their declared types: byte, ushort,
							// decimal or uint. A caller must unbox with the exact type; an (int)
							// cast on the boxed CompressorRatio throws InvalidCastException.
							_result = CompressorRatio;
				    		break;
				    	case 34:
							_result = Release;
				    		break;
				    	case 35:
							_result = DelayTime;
				    		break;
				    	case 154:
							_result = ID;
				    		break;
				    	case 187:
							_result = CompressorGroup;
				    		break;
				    	case 65571:
							_result = Enable;
				    		break;
				    	case 65572:
							_result = Gain;
				    		break;
				    	case 65573:
							_result = Threshold;
				    		break;
				    	case 65574:
							_result = GateRatio;
				    		break;
				    	case 65888:
							_result = Attack;
				    		break;
				    	case 65916:
							_result = DelayEnable;
				    		break;
				    	default:
				    		break;
			    	}
		    	}
		    	else
		    	{
		    		return _result;
		    	}
		    }
        	return _result;
        }
        #endregion Method: GetValue(CLocationID locationid, UInt32 propertyid)

	    #region Method: SetValue(CLocationID locationid, UInt32 propertyid)
        /// <summary>
        /// Set the value based on the Property Identification Number.
        /// </summary>
        /// <param name='locationid'>
        /// Location ID, a list of nodes to specify objects to retrieve, an empty list will automatically retrieve this object
		///
        /// </param>
        /// <param name='propertyid'>
        /// Property ID : ID that specifies the property of the object
        /// </param>
        /// <param name='value'>
        /// Value to set the property to
        /// </param>
        /// <returns>
        /// true: the object was found and the property id was handled
        /// false: no compressor object was found for the location id
        /// </returns>
        #region Documentation 
        /// <summary>
		///
		/// | Property | Property ID |<br />
		/// |:--------:|:-----------:|<br />
		/// |  CompressorRatio  |  33  |<br />
        /// |  Release  |  34  |<br />
		/// |  DelayTime  |  35  |<br />
		/// |  ID  |  154  |<br />
		/// |  CompressorGroup  |  187  |<br />
		/// |  Enable  |  65571  |<br />
		/// |  Gain  |  65572  |<br />
		/// |  Threshold  |  65573  |<br />
		/// |  GateRatio  |  65574  |<br />
		/// |  Attack  |  65888  |<br />
		/// |  DelayEnable  |  65916  |<br />
		/// </summary>
        #endregion Documentation
        public virtual bool SetValue(CLocationID locationid, UInt32 propertyid, object value)
        {
        	bool _result = false;

        	object _theobject = GetLocalObject(locationid);
        	if( _theobject != null )
        	{
		    	if(_theobject is CCompressor)
		    	{
			    	// Convert throws on values that do not fit the target type, for example
			    	// OverflowException for 300 on a byte property, and nothing here catches it. A
			    	// null value converts to 0, which the ratio setters then clamp to 1.
			    	switch (propertyid)
			    	{
				    	case 33:
				    		CompressorRatio = Convert.ToByte(value);
							break;
				    	case 34:
				    		Release = Convert.ToUInt16(value);
							break;
				    	case 35:
				    		DelayTime = Convert.ToDecimal(value);
							break;
				    	case 154:
				    		ID = Convert.ToUInt32(value);
							break;
				    	case 187:
				    		CompressorGroup = Convert.ToByte(value);
							break;
				    	case 65571:
				    		// A value of 2 toggles Enable rather than storing 2.
				    		Enable = Convert.ToByte(value);
							break;
				    	case 65572:
				    		Gain = Convert.ToDecimal(value);
							break;
				    	case 65573:
				    		Threshold = Convert.ToDecimal(value);
							break;
				    	case 65574:
				    		GateRatio = Convert.ToByte(value);
							break;
				    	case 65888:
				    		Attack = Convert.ToUInt16(value);
							break;
				    	case 65916:
				    		DelayEnable = Convert.ToByte(value);
							break;
				    	default:
				    		break;
			    	}
			    	// True means the location matched. It does not mean the property ID was known
			    	// or the value stored: an unknown ID, or a value the setter drops, still
			    	// returns true.
			    	_result = true;
		    	}
		    	else
		    	{
		    		return _result;
		    	}
		    }
        	return _result;
        }
        #endregion Method: SetValue(CLocationID locationid, UInt32 propertyid)
        #endregion Public Methods

        #region Data Validation
        
	    #region Method: IsValidCompressorRatio(byte compressorratio)
        /// <summary>
        /// Checks to see if a value is valid
        /// </summary>
        /// <param name='compressorratio'>
        /// CompressorRatio will set the compression ratio.
        /// </param>
        /// <remarks>
        /// Range is between 1 and 20
        /// Increments of 1
        /// Array size is 0
        /// </remarks>
        /// <returns>
        /// true: value falls into the range and is valid
        /// false: value is outside the valid range
        /// </returns>
        protected bool IsValidCompressorRatio(byte compressorratio)
        {
            bool _result = true;
            // (value - 1) % 1 is 0 for every whole number, so for this byte property only the
            // range test can fail.
            if((compressorratio < 1) || (Convert.ToByte(compressorratio) > 20))
            {
                _result = false;            
            }
            else if(((Convert.ToByte(compressorratio) - 1) % 1 != 0) && (Convert.ToByte(compressorratio) != 20))
            {
                _result = false;
            }
            return _result;
        }
        #endregion Method: IsValidCompressorRatio(byte compressorratio)

	    #region Method: IsValidRelease(ushort release)
        /// <summary>
        /// Checks to see if a value is valid
        /// </summary>
        /// <param name='release'>
        /// Release will set the time before the audio processing stops.
        /// </param>
        /// <remarks>
        /// Range is between 100 and 2000
        /// Increments of 1
        /// Array size is 0
        /// </remarks>
        /// <returns>
        /// true: value falls into the range and is valid
        /// false: value is outside the valid range
        /// </returns>
        protected bool IsValidRelease(ushort release)
        {
            bool _result = true;
            // As with the ratio, the step of 1 never rejects a whole number, so only the range 100
            // to 2000 matters.
            if((release < 100) || (Convert.ToUInt16(release) > 2000))
            {
                _result = false;            
            }
            else if(((Convert.ToUInt16(release) - 100) % 1 != 0) && (Convert.ToUInt16(release) != 2000))
            {
                _result = false;
            }
            return _result;
        }
        #endregion Method: IsValidRelease(ushort release)

	    #region Method: IsValidDelayTime(decimal delaytime)
        /// <summary>
        /// Checks to see if a value is valid
        /// </summary>
        /// <param name='delaytime'>
        /// DelayTime will set the amount of time in ms to delay the audio stream.
        /// </param>
        /// <remarks>
        /// Range is between 0.0 and 20.0
        /// Increments of 0.5
        /// Array size is 0
        /// </remarks>
        /// <returns>
        /// true: value falls into the range and is valid
        /// false: value is outside the valid range
        /// </returns>
        protected bool IsValidDelayTime(decimal delaytime)
        {
            bool _result = true;
            // Values are scaled by 1000 and rounded to whole numbers, which turns the 0.5 step
            // into a test for multiples of 500. For example, 7.5 gives 7500 and passes, while 7.3
            // gives 7300, leaves 300 and fails. 20.0 is accepted explicitly as the upper limit.
            if((Convert.ToInt64(delaytime * 1000) < Convert.ToInt64(0.0M * 1000)) ||
            	 (Convert.ToInt64(delaytime * 1000) > Convert.ToInt64(20.0M * 1000)))
            {
                _result = false;            
            }
            else if((Convert.ToInt64(delaytime * 1000) % Convert.ToInt64(0.5M * 1000) != 0) &&
            	 (Convert.ToDecimal(delaytime) != Convert.ToDecimal(20.0M)))
            {
                _result = false;
            }
            return _result;
        }
        #endregion Method: IsValidDelayTime(decimal delaytime)

	    #region Method: IsValidID(uint id)
        /// <summary>
        /// Checks to see if a value is valid
        /// </summary>
        /// <param name='id'>
        /// ID is a value that will uniquely identify an object.
        /// </param>
        /// <remarks>
        /// Range is between 0 and 4294967000
        /// Increments of 1
        /// Array size is 0
        /// </remarks>
        /// <returns>
        /// true: value falls into the range and is valid
        /// false: value is outside the valid range
        /// </returns>
        protected bool IsValidID(uint id)
        {
            bool _result = true;
            if((id < 0) || (Convert.ToUInt32(id) > 4294967000))
            {
                _result = false;            
            }
            else if(((Convert.ToUInt32(id) - 0) % 1 != 0) && (Convert.ToUInt32(id) != 4294967000))
            {
                _result = false;
            }
            return _result;
        }
        #endregion Method: IsValidID(uint id)

	    #region Method: IsValidCompressorGroup(byte compressorgroup)
        /// <summary>
        /// Checks to see if a value is valid
        /// </summary>
        /// <param name='compressorgroup'>
        /// CompressorGroup will select in which group the compressor belongs
        /// </param>
        /// <remarks>
        /// Range is between 0 and 4
        /// Increments of 1.0
        /// Array size is 0
        /// </remarks>
        /// <returns>
        /// true: value falls into the range and is valid
        /// false: value is outside the valid range
        /// </returns>
        protected bool IsValidCompressorGroup(byte compressorgroup)
        {
            bool _result = true;
            if((compressorgroup < 0) || (Convert.ToByte(compressorgroup) > 4))
            {
                _result = false;            
            }
            else if(((Convert.ToByte(compressorgroup) - 0) % 1 != 0) && (Convert.ToByte(compressorgroup) != 4))
            {
                _result = false;
            }
            return _result;
        }
        #endregion Method: IsValidCompressorGroup(byte compressorgroup)

	    #region Method: IsValidEnable(byte enable)
        /// <summary>
        /// Checks to see if a value is valid
        /// </summary>
        /// <param name='enable'>
        /// CompressorEnable will turn on or off the compressor.
        /// </param>
        /// <remarks>
        /// Range is between 0 and 2
        /// Increments of 1.0
        /// Array size is 0
        /// </remarks>
        /// <returns>
        /// true: value falls into the range and is valid
        /// false: value is outside the valid range
        /// </returns>
        protected bool IsValidEnable(byte enable)
        {
            bool _result = true;
            // 0, 1 and 2 are all accepted. 2 is valid here because the setter treats it as a
            // toggle.
            if((enable < 0) || (Convert.ToByte(enable) > 2))
            {
                _result = false;            
            }
            else if(((Convert.ToByte(enable) - 0) % 1 != 0) && (Convert.ToByte(enable) != 2))
            {
                _result = false;
            }
            return _result;
        }
        #endregion Method: IsValidEnable(byte enable)

	    #region Method: IsValidGain(decimal gain)
        /// <summary>
        /// Checks to see if a value is valid
        /// </summary>
        /// <param name='gain'>
        /// Gain will control the volume level of the audio within the object.
        /// </param>
        /// <remarks>
        /// Range is between 0.0 and 20.0
        /// Increments of 0.5
        /// Array size is 0
        /// </remarks>
        /// <returns>
        /// true: value falls into the range and is valid
        /// false: value is outside the valid range
        /// </returns>
        protected bool IsValidGain(decimal gain)
        {
            bool _result = true;
            // Same scaling as IsValidDelayTime: 12.5 gives 12500 and passes, while 12.7 gives
            // 12700 and fails.
            if((Convert.ToInt64(gain * 1000) < Convert.ToInt64(0.0M * 1000)) ||
            	 (Convert.ToInt64(gain * 1000) > Convert.ToInt64(20.0M * 1000)))
            {
                _result = false;            
            }
            else if((Convert.ToInt64(gain * 1000) % Convert.ToInt64(0.5M * 1000) != 0) &&
            	 (Convert.ToDecimal(gain) != Convert.ToDecimal(20.0M)))
            {
                _result = false;
            }
            return _result;
        }
        #endregion Method: IsValidGain(decimal gain)

	    #region Method: IsValidThreshold(decimal threshold)
        /// <summary>
        /// Checks to see if a value is valid
        /// </summary>
        /// <param name='threshold'>
        /// Threshold will set the level at which the object will start processing the audio.
        /// </param>
        /// <remarks>
        /// Range is between -60.0 and 20.0
        /// Increments of 1.0
        /// Array size is 0
        /// </remarks>
        /// <returns>
        /// true: value falls into the range and is valid
        /// false: value is outside the valid range
        /// </returns>
        protected bool IsValidThreshold(decimal threshold)
        {
            bool _result = true;
            if((threshold < -60.0M) || (Convert.ToDecimal(threshold) > 20.0M))
            {
                _result = false;            
            }
            else if((((int)Convert.ToDecimal(threshold) - -60) % 1 != 0) && ((int)Convert.ToDecimal(threshold) != Convert.ToDecimal(20.0M)))
            {
                _result = false;
            }
            return _result;
        }
        #endregion Method: IsValidThreshold(decimal threshold)

	    #region Method: IsValidGateRatio(byte gateratio)
        /// <summary>
        /// Checks to see if a value is valid
        /// </summary>
        /// <param name='gateratio'>
        /// GateRatio will set the gating ratio.
        /// </param>
        /// <remarks>
        /// Range is between 1 and 20
        /// Increments of 1
        /// Array size is 0
        /// </remarks>
        /// <returns>
        /// true: value falls into the range and is valid
        /// false: value is outside the valid range
        /// </returns>
        protected bool IsValidGateRatio(byte gateratio)
        {
            bool _result = true;
            if((gateratio < 1) || (Convert.ToByte(gateratio) > 20))
            {
                _result = false;            
            }
            else if(((Convert.ToByte(gateratio) - 1) % 1 != 0) && (Convert.ToByte(gateratio) != 20))
            {
                _result = false;
            }
            return _result;
        }
        #endregion Method: IsValidGateRatio(byte gateratio)

	    #region Method: IsValidAttack(ushort attack)
        /// <summary>
        /// Checks to see if a value is valid
        /// </summary>
        /// <param name='attack'>
        /// Attack will set the speed that the audio processing will happen.
        /// </param>
        /// <remarks>
        /// Range is between 0 and 100
        /// Increments of 1
        /// Array size is 0
        /// </remarks>
        /// <returns>
        /// true: value falls into the range and is valid
        /// false: value is outside the valid range
        /// </returns>
        protected bool IsValidAttack(ushort attack)
        {
            bool _result = true;
            if((attack < 0) || (Convert.ToUInt16(attack) > 100))
            {
                _result = false;            
            }
            else if(((Convert.ToUInt16(attack) - 0) % 1 != 0) && (Convert.ToUInt16(attack) != 100))
            {
                _result = false;
            }
            return _result;
        }
        #endregion Method: IsValidAttack(ushort attack)

	    #region Method: IsValidDelayEnable(byte delayenable)
        /// <summary>
        /// Checks to see if a value is valid
        /// </summary>
        /// <param name='delayenable'>
        /// DelayEnable will turn on/off the delay. 0 = off, 1 = on, 2 = toggle (used in commands only).
        /// </param>
        /// <remarks>
        /// Range is between 0 and 2
        /// Increments of 1.0
        /// Array size is 0
        /// </remarks>
        /// <returns>
        /// true: value falls into the range and is valid
        /// false: value is outside the valid range
        /// </returns>
        protected bool IsValidDelayEnable(byte delayenable)
        {
            bool _result = true;
            // Accepts 0, 1 and 2, the last being the toggle command.
            if((delayenable < 0) || (Convert.ToByte(delayenable) > 2))
            {
                _result = false;            
            }
            else if(((Convert.ToByte(delayenable) - 0) % 1 != 0) && (Convert.ToByte(delayenable) != 2))
            {
                _result = false;
            }
            return _result;
        }
        #endregion Method: IsValidDelayEnable(byte delayenable)

	    #region Method: LocationIDEquals(CLocationID other)
        /// <summary>
        /// Check to see if a supplied location id is equal to the one in this object
        /// </summary>
        /// <param name='other'>
        /// Location ID :REF<CLocationID>
        /// </param>
        /// <returns>
        /// true: equal
        /// false: not equal
        /// </returns>
        public bool LocationIDEquals(CLocationID other)
        {
        	bool _result = true;
        	// Delegates entirely to CLocationID.Equals on this object's own location.
        	_result = _LocationID.Equals(other);
        	return _result;
        }
        #endregion Method: LocationIDEquals(CLocationID other)

        #endregion Data Validation

        #region Support Functions
	    #region Method: GetLocalObjectFromChild(CLocationID locationid)
        /// <summary>
        /// Use this function to simulate the overriding of this function
	    /// </summary>
	    /// <param name='locationid'>
        /// Location ID to simulate the virtual call to child
	    /// </param>
        /// <returns>
        /// null: no child object was found
        /// </returns>
		protected virtual object GetLocalObjectFromChild(CLocationID locationid)
		{
        	// The base class has no children, so a longer location id never resolves here unless a
        	// derived class overrides this.
        	return null;
        }
		#endregion Method: GetLocalObjectFromChild(CLocationID locationid)

	    #region Method: SetLocalObjectToChild(CLocationID locationid, object obj)
        /// <summary>
        /// Use this function to simulate the overriding of this function
	    /// </summary>
	    /// <param name='locationid'>
        /// Location ID to simulate the virtual call to child
	    /// </param>
	    /// <param name='obj'>
        /// Object to simulate the virtual call to child
	    /// </param>
        /// <returns>
        /// false: no child object was set
        /// </returns>
		protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
		{
        	// Likewise, nothing below this object can be set in the base class, so the result is
        	// false.
        	return false;
	    }
        #endregion Method: SetLocalObjectToChild(CLocationID locationid, object obj)

		#endregion Support Functions

        #region OnPropertyChanged
        /// <summary>
        /// Property Change Notifier
        /// </summary>
        public virtual event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// OnPropertyChanged - used for WPF purposes to notify change of a variable within this object
        /// </summary>
        /// <param name='name'>
        /// Name of the variable that has been changed
        /// </param>
        /// <returns>void</returns>
        protected virtual void OnPropertyChanged(string name)
        {
            // Silent while _SendNotification is false, which SetPayloadData arranges when called
            // with sendNotifications false.
            if ((PropertyChanged != null) && (_SendNotification))
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }
        #endregion OnPropertyChanged

        #region SCompressor Declaration
        /// <summary>
        /// SCompressor Instantiation
        /// </summary>    
        private SCompressor _Compressor;
        #endregion SCompressor Declaration

        #region LocationID Declaration
        /// <summary>
        /// Created together with the field so SetDefaultValues, which the constructor calls, can
        /// reset it. Field initializers run before any constructor body.
        /// </summary>
        CLocationID _LocationID = new CLocationID();
		/// <summary>
		/// Turns off the property change notification
		/// </summary>
		bool _SendNotification = true;
        #endregion LocationID Declaration

/// <summary>
/// Imports a V2 compressor. this() sets the defaults first, then every value goes through the V3
/// setters, so out-of-range V2 values are clamped or dropped as in any other write. The V2 delay
/// settings live in a separate DelayObject and are flattened here into DelayEnable and DelayTime.
/// </summary>
public CCompressor(RmrProtocol_V2.CCompressor obj): this() 
{
Attack = obj.Attack;
CompressorGroup = obj.CompressorGroup;
CompressorRatio = obj.CompressorRatio;
// If the incoming value is 2, it toggles the default 0 set by this(), giving 1.
Enable = obj.Enable; 
Gain = obj.Gain;
GateRatio = obj.GateRatio;
ID = obj.ID;
Release = obj.Release;
Threshold = obj.Threshold;

// Same toggle rule: an incoming 2 turns the default 0 into 1.
DelayEnable = obj.DelayObject.Enable;
DelayTime = obj.DelayObject.DelayTiming;
// Replaces the LocationID set up by this() with a new one built from the V2 location.
LocationID = new CLocationID(obj.LocationID);

}
/// <summary>
/// Imports from the older RmrProtocol compressor. CompressorGroup is not copied and keeps its
/// default of 0. Gain and Threshold pass through Convert.ToDecimal and DelayTime through a cast,
/// and the V3 setters then clamp and check them.
/// </summary>
public CCompressor(RmrProtocol.CCompressor obj): this() 
{
Attack = obj.Attack;
CompressorRatio = obj.CompressorRatio;
Enable = obj.Enable; 
Gain = Convert.ToDecimal(obj.Gain);
GateRatio = obj.GateRatio;
ID = obj.ID;
Release = obj.Release;
Threshold = Convert.ToDecimal(obj.Threshold);

DelayEnable = obj.DelayObject.Enable;
DelayTime = obj.DelayObject.DelayTime;
// Replaces the LocationID set up by this() with a new one built from the legacy location.
LocationID = new CLocationID(obj.LocationID);

}

    }
	#endregion CCompressor::CCompressor

}
#endregion IxteLix
