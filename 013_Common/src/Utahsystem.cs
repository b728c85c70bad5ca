using System;
using System.Windows;
using Common.Properties;
using System.Windows.Media;
using System.ComponentModel;

namespace Common
{
    /// <summary>
    /// UTAHSYSTEM  -  This class stores general room system information
    /// </summary>
    public class Utahsystem
    {
        #region CONSTANTS

        #region Limits
        public const uint SYSTEM_ROOM_ID = 10000;       // Room ID used for room independent crosspoint and other storage in crosspoint tables
        /// <summary>
        /// Evaluates to 10001, directly after SYSTEM_ROOM_ID, so the two reserved room IDs stay
        /// distinct.
        /// </summary>
        public const uint SYS_SUBROOM_ID = SYSTEM_ROOM_ID + 1; // RoomID for sub-room when connecting rooms together

        public const double BASE_PHYS_ROOM_HEIGHT = 350d;   // Size, in pixels, of the Physical Room
        public const double BASE_PHYS_ROOM_WIDTH = 780d;    // Size, in pixels, of the Physical Room

        /// <summary>
        /// Absolute pixel GridLength of 350, built from BASE_PHYS_ROOM_HEIGHT, for layouts that
        /// take a GridLength rather than a double.
        /// </summary>
        public static GridLength BASE_PHYS_ROOM_HEIGHT_GRIDLENGTH = new GridLength(BASE_PHYS_ROOM_HEIGHT);
        
        public const int MAX_MICS_PER_SYSTEM = 96;      // Maximum number of Mics allowed in a single System (used for Virtual Router and Crosspoint matrix)
        public const int MAX_DIVIDERS_PER_ROOM = 7;     // Maximum number of dividers in room, applies to both GPIO and non-GPIO Dividers
        public const int MAX_PYSICAL_ROOMS = 25;        // Maximum number of Physical rooms used in RoomR as defined in units controlled available room display space by the number of room rows available
        public const int GATING_GROUPS_MAX_MICS_DEFAULT = 4;// Default max mics allowed per Gating Group
        public const int GATING_GROUPS_MAX_MICS_ON = 8;     // Max mics allowed per Gating Group when "MaxOn" enabled in Audio Properties file

        public const ushort DEFAULT_TIMP_DISCOVERY_PORT = 3499;
        /// <summary>
        /// 0 marks the absence of an item; a valid ID is MIN_ITEM_ID (1) or more.
        /// </summary>
        public const uint NO_ITEM_ID = 0;
        public const uint MIN_ITEM_ID = 1;

        public const int MAX_ROOM_INPUT_CHANNELS = 15;
        public const int MAX_ROOM_OUTPUT_CHANNELS = 15;

        public const int MAX_CHANNEL_BASE_NAME_LENGTH = 10;     // Maximum number of characters in Channel Name
        public const int MAX_CHANNEL_NAME_LENGTH = 16;          // Maximum number of characters in Channel Name
        public const int MAX_DEVICE_NAME_LENGTH = 15;           // Maximum number of characters in Device Name
        public const int MAX_DEVICE_ID_LENGTH = 15;             // Maximum number of characters in Device ID
        public const int MAX_PLINK_DEVICE_NAME_LENGTH = 16;     // Maximum number of characters in PLink Device Name
        public const int MAX_ROOM_NAME_LENGTH = 24;             // Maximum number of characters in Room Name
        public const int MAX_CONFIGURATION_NAME_LENGTH = 24;    // Maximum number of characters in Configuration Name
        public const int MAX_ROOMCHANNEL_NAME_LENGTH = 24;      // Maximum number of characters in RoomChannel Name
        public const int MAX_PRESET_NAME_LENGTH = 16;           // Maximum number of characters in Preset Name
        public const int MAX_GATING_GROUP_NAME_LENGTH = 16;     // Maximum number of characters in Gating Group Name
        public const int MAX_DIVIDER_NAME_LENGTH = 24;          // Maximum number of characters in Divider Name
        public const int MAX_GPIOPIN_NAME_LEN = 16;             // Maximum number of characters in GPIOPin Name
        public const int MAX_GROUP_NAME_LENGTH = 15;            // Maximum number of characters in Group Name
        public const int MAX_TIMER_NAME_LENGTH = 18;            // Maximum number of characters in timer event name
        public const int MAX_TIMER_DESCRIPTION_LENGTH = 180;    // Maximum number of characters in timer event description
        /// <summary>
        /// Device IDs range from 0 to 15 inclusive, 16 possible values. MAX_DEVICE_ID_LENGTH is a
        /// character count, not this bound.
        /// </summary>
        public const int MIN_DEVICE_DID = 0;                    // Minimum Possible Device Id
        public const int MAX_DEVICE_DID = 15;                   // Maximum Possible Device Id
        public const int MAX_IP_ADDRESS_LENGTH = 15;            // Maximum number of characters in IP Address
        public const int MAX_STACK_NAME_LEN = 16;               // Maximum number of characters in LDStacks Name
        public const int MAX_PASSWORD_LEN = 32;                 // Maximum number of characters in Password Name
        public const int MAX_USERNAME_LEN = 32;                 // Maximum number of characters in User Name
        public const int MAX_CONVERGE_MATRIX_EVENT_DESC_LEN = 60; // Maximum number of characters to use in the pattern descriptions generated for matrix switcher events in Converge
        public const int MAX_EMAIL_ADDRESS_LENGTH = 64;         // Maximum allowed length for an email address

