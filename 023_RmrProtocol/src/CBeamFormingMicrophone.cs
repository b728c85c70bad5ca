/*
 * Models a beam-forming microphone channel as validated device settings, two owned child objects
 * (a gate and a noise-cancellation block), and the code that moves them to and from binary
 * payloads. Most setters check the value against the static range definitions, store it in the
 * private SBeamFormingMicrophone struct and raise PropertyChanged; a rejected value is dropped
 * without error. GetPayloadData and SetPayloadData write and read one fixed field sequence: the
 * base channel block, the fixed-size fields with the serial number among them, the nested string
 * payloads, and last the gate and noise-cancellation payloads. Location IDs route GetValue,
 * SetValue and object lookups either to this microphone, keyed by numeric property ID, or down to
 * a child.
 */
using System;
using System.Runtime.InteropServices;
namespace RmrProtocol
{
	/// <summary>
	/// Besides the inherited channel state, each instance owns one gate and one noise-cancellation
	/// object. SetDefaultValues resets both, SetValues deep-copies them, Equals compares them and
	/// the payload code serializes them after the microphone's own fields. Setters report changes
	/// through OnPropertyChanged with the property name.
	/// </summary>
	public class CBeamFormingMicrophone : CChannel, IBeamFormingMicrophone, IChannel, System.ComponentModel.INotifyPropertyChanged
	{
		#region Constructors
		
		/// <summary>
		/// Runs the base constructor, gives the struct's reference fields non-null values, then
		/// applies the defaults through the public setters. The result is an object whose every
		/// field passes its validator.
		/// </summary>
		public CBeamFormingMicrophone() : base()
		{
			// The zone array has eight entries, matching BFZoneEnabled_ArrayCount.
			// GetBFZoneEnabled, SetBFZoneEnabled, Equals, IsValid and both payload methods index
			// zones 0 to 7 directly, so every one of them relies on this length.
			_BeamFormingMicrophone.BFZoneEnabled = new byte[8];
			// A new struct holds null references, so each string field starts as empty. The string
			// validators reject null, and the payload code passes these strings straight to
			// CreateStringPayload.
			_BeamFormingMicrophone.SerialNumber = String.Empty;
			_BeamFormingMicrophone.MuteOffCommand = String.Empty;
			_BeamFormingMicrophone.MuteOnCommand = String.Empty;
			_BeamFormingMicrophone.DeviceVersion = String.Empty;
			_BeamFormingMicrophone.SatDSPVersion = String.Empty;
			_BeamFormingMicrophone.FpgaVersion = String.Empty;
			_BeamFormingMicrophone.BlackfinVersion = String.Empty;
			_BeamFormingMicrophone.HostDSPVersion = String.Empty;
			// SetDefaultValues creates the zone array again and rewrites every string, so the
			// assignments above only cover the object until it runs.
			SetDefaultValues();
		}
		
		/// <summary>
		/// Copy constructor. this() first builds a fully defaulted object, then SetValues
		/// overwrites each field from the source. A source value that a setter rejects leaves the
		/// default in place rather than failing.
		/// </summary>
		public CBeamFormingMicrophone(CBeamFormingMicrophone beamformingmicrophone) : this()
		{
			SetValues(beamformingmicrophone);
		}
		
		~CBeamFormingMicrophone()
		{
		}
		
		#endregion
		
		#region SBeamFormingMicrophone Structure
		
		/// <summary>
		/// Groups every microphone-specific setting so Equals, IsValid and the payload code can
		/// read fields directly, without the properties' validation or notification. The struct
		/// holds an array and strings, and GetPayloadData builds the wire bytes field by field
		/// rather than from this layout.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
		private struct SBeamFormingMicrophone
		{
			/// <summary>
			/// Range 0 to 60 in steps of 0.5; four bytes on the wire.
			/// </summary>
			public Single OffAttenuation;
			public byte DecayRate;
			public byte MixerSelection;
			/// <summary>
			/// Range -80 to 0 in steps of 0.5; four bytes on the wire, right after MixerSelection.
			/// </summary>
			public Single AmbientLevel;
			public byte NonLinearProcessing;
			public byte HDEchoCancelMode;
			public byte BFMode;
			/// <summary>
			/// Eight bytes after construction, one per zone, each limited to 0 to 2 by
			/// BFZoneEnabled_Max.
			/// </summary>
			public byte[] BFZoneEnabled;
			public byte NotchSuccess;
			public byte NotchUse;
			/// <summary>
			/// Held as a .NET string; it travels as its own nested UTF-8 payload, placed between
			/// NotchUse and AdaptiveAmbientEnable.
			/// </summary>
			public String SerialNumber;
			public byte AdaptiveAmbientEnable;
			public byte ChairmanOverrideEnable;
			public byte SpeechLevelEnable;
			public byte HDEchoCancelEnable;
			public byte HDReferenceSelectionChannel_3;
			public byte HDReferenceSelectionChannel_1;
			public byte HDReferenceSelectionChannel_2;
			public byte HDReferenceSelectionObject_3;
			public byte HDReferenceSelectionObject_1;
			public byte HDReferenceSelectionObject_2;
			public byte MuteCommandDeviceID;
			/// <summary>
			/// The only four-byte integer field, limited by DeviceID_Max; it is written between
			/// MuteCommandDeviceID and MuteCommandDeviceTypeID.
			/// </summary>
			public UInt32 DeviceID;
			public byte MuteCommandDeviceTypeID;
			/// <summary>
			/// The two mute commands and the five version strings travel as consecutive nested
			/// UTF-8 payloads in this declaration order.
			/// </summary>
			public String MuteOffCommand;
			public String MuteOnCommand;
			public String DeviceVersion;
			public String SatDSPVersion;
			public String FpgaVersion;
			public String BlackfinVersion;
			public String HostDSPVersion;
		}
		
		#endregion
		
		#region Instance Variables
		
		/// <summary>
		/// Value-type storage for all device fields. It is a class field, not a local copy, so
		/// writes through _BeamFormingMicrophone.X persist.
		/// </summary>
		private SBeamFormingMicrophone _BeamFormingMicrophone = new SBeamFormingMicrophone();
		/// <summary>
		/// Owned children. The Gate and NoiseCancellation setters replace these references as
		/// given, with no validation and no copy.
		/// </summary>
		private CGate _Gate = new CGate();
		private CNoiseCancellation _NoiseCancellation = new CNoiseCancellation();
		
		#endregion
		
		#region Device Properties
		
		/// <summary>
		/// Pattern shared by the scalar properties below: the setter validates, stores into
		/// _BeamFormingMicrophone and raises PropertyChanged. A rejected value changes nothing and
		/// raises nothing. Example: setting 12.3 fails the 0.5-step test, so the previous value
		/// stays and no event fires.
		/// </summary>
		public Single OffAttenuation
		{
			// Reads the stored value without validation; the struct field is the only storage for
			// this property.
			get { return _BeamFormingMicrophone.OffAttenuation; }
			set
			{
				// No exception on a bad value: callers learn of a rejection only by reading the
				// property back.
				if (IsValidOffAttenuation(value) == true)
				{
					_BeamFormingMicrophone.OffAttenuation = value;
					// Raised only after a successful store, with the property name as a literal
					// string; renaming the property means updating this string as well.
					OnPropertyChanged("OffAttenuation");
				}
			}
		}
		
		/// <summary>
		/// Accepts 1 to 3; 0 or 4 is silently ignored.
		/// </summary>
		public byte DecayRate
		{
			get { return _BeamFormingMicrophone.DecayRate; }
			set
			{
				if (IsValidDecayRate(value) == true)
				{
					_BeamFormingMicrophone.DecayRate = value;
					OnPropertyChanged("DecayRate");
				}
			}
		}
		
		/// <summary>
		/// Accepts 1 to 10; 0 is rejected, so this setter can never bring the field to zero.
		/// </summary>
		public byte MixerSelection
		{
			get { return _BeamFormingMicrophone.MixerSelection; }
			set
			{
				if (IsValidMixerSelection(value) == true)
				{
					_BeamFormingMicrophone.MixerSelection = value;
					OnPropertyChanged("MixerSelection");
				}
			}
		}
		
		/// <summary>
		/// Accepts -80 to 0 in 0.5 steps; positive values are dropped. Example: -3.5 is stored,
		/// -3.3 is not.
		/// </summary>
		public Single AmbientLevel
		{
			get { return _BeamFormingMicrophone.AmbientLevel; }
			set
			{
				if (IsValidAmbientLevel(value) == true)
				{
					_BeamFormingMicrophone.AmbientLevel = value;
					OnPropertyChanged("AmbientLevel");
				}
			}
		}
		
		/// <summary>
		/// Accepts 0 to 3.
		/// </summary>
		public byte NonLinearProcessing
		{
			get { return _BeamFormingMicrophone.NonLinearProcessing; }
			set
			{
				if (IsValidNonLinearProcessing(value) == true)
				{
					_BeamFormingMicrophone.NonLinearProcessing = value;
					OnPropertyChanged("NonLinearProcessing");
				}
			}
		}
		
		/// <summary>
		/// Accepts 0 to 3, the same range as NonLinearProcessing.
		/// </summary>
		public byte HDEchoCancelMode
		{
			get { return _BeamFormingMicrophone.HDEchoCancelMode; }
			set
			{
				if (IsValidHDEchoCancelMode(value) == true)
				{
					_BeamFormingMicrophone.HDEchoCancelMode = value;
					OnPropertyChanged("HDEchoCancelMode");
				}
			}
		}
		
		/// <summary>
		/// Accepts 1 to 4; the default 1 equals BFMode_Min.
		/// </summary>
		public byte BFMode
		{
			get { return _BeamFormingMicrophone.BFMode; }
			set
			{
				if (IsValidBFMode(value) == true)
				{
					_BeamFormingMicrophone.BFMode = value;
					OnPropertyChanged("BFMode");
				}
			}
		}
		
		/// <summary>
		/// Unlike the scalar properties, this setter throws on bad input instead of ignoring it,
		/// and it raises no PropertyChanged.
		/// </summary>
		public byte[] BFZoneEnabled
		{
			// Returns the stored array itself. A caller writing BFZoneEnabled[i] changes the state
			// directly, with no range check and no notification; SetDefaultValues, SetValues and
			// SetPayloadData assign zones this way.
			get { return _BeamFormingMicrophone.BFZoneEnabled; }
			set
			{
				int i;
				// Every element is checked before anything is stored, so a failing element leaves
				// the previous array untouched. A null value throws NullReferenceException here
				// when Length is read.
				for (i = 0; i < value.Length; i++)
				{
					if (IsValidBFZoneEnabled(value[i]) == false)
					{
						// The parameter name carries the failing index: a fifth byte of 5 is
						// reported as value[4].
						throw new ArgumentOutOfRangeException("value[" + i + "]", "value is out of range");
					}
				}
				// A fresh array of the current length, eight, replaces the old one, so an array a
				// caller got earlier from the getter no longer reflects the stored state. Shorter
				// input leaves the tail zero: {1,0,1} becomes {1,0,1,0,0,0,0,0}.
				_BeamFormingMicrophone.BFZoneEnabled = new byte[_BeamFormingMicrophone.BFZoneEnabled.Length];
				// CopyTo throws ArgumentException if value has more than eight elements; by then
				// the stored array has already been replaced by the zero-filled one.
				value.CopyTo(_BeamFormingMicrophone.BFZoneEnabled, 0);
			}
		}
		/// <summary>
		/// Bounds-checked read of one zone: indexes 0 to 7 are valid, and 8 or a negative index
		/// throws ArgumentOutOfRangeException.
		/// </summary>
		public byte GetBFZoneEnabled(int index)
		{
			// The limit 8 is written as a literal here and in SetBFZoneEnabled; it has to stay
			// equal to the array length.
			if (index < 0 || index >= 8)
			{
				throw new ArgumentOutOfRangeException("index", "index is out of range");
			}
			return _BeamFormingMicrophone.BFZoneEnabled[index];
		}
		/// <summary>
		/// Non-throwing counterpart of the array setter. It returns false for a bad index or a
		/// value above 2 and leaves the zone unchanged.
		/// </summary>
		public bool SetBFZoneEnabled(int index, byte bfzoneenabled)
		{
			bool success = false;
			// The index test comes first, so a bad index never reaches the array and cannot throw.
			if(index >= 0 && index < 8 && IsValidBFZoneEnabled(bfzoneenabled) == true)
			{
				// Writes into the existing array and raises no PropertyChanged; a 2 is stored as
				// it is, with no toggle.
				_BeamFormingMicrophone.BFZoneEnabled[index] = bfzoneenabled;
				success = true;
			}
			// true only when the zone was actually written.
			return success;
		}
		
		/// <summary>
		/// Range 0 to 2. NotchSuccess_ReadOnly is true, but this setter, SetPayloadData and
		/// SetValue with ID 100 still write it.
		/// </summary>
		public byte NotchSuccess
		{
			get { return _BeamFormingMicrophone.NotchSuccess; }
			set
			{
				if (IsValidNotchSuccess(value) == true)
				{
					_BeamFormingMicrophone.NotchSuccess = value;
					OnPropertyChanged("NotchSuccess");
				}
			}
		}
		
		/// <summary>
		/// Range 0 to 2.
		/// </summary>
		public byte NotchUse
		{
			get { return _BeamFormingMicrophone.NotchUse; }
			set
			{
				if (IsValidNotchUse(value) == true)
				{
					_BeamFormingMicrophone.NotchUse = value;
					OnPropertyChanged("NotchUse");
				}
			}
		}
		
		/// <summary>
		/// Accepts any non-null string of at most 20 characters; null or a 21-character string is
		/// ignored. Length counts UTF-16 code units, not the UTF-8 bytes that go on the wire.
		/// </summary>
		public String SerialNumber
		{
			get { return _BeamFormingMicrophone.SerialNumber; }
			set
			{
				if (IsValidSerialNumber(value) == true)
				{
					_BeamFormingMicrophone.SerialNumber = value;
					OnPropertyChanged("SerialNumber");
				}
			}
		}
		
		/// <summary>
		/// Range 0 to 2, where 2 is a command rather than a state: it flips the stored value
		/// between 0 and 1. Only 0 or 1 is ever stored, so a flip always lands on the other state.
		/// PropertyChanged fires for a direct set and for a toggle.
		/// </summary>
		public byte AdaptiveAmbientEnable
		{
			get { return _BeamFormingMicrophone.AdaptiveAmbientEnable; }
			set
			{
				if (IsValidAdaptiveAmbientEnable(value) == true)
				{
					// The toggle reads the current stored value, so its result depends on what was
					// set before.
					if (value == 2)
					{
						if (_BeamFormingMicrophone.AdaptiveAmbientEnable == 0)
						{
							// 0 becomes 1.
							_BeamFormingMicrophone.AdaptiveAmbientEnable++;
						}
						else
						{
							// Any non-zero stored value, which here can only be 1, becomes 0.
							_BeamFormingMicrophone.AdaptiveAmbientEnable--;
						}
					}
					else
					{
						_BeamFormingMicrophone.AdaptiveAmbientEnable = value;
					}
					OnPropertyChanged("AdaptiveAmbientEnable");
				}
			}
		}
		
