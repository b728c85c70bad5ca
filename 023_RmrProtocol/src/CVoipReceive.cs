/*
 * Holds the settings of a VoIP receive block and moves them between properties and a flat byte
 * payload. The settings are a ring count and tone, several on/off switches, four gain levels,
 * twenty priority numbers and a nested noise-cancellation object. Every scalar setter checks a
 * fixed range and silently ignores a rejected value, and the on/off switches treat 2 as a toggle
 * command. GetPayloadData and SetPayloadData write and read the fields in one fixed order after
 * the base class's own block, so the two must change together. A location path from
 * SetLocationNodes lets GetValue, SetValue, GetLocalObject and SetLocalObject route a request to
 * this object by numeric property ID or down to the noise-cancellation child.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace RmrProtocol
{
    // 	The purpose of the VoipReceive class is to provide access to the VoipReceive section of the RoomR protocol.
    //
    // The VoipReceive Receive Block is the audio signal from the professional far-end being transmitted to the local Voip user.  This block enables the Voip 
    // transport to have its own audio signal settings.  Special control features are available to treat the phone ringer ring differently.
    //
    public class CVoipReceive : CInput, IVoipReceive
    {
        #region Constructor and Destructor
        //
        //	Purpose:		class constructor
        //	Input(s):	none	
        //	Returns:	none
        //
        public CVoipReceive()
        {
            // The array gets the twenty slots that GetPriorityNumbers, SetPriorityNumbers, Equals,
            // IsValid and the payload methods all hard-code. Each slot is filled with an empty
            // string because IsValidPriorityNumbers accepts an empty string but rejects null.
            _VoipReceive.PriorityNumbers = new string[20];
            _VoipReceive.PriorityNumbers[0] = string.Empty;
            _VoipReceive.PriorityNumbers[1] = string.Empty;
            _VoipReceive.PriorityNumbers[2] = string.Empty;
            _VoipReceive.PriorityNumbers[3] = string.Empty;
            _VoipReceive.PriorityNumbers[4] = string.Empty;
            _VoipReceive.PriorityNumbers[5] = string.Empty;
            _VoipReceive.PriorityNumbers[6] = string.Empty;
            _VoipReceive.PriorityNumbers[7] = string.Empty;
            _VoipReceive.PriorityNumbers[8] = string.Empty;
            _VoipReceive.PriorityNumbers[9] = string.Empty;
            _VoipReceive.PriorityNumbers[10] = string.Empty;
            _VoipReceive.PriorityNumbers[11] = string.Empty;
            _VoipReceive.PriorityNumbers[12] = string.Empty;
            _VoipReceive.PriorityNumbers[13] = string.Empty;
            _VoipReceive.PriorityNumbers[14] = string.Empty;
            _VoipReceive.PriorityNumbers[15] = string.Empty;
            _VoipReceive.PriorityNumbers[16] = string.Empty;
            _VoipReceive.PriorityNumbers[17] = string.Empty;
            _VoipReceive.PriorityNumbers[18] = string.Empty;
            _VoipReceive.PriorityNumbers[19] = string.Empty;

            // SetDefaultValues then swaps in a fresh twenty-slot array and resets every field
            // through the property setters. Each default therefore passes the same validation as
            // any other value and raises a change notification.
            SetDefaultValues();
        }

        //
        //	Purpose:		class constructor
        //	Input(s):	voipreceive - reference to object to be copied
        //	Returns:	none
        //
        public CVoipReceive(CVoipReceive voipreceive)
            : this()
        {
            // Chaining to the parameterless constructor first gives the copy its own
            // priority-number array and its own noise-cancellation object. SetValues then fills
            // their contents, so the copy never shares the source's array.
            SetValues(voipreceive);
        }

        //
        //	Purpose:		class destructor
        //	Input(s):	none
        //	Returns:	none
        //
        ~CVoipReceive()
        {
        }
        #endregion Constructor and Destructor

        #region Properties
        /// <summary>
        /// Number of rings before automatic answering. The setter stores only 2, 3 or 4; any other
        /// byte leaves the old value in place, with no exception and no notification.
        /// </summary>
        public byte AutoAnswerRings
        {
            get
            {
                return _VoipReceive.AutoAnswerRings;
            }
            set
            {
                // _VoipReceive is a struct held in a field, so assigning its members here changes
                // the stored instance itself, not a temporary copy.
                if (IsValidAutoAnswerRings(value))
                {
                    _VoipReceive.AutoAnswerRings = value;
                    OnPropertyChanged("AutoAnswerRings");
                }
            }
        }

        /// <summary>
        /// Ring tone choice. Only 1, 2 or 3 are stored; a 0 or a 4 is dropped silently and the
        /// earlier selection stays.
        /// </summary>
        public byte RingerSelection
        {
            get
            {
                return _VoipReceive.RingerSelection;
            }
            set
            {
                if (IsValidRingerSelection(value))
                {
                    _VoipReceive.RingerSelection = value;
                    OnPropertyChanged("RingerSelection");
                }
            }
        }

        /// <summary>
        /// The stored value is 0 or 1, while an incoming 2 is a command that flips it. Setting 0 or
        /// 1 stores it as given. Example: with 0 stored, setting 2 gives 1, and setting 2 again
        /// gives 0.
        /// </summary>
        public byte AudibleConnectEnable
        {
            get
            {
                return _VoipReceive.AudibleConnectEnable;
            }
            set
            {
                if (IsValidAudibleConnectEnable(value))
                {
                    // A toggle adds one when the stored value is 0 and otherwise subtracts one.
                    // Because only 0 or 1 is ever stored through this setter, the subtraction
                    // always lands on 0.
                    if (value == 2)
                    {
                        if (_VoipReceive.AudibleConnectEnable == 0)
                            _VoipReceive.AudibleConnectEnable++;
                        else
                            _VoipReceive.AudibleConnectEnable--;
                    }
                    else
                        _VoipReceive.AudibleConnectEnable = value;

                    // The notification fires for every accepted value, including a toggle or a
                    // value equal to the one already stored.
                    OnPropertyChanged("AudibleConnectEnable");
                }
            }
        }

        /// <summary>
        /// Same toggle scheme as AudibleConnectEnable. SetPayloadData also writes received bytes
        /// through this setter, so a 2 arriving in a payload flips the current state rather than
        /// being stored.
        /// </summary>
        public byte AutoAnswerEnable
        {
            get
            {
                return _VoipReceive.AutoAnswerEnable;
            }
            set
            {
                if (IsValidAutoAnswerEnable(value))
                {
                    if (value == 2)
                    {
                        // Stored 0 becomes 1 and stored 1 becomes 0; the value 2 itself never
                        // reaches the field.
                        if (_VoipReceive.AutoAnswerEnable == 0)
                            _VoipReceive.AutoAnswerEnable++;
                        else
                            _VoipReceive.AutoAnswerEnable--;
                    }
                    else
                        _VoipReceive.AutoAnswerEnable = value;

                    OnPropertyChanged("AutoAnswerEnable");
                }
            }
        }

        /// <summary>
        /// Switch for the clear effect, with 0 off, 1 on and 2 toggle. A value above 2 fails
        /// IsValidClearEffectEnable and is ignored.
        /// </summary>
        public byte ClearEffectEnable
        {
            get
            {
                return _VoipReceive.ClearEffectEnable;
            }
            set
            {
                if (IsValidClearEffectEnable(value))
                {
                    if (value == 2)
                    {
                        // The toggle depends on the current state, so two identical toggle
                        // commands return the switch to where it started.
                        if (_VoipReceive.ClearEffectEnable == 0)
                            _VoipReceive.ClearEffectEnable++;
                        else
                            _VoipReceive.ClearEffectEnable--;
                    }
                    else
                        _VoipReceive.ClearEffectEnable = value;
                    OnPropertyChanged("ClearEffectEnable");
                }
            }
        }

        /// <summary>
        /// Ringer switch using the same 0/1/2 scheme. SetDefaultValues and SetValues assign 0 or 1
        /// here, which are stored directly without toggling.
        /// </summary>
        public byte RingerEnable
        {
            get
            {
                return _VoipReceive.RingerEnable;
            }
            set
            {
                if (IsValidRingerEnable(value))
                {
                    if (value == 2)
                    {
                        if (_VoipReceive.RingerEnable == 0)
                            _VoipReceive.RingerEnable++;
                        else
                            _VoipReceive.RingerEnable--;
                    }
                    else
                        _VoipReceive.RingerEnable = value;
                    OnPropertyChanged("RingerEnable");
                }
            }
        }

        /// <summary>
        /// Gain level that accepts -12.0 through 12.0 in steps of 0.5. For example, 2.5 is stored,
        /// while 2.4 or 13.0 is ignored and the previous level stays.
        /// </summary>
        public float AudibleConnectLevel
        {
            get
            {
                return _VoipReceive.AudibleConnectLevel;
            }
            set
            {
                if (IsValidAudibleConnectLevel(value))
                {
                    _VoipReceive.AudibleConnectLevel = value;
                    OnPropertyChanged("AudibleConnectLevel");
                }
            }
        }

        /// <summary>
        /// Same range and step rules as AudibleConnectLevel, enforced by IsValidDialToneLevel.
        /// </summary>
        public float DialToneLevel
        {
            get
            {
                return _VoipReceive.DialToneLevel;
            }
            set
            {
                if (IsValidDialToneLevel(value))
                {
                    _VoipReceive.DialToneLevel = value;
                    OnPropertyChanged("DialToneLevel");
                }
            }

        }

        /// <summary>
        /// Same range and step rules, enforced by IsValidDTMFLevel; a rejected value raises no
        /// notification.
        /// </summary>
        public float DTMFLevel
        {
            get
            {
                return _VoipReceive.DTMFLevel;
            }
            set
            {
                if (IsValidDTMFLevel(value))
                {
                    _VoipReceive.DTMFLevel = value;
                    OnPropertyChanged("DTMFLevel");
                }
            }
        }

        /// <summary>
        /// Same range and step rules, enforced by IsValidRingerLevel.
        /// </summary>
        public float RingerLevel
        {
            get
            {
                return _VoipReceive.RingerLevel;
            }
            set
            {
                if (IsValidRingerLevel(value))
                {
                    _VoipReceive.RingerLevel = value;
                    OnPropertyChanged("RingerLevel");
                }
            }
        }

        /// <summary>
        /// The getter returns the stored array itself, not a copy. Element writes through it change
        /// the stored numbers directly and skip IsValidPriorityNumbers, as SetDefaultValues,
        /// SetValues and SetPayloadData do.
        /// </summary>
        public string[] PriorityNumbers
        {
            get
            {
                return _VoipReceive.PriorityNumbers;
            }
            set
            {
                // Every element is checked before anything is stored, so one bad entry leaves the
                // old array untouched. The exception names its index, for example "value[3]" when
                // the fourth entry is null or longer than 45 characters.
                for (int index = 0; index < value.Length; index++)
                {
                    if (!IsValidPriorityNumbers(value[index]))
                        throw new ArgumentOutOfRangeException(string.Format("value[{0}]", index), "value is out of range");
                }

                // The new array keeps the current length of twenty rather than the input's length.
                // A shorter input leaves its trailing slots null, which IsValid then rejects.
                // CopyTo throws an ArgumentException for an input longer than twenty.
                _VoipReceive.PriorityNumbers = new string[_VoipReceive.PriorityNumbers.Length];
                value.CopyTo(_VoipReceive.PriorityNumbers, 0);
            }
        }

        /// <summary>
        /// Reads one slot. Indexes outside 0 to 19 throw an ArgumentOutOfRangeException rather than
        /// returning null.
        /// </summary>
        public string GetPriorityNumbers(int index)
        {
            if ((index < 0) || (index >= 20))
                throw new ArgumentOutOfRangeException("index", "index is out of range");

            return _VoipReceive.PriorityNumbers[index];
        }

        /// <summary>
        /// Single-slot write that reports failure by returning false instead of throwing. A bad
        /// index, a null string or one longer than 45 characters leaves the slot unchanged. No
        /// change notification is raised on success.
        /// </summary>
        public bool SetPriorityNumbers(int index, string prioritynumbers)
        {
            bool success = false;

            if ((index >= 0) && (index < 20) && IsValidPriorityNumbers(prioritynumbers))
            {
                _VoipReceive.PriorityNumbers[index] = prioritynumbers;

                success = true;
            }

            return success;
        }

        public byte CallWaitingEnable
        {
            get
            {
                return _VoipReceive.CallWaitingEnable;
            }
            set
            {
                if (IsValidCallWaitingEnable(value))
                {
                    if (value == 2)
                    {
                        if (_VoipReceive.CallWaitingEnable == 0)
                            _VoipReceive.CallWaitingEnable++;
                        else
                            _VoipReceive.CallWaitingEnable--;
                    }
                    else
                        _VoipReceive.CallWaitingEnable = value;
                    OnPropertyChanged("CallWaitingEnable");
                }
            }
        }

        public byte PriorityAnswerEnable
        {
            get
            {
                return _VoipReceive.PriorityAnswerEnable;
            }
            set
            {
                if (IsValidPriorityAnswerEnable(value))
                {
                    if (value == 2)
                    {
                        if (_VoipReceive.PriorityAnswerEnable == 0)
                            _VoipReceive.PriorityAnswerEnable++;
                        else
                            _VoipReceive.PriorityAnswerEnable--;
                    }
                    else
                        _VoipReceive.PriorityAnswerEnable = value;
                    OnPropertyChanged("PriorityAnswerEnable");
                }
            }
        }

        /// <summary>
        /// The setter replaces the child object outright, with no validation and no notification.
        /// It does not call SetLocationNodes on the new child.
        /// </summary>
        public CNoiseCancellation NoiseCancellation
        {
            get
            {
                return _NoiseCancellation;
            }
            set
            {
                _NoiseCancellation = value;
            }
        }
        #endregion Properties

        #region Static Properties
        /// <summary>
        /// Static metadata for each property: range, step, default, display precision, read-only
        /// flag, array count, description and property ID. The IsValid methods hard-code the same
        /// limits as literals, so changing a limit here also requires changing its check.
        /// </summary>
        public static byte AutoAnswerRings_Max { get { return 4; } }
        public static byte AutoAnswerRings_Min { get { return 2; } }
        public static byte AutoAnswerRings_Default { get { return 2; } }
        public static byte AutoAnswerRings_Increment { get { return 1; } }
        public static byte AutoAnswerRings_Precision { get { return 1; } }
        public static bool AutoAnswerRings_ReadOnly { get { return false; } }
        public static uint AutoAnswerRings_ArrayCount { get { return 0; } }
        public static string AutoAnswerRings_Description { get { return "AutoAnswerRings set the number of rings before the call will be answered automatically."; } }
        /// <summary>
        /// IDs 20 and 21 here and the 0x0001003x IDs below must match the case labels in GetValue
        /// and SetValue exactly. An ID with no matching case falls through to the base class.
        /// </summary>
        public static uint AutoAnswerRings_PropertyID { get { return 20; } }
        public static byte RingerSelection_Max { get { return 3; } }
        public static byte RingerSelection_Min { get { return 1; } }
        public static byte RingerSelection_Default { get { return 1; } }
        public static byte RingerSelection_Increment { get { return 1; } }
        public static byte RingerSelection_Precision { get { return 1; } }
        public static bool RingerSelection_ReadOnly { get { return false; } }
        public static uint RingerSelection_ArrayCount { get { return 0; } }
        public static string RingerSelection_Description { get { return "RingerSelection will set the ring tone for receiving calls."; } }
        public static uint RingerSelection_PropertyID { get { return 21; } }
        public static byte AudibleConnectEnable_Max { get { return 2; } }
        public static byte AudibleConnectEnable_Min { get { return 0; } }
        public static byte AudibleConnectEnable_Default { get { return 0; } }
        public static byte AudibleConnectEnable_Increment { get { return 1; } }
        public static byte AudibleConnectEnable_Precision { get { return 1; } }
        public static bool AudibleConnectEnable_ReadOnly { get { return false; } }
        public static uint AudibleConnectEnable_ArrayCount { get { return 0; } }
        public static string AudibleConnectEnable_Description { get { return "AudibleConnectEnable will turn on or off the audible indication that a call has connected or disconnected."; } }
        /// <summary>
        /// The toggle-capable switches all share Max 2, so the metadata range includes the toggle
        /// command even though the stored value stays at 0 or 1.
        /// </summary>
        public static uint AudibleConnectEnable_PropertyID { get { return 0x00010033; } }
        public static byte AutoAnswerEnable_Max { get { return 2; } }
        public static byte AutoAnswerEnable_Min { get { return 0; } }
        public static byte AutoAnswerEnable_Default { get { return 0; } }
        public static byte AutoAnswerEnable_Increment { get { return 1; } }
        public static byte AutoAnswerEnable_Precision { get { return 1; } }
        public static bool AutoAnswerEnable_ReadOnly { get { return false; } }
        public static uint AutoAnswerEnable_ArrayCount { get { return 0; } }
        public static string AutoAnswerEnable_Description { get { return "AutoAnswerEnable will turn on or off the auto answer feature."; } }
        public static uint AutoAnswerEnable_PropertyID { get { return 0x00010034; } }
        public static byte ClearEffectEnable_Max { get { return 2; } }
        public static byte ClearEffectEnable_Min { get { return 0; } }
        public static byte ClearEffectEnable_Default { get { return 0; } }
        public static byte ClearEffectEnable_Increment { get { return 1; } }
        public static byte ClearEffectEnable_Precision { get { return 1; } }
        public static bool ClearEffectEnable_ReadOnly { get { return false; } }
        public static uint ClearEffectEnable_ArrayCount { get { return 0; } }
        public static string ClearEffectEnable_Description { get { return "ClearEffectEnable will enable the clear effect wide band telco emulation."; } }
        public static uint ClearEffectEnable_PropertyID { get { return 0x00010035; } }
        public static byte RingerEnable_Max { get { return 2; } }
        public static byte RingerEnable_Min { get { return 0; } }
        public static byte RingerEnable_Default { get { return 0; } }
        public static byte RingerEnable_Increment { get { return 1; } }
        public static byte RingerEnable_Precision { get { return 1; } }
        public static bool RingerEnable_ReadOnly { get { return false; } }
        public static uint RingerEnable_ArrayCount { get { return 0; } }
        public static string RingerEnable_Description { get { return "RingerEnable will turn on or off the audible ringing of an incoming call."; } }
        public static uint RingerEnable_PropertyID { get { return 0x00010036; } }
        /// <summary>
        /// Increment 0.5 over -12.0 to 12.0 gives 49 reachable levels, counting both ends;
        /// IsValidAudibleConnectLevel enforces exactly this grid.
        /// </summary>
        public static float AudibleConnectLevel_Max { get { return 12.0f; } }
        public static float AudibleConnectLevel_Min { get { return -12.0f; } }
        public static float AudibleConnectLevel_Default { get { return 0.0f; } }
        public static float AudibleConnectLevel_Increment { get { return .5f; } }
        public static byte AudibleConnectLevel_Precision { get { return 2; } }
        public static bool AudibleConnectLevel_ReadOnly { get { return false; } }
        public static uint AudibleConnectLevel_ArrayCount { get { return 0; } }
        public static string AudibleConnectLevel_Description { get { return "AudibleConnectLevel will set the gain level of the audible indication of a connecting or disconnecting call."; } }
        public static uint AudibleConnectLevel_PropertyID { get { return 0x00010037; } }
        public static float DialToneLevel_Max { get { return 12.0f; } }
        public static float DialToneLevel_Min { get { return -12.0f; } }
        public static float DialToneLevel_Default { get { return 0.0f; } }
        public static float DialToneLevel_Increment { get { return .5f; } }
        public static byte DialToneLevel_Precision { get { return 2; } }
        public static bool DialToneLevel_ReadOnly { get { return false; } }
        public static uint DialToneLevel_ArrayCount { get { return 0; } }
        public static string DialToneLevel_Description { get { return "DialToneLevel will set the gain level of the dial tone."; } }
        public static uint DialToneLevel_PropertyID { get { return 0x00010038; } }
        public static float DTMFLevel_Max { get { return 12.0f; } }
        public static float DTMFLevel_Min { get { return -12.0f; } }
        public static float DTMFLevel_Default { get { return 0.0f; } }
        public static float DTMFLevel_Increment { get { return .5f; } }
        public static byte DTMFLevel_Precision { get { return 2; } }
        public static bool DTMFLevel_ReadOnly { get { return false; } }
        public static uint DTMFLevel_ArrayCount { get { return 0; } }
        public static string DTMFLevel_Description { get { return "DTMFLevel will set the gain level of the DTMF tone."; } }
        public static uint DTMFLevel_PropertyID { get { return 0x00010039; } }
        public static float RingerLevel_Max { get { return 12.0f; } }
        public static float RingerLevel_Min { get { return -12.0f; } }
        public static float RingerLevel_Default { get { return 0.0f; } }
        public static float RingerLevel_Increment { get { return .5f; } }
        public static byte RingerLevel_Precision { get { return 2; } }
        public static bool RingerLevel_ReadOnly { get { return false; } }
        public static uint RingerLevel_ArrayCount { get { return 0; } }
        public static string RingerLevel_Description { get { return "RingerLevel will set the gain level of the ring of the incoming call."; } }
        public static uint RingerLevel_PropertyID { get { return 0x0001003A; } }
        /// <summary>
        /// For PriorityNumbers, Max and Min bound the string length in characters rather than a
        /// value, matching the 45-character limit in IsValidPriorityNumbers. ArrayCount 20 matches
        /// the fixed number of slots.
        /// </summary>
        public static uint PriorityNumbers_Max { get { return 45; } }
        public static uint PriorityNumbers_Min { get { return 0; } }
        public static uint PriorityNumbers_Default { get { return 0; } }
        public static uint PriorityNumbers_Increment { get { return 1; } }
        public static byte PriorityNumbers_Precision { get { return 1; } }
        public static bool PriorityNumbers_ReadOnly { get { return false; } }
        public static uint PriorityNumbers_ArrayCount { get { return 20; } }
        public static string PriorityNumbers_Description { get { return "PhoneNumber will store a phone number."; } }
        public static uint PriorityNumbers_PropertyID { get { return 0x0001003B; } }
        public static byte CallWaitingEnable_Max { get { return 2; } }
        public static byte CallWaitingEnable_Min { get { return 0; } }
        public static byte CallWaitingEnable_Default { get { return 0; } }
        public static byte CallWaitingEnable_Increment { get { return 1; } }
        public static byte CallWaitingEnable_Precision { get { return 1; } }
        public static bool CallWaitingEnable_ReadOnly { get { return false; } }
        public static uint CallWaitingEnable_ArrayCount { get { return 0; } }
        public static string CallWaitingEnable_Description { get { return "0 = off, 1 = on, 2 = toggle (used in commands only)."; } }
        public static uint CallWaitingEnable_PropertyID { get { return 0x0001003C; } }
        public static byte PriorityAnswerEnable_Max { get { return 2; } }
        public static byte PriorityAnswerEnable_Min { get { return 0; } }
        public static byte PriorityAnswerEnable_Default { get { return 0; } }
        public static byte PriorityAnswerEnable_Increment { get { return 1; } }
        public static byte PriorityAnswerEnable_Precision { get { return 1; } }
        public static bool PriorityAnswerEnable_ReadOnly { get { return false; } }
        public static uint PriorityAnswerEnable_ArrayCount { get { return 0; } }
        public static string PriorityAnswerEnable_Description { get { return "0 = off, 1 = on, 2 = toggle (used in commands only)."; } }
        public static uint PriorityAnswerEnable_PropertyID { get { return 0x0001003D; } }
		#endregion Static Properties

		#region Public Methods
		/// <summary>
		/// The base class is reset before this class's own fields. Every assignment below goes
		/// through a property setter, so each default must be a value that setter accepts.
		/// </summary>
		public override void SetDefaultValues()
        {
            base.SetDefaultValues();

            // Each literal repeats the matching _Default static property, and all are accepted by
            // their setters, so none is dropped. Assigning 0 to a switch stores 0 directly because
            // only 2 triggers a toggle.
            AutoAnswerRings = 2;
            RingerSelection = 1;
            AudibleConnectEnable = 0;
            AutoAnswerEnable = 0;
            ClearEffectEnable = 0;
            RingerEnable = 0;
            AudibleConnectLevel = 0;
            DialToneLevel = 0;
            DTMFLevel = 0;
            RingerLevel = 0;

            // A fresh array is allocated, so any array a caller obtained earlier from the getter
            // is detached rather than cleared. The slots are then filled through the getter, which
            // now returns this new array.
            _VoipReceive.PriorityNumbers = new string[20];
            PriorityNumbers[0] = "";
            PriorityNumbers[1] = "";
            PriorityNumbers[2] = "";
            PriorityNumbers[3] = "";
            PriorityNumbers[4] = "";
            PriorityNumbers[5] = "";
            PriorityNumbers[6] = "";
            PriorityNumbers[7] = "";
            PriorityNumbers[8] = "";
            PriorityNumbers[9] = "";
            PriorityNumbers[10] = "";
            PriorityNumbers[11] = "";
            PriorityNumbers[12] = "";
            PriorityNumbers[13] = "";
            PriorityNumbers[14] = "";
            PriorityNumbers[15] = "";
            PriorityNumbers[16] = "";
            PriorityNumbers[17] = "";
            PriorityNumbers[18] = "";
            PriorityNumbers[19] = "";

            CallWaitingEnable = 0;
            PriorityAnswerEnable = 0;

            // The child object is reset in place, keeping the same reference, and is then given ID
            // 1.
            NoiseCancellation.SetDefaultValues();
            NoiseCancellation.ID = 1;
        }

        //
        //	Purpose:		copy member data from another object
        //	Input(s):	voipreceive - reference to object to be copied
        //	Returns:	none
        //
        public void SetValues(CVoipReceive voipreceive)
        {
            // Base fields are copied first, then this class's fields in the same order as the
            // defaults above.
            base.SetValues(voipreceive);

            // The copy goes through the setters. A source built through them holds only 0 or 1 in
            // its switch fields, so copying never triggers a toggle, and its levels always pass
            // range checks again.
            AutoAnswerRings = voipreceive.AutoAnswerRings;
            RingerSelection = voipreceive.RingerSelection;
            AudibleConnectEnable = voipreceive.AudibleConnectEnable;
            AutoAnswerEnable = voipreceive.AutoAnswerEnable;
            ClearEffectEnable = voipreceive.ClearEffectEnable;
            RingerEnable = voipreceive.RingerEnable;
            AudibleConnectLevel = voipreceive.AudibleConnectLevel;
            DialToneLevel = voipreceive.DialToneLevel;
            DTMFLevel = voipreceive.DTMFLevel;
            RingerLevel = voipreceive.RingerLevel;

            // String references are copied slot by slot into this object's own array, bypassing
            // validation. The source must have at least twenty slots or an
            // IndexOutOfRangeException is thrown.
            PriorityNumbers[0] = voipreceive.PriorityNumbers[0];
            PriorityNumbers[1] = voipreceive.PriorityNumbers[1];
            PriorityNumbers[2] = voipreceive.PriorityNumbers[2];
            PriorityNumbers[3] = voipreceive.PriorityNumbers[3];
            PriorityNumbers[4] = voipreceive.PriorityNumbers[4];
            PriorityNumbers[5] = voipreceive.PriorityNumbers[5];
            PriorityNumbers[6] = voipreceive.PriorityNumbers[6];
            PriorityNumbers[7] = voipreceive.PriorityNumbers[7];
            PriorityNumbers[8] = voipreceive.PriorityNumbers[8];
            PriorityNumbers[9] = voipreceive.PriorityNumbers[9];
            PriorityNumbers[10] = voipreceive.PriorityNumbers[10];
            PriorityNumbers[11] = voipreceive.PriorityNumbers[11];
            PriorityNumbers[12] = voipreceive.PriorityNumbers[12];
            PriorityNumbers[13] = voipreceive.PriorityNumbers[13];
            PriorityNumbers[14] = voipreceive.PriorityNumbers[14];
            PriorityNumbers[15] = voipreceive.PriorityNumbers[15];
            PriorityNumbers[16] = voipreceive.PriorityNumbers[16];
            PriorityNumbers[17] = voipreceive.PriorityNumbers[17];
            PriorityNumbers[18] = voipreceive.PriorityNumbers[18];
            PriorityNumbers[19] = voipreceive.PriorityNumbers[19];

            CallWaitingEnable = voipreceive.CallWaitingEnable;
            PriorityAnswerEnable = voipreceive.PriorityAnswerEnable;

            // The noise cancellation, with its location path, is copied into this object's own one.
            C1Packet.SPayload noisecancellation;
            // Serializing the source child and loading it into this child copies its whole state
            // while keeping this object's child reference unchanged.
            voipreceive.NoiseCancellation.GetPayloadData(out noisecancellation);
            _NoiseCancellation.SetPayloadData(noisecancellation, false);
        }

        /// <summary>
        /// Compares only the noise-cancellation child with the given object by delegating to
        /// CNoiseCancellation.Equals; the initial true is always overwritten.
        /// </summary>
        public bool NoiseCancellationEquals(CNoiseCancellation other)
        {
            bool success = true;

            success = _NoiseCancellation.Equals(other);

            return success;
        }

        /// <summary>
        /// The type test runs first, so the casts that follow never fail and null yields false.
        /// After base.Equals, every field is compared. Floats use exact equality, and priority
        /// numbers are compared slot by slot with string equality, which compares content, not
        /// references.
        /// </summary>
        public override bool Equals(object other)
        {
            return other is CVoipReceive && base.Equals(other) && _VoipReceive.AutoAnswerRings == ((CVoipReceive)other)._VoipReceive.AutoAnswerRings && _VoipReceive.RingerSelection == ((CVoipReceive)other)._VoipReceive.RingerSelection && _VoipReceive.AudibleConnectEnable == ((CVoipReceive)other)._VoipReceive.AudibleConnectEnable && _VoipReceive.AutoAnswerEnable == ((CVoipReceive)other)._VoipReceive.AutoAnswerEnable && _VoipReceive.ClearEffectEnable == ((CVoipReceive)other)._VoipReceive.ClearEffectEnable && _VoipReceive.RingerEnable == ((CVoipReceive)other)._VoipReceive.RingerEnable && _VoipReceive.AudibleConnectLevel == ((CVoipReceive)other)._VoipReceive.AudibleConnectLevel && _VoipReceive.DialToneLevel == ((CVoipReceive)other)._VoipReceive.DialToneLevel && _VoipReceive.DTMFLevel == ((CVoipReceive)other)._VoipReceive.DTMFLevel && _VoipReceive.RingerLevel == ((CVoipReceive)other)._VoipReceive.RingerLevel && _VoipReceive.PriorityNumbers[0] == ((CVoipReceive)other)._VoipReceive.PriorityNumbers[0] && _VoipReceive.PriorityNumbers[1] == ((CVoipReceive)other)._VoipReceive.PriorityNumbers[1] && _VoipReceive.PriorityNumbers[2] == ((CVoipReceive)other)._VoipReceive.PriorityNumbers[2] && _VoipReceive.PriorityNumbers[3] == ((CVoipReceive)other)._VoipReceive.PriorityNumbers[3] && _VoipReceive.PriorityNumbers[4] == ((CVoipReceive)other)._VoipReceive.PriorityNumbers[4] && _VoipReceive.PriorityNumbers[5] == ((CVoipReceive)other)._VoipReceive.PriorityNumbers[5] && _VoipReceive.PriorityNumbers[6] == ((CVoipReceive)other)._VoipReceive.PriorityNumbers[6] && _VoipReceive.PriorityNumbers[7] == ((CVoipReceive)other)._VoipReceive.PriorityNumbers[7] && _VoipReceive.PriorityNumbers[8] == ((CVoipReceive)other)._VoipReceive.PriorityNumbers[8] && _VoipReceive.PriorityNumbers[9] == ((CVoipReceive)other)._VoipReceive.PriorityNumbers[9] && _VoipReceive.PriorityNumbers[10] == ((CVoipReceive)other)._VoipReceive.PriorityNumbers[10] && _VoipReceive.PriorityNumbers[11] == ((CVoipReceive)other)._VoipReceive.PriorityNumbers[11] && _VoipReceive.PriorityNumbers[12] == ((CVoipReceive)other)._VoipReceive.PriorityNumbers[12] && _VoipReceive.PriorityNumbers[13] == ((CVoipReceive)other)._VoipReceive.PriorityNumbers[13] && _VoipReceive.PriorityNumbers[14] == ((CVoipReceive)other)._VoipReceive.PriorityNumbers[14] && _VoipReceive.PriorityNumbers[15] == ((CVoipReceive)other)._VoipReceive.PriorityNumbers[15] && _VoipReceive.PriorityNumbers[16] == ((CVoipReceive)other)._VoipReceive.PriorityNumbers[16] && _VoipReceive.PriorityNumbers[17] == ((CVoipReceive)other)._VoipReceive.PriorityNumbers[17] && _VoipReceive.PriorityNumbers[18] == ((CVoipReceive)other)._VoipReceive.PriorityNumbers[18] && _VoipReceive.PriorityNumbers[19] == ((CVoipReceive)other)._VoipReceive.PriorityNumbers[19] && _VoipReceive.CallWaitingEnable == ((CVoipReceive)other)._VoipReceive.CallWaitingEnable && _VoipReceive.PriorityAnswerEnable == ((CVoipReceive)other)._VoipReceive.PriorityAnswerEnable && _NoiseCancellation.Equals(((CVoipReceive)other)._NoiseCancellation);
        }
        /// <summary>
        /// The hash comes from the base class alone, so objects that differ only in fields declared
        /// here share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// Re-checks every stored field against its rule, including slots written straight through
        /// the array getter. Such a slot might be null after a short array was assigned, or longer
        /// than 45 characters after SetPayloadData. Evaluation stops at the first failing check.
        /// </summary>
        public override bool IsValid()
        {
            return base.IsValid() && IsValidAutoAnswerRings(_VoipReceive.AutoAnswerRings) && IsValidRingerSelection(_VoipReceive.RingerSelection) && IsValidAudibleConnectEnable(_VoipReceive.AudibleConnectEnable) && IsValidAutoAnswerEnable(_VoipReceive.AutoAnswerEnable) && IsValidClearEffectEnable(_VoipReceive.ClearEffectEnable) && IsValidRingerEnable(_VoipReceive.RingerEnable) && IsValidAudibleConnectLevel(_VoipReceive.AudibleConnectLevel) && IsValidDialToneLevel(_VoipReceive.DialToneLevel) && IsValidDTMFLevel(_VoipReceive.DTMFLevel) && IsValidRingerLevel(_VoipReceive.RingerLevel) && IsValidPriorityNumbers(_VoipReceive.PriorityNumbers[0]) && IsValidPriorityNumbers(_VoipReceive.PriorityNumbers[1]) && IsValidPriorityNumbers(_VoipReceive.PriorityNumbers[2]) && IsValidPriorityNumbers(_VoipReceive.PriorityNumbers[3]) && IsValidPriorityNumbers(_VoipReceive.PriorityNumbers[4]) && IsValidPriorityNumbers(_VoipReceive.PriorityNumbers[5]) && IsValidPriorityNumbers(_VoipReceive.PriorityNumbers[6]) && IsValidPriorityNumbers(_VoipReceive.PriorityNumbers[7]) && IsValidPriorityNumbers(_VoipReceive.PriorityNumbers[8]) && IsValidPriorityNumbers(_VoipReceive.PriorityNumbers[9]) && IsValidPriorityNumbers(_VoipReceive.PriorityNumbers[10]) && IsValidPriorityNumbers(_VoipReceive.PriorityNumbers[11]) && IsValidPriorityNumbers(_VoipReceive.PriorityNumbers[12]) && IsValidPriorityNumbers(_VoipReceive.PriorityNumbers[13]) && IsValidPriorityNumbers(_VoipReceive.PriorityNumbers[14]) && IsValidPriorityNumbers(_VoipReceive.PriorityNumbers[15]) && IsValidPriorityNumbers(_VoipReceive.PriorityNumbers[16]) && IsValidPriorityNumbers(_VoipReceive.PriorityNumbers[17]) && IsValidPriorityNumbers(_VoipReceive.PriorityNumbers[18]) && IsValidPriorityNumbers(_VoipReceive.PriorityNumbers[19]) && IsValidCallWaitingEnable(_VoipReceive.CallWaitingEnable) && IsValidPriorityAnswerEnable(_VoipReceive.PriorityAnswerEnable);
        }
        #endregion Public Methods

        #region Protected Methods
        /// <summary>
        /// Serializes the object as the base block, six single-byte fields, four floats, twenty
        /// nested string payloads, two more single-byte fields and the nested noise-cancellation
        /// payload, in that order.
        /// </summary>
        public override bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;

            // The out parameter is initialised with the VoipReceive type before the try block, so
            // it is assigned even when serialization fails and false is returned.
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.VoipReceive, 1);

            try
            {
                C1Packet.SPayload basePayload;
                // The base block goes first, at offset 0, which is where SetPayloadData reads it
                // back.
                base.GetPayloadData(out basePayload);

                // Each number becomes its own nested payload, so SetPayloadData can read the
                // numbers back one after another with ByteArrayToPayload without a separate length
                // field here.
                C1Packet.SPayload spriorityNumbers0 = C1Packet.CreateStringPayload(_VoipReceive.PriorityNumbers[0], 0);
                C1Packet.SPayload spriorityNumbers1 = C1Packet.CreateStringPayload(_VoipReceive.PriorityNumbers[1], 0);
                C1Packet.SPayload spriorityNumbers2 = C1Packet.CreateStringPayload(_VoipReceive.PriorityNumbers[2], 0);
                C1Packet.SPayload spriorityNumbers3 = C1Packet.CreateStringPayload(_VoipReceive.PriorityNumbers[3], 0);
                C1Packet.SPayload spriorityNumbers4 = C1Packet.CreateStringPayload(_VoipReceive.PriorityNumbers[4], 0);
                C1Packet.SPayload spriorityNumbers5 = C1Packet.CreateStringPayload(_VoipReceive.PriorityNumbers[5], 0);
                C1Packet.SPayload spriorityNumbers6 = C1Packet.CreateStringPayload(_VoipReceive.PriorityNumbers[6], 0);
                C1Packet.SPayload spriorityNumbers7 = C1Packet.CreateStringPayload(_VoipReceive.PriorityNumbers[7], 0);
                C1Packet.SPayload spriorityNumbers8 = C1Packet.CreateStringPayload(_VoipReceive.PriorityNumbers[8], 0);
                C1Packet.SPayload spriorityNumbers9 = C1Packet.CreateStringPayload(_VoipReceive.PriorityNumbers[9], 0);
                C1Packet.SPayload spriorityNumbers10 = C1Packet.CreateStringPayload(_VoipReceive.PriorityNumbers[10], 0);
                C1Packet.SPayload spriorityNumbers11 = C1Packet.CreateStringPayload(_VoipReceive.PriorityNumbers[11], 0);
                C1Packet.SPayload spriorityNumbers12 = C1Packet.CreateStringPayload(_VoipReceive.PriorityNumbers[12], 0);
                C1Packet.SPayload spriorityNumbers13 = C1Packet.CreateStringPayload(_VoipReceive.PriorityNumbers[13], 0);
                C1Packet.SPayload spriorityNumbers14 = C1Packet.CreateStringPayload(_VoipReceive.PriorityNumbers[14], 0);
                C1Packet.SPayload spriorityNumbers15 = C1Packet.CreateStringPayload(_VoipReceive.PriorityNumbers[15], 0);
                C1Packet.SPayload spriorityNumbers16 = C1Packet.CreateStringPayload(_VoipReceive.PriorityNumbers[16], 0);
                C1Packet.SPayload spriorityNumbers17 = C1Packet.CreateStringPayload(_VoipReceive.PriorityNumbers[17], 0);
                C1Packet.SPayload spriorityNumbers18 = C1Packet.CreateStringPayload(_VoipReceive.PriorityNumbers[18], 0);
                C1Packet.SPayload spriorityNumbers19 = C1Packet.CreateStringPayload(_VoipReceive.PriorityNumbers[19], 0);

                C1Packet.SPayload noisecancellation;
                // The child is serialized now so its length is known before the buffer is sized.
                _NoiseCancellation.GetPayloadData(out noisecancellation);

                // The size is summed before allocation. Six bytes plus four 4-byte floats plus the
                // last two bytes make 24 fixed bytes. The base block, the twenty string payloads
                // and the child payload are added on top. If the sum were too small, a later write
                // would throw and the method would return false.
                UInt32 index = 0;
                UInt32 length = basePayload.Header.PayloadLength + //BaseClass
                        sizeof(byte) +			//AutoAnswerRings
                        sizeof(byte) +			//RingerSelection
                        sizeof(byte) +			//AudibleConnectEnable
                        sizeof(byte) +			//AutoAnswerEnable
                        sizeof(byte) +			//ClearEffectEnable
                        sizeof(byte) +			//RingerEnable
                        sizeof(float) +			//AudibleConnectLevel
                        sizeof(float) +			//DialToneLevel
                        sizeof(float) +			//DTMFLevel
                        sizeof(float) +			//RingerLevel
                        spriorityNumbers0.Header.PayloadLength +			//PhoneNumbers
                        spriorityNumbers1.Header.PayloadLength +			//PhoneNumbers
                        spriorityNumbers2.Header.PayloadLength +			//PhoneNumbers
                        spriorityNumbers3.Header.PayloadLength +			//PhoneNumbers
                        spriorityNumbers4.Header.PayloadLength +			//PhoneNumbers
                        spriorityNumbers5.Header.PayloadLength +			//PhoneNumbers
                        spriorityNumbers6.Header.PayloadLength +			//PhoneNumbers
                        spriorityNumbers7.Header.PayloadLength +			//PhoneNumbers
                        spriorityNumbers8.Header.PayloadLength +			//PhoneNumbers
                        spriorityNumbers9.Header.PayloadLength +			//PhoneNumbers
                        spriorityNumbers10.Header.PayloadLength +			//PhoneNumbers
                        spriorityNumbers11.Header.PayloadLength +			//PhoneNumbers
                        spriorityNumbers12.Header.PayloadLength +			//PhoneNumbers
                        spriorityNumbers13.Header.PayloadLength +			//PhoneNumbers
                        spriorityNumbers14.Header.PayloadLength +			//PhoneNumbers
                        spriorityNumbers15.Header.PayloadLength +			//PhoneNumbers
                        spriorityNumbers16.Header.PayloadLength +			//PhoneNumbers
                        spriorityNumbers17.Header.PayloadLength +			//PhoneNumbers
                        spriorityNumbers18.Header.PayloadLength +			//PhoneNumbers
                        spriorityNumbers19.Header.PayloadLength +			//PhoneNumbers
                        sizeof(byte) +			//CallWaitingEnable
                        sizeof(byte) +			//PriorityAnswerEnable
                        noisecancellation.Header.PayloadLength;		//NoiseCancellation

                // The buffer is allocated once at the computed size; nothing below grows it.
                payload.Payload = new byte[length];

                // Each nested block advances the index by its Header.PayloadLength. That value
                // must equal the number of bytes PayloadToByteArray writes, or every later field
                // lands at the wrong offset.
                C1Packet.PayloadToByteArray(basePayload).CopyTo(payload.Payload, index);
                index += basePayload.Header.PayloadLength;
                // The six byte fields go in the order AutoAnswerRings, RingerSelection,
                // AudibleConnectEnable, AutoAnswerEnable, ClearEffectEnable, RingerEnable.
                // SetPayloadData reads them back in exactly this order.
                payload.Payload[index++] = _VoipReceive.AutoAnswerRings;
                payload.Payload[index++] = _VoipReceive.RingerSelection;
                payload.Payload[index++] = _VoipReceive.AudibleConnectEnable;
                payload.Payload[index++] = _VoipReceive.AutoAnswerEnable;
                payload.Payload[index++] = _VoipReceive.ClearEffectEnable;
                payload.Payload[index++] = _VoipReceive.RingerEnable;
                // BitConverter writes four bytes in the machine's byte order. SetPayloadData reads
                // them with BitConverter.ToSingle, so both sides depend on the same order.
                BitConverter.GetBytes(_VoipReceive.AudibleConnectLevel).CopyTo(payload.Payload, index);
                index += sizeof(float);
                BitConverter.GetBytes(_VoipReceive.DialToneLevel).CopyTo(payload.Payload, index);
                index += sizeof(float);
                BitConverter.GetBytes(_VoipReceive.DTMFLevel).CopyTo(payload.Payload, index);
                index += sizeof(float);
                BitConverter.GetBytes(_VoipReceive.RingerLevel).CopyTo(payload.Payload, index);
                index += sizeof(float);

                // The twenty numbers are written in slot order, 0 first, each as a complete nested
                // payload including whatever framing CreateStringPayload adds.
                C1Packet.PayloadToByteArray(spriorityNumbers0).CopyTo(payload.Payload, index);
                index += spriorityNumbers0.Header.PayloadLength;
                C1Packet.PayloadToByteArray(spriorityNumbers1).CopyTo(payload.Payload, index);
                index += spriorityNumbers1.Header.PayloadLength;
                C1Packet.PayloadToByteArray(spriorityNumbers2).CopyTo(payload.Payload, index);
                index += spriorityNumbers2.Header.PayloadLength;
                C1Packet.PayloadToByteArray(spriorityNumbers3).CopyTo(payload.Payload, index);
                index += spriorityNumbers3.Header.PayloadLength;
                C1Packet.PayloadToByteArray(spriorityNumbers4).CopyTo(payload.Payload, index);
                index += spriorityNumbers4.Header.PayloadLength;
                C1Packet.PayloadToByteArray(spriorityNumbers5).CopyTo(payload.Payload, index);
                index += spriorityNumbers5.Header.PayloadLength;
                C1Packet.PayloadToByteArray(spriorityNumbers6).CopyTo(payload.Payload, index);
                index += spriorityNumbers6.Header.PayloadLength;
                C1Packet.PayloadToByteArray(spriorityNumbers7).CopyTo(payload.Payload, index);
                index += spriorityNumbers7.Header.PayloadLength;
                C1Packet.PayloadToByteArray(spriorityNumbers8).CopyTo(payload.Payload, index);
                index += spriorityNumbers8.Header.PayloadLength;
                C1Packet.PayloadToByteArray(spriorityNumbers9).CopyTo(payload.Payload, index);
                index += spriorityNumbers9.Header.PayloadLength;
                C1Packet.PayloadToByteArray(spriorityNumbers10).CopyTo(payload.Payload, index);
                index += spriorityNumbers10.Header.PayloadLength;
                C1Packet.PayloadToByteArray(spriorityNumbers11).CopyTo(payload.Payload, index);
                index += spriorityNumbers11.Header.PayloadLength;
                C1Packet.PayloadToByteArray(spriorityNumbers12).CopyTo(payload.Payload, index);
                index += spriorityNumbers12.Header.PayloadLength;
                C1Packet.PayloadToByteArray(spriorityNumbers13).CopyTo(payload.Payload, index);
                index += spriorityNumbers13.Header.PayloadLength;
                C1Packet.PayloadToByteArray(spriorityNumbers14).CopyTo(payload.Payload, index);
                index += spriorityNumbers14.Header.PayloadLength;
                C1Packet.PayloadToByteArray(spriorityNumbers15).CopyTo(payload.Payload, index);
                index += spriorityNumbers15.Header.PayloadLength;
                C1Packet.PayloadToByteArray(spriorityNumbers16).CopyTo(payload.Payload, index);
                index += spriorityNumbers16.Header.PayloadLength;
                C1Packet.PayloadToByteArray(spriorityNumbers17).CopyTo(payload.Payload, index);
                index += spriorityNumbers17.Header.PayloadLength;
                C1Packet.PayloadToByteArray(spriorityNumbers18).CopyTo(payload.Payload, index);
                index += spriorityNumbers18.Header.PayloadLength;
                C1Packet.PayloadToByteArray(spriorityNumbers19).CopyTo(payload.Payload, index);
                index += spriorityNumbers19.Header.PayloadLength;

                // These two switches follow the strings rather than the other switches. Their
                // position is part of the layout and can only move if SetPayloadData moves with
                // it.
                payload.Payload[index++] = _VoipReceive.CallWaitingEnable;
                payload.Payload[index++] = _VoipReceive.PriorityAnswerEnable;
                // The noise-cancellation payload is last, so its length closes out the buffer.
                C1Packet.PayloadToByteArray(noisecancellation).CopyTo(payload.Payload, index);
                index += noisecancellation.Header.PayloadLength;

                // The header length is recalculated from the finished buffer.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any exception during serialization is reported as false; payload.Payload may
                // then hold a partly written buffer.
                success = false;
            }

            return success;
        }
        /// <summary>
        /// Reads a payload written by GetPayloadData back into this object, walking the same order
        /// with a single running index.
        /// </summary>
        public override bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool success = true;

            // Only payloads of type VoipReceive are accepted; any other type returns false without
            // touching a field.
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.VoipReceive)
            {
                try
                {
                    UInt32 index = 0;

                    // ByteArrayToPayload reads the nested base block at offset 0 and advances the
                    // index past it, so the reads below start where GetPayloadData wrote
                    // AutoAnswerRings.
                    base.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);

                    // Each byte goes through its property setter. An out-of-range byte is dropped
                    // and the old value kept, and a 2 in a switch field toggles. Example:
                    // RingerEnable stored as 1 with an incoming 2 ends as 0.
                    AutoAnswerRings = payload.Payload[index++];
                    RingerSelection = payload.Payload[index++];
                    AudibleConnectEnable = payload.Payload[index++];
                    AutoAnswerEnable = payload.Payload[index++];
                    ClearEffectEnable = payload.Payload[index++];
                    RingerEnable = payload.Payload[index++];
                    // Each float is read at the current index, which then advances by four. The
                    // level setters still apply the range and step check, so a received 12.5 is
                    // ignored.
                    AudibleConnectLevel = BitConverter.ToSingle(payload.Payload, (int)index);
                    index += sizeof(float);
                    DialToneLevel = BitConverter.ToSingle(payload.Payload, (int)index);
                    index += sizeof(float);
                    DTMFLevel = BitConverter.ToSingle(payload.Payload, (int)index);
                    index += sizeof(float);
                    RingerLevel = BitConverter.ToSingle(payload.Payload, (int)index);
                    index += sizeof(float);

                    // Each nested string payload is decoded as UTF-8 and written straight into its
                    // slot, skipping the 45-character check that IsValid applies later.
                    // ByteArrayToPayload moves the index past each one through its ref parameter.
                    C1Packet.SPayload spriorityNumbers0 = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    PriorityNumbers[0] = Encoding.UTF8.GetString(spriorityNumbers0.Payload);
                    C1Packet.SPayload spriorityNumbers1 = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    PriorityNumbers[1] = Encoding.UTF8.GetString(spriorityNumbers1.Payload);
                    C1Packet.SPayload spriorityNumbers2 = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    PriorityNumbers[2] = Encoding.UTF8.GetString(spriorityNumbers2.Payload);
                    C1Packet.SPayload spriorityNumbers3 = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    PriorityNumbers[3] = Encoding.UTF8.GetString(spriorityNumbers3.Payload);
                    C1Packet.SPayload spriorityNumbers4 = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    PriorityNumbers[4] = Encoding.UTF8.GetString(spriorityNumbers4.Payload);
                    C1Packet.SPayload spriorityNumbers5 = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    PriorityNumbers[5] = Encoding.UTF8.GetString(spriorityNumbers5.Payload);
                    C1Packet.SPayload spriorityNumbers6 = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    PriorityNumbers[6] = Encoding.UTF8.GetString(spriorityNumbers6.Payload);
                    C1Packet.SPayload spriorityNumbers7 = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    PriorityNumbers[7] = Encoding.UTF8.GetString(spriorityNumbers7.Payload);
                    C1Packet.SPayload spriorityNumbers8 = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    PriorityNumbers[8] = Encoding.UTF8.GetString(spriorityNumbers8.Payload);
                    C1Packet.SPayload spriorityNumbers9 = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    PriorityNumbers[9] = Encoding.UTF8.GetString(spriorityNumbers9.Payload);
                    C1Packet.SPayload spriorityNumbers10 = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    PriorityNumbers[10] = Encoding.UTF8.GetString(spriorityNumbers10.Payload);
                    C1Packet.SPayload spriorityNumbers11 = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    PriorityNumbers[11] = Encoding.UTF8.GetString(spriorityNumbers11.Payload);
                    C1Packet.SPayload spriorityNumbers12 = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    PriorityNumbers[12] = Encoding.UTF8.GetString(spriorityNumbers12.Payload);
                    C1Packet.SPayload spriorityNumbers13 = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    PriorityNumbers[13] = Encoding.UTF8.GetString(spriorityNumbers13.Payload);
                    C1Packet.SPayload spriorityNumbers14 = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    PriorityNumbers[14] = Encoding.UTF8.GetString(spriorityNumbers14.Payload);
                    C1Packet.SPayload spriorityNumbers15 = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    PriorityNumbers[15] = Encoding.UTF8.GetString(spriorityNumbers15.Payload);
                    C1Packet.SPayload spriorityNumbers16 = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    PriorityNumbers[16] = Encoding.UTF8.GetString(spriorityNumbers16.Payload);
                    C1Packet.SPayload spriorityNumbers17 = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    PriorityNumbers[17] = Encoding.UTF8.GetString(spriorityNumbers17.Payload);
                    C1Packet.SPayload spriorityNumbers18 = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    PriorityNumbers[18] = Encoding.UTF8.GetString(spriorityNumbers18.Payload);
                    C1Packet.SPayload spriorityNumbers19 = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    PriorityNumbers[19] = Encoding.UTF8.GetString(spriorityNumbers19.Payload);

                    // These two bytes come after the twenty strings, matching their position in
                    // GetPayloadData.
                    CallWaitingEnable = payload.Payload[index++];
                    PriorityAnswerEnable = payload.Payload[index++];

                    // The last block is handed to the child along with the caller's isCopy flag.
                    C1Packet.SPayload noisecancellation = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    NoiseCancellation.SetPayloadData(noisecancellation, isCopy);
                }
                catch
                {
                    // An exception, such as a read past the end of a truncated buffer, yields
                    // false. Fields assigned before the failure keep their new values, so a failed
                    // call can leave a partial update.
                    success = false;
                }
            }
            else
                success = false;

            return success;
        }
        /// <summary>
        /// Builds this object's location path by appending its own node to the parent path, then
        /// passes the path down to the base class and the child.
        /// </summary>
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode)
            {
                // Example: a parent path of two nodes yields a three-node path, with this object's
                // node, holding its ID and the VoipReceive object type, as the last entry.
                CIDNode node = new CIDNode();

                node.ObjectID = ID;
                node.Type = (ushort)Constants.EObjects.VoipReceive;

                CIDNode[] temp = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    temp[i] = nodes[i];
                }

                temp[temp.Length - 1] = node;
                // The location ID is rewritten as a whole: version 1, the new node count and the
                // new node array.
                LocationID.VersionNumber = 1;
                LocationID.Count = (byte)temp.Length;
                LocationID.IDNode = temp;

                C1Packet.SPayload payload;
                // TotalSize comes from serializing the updated location ID, so it reflects the
                // node just added.
                LocationID.GetPayloadData(out payload);
                LocationID.TotalSize = payload.Header.PayloadLength;
            }

            // The base class receives the complete path with addNode false, so it does not append
            // a second node for this same object. The child receives it with true, so it appends
            // its own node beneath this one. When addNode is false at this level, the existing
            // path is reused unchanged.
            base.SetLocationNodes(LocationID.IDNode, false);
            _NoiseCancellation.SetLocationNodes(LocationID.IDNode, true);
        }
        /// <summary>
        /// Finds the object a location path points to: this object, one of its children, or null.
        /// </summary>
        public override object GetLocalObject(CLocationID locationid)
        {
            object obj = null;
            CLocationID baselocationid = LocationID;

            // A path shorter than this object's own path cannot point at this object or anything
            // below it, so the result stays null.
            if (baselocationid.Count <= locationid.Count)
            {
                bool success = true;

                // Every node of this object's path must equal the node at the same position in the
                // request, so the request has to extend this object's path.
                for (ushort i = 0; i < baselocationid.Count; i++)
                {
                    if (!baselocationid.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        success = false;
                        break;
                    }
                }

                if (success)
                {
                    // Example: own path of three nodes. A matching three-node request returns this
                    // object; a matching four-node request is searched among the children.
                    // Children are tried through this class's GetLocalObjectFromChild, which asks
                    // the base children before the noise-cancellation child.
                    if (locationid.Count > baselocationid.Count)
                        obj = GetLocalObjectFromChild(locationid);
                    else
                        obj = this;
                }
            }

            return obj;
        }
        /// <summary>
        /// Applies an object to the place a location path points to, using the same prefix match as
        /// GetLocalObject.
        /// </summary>
        public override bool SetLocalObject(CLocationID locationid, object obj)
        {
            bool success = false;

            CLocationID baselocationid = LocationID;

            if (baselocationid.Count <= locationid.Count)
            {
                bool goodtogo = true;

                for (ushort i = 0; i < baselocationid.Count; i++)
                {
                    if (!baselocationid.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        goodtogo = false;
                        break;
                    }
                }

                if (goodtogo)
                {
                    if (locationid.Count > baselocationid.Count)
                        success = SetLocalObjectToChild(locationid, obj);
                    else
                    {
                        // At an exact match only a CVoipReceive is accepted. Its values are copied
                        // in with SetValues, so this object's identity and location path stay the
                        // same; any other type returns false.
                        if (obj is CVoipReceive)
                        {
                            SetValues((CVoipReceive)obj);
                            success = true;
                        }
                    }
                }
            }

            return success;
        }
        /// <summary>
        /// Reads one property, by numeric ID, of the object a location path points to.
        /// </summary>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object obj = null;

            object localObj = GetLocalObject(locationid);
            if (localObj != null)
            {
                // When the path resolves to a CVoipReceive, the switch reads this instance's
                // properties; with a prefix-matched path of equal length, that instance is this
                // object.
                if (localObj is CVoipReceive)
                {
                    switch (propertyid)
                    {
                        case 20:
                            obj = AutoAnswerRings;
                            break;
                        case 21:
                            obj = RingerSelection;
                            break;
                        case 0x00010033:
                            obj = AudibleConnectEnable;
                            break;
                        case 0x00010034:
                            obj = AutoAnswerEnable;
                            break;
                        case 0x00010035:
                            obj = ClearEffectEnable;
                            break;
                        case 0x00010036:
                            obj = RingerEnable;
                            break;
                        case 0x00010037:
                            obj = AudibleConnectLevel;
                            break;
                        case 0x00010038:
                            obj = DialToneLevel;
                            break;
                        case 0x00010039:
                            obj = DTMFLevel;
                            break;
                        case 0x0001003A:
                            obj = RingerLevel;
                            break;
                        case 0x0001003B:
                            // The stored array itself is returned, so a caller writing into it
                            // changes this object's numbers without validation.
                            obj = PriorityNumbers;
                            break;
                        case 0x0001003C:
                            obj = CallWaitingEnable;
                            break;
                        case 0x0001003D:
                            obj = PriorityAnswerEnable;
                            break;
                        // IDs not declared in this class are handed to the base class for its
                        // inherited properties.
                        default:
                            obj = base.GetValue(locationid, propertyid);
                            break;
                    }
                }
                else if (localObj is CNoiseCancellation)
                {
                    obj = ((CNoiseCancellation)localObj).GetValue(locationid, propertyid);
                }
            }

            return obj;
        }
        /// <summary>
        /// Writes one property, by numeric ID, of the object a location path points to.
        /// </summary>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool success = false;

            object localObj = GetLocalObject(locationid);
            if (localObj != null)
            {
                if (localObj is CVoipReceive)
                {
                    switch (propertyid)
                    {
                        // Convert.ToByte and Convert.ToSingle accept any convertible input, such
                        // as an int 3 or the string "3". A converted value outside the property's
                        // range is still silently ignored by the setter. A value that cannot
                        // convert throws, for example an OverflowException for 300, and nothing
                        // here catches it.
                        case 20:
                            AutoAnswerRings = Convert.ToByte(value);
                            break;
                        case 21:
                            RingerSelection = Convert.ToByte(value);
                            break;
                        case 0x00010033:
                            AudibleConnectEnable = Convert.ToByte(value);
                            break;
                        case 0x00010034:
                            AutoAnswerEnable = Convert.ToByte(value);
                            break;
                        case 0x00010035:
                            ClearEffectEnable = Convert.ToByte(value);
                            break;
                        case 0x00010036:
                            RingerEnable = Convert.ToByte(value);
                            break;
                        case 0x00010037:
                            AudibleConnectLevel = Convert.ToSingle(value);
                            break;
                        case 0x00010038:
                            DialToneLevel = Convert.ToSingle(value);
                            break;
                        case 0x00010039:
                            DTMFLevel = Convert.ToSingle(value);
                            break;
                        case 0x0001003A:
                            RingerLevel = Convert.ToSingle(value);
                            break;
                        case 0x0001003B:
                            // The value must already be a string array; any other type throws an
                            // InvalidCastException. The setter then throws for a null or over-long
                            // element.
                            PriorityNumbers = (string[])value;
                            break;
                        case 0x0001003C:
                            CallWaitingEnable = Convert.ToByte(value);
                            break;
                        case 0x0001003D:
                            PriorityAnswerEnable = Convert.ToByte(value);
                            break;
                        default:
                            success = base.SetValue(locationid, propertyid, value);
                            break;
                    }
                    success = true;
                }
                else if (localObj is CNoiseCancellation)
                {
                    // The noise-cancellation child applies the change itself and its own result is
                    // returned.
                    success = ((CNoiseCancellation)localObj).SetValue(locationid, propertyid, value);
                }
                else
                {
                    // Objects found among the base class's children are handed back to the base
                    // class.
                    success = base.SetValue(locationid, propertyid, value);
                }
            }

            return success;
        }
        #endregion Protected Methods

        #region Private Methods
        /// <summary>
        /// Range check, then step check. With a step of 1 the remainder is always 0, so the second
        /// branch never rejects and only the range matters. The maximum is exempted from the step
        /// test in every checker of this shape.
        /// </summary>
        protected bool IsValidAutoAnswerRings(byte autoanswerrings)  // Minimum: 2  Maximum: 4  Increment: 1  Default: 2
        {
            bool success = true;

            if ((autoanswerrings < 2) || (autoanswerrings > 4))
                success = false;
            else if (((autoanswerrings - 2) % 1 != 0) && (autoanswerrings != 4))
                success = false;

            return success;
        }

        /// <summary>
        /// Accepts 1 through 3; the step branch never rejects for the same reason as above.
        /// </summary>
        protected bool IsValidRingerSelection(byte ringerselection)  // Minimum: 1  Maximum: 3  Increment: 1  Default: 1
        {
            bool success = true;

            if ((ringerselection < 1) || (ringerselection > 3))
                success = false;
            else if (((ringerselection - 1) % 1 != 0) && ringerselection != 3)
                success = false;

            return success;
        }

        /// <summary>
        /// A byte is never below 0, so only values above 2 are rejected.
        /// </summary>
        protected bool IsValidAudibleConnectEnable(byte audibleconnectenable)  // Minimum: 0  Maximum: 2  Increment: 1  Default: 0
        {
            bool success = true;

            if ((audibleconnectenable < 0) || (audibleconnectenable > 2))
                success = false;
            else if (((audibleconnectenable - 0) % 1 != 0) && audibleconnectenable != 2)
                success = false;

            return success;
        }

        /// <summary>
        /// Accepts 0, 1 and the toggle command 2.
        /// </summary>
        protected bool IsValidAutoAnswerEnable(byte autoanswerenable)  // Minimum: 0  Maximum: 2  Increment: 1  Default: 0
        {
            bool success = true;

            if ((autoanswerenable < 0) || (autoanswerenable > 2))
                success = false;
            else if (((autoanswerenable - 0) % 1 != 0) && autoanswerenable != 2)
                success = false;

            return success;
        }

        /// <summary>
        /// Accepts 0, 1 and the toggle command 2; a value of 3 or more fails.
        /// </summary>
        protected bool IsValidClearEffectEnable(byte cleareffectenable)  // Minimum: 0  Maximum: 2  Increment: 1  Default: 0
        {
            bool success = true;

            if ((cleareffectenable < 0) || (cleareffectenable > 2))
                success = false;
            else if (((cleareffectenable - 0) % 1 != 0) && cleareffectenable != 2)
                success = false;

            return success;
        }

        /// <summary>
        /// Accepts 0, 1 and the toggle command 2.
        /// </summary>
        protected bool IsValidRingerEnable(byte ringerenable)  // Minimum: 0  Maximum: 2  Increment: 1  Default: 0
        {
            bool success = true;

            if ((ringerenable < 0) || (ringerenable > 2))
                success = false;
            else if (((ringerenable - 0) % 1 != 0) && ringerenable != 2)
                success = false;

            return success;
        }

        /// <summary>
        /// The value is scaled by 1000 and rounded to a whole number, so 0.5 steps become multiples
        /// of 500. Example: 3.5 gives 3500 and passes, 3.25 gives 3250 and fails, 12.3 gives 12300
        /// and fails. Because of the rounding, 3.5001 rounds to 3500, passes, and is stored
        /// unrounded.
        /// </summary>
        protected bool IsValidAudibleConnectLevel(float audibleconnectlevel)  // Minimum: -12.0  Maximum: 12.0  Increment: .5  Default: 0.0
        {
            bool success = true;

            if ((Convert.ToInt64(audibleconnectlevel * 1000) < Convert.ToInt64(-12.0 * 1000)) || (Convert.ToInt64(audibleconnectlevel * 1000) > Convert.ToInt64(12.0 * 1000)))
                success = false;
            else if ((Convert.ToInt64(audibleconnectlevel * 1000) % Convert.ToInt64(.5 * 1000) != 0) && (audibleconnectlevel != 12.0))
                success = false;

            return success;
        }

        /// <summary>
        /// The remainder keeps the sign of the dividend, so a negative off-step value also fails:
        /// -3.25 gives -3250, remainder -250, rejected, while -12.0 gives -12000 and passes.
        /// </summary>
        protected bool IsValidDialToneLevel(float dialtonelevel)  // Minimum: -12.0  Maximum: 12.0  Increment: .5  Default: 0.0
        {
            bool success = true;

            if ((Convert.ToInt64(dialtonelevel * 1000) < Convert.ToInt64(-12.0 * 1000)) || (Convert.ToInt64(dialtonelevel * 1000) > Convert.ToInt64(12.0 * 1000)))
                success = false;
            else if ((Convert.ToInt64(dialtonelevel * 1000) % Convert.ToInt64(.5 * 1000) != 0) && (dialtonelevel != 12.0))
                success = false;

            return success;
        }

        /// <summary>
        /// Same scaled-integer test as the other levels; both ends, -12.0 and 12.0, are accepted.
        /// </summary>
        protected bool IsValidDTMFLevel(float dtmflevel)  // Minimum: -12.0  Maximum: 12.0  Increment: .5  Default: 0.0
        {
            bool success = true;

            if ((Convert.ToInt64(dtmflevel * 1000) < Convert.ToInt64(-12.0 * 1000)) || (Convert.ToInt64(dtmflevel * 1000) > Convert.ToInt64(12.0 * 1000)))
                success = false;
            else if ((Convert.ToInt64(dtmflevel * 1000) % Convert.ToInt64(.5 * 1000) != 0) && (dtmflevel != 12.0))
                success = false;

            return success;
        }

        /// <summary>
        /// Same scaled-integer test; 0.0, the default, gives 0 and passes.
        /// </summary>
        protected bool IsValidRingerLevel(float ringerlevel)  // Minimum: -12.0  Maximum: 12.0  Increment: .5  Default: 0.0
        {
            bool success = true;

            if ((Convert.ToInt64(ringerlevel * 1000) < Convert.ToInt64(-12.0 * 1000)) || (Convert.ToInt64(ringerlevel * 1000) > Convert.ToInt64(12.0 * 1000)))
                success = false;
            else if ((Convert.ToInt64(ringerlevel * 1000) % Convert.ToInt64(.5 * 1000) != 0) && (ringerlevel != 12.0))
                success = false;

            return success;
        }

        /// <summary>
        /// Null is invalid. String length, counted in UTF-16 characters, may be 0 through 45, so
        /// the empty default passes. The Length &lt; 0 test can never be true.
        /// </summary>
        protected bool IsValidPriorityNumbers(string prioritynumbers) // Length: 0 - 45  Array Count: 20
        {
            bool success = true;
            if (prioritynumbers == null)
                success = false;
            else if ((prioritynumbers.Length < 0) || (prioritynumbers.Length > 45))
                success = false;

            return success;
        }

        /// <summary>
        /// Accepts 0, 1 and the toggle command 2.
        /// </summary>
        protected bool IsValidCallWaitingEnable(byte callwaitingenable)  // Minimum: 0  Maximum: 2  Increment: 1  Default: 0
        {
            bool success = true;

            if ((callwaitingenable < 0) || (callwaitingenable > 2))
                success = false;
            else if (((callwaitingenable - 0) % 1 != 0) && callwaitingenable != 2)
                success = false;

            return success;
        }

        /// <summary>
        /// Accepts 0, 1 and the toggle command 2.
        /// </summary>
        protected bool IsValidPriorityAnswerEnable(byte priorityanswerenable)  // Minimum: 0  Maximum: 2  Increment: 1  Default: 0
        {
            bool success = true;

            if ((priorityanswerenable < 0) || (priorityanswerenable > 2))
                success = false;
            else if (((priorityanswerenable - 0) % 1 != 0) && priorityanswerenable != 2)
                success = false;

            return success;
        }

        /// <summary>
        /// Declared with new, so it hides the base method instead of overriding it. It runs only
        /// when called through a CVoipReceive reference, as GetLocalObject does here. Base children
        /// are searched first, so a base child matching the path wins over the noise-cancellation
        /// child.
        /// </summary>
        protected new object GetLocalObjectFromChild(CLocationID locationid)
        {
            object obj = null;

            obj = base.GetLocalObjectFromChild(locationid);
            if (obj == null)
                obj = _NoiseCancellation.GetLocalObject(locationid);

            return obj;
        }

        /// <summary>
        /// Declared with new, like its getter counterpart. The base children get the first try, and
        /// the noise-cancellation child is asked only when the base reports failure.
        /// </summary>
        protected new bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            bool success = false;

            success = base.SetLocalObjectToChild(locationid, obj);
            if (!success)
                success = _NoiseCancellation.SetLocalObject(locationid, obj);

            return success;
        }
        #endregion Protected Methods

        #region PrivateMembers
        /// <summary>
        /// The payload methods write each member by hand. The byte layout on the wire is therefore
        /// set by GetPayloadData and SetPayloadData, not by this declaration's order or layout
        /// attribute.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        private struct SVoipReceive
        {
            #region Members
            public byte AutoAnswerRings;	//	AutoAnswerRings determines the number of rings before the unit answers the call automatically.
            //	Minimum: 2	Maximum: 4	Increment: 1	Default: 2 
            public byte RingerSelection;	//	RingerSelection sets the ringer that is heard when the voip client is ringing on an incoming call.
            //	Minimum: 1	Maximum: 3	Increment: 1	Default: 1 
            public byte AudibleConnectEnable;	//	AudibleConnectEnable allows the audible indication that a call has connected or disconnected to be turned on or off.
            //	Minimum: 0	Maximum: 2	Increment: 1	Default: 0 
            public byte AutoAnswerEnable;	//	AutoAnswerEnable turns the automatic answering on or off.
            //	Minimum: 0	Maximum: 2	Increment: 1	Default: 0 
            public byte ClearEffectEnable;	//	ClearEffectEnable controls the clear effect wide band telco emulation.
            //	Minimum: 0	Maximum: 2	Increment: 1	Default: 0 
            public byte RingerEnable;	//	RingerEnable turns the ringer ring on or off.
            //	Minimum: 0	Maximum: 2	Increment: 1	Default: 0 
            public float AudibleConnectLevel;	//	AudibleConnectLevel sets the gain level of the audible indication of a connected call.
            //	Minimum: -12.0	Maximum: 12.0	Increment: .5	Default: 0.0	Precision: 2 
            public float DialToneLevel;	//	DialToneLevel sets the gain level of the dial tone.
            //	Minimum: -12.0	Maximum: 12.0	Increment: .5	Default: 0.0	Precision: 2 
            public float DTMFLevel;	//	DTMFLevel sets the gain level of the DTMF tone.
            //	Minimum: -12.0	Maximum: 12.0	Increment: .5	Default: 0.0	Precision: 2 
            public float RingerLevel;	//	RingerLevel sets the gain level of the ringer ring.
            //	Minimum: -12.0	Maximum: 12.0	Increment: .5	Default: 0.0	Precision: 2 
            public string[] PriorityNumbers;	//	PhoneNumber stores a phone number.
            //	Minimum: 0	Maximum: 45	Increment: 1	Default: 0	Precision: 1	ArrayCount: 20 
            public byte CallWaitingEnable;	//	CallWaitingEnable is used to set the call waiting status. 0 = off 1 = on 2 = toggle (not stored)
            //	Minimum: 0	Maximum: 2	Increment: 1	Default: 0 
            public byte PriorityAnswerEnable;	//	PriorityAnswerEnable is used to set the priority answer status. 0 = off 1 = on 2 = toggle (not stored)
            //	Minimum: 0	Maximum: 2	Increment: 1	Default: 0 
            #endregion Members
        };

        /// <summary>
        /// Created with PriorityNumbers null; the constructor allocates the twenty slots before
        /// anything reads them.
        /// </summary>
        SVoipReceive _VoipReceive = new SVoipReceive();

        /// <summary>
        /// The child lives as long as this object unless the NoiseCancellation setter replaces it.
        /// SetDefaultValues and SetValues update it in place rather than creating a new one.
        /// </summary>
        CNoiseCancellation _NoiseCancellation = new CNoiseCancellation();

        #endregion PrivateMembers
    }
}