        /// <summary>
        /// Holds an IPv4 multicast group address in dotted form, not a numeric port.
        /// </summary>
        public const string DANTE_DEFAULT_MULTICAST_PORT = "224.0.0.1";   // Default Multicast group for Dante Devices
        public const int DANTE_DEFAULT_LISTEN_PORT = 1400;      // Default Write/Read port for Dante Devices
        public const int DANTE_DEFAULT_DESTINATION_PORT = 1402; // Default Destination port for Dante Devices

        public const int UNSUPPORTED_DANTE_CHANNEL_COUNT = 7;   // Dante channel count (excluding failover)

        // Regex
        public const string DEVICE_ID_REGEX = @"^[0-9]+$";
        /// <summary>
        /// Same pattern as DEVICE_ID_REGEX: one or more ASCII digits and nothing else. An empty
        /// string, a sign, spaces or a decimal point fail. Length and range are not limited here,
        /// so the 0 to 15 device ID range is checked apart from the pattern.
        /// </summary>
        public const string NUMERIC_REGEX = @"^[0-9]+$";
        /// <summary>
        /// Each octet accepts 0 to 255. The 25[0-5] and 2[0-4][0-9] branches cover 250 to 255 and
        /// 200 to 249, and [01]?[0-9][0-9]? covers the rest, allowing leading zeros such as 010 or
        /// 001. The pattern is bounded by \b instead of ^ and $, so a match can be found inside
        /// longer text.
        /// </summary>
        public const string IP_ADDRESS_REGEX = @"\b(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\b";
        public const string EMAIL_ADDRESS_REGEX = @"^[a-zA-Z0-9_.+-]+@[a-zA-Z0-9-]+\.[a-zA-Z0-9-.]+$";

        public const int MAX_SOLUTION_NAME_LEN = 32;            // Maximum number of characters in Solution Name
        public const int MAX_AUTHOR_NAME_LEN = 32;              // Maximum number of characters in Author Name
        public const int MAX_MAJOR_VERSION_LEN = 10;            // Maximum number of characters in Major Version
        public const int MAX_MINOR_VERSION_LEN = 10;            // Maximum number of characters in Minor Version
        public const int MAX_DESCRIPTION_LEN = 180;             // Maximum number of characters in Description 
        #endregion Limits

        #region New Enums

        public const string MICROPHONE_ATTRIBUTE_NAME = "Microphone";
        public const string BASICMICROPHONE_ATTRIBUTE_NAME = "BasicMicrophone";
        public const string LINEINPUT_ATTRIBUTE_NAME = "Input";
        public const string OUTPUT_ATTRIBUTE_NAME = "Output";
        public const string TELCO_ATTRIBUTE_NAME = "Telco";
        public const string OUTPUTGR_ATTRIBUTE_NAME = "OutputGR";
        public const string CUST_EVT_TARGET_LOCAL = "TargetLocal";
        #endregion
        #region Name and Default Name Arrays
        // Name and Default Name Arrays
        public static readonly string[] PhysicalComponentNames = {
                                                                     Resources.UtahsystemMicrophone, 
                                                                     Resources.UtahsystemBasicMicrophone,
                                                                     Resources.UtahsystemBeamformingMic,
                                                                     Resources.UtahsystemLineInput,
                                                                     Resources.UtahsystemTelco,
                                                                     Resources.UtahsystemOutput,
                                                                     Resources.UtahsystemDanteLineInput,
                                                                     Resources.UtahsystemDanteOutput,
                                                                     Resources.UtahOutputGR
                                                                 };   

        /// <summary>
        /// Same order as PhysicalComponentNames and as PhysicalComponentType 0 to 8, so both arrays
        /// can be indexed by (int)type; index 5 is Output in each. PhysicalComponentType.None (-1)
        /// has no entry and throws IndexOutOfRangeException as an index. A new type needs an entry
        /// at the same position in both arrays.
        /// </summary>
        public static readonly string[] PhysicalComponentDefaultBaseName = {
                                                                              Resources.UtahSysDefaultNameMic,
                                                                              Resources.UtahSysDefaultNameBasicMic,
                                                                              Resources.UtahSysDefaultNameBFMic,
                                                                              Resources.UtahSysDefaultNameLineInput,
                                                                              Resources.UtahSysDefaultNameTelco,
                                                                              Resources.UtahSysDefaultNameOutput,
                                                                              Resources.UtahSysDefaultNameDanteLineInput,
                                                                              Resources.UtahSysDefaultNameDanteOutput,
                                                                              Resources.UtahSysDefaultNameOutputGR,
                                                                              // VirtualOutput (9): the external audio source, USB audio.
                                                                              Resources.UtahSysDefaultNameUSB
                                                                          };

        /// <summary>
        /// Index 0 is Submix and 1 is Fader, matching DevicePoolResourceType (Submix = 0, Fader =
        /// 1). DeviceResourceType starts at 1, so Fader (2) corresponds to index 1 here.
        /// </summary>
        public static readonly string[] DeviceResourceTypeName = {
                                                                     Resources.SubmixTypeName,
                                                                     Resources.FaderTypeName
                                                                 };   

        /// <summary>
        /// Same order as DeviceResourceTypeName.
        /// </summary>
        public static readonly string[] DeviceResourceDefaultBaseName = {
                                                                            Resources.SubmixDefaultName,
                                                                            Resources.FaderDefaultName
                                                                        };   

        /// <summary>
        /// Two entries, at indices 0 and 1, the same numbers as the RoomChannelType members.
        /// </summary>
        public static readonly string[] RoomChannelTypeNames = {
                                                                   Resources.UtahsystemRoomReceiveChannelTypeName, 
                                                                   Resources.UtahsystemRoomTransmitChannelTypeName
                                                               };  