		/// <summary>
		/// Same toggle rule as AdaptiveAmbientEnable: 0 or 1 is stored, 2 flips the current value.
		/// Example: stored 1, set 2, result 0; set 2 again, result 1.
		/// </summary>
		public byte ChairmanOverrideEnable
		{
			get { return _BeamFormingMicrophone.ChairmanOverrideEnable; }
			set
			{
				if (IsValidChairmanOverrideEnable(value) == true)
				{
					if (value == 2)
					{
						if (_BeamFormingMicrophone.ChairmanOverrideEnable == 0)
						{
							_BeamFormingMicrophone.ChairmanOverrideEnable++;
						}
						else
						{
							_BeamFormingMicrophone.ChairmanOverrideEnable--;
						}
					}
					else
					{
						_BeamFormingMicrophone.ChairmanOverrideEnable = value;
					}
					OnPropertyChanged("ChairmanOverrideEnable");
				}
			}
		}
		
		/// <summary>
		/// Same 0/1 storage with 2 as a toggle.
		/// </summary>
		public byte SpeechLevelEnable
		{
			get { return _BeamFormingMicrophone.SpeechLevelEnable; }
			set
			{
				if (IsValidSpeechLevelEnable(value) == true)
				{
					if (value == 2)
					{
						if (_BeamFormingMicrophone.SpeechLevelEnable == 0)
						{
							_BeamFormingMicrophone.SpeechLevelEnable++;
						}
						else
						{
							_BeamFormingMicrophone.SpeechLevelEnable--;
						}
					}
					else
					{
						_BeamFormingMicrophone.SpeechLevelEnable = value;
					}
					OnPropertyChanged("SpeechLevelEnable");
				}
			}
		}
		
		/// <summary>
		/// Same 0/1 storage with 2 as a toggle, the toggle that HDEchoCancelEnable_Description
		/// marks as a command value.
		/// </summary>
		public byte HDEchoCancelEnable
		{
			get { return _BeamFormingMicrophone.HDEchoCancelEnable; }
			set
			{
				if (IsValidHDEchoCancelEnable(value) == true)
				{
					if (value == 2)
					{
						if (_BeamFormingMicrophone.HDEchoCancelEnable == 0)
						{
							_BeamFormingMicrophone.HDEchoCancelEnable++;
						}
						else
						{
							_BeamFormingMicrophone.HDEchoCancelEnable--;
						}
					}
					else
					{
						_BeamFormingMicrophone.HDEchoCancelEnable = value;
					}
					OnPropertyChanged("HDEchoCancelEnable");
				}
			}
		}
		
		/// <summary>
		/// Channel selections accept 1 to 20; 0 is rejected, though a new struct holds 0 until
		/// SetDefaultValues sets 1.
		/// </summary>
		public byte HDReferenceSelectionChannel_3
		{
			get { return _BeamFormingMicrophone.HDReferenceSelectionChannel_3; }
			set
			{
				if (IsValidHDReferenceSelectionChannel_3(value) == true)
				{
					_BeamFormingMicrophone.HDReferenceSelectionChannel_3 = value;
					OnPropertyChanged("HDReferenceSelectionChannel_3");
				}
			}
		}
		
		/// <summary>
		/// Same 1-to-20 rule as channel 3.
		/// </summary>
		public byte HDReferenceSelectionChannel_1
		{
			get { return _BeamFormingMicrophone.HDReferenceSelectionChannel_1; }
			set
			{
				if (IsValidHDReferenceSelectionChannel_1(value) == true)
				{
					_BeamFormingMicrophone.HDReferenceSelectionChannel_1 = value;
					OnPropertyChanged("HDReferenceSelectionChannel_1");
				}
			}
		}
		
		/// <summary>
		/// Same 1-to-20 rule as channel 3.
		/// </summary>
		public byte HDReferenceSelectionChannel_2
		{
			get { return _BeamFormingMicrophone.HDReferenceSelectionChannel_2; }
			set
			{
				if (IsValidHDReferenceSelectionChannel_2(value) == true)
				{
					_BeamFormingMicrophone.HDReferenceSelectionChannel_2 = value;
					OnPropertyChanged("HDReferenceSelectionChannel_2");
				}
			}
		}
		
		/// <summary>
		/// Object selections accept the whole byte range 0 to 255, so this setter never rejects a
		/// value.
		/// </summary>
		public byte HDReferenceSelectionObject_3
		{
			get { return _BeamFormingMicrophone.HDReferenceSelectionObject_3; }
			set
			{
				if (IsValidHDReferenceSelectionObject_3(value) == true)
				{
					_BeamFormingMicrophone.HDReferenceSelectionObject_3 = value;
					OnPropertyChanged("HDReferenceSelectionObject_3");
				}
			}
		}
		
		public byte HDReferenceSelectionObject_1
		{
			get { return _BeamFormingMicrophone.HDReferenceSelectionObject_1; }
			set
			{
				if (IsValidHDReferenceSelectionObject_1(value) == true)
				{
					_BeamFormingMicrophone.HDReferenceSelectionObject_1 = value;
					OnPropertyChanged("HDReferenceSelectionObject_1");
				}
			}
		}
		
		public byte HDReferenceSelectionObject_2
		{
			get { return _BeamFormingMicrophone.HDReferenceSelectionObject_2; }
			set
			{
				if (IsValidHDReferenceSelectionObject_2(value) == true)
				{
					_BeamFormingMicrophone.HDReferenceSelectionObject_2 = value;
					OnPropertyChanged("HDReferenceSelectionObject_2");
				}
			}
		}
		
		/// <summary>
		/// Accepts 0 to 16; 17 and above are ignored.
		/// </summary>
		public byte MuteCommandDeviceID
		{
			get { return _BeamFormingMicrophone.MuteCommandDeviceID; }
			set
			{
				if (IsValidMuteCommandDeviceID(value) == true)
				{
					_BeamFormingMicrophone.MuteCommandDeviceID = value;
					OnPropertyChanged("MuteCommandDeviceID");
				}
			}
		}
		
		/// <summary>
		/// Accepts 0 up to DeviceID_Max; larger values such as UInt32.MaxValue are ignored.
		/// </summary>
		public UInt32 DeviceID
		{
			get { return _BeamFormingMicrophone.DeviceID; }
			set
			{
				if (IsValidDeviceID(value) == true)
				{
					_BeamFormingMicrophone.DeviceID = value;
					OnPropertyChanged("DeviceID");
				}
			}
		}
		
		/// <summary>
		/// Accepts any byte. SetLocationNodes uses this value as the ObjectID of the node it
		/// appends for this microphone.
		/// </summary>
		public byte MuteCommandDeviceTypeID
		{
			get { return _BeamFormingMicrophone.MuteCommandDeviceTypeID; }
			set
			{
				if (IsValidMuteCommandDeviceTypeID(value) == true)
				{
					_BeamFormingMicrophone.MuteCommandDeviceTypeID = value;
					OnPropertyChanged("MuteCommandDeviceTypeID");
				}
			}
		}
		
		/// <summary>
		/// Accepts any non-null string up to 5000 characters; the empty default passes because
		/// MuteOffCommand_Min is 0.
		/// </summary>
		public String MuteOffCommand
		{
			get { return _BeamFormingMicrophone.MuteOffCommand; }
			set
			{
				if (IsValidMuteOffCommand(value) == true)
				{
					_BeamFormingMicrophone.MuteOffCommand = value;
					OnPropertyChanged("MuteOffCommand");
				}
			}
		}
		
		/// <summary>
		/// Same limits as MuteOffCommand.
		/// </summary>
		public String MuteOnCommand
		{
			get { return _BeamFormingMicrophone.MuteOnCommand; }
			set
			{
				if (IsValidMuteOnCommand(value) == true)
				{
					_BeamFormingMicrophone.MuteOnCommand = value;
					OnPropertyChanged("MuteOnCommand");
				}
			}
		}
		
		/// <summary>
		/// The five version strings share one rule: non-null and at most 20 characters.
		/// </summary>
		public String DeviceVersion
		{
			get { return _BeamFormingMicrophone.DeviceVersion; }
			set
			{
				if (IsValidDeviceVersion(value) == true)
				{
					_BeamFormingMicrophone.DeviceVersion = value;
					OnPropertyChanged("DeviceVersion");
				}
			}
		}
		
		public String SatDSPVersion
		{
			get { return _BeamFormingMicrophone.SatDSPVersion; }
			set
			{
				if (IsValidSatDSPVersion(value) == true)
				{
					_BeamFormingMicrophone.SatDSPVersion = value;
					OnPropertyChanged("SatDSPVersion");
				}
			}
		}
		
		public String FpgaVersion
		{
			get { return _BeamFormingMicrophone.FpgaVersion; }
			set
			{
				if (IsValidFpgaVersion(value) == true)
				{
					_BeamFormingMicrophone.FpgaVersion = value;
					OnPropertyChanged("FpgaVersion");
				}
			}
		}
		
		public String BlackfinVersion
		{
			get { return _BeamFormingMicrophone.BlackfinVersion; }
			set
			{
				if (IsValidBlackfinVersion(value) == true)
				{
					_BeamFormingMicrophone.BlackfinVersion = value;
					OnPropertyChanged("BlackfinVersion");
				}
			}
		}
		
		public String HostDSPVersion
		{
			get { return _BeamFormingMicrophone.HostDSPVersion; }
			set
			{
				if (IsValidHostDSPVersion(value) == true)
				{
					_BeamFormingMicrophone.HostDSPVersion = value;
					OnPropertyChanged("HostDSPVersion");
				}
			}
		}
		
		#endregion
		
		#region Child Properties
		
		/// <summary>
		/// Replaces the child reference as given, so the caller and this microphone then share one
		/// object. SetValues uses this setter with fresh copies.
		/// </summary>
		public CGate Gate { get { return _Gate; } set { _Gate = value; } }
		/// <summary>
		/// Same plain reference assignment as Gate.
		/// </summary>
		public CNoiseCancellation NoiseCancellation { get { return _NoiseCancellation; } set { _NoiseCancellation = value; } }
		
		#endregion
		
		#region Device Property Definitions
		
		#region OffAttenuation Definitions
		
		/// <summary>
		/// Static metadata for OffAttenuation. IsValidOffAttenuation reads Min and Max; the step it
		/// tests, 0.5, is a literal there that matches Increment. PropertyID 11 is the key used in
		/// GetValue and SetValue.
		/// </summary>
		public static float OffAttenuation_Max { get { return 60; } }
		public static float OffAttenuation_Min { get { return 0; } }
		public static float OffAttenuation_Default { get { return 0; } }
		public static float OffAttenuation_Increment { get { return (float)0.5; } }
		public static byte OffAttenuation_Precision { get { return 1; } }
		public static bool OffAttenuation_ReadOnly { get { return false; } }
		/// <summary>
		/// ArrayCount 0 marks a scalar property; in this class only BFZoneEnabled has a non-zero
		/// count.
		/// </summary>
		public static UInt32 OffAttenuation_ArrayCount { get { return 0; } }
		public static String OffAttenuation_Description { get { return "OffAttenuation will set the off attenuation value."; } } 
		public static UInt32 OffAttenuation_PropertyID { get { return 11; } }
		
		#endregion
		
		#region DecayRate Definitions
		
		/// <summary>
		/// DecayRate metadata; the description's values 1, 2 and 3 fill the whole Min-to-Max range.
		/// </summary>
		public static byte DecayRate_Max { get { return 3; } }
		public static byte DecayRate_Min { get { return 1; } }
		public static byte DecayRate_Default { get { return 1; } }
		public static byte DecayRate_Increment { get { return 1; } }
		public static byte DecayRate_Precision { get { return 1; } }
		public static bool DecayRate_ReadOnly { get { return false; } }
		public static UInt32 DecayRate_ArrayCount { get { return 0; } }
		public static String DecayRate_Description { get { return "DecayRate will set the decay rate. 1 = slow, 2 = medium, 3 = fast."; } } 
		public static UInt32 DecayRate_PropertyID { get { return 12; } }
		
		#endregion
		
		#region MixerSelection Definitions
		
		/// <summary>
		/// The validator enforces the fixed range 1 to 10 given by Min and Max.
		/// </summary>
		public static byte MixerSelection_Max { get { return 10; } }
		public static byte MixerSelection_Min { get { return 1; } }
		public static byte MixerSelection_Default { get { return 1; } }
		public static byte MixerSelection_Increment { get { return 1; } }
		public static byte MixerSelection_Precision { get { return 1; } }
		public static bool MixerSelection_ReadOnly { get { return false; } }
		public static UInt32 MixerSelection_ArrayCount { get { return 0; } }
		public static String MixerSelection_Description { get { return "The range of this property is the number of gating objects in the device."; } } 
		public static UInt32 MixerSelection_PropertyID { get { return 13; } }
		
		#endregion
		
		#region AmbientLevel Definitions
		
		/// <summary>
		/// AmbientLevel runs from -80 up to 0, so Max is both the upper bound and the default.
		/// </summary>
		public static float AmbientLevel_Max { get { return 0; } }
		public static float AmbientLevel_Min { get { return -80; } }
		public static float AmbientLevel_Default { get { return 0; } }
		public static float AmbientLevel_Increment { get { return (float)0.5; } }
		public static byte AmbientLevel_Precision { get { return 1; } }
		public static bool AmbientLevel_ReadOnly { get { return false; } }
		public static UInt32 AmbientLevel_ArrayCount { get { return 0; } }
		public static String AmbientLevel_Description { get { return "AmbientLevel will set the level of ambient noise to a specific level."; } } 
		public static UInt32 AmbientLevel_PropertyID { get { return 14; } }
		
		#endregion
		
		#region NonLinearProcessing Definitions
		
		/// <summary>
		/// NonLinearProcessing metadata; the four described modes are 0 to 3.
		/// </summary>
		public static byte NonLinearProcessing_Max { get { return 3; } }
		public static byte NonLinearProcessing_Min { get { return 0; } }
		public static byte NonLinearProcessing_Default { get { return 0; } }
		public static byte NonLinearProcessing_Increment { get { return 1; } }
		public static byte NonLinearProcessing_Precision { get { return 1; } }
		public static bool NonLinearProcessing_ReadOnly { get { return false; } }
		public static UInt32 NonLinearProcessing_ArrayCount { get { return 0; } }
		public static String NonLinearProcessing_Description { get { return "NonLinearProcessing set the type of non linear processing. 0 = off, 1 = soft, 2 = medium, 3 = aggressive."; } } 
		public static UInt32 NonLinearProcessing_PropertyID { get { return 17; } }
		
		#endregion
		
		#region HDEchoCancelMode Definitions
		
		/// <summary>
		/// HDEchoCancelMode metadata; the four described modes are 0 to 3.
		/// </summary>
		public static byte HDEchoCancelMode_Max { get { return 3; } }
		public static byte HDEchoCancelMode_Min { get { return 0; } }
		public static byte HDEchoCancelMode_Default { get { return 0; } }
		public static byte HDEchoCancelMode_Increment { get { return 1; } }
		public static byte HDEchoCancelMode_Precision { get { return 1; } }
		public static bool HDEchoCancelMode_ReadOnly { get { return false; } }
		public static UInt32 HDEchoCancelMode_ArrayCount { get { return 0; } }
		public static String HDEchoCancelMode_Description { get { return "HDEchoCancelMode will set the echo cancellation mode. 0 = mono, 1 = stereo, 2 = spatial, 3 = auto echo cancellation"; } } 
		public static UInt32 HDEchoCancelMode_PropertyID { get { return 97; } }
		
