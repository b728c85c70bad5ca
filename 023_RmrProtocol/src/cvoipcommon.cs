/*
 * Holds one set of VoIP settings in a private struct, plus a location path that places this object
 * in a tree of similar objects: timers, SRTP and DTMF options, 17 codec priorities, voice activity
 * detection, VLAN and QoS values, an ID, two numbers and two logs. Most setters range-check the
 * value before storing it and raising PropertyChanged. Static members publish the same limits,
 * defaults and numeric property IDs for generic callers. GetPayloadData and SetPayloadData turn
 * the settings into a byte payload and back, in one fixed field order. GetValue and SetValue reach
 * a setting by property ID once GetLocalObject has matched a location path.
 */
using System;
using System.ComponentModel;

namespace RmrProtocol
{
/// <summary>
/// Implements IVoipCommon and INotifyPropertyChanged. Subscribers hear about each accepted scalar
/// or string change, but not about changes made through the CodecPriority array or LocationID.
/// </summary>
public class CVoipCommon : IVoipCommon, INotifyPropertyChanged
{
	/// <summary>
	/// Because _VoipCommon is a struct held in a field, assignments such as
	/// _VoipCommon.SipRetransTimer = value change this instance's data in place. The struct itself
	/// is never returned, only its members.
	/// </summary>
	private SVoipCommon _VoipCommon = new SVoipCommon();
	/// <summary>
	/// Each instance starts with its own CLocationID. SetValues replaces it, SetLocationNodes
	/// rewrites it, and GetLocalObject and SetLocalObject compare requests against it.
	/// </summary>
	private CLocationID _LocationID = new CLocationID();
	
	/// <summary>
	/// The array and the four strings get non-null values before SetDefaultValues runs.
	/// SetDefaultValues is virtual, so a derived override runs here, before the derived constructor
	/// body.
	/// </summary>
	public CVoipCommon()
	{
		// Seventeen entries is the size that GetCodecPriority, SetCodecPriority, Equals and the
		// payload code all index up to, and the CodecPriority setter keeps whatever length is
		// here.
		_VoipCommon.CodecPriority = new byte[17];
		_VoipCommon.LocalNumber = String.Empty;
		_VoipCommon.LastNumberDialed = String.Empty;
		_VoipCommon.CallControlLog = String.Empty;
		_VoipCommon.SIPLog = String.Empty;
		SetDefaultValues();
	}
	
	/// <summary>
	/// this() first builds a defaulted instance with its own array and location, then SetValues
	/// overwrites each setting from the source. The two objects therefore share neither the codec
	/// array nor the CLocationID instance.
	/// </summary>
	public CVoipCommon(CVoipCommon voipcommon) : this()
	{
		SetValues(voipcommon);
	}
	
	~CVoipCommon()
	{
	}
	
/// <summary>
/// A value outside 0 to 18000 is dropped without an exception and without a PropertyChanged event,
/// so a caller that needs to know must read the property back. For example, 20000 leaves the old
/// value in place. The validated setters below follow this same pattern.
/// </summary>
public UInt16 SipNoAnswerTimeout
	{
		get { return _VoipCommon.SipNoAnswerTimeout; }
		set
		{
			if (IsValidSipNoAnswerTimeout(value))
			{
				_VoipCommon.SipNoAnswerTimeout = value;
				OnPropertyChanged("SipNoAnswerTimeout");
			}
		}
	}
	
	/// <summary>
	/// IsValidSipRetransTimer accepts every UInt16 because its range is the whole type, so this
	/// setter always stores the value and notifies.
	/// </summary>
	public UInt16 SipRetransTimer
	{
		get { return _VoipCommon.SipRetransTimer; }
		set
		{
			if (IsValidSipRetransTimer(value))
			{
				_VoipCommon.SipRetransTimer = value;
				OnPropertyChanged("SipRetransTimer");
			}
		}
	}
	
	/// <summary>
	/// Accepts 0 through 15; 16 or more is ignored silently.
	/// </summary>
	public byte RTPRTCPLog
	{
		get { return _VoipCommon.RTPRTCPLog; }
		set
		{
			if (IsValidRTPRTCPLog(value))
			{
				_VoipCommon.RTPRTCPLog = value;
				OnPropertyChanged("RTPRTCPLog");
			}
		}
	}
	
	/// <summary>
	/// Accepts 0, 1 or 2 and stores 2 as given, unlike the three toggle properties further down,
	/// which treat 2 as a command.
	/// </summary>
	public byte SipSRTPEnable
	{
		get { return _VoipCommon.SipSRTPEnable; }
		set
		{
			if (IsValidSipSRTPEnable(value))
			{
				_VoipCommon.SipSRTPEnable = value;
				OnPropertyChanged("SipSRTPEnable");
			}
		}
	}
	
	/// <summary>
	/// Same 0 to 2 range and silent rejection as SipSRTPEnable.
	/// </summary>
	public byte SipSRTPCipher
	{
		get { return _VoipCommon.SipSRTPCipher; }
		set
		{
			if (IsValidSipSRTPCipher(value))
			{
				_VoipCommon.SipSRTPCipher = value;
				OnPropertyChanged("SipSRTPCipher");
			}
		}
	}
	
	/// <summary>
	/// 0 to 2, stored as given; 3 or more is ignored.
	/// </summary>
	public byte SipSRTCPEnable
	{
		get { return _VoipCommon.SipSRTCPEnable; }
		set
		{
			if (IsValidSipSRTCPEnable(value))
			{
				_VoipCommon.SipSRTCPEnable = value;
				OnPropertyChanged("SipSRTCPEnable");
			}
		}
	}
	
	/// <summary>
	/// 0 to 2, with 2 stored like any other value.
	/// </summary>
	public byte DTMFRelayEnable
	{
		get { return _VoipCommon.DTMFRelayEnable; }
		set
		{
			if (IsValidDTMFRelayEnable(value))
			{
				_VoipCommon.DTMFRelayEnable = value;
				OnPropertyChanged("DTMFRelayEnable");
			}
		}
	}
	
	/// <summary>
	/// Only 96 through 127 are kept, so the zero a fresh struct holds is outside the range until
	/// SetDefaultValues stores 96.
	/// </summary>
	public byte DTMFPayload
	{
		get { return _VoipCommon.DTMFPayload; }
		set
		{
			if (IsValidDTMFPayload(value))
			{
				_VoipCommon.DTMFPayload = value;
				OnPropertyChanged("DTMFPayload");
			}
		}
	}
	
	/// <summary>
	/// The getter returns the live internal array. Writing CodecPriority[i], as SetDefaultValues,
	/// SetValues and SetPayloadData do, changes the setting directly with no check and no
	/// PropertyChanged event.
	/// </summary>
	public byte[] CodecPriority
	{
		get { return _VoipCommon.CodecPriority; }
		set
		{
			 // Every element is checked before anything is stored, and an
			 // ArgumentOutOfRangeException names the offending index. A null value throws
			 // NullReferenceException at value.Length.
			 int x = 0;
			 for (; x < value.Length; x++)
			 {
				 if (!IsValidCodecPriority(value[x])) 
				 {
					 throw new ArgumentOutOfRangeException(string.Format("value[{0}]", x), "value is out of range");
				 }
			 }
			 // A fresh array of the current length (17) replaces the old one, so the caller's
			 // array is copied, not kept. A shorter value leaves the tail entries zero, a longer
			 // one makes CopyTo throw ArgumentException, and this setter raises no PropertyChanged
			 // event.
			 _VoipCommon.CodecPriority = new byte[_VoipCommon.CodecPriority.Length];
			 value.CopyTo(_VoipCommon.CodecPriority, 0);
		}
	}
	
	/// <summary>
	/// Reads one entry by index. Only 0 to 16 are accepted, matching the 17-entry array, and any
	/// other index throws rather than returning a default.
	/// </summary>
	public byte GetCodecPriority(int index)
	{
		if (index < 0 || index >= 17)
		{
			throw new ArgumentOutOfRangeException("index", "index is out of range");
		}
		
		 return _VoipCommon.CodecPriority[index];
	}
	/// <summary>
	/// Unlike GetCodecPriority, a bad index returns false instead of throwing. For example, index
	/// 17 returns false and changes nothing, while index 3 with 200 stores 200 and returns true. No
	/// PropertyChanged event is raised either way.
	/// </summary>
	public bool SetCodecPriority(int index, byte codecpriority)
	{
		bool flag = false;
		if (index >= 0 && index < 17)
		{
			if (IsValidCodecPriority(codecpriority))
			{
				_VoipCommon.CodecPriority[index] = codecpriority;
				flag = true;
			}
		}
		return flag;
	}
	
	/// <summary>
	/// Kept only when IsValidVADThreshold sees a multiple of 0.5 between -20 and 10. For example,
	/// 2.5 is stored and 2.3 is ignored.
	/// </summary>
	public float VADThreshold
	{
		get { return _VoipCommon.VADThreshold; }
		set
		{
			if (IsValidVADThreshold(value))
			{
				_VoipCommon.VADThreshold = value;
				OnPropertyChanged("VADThreshold");
			}
		}
	}
	
	/// <summary>
	/// 0 to 2; 3 or more leaves the old value.
	/// </summary>
	public byte VADNoiseMatching
	{
		get { return _VoipCommon.VADNoiseMatching; }
		set
		{
			if (IsValidVADNoiseMatching(value))
			{
				_VoipCommon.VADNoiseMatching = value;
				OnPropertyChanged("VADNoiseMatching");
			}
		}
	}
	
	/// <summary>
	/// IsValidSipSessionTimer accepts the full UInt16 range, so every value is stored and
	/// announced.
	/// </summary>
	public UInt16 SipSessionTimer
	{
		get { return _VoipCommon.SipSessionTimer; }
		set
		{
			if (IsValidSipSessionTimer(value))
			{
				_VoipCommon.SipSessionTimer = value;
				OnPropertyChanged("SipSessionTimer");
			}
		}
	}
	
	/// <summary>
	/// Full UInt16 range, so this setter never rejects.
	/// </summary>
	public UInt16 SipMinSETimer
	{
		get { return _VoipCommon.SipMinSETimer; }
		set
		{
			if (IsValidSipMinSETimer(value))
			{
				_VoipCommon.SipMinSETimer = value;
				OnPropertyChanged("SipMinSETimer");
			}
		}
	}
	
	/// <summary>
	/// Full UInt16 range, so this setter never rejects.
	/// </summary>
	public UInt16 SipRegistrationTimer
	{
		get { return _VoipCommon.SipRegistrationTimer; }
		set
		{
			if (IsValidSipRegistrationTimer(value))
			{
				_VoipCommon.SipRegistrationTimer = value;
				OnPropertyChanged("SipRegistrationTimer");
			}
		}
	}
	
	/// <summary>
	/// 0 through 7; 8 or more is ignored.
	/// </summary>
	public byte VLanPriority
	{
		get { return _VoipCommon.VLanPriority; }
		set
		{
			if (IsValidVLanPriority(value))
			{
				_VoipCommon.VLanPriority = value;
				OnPropertyChanged("VLanPriority");
			}
		}
	}
	
	/// <summary>
	/// Accepts 1 through 4094, so 0 and 4095 are ignored. That is why SetDefaultValues uses 1 and
	/// not 0.
	/// </summary>
	public UInt16 VLanID
	{
		get { return _VoipCommon.VLanID; }
		set
		{
			if (IsValidVLanID(value))
			{
				_VoipCommon.VLanID = value;
				OnPropertyChanged("VLanID");
			}
		}
	}
	
	/// <summary>
	/// 0 through 8.
	/// </summary>
	public byte QosPrecedence
	{
		get { return _VoipCommon.QosPrecedence; }
		set
		{
			if (IsValidQosPrecedence(value))
			{
				_VoipCommon.QosPrecedence = value;
				OnPropertyChanged("QosPrecedence");
			}
		}
	}
	
	/// <summary>
	/// 0 through 63; 64 or more is ignored.
	/// </summary>
	public byte QosCustomDSCP
	{
		get { return _VoipCommon.QosCustomDSCP; }
		set
		{
			if (IsValidQosCustomDSCP(value))
			{
				_VoipCommon.QosCustomDSCP = value;
				OnPropertyChanged("QosCustomDSCP");
			}
		}
	}
	