        /// <summary>
        /// Same order as RoomChannelTypeNames.
        /// </summary>
        public static readonly string[]  RoomChannelDefaultBaseName = {
                                                                          Resources.UtahsystemRoomReceiveChannelDefaultName,
                                                                          Resources.UtahsystemRoomTransmitChannelDefaultName
                                                                      };
        /// <summary>
        /// These fields and the arrays above are filled once, when the type initialises. Later
        /// reads return the strings captured then, even if the resource culture changes afterwards.
        /// </summary>
        public static readonly string GatingGroupDefaultBaseName = Resources.UtahsystemGatingGroupDefaultBaseName;
        public static readonly string GatingGroupName = Resources.UtahsystemGatingGroupName;
        public static readonly string SubmixDefaultBaseName = Resources.UtahsystemSubmixDefaultBaseName;
        public static readonly string FaderDefaultBaseName = Resources.UtahsystemFaderDefaultBaseName;
        #endregion Name and Default Name Arrays

        #region Wav 4: Colors

        /// <summary>
        /// UI SPECIFIC  -  Colors used to distinguish different components in System
        /// </summary>
        public const string COLOR_FW_BACKGROUND = "#FFA2B6BE";
        /// <summary>
        /// Colours are #AARRGGBB strings, and every one here starts with FF, so all are fully
        /// opaque. Each brush below is parsed from one of these strings.
        /// </summary>
        public const string COLOR_FW_BORDER = "#FF84979F";

        public const string COLOR_MICROPHONE = "#FF639EFF";
        public const string COLOR_BASICMICROPHONE = "#FF17D8E5";
        public const string COLOR_LINEINPUT = "#FF74BFFF";
        public const string COLOR_BEAMFORMER = "#FF88DCFF";
        public const string COLOR_TELCORX = "#FF8693FF";
        public const string COLOR_ROOMINPUT = "#FFAD96FF";
        public const string COLOR_DANTEINPUT = "#FF32E59E";

        public const string COLOR_MICROPHONE_GROUP = "#FF2D7DFF";
        public const string COLOR_BASICMICROPHONE_GROUP = "#FF42CDFF";
        public const string COLOR_LINEINPUT_GROUP = "#FF37A3FF";
        public const string COLOR_BEAMFORMER_GROUP = "#FF37C4FF";
        public const string COLOR_TELCORX_GROUP = "#FF6273FF";
        public const string COLOR_ROOMINPUT_GROUP = "#FF8A69FF";
        public const string COLOR_DANTEINPUT_GROUP = "#FF47E55F";

        public const string COLOR_SUBMIX = "#FFD4B577";
        public const string COLOR_FADER = "#FFCC91A4";
        public const string COLOR_OUTPUT = "#FFFAB234";
        /// <summary>
        /// Same value as COLOR_OUTPUT, so OutputGR and Output items are drawn in the same colour.
        /// </summary>
        public const string COLOR_OUTPUTGR = "#FFFAB234";
        public const string COLOR_TELCOTX = "#FFC2FF7D";
        public const string COLOR_ROOMOUTPUT = "#FFE6FF95";
        public const string COLOR_DANTEOUTPUT = "#FFFFF367";

        public const string COLOR_OUTPUT_GROUP = "#FFF7941E";
        /// <summary>
        /// Same value as COLOR_OUTPUT_GROUP.
        /// </summary>
        public const string COLOR_OUTPUTGR_GROUP = "#FFF7941E";
        public const string COLOR_TELCOTX_GROUP = "#FF9BFF2A";
        public const string COLOR_ROOMOUTPUT_GROUP = "#FFD7FF55";
        public const string COLOR_DANTEOUTPUT_GROUP = "#FFFDDF57";

        public const string COLOR_BG_INPUTGROUPS = "#FFD3EBFF";
        public const string COLOR_BG_INPUTS = "#FFE5F3FF";
        public const string COLOR_BG_SUBMIX = "#FFFFF6E5";
        public const string COLOR_BG_FADER = "#FFFFE5EE";
        public const string COLOR_BG_OUTPUTS = "#FFEEFFE5";
        public const string COLOR_BG_OUTPUTGRS = "#FFEEFFE5";
        public const string COLOR_BG_OUTPUTGROUPS = "#FFE6FFDA";

        /// <summary>
        /// Gating groups, GPIO and Telco below all share the microphone colour #FF639EFF.
        /// </summary>
        public const string COLOR_GATINGGROUP = "#FF639EFF";

        public const string COLOR_GPIO = "#FF639EFF";

        public const string COLOR_TELCO = "#FF639EFF";

        //Wav4 Brushes
        #region Wav4 Brushes
        public static readonly Brush BRUSH_FW_BACKGROUND = (Brush)new BrushConverter().ConvertFrom(COLOR_FW_BACKGROUND);
        /// <summary>
        /// Each brush is created once, in the type initialiser, and the same instance is shared
        /// wherever it is referenced. A colour string that BrushConverter cannot parse throws at
        /// that point, which surfaces as a TypeInitializationException on first use of the class.
        /// </summary>
        public static readonly Brush BRUSH_FWBORDER = (Brush) new BrushConverter().ConvertFrom(COLOR_FW_BORDER);