		#endregion
		
		#region BFMode Definitions
		
		/// <summary>
		/// BFMode metadata; the four described modes are 1 to 4.
		/// </summary>
		public static byte BFMode_Max { get { return 4; } }
		public static byte BFMode_Min { get { return 1; } }
		public static byte BFMode_Default { get { return 1; } }
		public static byte BFMode_Increment { get { return 1; } }
		public static byte BFMode_Precision { get { return 1; } }
		public static bool BFMode_ReadOnly { get { return false; } }
		public static UInt32 BFMode_ArrayCount { get { return 0; } }
		public static String BFMode_Description { get { return "BFMode will set the mode of the beam forming microphone. 1 = auto, 2 = TableTop, 3 = wall mount, 4 = ceiling mount."; } } 
		public static UInt32 BFMode_PropertyID { get { return 98; } }
		
		#endregion
		
		#region BFZoneEnabled Definitions
		
		/// <summary>
		/// Applies to each of the eight zone elements. Max 2 admits the toggle value the
		/// description reserves for commands, but no zone setter in this class treats 2 as a
		/// toggle.
		/// </summary>
		public static byte BFZoneEnabled_Max { get { return 2; } }
		public static byte BFZoneEnabled_Min { get { return 0; } }
		public static byte BFZoneEnabled_Default { get { return 0; } }
		public static byte BFZoneEnabled_Increment { get { return 1; } }
		public static byte BFZoneEnabled_Precision { get { return 1; } }
		public static bool BFZoneEnabled_ReadOnly { get { return false; } }
		/// <summary>
		/// ArrayCount 8 matches the array size created in the constructor and in SetDefaultValues.
		/// </summary>
		public static UInt32 BFZoneEnabled_ArrayCount { get { return 8; } }
		public static String BFZoneEnabled_Description { get { return "BFZoneEnabled will turn on or off the zones in the beam forming microphone. 0 = off, 1 = on, 2 = toggle (used in commands only)."; } } 
		public static UInt32 BFZoneEnabled_PropertyID { get { return 99; } }
		
		#endregion
		
		#region NotchSuccess Definitions
		
		public static byte NotchSuccess_Max { get { return 2; } }
		public static byte NotchSuccess_Min { get { return 0; } }
		public static byte NotchSuccess_Default { get { return 0; } }
		public static byte NotchSuccess_Increment { get { return 1; } }
		public static byte NotchSuccess_Precision { get { return 1; } }
		/// <summary>
		/// ReadOnly is descriptive metadata; no code in this class reads it.
		/// </summary>
		public static bool NotchSuccess_ReadOnly { get { return true; } }
		public static UInt32 NotchSuccess_ArrayCount { get { return 0; } }
		public static String NotchSuccess_Description { get { return "NotchSuccess will state the success of setting notches in the microphone. 0 = in process, 1 = calibrated, 2 = none."; } } 
		public static UInt32 NotchSuccess_PropertyID { get { return 100; } }
		
		#endregion
		
		#region NotchUse Definitions
		
		public static byte NotchUse_Max { get { return 2; } }
		public static byte NotchUse_Min { get { return 0; } }
		public static byte NotchUse_Default { get { return 0; } }
		public static byte NotchUse_Increment { get { return 1; } }
		public static byte NotchUse_Precision { get { return 1; } }
		public static bool NotchUse_ReadOnly { get { return false; } }
		public static UInt32 NotchUse_ArrayCount { get { return 0; } }
		public static String NotchUse_Description { get { return "NotchUse will set the way notches are used in the microphone. 0 = disable, 1 = enable, 2 = auto."; } } 
		public static UInt32 NotchUse_PropertyID { get { return 101; } }
		
		#endregion
		
		#region SerialNumber Definitions
		
		/// <summary>
		/// For string properties Min and Max bound the character length, not a value; SerialNumber
		/// allows 0 to 20 characters.
		/// </summary>
		public static UInt32 SerialNumber_Max { get { return 20; } }
		public static UInt32 SerialNumber_Min { get { return 0; } }
		public static UInt32 SerialNumber_Default { get { return 0; } }
		public static UInt32 SerialNumber_Increment { get { return 1; } }
		public static byte SerialNumber_Precision { get { return 1; } }
		public static bool SerialNumber_ReadOnly { get { return true; } }
		public static UInt32 SerialNumber_ArrayCount { get { return 0; } }
		public static String SerialNumber_Description { get { return "SerialNumber returns the serial number of the object."; } } 
		public static UInt32 SerialNumber_PropertyID { get { return 108; } }
		
		#endregion
		
		#region AdaptiveAmbientEnable Definitions
		
		/// <summary>
		/// AdaptiveAmbientEnable stores 0 or 1; Max 2 is there so the setter's range check admits
		/// the toggle command.
		/// </summary>
		public static byte AdaptiveAmbientEnable_Max { get { return 2; } }
		public static byte AdaptiveAmbientEnable_Min { get { return 0; } }
		public static byte AdaptiveAmbientEnable_Default { get { return 0; } }
		public static byte AdaptiveAmbientEnable_Increment { get { return 1; } }
		public static byte AdaptiveAmbientEnable_Precision { get { return 1; } }
		public static bool AdaptiveAmbientEnable_ReadOnly { get { return false; } }
		public static UInt32 AdaptiveAmbientEnable_ArrayCount { get { return 0; } }
		public static String AdaptiveAmbientEnable_Description { get { return "AdaptiveAmbientEnable will enable the automatic setting of the ambient noise level."; } } 
		public static UInt32 AdaptiveAmbientEnable_PropertyID { get { return 65627; } }
		
		#endregion
		
		#region ChairmanOverrideEnable Definitions
		
		public static byte ChairmanOverrideEnable_Max { get { return 2; } }
		public static byte ChairmanOverrideEnable_Min { get { return 0; } }
		public static byte ChairmanOverrideEnable_Default { get { return 0; } }
		public static byte ChairmanOverrideEnable_Increment { get { return 1; } }
		public static byte ChairmanOverrideEnable_Precision { get { return 1; } }
		public static bool ChairmanOverrideEnable_ReadOnly { get { return false; } }
		public static UInt32 ChairmanOverrideEnable_ArrayCount { get { return 0; } }
		public static String ChairmanOverrideEnable_Description { get { return "ChairmanOverrideEnable will allow a microphone to override the volumes of the other microphones."; } } 
		public static UInt32 ChairmanOverrideEnable_PropertyID { get { return 65628; } }
		
		#endregion
		
		#region SpeechLevelEnable Definitions
		
		public static byte SpeechLevelEnable_Max { get { return 2; } }
		public static byte SpeechLevelEnable_Min { get { return 0; } }
		public static byte SpeechLevelEnable_Default { get { return 0; } }
		public static byte SpeechLevelEnable_Increment { get { return 1; } }
		public static byte SpeechLevelEnable_Precision { get { return 1; } }
		public static bool SpeechLevelEnable_ReadOnly { get { return false; } }
		public static UInt32 SpeechLevelEnable_ArrayCount { get { return 0; } }
		public static String SpeechLevelEnable_Description { get { return "SpeechLevelEnable will enable speech level control."; } } 
		public static UInt32 SpeechLevelEnable_PropertyID { get { return 65629; } }
		
		#endregion
		
		#region HDEchoCancelEnable Definitions
		
		public static byte HDEchoCancelEnable_Max { get { return 2; } }
		public static byte HDEchoCancelEnable_Min { get { return 0; } }
		public static byte HDEchoCancelEnable_Default { get { return 0; } }
		public static byte HDEchoCancelEnable_Increment { get { return 1; } }
		public static byte HDEchoCancelEnable_Precision { get { return 1; } }
		public static bool HDEchoCancelEnable_ReadOnly { get { return false; } }
		public static UInt32 HDEchoCancelEnable_ArrayCount { get { return 0; } }
		public static String HDEchoCancelEnable_Description { get { return "HDEchoCancelEnable will turn on or off echo cancellation. 0 = off, 1 = on, 2 = toggle (used in commands only)."; } } 
		public static UInt32 HDEchoCancelEnable_PropertyID { get { return 65630; } }
		
		#endregion
		
		#region HDReferenceSelectionChannel_3 Definitions
		
		/// <summary>
		/// Channel selections 1, 2 and 3 share the range 1 to 20 and the default 1.
		/// </summary>
		public static byte HDReferenceSelectionChannel_3_Max { get { return 20; } }
		public static byte HDReferenceSelectionChannel_3_Min { get { return 1; } }
		public static byte HDReferenceSelectionChannel_3_Default { get { return 1; } }
		public static byte HDReferenceSelectionChannel_3_Increment { get { return 1; } }
		public static byte HDReferenceSelectionChannel_3_Precision { get { return 1; } }
		public static bool HDReferenceSelectionChannel_3_ReadOnly { get { return false; } }
		public static UInt32 HDReferenceSelectionChannel_3_ArrayCount { get { return 0; } }
		public static String HDReferenceSelectionChannel_3_Description { get { return "HDReferenceSelectionChannel_3 will select the output channel used for mono echo cancellation."; } } 
		public static UInt32 HDReferenceSelectionChannel_3_PropertyID { get { return 65631; } }
		
		#endregion
		
		#region HDReferenceSelectionChannel_1 Definitions
		
		public static byte HDReferenceSelectionChannel_1_Max { get { return 20; } }
		public static byte HDReferenceSelectionChannel_1_Min { get { return 1; } }
		public static byte HDReferenceSelectionChannel_1_Default { get { return 1; } }
		public static byte HDReferenceSelectionChannel_1_Increment { get { return 1; } }
		public static byte HDReferenceSelectionChannel_1_Precision { get { return 1; } }
		public static bool HDReferenceSelectionChannel_1_ReadOnly { get { return false; } }
		public static UInt32 HDReferenceSelectionChannel_1_ArrayCount { get { return 0; } }
		public static String HDReferenceSelectionChannel_1_Description { get { return "HDReferenceSelectionChannel_1 will select the output channel used for mono echo cancellation."; } } 
		public static UInt32 HDReferenceSelectionChannel_1_PropertyID { get { return 65632; } }
		
		#endregion
		
		#region HDReferenceSelectionChannel_2 Definitions
		
		public static byte HDReferenceSelectionChannel_2_Max { get { return 20; } }
		public static byte HDReferenceSelectionChannel_2_Min { get { return 1; } }
		public static byte HDReferenceSelectionChannel_2_Default { get { return 1; } }
		public static byte HDReferenceSelectionChannel_2_Increment { get { return 1; } }
		public static byte HDReferenceSelectionChannel_2_Precision { get { return 1; } }
		public static bool HDReferenceSelectionChannel_2_ReadOnly { get { return false; } }
		public static UInt32 HDReferenceSelectionChannel_2_ArrayCount { get { return 0; } }
		public static String HDReferenceSelectionChannel_2_Description { get { return "HDReferenceSelectionChannel_2 will select the output channel used for mono echo cancellation."; } } 
		public static UInt32 HDReferenceSelectionChannel_2_PropertyID { get { return 65633; } }
		
		#endregion
		
		#region HDReferenceSelectionObject_3 Definitions
		
		/// <summary>
		/// Object selections span the full byte range, so their validators accept every value.
		/// </summary>
		public static byte HDReferenceSelectionObject_3_Max { get { return 255; } }
		public static byte HDReferenceSelectionObject_3_Min { get { return 0; } }
		public static byte HDReferenceSelectionObject_3_Default { get { return 0; } }
		public static byte HDReferenceSelectionObject_3_Increment { get { return 1; } }
		public static byte HDReferenceSelectionObject_3_Precision { get { return 1; } }
		public static bool HDReferenceSelectionObject_3_ReadOnly { get { return false; } }
		public static UInt32 HDReferenceSelectionObject_3_ArrayCount { get { return 0; } }
		public static String HDReferenceSelectionObject_3_Description { get { return "HDReferenceSelectionObject_3 will select the output object used for echo cancellation."; } } 
		public static UInt32 HDReferenceSelectionObject_3_PropertyID { get { return 65634; } }
		
		#endregion
		
		#region HDReferenceSelectionObject_1 Definitions
		
		public static byte HDReferenceSelectionObject_1_Max { get { return 255; } }
		public static byte HDReferenceSelectionObject_1_Min { get { return 0; } }
		public static byte HDReferenceSelectionObject_1_Default { get { return 0; } }
		public static byte HDReferenceSelectionObject_1_Increment { get { return 1; } }
		public static byte HDReferenceSelectionObject_1_Precision { get { return 1; } }
		public static bool HDReferenceSelectionObject_1_ReadOnly { get { return false; } }
		public static UInt32 HDReferenceSelectionObject_1_ArrayCount { get { return 0; } }
		public static String HDReferenceSelectionObject_1_Description { get { return "HDReferenceSelectionObject_1 will select the output object used for echo cancellation."; } } 
		public static UInt32 HDReferenceSelectionObject_1_PropertyID { get { return 65635; } }
		
		#endregion
		
		#region HDReferenceSelectionObject_2 Definitions
		
		public static byte HDReferenceSelectionObject_2_Max { get { return 255; } }
		public static byte HDReferenceSelectionObject_2_Min { get { return 0; } }
		public static byte HDReferenceSelectionObject_2_Default { get { return 0; } }
		public static byte HDReferenceSelectionObject_2_Increment { get { return 1; } }
		public static byte HDReferenceSelectionObject_2_Precision { get { return 1; } }
		public static bool HDReferenceSelectionObject_2_ReadOnly { get { return false; } }
		public static UInt32 HDReferenceSelectionObject_2_ArrayCount { get { return 0; } }
		public static String HDReferenceSelectionObject_2_Description { get { return "HDReferenceSelectionObject_2 will select the output object used for echo cancellation."; } } 
		public static UInt32 HDReferenceSelectionObject_2_PropertyID { get { return 65636; } }
		
		#endregion
		
		#region MuteCommandDeviceID Definitions
		
		/// <summary>
		/// MuteCommandDeviceID accepts 0 to 16.
		/// </summary>
		public static byte MuteCommandDeviceID_Max { get { return 16; } }
		public static byte MuteCommandDeviceID_Min { get { return 0; } }
		public static byte MuteCommandDeviceID_Default { get { return 0; } }
		public static byte MuteCommandDeviceID_Increment { get { return 1; } }
		public static byte MuteCommandDeviceID_Precision { get { return 1; } }
		public static bool MuteCommandDeviceID_ReadOnly { get { return false; } }
		public static UInt32 MuteCommandDeviceID_ArrayCount { get { return 0; } }
		public static String MuteCommandDeviceID_Description { get { return "MuteCommandDeviceID sets the device id of the device that contains the command to run when the mute button is on."; } } 
		public static UInt32 MuteCommandDeviceID_PropertyID { get { return 65637; } }
		
		#endregion
		
		#region DeviceID Definitions
		