	/// <summary>
	/// Accepts 0 up to ID_Max; anything larger is ignored.
	/// </summary>
	public UInt32 ID
	{
		get { return _VoipCommon.ID; }
		set
		{
			if (IsValidID(value))
			{
				_VoipCommon.ID = value;
				OnPropertyChanged("ID");
			}
		}
	}
	
	/// <summary>
	/// A value of 2 is a toggle command, not a state. If the stored value is 0 it becomes 1,
	/// otherwise it is decremented, so 1 becomes 0. Since 2 is never stored, the field stays 0 or 1
	/// and repeated 2s flip it back and forth. PropertyChanged fires for 0, 1 and 2 alike.
	/// </summary>
	public byte SipRTCPEnable
	{
		get { return _VoipCommon.SipRTCPEnable; }
		set
		{
			if (IsValidSipRTCPEnable(value))
			{
				if (value == 2)
				{
					if (_VoipCommon.SipRTCPEnable == 0)
					{
						_VoipCommon.SipRTCPEnable++;
					}
					else
					{
						_VoipCommon.SipRTCPEnable--;
					}
				}
				else
				{
					_VoipCommon.SipRTCPEnable = value;
				}
				OnPropertyChanged("SipRTCPEnable");
			}
		}
	}
	
	/// <summary>
	/// Same toggle rule as SipRTCPEnable: 2 flips VADEnable between 0 and 1. SetValues passes
	/// stored values through here, and since those are only 0 or 1 they are copied, not toggled.
	/// </summary>
	public byte VADEnable
	{
		get { return _VoipCommon.VADEnable; }
		set
		{
			if (IsValidVADEnable(value))
			{
				if (value == 2)
				{
					if (_VoipCommon.VADEnable == 0)
					{
						_VoipCommon.VADEnable++;
					}
					else
					{
						_VoipCommon.VADEnable--;
					}
				}
				else
				{
					_VoipCommon.VADEnable = value;
				}
				OnPropertyChanged("VADEnable");
			}
		}
	}
	
	/// <summary>
	/// VLanEnabled_Description states the toggle meaning of 2, and this setter applies it the same
	/// way as the two properties above.
	/// </summary>
	public byte VLanEnabled
	{
		get { return _VoipCommon.VLanEnabled; }
		set
		{
			if (IsValidVLanEnabled(value))
			{
				if (value == 2)
				{
					if (_VoipCommon.VLanEnabled == 0)
					{
						_VoipCommon.VLanEnabled++;
					}
					else
					{
						_VoipCommon.VLanEnabled--;
					}
				}
				else
				{
					_VoipCommon.VLanEnabled = value;
				}
				OnPropertyChanged("VLanEnabled");
			}
		}
	}
	
	/// <summary>
	/// Int32, but limited to 1024 through 65535; 80 and 70000, for example, are both ignored.
	/// </summary>
	public Int32 SipRTPBasePort
	{
		get { return _VoipCommon.SipRTPBasePort; }
		set
		{
			if (IsValidSipRTPBasePort(value))
			{
				_VoipCommon.SipRTPBasePort = value;
				OnPropertyChanged("SipRTPBasePort");
			}
		}
	}
	
	/// <summary>
	/// Null, or more than 16 characters, is ignored, while the empty string is accepted. The limit
	/// counts string characters, not the UTF-8 bytes GetPayloadData writes.
	/// </summary>
	public string LocalNumber
	{
		get { return _VoipCommon.LocalNumber; }
		set
		{
			if (IsValidLocalNumber(value))
			{
				_VoipCommon.LocalNumber = value;
				OnPropertyChanged("LocalNumber");
			}
		}
	}
	
	/// <summary>
	/// At most 45 characters; null is ignored.
	/// </summary>
	public string LastNumberDialed
	{
		get { return _VoipCommon.LastNumberDialed; }
		set
		{
			if (IsValidLastNumberDialed(value))
			{
				_VoipCommon.LastNumberDialed = value;
				OnPropertyChanged("LastNumberDialed");
			}
		}
	}
	
	/// <summary>
	/// At most 5000 characters; null is ignored.
	/// </summary>
	public string CallControlLog
	{
		get { return _VoipCommon.CallControlLog; }
		set
		{
			if (IsValidCallControlLog(value))
			{
				_VoipCommon.CallControlLog = value;
				OnPropertyChanged("CallControlLog");
			}
		}
	}
	
	/// <summary>
	/// At most 5000 characters; null is ignored.
	/// </summary>
	public string SIPLog
	{
		get { return _VoipCommon.SIPLog; }
		set
		{
			if (IsValidSIPLog(value))
			{
				_VoipCommon.SIPLog = value;
				OnPropertyChanged("SIPLog");
			}
		}
	}
	
	/// <summary>
	/// Unlike the other properties, this setter stores any CLocationID reference as given, with no
	/// check and no PropertyChanged event. The object is then shared with whoever passed it.
	/// </summary>
	public CLocationID LocationID
	{
		get { return _LocationID; }
		set { _LocationID = value; }
	}
	
	
	
	/// <summary>
	/// Each setting has nine static members: maximum, minimum, default, step, precision, read-only
	/// flag, array count, description and property ID. They are literals kept in step by hand with
	/// the matching IsValid method and SetDefaultValues. Changing a limit here alone does not
	/// change what the setter accepts.
	/// </summary>
	public static UInt16 SipNoAnswerTimeout_Max
	{
		get { return 18000; }
	}
	
	public static UInt16 SipNoAnswerTimeout_Min
	{
		get { return 0; }
	}
	
	public static UInt16 SipNoAnswerTimeout_Default
	{
		get { return 18000; }
	}
	
	public static UInt16 SipNoAnswerTimeout_Increment
	{
		get { return 1; }
	}
	
	public static byte SipNoAnswerTimeout_Precision
	{
		get { return 1; }
	}
	
	public static bool SipNoAnswerTimeout_ReadOnly
	{
		get { return false; }
	}
	
	public static UInt32 SipNoAnswerTimeout_ArrayCount
	{
		get { return 0; }
	}
	
	public static string SipNoAnswerTimeout_Description
	{
		get { return "SipNoAnswerTimeout will set the no answer timeout in ms."; }
	}
	
	/// <summary>
	/// This ID is the case label that GetValue and SetValue switch on to reach SipNoAnswerTimeout,
	/// and every other _PropertyID maps to its property the same way.
	/// </summary>
	public static UInt32 SipNoAnswerTimeout_PropertyID
	{
		get { return 37; }
	}
	/// <summary>
	/// A maximum of 65535 is UInt16.MaxValue, so the range check in IsValidSipRetransTimer can
	/// never reject.
	/// </summary>
	public static UInt16 SipRetransTimer_Max
	{
		get { return 65535; }
	}
	
	public static UInt16 SipRetransTimer_Min
	{
		get { return 0; }
	}
	
	public static UInt16 SipRetransTimer_Default
	{
		get { return 0; }
	}
	
	public static UInt16 SipRetransTimer_Increment
	{
		get { return 1; }
	}
	
	public static byte SipRetransTimer_Precision
	{
		get { return 1; }
	}
	
	public static bool SipRetransTimer_ReadOnly
	{
		get { return false; }
	}
	
	public static UInt32 SipRetransTimer_ArrayCount
	{
		get { return 0; }
	}
	
	public static string SipRetransTimer_Description
	{
		get { return "SipRetransTimer will set the retransmission timer T1 in ms."; }
	}
	
	public static UInt32 SipRetransTimer_PropertyID
	{
		get { return 38; }
	}
	/// <summary>
	/// The description lists 0 to 15 as combinations of four event kinds, so the maximum of 15 is
	/// all four together.
	/// </summary>
	public static byte RTPRTCPLog_Max
	{
		get { return 15; }
	}
	
	public static byte RTPRTCPLog_Min
	{
		get { return 0; }
	}
	
	public static byte RTPRTCPLog_Default
	{
		get { return 0; }
	}
	
	public static byte RTPRTCPLog_Increment
	{
		get { return 1; }
	}
	
	public static byte RTPRTCPLog_Precision
	{
		get { return 1; }
	}
	
	public static bool RTPRTCPLog_ReadOnly
	{
		get { return false; }
	}
	
	public static UInt32 RTPRTCPLog_ArrayCount
	{
		get { return 0; }
	}
	
	public static string RTPRTCPLog_Description
	{
		get { return "RTPRTCPLog will set the types of events to log. 0 = none, 1 = warning, 2 = information, 3 = warning & information, 4 = error, 5 = warning & error, 6 = information & error, 7 = warning, information, & error, 8 = exception, 9 = warning & exception, 10 = information & exception, 11 = warning, information, & exception, 12 = error & exception, 13 = wanring, error, & exception, 14 = information, error, & exception, 15 = warning, information, error, & exception"; }
	}
	
	public static UInt32 RTPRTCPLog_PropertyID
	{
		get { return 39; }
	}
	/// <summary>
	/// The maximum of 2 is the negotiate value from the description, and IsValidSipSRTPEnable
	/// repeats the same literal.
	/// </summary>
	public static byte SipSRTPEnable_Max
	{
		get { return 2; }
	}
	
	public static byte SipSRTPEnable_Min
	{
		get { return 0; }
	}
	
	public static byte SipSRTPEnable_Default
	{
		get { return 0; }
	}
	
	public static byte SipSRTPEnable_Increment
	{
		get { return 1; }
	}
	
	public static byte SipSRTPEnable_Precision
	{
		get { return 1; }
	}
	
	public static bool SipSRTPEnable_ReadOnly
	{
		get { return false; }
	}
	
	public static UInt32 SipSRTPEnable_ArrayCount
	{
		get { return 0; }
	}
	
	public static string SipSRTPEnable_Description
	{
		get { return "SipSRTPEnable will enable, disable, or tell the Voip system to negotiate the SIP SRTP. 0 = disable, 1 = enable, 2 = negotiate."; }
	}
	
	public static UInt32 SipSRTPEnable_PropertyID
	{
		get { return 41; }
	}
	/// <summary>
	/// Three cipher choices, 0 to 2, with 0 as the default.
	/// </summary>
	public static byte SipSRTPCipher_Max
	{
		get { return 2; }
	}
	
	public static byte SipSRTPCipher_Min
	{
		get { return 0; }
	}
	
	public static byte SipSRTPCipher_Default
	{
		get { return 0; }
	}
	
	public static byte SipSRTPCipher_Increment
	{
		get { return 1; }
	}
	
	public static byte SipSRTPCipher_Precision
	{
		get { return 1; }
	}
	
	public static bool SipSRTPCipher_ReadOnly
	{
		get { return false; }
	}
	
	public static UInt32 SipSRTPCipher_ArrayCount
	{
		get { return 0; }
	}
	
	public static string SipSRTPCipher_Description
	{
		get { return "SipSRTPCipher will set the cipher type of the SIP SRTP. 0 = AES, 1 = DES, 2 = DES3."; }
	}
	
	public static UInt32 SipSRTPCipher_PropertyID
	{
		get { return 42; }
	}
	/// <summary>
	/// 0 to 2 with default 0, the same literals as IsValidSipSRTCPEnable.
	/// </summary>
	public static byte SipSRTCPEnable_Max
	{
		get { return 2; }
	}
	
	public static byte SipSRTCPEnable_Min
	{
		get { return 0; }
	}
	
	public static byte SipSRTCPEnable_Default
	{
		get { return 0; }
	}
	
	public static byte SipSRTCPEnable_Increment
	{
		get { return 1; }
	}
	
	public static byte SipSRTCPEnable_Precision
	{
		get { return 1; }
	}
	
	public static bool SipSRTCPEnable_ReadOnly
	{
		get { return false; }
	}
	
	public static UInt32 SipSRTCPEnable_ArrayCount
	{
		get { return 0; }
	}
	
	public static string SipSRTCPEnable_Description
	{
		get { return "SipSRTCPEnable will enable the SIP SRTCP. 0 = disable, 1 = enable, 2 = negotiate."; }
	}
	
	public static UInt32 SipSRTCPEnable_PropertyID
	{
		get { return 45; }
	}
	/// <summary>
	/// The description gives 2 as not enabled, but the default is 0. A fresh object therefore holds
	/// the first listed mode, not 2.
	/// </summary>
	public static byte DTMFRelayEnable_Max
	{
		get { return 2; }
	}
	
	public static byte DTMFRelayEnable_Min
	{
		get { return 0; }
	}
	
