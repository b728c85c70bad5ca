using System;
using System.ComponentModel;

namespace RmrProtocol
{
	/// <summary>
	/// The piece of CGlobalSystem that holds its state: the fields the other pieces use, the
	/// constructors, the properties and the numbering of the command table.
	/// </summary>
	public partial class CGlobalSystem : IGlobalSystem, INotifyPropertyChanged
	{
		/// <summary>
		/// Slots of the command table (CommandList) and each command's CmdID. No file gives the
		/// numbers; they follow the order in which SetDefaultValues first fills the slots, 0 to 254.
		/// </summary>
		public enum RmrId
		{
			expCmdRestart,
			expCmdDisplayOff,
			expCmdDisplayOn,
			expCmdSoftUpdate,
			expCmdUnlockDoor,
			expCmdCallMso,
			expCmdCallBangAlert,
			expCmdCallUrAlert,
			expCmdCallUrReset,
			expCmdCallIt,
			expCmdCallRs,
			expCmdCallHr,
			expCmdSchedule,
			expCmdLockDoor,
			expCmdHelpCallOn,
			expCmdHelpCallOff,
			expCmdClervCallOn,
			expCmdClervCallOff,
			expCmdCleanupCallOn,
			expCmdCleanupCallOff,
			expCmdBangAlertCallOn,
			expCmdBangAlertCallOff,
			expCmdSmartLamp1On,
			expCmdSmartLamp1Off,
			expCmdRequestIPaddr,
			expCmdSmartLamp2On,
			expCmdSmartLamp2Off,
			expCmdLocateOn,
			expCmdLocateOff,
			expCmdGotoStandby,
			expCmdReqStatus,
			expCmdReqInventory,
			expCmdGoOobOff,
			expCmdGoOobOn,
			expCmdChangeAudioDevice1,
			expCmdChangeAudioDevice2,
			expCmdChangeAudioDevice3,
			expCmdStartScan,
			expCmdStopScan,
			expCmdPlayScheduler,
			expCmdStopScheduler,
			expCmdMuteVolume,
			expCmdUnmuteVolume,
			expCmdGetVolume,
			expCmdSetVolume,
			expCmdAlignAudio,
			expCmdReboot,
			expCmdStartScout,
			expCmdStopScout,
			expCmdStartRoll,
			expCmdStopRoll,
			expCmdCallCustomAlert,
			expCmdCallPhone1,
			expCmdCallPhone2,
			expCmdCallPhone3,
			expCmdCallPhone4,
			expCmdCancelCall,
			expCmdEndCall,
			expCmdCallStreamTest,
			expCmdCallVolumeTest,
			expCmdCallStreamToneTest,
			expCmdCallSchedulerTest,
			expCmdCallPresenterTest,
			expCmdUsePhone,
			expCmdTestMic,
			expCmdStartPhone,
			expCmdStopPhone,
			expCmdDumpPhone,
			expCmdStopTelephony,
			expCmdResetPhone,
			expCmdMutePhone,
			expCmdUnmutePhone,
			expCmdPhoneSpeaker,
			expCmdPhoneHandset,
			expCmdMutePhoneSpeaker,
			expCmdUnmutePhoneSpeaker,
			expCmdAcceptCall,
			expCmdDeclineCall,
			expCmdCallAll,
			expCmdCallAdmins,
			expCmdCall0,
			expCmdCall1,
			expCmdCall2,
			expCmdCall3,
			expCmdCall4,
			expCmdCall5,
			expCmdDayLapseOn,
			expCmdDayLapseOff,
			expCmdDayLapseStart,
			expCmdDayLapseAdd,
			expCmdDayLapseStop,
			expCmdAdpcmMode,
			expCmdPcmMode,
			expCmdGetAbsVolume,
			expCmdSetAbsVolume,
			expCmdSetWavTemplateText,
			expCmdDialoutTelExt,
			expCmdSpare1,
			expCmdSpare2,
			expCmdSpare3,
			expCmdSpare4,
			expCmdSpare5,
			expCmdSpare6,
			expCmdSpare7,
			expCmdSpare8,
			expCmdSpare9,
			expCmdSpare10,
			expCmdSpare11,
			expCmdSpare12,
			expCmdSpare13,
			expCmdSpare14,
			expCmdSpare15,
			expCmdSpare16,
			expCmdSpare17,
			expCmdSpare18,
			expCmdSpare19,
			expCmdSpare20,
			expCmdSpare21,
			expCmdSpare22,
			expCmdSpare23,
			expCmdSpare24,
			expCmdSpare25,
			expCmdSpare26,
			expCmdSpare27,
			expCmdSpare28,
			expCmdSpare29,
			expCmdSpare30,
			expCmdSpare31,
			expCmdSpare32,
			expCmdSpare33,
			expCmdSpare34,
			expCmdSpare35,
			expCmdSpare36,
			expCmdSpare37,
			expCmdSpare38,
			expCmdSpare39,
			expCmdSpare40,
			expCmdSpare41,
			expCmdSpare42,
			expCmdSpare43,
			expCmdSpare44,
			expCmdSpare45,
			expCmdSpare46,
			expCmdSpare47,
			expCmdSpare48,
			expCmdSpare49,
			expCmdSpare50,
			expCmdSpare51,
			expCmdSpare52,
			expCmdSpare53,
			expCmdSpare54,
			expCmdSpare55,
			expCmdSpare56,
			expCmdSpare57,
			expCmdSpare58,
			expCmdSpare59,
			expCmdSpare60,
			expCmdSpare61,
			expCmdSpare62,
			expCmdSpare63,
			expCmdSpare64,
			expCmdSpare65,
			expCmdSpare66,
			expCmdSpare67,
			expCmdSpare68,
			expCmdSpare69,
			expCmdSpare70,
			expCmdSpare71,
			expCmdSpare72,
			expCmdSpare73,
			expCmdSpare74,
			expCmdSpare75,
			expCmdSpare76,
			expCmdSpare77,
			expCmdSpare78,
			expCmdSpare79,
			expCmdSpare80,
			expCmdSpare81,
			expCmdSpare82,
			expCmdSpare83,
			expCmdSpare84,
			expCmdSpare85,
			expCmdSpare86,
			expCmdSpare87,
			expCmdSpare88,
			expCmdSpare89,
			expCmdSpare90,
			expCmdSpare91,
			expCmdSpare92,
			expCmdSpare93,
			expCmdSpare94,
			expCmdSpare95,
			expCmdSpare96,
			expCmdSpare97,
			expCmdSpare98,
			expCmdSpare99,
			expCmdSpare100,
			expCmdSpare101,
			expCmdSpare102,
			expCmdSpare103,
			expCmdSpare104,
			expCmdSpare105,
			expCmdSpare106,
			expCmdSpare107,
			expCmdSpare108,
			expCmdSpare109,
			expCmdSpare110,
			expCmdSpare111,
			expCmdSpare112,
			expCmdSpare113,
			expCmdSpare114,
			expCmdSpare115,
			expCmdSpare116,
			expCmdSpare117,
			expCmdSpare118,
			expCmdSpare119,
			expCmdSpare120,
			expCmdSpare121,
			expCmdSpare122,
			expCmdSpare123,
			expCmdSpare124,
			expCmdSpare125,
			expCmdSpare126,
			expCmdSpare127,
			expCmdSpare128,
			expCmdSpare129,
			expCmdSpare130,
			expCmdSpare131,
			expCmdSpare132,
			expCmdSpare133,
			expCmdSpare134,
			expCmdSpare135,
			expCmdSpare136,
			expCmdSpare137,
			expCmdSpare138,
			expCmdSpare139,
			expCmdSpare140,
			expCmdSpare141,
			expCmdSpare142,
			expCmdSpare143,
			expCmdSpare144,
			expCmdSpare145,
			expCmdSpare146,
			expCmdSpare147,
			expCmdSpare148,
			expCmdSpare149,
			expCmdSpare150,
			expCmdSpare151,
			expCmdSpare152,
			expCmdSpare153,
			expCmdSpare154,
			expCmdSpare155,
			expCmdSpare156,
			expCmdSpare157,
			expCmdSpare158,
		}