		/// <summary>
		/// The upper bound checked by IsValidDeviceID; every value from this number plus one up to
		/// UInt32.MaxValue is rejected.
		/// </summary>
		public static UInt32 DeviceID_Max { get { return 4294967040; } }
		public static UInt32 DeviceID_Min { get { return 0; } }
		public static UInt32 DeviceID_Default { get { return 0; } }
		public static UInt32 DeviceID_Increment { get { return 1; } }
		public static byte DeviceID_Precision { get { return 1; } }
		public static bool DeviceID_ReadOnly { get { return false; } }
		public static UInt32 DeviceID_ArrayCount { get { return 0; } }
		public static String DeviceID_Description { get { return "ID is a value that will uniquely identify an object."; } } 
		public static UInt32 DeviceID_PropertyID { get { return 65638; } }
		
		#endregion
		
		#region MuteCommandDeviceTypeID Definitions
		
		/// <summary>
		/// MuteCommandDeviceTypeID spans the full byte range.
		/// </summary>
		public static byte MuteCommandDeviceTypeID_Max { get { return 255; } }
		public static byte MuteCommandDeviceTypeID_Min { get { return 0; } }
		public static byte MuteCommandDeviceTypeID_Default { get { return 0; } }
		public static byte MuteCommandDeviceTypeID_Increment { get { return 1; } }
		public static byte MuteCommandDeviceTypeID_Precision { get { return 1; } }
		public static bool MuteCommandDeviceTypeID_ReadOnly { get { return false; } }
		public static UInt32 MuteCommandDeviceTypeID_ArrayCount { get { return 0; } }
		public static String MuteCommandDeviceTypeID_Description { get { return "MuteCommandDeviceTypeID  sets the device type id of the device that contains the command to run when the mute button is off."; } } 
		public static UInt32 MuteCommandDeviceTypeID_PropertyID { get { return 65639; } }
		
		#endregion
		
		#region MuteOffCommand Definitions
		
		/// <summary>
		/// Each mute command may hold up to 5000 characters.
		/// </summary>
		public static UInt32 MuteOffCommand_Max { get { return 5000; } }
		public static UInt32 MuteOffCommand_Min { get { return 0; } }
		public static UInt32 MuteOffCommand_Default { get { return 0; } }
		public static UInt32 MuteOffCommand_Increment { get { return 1; } }
		public static byte MuteOffCommand_Precision { get { return 1; } }
		public static bool MuteOffCommand_ReadOnly { get { return false; } }
		public static UInt32 MuteOffCommand_ArrayCount { get { return 0; } }
		public static String MuteOffCommand_Description { get { return "MuteOffCommand holds a string that is a command to run when the mute is turned off."; } } 
		public static UInt32 MuteOffCommand_PropertyID { get { return 65640; } }
		
		#endregion
		
		#region MuteOnCommand Definitions
		
		public static UInt32 MuteOnCommand_Max { get { return 5000; } }
		public static UInt32 MuteOnCommand_Min { get { return 0; } }
		public static UInt32 MuteOnCommand_Default { get { return 0; } }
		public static UInt32 MuteOnCommand_Increment { get { return 1; } }
		public static byte MuteOnCommand_Precision { get { return 1; } }
		public static bool MuteOnCommand_ReadOnly { get { return false; } }
		public static UInt32 MuteOnCommand_ArrayCount { get { return 0; } }
		public static String MuteOnCommand_Description { get { return "MuteOnCommand holds a string that is a command to run when the mute is turned on."; } } 
		public static UInt32 MuteOnCommand_PropertyID { get { return 65641; } }
		
		#endregion
		
		#region DeviceVersion Definitions
		
		/// <summary>
		/// Each version string is limited to 20 characters, and none of them is marked read-only.
		/// </summary>
		public static UInt32 DeviceVersion_Max { get { return 20; } }
		public static UInt32 DeviceVersion_Min { get { return 0; } }
		public static UInt32 DeviceVersion_Default { get { return 0; } }
		public static UInt32 DeviceVersion_Increment { get { return 1; } }
		public static byte DeviceVersion_Precision { get { return 1; } }
		public static bool DeviceVersion_ReadOnly { get { return false; } }
		public static UInt32 DeviceVersion_ArrayCount { get { return 0; } }
		public static String DeviceVersion_Description { get { return "DeviceVersion will hold the version of the BFM Device."; } } 
		public static UInt32 DeviceVersion_PropertyID { get { return 65828; } }
		
		#endregion
		
		#region SatDSPVersion Definitions
		
		public static UInt32 SatDSPVersion_Max { get { return 20; } }
		public static UInt32 SatDSPVersion_Min { get { return 0; } }
		public static UInt32 SatDSPVersion_Default { get { return 0; } }
		public static UInt32 SatDSPVersion_Increment { get { return 1; } }
		public static byte SatDSPVersion_Precision { get { return 1; } }
		public static bool SatDSPVersion_ReadOnly { get { return false; } }
		public static UInt32 SatDSPVersion_ArrayCount { get { return 0; } }
		public static String SatDSPVersion_Description { get { return "DeviceVersion will hold the version of the satellite DSP."; } } 
		public static UInt32 SatDSPVersion_PropertyID { get { return 65829; } }
		
		#endregion
		
		#region FpgaVersion Definitions
		
		public static UInt32 FpgaVersion_Max { get { return 20; } }
		public static UInt32 FpgaVersion_Min { get { return 0; } }
		public static UInt32 FpgaVersion_Default { get { return 0; } }
		public static UInt32 FpgaVersion_Increment { get { return 1; } }
		public static byte FpgaVersion_Precision { get { return 1; } }
		public static bool FpgaVersion_ReadOnly { get { return false; } }
		public static UInt32 FpgaVersion_ArrayCount { get { return 0; } }
		public static String FpgaVersion_Description { get { return "DeviceVersion will hold the version of the FPGA."; } } 
		public static UInt32 FpgaVersion_PropertyID { get { return 65830; } }
		
		#endregion
		
		#region BlackfinVersion Definitions
		
		public static UInt32 BlackfinVersion_Max { get { return 20; } }
		public static UInt32 BlackfinVersion_Min { get { return 0; } }
		public static UInt32 BlackfinVersion_Default { get { return 0; } }
		public static UInt32 BlackfinVersion_Increment { get { return 1; } }
		public static byte BlackfinVersion_Precision { get { return 1; } }
		public static bool BlackfinVersion_ReadOnly { get { return false; } }
		public static UInt32 BlackfinVersion_ArrayCount { get { return 0; } }
		public static String BlackfinVersion_Description { get { return "DeviceVersion will hold the version of the Blackfin."; } } 
		public static UInt32 BlackfinVersion_PropertyID { get { return 65831; } }
		
		#endregion
		
		#region HostDSPVersion Definitions
		
		public static UInt32 HostDSPVersion_Max { get { return 20; } }
		public static UInt32 HostDSPVersion_Min { get { return 0; } }
		public static UInt32 HostDSPVersion_Default { get { return 0; } }
		public static UInt32 HostDSPVersion_Increment { get { return 1; } }
		public static byte HostDSPVersion_Precision { get { return 1; } }
		public static bool HostDSPVersion_ReadOnly { get { return false; } }
		public static UInt32 HostDSPVersion_ArrayCount { get { return 0; } }
		public static String HostDSPVersion_Description { get { return "DeviceVersion will hold the version of the host DSP."; } } 
		public static UInt32 HostDSPVersion_PropertyID { get { return 65832; } }
		
		#endregion
		
		#endregion
		
		#region Device Functions
		
		/// <summary>
		/// Restores every field through its setter, so each assignment is validated and raises
		/// PropertyChanged; every literal used here is in range, so none is dropped. The inherited
		/// part is reset first, then this object's fields, then both children.
		/// </summary>
		public override void SetDefaultValues()
		{
			base.SetDefaultValues();
			// These literals repeat the *_Default definitions; the two have to be changed together
			// for defaults and metadata to agree.
			OffAttenuation = 0.0F;
			DecayRate = 1;
			MixerSelection = 1;
			AmbientLevel = 0.0F;
			NonLinearProcessing = 0;
			HDEchoCancelMode = 0;
			BFMode = 1;
			// A new zero-filled array is created before the indexed writes below, which go through
			// the getter and need the array to exist. It also detaches any array a caller obtained
			// earlier.
			_BeamFormingMicrophone.BFZoneEnabled = new byte[8];
			// Indexed writes go straight into the array returned by the getter, skipping
			// IsValidBFZoneEnabled and PropertyChanged.
			BFZoneEnabled[0] = 0;
			BFZoneEnabled[1] = 0;
			BFZoneEnabled[2] = 0;
			BFZoneEnabled[3] = 0;
			BFZoneEnabled[4] = 0;
			BFZoneEnabled[5] = 0;
			BFZoneEnabled[6] = 0;
			BFZoneEnabled[7] = 0;
			NotchSuccess = 0;
			NotchUse = 0;
			// The strings reset to empty, which passes both the null test and the length test.
			SerialNumber = "";
			// Passing 0 stores 0 directly; only 2 would toggle.
			AdaptiveAmbientEnable = 0;
			ChairmanOverrideEnable = 0;
			SpeechLevelEnable = 0;
			HDEchoCancelEnable = 0;
			HDReferenceSelectionChannel_3 = 1;
			HDReferenceSelectionChannel_1 = 1;
			HDReferenceSelectionChannel_2 = 1;
			HDReferenceSelectionObject_3 = 0;
			HDReferenceSelectionObject_1 = 0;
			HDReferenceSelectionObject_2 = 0;
			MuteCommandDeviceID = 0;
			DeviceID = 0;
			MuteCommandDeviceTypeID = 0;
			MuteOffCommand = "";
			MuteOnCommand = "";
			DeviceVersion = "";
			SatDSPVersion = "";
			FpgaVersion = "";
			BlackfinVersion = "";
			HostDSPVersion = "";
			
			// Each child is reset and then given ID 1. The ID is set after the reset, so it ends
			// as 1 whatever the reset writes.
			_Gate.SetDefaultValues();
			_Gate.ID = 1;
			_NoiseCancellation.SetDefaultValues();
			_NoiseCancellation.ID = 1;
		}
		
		/// <summary>
		/// Copies another microphone into this one: inherited fields first, then each own field
		/// through its setter, then fresh copies of the children. A source value that a setter
		/// rejects is skipped and the current value stays.
		/// </summary>
		public void SetValues(CBeamFormingMicrophone beamformingmicrophone)
		{
			base.SetValues(beamformingmicrophone);
			// Reading through the source's properties returns its stored values; the setters here
			// then re-validate them.
			OffAttenuation = beamformingmicrophone.OffAttenuation;
			DecayRate = beamformingmicrophone.DecayRate;
			MixerSelection = beamformingmicrophone.MixerSelection;
			AmbientLevel = beamformingmicrophone.AmbientLevel;
			NonLinearProcessing = beamformingmicrophone.NonLinearProcessing;
			HDEchoCancelMode = beamformingmicrophone.HDEchoCancelMode;
			BFMode = beamformingmicrophone.BFMode;
			// Zones are copied one element at a time into this object's existing array, so the two
			// microphones never share a zone array.
			BFZoneEnabled[0] = beamformingmicrophone.BFZoneEnabled[0];
			BFZoneEnabled[1] = beamformingmicrophone.BFZoneEnabled[1];
			BFZoneEnabled[2] = beamformingmicrophone.BFZoneEnabled[2];
			BFZoneEnabled[3] = beamformingmicrophone.BFZoneEnabled[3];
			BFZoneEnabled[4] = beamformingmicrophone.BFZoneEnabled[4];
			BFZoneEnabled[5] = beamformingmicrophone.BFZoneEnabled[5];
			BFZoneEnabled[6] = beamformingmicrophone.BFZoneEnabled[6];
			BFZoneEnabled[7] = beamformingmicrophone.BFZoneEnabled[7];
			NotchSuccess = beamformingmicrophone.NotchSuccess;
			NotchUse = beamformingmicrophone.NotchUse;
			SerialNumber = beamformingmicrophone.SerialNumber;
			// The source can only hold 0 or 1 in these flags, so they are copied rather than
			// toggled.
			AdaptiveAmbientEnable = beamformingmicrophone.AdaptiveAmbientEnable;
			ChairmanOverrideEnable = beamformingmicrophone.ChairmanOverrideEnable;
			SpeechLevelEnable = beamformingmicrophone.SpeechLevelEnable;
			HDEchoCancelEnable = beamformingmicrophone.HDEchoCancelEnable;
			HDReferenceSelectionChannel_3 = beamformingmicrophone.HDReferenceSelectionChannel_3;
			HDReferenceSelectionChannel_1 = beamformingmicrophone.HDReferenceSelectionChannel_1;
			HDReferenceSelectionChannel_2 = beamformingmicrophone.HDReferenceSelectionChannel_2;
			HDReferenceSelectionObject_3 = beamformingmicrophone.HDReferenceSelectionObject_3;
			HDReferenceSelectionObject_1 = beamformingmicrophone.HDReferenceSelectionObject_1;
			HDReferenceSelectionObject_2 = beamformingmicrophone.HDReferenceSelectionObject_2;
			MuteCommandDeviceID = beamformingmicrophone.MuteCommandDeviceID;
			DeviceID = beamformingmicrophone.DeviceID;
			MuteCommandDeviceTypeID = beamformingmicrophone.MuteCommandDeviceTypeID;
			// Strings are immutable, so sharing the source's string references cannot link the two
			// objects.
			MuteOffCommand = beamformingmicrophone.MuteOffCommand;
			MuteOnCommand = beamformingmicrophone.MuteOnCommand;
			DeviceVersion = beamformingmicrophone.DeviceVersion;
			SatDSPVersion = beamformingmicrophone.SatDSPVersion;
			FpgaVersion = beamformingmicrophone.FpgaVersion;
			BlackfinVersion = beamformingmicrophone.BlackfinVersion;
			HostDSPVersion = beamformingmicrophone.HostDSPVersion;
			// A new Gate and NoiseCancellation are built from the source's, so the two microphones
			// do not share them.
			Gate = new CGate(beamformingmicrophone.Gate);
			NoiseCancellation = new CNoiseCancellation(beamformingmicrophone.NoiseCancellation);
		}
		