        public static readonly Brush BRUSH_MICROPHONE = (Brush)new BrushConverter().ConvertFrom(COLOR_MICROPHONE);
        public static readonly Brush BRUSH_BASICMICROPHONE = (Brush)new BrushConverter().ConvertFrom(COLOR_BASICMICROPHONE);
        public static readonly Brush BRUSH_LINEINPUT = (Brush)new BrushConverter().ConvertFrom(COLOR_LINEINPUT);
        public static readonly Brush BRUSH_BEAMFORMER = (Brush)new BrushConverter().ConvertFrom(COLOR_BEAMFORMER);
        public static readonly Brush BRUSH_TELCORX = (Brush)new BrushConverter().ConvertFrom(COLOR_TELCORX);
        public static readonly Brush BRUSH_ROOMINPUT = (Brush)new BrushConverter().ConvertFrom(COLOR_ROOMINPUT);
        public static readonly Brush BRUSH_DANTEINPUT = (Brush)new BrushConverter().ConvertFrom(COLOR_DANTEINPUT);

        public static readonly Brush BRUSH_MICROPHONE_GROUP = (Brush)new BrushConverter().ConvertFrom(COLOR_MICROPHONE_GROUP);
        public static readonly Brush BRUSH_BASICMICROPHONE_GROUP = (Brush)new BrushConverter().ConvertFrom(COLOR_BASICMICROPHONE_GROUP);
        public static readonly Brush BRUSH_LINEINPUT_GROUP = (Brush)new BrushConverter().ConvertFrom(COLOR_LINEINPUT_GROUP);
        public static readonly Brush BRUSH_BEAMFORMER_GROUP = (Brush)new BrushConverter().ConvertFrom(COLOR_BEAMFORMER_GROUP);
        public static readonly Brush BRUSH_TELCORX_GROUP = (Brush)new BrushConverter().ConvertFrom(COLOR_TELCORX_GROUP);
        public static readonly Brush BRUSH_ROOMINPUT_GROUP = (Brush)new BrushConverter().ConvertFrom(COLOR_ROOMINPUT_GROUP);
        public static readonly Brush BRUSH_DANTEINPUT_GROUP = (Brush)new BrushConverter().ConvertFrom(COLOR_DANTEINPUT_GROUP);

        public static readonly Brush BRUSH_SUBMIX = (Brush)new BrushConverter().ConvertFrom(COLOR_SUBMIX);
        public static readonly Brush BRUSH_FADER = (Brush)new BrushConverter().ConvertFrom(COLOR_FADER);
        public static readonly Brush BRUSH_OUTPUT = (Brush)new BrushConverter().ConvertFrom(COLOR_OUTPUT);
        public static readonly Brush BRUSH_OUTPUTGR = (Brush)new BrushConverter().ConvertFrom(COLOR_OUTPUTGR);
        public static readonly Brush BRUSH_TELCOTX = (Brush)new BrushConverter().ConvertFrom(COLOR_TELCOTX);
        public static readonly Brush BRUSH_ROOMOUTPUT = (Brush)new BrushConverter().ConvertFrom(COLOR_ROOMOUTPUT);
        public static readonly Brush BRUSH_DANTEOUTPUT = (Brush)new BrushConverter().ConvertFrom(COLOR_DANTEOUTPUT);

        public static readonly Brush BRUSH_OUTPUT_GROUP = (Brush)new BrushConverter().ConvertFrom(COLOR_OUTPUT_GROUP);
        public static readonly Brush BRUSH_OUTPUTGR_GROUP = (Brush)new BrushConverter().ConvertFrom(COLOR_OUTPUTGR_GROUP);
        public static readonly Brush BRUSH_TELCOTX_GROUP = (Brush)new BrushConverter().ConvertFrom(COLOR_TELCOTX_GROUP);
        public static readonly Brush BRUSH_ROOMOUTPUT_GROUP = (Brush)new BrushConverter().ConvertFrom(COLOR_ROOMOUTPUT_GROUP);
        public static readonly Brush BRUSH_DANTEOUTPUT_GROUP = (Brush)new BrushConverter().ConvertFrom(COLOR_DANTEOUTPUT_GROUP);

        public static readonly Brush BRUSH_BG_INPUTGROUPS = (Brush)new BrushConverter().ConvertFrom(COLOR_BG_INPUTGROUPS);
        public static readonly Brush BRUSH_BG_INPUTS = (Brush)new BrushConverter().ConvertFrom(COLOR_BG_INPUTS);
        public static readonly Brush BRUSH_BG_SUBMIX = (Brush)new BrushConverter().ConvertFrom(COLOR_BG_SUBMIX);
        public static readonly Brush BRUSH_BG_FADER = (Brush)new BrushConverter().ConvertFrom(COLOR_BG_FADER);
        public static readonly Brush BRUSH_BG_OUTPUTS = (Brush)new BrushConverter().ConvertFrom(COLOR_BG_OUTPUTS);
        public static readonly Brush BRUSH_BG_OUTPUTGRS = (Brush)new BrushConverter().ConvertFrom(COLOR_BG_OUTPUTGRS);
        public static readonly Brush BRUSH_BG_OUTPUTGROUPS = (Brush)new BrushConverter().ConvertFrom(COLOR_BG_OUTPUTGROUPS);
        public static readonly Brush BRUSH_GATINGGROUP = (Brush)new BrushConverter().ConvertFrom(COLOR_GATINGGROUP);
        public static readonly Brush BRUSH_GPIO = (Brush)new BrushConverter().ConvertFrom(COLOR_GPIO);
        public static readonly Brush BRUSH_TELCO = (Brush)new BrushConverter().ConvertFrom(COLOR_TELCO);
        #endregion Wav4 Brushes

        #endregion Wav 4: Crosspoint Colors

        #region NTP

        public const int MAX_TEMPLATE_NAME_LENGTH = 24;     // Maximum number of characters in template name