	public static byte DTMFRelayEnable_Default
	{
		get { return 0; }
	}
	
	public static byte DTMFRelayEnable_Increment
	{
		get { return 1; }
	}
	
	public static byte DTMFRelayEnable_Precision
	{
		get { return 1; }
	}
	
	public static bool DTMFRelayEnable_ReadOnly
	{
		get { return false; }
	}
	
	public static UInt32 DTMFRelayEnable_ArrayCount
	{
		get { return 0; }
	}
	
	public static string DTMFRelayEnable_Description
	{
		get { return "DTMFRelayEnable will enable the DTMF relay. 0 = in band, 1 = out of band, 2 = not enabled."; }
	}
	
	public static UInt32 DTMFRelayEnable_PropertyID
	{
		get { return 46; }
	}
	/// <summary>
	/// 96 to 127 with default 96. This is the only byte setting whose minimum is above zero, and
	/// IsValidDTMFPayload repeats both bounds.
	/// </summary>
	public static byte DTMFPayload_Max
	{
		get { return 127; }
	}
	
	public static byte DTMFPayload_Min
	{
		get { return 96; }
	}
	
	public static byte DTMFPayload_Default
	{
		get { return 96; }
	}
	
	public static byte DTMFPayload_Increment
	{
		get { return 1; }
	}
	
	public static byte DTMFPayload_Precision
	{
		get { return 1; }
	}
	
	public static bool DTMFPayload_ReadOnly
	{
		get { return false; }
	}
	
	public static UInt32 DTMFPayload_ArrayCount
	{
		get { return 0; }
	}
	
	public static string DTMFPayload_Description
	{
		get { return "DTMFPayload will set the payload for DTMF."; }
	}
	
	public static UInt32 DTMFPayload_PropertyID
	{
		get { return 47; }
	}
	/// <summary>
	/// Min 0 and Max 255 cover every byte, so no codec priority value can fall out of range.
	/// </summary>
	public static byte CodecPriority_Max
	{
		get { return 255; }
	}
	
	public static byte CodecPriority_Min
	{
		get { return 0; }
	}
	
	public static byte CodecPriority_Default
	{
		get { return 0; }
	}
	
	public static byte CodecPriority_Increment
	{
		get { return 1; }
	}
	
	public static byte CodecPriority_Precision
	{
		get { return 1; }
	}
	
	public static bool CodecPriority_ReadOnly
	{
		get { return false; }
	}
	
	/// <summary>
	/// The only nonzero ArrayCount, matching the fixed 17-entry length used by the constructor,
	/// SetDefaultValues and the hard-coded index sequences.
	/// </summary>
	public static UInt32 CodecPriority_ArrayCount
	{
		get { return  17U; }
	}
	
	public static string CodecPriority_Description
	{
		get { return "CodecPriority will set the priority on each of the codecs. The codecs are in the following order: Codec 0: G.722 ? 64 Kbps, Codec 1: G.722 ? 56 Kbps, Codec 2: G.722 ? 48 Kbps, Codec 3: G.711 uLaw, Codec 4: G.711 ALaw, Codec 5: G.729AB, Codec 6: G.723.1 6.3 Kbps, Codec 7: G.723.1 5.3 Kbps. Codecs 8 through 17 are not used."; }
	}
	
	public static UInt32 CodecPriority_PropertyID
	{
		get { return 48; }
	}
	/// <summary>
	/// Float limits of -20 to 10 in steps of 0.5, default 0. IsValidVADThreshold works on the same
	/// numbers scaled by 1000: -20000, 10000 and 500.
	/// </summary>
	public static float VADThreshold_Max
	{
		get { return 10; }
	}
	
	public static float VADThreshold_Min
	{
		get { return -20; }
	}
	
	public static float VADThreshold_Default
	{
		get { return 0; }
	}
	
	public static float VADThreshold_Increment
	{
		get { return 0.5f; }
	}
	
	public static byte VADThreshold_Precision
	{
		get { return 1; }
	}
	
	public static bool VADThreshold_ReadOnly
	{
		get { return false; }
	}
	
	public static UInt32 VADThreshold_ArrayCount
	{
		get { return 0; }
	}
	
	public static string VADThreshold_Description
	{
		get { return "VADThreshold will set the threshold at which voice activity detection will begin."; }
	}
	
	public static UInt32 VADThreshold_PropertyID
	{
		get { return 49; }
	}
	/// <summary>
	/// 0 to 2 with default 0.
	/// </summary>
	public static byte VADNoiseMatching_Max
	{
		get { return 2; }
	}
	
	public static byte VADNoiseMatching_Min
	{
		get { return 0; }
	}
	
	public static byte VADNoiseMatching_Default
	{
		get { return 0; }
	}
	
	public static byte VADNoiseMatching_Increment
	{
		get { return 1; }
	}
	
	public static byte VADNoiseMatching_Precision
	{
		get { return 1; }
	}
	
	public static bool VADNoiseMatching_ReadOnly
	{
		get { return false; }
	}
	
	public static UInt32 VADNoiseMatching_ArrayCount
	{
		get { return 0; }
	}
	
	public static string VADNoiseMatching_Description
	{
		get { return "VADNoiseMatching will set the voice activity detection noise matching algorithm. 0 = none, 1 = level, 2 = G711."; }
	}
	
	public static UInt32 VADNoiseMatching_PropertyID
	{
		get { return 51; }
	}
	/// <summary>
	/// Full UInt16 range with default 0.
	/// </summary>
	public static UInt16 SipSessionTimer_Max
	{
		get { return 65535; }
	}
	
	public static UInt16 SipSessionTimer_Min
	{
		get { return 0; }
	}
	
	public static UInt16 SipSessionTimer_Default
	{
		get { return 0; }
	}
	
	public static UInt16 SipSessionTimer_Increment
	{
		get { return 1; }
	}
	
	public static byte SipSessionTimer_Precision
	{
		get { return 1; }
	}
	
	public static bool SipSessionTimer_ReadOnly
	{
		get { return false; }
	}
	
	public static UInt32 SipSessionTimer_ArrayCount
	{
		get { return 0; }
	}
	
	public static string SipSessionTimer_Description
	{
		get { return "SipSessionTimer will set the SIP session timer in seconds."; }
	}
	
	public static UInt32 SipSessionTimer_PropertyID
	{
		get { return 52; }
	}
	/// <summary>
	/// Full UInt16 range with default 0.
	/// </summary>
	public static UInt16 SipMinSETimer_Max
	{
		get { return 65535; }
	}
	
	public static UInt16 SipMinSETimer_Min
	{
		get { return 0; }
	}
	
	public static UInt16 SipMinSETimer_Default
	{
		get { return 0; }
	}
	
	public static UInt16 SipMinSETimer_Increment
	{
		get { return 1; }
	}
	
	public static byte SipMinSETimer_Precision
	{
		get { return 1; }
	}
	
	public static bool SipMinSETimer_ReadOnly
	{
		get { return false; }
	}
	
	public static UInt32 SipMinSETimer_ArrayCount
	{
		get { return 0; }
	}
	
	public static string SipMinSETimer_Description
	{
		get { return "SipMinSETimer will set the minimum value allowed for the session timer in seconds."; }
	}
	
	public static UInt32 SipMinSETimer_PropertyID
	{
		get { return 53; }
	}
	/// <summary>
	/// Full UInt16 range with default 0.
	/// </summary>
	public static UInt16 SipRegistrationTimer_Max
	{
		get { return 65535; }
	}
	
	public static UInt16 SipRegistrationTimer_Min
	{
		get { return 0; }
	}
	
	public static UInt16 SipRegistrationTimer_Default
	{
		get { return 0; }
	}
	
	public static UInt16 SipRegistrationTimer_Increment
	{
		get { return 1; }
	}
	
	public static byte SipRegistrationTimer_Precision
	{
		get { return 1; }
	}
	
	public static bool SipRegistrationTimer_ReadOnly
	{
		get { return false; }
	}
	
	public static UInt32 SipRegistrationTimer_ArrayCount
	{
		get { return 0; }
	}
	
	public static string SipRegistrationTimer_Description
	{
		get { return "SipRegistrationTimer will set the SIP registration timer in seconds."; }
	}
	
	public static UInt32 SipRegistrationTimer_PropertyID
	{
		get { return 54; }
	}
	/// <summary>
	/// 0 to 7, the same limits IsValidVLanPriority uses.
	/// </summary>
	public static byte VLanPriority_Max
	{
		get { return 7; }
	}
	
	public static byte VLanPriority_Min
	{
		get { return 0; }
	}
	
	public static byte VLanPriority_Default
	{
		get { return 0; }
	}
	
	public static byte VLanPriority_Increment
	{
		get { return 1; }
	}
	
	public static byte VLanPriority_Precision
	{
		get { return 1; }
	}
	
	public static bool VLanPriority_ReadOnly
	{
		get { return false; }
	}
	
	public static UInt32 VLanPriority_ArrayCount
	{
		get { return 0; }
	}
	
	public static string VLanPriority_Description
	{
		get { return "VLanPriority sets the VLAN tagging priority for all IP packets."; }
	}
	
	public static UInt32 VLanPriority_PropertyID
	{
		get { return 104; }
	}
	/// <summary>
	/// The only setting whose minimum and default are both 1. SetDefaultValues and IsValidVLanID
	/// repeat these literals.
	/// </summary>
	public static UInt16 VLanID_Max
	{
		get { return 4094; }
	}
	
	public static UInt16 VLanID_Min
	{
		get { return 1; }
	}
	
	public static UInt16 VLanID_Default
	{
		get { return 1; }
	}
	
	public static UInt16 VLanID_Increment
	{
		get { return 1; }
	}
	
	public static byte VLanID_Precision
	{
		get { return 1; }
	}
	
	public static bool VLanID_ReadOnly
	{
		get { return false; }
	}
	
	public static UInt32 VLanID_ArrayCount
	{
		get { return 0; }
	}
	
	public static string VLanID_Description
	{
		get { return "VLanID sets the VLAN tag ID for all IP packets including SIP."; }
	}
	
	public static UInt32 VLanID_PropertyID
	{
		get { return 105; }
	}
	/// <summary>
	/// The description lists 0 to 8, with 8 as custom.
	/// </summary>
	public static byte QosPrecedence_Max
	{
		get { return 8; }
	}
	
	public static byte QosPrecedence_Min
	{
		get { return 0; }
	}
	
	public static byte QosPrecedence_Default
	{
		get { return 0; }
	}
	
	public static byte QosPrecedence_Increment
	{
		get { return 1; }
	}
	
	public static byte QosPrecedence_Precision
	{
		get { return 1; }
	}
	
	public static bool QosPrecedence_ReadOnly
	{
		get { return false; }
	}
	
	public static UInt32 QosPrecedence_ArrayCount
	{
		get { return 0; }
	}
	
	public static string QosPrecedence_Description
	{
		get { return "QosPrecedence sets the precedence value for Qos tags on outgoing packets. 0 = best effort, 1 = class 1, 2 = class 2, 3 = class 3, 4 = class 4, 5 - express forwarding, 6 = control 6, 7 = control 7, 8 = custom"; }
	}
	
	public static UInt32 QosPrecedence_PropertyID
	{
		get { return 106; }
	}
	/// <summary>
	/// 0 to 63 with default 0.
	/// </summary>
	public static byte QosCustomDSCP_Max
	{
		get { return 63; }
	}
	
	public static byte QosCustomDSCP_Min
	{
		get { return 0; }
	}
	
	public static byte QosCustomDSCP_Default
	{
		get { return 0; }
	}
	
	public static byte QosCustomDSCP_Increment
	{
		get { return 1; }
	}
	
	public static byte QosCustomDSCP_Precision
	{
		get { return 1; }
	}
	
	public static bool QosCustomDSCP_ReadOnly
	{
		get { return false; }
	}
	
	public static UInt32 QosCustomDSCP_ArrayCount
	{
		get { return 0; }
	}
	
	public static string QosCustomDSCP_Description
	{
		get { return "QosCustomDSCP sets the custom DSCP value."; }
	}
	
	public static UInt32 QosCustomDSCP_PropertyID
	{
		get { return 107; }
	}
	/// <summary>
	/// ID_Max is below UInt32.MaxValue. IsValidID rejects anything above it, and the ID setter
	/// ignores such values.
	/// </summary>
	public static UInt32 ID_Max
	{
		get { return 4294967040; }
	}
	