		/// <summary>
		/// Value equality: the is test, equal base state, every struct field equal and equal
		/// children. Strings compare by content and floats by ==, so 0.0 and -0.0 count as equal. A
		/// subclass instance also passes the is test.
		/// </summary>
		public override bool Equals(System.Object other)
		{
			// The cast is repeated for each field; the is test first guarantees it succeeds, and
			// && stops at the first difference.
			return other is CBeamFormingMicrophone &&
				base.Equals(other) &&
				_BeamFormingMicrophone.OffAttenuation == ((CBeamFormingMicrophone)other)._BeamFormingMicrophone.OffAttenuation &&
				_BeamFormingMicrophone.DecayRate == ((CBeamFormingMicrophone)other)._BeamFormingMicrophone.DecayRate &&
				_BeamFormingMicrophone.MixerSelection == ((CBeamFormingMicrophone)other)._BeamFormingMicrophone.MixerSelection &&
				_BeamFormingMicrophone.AmbientLevel == ((CBeamFormingMicrophone)other)._BeamFormingMicrophone.AmbientLevel &&
				_BeamFormingMicrophone.NonLinearProcessing == ((CBeamFormingMicrophone)other)._BeamFormingMicrophone.NonLinearProcessing &&
				_BeamFormingMicrophone.HDEchoCancelMode == ((CBeamFormingMicrophone)other)._BeamFormingMicrophone.HDEchoCancelMode &&
				_BeamFormingMicrophone.BFMode == ((CBeamFormingMicrophone)other)._BeamFormingMicrophone.BFMode &&
				_BeamFormingMicrophone.BFZoneEnabled[0] == ((CBeamFormingMicrophone)other)._BeamFormingMicrophone.BFZoneEnabled[0] &&
				_BeamFormingMicrophone.BFZoneEnabled[1] == ((CBeamFormingMicrophone)other)._BeamFormingMicrophone.BFZoneEnabled[1] &&
				_BeamFormingMicrophone.BFZoneEnabled[2] == ((CBeamFormingMicrophone)other)._BeamFormingMicrophone.BFZoneEnabled[2] &&
				_BeamFormingMicrophone.BFZoneEnabled[3] == ((CBeamFormingMicrophone)other)._BeamFormingMicrophone.BFZoneEnabled[3] &&
				_BeamFormingMicrophone.BFZoneEnabled[4] == ((CBeamFormingMicrophone)other)._BeamFormingMicrophone.BFZoneEnabled[4] &&
				_BeamFormingMicrophone.BFZoneEnabled[5] == ((CBeamFormingMicrophone)other)._BeamFormingMicrophone.BFZoneEnabled[5] &&
				_BeamFormingMicrophone.BFZoneEnabled[6] == ((CBeamFormingMicrophone)other)._BeamFormingMicrophone.BFZoneEnabled[6] &&
				_BeamFormingMicrophone.BFZoneEnabled[7] == ((CBeamFormingMicrophone)other)._BeamFormingMicrophone.BFZoneEnabled[7] &&
				_BeamFormingMicrophone.NotchSuccess == ((CBeamFormingMicrophone)other)._BeamFormingMicrophone.NotchSuccess &&
				_BeamFormingMicrophone.NotchUse == ((CBeamFormingMicrophone)other)._BeamFormingMicrophone.NotchUse &&
				_BeamFormingMicrophone.SerialNumber == ((CBeamFormingMicrophone)other)._BeamFormingMicrophone.SerialNumber &&
				_BeamFormingMicrophone.AdaptiveAmbientEnable == ((CBeamFormingMicrophone)other)._BeamFormingMicrophone.AdaptiveAmbientEnable &&
				_BeamFormingMicrophone.ChairmanOverrideEnable == ((CBeamFormingMicrophone)other)._BeamFormingMicrophone.ChairmanOverrideEnable &&
				_BeamFormingMicrophone.SpeechLevelEnable == ((CBeamFormingMicrophone)other)._BeamFormingMicrophone.SpeechLevelEnable &&
				_BeamFormingMicrophone.HDEchoCancelEnable == ((CBeamFormingMicrophone)other)._BeamFormingMicrophone.HDEchoCancelEnable &&
				_BeamFormingMicrophone.HDReferenceSelectionChannel_3 == ((CBeamFormingMicrophone)other)._BeamFormingMicrophone.HDReferenceSelectionChannel_3 &&
				_BeamFormingMicrophone.HDReferenceSelectionChannel_1 == ((CBeamFormingMicrophone)other)._BeamFormingMicrophone.HDReferenceSelectionChannel_1 &&
				_BeamFormingMicrophone.HDReferenceSelectionChannel_2 == ((CBeamFormingMicrophone)other)._BeamFormingMicrophone.HDReferenceSelectionChannel_2 &&
				_BeamFormingMicrophone.HDReferenceSelectionObject_3 == ((CBeamFormingMicrophone)other)._BeamFormingMicrophone.HDReferenceSelectionObject_3 &&
				_BeamFormingMicrophone.HDReferenceSelectionObject_1 == ((CBeamFormingMicrophone)other)._BeamFormingMicrophone.HDReferenceSelectionObject_1 &&
				_BeamFormingMicrophone.HDReferenceSelectionObject_2 == ((CBeamFormingMicrophone)other)._BeamFormingMicrophone.HDReferenceSelectionObject_2 &&
				_BeamFormingMicrophone.MuteCommandDeviceID == ((CBeamFormingMicrophone)other)._BeamFormingMicrophone.MuteCommandDeviceID &&
				_BeamFormingMicrophone.DeviceID == ((CBeamFormingMicrophone)other)._BeamFormingMicrophone.DeviceID &&
				_BeamFormingMicrophone.MuteCommandDeviceTypeID == ((CBeamFormingMicrophone)other)._BeamFormingMicrophone.MuteCommandDeviceTypeID &&
				_BeamFormingMicrophone.MuteOffCommand == ((CBeamFormingMicrophone)other)._BeamFormingMicrophone.MuteOffCommand &&
				_BeamFormingMicrophone.MuteOnCommand == ((CBeamFormingMicrophone)other)._BeamFormingMicrophone.MuteOnCommand &&
				_BeamFormingMicrophone.DeviceVersion == ((CBeamFormingMicrophone)other)._BeamFormingMicrophone.DeviceVersion &&
				_BeamFormingMicrophone.SatDSPVersion == ((CBeamFormingMicrophone)other)._BeamFormingMicrophone.SatDSPVersion &&
				_BeamFormingMicrophone.FpgaVersion == ((CBeamFormingMicrophone)other)._BeamFormingMicrophone.FpgaVersion &&
				_BeamFormingMicrophone.BlackfinVersion == ((CBeamFormingMicrophone)other)._BeamFormingMicrophone.BlackfinVersion &&
				_BeamFormingMicrophone.HostDSPVersion == ((CBeamFormingMicrophone)other)._BeamFormingMicrophone.HostDSPVersion &&
				_Gate.Equals(((CBeamFormingMicrophone)other)._Gate) &&
				_NoiseCancellation.Equals(((CBeamFormingMicrophone)other)._NoiseCancellation);
		}

		/// <summary>
		/// The hash comes from the inherited part only; the microphone fields and children compared
		/// in Equals do not affect it.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		
		/// <summary>
		/// Re-runs each validator on the stored fields, including all eight zones; ||
		/// short-circuits, so the result is false at the first invalid field. Zone bytes written
		/// through the getter's array are checked only here.
		/// </summary>
		public override bool IsValid()
		{
			return !(
				!base.IsValid() ||
				!IsValidOffAttenuation(_BeamFormingMicrophone.OffAttenuation) ||
				!IsValidDecayRate(_BeamFormingMicrophone.DecayRate) ||
				!IsValidMixerSelection(_BeamFormingMicrophone.MixerSelection) ||
				!IsValidAmbientLevel(_BeamFormingMicrophone.AmbientLevel) ||
				!IsValidNonLinearProcessing(_BeamFormingMicrophone.NonLinearProcessing) ||
				!IsValidHDEchoCancelMode(_BeamFormingMicrophone.HDEchoCancelMode) ||
				!IsValidBFMode(_BeamFormingMicrophone.BFMode) ||
				!IsValidBFZoneEnabled(_BeamFormingMicrophone.BFZoneEnabled[0]) ||
				!IsValidBFZoneEnabled(_BeamFormingMicrophone.BFZoneEnabled[1]) ||
				!IsValidBFZoneEnabled(_BeamFormingMicrophone.BFZoneEnabled[2]) ||
				!IsValidBFZoneEnabled(_BeamFormingMicrophone.BFZoneEnabled[3]) ||
				!IsValidBFZoneEnabled(_BeamFormingMicrophone.BFZoneEnabled[4]) ||
				!IsValidBFZoneEnabled(_BeamFormingMicrophone.BFZoneEnabled[5]) ||
				!IsValidBFZoneEnabled(_BeamFormingMicrophone.BFZoneEnabled[6]) ||
				!IsValidBFZoneEnabled(_BeamFormingMicrophone.BFZoneEnabled[7]) ||
				!IsValidNotchSuccess(_BeamFormingMicrophone.NotchSuccess) ||
				!IsValidNotchUse(_BeamFormingMicrophone.NotchUse) ||
				!IsValidSerialNumber(_BeamFormingMicrophone.SerialNumber) ||
				!IsValidAdaptiveAmbientEnable(_BeamFormingMicrophone.AdaptiveAmbientEnable) ||
				!IsValidChairmanOverrideEnable(_BeamFormingMicrophone.ChairmanOverrideEnable) ||
				!IsValidSpeechLevelEnable(_BeamFormingMicrophone.SpeechLevelEnable) ||
				!IsValidHDEchoCancelEnable(_BeamFormingMicrophone.HDEchoCancelEnable) ||
				!IsValidHDReferenceSelectionChannel_3(_BeamFormingMicrophone.HDReferenceSelectionChannel_3) ||
				!IsValidHDReferenceSelectionChannel_1(_BeamFormingMicrophone.HDReferenceSelectionChannel_1) ||
				!IsValidHDReferenceSelectionChannel_2(_BeamFormingMicrophone.HDReferenceSelectionChannel_2) ||
				!IsValidHDReferenceSelectionObject_3(_BeamFormingMicrophone.HDReferenceSelectionObject_3) ||
				!IsValidHDReferenceSelectionObject_1(_BeamFormingMicrophone.HDReferenceSelectionObject_1) ||
				!IsValidHDReferenceSelectionObject_2(_BeamFormingMicrophone.HDReferenceSelectionObject_2) ||
				!IsValidMuteCommandDeviceID(_BeamFormingMicrophone.MuteCommandDeviceID) ||
				!IsValidDeviceID(_BeamFormingMicrophone.DeviceID) ||
				!IsValidMuteCommandDeviceTypeID(_BeamFormingMicrophone.MuteCommandDeviceTypeID) ||
				!IsValidMuteOffCommand(_BeamFormingMicrophone.MuteOffCommand) ||
				!IsValidMuteOnCommand(_BeamFormingMicrophone.MuteOnCommand) ||
				!IsValidDeviceVersion(_BeamFormingMicrophone.DeviceVersion) ||
				!IsValidSatDSPVersion(_BeamFormingMicrophone.SatDSPVersion) ||
				!IsValidFpgaVersion(_BeamFormingMicrophone.FpgaVersion) ||
				!IsValidBlackfinVersion(_BeamFormingMicrophone.BlackfinVersion) ||
				!IsValidHostDSPVersion(_BeamFormingMicrophone.HostDSPVersion)
				);
		}
		
		/// <summary>
		/// Serializes this microphone into one payload of type BeamFormingMicrophone. The nested
		/// payloads (base block, strings, children) are built first so their lengths are known,
		/// then a buffer of the exact total size is filled in the fixed order that SetPayloadData
		/// reads back. Any exception yields false with the payload only partly filled.
		/// </summary>
		public override bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool success = true;
			
			// The header is set up before the try, so even a failed call hands back a payload of
			// the right type.
			C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.BeamFormingMicrophone, 1);
			