		private SGlobalSystem _GlobalSystem = new SGlobalSystem();
		private CSNMPSettings _SNMP = new CSNMPSettings();
		/// <summary>
		/// Every slot is filled by SetDefaultValues; GetPayloadData and SetPayloadData need all 255.
		/// </summary>
		private CCommand[] _CommandList = new CCommand[255];
		private CLocationID _LocationID = new CLocationID();

		public CGlobalSystem()
		{
			// The validators refuse empty texts, so SetDefaultValues cannot clear them; they start
			// empty here, never null, as the payload writes each one.
			_GlobalSystem.CountryString = String.Empty;
			_GlobalSystem.StateString = String.Empty;
			_GlobalSystem.CityString = String.Empty;
			_GlobalSystem.CompanyString = String.Empty;
			_GlobalSystem.BuildingString = String.Empty;
			_GlobalSystem.RegionString = String.Empty;
			SetDefaultValues();
		}

		public CGlobalSystem(CGlobalSystem globalsystem) : this()
		{
			SetValues(globalsystem);
		}

		public UInt32 ID
		{
			get { return _GlobalSystem.ID; }
			set
			{
				if (IsValidID(value))
				{
					_GlobalSystem.ID = value;
					OnPropertyChanged("ID");
				}
			}
		}

		public String CountryString
		{
			get { return _GlobalSystem.CountryString; }
			set
			{
				// A value the validator refuses is dropped and the old one kept.
				if (IsValidCountryString(value))
				{
					_GlobalSystem.CountryString = value;
					OnPropertyChanged("CountryString");
				}
			}
		}