        public const int NTP_SERVER_MAX_LENGTH = 128;

        #endregion NTP

        #region Name

        /// <summary>
        /// A null, empty or whitespace assignment is ignored and the previous name is kept. Other
        /// values are stored as given, without trimming.
        /// </summary>
        public string Name
        {
            get { return _systemName; }
            set
            {
                if (string.IsNullOrWhiteSpace(value))
                {
                    return;
                }

                _systemName = value;
            }
        }
        /// <summary>
        /// Starts empty, so Name is null only if the sysName constructor was passed null.
        /// </summary>
        private string _systemName = string.Empty;

        #endregion Name

        #endregion CONSTANTS

        #region Ctors

        public Utahsystem() { }

        /// <summary>
        /// Writes the field directly, so the blank-name check in Name does not apply here.
        /// </summary>
        public Utahsystem(string sysName)
        {
            _systemName = sysName;
        }

        #endregion Ctors

        // *** ENUMS ***
        #region enum PhysicalComponentType

        /// <summary>
        /// Enum to define different Physical Component Types
        /// </summary>
        public enum PhysicalComponentType
        {
            /// <summary>
            /// Values run 0 to 8 with no gaps, in the same order as PhysicalComponentNames and
            /// PhysicalComponentDefaultBaseName, so a value can serve as an index into either
            /// array.
            /// </summary>
            Microphone = 0x0000,
            BasicMicrophone = 0x0001,
            BeamformingMic = 0x0002,
            LineInput = 0x0003,
            Telco = 0x0004,

            Output = 0x0005,

            DanteLineInput = 0x0006,
            DanteOutput = 0x0007,

            OutputGR = 0x0008,

            None = -1,
            // Members that callers use; each value collides with no other member.
            // VirtualOutput is 9, after OutputGR, so it indexes PhysicalComponentDefaultBaseName as 011's Kernel does.
            VirtualOutput = 0x0009,
            ANALOG_METER = 0x0028,
            AUDIO_PRESENCE = 0x000A,
            AudioOut = 0x000B,
            AuxIn = 0x000C,
            Consumer = 0x000D,
            DANTE_IN = 0x000E,
            DANTE_OUT = 0x000F,
            DeviceComponent = 0x0010,
            DeviceDante_rx = 0x0011,
            DeviceDante_tx = 0x0012,
            DeviceEPove = 0x0013,
            DeviceHA = 0x0014,
            DeviceMic = 0x0015,
            DeviceUnknown = 0x0016,
            GPIO = 0x0017,
            Headphone = 0x0018,
            InputMic = 0x0019,
            Invalid = 0x001A,
            LOGIC_CELL = 0x001B,
            LocationHA = 0x001C,
            LocationSvMsg = 0x001D,
            MONO_SPKR_OUT = 0x001E,
            NULL_TYPE = 0x001F,
            OutputSpeaker = 0x0020,
            STEREO_SPKR_OUT = 0x0021,
            Sink = 0x0022,
            SoundField = 0x0023,
            Speaker = 0x0024,
            TwistedPair = 0x0025,
            USB_IN = 0x0026,
            VideoConferencingOut = 0x0027,
        }

        #endregion enum PhysicalComponentType

        #region enum LogicalComponentType

        /// <summary>
        /// Enum to define different Component LogicalTypes
        /// </summary>
        public enum LogicalComponentType
        {
            /// <summary>
            /// Each member is a single bit, so values can be OR-ed into masks even without a Flags
            /// attribute. None is 0xFFFF, which has every one of these bits set, so a test such as
            /// (x &amp; Microphone) != 0 is also true for None; check for None first. The numbers
            /// do not line up with PhysicalComponentType: Microphone is 0 there and 1 here.
            /// </summary>
            None = 0xFFFF,
            Microphone = 0x0001,
            BasicMicrophone = 0x0002,
            BeamformingMic = 0x0004,
            LineInput = 0x0008,
            Output = 0x0010,
            TelcoRx = 0x0020,
            TelcoTx = 0x0040,

            DanteLineInput = 0x0080,
            DanteOutput = 0x0100,