			try
			{
				C1Packet.SPayload blockPayload;
				// The base call's bool result is not checked; its header length is still used to
				// size and fill the buffer.
				base.GetPayloadData(out blockPayload);
				// Each string becomes its own nested UTF-8 payload; their lengths are added on top
				// of the fixed byte count below.
				C1Packet.SPayload SerialNumberStringPayload = C1Packet.CreateStringPayload(_BeamFormingMicrophone.SerialNumber, (ushort)Constants.EDataType.UTF8_String);
				C1Packet.SPayload MuteOffCommandStringPayload = C1Packet.CreateStringPayload(_BeamFormingMicrophone.MuteOffCommand, (ushort)Constants.EDataType.UTF8_String);
				C1Packet.SPayload MuteOnCommandStringPayload = C1Packet.CreateStringPayload(_BeamFormingMicrophone.MuteOnCommand, (ushort)Constants.EDataType.UTF8_String);
				C1Packet.SPayload DeviceVersionStringPayload = C1Packet.CreateStringPayload(_BeamFormingMicrophone.DeviceVersion, (ushort)Constants.EDataType.UTF8_String);
				C1Packet.SPayload SatDSPVersionStringPayload = C1Packet.CreateStringPayload(_BeamFormingMicrophone.SatDSPVersion, (ushort)Constants.EDataType.UTF8_String);
				C1Packet.SPayload FpgaVersionStringPayload = C1Packet.CreateStringPayload(_BeamFormingMicrophone.FpgaVersion, (ushort)Constants.EDataType.UTF8_String);
				C1Packet.SPayload BlackfinVersionStringPayload = C1Packet.CreateStringPayload(_BeamFormingMicrophone.BlackfinVersion, (ushort)Constants.EDataType.UTF8_String);
				// All eight string payloads exist before the buffer is sized, since their lengths
				// depend on content.
				C1Packet.SPayload HostDSPVersionStringPayload = C1Packet.CreateStringPayload(_BeamFormingMicrophone.HostDSPVersion, (ushort)Constants.EDataType.UTF8_String);
				C1Packet.SPayload GatePayload;
				// Each child serializes itself; its payload is embedded whole after the version
				// strings.
				_Gate.GetPayloadData(out GatePayload);
				C1Packet.SPayload NoiseCancellationPayload;
				_NoiseCancellation.GetPayloadData(out NoiseCancellationPayload);
				
				// Write cursor into the buffer; each step below advances it by exactly the bytes
				// it wrote.
				UInt32 payloadIndex = 0;
				// Total size is the nested payload lengths plus 39 fixed bytes: two floats (8),
				// DeviceID (4) and 27 single-byte fields, the eight zones among them. Example: a
				// base block of B bytes and nested string and child payloads totalling S bytes
				// give B + 39 + S. Adding a field means changing this sum, the write sequence and
				// the read sequence together.
				UInt32 deviceDataLength =
					blockPayload.Header.PayloadLength +
					4 + 1 + 1 + 4 + 1 + 1 +
					1 + 1 + 1 + 1 + 1 + 1 +
					1 + 1 + 1 + 1 + 1 + SerialNumberStringPayload.Header.PayloadLength +
					1 + 1 + 1 + 1 + 1 + 1 +
					1 + 1 + 1 + 1 + 1 + 4 +
					1 + MuteOffCommandStringPayload.Header.PayloadLength +
					MuteOnCommandStringPayload.Header.PayloadLength +
					DeviceVersionStringPayload.Header.PayloadLength +
					SatDSPVersionStringPayload.Header.PayloadLength +
					FpgaVersionStringPayload.Header.PayloadLength +
					BlackfinVersionStringPayload.Header.PayloadLength +
					HostDSPVersionStringPayload.Header.PayloadLength +
					GatePayload.Header.PayloadLength +
					NoiseCancellationPayload.Header.PayloadLength;
				
				// Allocated once at the exact size; a write past the end throws and is caught,
				// returning false.
				payload.Payload = new byte[deviceDataLength];
				
				// The cursor advances by each nested payload's Header.PayloadLength, so that
				// length has to equal the bytes PayloadToByteArray produces.
				C1Packet.PayloadToByteArray(blockPayload).CopyTo(payload.Payload, payloadIndex);
				payloadIndex += blockPayload.Header.PayloadLength;
				// BitConverter writes the float in the platform's byte order; SetPayloadData reads
				// it back with BitConverter.ToSingle at the same offset.
				BitConverter.GetBytes(_BeamFormingMicrophone.OffAttenuation).CopyTo(payload.Payload, payloadIndex);
				payloadIndex += 4;
				// Post-increment writes at the cursor and then moves it by one byte.
				payload.Payload[payloadIndex++] = _BeamFormingMicrophone.DecayRate;
				payload.Payload[payloadIndex++] = _BeamFormingMicrophone.MixerSelection;
				// AmbientLevel follows DecayRate and MixerSelection, four bytes like
				// OffAttenuation.
				BitConverter.GetBytes(_BeamFormingMicrophone.AmbientLevel).CopyTo(payload.Payload, payloadIndex);
				payloadIndex += 4;
				payload.Payload[payloadIndex++] = _BeamFormingMicrophone.NonLinearProcessing;
				payload.Payload[payloadIndex++] = _BeamFormingMicrophone.HDEchoCancelMode;
				payload.Payload[payloadIndex++] = _BeamFormingMicrophone.BFMode;
				// The zones are written as eight consecutive bytes, index 0 first.
				payload.Payload[payloadIndex++] = _BeamFormingMicrophone.BFZoneEnabled[0];
				payload.Payload[payloadIndex++] = _BeamFormingMicrophone.BFZoneEnabled[1];
				payload.Payload[payloadIndex++] = _BeamFormingMicrophone.BFZoneEnabled[2];
				payload.Payload[payloadIndex++] = _BeamFormingMicrophone.BFZoneEnabled[3];
				payload.Payload[payloadIndex++] = _BeamFormingMicrophone.BFZoneEnabled[4];
				payload.Payload[payloadIndex++] = _BeamFormingMicrophone.BFZoneEnabled[5];
				payload.Payload[payloadIndex++] = _BeamFormingMicrophone.BFZoneEnabled[6];
				payload.Payload[payloadIndex++] = _BeamFormingMicrophone.BFZoneEnabled[7];
				payload.Payload[payloadIndex++] = _BeamFormingMicrophone.NotchSuccess;
				payload.Payload[payloadIndex++] = _BeamFormingMicrophone.NotchUse;
				// The serial number sits between the notch bytes and the enable flags, not with
				// the other strings; the reader expects it at the same position.
				C1Packet.PayloadToByteArray(SerialNumberStringPayload).CopyTo(payload.Payload, payloadIndex);
				payloadIndex += SerialNumberStringPayload.Header.PayloadLength;
				// The enable flags go out as stored, always 0 or 1, never the toggle value.
				payload.Payload[payloadIndex++] = _BeamFormingMicrophone.AdaptiveAmbientEnable;
				payload.Payload[payloadIndex++] = _BeamFormingMicrophone.ChairmanOverrideEnable;
				payload.Payload[payloadIndex++] = _BeamFormingMicrophone.SpeechLevelEnable;
				payload.Payload[payloadIndex++] = _BeamFormingMicrophone.HDEchoCancelEnable;
				payload.Payload[payloadIndex++] = _BeamFormingMicrophone.HDReferenceSelectionChannel_3;
				payload.Payload[payloadIndex++] = _BeamFormingMicrophone.HDReferenceSelectionChannel_1;
				payload.Payload[payloadIndex++] = _BeamFormingMicrophone.HDReferenceSelectionChannel_2;
				payload.Payload[payloadIndex++] = _BeamFormingMicrophone.HDReferenceSelectionObject_3;
				payload.Payload[payloadIndex++] = _BeamFormingMicrophone.HDReferenceSelectionObject_1;
				payload.Payload[payloadIndex++] = _BeamFormingMicrophone.HDReferenceSelectionObject_2;
				payload.Payload[payloadIndex++] = _BeamFormingMicrophone.MuteCommandDeviceID;
				// DeviceID takes four bytes in platform byte order.
				BitConverter.GetBytes(_BeamFormingMicrophone.DeviceID).CopyTo(payload.Payload, payloadIndex);
				payloadIndex += 4;
				// MuteCommandDeviceTypeID is the last fixed-size field; everything after it is a
				// nested payload.
				payload.Payload[payloadIndex++] = _BeamFormingMicrophone.MuteCommandDeviceTypeID;
				// Mute commands first, off then on, followed by the five version strings in
				// declaration order.
				C1Packet.PayloadToByteArray(MuteOffCommandStringPayload).CopyTo(payload.Payload, payloadIndex);
				payloadIndex += MuteOffCommandStringPayload.Header.PayloadLength;
				C1Packet.PayloadToByteArray(MuteOnCommandStringPayload).CopyTo(payload.Payload, payloadIndex);
				payloadIndex += MuteOnCommandStringPayload.Header.PayloadLength;
				C1Packet.PayloadToByteArray(DeviceVersionStringPayload).CopyTo(payload.Payload, payloadIndex);
				payloadIndex += DeviceVersionStringPayload.Header.PayloadLength;
				C1Packet.PayloadToByteArray(SatDSPVersionStringPayload).CopyTo(payload.Payload, payloadIndex);
				payloadIndex += SatDSPVersionStringPayload.Header.PayloadLength;
				C1Packet.PayloadToByteArray(FpgaVersionStringPayload).CopyTo(payload.Payload, payloadIndex);
				payloadIndex += FpgaVersionStringPayload.Header.PayloadLength;
				C1Packet.PayloadToByteArray(BlackfinVersionStringPayload).CopyTo(payload.Payload, payloadIndex);
				payloadIndex += BlackfinVersionStringPayload.Header.PayloadLength;
				C1Packet.PayloadToByteArray(HostDSPVersionStringPayload).CopyTo(payload.Payload, payloadIndex);
				payloadIndex += HostDSPVersionStringPayload.Header.PayloadLength;
				// Children come last, the gate before noise cancellation, and SetPayloadData reads
				// them in that order.
				C1Packet.PayloadToByteArray(GatePayload).CopyTo(payload.Payload, payloadIndex);
				payloadIndex += GatePayload.Header.PayloadLength;
				C1Packet.PayloadToByteArray(NoiseCancellationPayload).CopyTo(payload.Payload, payloadIndex);
				payloadIndex += NoiseCancellationPayload.Header.PayloadLength;

				// Called after all writes, so it works on the complete buffer.
				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
				// Any failure, from a child serializer or from the buffer writes, is swallowed and
				// reported only through the return value.
				success = false;
			}
			