		public String StateString
		{
			get { return _GlobalSystem.StateString; }
			set
			{
				// A value the validator refuses is dropped and the old one kept.
				if (IsValidStateString(value))
				{
					_GlobalSystem.StateString = value;
					OnPropertyChanged("StateString");
				}
			}
		}

		public String CityString
		{
			get { return _GlobalSystem.CityString; }
			set
			{
				// A value the validator refuses is dropped and the old one kept.
				if (IsValidCityString(value))
				{
					_GlobalSystem.CityString = value;
					OnPropertyChanged("CityString");
				}
			}
		}

		public String CompanyString
		{
			get { return _GlobalSystem.CompanyString; }
			set
			{
				// A value the validator refuses is dropped and the old one kept.
				if (IsValidCompanyString(value))
				{
					_GlobalSystem.CompanyString = value;
					OnPropertyChanged("CompanyString");
				}
			}
		}

		public String BuildingString
		{
			get { return _GlobalSystem.BuildingString; }
			set
			{
				// A value the validator refuses is dropped and the old one kept.
				if (IsValidBuildingString(value))
				{
					_GlobalSystem.BuildingString = value;
					OnPropertyChanged("BuildingString");
				}
			}
		}

		public String RegionString
		{
			get { return _GlobalSystem.RegionString; }
			set
			{
				// A value the validator refuses is dropped and the old one kept.
				if (IsValidRegionString(value))
				{
					_GlobalSystem.RegionString = value;
					OnPropertyChanged("RegionString");
				}
			}
		}

		public CSNMPSettings SNMP
		{
			get { return _SNMP; }
			set
			{
				_SNMP = value;
				OnPropertyChanged("SNMP");
			}
		}

		public CCommand[] CommandList
		{
			get { return _CommandList; }
			set
			{
				_CommandList = value;
				OnPropertyChanged("CommandList");
			}
		}

		public CLocationID LocationID
		{
			get { return _LocationID; }
			set
			{
				_LocationID = value;
				OnPropertyChanged("LocationID");
			}
		}
	}
}