	public static UInt32 ID_Min
	{
		get { return 0; }
	}
	
	public static UInt32 ID_Default
	{
		get { return 0; }
	}
	
	public static UInt32 ID_Increment
	{
		get { return 1; }
	}
	
	public static byte ID_Precision
	{
		get { return 1; }
	}
	
	public static bool ID_ReadOnly
	{
		get { return false; }
	}
	
	public static UInt32 ID_ArrayCount
	{
		get { return 0; }
	}
	
	public static string ID_Description
	{
		get { return "ID is a value that will uniquely identify an object."; }
	}
	
	public static UInt32 ID_PropertyID
	{
		get { return 154; }
	}
	/// <summary>
	/// A maximum of 2 lets the toggle command through, but the stored value itself stays 0 or 1.
	/// </summary>
	public static byte SipRTCPEnable_Max
	{
		get { return 2; }
	}
	
	public static byte SipRTCPEnable_Min
	{
		get { return 0; }
	}
	
	public static byte SipRTCPEnable_Default
	{
		get { return 0; }
	}
	
	public static byte SipRTCPEnable_Increment
	{
		get { return 1; }
	}
	
	public static byte SipRTCPEnable_Precision
	{
		get { return 1; }
	}
	
	public static bool SipRTCPEnable_ReadOnly
	{
		get { return false; }
	}
	
	public static UInt32 SipRTCPEnable_ArrayCount
	{
		get { return 0; }
	}
	
	public static string SipRTCPEnable_Description
	{
		get { return "SipRTCPEnable will enable or disable the SIP RTCP."; }
	}
	
	/// <summary>
	/// The property IDs from here on are five-digit values rather than the small ones above, and
	/// GetValue and SetValue match them as literal case labels.
	/// </summary>
	public static UInt32 SipRTCPEnable_PropertyID
	{
		get { return 65598; }
	}
	/// <summary>
	/// Max 2 lets the toggle command through; default 0 is off.
	/// </summary>
	public static byte VADEnable_Max
	{
		get { return 2; }
	}
	
	public static byte VADEnable_Min
	{
		get { return 0; }
	}
	
	public static byte VADEnable_Default
	{
		get { return 0; }
	}
	
	public static byte VADEnable_Increment
	{
		get { return 1; }
	}
	
	public static byte VADEnable_Precision
	{
		get { return 1; }
	}
	
	public static bool VADEnable_ReadOnly
	{
		get { return false; }
	}
	
	public static UInt32 VADEnable_ArrayCount
	{
		get { return 0; }
	}
	
	public static string VADEnable_Description
	{
		get { return "VADEnable will enable the voice activity detection."; }
	}
	
	public static UInt32 VADEnable_PropertyID
	{
		get { return 65599; }
	}
	/// <summary>
	/// Same limits as SipRTCPEnable and VADEnable; 2 never ends up stored.
	/// </summary>
	public static byte VLanEnabled_Max
	{
		get { return 2; }
	}
	
	public static byte VLanEnabled_Min
	{
		get { return 0; }
	}
	
	public static byte VLanEnabled_Default
	{
		get { return 0; }
	}
	
	public static byte VLanEnabled_Increment
	{
		get { return 1; }
	}
	
	public static byte VLanEnabled_Precision
	{
		get { return 1; }
	}
	
	public static bool VLanEnabled_ReadOnly
	{
		get { return false; }
	}
	
	public static UInt32 VLanEnabled_ArrayCount
	{
		get { return 0; }
	}
	
	public static string VLanEnabled_Description
	{
		get { return "VLanEnabled will turn on or off the VLAN tagging. 0 = off, 1 = on, 2 = toggle (used in commands only)."; }
	}
	
	public static UInt32 VLanEnabled_PropertyID
	{
		get { return 65600; }
	}
	/// <summary>
	/// 1024 to 65535 with default 1024, so the default sits on the lower bound.
	/// </summary>
	public static Int32 SipRTPBasePort_Max
	{
		get { return 65535; }
	}
	
	public static Int32 SipRTPBasePort_Min
	{
		get { return 1024; }
	}
	
	public static Int32 SipRTPBasePort_Default
	{
		get { return 1024; }
	}
	
	public static Int32 SipRTPBasePort_Increment
	{
		get { return 1; }
	}
	
	public static byte SipRTPBasePort_Precision
	{
		get { return 1; }
	}
	
	public static bool SipRTPBasePort_ReadOnly
	{
		get { return false; }
	}
	
	public static UInt32 SipRTPBasePort_ArrayCount
	{
		get { return 0; }
	}
	
	public static string SipRTPBasePort_Description
	{
		get { return "SipRTPBasePort will set the base port of the SIP RTP."; }
	}
	
	public static UInt32 SipRTPBasePort_PropertyID
	{
		get { return 65601; }
	}
	
	/// <summary>
	/// For string settings, Max and Min are lengths in characters, typed UInt32, and Default 0 is a
	/// length rather than a value. IsValidLocalNumber checks the same 16.
	/// </summary>
	public static UInt32 LocalNumber_Max
	{
		get { return 16; }
	}
	
	public static UInt32 LocalNumber_Min
	{
		get { return 0; }
	}
	
	public static UInt32 LocalNumber_Default
	{
		get { return 0; }
	}
	
	public static UInt32 LocalNumber_Increment
	{
		get { return 1; }
	}
	
	public static byte LocalNumber_Precision
	{
		get { return 1; }
	}
	
	public static bool LocalNumber_ReadOnly
	{
		get { return false; }
	}
	
	public static UInt32 LocalNumber_ArrayCount
	{
		get { return 0; }
	}
	
	public static string LocalNumber_Description
	{
		get { return "PhoneNumber will store the local phone number."; }
	}
	
	public static UInt32 LocalNumber_PropertyID
	{
		get { return 65602; }
	}
	/// <summary>
	/// Length limit of 45 characters, repeated in IsValidLastNumberDialed.
	/// </summary>
	public static UInt32 LastNumberDialed_Max
	{
		get { return 45; }
	}
	
	public static UInt32 LastNumberDialed_Min
	{
		get { return 0; }
	}
	
	public static UInt32 LastNumberDialed_Default
	{
		get { return 0; }
	}
	
	public static UInt32 LastNumberDialed_Increment
	{
		get { return 1; }
	}
	
	public static byte LastNumberDialed_Precision
	{
		get { return 1; }
	}
	
	public static bool LastNumberDialed_ReadOnly
	{
		get { return false; }
	}
	
	public static UInt32 LastNumberDialed_ArrayCount
	{
		get { return 0; }
	}
	
	public static string LastNumberDialed_Description
	{
		get { return "PhoneNumber will store the last phone number dialed."; }
	}
	
	public static UInt32 LastNumberDialed_PropertyID
	{
		get { return 65603; }
	}
	/// <summary>
	/// 5000 characters, matching IsValidCallControlLog.
	/// </summary>
	public static UInt32 CallControlLog_Max
	{
		get { return 5000; }
	}
	
	public static UInt32 CallControlLog_Min
	{
		get { return 0; }
	}
	
	public static UInt32 CallControlLog_Default
	{
		get { return 0; }
	}
	
	public static UInt32 CallControlLog_Increment
	{
		get { return 1; }
	}
	
	public static byte CallControlLog_Precision
	{
		get { return 1; }
	}
	
	public static bool CallControlLog_ReadOnly
	{
		get { return false; }
	}
	
	public static UInt32 CallControlLog_ArrayCount
	{
		get { return 0; }
	}
	
	public static string CallControlLog_Description
	{
		get { return "CallControlLog will hold the log for the call control."; }
	}
	
	public static UInt32 CallControlLog_PropertyID
	{
		get { return 65604; }
	}
	/// <summary>
	/// 5000 characters, matching IsValidSIPLog.
	/// </summary>
	public static UInt32 SIPLog_Max
	{
		get { return 5000; }
	}
	
	public static UInt32 SIPLog_Min
	{
		get { return 0; }
	}
	
	public static UInt32 SIPLog_Default
	{
		get { return 0; }
	}
	
	public static UInt32 SIPLog_Increment
	{
		get { return 1; }
	}
	
	public static byte SIPLog_Precision
	{
		get { return 1; }
	}
	
	public static bool SIPLog_ReadOnly
	{
		get { return false; }
	}
	
	public static UInt32 SIPLog_ArrayCount
	{
		get { return 0; }
	}
	
	public static string SIPLog_Description
	{
		get { return "SIPLog will hold the log for the SIP."; }
	}
	
	public static UInt32 SIPLog_PropertyID
	{
		get { return 65605; }
	}
	
	/// <summary>
	/// Resets every setting through its public setter, so each value must pass its validator, and
	/// each accepted scalar or string assignment raises PropertyChanged. The literals mirror the
	/// _Default members but are not read from them. It is virtual and also runs from the
	/// constructor.
	/// </summary>
	public virtual void SetDefaultValues()
	{
		SipNoAnswerTimeout = 18000;
		SipRetransTimer = 0;
		RTPRTCPLog = 0;
		SipSRTPEnable = 0;
		SipSRTPCipher = 0;
		SipSRTCPEnable = 0;
		DTMFRelayEnable = 0;
		DTMFPayload = 96;
		
		// A new zero-filled array replaces the old one, so a caller still holding the array from
		// CodecPriority keeps the old contents. The seventeen zero writes that follow go into the
		// new array through the getter.
		_VoipCommon.CodecPriority = new byte[17];
		CodecPriority[0] = 0;
		CodecPriority[1] = 0;
		CodecPriority[2] = 0;
		CodecPriority[3] = 0;
		CodecPriority[4] = 0;
		CodecPriority[5] = 0;
		CodecPriority[6] = 0;
		CodecPriority[7] = 0;
		CodecPriority[8] = 0;
		CodecPriority[9] = 0;
		CodecPriority[10] = 0;
		CodecPriority[11] = 0;
		CodecPriority[12] = 0;
		CodecPriority[13] = 0;
		CodecPriority[14] = 0;
		CodecPriority[15] = 0;
		CodecPriority[16] = 0;
		
		VADThreshold = 0;
		VADNoiseMatching = 0;
		SipSessionTimer = 0;
		SipMinSETimer = 0;
		SipRegistrationTimer = 0;
		VLanPriority = 0;
		// VLanID uses 1 because its setter rejects 0 and would keep the previous value.
		VLanID = 1;
		QosPrecedence = 0;
		QosCustomDSCP = 0;
		ID = 0;
		// Assigning 0 to the toggle properties stores 0; only 2 toggles.
		SipRTCPEnable = 0;
		VADEnable = 0;
		VLanEnabled = 0;
		SipRTPBasePort = 1024;
		LocalNumber = "";
		LastNumberDialed = "";
		CallControlLog = "";
		SIPLog = "";
		
		// The location is reset in place on the same CLocationID object, not replaced.
		LocationID.SetDefaultValues();
	}
	