            OutputGR = 0x0200,
            // Members that callers use. Those that callers combine into masks or pass as a filter
            // take the free single bits 0x0400 to 0x1000000; the names of the other product line, which
            // its converters cast to ushort, take 0xFF01 up; the rest take multiples of 0x2000000, which
            // share no bit with any single-bit member. No value equals another member's.
            ForceInputSelector = 0x0400,
            Switcher1 = 0x0800,
            GraphicEqualizer = 0x1000,
            Ducker = 0x2000,
            GatingGroup = 0x4000,
            Submix = 0x8000,
            DanteCardInputs = 0x10000,
            DanteCardOutputs = 0x20000,
            AttachedOutput = 0x40000,
            BasicMicLineInput = 0x80000,
            LineLevel = 0x100000,
            MicLineInput = 0x200000,
            SoundConference = 0x400000,
            Telco = 0x800000,
            TelcoInterconnect = 0x1000000,
            Audio = 0xFF01,
            DANTE_IN = 0xFF02,
            DANTE_OUT = 0xFF03,
            DanteChannel = 0xFF04,
            DanteChannelOut = 0xFF05,
            Device = 0xFF06,
            GPIO = 0xFF07,
            ILC = 0xFF08,
            Invalid = 0xFF09,
            LogicalLcdDisplay = 0xFF0A,
            LogicalMicgain = 0xFF0B,
            LogicalMicgainHa = 0xFF0C,
            LogicalMixgain = 0xFF0D,
            LogicalMixgainHa = 0xFF0E,
            LogicalRoomcmd = 0xFF0F,
            LogicalRx = 0xFF10,
            LogicalServermessage = 0xFF11,
            LogicalTx = 0xFF12,
            LogicalUnknown = 0xFF13,
            LogicalVtable = 0xFF14,
            METER = 0xFF15,
            OUTPUT = 0xFF16,
            PrimaryActivity = 0xFF17,
            Sound = 0xFF18,
            TwistedPair = 0xFF19,
            USB_IN = 0xFF1A,
            VirtualInput = 0xFF1B,
            VirtualOutput = 0xFF1C,
            AudioInput = 0x02000000,
            AudioLevel = 0x04000000,
            AudioOutput = 0x06000000,
            Control = 0x08000000,
            Dante = 0x0A000000,
            Delay = 0x0C000000,
            ELogicalEchoCanceler = 0x0E000000,
            ELogicalExclusion = 0x10000000,
            ELogicalFader = 0x12000000,
            ELogicalTelco = 0x14000000,
            EchoCanceller = 0x16000000,
            GroupConnector = 0x18000000,
            HeadphoneInput = 0x1A000000,
            MASK_16_BUTTON = 0x1C000000,
            MASK_8_BUTTON = 0x1E000000,
            MASK_PROGRAM = 0x20000000,
            MicrophoneOutput = 0x22000000,
            Mixer = 0x24000000,
            NotYetImplemented = 0x26000000,
            OutputGpioRelay = 0x28000000,
            PLinkDevice = 0x2A000000,
            RS232 = 0x2C000000,
            SpeakerInput = 0x2E000000,
            Switcher = 0x30000000,
            SwitcherAutomix = 0x32000000,
            UNDEFINED = 0x34000000,
            USB = 0x36000000,
            USBRouterGroup = 0x38000000,
            VideoInput = 0x3A000000,
            VideoOutput = 0x3C000000,
        }

        #endregion enum LogicalComponentType

        #region enum RoomChannelType

        public enum RoomChannelType
        {
            RoomInputChannel = 0,
            RoomOutputChannel = 1,
            // Members that callers use; each value collides with no other member.
            RCtype_Telco = 2,
        }

        #endregion

        #region enum DeviceResourceType

        /// <summary>
        /// Enum to define different Device Resource Types
        /// </summary>
        public enum DeviceResourceType
        {
            Submix = 1,
            Fader = 2,
            // Members that callers use; single bits, as GetDeviceResources matches by bit.
            CameraPresetBase = 4,
            CrossPointDestination = 8,
            DisplayPowerBase = 16,
            E_DEV_RESOURCE_TYPE_TX = 32,
            InputOutputCard = 64,
            SourceRouter = 128,
        }

        #endregion enum DeviceResourceType

        #region enum DevicePoolResourcType

        /// <summary>
        /// Enum to define different Device Pool Resource types
        /// </summary>
        public enum DevicePoolResourceType : int
        {
            /// <summary>
            /// Implicit values are Submix = 0, Fader = 1 and GatingGroup = 2; None is 65535. These
            /// differ from DeviceResourceType (Submix = 1) and PropertyResourceType (Submix = 8),
            /// so a cast between these enums lands on a different member.
            /// </summary>
            Submix,
            Fader,
            GatingGroup,
            None = 0xFFFF,
            // Members that callers use; each value collides with no other member.
            CrosspointDestination = 3,
            SourceRouter = 4,
        };

        #endregion enum DevicePoolResourcType

        #region enum PropertyResourceType

        public enum PropertyResourceType
        {
            /// <summary>
            /// None is 0, so default(PropertyResourceType) is None. The numbering is independent of
            /// the other component enums: Microphone is 1 here and 0 in PhysicalComponentType.
            /// </summary>
            Microphone = 1,
            BasicMicrophone = 2,
            LineInput = 3,
            Output = 4,
            OutputGR = 5,
            TelcoRx = 6,
            TelcoTx = 7,
            Submix = 8,
            Fader = 9,
            BeamformingMic = 10,
            GatingGroup = 11,
            None = 0,
            // Members that callers use; each value collides with no other member.
            ANR_Microphone = 12,
            AddressableFarSpkAudioBlade = 13,
            AddressableLineOut = 14,
            AnalogOutput = 15,
            AudioGain = 16,
            BasicMicLineInput = 17,
            Clock = 18,
            CodecOutput = 19,
            FaderProc = 20,
            FarMic = 21,
            MicLine = 22,
            MicLineBasic = 23,
            MicLineInput = 24,
            Program = 25,
            SubmixProc = 26,
            XOutput = 27,
        };

        #endregion enum PropertyResourceType "

        #region enum PropertyGroupType"

        /// <summary>
        /// None is 0, so an unset value reads as None.
        /// </summary>
        public enum PropertyGroupType
        {
            LogicalComponent = 1,
            DeviceResource = 2,
            GatingGroup = 3,
            None = 0,
            // Members that callers use; each value collides with no other member.
            Clock = 4,
            Mixer = 5,
            SignalProcessing = 6,
        };

        #endregion enum PropertyGroupType "

        #region enum RoutableType