			// true only when every step in the try completed.
			return success;
		}
		
		/// <summary>
		/// Reverse of GetPayloadData. It checks the payload type, then reads every field in the
		/// same order through the public setters, so out-of-range bytes are dropped and a 2 in an
		/// enable flag toggles it. isCopy is passed unchanged to the base and to both children.
		/// </summary>
		public override bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
		{
			bool success = true;
			// A payload of any other type is rejected without touching the object.
			if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.BeamFormingMicrophone)
			{
				try
				{
					UInt32 payloadIndex = 0;
					// ByteArrayToPayload reads one nested payload starting at payloadIndex and,
					// through ref, leaves the index just past it.
					C1Packet.SPayload blockPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadIndex);
					// The base result is not checked; reading continues from wherever the block
					// ended.
					base.SetPayloadData(blockPayload, isCopy);
					// BitConverter.ToSingle reads four bytes at the current offset; the int cast
					// matches its offset parameter.
					OffAttenuation = BitConverter.ToSingle(payload.Payload, ((int)payloadIndex));
					payloadIndex += 4;
					// Single bytes are read with post-increment, mirroring the writer.
					DecayRate = payload.Payload[payloadIndex++];
					MixerSelection = payload.Payload[payloadIndex++];
					// Four bytes at the cursor, as written after MixerSelection.
					AmbientLevel = BitConverter.ToSingle(payload.Payload, ((int)payloadIndex));
					payloadIndex += 4;
					NonLinearProcessing = payload.Payload[payloadIndex++];
					HDEchoCancelMode = payload.Payload[payloadIndex++];
					BFMode = payload.Payload[payloadIndex++];
					// Zone bytes go straight into the stored array with no range check, so a
					// received 3 is kept and later makes IsValid return false.
					BFZoneEnabled[0] = payload.Payload[payloadIndex++];
					BFZoneEnabled[1] = payload.Payload[payloadIndex++];
					BFZoneEnabled[2] = payload.Payload[payloadIndex++];
					BFZoneEnabled[3] = payload.Payload[payloadIndex++];
					BFZoneEnabled[4] = payload.Payload[payloadIndex++];
					BFZoneEnabled[5] = payload.Payload[payloadIndex++];
					BFZoneEnabled[6] = payload.Payload[payloadIndex++];
					BFZoneEnabled[7] = payload.Payload[payloadIndex++];
					NotchSuccess = payload.Payload[payloadIndex++];
					NotchUse = payload.Payload[payloadIndex++];
					// The serial number is decoded at the same position the writer used, between
					// NotchUse and the enable flags.
					C1Packet.SPayload SerialNumberStringPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadIndex);
					// The nested payload's bytes are decoded as UTF-8 and then face the setter's
					// 20-character limit; a longer string is dropped and the old value stays.
					SerialNumber = System.Text.Encoding.UTF8.GetString(SerialNumberStringPayload.Payload);
					// A received 2 flips the current flag instead of being stored, so applying the
					// same payload twice can leave different states.
					AdaptiveAmbientEnable = payload.Payload[payloadIndex++];
					ChairmanOverrideEnable = payload.Payload[payloadIndex++];
					SpeechLevelEnable = payload.Payload[payloadIndex++];
					HDEchoCancelEnable = payload.Payload[payloadIndex++];
					HDReferenceSelectionChannel_3 = payload.Payload[payloadIndex++];
					HDReferenceSelectionChannel_1 = payload.Payload[payloadIndex++];
					HDReferenceSelectionChannel_2 = payload.Payload[payloadIndex++];
					HDReferenceSelectionObject_3 = payload.Payload[payloadIndex++];
					HDReferenceSelectionObject_1 = payload.Payload[payloadIndex++];
					HDReferenceSelectionObject_2 = payload.Payload[payloadIndex++];
					MuteCommandDeviceID = payload.Payload[payloadIndex++];
					// DeviceID is read from four bytes at the current offset, matching the writer.
					DeviceID = BitConverter.ToUInt32(payload.Payload, ((int)payloadIndex));
					payloadIndex += 4;
					MuteCommandDeviceTypeID = payload.Payload[payloadIndex++];
					// Each string payload is read in turn, and the cursor moves past it before the
					// next one.
					C1Packet.SPayload MuteOffCommandStringPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadIndex);
					MuteOffCommand = System.Text.Encoding.UTF8.GetString(MuteOffCommandStringPayload.Payload);
					C1Packet.SPayload MuteOnCommandStringPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadIndex);
					MuteOnCommand = System.Text.Encoding.UTF8.GetString(MuteOnCommandStringPayload.Payload);
					C1Packet.SPayload DeviceVersionStringPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadIndex);
					DeviceVersion = System.Text.Encoding.UTF8.GetString(DeviceVersionStringPayload.Payload);
					C1Packet.SPayload SatDSPVersionStringPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadIndex);
					SatDSPVersion = System.Text.Encoding.UTF8.GetString(SatDSPVersionStringPayload.Payload);
					C1Packet.SPayload FpgaVersionStringPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadIndex);
					FpgaVersion = System.Text.Encoding.UTF8.GetString(FpgaVersionStringPayload.Payload);
					C1Packet.SPayload BlackfinVersionStringPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadIndex);
					BlackfinVersion = System.Text.Encoding.UTF8.GetString(BlackfinVersionStringPayload.Payload);
					C1Packet.SPayload HostDSPVersionStringPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadIndex);
					HostDSPVersion = System.Text.Encoding.UTF8.GetString(HostDSPVersionStringPayload.Payload);
					// The children are decoded last and update the existing gate and
					// noise-cancellation objects in place.
					C1Packet.SPayload GatePayload = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadIndex);
					_Gate.SetPayloadData(GatePayload, isCopy);
					C1Packet.SPayload NoiseCancellationPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadIndex);
					_NoiseCancellation.SetPayloadData(NoiseCancellationPayload, isCopy);
				}
				catch
				{
					// An exception, such as reading past the end of a short buffer, returns false;
					// fields assigned before the failure keep their new values.
					success = false;
				}
			}
			else
			{
				// Wrong payload type: nothing is read.
				success = false;
			}
			return success;
		}
		
		/// <summary>
		/// Builds this microphone's location path and passes it down to the children. With addNode
		/// true, a Device node is appended to the parent's path and stored in LocationID; with
		/// false, the existing LocationID is reused. Example: a parent path of 2 nodes gives this
		/// microphone a path of 3 nodes.
		/// </summary>
		public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if (addNode == true)
			{
				// The node's ObjectID comes from MuteCommandDeviceTypeID and its Type is the
				// Device object type.
				CIDNode idNode = new CIDNode();
				idNode.ObjectID = MuteCommandDeviceTypeID;
				idNode.Type = (ushort)Constants.EObjects.Device;
				
				// Copies the parent nodes into an array one longer, with this node last, leaving
				// the caller's array unchanged.
				CIDNode[] newIDNodes = new CIDNode[nodes.Length + 1];
				int i;
				for (i = 0; i < nodes.Length; i++)
					newIDNodes[i] = nodes[i];
				// The new node takes the last slot, index nodes.Length.
				newIDNodes[newIDNodes.Length - 1] = idNode;
				
				// LocationID is filled in order: version, node count, nodes, then TotalSize.
				LocationID.VersionNumber = 1;
				// Count is a byte, so a path longer than 255 nodes would wrap.
				LocationID.Count = (byte)newIDNodes.Length;
				LocationID.IDNode = newIDNodes;
				
				C1Packet.SPayload payload;
				LocationID.GetPayloadData(out payload);
				// TotalSize is taken from the serialized length, so it covers every node just set.
				LocationID.TotalSize = payload.Header.PayloadLength;
			}
			
			// false keeps the base from appending a second node; it receives the path already
			// built here.
			base.SetLocationNodes(LocationID.IDNode, false);
			// The children get this microphone's full path with addNode true, the flag that in
			// this method means appending a node.
			_Gate.SetLocationNodes(LocationID.IDNode, true);
			// Noise cancellation gets the same path as the gate.
			_NoiseCancellation.SetLocationNodes(LocationID.IDNode, true);
		}
		
		/// <summary>
		/// Resolves a location ID to the object it names: this microphone when the paths match
		/// exactly, a child's object when the query is longer and starts with this path, otherwise
		/// null. Example: for a path of 3 nodes, a query of the same 3 returns this, a query of 4
		/// with those first 3 searches the children, and a query of 2 returns null.
		/// </summary>
		public override System.Object GetLocalObject(CLocationID locationid)
		{
			// null is the result for every path that does not match.
			System.Object ret = null;
			
			CLocationID thisLocationID = LocationID;
			// A query shorter than this path cannot name this object or anything below it.
			if (thisLocationID.Count <= locationid.Count)
			{
				// Set on the first differing node.
				bool mismatch = false;
				ushort i;
				// Only this object's own prefix is compared; nodes beyond it are left for the
				// children to match.
				for (i = 0; i < thisLocationID.Count; i++)
				{
					if (thisLocationID.IDNode[i].Equals(locationid.IDNode[i]) == false)
					{
						// One differing node rules out this object and all its children.
						mismatch = true;
						break;
					}
				}
				
				// Full prefix match: either this object or something under it.
				if (mismatch == false)
				{
					if (locationid.Count > thisLocationID.Count)
						ret = GetLocalObjectFromChild(locationid);
					else
						ret = this;
				}
			}
			
			// null when the prefix differs, the query is too short or no child claims the path.
			return ret;
		}
		
		/// <summary>
		/// Location-addressed replacement. An exact path match copies obj's values into this
		/// microphone via SetValues and returns true, but only if obj is a CBeamFormingMicrophone;
		/// a longer matching path is passed to the children. Anything else returns false.
		/// </summary>
		public override bool SetLocalObject(CLocationID locationid, System.Object obj)
		{
			bool ret = false;
			
			CLocationID thisLocationID = LocationID;
			// Same prefix test as GetLocalObject.
			if (thisLocationID.Count <= locationid.Count)
			{
				bool mismatch = false;
				ushort i;
				// Stops at the first differing node.
				for (i = 0; i < thisLocationID.Count; i++)
				{
					if (!thisLocationID.IDNode[i].Equals(locationid.IDNode[i]))
					{
						mismatch = true;
						break;
					}
				}
				
				// On a full prefix match, the length decides between a child and this object.
				if (mismatch == false)
				{
					// A longer path goes to the children, whatever the type of obj.
					if (locationid.Count > thisLocationID.Count)
						ret = SetLocalObjectToChild(locationid, obj);
					else if (obj is CBeamFormingMicrophone)
					{
						// The existing instance is kept and updated, so references held elsewhere
						// see the new values.
						SetValues((CBeamFormingMicrophone)obj);
						ret = true;
					}
				}
			}
			
			// false for a mismatched path, a wrong object type or a child that declines.
			return ret;
		}
		
		/// <summary>
		/// Reads one property by location and property ID. If the location resolves to this
		/// microphone, the ID is looked up in the switch, with unknown IDs passed to the base; if
		/// it resolves to a child, that child answers. An unresolved location gives null.
		/// </summary>
		public override System.Object GetValue(CLocationID locationid, UInt32 propertyid)
		{
			System.Object ret = null;
			
			// The location is resolved before the property ID is looked at.
			System.Object localObject = GetLocalObject(locationid);
			if (localObject != null)
			{
				if (localObject is CBeamFormingMicrophone)
				{
					// The cases use the *_PropertyID numbers; a new property needs a case here,
					// one in SetValue and a definition with the same ID.
					switch (propertyid)
					{
						// Values come back boxed: floats, bytes, UInt32 and strings arrive as
						// object, so callers must unbox to the exact type.
						case 11: ret = OffAttenuation; break;
						case 12: ret = DecayRate; break;
						case 13: ret = MixerSelection; break;
						case 14: ret = AmbientLevel; break;
						case 17: ret = NonLinearProcessing; break;
						case 97: ret = HDEchoCancelMode; break;
						case 98: ret = BFMode; break;
						// Returns the live zone array, not a copy.
						case 99: ret = BFZoneEnabled; break;
						case 100: ret = NotchSuccess; break;
						case 101: ret = NotchUse; break;
						case 108: ret = SerialNumber; break;
						case 65627: ret = AdaptiveAmbientEnable; break;
						case 65628: ret = ChairmanOverrideEnable; break;
						case 65629: ret = SpeechLevelEnable; break;
						case 65630: ret = HDEchoCancelEnable; break;
						case 65631: ret = HDReferenceSelectionChannel_3; break;
						case 65632: ret = HDReferenceSelectionChannel_1; break;
						case 65633: ret = HDReferenceSelectionChannel_2; break;
						case 65634: ret = HDReferenceSelectionObject_3; break;
						case 65635: ret = HDReferenceSelectionObject_1; break;
						case 65636: ret = HDReferenceSelectionObject_2; break;
						case 65637: ret = MuteCommandDeviceID; break;
						case 65638: ret = DeviceID; break;
						case 65639: ret = MuteCommandDeviceTypeID; break;
						case 65640: ret = MuteOffCommand; break;
						case 65641: ret = MuteOnCommand; break;
						case 65828: ret = DeviceVersion; break;
						case 65829: ret = SatDSPVersion; break;
						case 65830: ret = FpgaVersion; break;
						case 65831: ret = BlackfinVersion; break;
						case 65832: ret = HostDSPVersion; break;
						// IDs this class does not define fall through to the inherited channel
						// properties.
						default: ret = base.GetValue(locationid, propertyid); break;
					}
				}
				else
				{
					// The two type tests are independent; a local object that is neither a gate
					// nor a noise-cancellation object gives null.
					if (localObject is CGate)
						ret = ((CGate)localObject).GetValue(locationid, propertyid);
					if (localObject is CNoiseCancellation)
						ret = ((CNoiseCancellation)localObject).GetValue(locationid, propertyid);
				}
			}
			
			// null when the location was not found or no branch answered.
			return ret;
		}
		
		/// <summary>
		/// Writes one property by location and property ID, converting the boxed value with Convert
		/// before the setter runs. Conversion errors, such as Convert.ToByte(300) raising
		/// OverflowException or a non-array for ID 99 raising InvalidCastException, are not caught
		/// here and reach the caller.
		/// </summary>
		public override bool SetValue(CLocationID locationid, UInt32 propertyid, System.Object value)
		{
			bool ret = false;
			
			// The location is resolved first, with the same prefix rules as GetLocalObject.
			System.Object localObject = GetLocalObject(locationid);
			if (localObject != null)
			{
				// Only a location that resolves to this microphone uses the switch below.
				if (localObject is CBeamFormingMicrophone)
				{
					switch (propertyid)
					{
						// Each assignment goes through the validating setter, so a convertible but
						// out-of-range value is dropped without error.
						case 11: OffAttenuation = Convert.ToSingle(value); break;
						case 12: DecayRate = Convert.ToByte(value); break;
						case 13: MixerSelection = Convert.ToByte(value); break;
						case 14: AmbientLevel = Convert.ToSingle(value); break;
						case 17: NonLinearProcessing = Convert.ToByte(value); break;
						case 97: HDEchoCancelMode = Convert.ToByte(value); break;
						case 98: BFMode = Convert.ToByte(value); break;
						// ID 99 replaces the whole zone array through the throwing setter; the
						// value must already be a byte[].
						case 99: BFZoneEnabled = (byte[])value; break;
						case 100: NotchSuccess = Convert.ToByte(value); break;
						case 101: NotchUse = Convert.ToByte(value); break;
						case 108: SerialNumber = Convert.ToString(value); break;
						// Setting 2 toggles the flag, as in the setter.
						case 65627: AdaptiveAmbientEnable = Convert.ToByte(value); break;
						case 65628: ChairmanOverrideEnable = Convert.ToByte(value); break;
						case 65629: SpeechLevelEnable = Convert.ToByte(value); break;
						case 65630: HDEchoCancelEnable = Convert.ToByte(value); break;
						case 65631: HDReferenceSelectionChannel_3 = Convert.ToByte(value); break;
						case 65632: HDReferenceSelectionChannel_1 = Convert.ToByte(value); break;
						case 65633: HDReferenceSelectionChannel_2 = Convert.ToByte(value); break;
						case 65634: HDReferenceSelectionObject_3 = Convert.ToByte(value); break;
						case 65635: HDReferenceSelectionObject_1 = Convert.ToByte(value); break;
						case 65636: HDReferenceSelectionObject_2 = Convert.ToByte(value); break;
						case 65637: MuteCommandDeviceID = Convert.ToByte(value); break;
						case 65638: DeviceID = Convert.ToUInt32(value); break;
						case 65639: MuteCommandDeviceTypeID = Convert.ToByte(value); break;
						case 65640: MuteOffCommand = Convert.ToString(value); break;
						case 65641: MuteOnCommand = Convert.ToString(value); break;
						case 65828: DeviceVersion = Convert.ToString(value); break;
						case 65829: SatDSPVersion = Convert.ToString(value); break;
						case 65830: FpgaVersion = Convert.ToString(value); break;
						case 65831: BlackfinVersion = Convert.ToString(value); break;
						case 65832: HostDSPVersion = Convert.ToString(value); break;
						default: ret = base.SetValue(locationid, propertyid, value); break;
					}
					// The result becomes true after any dispatch on this microphone, IDs handed to
					// the base included, so true here means the ID reached a setter, not that the
					// value was stored.
					ret = true;
				}
				else
				{
					// A request aimed at a child goes to that child's SetValue; any other resolved
					// object falls back to the base.
					if (localObject is CGate)
						ret = ((CGate)localObject).SetValue(locationid, propertyid, value);
					else if (localObject is CNoiseCancellation)
						ret = ((CNoiseCancellation)localObject).SetValue(locationid, propertyid, value);
					else
						ret = base.SetValue(locationid, propertyid, value);
				}
			}

			// false when the location did not resolve.
			return ret;
		}
		
		#endregion
		
		#region Device Methods

		#region OffAttenuation Methods
		
		/// <summary>
		/// Checks the range and the 0.5 step on values scaled by 1000 and converted to Int64,
		/// avoiding float remainder error. Convert.ToInt64 rounds to nearest, so 12.5 becomes
		/// 12500, in range and divisible by 500, while 12.3 becomes 12300 with remainder 300 and is
		/// rejected. NaN or infinity make the conversion throw OverflowException.
		/// </summary>
		protected bool IsValidOffAttenuation(float offattenuation)
		{
			bool isValid = true;
			// Both bounds are scaled the same way, so 60 becomes 60000 and 60.2 (60200) is out of
			// range.
			if (Convert.ToInt64(offattenuation * 1000) < Convert.ToInt64(OffAttenuation_Min * 1000) ||
				Convert.ToInt64(offattenuation * 1000) > Convert.ToInt64(OffAttenuation_Max * 1000))
			{
				isValid = false;
			}
			else if (Convert.ToInt64(offattenuation * 1000) % Convert.ToInt64((Single)0.5 * 1000) != 0 &&
				offattenuation != OffAttenuation_Max)
			{
				// An off-step value fails unless it equals Max exactly; 60 is itself on the step,
				// so that exception changes nothing for this range.
				isValid = false;
			}
			return isValid;
		}
		
		#endregion
		
		#region DecayRate Methods
		
		/// <summary>
		/// Integer range check, 1 to 3. The step test divides by 1, which leaves no remainder for
		/// any integer, so every in-range value is accepted.
		/// </summary>
		protected bool IsValidDecayRate(byte decayrate)
		{
			bool isValid = true;
			// Bytes are compared as ints, so 0 fails the lower bound and 4 the upper.
			if (decayrate < DecayRate_Min || decayrate > DecayRate_Max)
			{
				isValid = false;
			}
			else if ((decayrate - DecayRate_Min) % 1 != 0 &&
				decayrate != DecayRate_Max)
			{
				isValid = false;
			}
			return isValid;
		}
		
		#endregion
		
		#region MixerSelection Methods
		
		/// <summary>
		/// Accepts 1 to 10; the step test passes every in-range value, as in IsValidDecayRate.
		/// </summary>
		protected bool IsValidMixerSelection(byte mixerselection)
		{
			bool isValid = true;
			if (mixerselection < MixerSelection_Min || mixerselection > MixerSelection_Max)
			{
				isValid = false;
			}
			else if ((mixerselection - MixerSelection_Min) % 1 != 0 &&
				mixerselection != MixerSelection_Max)
			{
				isValid = false;
			}
			return isValid;
		}
		
		#endregion
		
		#region AmbientLevel Methods
		
		/// <summary>
		/// Same scaled check as OffAttenuation, over -80 to 0. The C# remainder keeps the
		/// dividend's sign: -3.5 gives -3500 % 500 = 0 and is accepted, while -3.3 gives -300 and
		/// is rejected.
		/// </summary>
		protected bool IsValidAmbientLevel(float ambientlevel)
		{
			bool isValid = true;
			// Example: -80.5 scales to -80500, below -80000, and fails here.
			if (Convert.ToInt64(ambientlevel * 1000) < Convert.ToInt64(AmbientLevel_Min * 1000) ||
				Convert.ToInt64(ambientlevel * 1000) > Convert.ToInt64(AmbientLevel_Max * 1000))
			{
				isValid = false;
			}
			else if (Convert.ToInt64(ambientlevel * 1000) % Convert.ToInt64((Single)0.5 * 1000) != 0 &&
				ambientlevel != AmbientLevel_Max)
			{
				isValid = false;
			}
			return isValid;
		}
		
		#endregion
		
		#region NonLinearProcessing Methods
		
		/// <summary>
		/// Accepts 0 to 3; the lower bound can never fail for a byte.
		/// </summary>
		protected bool IsValidNonLinearProcessing(byte nonlinearprocessing)
		{
			bool isValid = true;
			if (nonlinearprocessing < NonLinearProcessing_Min || nonlinearprocessing > NonLinearProcessing_Max)
			{
				isValid = false;
			}
			else if ((nonlinearprocessing - NonLinearProcessing_Min) % 1 != 0 &&
				nonlinearprocessing != NonLinearProcessing_Max)
			{
				isValid = false;
			}
			return isValid;
		}
		
		#endregion
		
		#region HDEchoCancelMode Methods
		
		/// <summary>
		/// Accepts 0 to 3.
		/// </summary>
		protected bool IsValidHDEchoCancelMode(byte hdechocancelmode)
		{
			bool isValid = true;
			if (hdechocancelmode < HDEchoCancelMode_Min || hdechocancelmode > HDEchoCancelMode_Max)
			{
				isValid = false;
			}
			else if ((hdechocancelmode - HDEchoCancelMode_Min) % 1 != 0 &&
				hdechocancelmode != HDEchoCancelMode_Max)
			{
				isValid = false;
			}
			return isValid;
		}
		
		#endregion
		
		#region BFMode Methods
		
		/// <summary>
		/// Accepts 1 to 4.
		/// </summary>
		protected bool IsValidBFMode(byte bfmode)
		{
			bool isValid = true;
			if (bfmode < BFMode_Min || bfmode > BFMode_Max)
			{
				isValid = false;
			}
			else if ((bfmode - BFMode_Min) % 1 != 0 &&
				bfmode != BFMode_Max)
			{
				isValid = false;
			}
			return isValid;
		}
		
		#endregion
		
		#region BFZoneEnabled Methods
		
		/// <summary>
		/// Each zone byte must be 0, 1 or 2. The array setter, SetBFZoneEnabled and IsValid use it;
		/// indexed writes through the getter do not.
		/// </summary>
		protected bool IsValidBFZoneEnabled(byte bfzoneenabled)
		{
			bool isValid = true;
			if (bfzoneenabled < BFZoneEnabled_Min || bfzoneenabled > BFZoneEnabled_Max)
			{
				isValid = false;
			}
			else if ((bfzoneenabled - BFZoneEnabled_Min) % 1 != 0 &&
				bfzoneenabled != BFZoneEnabled_Max)
			{
				isValid = false;
			}
			return isValid;
		}
		
		#endregion
		
		#region NotchSuccess Methods
		
		/// <summary>
		/// Accepts 0 to 2.
		/// </summary>
		protected bool IsValidNotchSuccess(byte notchsuccess)
		{
			bool isValid = true;
			if (notchsuccess < NotchSuccess_Min || notchsuccess > NotchSuccess_Max)
			{
				isValid = false;
			}
			else if ((notchsuccess - NotchSuccess_Min) % 1 != 0 &&
				notchsuccess != NotchSuccess_Max)
			{
				isValid = false;
			}
			return isValid;
		}
		
		#endregion
		
		#region NotchUse Methods
		
		/// <summary>
		/// Accepts 0 to 2.
		/// </summary>
		protected bool IsValidNotchUse(byte notchuse)
		{
			bool isValid = true;
			if (notchuse < NotchUse_Min || notchuse > NotchUse_Max)
			{
				isValid = false;
			}
			else if ((notchuse - NotchUse_Min) % 1 != 0 &&
				notchuse != NotchUse_Max)
			{
				isValid = false;
			}
			return isValid;
		}
		
		#endregion
		
		#region SerialNumber Methods
		
		/// <summary>
		/// null is rejected first, so the Length reads never see null; the int length is compared
		/// with the UInt32 bounds after both widen to long.
		/// </summary>
		protected bool IsValidSerialNumber(String serialnumber)
		{
			bool isValid = true;
			if (serialnumber == null ||
				serialnumber.Length < SerialNumber_Min ||
				serialnumber.Length > SerialNumber_Max)
			{
				isValid = false;
			}
			return isValid;
		}
		
		#endregion
		
		#region AdaptiveAmbientEnable Methods
		
		/// <summary>
		/// Accepts 0 to 2, where 2 is the toggle command handled in the setter.
		/// </summary>
		protected bool IsValidAdaptiveAmbientEnable(byte adaptiveambientenable)
		{
			bool isValid = true;
			if (adaptiveambientenable < AdaptiveAmbientEnable_Min || adaptiveambientenable > AdaptiveAmbientEnable_Max)
			{
				isValid = false;
			}
			else if ((adaptiveambientenable - AdaptiveAmbientEnable_Min) % 1 != 0 &&
				adaptiveambientenable != AdaptiveAmbientEnable_Max)
			{
				isValid = false;
			}
			return isValid;
		}
		
		#endregion
		
		#region ChairmanOverrideEnable Methods
		
		/// <summary>
		/// Accepts 0 to 2, including the toggle value.
		/// </summary>
		protected bool IsValidChairmanOverrideEnable(byte chairmanoverrideenable)
		{
			bool isValid = true;
			if (chairmanoverrideenable < ChairmanOverrideEnable_Min || chairmanoverrideenable > ChairmanOverrideEnable_Max)
			{
				isValid = false;
			}
			else if ((chairmanoverrideenable - ChairmanOverrideEnable_Min) % 1 != 0 &&
				chairmanoverrideenable != ChairmanOverrideEnable_Max)
			{
				isValid = false;
			}
			return isValid;
		}
		
		#endregion
		
		#region SpeechLevelEnable Methods
		
		/// <summary>
		/// Accepts 0 to 2, including the toggle value.
		/// </summary>
		protected bool IsValidSpeechLevelEnable(byte speechlevelenable)
		{
			bool isValid = true;
			if (speechlevelenable < SpeechLevelEnable_Min || speechlevelenable > SpeechLevelEnable_Max)
			{
				isValid = false;
			}
			else if ((speechlevelenable - SpeechLevelEnable_Min) % 1 != 0 &&
				speechlevelenable != SpeechLevelEnable_Max)
			{
				isValid = false;
			}
			return isValid;
		}
		
		#endregion
		
		#region HDEchoCancelEnable Methods
		
		/// <summary>
		/// Accepts 0 to 2, including the toggle value.
		/// </summary>
		protected bool IsValidHDEchoCancelEnable(byte hdechocancelenable)
		{
			bool isValid = true;
			if (hdechocancelenable < HDEchoCancelEnable_Min || hdechocancelenable > HDEchoCancelEnable_Max)
			{
				isValid = false;
			}
			else if ((hdechocancelenable - HDEchoCancelEnable_Min) % 1 != 0 &&
				hdechocancelenable != HDEchoCancelEnable_Max)
			{
				isValid = false;
			}
			return isValid;
		}
		
		#endregion
		
		#region HDReferenceSelectionChannel_3 Methods
		
		/// <summary>
		/// Channel selections accept 1 to 20.
		/// </summary>
		protected bool IsValidHDReferenceSelectionChannel_3(byte hdreferenceselectionchannel_3)
		{
			bool isValid = true;
			if (hdreferenceselectionchannel_3 < HDReferenceSelectionChannel_3_Min || hdreferenceselectionchannel_3 > HDReferenceSelectionChannel_3_Max)
			{
				isValid = false;
			}
			else if ((hdreferenceselectionchannel_3 - HDReferenceSelectionChannel_3_Min) % 1 != 0 &&
				hdreferenceselectionchannel_3 != HDReferenceSelectionChannel_3_Max)
			{
				isValid = false;
			}
			return isValid;
		}
		
		#endregion
		
		#region HDReferenceSelectionChannel_1 Methods
		
		protected bool IsValidHDReferenceSelectionChannel_1(byte hdreferenceselectionchannel_1)
		{
			bool isValid = true;
			if (hdreferenceselectionchannel_1 < HDReferenceSelectionChannel_1_Min || hdreferenceselectionchannel_1 > HDReferenceSelectionChannel_1_Max)
			{
				isValid = false;
			}
			else if ((hdreferenceselectionchannel_1 - HDReferenceSelectionChannel_1_Min) % 1 != 0 &&
				hdreferenceselectionchannel_1 != HDReferenceSelectionChannel_1_Max)
			{
				isValid = false;
			}
			return isValid;
		}
		
		#endregion
		
		#region HDReferenceSelectionChannel_2 Methods
		
		protected bool IsValidHDReferenceSelectionChannel_2(byte hdreferenceselectionchannel_2)
		{
			bool isValid = true;
			if (hdreferenceselectionchannel_2 < HDReferenceSelectionChannel_2_Min || hdreferenceselectionchannel_2 > HDReferenceSelectionChannel_2_Max)
			{
				isValid = false;
			}
			else if ((hdreferenceselectionchannel_2 - HDReferenceSelectionChannel_2_Min) % 1 != 0 &&
				hdreferenceselectionchannel_2 != HDReferenceSelectionChannel_2_Max)
			{
				isValid = false;
			}
			return isValid;
		}
		
		#endregion
		
		#region HDReferenceSelectionObject_3 Methods
		
		/// <summary>
		/// With Min 0 and Max 255, no byte can fail either test.
		/// </summary>
		protected bool IsValidHDReferenceSelectionObject_3(byte hdreferenceselectionobject_3)
		{
			bool isValid = true;
			if (hdreferenceselectionobject_3 < HDReferenceSelectionObject_3_Min || hdreferenceselectionobject_3 > HDReferenceSelectionObject_3_Max)
			{
				isValid = false;
			}
			else if ((hdreferenceselectionobject_3 - HDReferenceSelectionObject_3_Min) % 1 != 0 &&
				hdreferenceselectionobject_3 != HDReferenceSelectionObject_3_Max)
			{
				isValid = false;
			}
			return isValid;
		}
		
		#endregion
		
		#region HDReferenceSelectionObject_1 Methods
		
		protected bool IsValidHDReferenceSelectionObject_1(byte hdreferenceselectionobject_1)
		{
			bool isValid = true;
			if (hdreferenceselectionobject_1 < HDReferenceSelectionObject_1_Min || hdreferenceselectionobject_1 > HDReferenceSelectionObject_1_Max)
			{
				isValid = false;
			}
			else if ((hdreferenceselectionobject_1 - HDReferenceSelectionObject_1_Min) % 1 != 0 &&
				hdreferenceselectionobject_1 != HDReferenceSelectionObject_1_Max)
			{
				isValid = false;
			}
			return isValid;
		}
		
		#endregion
		
		#region HDReferenceSelectionObject_2 Methods
		
		protected bool IsValidHDReferenceSelectionObject_2(byte hdreferenceselectionobject_2)
		{
			bool isValid = true;
			if (hdreferenceselectionobject_2 < HDReferenceSelectionObject_2_Min || hdreferenceselectionobject_2 > HDReferenceSelectionObject_2_Max)
			{
				isValid = false;
			}
			else if ((hdreferenceselectionobject_2 - HDReferenceSelectionObject_2_Min) % 1 != 0 &&
				hdreferenceselectionobject_2 != HDReferenceSelectionObject_2_Max)
			{
				isValid = false;
			}
			return isValid;
		}
		
		#endregion
		
		#region MuteCommandDeviceID Methods
		
		/// <summary>
		/// Accepts 0 to 16.
		/// </summary>
		protected bool IsValidMuteCommandDeviceID(byte mutecommanddeviceid)
		{
			bool isValid = true;
			if (mutecommanddeviceid < MuteCommandDeviceID_Min || mutecommanddeviceid > MuteCommandDeviceID_Max)
			{
				isValid = false;
			}
			else if ((mutecommanddeviceid - MuteCommandDeviceID_Min) % 1 != 0 &&
				mutecommanddeviceid != MuteCommandDeviceID_Max)
			{
				isValid = false;
			}
			return isValid;
		}
		
		#endregion
		
		#region DeviceID Methods
		
		/// <summary>
		/// For an unsigned value the lower test against 0 never fails, so only the upper bound
		/// rejects.
		/// </summary>
		protected bool IsValidDeviceID(UInt32 deviceid)
		{
			bool isValid = true;
			if (deviceid < DeviceID_Min || deviceid > DeviceID_Max)
			{
				isValid = false;
			}
			else if ((deviceid - DeviceID_Min) % 1 != 0 &&
				deviceid != DeviceID_Max)
			{
				isValid = false;
			}
			return isValid;
		}
		
		#endregion
		
		#region MuteCommandDeviceTypeID Methods
		
		/// <summary>
		/// Full byte range; the result is always true.
		/// </summary>
		protected bool IsValidMuteCommandDeviceTypeID(byte mutecommanddevicetypeid)
		{
			bool isValid = true;
			if (mutecommanddevicetypeid < MuteCommandDeviceTypeID_Min || mutecommanddevicetypeid > MuteCommandDeviceTypeID_Max)
			{
				isValid = false;
			}
			else if ((mutecommanddevicetypeid - MuteCommandDeviceTypeID_Min) % 1 != 0 &&
				mutecommanddevicetypeid != MuteCommandDeviceTypeID_Max)
			{
				isValid = false;
			}
			return isValid;
		}
		
		#endregion
		
		#region MuteOffCommand Methods
		
		/// <summary>
		/// Mute command strings: non-null and at most 5000 characters.
		/// </summary>
		protected bool IsValidMuteOffCommand(String muteoffcommand)
		{
			bool isValid = true;
			if (muteoffcommand == null ||
				muteoffcommand.Length < MuteOffCommand_Min ||
				muteoffcommand.Length > MuteOffCommand_Max)
			{
				isValid = false;
			}
			return isValid;
		}
		
		#endregion
		
		#region MuteOnCommand Methods
		
		protected bool IsValidMuteOnCommand(String muteoncommand)
		{
			bool isValid = true;
			if (muteoncommand == null ||
				muteoncommand.Length < MuteOnCommand_Min ||
				muteoncommand.Length > MuteOnCommand_Max)
			{
				isValid = false;
			}
			return isValid;
		}
		
		#endregion
		
		#region DeviceVersion Methods
		
		/// <summary>
		/// Version strings: non-null and at most 20 characters; the other three version validators
		/// apply the same rule.
		/// </summary>
		protected bool IsValidDeviceVersion(String deviceversion)
		{
			bool isValid = true;
			if (deviceversion == null ||
				deviceversion.Length < DeviceVersion_Min ||
				deviceversion.Length > DeviceVersion_Max)
			{
				isValid = false;
			}
			return isValid;
		}
		
		#endregion
		
		#region SatDSPVersion Methods
		
		protected bool IsValidSatDSPVersion(String satdspversion)
		{
			bool isValid = true;
			if (satdspversion == null ||
				satdspversion.Length < SatDSPVersion_Min ||
				satdspversion.Length > SatDSPVersion_Max)
			{
				isValid = false;
			}
			return isValid;
		}
		
		#endregion
		
		#region FpgaVersion Methods
		
		protected bool IsValidFpgaVersion(String fpgaversion)
		{
			bool isValid = true;
			if (fpgaversion == null ||
				fpgaversion.Length < FpgaVersion_Min ||
				fpgaversion.Length > FpgaVersion_Max)
			{
				isValid = false;
			}
			return isValid;
		}
		
		#endregion
		
		#region BlackfinVersion Methods
		
		protected bool IsValidBlackfinVersion(String blackfinversion)
		{
			bool isValid = true;
			if (blackfinversion == null ||
				blackfinversion.Length < BlackfinVersion_Min ||
				blackfinversion.Length > BlackfinVersion_Max)
			{
				isValid = false;
			}
			return isValid;
		}
		
		#endregion
		
		#region HostDSPVersion Methods
		
		protected bool IsValidHostDSPVersion(String hostdspversion)
		{
			bool isValid = true;
			if (hostdspversion == null ||
				hostdspversion.Length < HostDSPVersion_Min ||
				hostdspversion.Length > HostDSPVersion_Max)
			{
				isValid = false;
			}
			return isValid;
		}
		
		#endregion

		#region Gate Methods
		
		/// <summary>
		/// Delegates to the gate's own Equals; the initial true is always overwritten.
		/// </summary>
		public bool GateEquals(CGate other)
		{
			bool isSame = true;
			
			isSame = _Gate.Equals(other);
			
			return isSame;
		}
		
		#endregion
		
		#region NoiseCancellation Methods
		
		/// <summary>
		/// Delegates to the noise-cancellation object's own Equals, as GateEquals does for the
		/// gate.
		/// </summary>
		public bool NoiseCancellationEquals(CNoiseCancellation other)
		{
			bool isSame = true;
			
			isSame = _NoiseCancellation.Equals(other);
			
			return isSame;
		}
		
		#endregion
		
		#endregion

		#region Child Device Functions
		
		/// <summary>
		/// Search order for paths below this microphone: the base's children first, then the gate,
		/// then noise cancellation; the first non-null result wins.
		/// </summary>
		protected System.Object GetLocalObjectFromChild(CLocationID locationid)
		{
			System.Object ret = null;
			
			// The base is asked first, so a path the base resolves never reaches the gate or noise
			// cancellation.
			ret = base.GetLocalObjectFromChild(locationid);
			if (ret == null)
				ret = _Gate.GetLocalObject(locationid);
			if (ret == null)
				ret = _NoiseCancellation.GetLocalObject(locationid);
				
			return ret;
		}
		
		/// <summary>
		/// Same order as GetLocalObjectFromChild: base children, gate, then noise cancellation,
		/// stopping at the first that reports success.
		/// </summary>
		protected bool SetLocalObjectToChild(CLocationID locationid, System.Object obj)
		{
			bool ret = false;
			
			// A later candidate is tried only while every earlier one has returned false.
			ret = base.SetLocalObjectToChild(locationid, obj);
			if (ret != true)
				ret = _Gate.SetLocalObject(locationid, obj);
			if (ret != true)
				ret = _NoiseCancellation.SetLocalObject(locationid, obj);
				
			return ret;
		}

		#endregion
	}
}