	/// <summary>
	/// Copies every setting from voipcommon through this object's setters, so a value they reject
	/// leaves this object's old value. A null voipcommon throws NullReferenceException on the first
	/// read.
	/// </summary>
	public void SetValues(CVoipCommon voipcommon)
	{
		SipNoAnswerTimeout = voipcommon.SipNoAnswerTimeout;
		SipRetransTimer = voipcommon.SipRetransTimer;
		RTPRTCPLog = voipcommon.RTPRTCPLog;
		SipSRTPEnable = voipcommon.SipSRTPEnable;
		SipSRTPCipher = voipcommon.SipSRTPCipher;
		SipSRTCPEnable = voipcommon.SipSRTCPEnable;
		DTMFRelayEnable = voipcommon.DTMFRelayEnable;
		DTMFPayload = voipcommon.DTMFPayload;
		// Codec entries are copied one by one into this object's own array, so the two objects
		// never share one array.
		CodecPriority[0] = voipcommon.CodecPriority[0];
		CodecPriority[1] = voipcommon.CodecPriority[1];
		CodecPriority[2] = voipcommon.CodecPriority[2];
		CodecPriority[3] = voipcommon.CodecPriority[3];
		CodecPriority[4] = voipcommon.CodecPriority[4];
		CodecPriority[5] = voipcommon.CodecPriority[5];
		CodecPriority[6] = voipcommon.CodecPriority[6];
		CodecPriority[7] = voipcommon.CodecPriority[7];
		CodecPriority[8] = voipcommon.CodecPriority[8];
		CodecPriority[9] = voipcommon.CodecPriority[9];
		CodecPriority[10] = voipcommon.CodecPriority[10];
		CodecPriority[11] = voipcommon.CodecPriority[11];
		CodecPriority[12] = voipcommon.CodecPriority[12];
		CodecPriority[13] = voipcommon.CodecPriority[13];
		CodecPriority[14] = voipcommon.CodecPriority[14];
		CodecPriority[15] = voipcommon.CodecPriority[15];
		CodecPriority[16] = voipcommon.CodecPriority[16];
		VADThreshold = voipcommon.VADThreshold;
		VADNoiseMatching = voipcommon.VADNoiseMatching;
		SipSessionTimer = voipcommon.SipSessionTimer;
		SipMinSETimer = voipcommon.SipMinSETimer;
		SipRegistrationTimer = voipcommon.SipRegistrationTimer;
		VLanPriority = voipcommon.VLanPriority;
		VLanID = voipcommon.VLanID;
		QosPrecedence = voipcommon.QosPrecedence;
		QosCustomDSCP = voipcommon.QosCustomDSCP;
		// ID is copied too, so afterwards both objects carry the same ID. SetLocalObject relies on
		// this copy, then puts its own location back.
		ID = voipcommon.ID;
		SipRTCPEnable = voipcommon.SipRTCPEnable;
		VADEnable = voipcommon.VADEnable;
		VLanEnabled = voipcommon.VLanEnabled;
		SipRTPBasePort = voipcommon.SipRTPBasePort;
		LocalNumber = voipcommon.LocalNumber;
		LastNumberDialed = voipcommon.LastNumberDialed;
		CallControlLog = voipcommon.CallControlLog;
		SIPLog = voipcommon.SIPLog;
		
		// The location is copied by serialising the source's CLocationID and loading those bytes
		// into a new instance. This object ends up with its own CLocationID object, not a
		// reference to the source's.
		C1Packet.SPayload locationPayload;
		voipcommon.LocationID.GetPayloadData(out locationPayload);
		LocationID = new CLocationID();
		LocationID.SetPayloadData(locationPayload, false);
	}
	
	/// <summary>
	/// Backing store for all scalar, array and string settings. GetPayloadData writes the fields
	/// one by one in its own order, so the byte layout it produces does not depend on this
	/// attribute, and the array and string members are references rather than inline data.
	/// </summary>
	[System.Runtime.InteropServices.StructLayoutAttribute(
		System.Runtime.InteropServices.LayoutKind.Sequential, 
		CharSet = System.Runtime.InteropServices.CharSet.Auto, 
		Pack = 1)]
	private struct SVoipCommon
	{
		public UInt16 SipNoAnswerTimeout;
		public UInt16 SipRetransTimer;
		public byte RTPRTCPLog;
		public byte SipSRTPEnable;
		public byte SipSRTPCipher;
		public byte SipSRTCPEnable;
		public byte DTMFRelayEnable;
		public byte DTMFPayload;
		/// <summary>
		/// Allocated with 17 entries by the constructor and SetDefaultValues, and the CodecPriority
		/// setter keeps that length.
		/// </summary>
		public byte[] CodecPriority;
		public float VADThreshold;
		public byte VADNoiseMatching;
		public UInt16 SipSessionTimer;
		public UInt16 SipMinSETimer;
		public UInt16 SipRegistrationTimer;
		public byte VLanPriority;
		public UInt16 VLanID;
		public byte QosPrecedence;
		public byte QosCustomDSCP;
		public UInt32 ID;
		public byte SipRTCPEnable;
		public byte VADEnable;
		public byte VLanEnabled;
		public Int32 SipRTPBasePort;
		public String LocalNumber;
		public String LastNumberDialed;
		public String CallControlLog;
		public String SIPLog;
	}
	
	/// <summary>
	/// Value equality over every stored setting, all 17 codec entries and the location, which is
	/// compared with CLocationID.Equals. Anything that is not a CVoipCommon, including null, fails
	/// the is test before any cast is tried. Strings are compared by content, and two objects that
	/// differ only in ID are unequal.
	/// </summary>
	public override bool Equals(object other)
	{
		return (
			(other is CVoipCommon) && 
			(this._VoipCommon.SipNoAnswerTimeout == ((CVoipCommon)other)._VoipCommon.SipNoAnswerTimeout) && 
			(this._VoipCommon.SipRetransTimer == ((CVoipCommon)other)._VoipCommon.SipRetransTimer) && 
			(this._VoipCommon.RTPRTCPLog == ((CVoipCommon)other)._VoipCommon.RTPRTCPLog) && 
			(this._VoipCommon.SipSRTPEnable == ((CVoipCommon)other)._VoipCommon.SipSRTPEnable) && 
			(this._VoipCommon.SipSRTPCipher == ((CVoipCommon)other)._VoipCommon.SipSRTPCipher) && 
			(this._VoipCommon.SipSRTCPEnable == ((CVoipCommon)other)._VoipCommon.SipSRTCPEnable) && 
			(this._VoipCommon.DTMFRelayEnable == ((CVoipCommon)other)._VoipCommon.DTMFRelayEnable) && 
			(this._VoipCommon.DTMFPayload == ((CVoipCommon)other)._VoipCommon.DTMFPayload) && 
			(this._VoipCommon.CodecPriority[0] == ((CVoipCommon)other)._VoipCommon.CodecPriority[0]) &&
			(this._VoipCommon.CodecPriority[1] == ((CVoipCommon)other)._VoipCommon.CodecPriority[1]) &&
			(this._VoipCommon.CodecPriority[2] == ((CVoipCommon)other)._VoipCommon.CodecPriority[2]) &&
			(this._VoipCommon.CodecPriority[3] == ((CVoipCommon)other)._VoipCommon.CodecPriority[3]) &&
			(this._VoipCommon.CodecPriority[4] == ((CVoipCommon)other)._VoipCommon.CodecPriority[4]) &&
			(this._VoipCommon.CodecPriority[5] == ((CVoipCommon)other)._VoipCommon.CodecPriority[5]) &&
			(this._VoipCommon.CodecPriority[6] == ((CVoipCommon)other)._VoipCommon.CodecPriority[6]) &&
			(this._VoipCommon.CodecPriority[7] == ((CVoipCommon)other)._VoipCommon.CodecPriority[7]) &&
			(this._VoipCommon.CodecPriority[8] == ((CVoipCommon)other)._VoipCommon.CodecPriority[8]) &&
			(this._VoipCommon.CodecPriority[9] == ((CVoipCommon)other)._VoipCommon.CodecPriority[9]) &&
			(this._VoipCommon.CodecPriority[10] == ((CVoipCommon)other)._VoipCommon.CodecPriority[10]) &&
			(this._VoipCommon.CodecPriority[11] == ((CVoipCommon)other)._VoipCommon.CodecPriority[11]) &&
			(this._VoipCommon.CodecPriority[12] == ((CVoipCommon)other)._VoipCommon.CodecPriority[12]) &&
			(this._VoipCommon.CodecPriority[13] == ((CVoipCommon)other)._VoipCommon.CodecPriority[13]) &&
			(this._VoipCommon.CodecPriority[14] == ((CVoipCommon)other)._VoipCommon.CodecPriority[14]) &&
			(this._VoipCommon.CodecPriority[15] == ((CVoipCommon)other)._VoipCommon.CodecPriority[15]) &&
			(this._VoipCommon.CodecPriority[16] == ((CVoipCommon)other)._VoipCommon.CodecPriority[16]) &&
			(this._VoipCommon.VADThreshold == ((CVoipCommon)other)._VoipCommon.VADThreshold) && 
			(this._VoipCommon.VADNoiseMatching == ((CVoipCommon)other)._VoipCommon.VADNoiseMatching) && 
			(this._VoipCommon.SipSessionTimer == ((CVoipCommon)other)._VoipCommon.SipSessionTimer) && 
			(this._VoipCommon.SipMinSETimer == ((CVoipCommon)other)._VoipCommon.SipMinSETimer) && 
			(this._VoipCommon.SipRegistrationTimer == ((CVoipCommon)other)._VoipCommon.SipRegistrationTimer) && 
			(this._VoipCommon.VLanPriority == ((CVoipCommon)other)._VoipCommon.VLanPriority) && 
			(this._VoipCommon.VLanID == ((CVoipCommon)other)._VoipCommon.VLanID) && 
			(this._VoipCommon.QosPrecedence == ((CVoipCommon)other)._VoipCommon.QosPrecedence) && 
			(this._VoipCommon.QosCustomDSCP == ((CVoipCommon)other)._VoipCommon.QosCustomDSCP) && 
			(this._VoipCommon.ID == ((CVoipCommon)other)._VoipCommon.ID) && 
			(this._VoipCommon.SipRTCPEnable == ((CVoipCommon)other)._VoipCommon.SipRTCPEnable) && 
			(this._VoipCommon.VADEnable == ((CVoipCommon)other)._VoipCommon.VADEnable) && 
			(this._VoipCommon.VLanEnabled == ((CVoipCommon)other)._VoipCommon.VLanEnabled) && 
			(this._VoipCommon.SipRTPBasePort == ((CVoipCommon)other)._VoipCommon.SipRTPBasePort) && 
			(this._VoipCommon.LocalNumber == ((CVoipCommon)other)._VoipCommon.LocalNumber) && 
			(this._VoipCommon.LastNumberDialed == ((CVoipCommon)other)._VoipCommon.LastNumberDialed) && 
			(this._VoipCommon.CallControlLog == ((CVoipCommon)other)._VoipCommon.CallControlLog) && 
			(this._VoipCommon.SIPLog == ((CVoipCommon)other)._VoipCommon.SIPLog) && 
			(this._LocationID.Equals(((CVoipCommon)other)._LocationID))
		);
	}
	
	public override int GetHashCode()
	{
		return base.GetHashCode();
	}
	
	public virtual bool IsValid()
	{
		return !(
		(!IsValidSipNoAnswerTimeout(_VoipCommon.SipNoAnswerTimeout)) &&
		(!IsValidSipRetransTimer(_VoipCommon.SipRetransTimer)) &&
		(!IsValidRTPRTCPLog(_VoipCommon.RTPRTCPLog)) &&
		(!IsValidSipSRTPEnable(_VoipCommon.SipSRTPEnable)) &&
		(!IsValidSipSRTPCipher(_VoipCommon.SipSRTPCipher)) &&
		(!IsValidSipSRTCPEnable(_VoipCommon.SipSRTCPEnable)) &&
		(!IsValidDTMFRelayEnable(_VoipCommon.DTMFRelayEnable)) &&
		(!IsValidDTMFPayload(_VoipCommon.DTMFPayload)) &&
		(!IsValidCodecPriority(_VoipCommon.CodecPriority[0])) &&
		(!IsValidCodecPriority(_VoipCommon.CodecPriority[1])) &&
		(!IsValidCodecPriority(_VoipCommon.CodecPriority[2])) &&
		(!IsValidCodecPriority(_VoipCommon.CodecPriority[3])) &&
		(!IsValidCodecPriority(_VoipCommon.CodecPriority[4])) &&
		(!IsValidCodecPriority(_VoipCommon.CodecPriority[5])) &&
		(!IsValidCodecPriority(_VoipCommon.CodecPriority[6])) &&
		(!IsValidCodecPriority(_VoipCommon.CodecPriority[7])) &&
		(!IsValidCodecPriority(_VoipCommon.CodecPriority[8])) &&
		(!IsValidCodecPriority(_VoipCommon.CodecPriority[9])) &&
		(!IsValidCodecPriority(_VoipCommon.CodecPriority[10])) &&
		(!IsValidCodecPriority(_VoipCommon.CodecPriority[11])) &&
		(!IsValidCodecPriority(_VoipCommon.CodecPriority[12])) &&
		(!IsValidCodecPriority(_VoipCommon.CodecPriority[13])) &&
		(!IsValidCodecPriority(_VoipCommon.CodecPriority[14])) &&
		(!IsValidCodecPriority(_VoipCommon.CodecPriority[15])) &&
		(!IsValidCodecPriority(_VoipCommon.CodecPriority[16])) &&
		(!IsValidVADThreshold(_VoipCommon.VADThreshold)) &&
		(!IsValidVADNoiseMatching(_VoipCommon.VADNoiseMatching)) &&
		(!IsValidSipSessionTimer(_VoipCommon.SipSessionTimer)) &&
		(!IsValidSipMinSETimer(_VoipCommon.SipMinSETimer)) &&
		(!IsValidSipRegistrationTimer(_VoipCommon.SipRegistrationTimer)) &&
		(!IsValidVLanPriority(_VoipCommon.VLanPriority)) &&
		(!IsValidVLanID(_VoipCommon.VLanID)) &&
		(!IsValidQosPrecedence(_VoipCommon.QosPrecedence)) &&
		(!IsValidQosCustomDSCP(_VoipCommon.QosCustomDSCP)) &&
		(!IsValidID(_VoipCommon.ID)) &&
		(!IsValidSipRTCPEnable(_VoipCommon.SipRTCPEnable)) &&
		(!IsValidVADEnable(_VoipCommon.VADEnable)) &&
		(!IsValidVLanEnabled(_VoipCommon.VLanEnabled)) &&
		(!IsValidSipRTPBasePort(_VoipCommon.SipRTPBasePort)) &&
		(!IsValidLocalNumber(_VoipCommon.LocalNumber)) &&
		(!IsValidLastNumberDialed(_VoipCommon.LastNumberDialed)) &&
		(!IsValidCallControlLog(_VoipCommon.CallControlLog)) &&
		(!IsValidSIPLog(_VoipCommon.SIPLog)));
	}
	