        /// <summary>
        /// Enum to define different Routable Types in the System
        /// </summary>
        public enum RoutableType
        {
            /// <summary>
            /// Bits match LogicalComponentType only from Microphone to TelcoTx (0x0001 to 0x0040).
            /// After that they differ. Submix is 0x0080 here, but 0x0080 is DanteLineInput there,
            /// and DanteLineInput, DanteOutput and OutputGR sit 16 times higher here (0x0800
            /// against 0x0080). A cast between the two enums gives the same member only for those
            /// first seven.
            /// </summary>
            None = 0xFFFF,
            Microphone = 0x0001,
            BasicMicrophone = 0x0002,
            BeamformingMic = 0x0004,
            LineInput = 0x0008,
            Output = 0x0010,
            TelcoRx = 0x0020,
            TelcoTx = 0x0040,
            Submix = 0x0080,
            Fader = 0x0100,
            RoomInputChannel = 0x0200,
            RoomOutputChannel = 0x0400,
            DanteLineInput = 0x0800,
            DanteOutput = 0x1000,
            OutputGR = 0x2000,
            // Members that callers use. RoutableType is compared whole, never masked, so these
            // take consecutive values from 0x4000, above every bit member and inside the 16 bits that a
            // crosspoint or group carries it in (the casts to ushort keep them whole).
            Any = 0x4000,
            Audio = 0x4001,
            AudioCodecInput = 0x4002,
            AudioCodecOutput = 0x4003,
            AudioInput = 0x4004,
            AudioOutput = 0x4005,
            Audioblade = 0x4006,
            Bypass = 0x4007,
            CHANNEL_FADER = 0x4008,
            DANTERx = 0x4009,
            DANTETx = 0x400A,
            DANTE_IN = 0x400B,
            DANTE_OUT = 0x400C,
            DELETED = 0x400D,
            DanteInputCard = 0x400E,
            DanteOutputCard = 0x400F,
            Destination = 0x4010,
            Device = 0x4011,
            DeviceInput = 0x4012,
            DeviceOutput = 0x4013,
            EPOVEChannel = 0x4014,
            EchoCanceler = 0x4015,
            Exclusion = 0x4016,
            FAXIOOutput = 0x4017,
            GPIO = 0x4018,
            ILC = 0x4019,
            INVALID = 0x401A,
            Input = 0x401B,
            InputGatingGroup = 0x401C,
            Input_DCI = 0x401D,
            Invalid = 0x401E,
            LINE_IN = 0x401F,
            LINE_OUT = 0x4020,
            MATRIX_MULTI_IN = 0x4021,
            MATRIX_MULTI_OUT = 0x4022,
            MATRIX_SINGLE_IN = 0x4023,
            MATRIX_SINGLE_OUT = 0x4024,
            METER = 0x4025,
            MIC = 0x4026,
            MIC_IN = 0x4027,
            MIX = 0x4028,
            MicChannel = 0x4029,
            MicChannelHA = 0x402A,
            Null = 0x402B,
            OutputGpioRelay = 0x402C,
            OutputLine = 0x402D,
            OutputLineHA = 0x402E,
            Output_DCO = 0x402F,
            Plink = 0x4030,
            ROUTER = 0x4031,
            RS232 = 0x4032,
            RT_LABEL_CH_MEMBER = 0x4033,
            RT_LABEL_CH_OWNER = 0x4034,
            RT_TELCO_CH_MEMBER = 0x4035,
            RT_TELCO_CH_OWNER = 0x4036,
            RoomCommand = 0x4037,
            SPEAKER = 0x4038,
            ServerMessage = 0x4039,
            Source = 0x403A,
            Telco = 0x403B,
            TelcoHybrid = 0x403C,
            Tone = 0x403D,
            TwistedPair = 0x403E,
            USB = 0x403F,
            USB_IN = 0x4040,
            VTable = 0x4041,
            VTableHA = 0x4042,
            VideoInput = 0x4043,
            VideoOutput = 0x4044,
            VirtualInput = 0x4045,
            VirtualOutput = 0x4046,
        }

        #endregion  enum RoutableType

        #region enum EventType

        /// <summary>
        /// Enum to define different Event Types
        /// </summary>
        public enum EventType
        {
            None = 0,
            GPIOHigh = 1,
            GPIOLow = 2,
            Timer = 3,
            Logical = 4,
            // Members that callers use; each value collides with no other member.
            GPIOInputActivated = 5,
            GPIOOutputActivated = 6,
        }

        #endregion enum EventType

        #region ScheduleEvent Enums

        public enum ScheduledEventType
        {
            OneTime = 0,
            Daily = 1,
            Weekly = 2,
            Monthly = 3,
            // Members that callers use; each value collides with no other member.
            CUSTOM_BI_WEEKLY_RECURRENCE = 4,
            CUSTOM_WEEKLY_RECURRENCE = 5,
        }

        public enum MonthlyRecurrenceType
        {
            /// <summary>
            /// First to Fourth are 0 to 3, one less than the week ordinal they name; Last and
            /// Specific follow as 4 and 5.
            /// </summary>
            First = 0,
            Second = 1,
            Third = 2,
            Fourth = 3,
            Last = 4,
            Specific = 5,
            // Members that callers use; each value collides with no other member.
            None = 6,
        }

        #endregion ScheduleEvent Enums

        #region PLinkDevice Enums

        public enum PLinkDeviceType
        {
            BeamformingMic = 0,
            AVB = 1,
            CobraNet = 2
        }

        public enum PLinkDeviceConnectorType
        {
            PLinkIn = 0,
            PLinkOut = 1,
            BeamformerMic = 2
        }

        #endregion PLinkDevice Enums

        #region GPIODevice Enums

        public enum GPIOPinType
        {
            Control = 0,
            Status = 1,
            // Members that callers use; each value collides with no other member.
            OutputPullDown = 2,
        }

        /// <summary>
        /// Transition of a GPIO input pin, stored as a byte in an event action: closed is the
        /// high transition and open the low one, the numbers of EventType.GPIOHigh and GPIOLow.
        /// </summary>
        public enum GPIOPinEvent
        {
            Switch_Closed = 1,
            Switch_Open = 2
        }