	/// <summary>
	/// Serialises the settings into one payload of type VoipCommon: a fixed 54-byte block of
	/// scalars, then the four strings and the location as nested payloads, in the order
	/// SetPayloadData reads them. Any exception is caught and reported as false, leaving payload
	/// initialised but possibly incomplete.
	/// </summary>
	public virtual bool GetPayloadData(out C1Packet.SPayload payload)
	{
		bool flag = true;
		// InitPayload runs before the try, so the out parameter is assigned even when a later step
		// fails and the catch returns false.
		C1Packet.InitPayload(out payload, (byte)Constants.EPayloadType.VoipCommon, 1);
		try
		{
			C1Packet.SPayload LocalNumber;
			C1Packet.SPayload LastNumberDialed;
			C1Packet.SPayload CallControlLog;
			C1Packet.SPayload SIPLog;
			C1Packet.SPayload LocationID;
			uint payloadIndex = 0;
			// Each string becomes its own nested payload first, so its size is known before the
			// outer buffer is allocated.
			LocalNumber = C1Packet.CreateStringPayload(_VoipCommon.LocalNumber);
			LastNumberDialed = C1Packet.CreateStringPayload(_VoipCommon.LastNumberDialed);
			CallControlLog = C1Packet.CreateStringPayload(_VoipCommon.CallControlLog);
			SIPLog = C1Packet.CreateStringPayload(_VoipCommon.SIPLog);
			_LocationID.GetPayloadData(out LocationID);
			// 54 is the byte count of the fixed fields written below: 2+2 for the first two UInt16
			// values, 6 single bytes, 17 codec bytes, 4 for the float, 1, 3×2 for the timers, 1, 2
			// for VLanID, 1+1, 4 for ID, 3 toggle bytes and 4 for the base port. Adding or
			// resizing a field means changing this constant and SetPayloadData together.
			uint payloadLength = (
				 54 + 
				 LocalNumber.Header.PayloadLength + 
				 LastNumberDialed.Header.PayloadLength + 
				 CallControlLog.Header.PayloadLength + 
				 SIPLog.Header.PayloadLength + 
				 LocationID.Header.PayloadLength);
			payload.Payload = new byte[payloadLength];
			// BitConverter writes multi-byte values in the host's byte order, and SetPayloadData
			// reads them back with BitConverter, so both ends must use the same order.
			BitConverter.GetBytes(_VoipCommon.SipNoAnswerTimeout).CopyTo(payload.Payload, payloadIndex);
			payloadIndex += sizeof(UInt16);
			BitConverter.GetBytes(_VoipCommon.SipRetransTimer).CopyTo(payload.Payload, payloadIndex);
			payloadIndex += sizeof(UInt16);
			payload.Payload[payloadIndex++] = _VoipCommon.RTPRTCPLog;
			payload.Payload[payloadIndex++] = _VoipCommon.SipSRTPEnable;
			payload.Payload[payloadIndex++] = _VoipCommon.SipSRTPCipher;
			payload.Payload[payloadIndex++] = _VoipCommon.SipSRTCPEnable;
			payload.Payload[payloadIndex++] = _VoipCommon.DTMFRelayEnable;
			payload.Payload[payloadIndex++] = _VoipCommon.DTMFPayload;
			payload.Payload[payloadIndex++] = _VoipCommon.CodecPriority[0];
			payload.Payload[payloadIndex++] = _VoipCommon.CodecPriority[1];
			payload.Payload[payloadIndex++] = _VoipCommon.CodecPriority[2];
			payload.Payload[payloadIndex++] = _VoipCommon.CodecPriority[3];
			payload.Payload[payloadIndex++] = _VoipCommon.CodecPriority[4];
			payload.Payload[payloadIndex++] = _VoipCommon.CodecPriority[5];
			payload.Payload[payloadIndex++] = _VoipCommon.CodecPriority[6];
			payload.Payload[payloadIndex++] = _VoipCommon.CodecPriority[7];
			payload.Payload[payloadIndex++] = _VoipCommon.CodecPriority[8];
			payload.Payload[payloadIndex++] = _VoipCommon.CodecPriority[9];
			payload.Payload[payloadIndex++] = _VoipCommon.CodecPriority[10];
			payload.Payload[payloadIndex++] = _VoipCommon.CodecPriority[11];
			payload.Payload[payloadIndex++] = _VoipCommon.CodecPriority[12];
			payload.Payload[payloadIndex++] = _VoipCommon.CodecPriority[13];
			payload.Payload[payloadIndex++] = _VoipCommon.CodecPriority[14];
			payload.Payload[payloadIndex++] = _VoipCommon.CodecPriority[15];
			payload.Payload[payloadIndex++] = _VoipCommon.CodecPriority[16];
			// The float is written as its 4 raw bytes, not as the scaled integer used for
			// validation.
			BitConverter.GetBytes(_VoipCommon.VADThreshold).CopyTo(payload.Payload, payloadIndex);
			payloadIndex += sizeof(float);
			payload.Payload[payloadIndex++] = _VoipCommon.VADNoiseMatching;
			BitConverter.GetBytes(_VoipCommon.SipSessionTimer).CopyTo(payload.Payload, payloadIndex);
			payloadIndex += sizeof(UInt16);
			BitConverter.GetBytes(_VoipCommon.SipMinSETimer).CopyTo(payload.Payload, payloadIndex);
			payloadIndex += sizeof(UInt16);
			BitConverter.GetBytes(_VoipCommon.SipRegistrationTimer).CopyTo(payload.Payload, payloadIndex);
			payloadIndex += sizeof(UInt16);
			payload.Payload[payloadIndex++] = _VoipCommon.VLanPriority;
			BitConverter.GetBytes(_VoipCommon.VLanID).CopyTo(payload.Payload, payloadIndex);
			payloadIndex += sizeof(UInt16);
			payload.Payload[payloadIndex++] = _VoipCommon.QosPrecedence;
			payload.Payload[payloadIndex++] = _VoipCommon.QosCustomDSCP;
			// ID occupies bytes 43 to 46 of the payload, and SetPayloadData skips exactly these 4
			// bytes when isCopy is true.
			BitConverter.GetBytes(_VoipCommon.ID).CopyTo(payload.Payload, payloadIndex);
			payloadIndex += sizeof(UInt32);
			payload.Payload[payloadIndex++] = _VoipCommon.SipRTCPEnable;
			payload.Payload[payloadIndex++] = _VoipCommon.VADEnable;
			payload.Payload[payloadIndex++] = _VoipCommon.VLanEnabled;
			BitConverter.GetBytes(_VoipCommon.SipRTPBasePort).CopyTo(payload.Payload, payloadIndex);
			payloadIndex += sizeof(Int32);
			// The nested payloads begin at offset 54, and the index advances by each one's
			// Header.PayloadLength. The buffer size and these offsets both rely on that length
			// equalling the byte count PayloadToByteArray produces.
			C1Packet.PayloadToByteArray(LocalNumber).CopyTo(payload.Payload, payloadIndex);
			payloadIndex += LocalNumber.Header.PayloadLength;
			C1Packet.PayloadToByteArray(LastNumberDialed).CopyTo(payload.Payload, payloadIndex);
			payloadIndex += LastNumberDialed.Header.PayloadLength;
			C1Packet.PayloadToByteArray(CallControlLog).CopyTo(payload.Payload, payloadIndex);
			payloadIndex += CallControlLog.Header.PayloadLength;
			C1Packet.PayloadToByteArray(SIPLog).CopyTo(payload.Payload, payloadIndex);
			payloadIndex += SIPLog.Header.PayloadLength;
			C1Packet.PayloadToByteArray(LocationID).CopyTo(payload.Payload, payloadIndex);
			payloadIndex += LocationID.Header.PayloadLength;
			C1Packet.CalculatePayloadLength(ref payload);
		}
		catch
		{
			flag = false;
		}
		return flag;
	}
	