        #endregion GPIODevice Enums

        #region Divider Enums

        public enum DividerType
        {
            GPIODivider = 0,
            NonGPIODivider = 1,
            // Members that callers use; each value collides with no other member.
            Function = 2,
        }

        public enum DividerOrientationType
        {
            Vertical = 0,
            Horizontal = 1
        }

        #endregion Divider Enums

        #region Solution Enums

        // *** ENUMS ***
        public enum KernelType
        {
            Planning = 0,
            RunningValues = 1,
            MacroRecorder = 2,
            // Members that callers use; each value collides with no other member.
            AUDIO_DSP = 3,
        }

        #endregion Solution Enums

        #region enum ConfigMode

        public enum ConfigGroupingMode
        {
            Components,
            Groups,
            All
        }

        #endregion enum ConfigMode

        #region enum CrosspointType

        public enum CrosspointType
        {
            /// <summary>
            /// Implicit values start at 0, so default(CrosspointType) is None.
            /// </summary>
            None,
            Crosspoint,
            Gated,
            NonGated,
            PreAEC,
            Clear,
            // Members that callers use; each value collides with no other member.
            Audio = 6,
            AudioUsb = 7,
            CP_ATTENUATE = 8,
            CP_GAIN = 9,
            CP_INVERTPHASE = 10,
            CP_MIX = 11,
            CP_PATCH = 12,
            CP_UNPATCH = 13,
            CT_DistributionMtrx = 14,
            ChannelInsert = 15,
            ClearPreset = 16,
            Disconnect = 17,
            FailSafe = 18,
            Fixed = 19,
            MeterSource = 20,
            Mute = 21,
            NoInput = 22,
            Normal = 23,
            Off = 24,
            RoutableReset = 25,
            TIE_LINE = 26,
        }

        #endregion enum CrosspointType

        #region enum RunCmdType

        public enum RunCmdType
        {
            Macro = 0,
            Preset = 1,
            Configuration = 2,
            Script = 3,
            // Members that callers use; each value collides with no other member.
            Custom = 4,
            File = 5,
            Media = 6,

        }

        #endregion enum RunCmdType

        #region enum ViewableCrosspointType

        public enum ViewableCrosspointType
        {
            /// <summary>
            /// Each display state has its own consecutive value from 0x00 to 0x22; none is made by
            /// combining flags. Gated is 0, so an unassigned field or
            /// default(ViewableCrosspointType) reads as Gated, not Undefined.
            /// </summary>
            Gated = 0x0000,
            NonGated = 0x0001,
            PreAEC = 0x0002,
            Crosspoint = 0x0003,
            Disabled = 0x0004,
            Empty = 0x0005,
            Mixed = 0x0006,
            Gated_Selected = 0x0007,
            NonGated_Selected = 0x0008,
            PreAEC_Selected = 0x0009,
            Crosspoint_Selected = 0x000A,
            Empty_Selected = 0x000B,
            Mixed_Selected = 0x000C,
            Gated_Preset = 0x000D,
            NonGated_Preset = 0x000E,
            PreAEC_Preset = 0x000F,
            Crosspoint_Preset = 0x0010,
            Clear_Preset = 0x0011,
            Mixed_Preset = 0x0012,
            Gated_Preset_Selected = 0x0013,
            NonGated_Preset_Selected = 0x0014,
            PreAEC_Preset_Selected = 0x0015,
            Crosspoint_Preset_Selected = 0x0016,
            Clear_Preset_Selected = 0x0017,
            Mixed_Preset_Selected = 0x0018,

            //Updated Enums for new Crosspoints
            Mixed_Background = 0x0019,
            Gated_Background = 0x001A,
            NonGated_Background = 0x001B,
            PreAEC_Background = 0x001C,
            Crosspoint_Background = 0x001D,

            Gated_Background_Selected = 0x001E,
            NonGated_Background_Selected = 0x001F,
            PreAEC_Background_Selected = 0x0020,
            Crosspoint_Background_Selected = 0x0021,
            Mixed_Background_Selected = 0x0022,

            /// <summary>
            /// Implicitly 0x0023, one past Mixed_Background_Selected; any member added above it
            /// changes this value.
            /// </summary>
            Undefined
        }

        #endregion enum CrosspointType

        #region enum ModifierKeyType

        /// <summary>
        /// PREVIEW ONLY - This enum defines keys that can be held down while item clicked to allow editing of Name, Channel, etc.
        /// </summary>
        public enum ModifierKeyType
        {
            /// <summary>
            /// Values are sequential, not bit flags. Shift | Control equals 3, which is Alt, so one
            /// value can carry only one modifier.
            /// </summary>
            None = 0,
            Shift,
            Control,
            Alt
        }

        #endregion enum ModifierKeyType
    }

    /// <summary>
    ///  Class with regular expressions that validate inputted names against acceptable criteria.
    /// </summary>
    public class UtahsystemRegex
    {
        #region Regex

        /// <summary>
        /// Instance properties rather than constants; each get reads the resource again instead of
        /// using a pattern fixed at compile time.
        /// </summary>
        public string DEVICE_NAME_REGEX
        {
            get { return Resources.REGEX_DeviceName; }
        }
        public string GENERIC_NAME_REGEX
        {
            get { return Resources.REGEX_GenericName; }
        }
        public string GENERIC_NAME_REGEX_ERROR_MSG
        {
            get { return Resources.GenericNameREGEXErrorMsg; }
        }

        #endregion Regex
    }
}