	/// <summary>
	/// Rejects any payload whose type is not VoipCommon with false, without touching state. Every
	/// value passes through the public setters, so an out-of-range byte is skipped silently while
	/// the read position still moves on, and each accepted value raises PropertyChanged. A
	/// truncated buffer throws inside the try and returns false, but fields read before that point
	/// stay changed.
	/// </summary>
	public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy=false)
	{
		bool flag = true;
		if (payload.Header.PayloadType == (byte)Constants.EPayloadType.VoipCommon)
		{
			try
			{
				uint payloadIndex = 0;
				SipNoAnswerTimeout = BitConverter.ToUInt16(payload.Payload, (int)payloadIndex);
				payloadIndex += sizeof(UInt16);
				SipRetransTimer = BitConverter.ToUInt16(payload.Payload, (int)payloadIndex);
				payloadIndex += sizeof(UInt16);
				RTPRTCPLog = payload.Payload[payloadIndex++];
				SipSRTPEnable = payload.Payload[payloadIndex++];
				SipSRTPCipher = payload.Payload[payloadIndex++];
				SipSRTCPEnable = payload.Payload[payloadIndex++];
				DTMFRelayEnable = payload.Payload[payloadIndex++];
				DTMFPayload = payload.Payload[payloadIndex++];
				// Codec bytes go straight into the internal array through the getter, with no
				// validation or event.
				CodecPriority[0] = payload.Payload[payloadIndex++];
				CodecPriority[1] = payload.Payload[payloadIndex++];
				CodecPriority[2] = payload.Payload[payloadIndex++];
				CodecPriority[3] = payload.Payload[payloadIndex++];
				CodecPriority[4] = payload.Payload[payloadIndex++];
				CodecPriority[5] = payload.Payload[payloadIndex++];
				CodecPriority[6] = payload.Payload[payloadIndex++];
				CodecPriority[7] = payload.Payload[payloadIndex++];
				CodecPriority[8] = payload.Payload[payloadIndex++];
				CodecPriority[9] = payload.Payload[payloadIndex++];
				CodecPriority[10] = payload.Payload[payloadIndex++];
				CodecPriority[11] = payload.Payload[payloadIndex++];
				CodecPriority[12] = payload.Payload[payloadIndex++];
				CodecPriority[13] = payload.Payload[payloadIndex++];
				CodecPriority[14] = payload.Payload[payloadIndex++];
				CodecPriority[15] = payload.Payload[payloadIndex++];
				CodecPriority[16] = payload.Payload[payloadIndex++];
				VADThreshold = BitConverter.ToSingle(payload.Payload, (int)payloadIndex);
				payloadIndex += sizeof(float);
				VADNoiseMatching = payload.Payload[payloadIndex++];
				SipSessionTimer = BitConverter.ToUInt16(payload.Payload, (int)payloadIndex);
				payloadIndex += sizeof(UInt16);
				SipMinSETimer = BitConverter.ToUInt16(payload.Payload, (int)payloadIndex);
				payloadIndex += sizeof(UInt16);
				SipRegistrationTimer = BitConverter.ToUInt16(payload.Payload, (int)payloadIndex);
				payloadIndex += sizeof(UInt16);
				VLanPriority = payload.Payload[payloadIndex++];
				VLanID = BitConverter.ToUInt16(payload.Payload, (int)payloadIndex);
				payloadIndex += sizeof(UInt16);
				QosPrecedence = payload.Payload[payloadIndex++];
				QosCustomDSCP = payload.Payload[payloadIndex++];
				// With isCopy true the stored ID is kept. The 4 ID bytes are not read, but the
				// index still advances, so the fields after them stay aligned.
				if (!isCopy)
				{
					ID = BitConverter.ToUInt32(payload.Payload, (int)payloadIndex);
				}
				payloadIndex += sizeof(UInt32);
				// A payload byte of 2 for any of these three is treated as a toggle command and is
				// not stored. GetPayloadData itself writes only the stored 0 or 1 here.
				SipRTCPEnable = payload.Payload[payloadIndex++];
				VADEnable = payload.Payload[payloadIndex++];
				VLanEnabled = payload.Payload[payloadIndex++];
				SipRTPBasePort = BitConverter.ToInt32(payload.Payload, (int)payloadIndex);
				payloadIndex += sizeof(Int32);
				// ByteArrayToPayload takes payloadIndex by reference and the next read starts
				// where it leaves off, so the nested payloads must be read in the order
				// GetPayloadData wrote them.
				C1Packet.SPayload localNumberPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadIndex);
				// Decoded as UTF-8. If the decoded string is longer than 16 characters, the setter
				// drops it and the old number stays.
				LocalNumber = System.Text.UTF8Encoding.UTF8.GetString(localNumberPayload.Payload);
				C1Packet.SPayload lastNumberDialedPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadIndex);
				LastNumberDialed = System.Text.UTF8Encoding.UTF8.GetString(lastNumberDialedPayload.Payload);
				C1Packet.SPayload callControlLogPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadIndex);
				CallControlLog = System.Text.UTF8Encoding.UTF8.GetString(callControlLogPayload.Payload);
				C1Packet.SPayload sipLogPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadIndex);
				SIPLog = System.Text.UTF8Encoding.UTF8.GetString(sipLogPayload.Payload);
				// With isCopy true the location bytes are neither read nor applied. The location
				// is the last part, so skipping it misaligns nothing.
				if (!isCopy)
				{
					C1Packet.SPayload newpayload = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadIndex);
					LocationID.SetPayloadData(newpayload, isCopy);
				}
			}
			catch
			{
				flag = false;
			}
		}
		else
		{
			flag = false;
		}
		return flag;
	}
	
	/// <summary>
	/// Builds this object's location path as the given parent path plus one node for this object,
	/// carrying its ID and the VoipCommon object type. With addNode false nothing changes. For
	/// example, 2 parent nodes give a 3-node path whose last node is this object. Count is stored
	/// as a byte, so 255 parent nodes would wrap the count of 256 to 0.
	/// </summary>
	public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode=true)
	{
		if (addNode)
		{
			CIDNode newNode = new CIDNode();
			// The ID is copied now, so a later change to ID does not update this node.
			newNode.ObjectID = this.ID;
			newNode.Type = (byte)Constants.EObjects.VoipCommon;
			// A new array is built so the caller's array is left as it was, but the node objects
			// themselves are shared, not cloned. A null nodes throws NullReferenceException here.
			CIDNode[] newNodeArray = new CIDNode[nodes.Length + 1];
			for (int i = 0; i < nodes.Length; i++)
			{
				newNodeArray[i] = nodes[i];
			}
			newNodeArray[newNodeArray.Length - 1] = newNode;
			
			LocationID.VersionNumber = 1;
			LocationID.Count = (byte)newNodeArray.Length;
			LocationID.IDNode = newNodeArray;
			C1Packet.SPayload payload;
			// TotalSize is taken from the serialised length only after Count and IDNode are set,
			// so it measures the new path.
			LocationID.GetPayloadData(out payload);
			LocationID.TotalSize = payload.Header.PayloadLength;
		}
	}
	
	/// <summary>
	/// Each node of this object's path must equal the node at the same index in locationid. If the
	/// two paths are the same length the result is this; if locationid is longer the search goes to
	/// GetLocalObjectFromChild, which returns null in this class; otherwise the result is null. For
	/// example, own path [A, B] returns this for [A, B], goes to the child hook for [A, B, C], and
	/// returns null for [A, X] or [A].
	/// </summary>
	public virtual object GetLocalObject(RmrProtocol.CLocationID locationid)
	{
		object obj = null;
		
		CLocationID currentlocationid = this.LocationID;
		
		// A shorter request cannot name this object, and this check keeps the loop index below
		// locationid.Count.
		if (currentlocationid.Count <= locationid.Count)
		{
			bool match = true;
			for (ushort i = 0; i < currentlocationid.Count; i++)
			{
				if (!currentlocationid.IDNode[i].Equals(locationid.IDNode[i]))
				{
					match = false;
					break;
				}
			}
			if (match)
			{
				if (locationid.Count > currentlocationid.Count)
				{
					obj = this.GetLocalObjectFromChild(locationid);
				}
				else
				{
					obj = this;
				}
			}
		}
		
		return obj;
	}
	
	/// <summary>
	/// Uses the same prefix match as GetLocalObject. On an exact match with a CVoipCommon,
	/// SetValues copies all settings from obj, while a deeper path goes to SetLocalObjectToChild,
	/// which returns false here. Returns false on a mismatch or when obj is another type.
	/// </summary>
	public virtual bool SetLocalObject(RmrProtocol.CLocationID locationid, object obj)
	{
		bool success = false;
		
		CLocationID currentlocationid = this.LocationID;
		
		if (currentlocationid.Count <= locationid.Count)
		{
			bool match = true;
			for (ushort i = 0; i < currentlocationid.Count; i++)
			{
				if (!currentlocationid.IDNode[i].Equals(locationid.IDNode[i]))
				{
					match = false;
					break;
				}
			}
			if (match)
			{
				if (locationid.Count > currentlocationid.Count)
				{
					success = this.SetLocalObjectToChild(locationid, obj);
				}
				else
				{
					if (obj is CVoipCommon)
					{
						this.SetValues((CVoipCommon)obj);
						// SetValues gives this object a copy of obj's location, so the reference
						// saved before the copy is put back. Without this line the object would
						// answer to obj's path afterwards.
						this.LocationID = currentlocationid;
						
						success = true;
					}
				}
			}
		}
		return success;
	}
	
	/// <summary>
	/// Returns the boxed value of the setting whose _PropertyID matches, or null when the location
	/// does not match or the ID is unknown. The box holds the property's own type, so callers must
	/// unbox to UInt16 for 37, byte for 39, and so on. For 48 the live CodecPriority array is
	/// returned, so writing into it changes this object.
	/// </summary>
	public virtual object GetValue(CLocationID locationid, UInt32 propertyid)
	{
		object value = null;
		
		object obj = this.GetLocalObject(locationid);
		if (obj != null)
		{
			if (obj is CVoipCommon)
			{
				switch (propertyid)
				{
					case 37:
					{
						value = this.SipNoAnswerTimeout;
						break;
					}
					case 38:
					{
						value = this.SipRetransTimer;
						break;
					}
					case 39:
					{
						value = this.RTPRTCPLog;
						break;
					}
					case 41:
					{
						value = this.SipSRTPEnable;
						break;
					}
					case 42:
					{
						value = this.SipSRTPCipher;
						break;
					}
					case 45:
					{
						value = this.SipSRTCPEnable;
						break;
					}
					case 46:
					{
						value = this.DTMFRelayEnable;
						break;
					}
					case 47:
					{
						value = this.DTMFPayload;
						break;
					}
					case 48:
					{
						value = this.CodecPriority;
						break;
					}
					case 49:
					{
						value = this.VADThreshold;
						break;
					}
					case 51:
					{
						value = this.VADNoiseMatching;
						break;
					}
					case 52:
					{
						value = this.SipSessionTimer;
						break;
					}
					case 53:
					{
						value = this.SipMinSETimer;
						break;
					}
					case 54:
					{
						value = this.SipRegistrationTimer;
						break;
					}
					case 104:
					{
						value = this.VLanPriority;
						break;
					}
					case 105:
					{
						value = this.VLanID;
						break;
					}
					case 106:
					{
						value = this.QosPrecedence;
						break;
					}
					case 107:
					{
						value = this.QosCustomDSCP;
						break;
					}
					case 154:
					{
						value = this.ID;
						break;
					}
					case 65598:
					{
						value = this.SipRTCPEnable;
						break;
					}
					case 65599:
					{
						value = this.VADEnable;
						break;
					}
					case 65600:
					{
						value = this.VLanEnabled;
						break;
					}
					case 65601:
					{
						value = this.SipRTPBasePort;
						break;
					}
					case 65602:
					{
						value = this.LocalNumber;
						break;
					}
					case 65603:
					{
						value = this.LastNumberDialed;
						break;
					}
					case 65604:
					{
						value = this.CallControlLog;
						break;
					}
					case 65605:
					{
						value = this.SIPLog;
						break;
					}
				}
			}
		}
		return value;
	}
	
	/// <summary>
	/// Converts value with Convert to the property's type and assigns it, after the same location
	/// match as GetValue. A result of true only says the location matched: it is also returned for
	/// an unknown property ID, or when the setter silently rejects the value. Conversion errors,
	/// such as Convert.ToByte(300) overflowing or a non-numeric string, are not caught and reach
	/// the caller.
	/// </summary>
	public virtual bool SetValue(CLocationID locationid, UInt32 propertyid, object value)
	{
		bool success = false;
		
		object obj = this.GetLocalObject(locationid);
		if (obj != null)
		{
			if (obj is CVoipCommon)
			{
				switch (propertyid)
				{
					case 37:
					{
						this.SipNoAnswerTimeout = Convert.ToUInt16(value);
						break;
					}
					case 38:
					{
						this.SipRetransTimer = Convert.ToUInt16(value);
						break;
					}
					case 39:
					{
						this.RTPRTCPLog = Convert.ToByte(value);
						break;
					}
					case 41:
					{
						this.SipSRTPEnable = Convert.ToByte(value);
						break;
					}
					case 42:
					{
						this.SipSRTPCipher = Convert.ToByte(value);
						break;
					}
					case 45:
					{
						this.SipSRTCPEnable = Convert.ToByte(value);
						break;
					}
					case 46:
					{
						this.DTMFRelayEnable = Convert.ToByte(value);
						break;
					}
					case 47:
					{
						this.DTMFPayload = Convert.ToByte(value);
						break;
					}
					case 48:
					{
						// Cast, not converted: value must already be a byte[] of at most 17
						// entries. Otherwise the cast throws InvalidCastException or the setter
						// throws.
						this.CodecPriority = (byte[])value;
						break;
					}
					case 49:
					{
						this.VADThreshold = Convert.ToSingle(value);
						break;
					}
					case 51:
					{
						this.VADNoiseMatching = Convert.ToByte(value);
						break;
					}
					case 52:
					{
						this.SipSessionTimer = Convert.ToUInt16(value);
						break;
					}
					case 53:
					{
						this.SipMinSETimer = Convert.ToUInt16(value);
						break;
					}
					case 54:
					{
						this.SipRegistrationTimer = Convert.ToUInt16(value);
						break;
					}
					case 104:
					{
						this.VLanPriority = Convert.ToByte(value);
						break;
					}
					case 105:
					{
						this.VLanID = Convert.ToUInt16(value);
						break;
					}
					case 106:
					{
						this.QosPrecedence = Convert.ToByte(value);
						break;
					}
					case 107:
					{
						this.QosCustomDSCP = Convert.ToByte(value);
						break;
					}
					case 154:
					{
						this.ID = Convert.ToUInt32(value);
						break;
					}
					case 65598:
					{
						// Passing 2 here toggles the setting rather than storing 2.
						this.SipRTCPEnable = Convert.ToByte(value);
						break;
					}
					case 65599:
					{
						this.VADEnable = Convert.ToByte(value);
						break;
					}
					case 65600:
					{
						this.VLanEnabled = Convert.ToByte(value);
						break;
					}
					case 65601:
					{
						this.SipRTPBasePort = Convert.ToInt32(value);
						break;
					}
					case 65602:
					{
						this.LocalNumber = Convert.ToString(value);
						break;
					}
					case 65603:
					{
						this.LastNumberDialed = Convert.ToString(value);
						break;
					}
					case 65604:
					{
						this.CallControlLog = Convert.ToString(value);
						break;
					}
					case 65605:
					{
						this.SIPLog = Convert.ToString(value);
						break;
					}
				}
				success = true;
			}
		}
		return success;
	}
	
	/// <summary>
	/// Each numeric validator first checks the range, then checks that the offset from the minimum
	/// is a multiple of the increment, with the maximum allowed even when off-step. With an
	/// increment of 1 every integer passes the step test, so for integer settings only the range
	/// decides.
	/// </summary>
	protected bool IsValidSipNoAnswerTimeout(UInt16 sipnoanswertimeout)
	{
		bool valid = true;
		if (sipnoanswertimeout < 0 || sipnoanswertimeout > 18000)
		{
			valid = false;
		}
		else if (((sipnoanswertimeout - 0) % 1) != 0 && sipnoanswertimeout != 18000)
		{
			valid = false;
		}
		return valid;
	}
	/// <summary>
	/// Bounds of 0 and 65535 span all of UInt16, so this returns true for any input.
	/// </summary>
	protected bool IsValidSipRetransTimer(UInt16 sipretranstimer)
	{
		bool valid = true;
		if (sipretranstimer < 0 || sipretranstimer > 65535)
		{
			valid = false;
		}
		else if (((sipretranstimer - 0) % 1) != 0 && sipretranstimer != 65535)
		{
			valid = false;
		}
		return valid;
	}
	protected bool IsValidRTPRTCPLog(byte rtprtcplog)
	{
		bool valid = true;
		if (rtprtcplog < 0 || rtprtcplog > 15)
		{
			valid = false;
		}
		else if (((rtprtcplog - 0) % 1) != 0 && rtprtcplog != 15)
		{
			valid = false;
		}
		return valid;
	}
	protected bool IsValidSipSRTPEnable(byte sipsrtpenable)
	{
		bool valid = true;
		if (sipsrtpenable < 0 || sipsrtpenable > 2)
		{
			valid = false;
		}
		else if (((sipsrtpenable - 0) % 1) != 0 && sipsrtpenable != 2)
		{
			valid = false;
		}
		return valid;
	}
	protected bool IsValidSipSRTPCipher(byte sipsrtpcipher)
	{
		bool valid = true;
		if (sipsrtpcipher < 0 || sipsrtpcipher > 2)
		{
			valid = false;
		}
		else if (((sipsrtpcipher - 0) % 1) != 0 && sipsrtpcipher != 2)
		{
			valid = false;
		}
		return valid;
	}
	protected bool IsValidSipSRTCPEnable(byte sipsrtcpenable)
	{
		bool valid = true;
		if (sipsrtcpenable < 0 || sipsrtcpenable > 2)
		{
			valid = false;
		}
		else if (((sipsrtcpenable - 0) % 1) != 0 && sipsrtcpenable != 2)
		{
			valid = false;
		}
		return valid;
	}
	protected bool IsValidDTMFRelayEnable(byte dtmfrelayenable)
	{
		bool valid = true;
		if (dtmfrelayenable < 0 || dtmfrelayenable > 2)
		{
			valid = false;
		}
		else if (((dtmfrelayenable - 0) % 1) != 0 && dtmfrelayenable != 2)
		{
			valid = false;
		}
		return valid;
	}
	/// <summary>
	/// For example, 95 fails the range check, while 96 and 127 pass.
	/// </summary>
	protected bool IsValidDTMFPayload(byte dtmfpayload)
	{
		bool valid = true;
		if (dtmfpayload < 96 || dtmfpayload > 127)
		{
			valid = false;
		}
		else if (((dtmfpayload - 96) % 1) != 0 && dtmfpayload != 127)
		{
			valid = false;
		}
		return valid;
	}
	/// <summary>
	/// Every byte lies in 0 to 255, so this returns true for any input, and the CodecPriority
	/// setter's throw path is never reached.
	/// </summary>
	protected bool IsValidCodecPriority(byte codecpriority)
	{
		bool valid = true;
		if (codecpriority < 0 || codecpriority > 255)
		{
			valid = false;
		}
		else if (((codecpriority - 0) % 1) != 0 && codecpriority != 255)
		{
			valid = false;
		}
		return valid;
	}
	/// <summary>
	/// Scaling to thousandths lets the step test use an exact integer remainder. The value times
	/// 1000 is rounded to Int64, range-checked against -20000 to 10000, and must be a multiple of
	/// 500, that is, of 0.5. For example, -7.5 gives -7500 with remainder 0, so it is valid; 2.3
	/// gives 2300 with remainder 300, so it is invalid; 10.2 gives 10200, which is out of range.
	/// </summary>
	protected bool IsValidVADThreshold(float vadthreshold)
	{
		bool valid = true;
		if (Convert.ToInt64(vadthreshold * 1000) < Convert.ToInt64(-20000) || Convert.ToInt64(vadthreshold * 1000) > Convert.ToInt64(10000))
		{
			valid = false;
		}
		else if ((Convert.ToInt64(vadthreshold * 1000) % Convert.ToInt64(500)) != 0 && vadthreshold != 10)
		{
			valid = false;
		}
		return valid;
	}
	protected bool IsValidVADNoiseMatching(byte vadnoisematching)
	{
		bool valid = true;
		if (vadnoisematching < 0 || vadnoisematching > 2)
		{
			valid = false;
		}
		else if (((vadnoisematching - 0) % 1) != 0 && vadnoisematching != 2)
		{
			valid = false;
		}
		return valid;
	}
	protected bool IsValidSipSessionTimer(UInt16 sipsessiontimer)
	{
		bool valid = true;
		if (sipsessiontimer < 0 || sipsessiontimer > 65535)
		{
			valid = false;
		}
		else if (((sipsessiontimer - 0) % 1) != 0 && sipsessiontimer != 65535)
		{
			valid = false;
		}
		return valid;
	}
	protected bool IsValidSipMinSETimer(UInt16 sipminsetimer)
	{
		bool valid = true;
		if (sipminsetimer < 0 || sipminsetimer > 65535)
		{
			valid = false;
		}
		else if (((sipminsetimer - 0) % 1) != 0 && sipminsetimer != 65535)
		{
			valid = false;
		}
		return valid;
	}
	protected bool IsValidSipRegistrationTimer(UInt16 sipregistrationtimer)
	{
		bool valid = true;
		if (sipregistrationtimer < 0 || sipregistrationtimer > 65535)
		{
			valid = false;
		}
		else if (((sipregistrationtimer - 0) % 1) != 0 && sipregistrationtimer != 65535)
		{
			valid = false;
		}
		return valid;
	}
	protected bool IsValidVLanPriority(byte vlanpriority)
	{
		bool valid = true;
		if (vlanpriority < 0 || vlanpriority > 7)
		{
			valid = false;
		}
		else if (((vlanpriority - 0) % 1) != 0 && vlanpriority != 7)
		{
			valid = false;
		}
		return valid;
	}
	/// <summary>
	/// A lower bound of 1 means a VLanID of 0 fails.
	/// </summary>
	protected bool IsValidVLanID(UInt16 vlanid)
	{
		bool valid = true;
		if (vlanid < 1 || vlanid > 4094)
		{
			valid = false;
		}
		else if (((vlanid - 1) % 1) != 0 && vlanid != 4094)
		{
			valid = false;
		}
		return valid;
	}
	protected bool IsValidQosPrecedence(byte qosprecedence)
	{
		bool valid = true;
		if (qosprecedence < 0 || qosprecedence > 8)
		{
			valid = false;
		}
		else if (((qosprecedence - 0) % 1) != 0 && qosprecedence != 8)
		{
			valid = false;
		}
		return valid;
	}
	protected bool IsValidQosCustomDSCP(byte qoscustomdscp)
	{
		bool valid = true;
		if (qoscustomdscp < 0 || qoscustomdscp > 63)
		{
			valid = false;
		}
		else if (((qoscustomdscp - 0) % 1) != 0 && qoscustomdscp != 63)
		{
			valid = false;
		}
		return valid;
	}
	protected bool IsValidID(UInt32 id)
	{
		bool valid = true;
		if (id < 0 || id > 4294967040)
		{
			valid = false;
		}
		else if (((id - 0) % 1) != 0 && id != 4294967040)
		{
			valid = false;
		}
		return valid;
	}
	protected bool IsValidSipRTCPEnable(byte siprtcpenable)
	{
		bool valid = true;
		if (siprtcpenable < 0 || siprtcpenable > 2)
		{
			valid = false;
		}
		else if (((siprtcpenable - 0) % 1) != 0 && siprtcpenable != 2)
		{
			valid = false;
		}
		return valid;
	}
	protected bool IsValidVADEnable(byte vadenable)
	{
		bool valid = true;
		if (vadenable < 0 || vadenable > 2)
		{
			valid = false;
		}
		else if (((vadenable - 0) % 1) != 0 && vadenable != 2)
		{
			valid = false;
		}
		return valid;
	}
	protected bool IsValidVLanEnabled(byte vlanenabled)
	{
		bool valid = true;
		if (vlanenabled < 0 || vlanenabled > 2)
		{
			valid = false;
		}
		else if (((vlanenabled - 0) % 1) != 0 && vlanenabled != 2)
		{
			valid = false;
		}
		return valid;
	}
	/// <summary>
	/// For example, 1023 fails, while 1024 and 65535 pass.
	/// </summary>
	protected bool IsValidSipRTPBasePort(Int32 siprtpbaseport)
	{
		bool valid = true;
		if (siprtpbaseport < 1024 || siprtpbaseport > 65535)
		{
			valid = false;
		}
		else if (((siprtpbaseport - 1024) % 1) != 0 && siprtpbaseport != 65535)
		{
			valid = false;
		}
		return valid;
	}
	/// <summary>
	/// Null fails here, which is why the string setters ignore null instead of storing it. The
	/// empty string passes, since a length is never below 0 and only the upper limit can reject.
	/// </summary>
	protected bool IsValidLocalNumber(string localnumber)
	{
		bool valid = true;
		if (localnumber == null || localnumber.Length < 0 || localnumber.Length > 16)
		{
			valid = false;
		}
		return valid;
	}
	protected bool IsValidLastNumberDialed(string lastnumberdialed)
	{
		bool valid = true;
		if (lastnumberdialed == null || lastnumberdialed.Length < 0 || lastnumberdialed.Length > 45)
		{
			valid = false;
		}
		return valid;
	}
	protected bool IsValidCallControlLog(string callcontrollog)
	{
		bool valid = true;
		if (callcontrollog == null || callcontrollog.Length < 0 || callcontrollog.Length > 5000)
		{
			valid = false;
		}
		return valid;
	}
	protected bool IsValidSIPLog(string siplog)
	{
		bool valid = true;
		if (siplog == null || siplog.Length < 0 || siplog.Length > 5000)
		{
			valid = false;
		}
		return valid;
	}
	
	/// <summary>
	/// Compares only the location, passing other unchanged to CLocationID.Equals.
	/// </summary>
	public bool LocationIDEquals(CLocationID other)
	{
        bool isequal = true;
        
        isequal = this._LocationID.Equals(other);
        
        return isequal;
	}
	
	/// <summary>
	/// Hook for derived types that hold child objects. GetLocalObject calls it when the requested
	/// path is longer than this object's, and here there are no children, so it returns null.
	/// </summary>
	protected virtual object GetLocalObjectFromChild(CLocationID locationid)
	{
		object obj = null;
		
		
		
		return obj;
	}
	/// <summary>
	/// Counterpart hook for SetLocalObject. It returns false here, so setting a deeper path on a
	/// plain CVoipCommon reports failure.
	/// </summary>
	protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
	{
		bool success = false;
		
		
		
		return success;
	}
	
	/// <summary>
	/// Raised by the validated and toggle setters, including when SetDefaultValues, SetValues and
	/// SetPayloadData go through them, with the property name written in each setter. The
	/// CodecPriority setter, codec index writes and LocationID assignment do not raise it.
	/// </summary>
	public event PropertyChangedEventHandler PropertyChanged;
	/// <summary>
	/// With no subscriber nothing happens. Handlers run synchronously inside the setter, after the
	/// new value is stored.
	/// </summary>
	protected void OnPropertyChanged(string name)
	{
		if (this.PropertyChanged != null )
		{
			this.PropertyChanged(this, new PropertyChangedEventArgs(name));
		}
	}
}
}
