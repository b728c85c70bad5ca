/*
 * Holds fixed per-product hardware capacities for the device families in ProductID and answers
 * lookups on them. Counts are constants; most getters map a product to its constant through a
 * switch, while GetDeviceObjectCount reads them from a per-product dictionary that
 * InitDictionaries builds on first use and keeps in an instance field. GetConnectorNames uses both
 * routes: microphone counts come from GetMicrophoneTypeCount, other connector counts from
 * GetDeviceObjectCount, and each count becomes a list of numbered names. A product or object that
 * is not in a table gives zero, false, an empty string or an empty list, not an exception.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Common.Devices
{
  /// <summary>
  /// Each instance builds its own lookup dictionary, so the counts are identical across instances.
  /// GetDeviceTypeName and the two product lists are static, but the count getters need an
  /// instance.
  /// </summary>
  public class DeviceInfo
  {
    /// <summary>
    /// Unknown = 0 is default(ProductID), so an unset field of this type is Unknown. Every switch
    /// and dictionary here treats it as not found and returns 0, "", false or an empty list.
    /// </summary>
    public enum ProductID
    {
      Unknown = 0,
      Timp8x8 = 1,
      Timp8x8Amp = 2,
      Timp8x8Plus = 3,
      TimpVOIP = 4,
      GreenRiver64 = 5,
      GreenRiver128 = 6,
      GreenRiver256 = 7
    }

    /// <summary>
    /// GetMicrophoneTypeCount reports BasicMicrophone for GreenRiver products, Microphone for Timp
    /// products, and None for anything else.
    /// </summary>
    public enum MicrophoneType
    {
      None = 0,
      BasicMicrophone = 1,
      Microphone = 2,
    }


    /// <summary>
    /// No explicit values here, so members are numbered 0, 1, 2 in order, and reordering them
    /// changes their numbers.
    /// </summary>
    public enum EFlowControl
    {
      None,
      Hardware,
      Software
    }

    /// <summary>
    /// The numeric rate exists only as the Description attribute text. Each member's integer value
    /// is its position, 0 for Baud_9600 up to 4 for Baud_115200, so casting a member to int does
    /// not give the rate.
    /// </summary>
    public enum EBaudRate
    {
      [Description("9600")]
      Baud_9600,
      [Description("19200")]
      Baud_19200,
      [Description("38400")]
      Baud_38400,
      [Description("57600")]
      Baud_57600,
      [Description("115200")]
      Baud_115200,
    }

    public enum EOnOffToggle
    {
      Off,
      On,
      Toggle,
    }

    public enum ESerialEchoEnable
    {
      Off,
      On,
    }

    /// <summary>
    /// InitDictionaries stores counts only for LineInput through MaxDevicesInStack, plus
    /// LineOutputGR for GreenRiver products. None, DanteChannel, CrossPointDestination,
    /// ExternalAudioSource and SourceRouter have no entries, so GetDeviceObjectCount returns 0 for
    /// them on every product.
    /// </summary>
    public enum DeviceObject
    {
      None = 0,
      LineInput = 1,
      LineOutput = 2,
      PLink = 3,
      Telco = 4,
      Dante = 5,
      MinDID = 6,
      MaxDID = 7,
      Submix = 8,
      Fader = 9,
      GatingGroup = 10,
      VirtualRef = 11,
      MaxBeamformers = 12,
      MaxCobranets = 13,
      MaxDevicesInStack = 14,
      MaxPLinkDevices = 15,
      LineOutputGR = 16,
      DanteChannel = 17,
      // Members that callers use; each value collides with no other member.
      CrossPointDestination = 18,
      ExternalAudioSource = 19,
      SourceRouter = 20,

    }
    /// <summary>
    /// GetLocationIDDeviceType maps the three GreenRiver products to GreenRiver and every other
    /// ProductID to None.
    /// </summary>
    public enum LocationIDDeviceType
    {
      None = 0,
      GreenRiver = 1,
    }

    /// <summary>
    /// GetConnectorNames handles only Microphone, LineInput, LineOutput, Dante and LineOutputGR.
    /// Telco, Aux, VideoConferencing, VirtualOutput and None produce an empty list.
    /// </summary>
    public enum ConnectorType
    {
      None = 0,
      Microphone = 1,
      LineInput = 2,
      LineOutput = 3,
      Dante = 4,
      Telco = 5,
      LineOutputGR = 6,
      // Members that callers use; each value collides with no other member.
      Aux = 7,
      VideoConferencing = 8,
      VirtualOutput = 9,
    }

    #region Product Names
    /// <summary>
    /// GetDeviceTypeName returns these display names, one per ProductID except Unknown.
    /// </summary>
    public const string TIMP8x8_NAME = "Timp 8x8";
    public const string TIMP8x8AMP_NAME = "Timp 8x8 Amp";
    public const string TIMP8x8PLUS_NAME = "Timp 8x8 Plus";
    public const string TIMPVOIP_NAME = "Timp 8x8 VOIP";
    public const string GREENRIVER64_NAME = "Converge Matrix (Dante 64 Channels)";
    public const string GREENRIVER128_NAME = "Converge Matrix (Dante 128 Channels)";
    public const string GREENRIVER256_NAME = "Converge Matrix (Dante 256 Channels)";
    #endregion
    #region Base Connector Names
    /// <summary>
    /// GetConnectorNames joins a base name, an underscore and a 1-based index. MIC and BASICMIC
    /// hold the same text, so both microphone kinds get names like Mic_1.
    /// </summary>
    public const string CONNECTOR_BASE_NAME_MIC = "Mic";
    public const string CONNECTOR_BASE_NAME_BASICMIC = "Mic";
    public const string CONNECTOR_BASE_NAME_DANTE = "Dante";
    public const string CONNECTOR_BASE_NAME_LINEINPUT = "LineInput";
    public const string CONNECTOR_BASE_NAME_LINEOUTPUT = "LineOutput";
    #endregion
    #region Dante Connector Names
    /// <summary>
    /// There are six mic and six output labels, the same number as the GreenRiver BASIC_MICROPHONES
    /// and LINE_OUTPUTGRS counts. They use a hyphen, while GetConnectorNames builds names with an
    /// underscore, so the two forms never match as strings.
    /// </summary>
    public const string DANTE_CONNECTOR = "Dante";
    public const string DANTE_MIC_1 = "Mic-1";
    public const string DANTE_MIC_2 = "Mic-2";
    public const string DANTE_MIC_3 = "Mic-3";
    public const string DANTE_MIC_4 = "Mic-4";
    public const string DANTE_MIC_5 = "Mic-5";
    public const string DANTE_MIC_6 = "Mic-6";
    public const string DANTE_OUTPUT_1 = "Output-1";
    public const string DANTE_OUTPUT_2 = "Output-2";
    public const string DANTE_OUTPUT_3 = "Output-3";
    public const string DANTE_OUTPUT_4 = "Output-4";
    public const string DANTE_OUTPUT_5 = "Output-5";
    public const string DANTE_OUTPUT_6 = "Output-6";
    #endregion
    #region Basic Microphone Counts (Microphone that has controls for Gain, Phantom Power, Off/On)
    /// <summary>
    /// For each product only one of this count and the matching MICROPHONES_ count is nonzero.
    /// GetAllMicrophoneTypesCount returns that single constant instead of a sum, so giving a
    /// product both kinds would also require changing that method and GetMicrophoneTypeCount.
    /// </summary>
    public const int BASIC_MICROPHONES_TIMP8X8 = 0;
    public const int BASIC_MICROPHONES_TIMP8X8AMP = 0;
    public const int BASIC_MICROPHONES_TIMP8X8PLUS = 0;
    public const int BASIC_MICROPHONES_TIMPVOIP = 0;
    public const int BASIC_MICROPHONES_GREENRIVER64 = 6;
    public const int BASIC_MICROPHONES_GREENRIVER128 = 6;
    public const int BASIC_MICROPHONES_GREENRIVER256 = 6;
    #endregion
    #region Microphone Counts (Microphone that has gain controls only)
    /// <summary>
    /// Only Timp products have gain-only microphones. GreenRiver products report 0 here because
    /// their six microphones are counted as basic.
    /// </summary>
    public const int MICROPHONES_TIMP8X8 = 8;
    public const int MICROPHONES_TIMP8X8AMP = 8;
    public const int MICROPHONES_TIMP8X8PLUS = 8;
    public const int MICROPHONES_TIMPVOIP = 8;
    public const int MICROPHONES_GREENRIVER64 = 0;
    public const int MICROPHONES_GREENRIVER128 = 0;
    public const int MICROPHONES_GREENRIVER256 = 0;
    #endregion
    #region Line Input Counts
    /// <summary>
    /// These reach callers only through the LineInput entry of each product's dictionary. For
    /// example, TimpVOIP has 6, so GetConnectorNames gives LineInput_1 to LineInput_6.
    /// </summary>
    public const int LINE_INPUTS_TIMP8X8 = 8;
    public const int LINE_INPUTS_TIMP8X8AMP = 8;
    public const int LINE_INPUTS_TIMP8X8PLUS = 8;
    public const int LINE_INPUTS_TIMPVOIP = 6;
    public const int LINE_INPUTS_GREENRIVER64 = 0;
    public const int LINE_INPUTS_GREENRIVER128 = 0;
    public const int LINE_INPUTS_GREENRIVER256 = 0;
    #endregion
    #region Line Output Counts
    public const int LINE_OUTPUTS_TIMP8X8 = 8;
    public const int LINE_OUTPUTS_TIMP8X8AMP = 8;
    public const int LINE_OUTPUTS_TIMP8X8PLUS = 8;
    public const int LINE_OUTPUTS_TIMPVOIP = 6;
    public const int LINE_OUTPUTS_GREENRIVER64 = 0;
    public const int LINE_OUTPUTS_GREENRIVER128 = 0;
    public const int LINE_OUTPUTS_GREENRIVER256 = 0;
    #endregion
    #region Line Output Greenriver Counts (Utilized by the Greenriver and are matrixed to Dante Inputs)
    /// <summary>
    /// InitDictionaries adds a LineOutputGR entry only for GreenRiver products. The Timp zeros here
    /// are read only by GetOutputGRCount, and the dictionary lookup for a Timp product returns its
    /// not-found 0.
    /// </summary>
    public const int LINE_OUTPUTGRS_TIMP8X8 = 0;
    public const int LINE_OUTPUTGRS_TIMP8X8AMP = 0;
    public const int LINE_OUTPUTGRS_TIMP8X8PLUS = 0;
    public const int LINE_OUTPUTGRS_TIMPVOIP = 0;
    public const int LINE_OUTPUTGRS_GREENRIVER64 = 6;
    public const int LINE_OUTPUTGRS_GREENRIVER128 = 6;
    public const int LINE_OUTPUTGRS_GREENRIVER256 = 6;
    #endregion
    #region PLink Counts
    public const int PLINK_CONNECTORS_TIMP8X8 = 1;
    public const int PLINK_CONNECTORS_TIMP8X8AMP = 1;
    public const int PLINK_CONNECTORS_TIMP8X8PLUS = 1;
    public const int PLINK_CONNECTORS_TIMPVOIP = 1;
    public const int PLINK_CONNECTORS_GREENRIVER64 = 1;
    public const int PLINK_CONNECTORS_GREENRIVER128 = 1;
    public const int PLINK_CONNECTORS_GREENRIVER256 = 1;
    #endregion
    #region Telco Counts
    /// <summary>
    /// Timp8x8Plus and TimpVOIP are the only products with a telco.
    /// </summary>
    public const int TELCOS_TIMP8X8 = 0;
    public const int TELCOS_TIMP8X8AMP = 0;
    public const int TELCOS_TIMP8X8PLUS = 1;
    public const int TELCOS_TIMPVOIP = 1;
    public const int TELCOS_GREENRIVER64 = 0;
    public const int TELCOS_GREENRIVER128 = 0;
    public const int TELCOS_GREENRIVER256 = 0;
    #endregion
    #region Dante Counts
    /// <summary>
    /// With one Dante connector, a GreenRiver product gets the single name Dante_1 from
    /// GetConnectorNames, and Timp products get an empty list.
    /// </summary>
    public const int DANTES_TIMP8X8 = 0;
    public const int DANTES_TIMP8X8AMP = 0;
    public const int DANTES_TIMP8X8PLUS = 0;
    public const int DANTES_TIMPVOIP = 0;
    public const int DANTES_GREENRIVER64 = 1;
    public const int DANTES_GREENRIVER128 = 1;
    public const int DANTES_GREENRIVER256 = 1;
    #endregion
    #region MIN/MAXID
    /// <summary>
    /// These are ID range bounds (0 and 15), not counts. They are still stored in the same
    /// dictionaries and read through GetDeviceObjectCount with MinDID and MaxDID.
    /// </summary>
    public const int MIN_ID_TIMP8X8 = 0;
    public const int MIN_ID_TIMP8X8AMP = 0;
    public const int MIN_ID_TIMP8X8PLUS = 0;
    public const int MIN_ID_TIMPVOIP = 0;
    public const int MIN_ID_GREENRIVER64 = 0;
    public const int MIN_ID_GREENRIVER128 = 0;
    public const int MIN_ID_GREENRIVER256 = 0;
    public const int MAX_ID_TIMP8X8 = 15;
    public const int MAX_ID_TIMP8X8AMP = 15;
    public const int MAX_ID_TIMP8X8PLUS = 15;
    public const int MAX_ID_TIMPVOIP = 15;
    public const int MAX_ID_GREENRIVER64 = 15;
    public const int MAX_ID_GREENRIVER128 = 15;
    public const int MAX_ID_GREENRIVER256 = 15;
    #endregion
    #region Submix Counts
    public const int SUBMIXES_TIMP8X8 = 8;
    public const int SUBMIXES_TIMP8X8AMP = 8;
    public const int SUBMIXES_TIMP8X8PLUS = 8;
    public const int SUBMIXES_TIMPVOIP = 8;
    public const int SUBMIXES_GREENRIVER64 = 0;
    public const int SUBMIXES_GREENRIVER128 = 0;
    public const int SUBMIXES_GREENRIVER256 = 0;
    #endregion
    #region Fader Counts
    public const int FADERS_TIMP8X8 = 12;
    public const int FADERS_TIMP8X8AMP = 12;
    public const int FADERS_TIMP8X8PLUS = 12;
    public const int FADERS_TIMPVOIP = 12;
    public const int FADERS_GREENRIVER64 = 0;
    public const int FADERS_GREENRIVER128 = 0;
    public const int FADERS_GREENRIVER256 = 0;
    #endregion
    #region Gating Group Counts
    public const int GATINGGROUPS_TIMP8X8 = 4;
    public const int GATINGGROUPS_TIMP8X8AMP = 4;
    public const int GATINGGROUPS_TIMP8X8PLUS = 4;
    public const int GATINGGROUPS_TIMPVOIP = 4;
    public const int GATINGGROUPS_GREENRIVER64 = 0;
    public const int GATINGGROUPS_GREENRIVER128 = 0;
    public const int GATINGGROUPS_GREENRIVER256 = 0;
    #endregion
    #region Virtual Reference Counts
    public const int VIRTUAL_REFS_TIMP8X8 = 12;
    public const int VIRTUAL_REFS_TIMP8X8AMP = 12;
    public const int VIRTUAL_REFS_TIMP8X8PLUS = 12;
    public const int VIRTUAL_REFS_TIMPVOIP = 12;
    public const int VIRTUAL_REFS_GREENRIVER64 = 0;
    public const int VIRTUAL_REFS_GREENRIVER128 = 0;
    public const int VIRTUAL_REFS_GREENRIVER256 = 0;
    #endregion
    #region MAX Beamformers
    public const int MAX_BEAMFORMERS_TIMP8X8 = 16;
    public const int MAX_BEAMFORMERS_TIMP8X8AMP = 16;
    public const int MAX_BEAMFORMERS_TIMP8X8PLUS = 16;
    public const int MAX_BEAMFORMERS_TIMPVOIP = 16;
    public const int MAX_BEAMFORMERS_GREENRIVER64 = 0;
    public const int MAX_BEAMFORMERS_GREENRIVER128 = 0;
    public const int MAX_BEAMFORMERS_GREENRIVER256 = 0;
    #endregion
    #region MAX Cobranets
    public const int MAX_COBRANETS_TIMP8X8 = 8;
    public const int MAX_COBRANETS_TIMP8X8AMP = 8;
    public const int MAX_COBRANETS_TIMP8X8PLUS = 8;
    public const int MAX_COBRANETS_TIMPVOIP = 8;
    public const int MAX_COBRANETS_GREENRIVER64 = 0;
    public const int MAX_COBRANETS_GREENRIVER128 = 0;
    public const int MAX_COBRANETS_GREENRIVER256 = 0;
    #endregion
    #region MAX Devices in Stack Counts
    /// <summary>
    /// TimpVOIP allows 12 devices in a stack, the other Timp products 8, and each GreenRiver
    /// product only itself.
    /// </summary>
    public const int MAX_DEVICES_IN_STACK_TIMP8X8 = 8;
    public const int MAX_DEVICES_IN_STACK_TIMP8X8AMP = 8;
    public const int MAX_DEVICES_IN_STACK_TIMP8X8PLUS = 8;
    public const int MAX_DEVICES_IN_STACK_TIMPVOIP = 12;
    public const int MAX_DEVICES_IN_STACK_GREENRIVER64 = 1;
    public const int MAX_DEVICES_IN_STACK_GREENRIVER128 = 1;
    public const int MAX_DEVICES_IN_STACK_GREENRIVER256 = 1;
    #endregion
    #region Dante Channel Counts
    public const int DANTE_CHANNELS_TIMP8X8 = 0;
    public const int DANTE_CHANNELS_TIMP8X8AMP = 0;
    public const int DANTE_CHANNELS_TIMP8X8PLUS = 0;
    public const int DANTE_CHANNELS_TIMPVOIP = 0;
    /// <summary>
    /// GetDanteChannelCount reads these. GetMaxDanteChannelCount returns twice each value, for
    /// example 64 gives 128, but it writes those results as literals, so changing a value here does
    /// not change the maximum.
    /// </summary>
    public const int DANTE_CHANNELS_GREENRIVER64 = 64;
    public const int DANTE_CHANNELS_GREENRIVER128 = 128;
    public const int DANTE_CHANNELS_GREENRIVER256 = 256;
    #endregion


    /// <summary>
    /// Static, so all instances and callers share one list. Together with GreenRiverDeviceTypes it
    /// covers every ProductID except Unknown.
    /// </summary>
    public static List<ProductID> TimpDeviceTypes = new List<ProductID>()
    {
      ProductID.Timp8x8,
      ProductID.Timp8x8Amp,
      ProductID.Timp8x8Plus,
      ProductID.TimpVOIP
    };

    public static List<ProductID> GreenRiverDeviceTypes = new List<ProductID>()
    {
      ProductID.GreenRiver64,
      ProductID.GreenRiver128,
      ProductID.GreenRiver256
    };



    /// <summary>
    /// Static and needs no dictionary. Unknown, or any integer cast to ProductID that is not a
    /// member, falls to the default and yields an empty string.
    /// </summary>
    public static string GetDeviceTypeName(ProductID devType)
    {
      switch (devType)
      {
        case ProductID.Timp8x8:
          return TIMP8x8_NAME;
        case ProductID.Timp8x8Amp:
          return TIMP8x8AMP_NAME;
        case ProductID.Timp8x8Plus:
          return TIMP8x8PLUS_NAME;
        case ProductID.TimpVOIP:
          return TIMPVOIP_NAME;
      case ProductID.GreenRiver64:
        return GREENRIVER64_NAME;
      case ProductID.GreenRiver128:
        return GREENRIVER128_NAME;
      case ProductID.GreenRiver256:
        return GREENRIVER256_NAME;

        default:
          return "";
      }
    }

    /// <summary>
    /// Counts only gain-only microphones, so every GreenRiver product returns 0.
    /// GetBasicMicrophoneCount gives the other kind, and GetAllMicrophoneTypesCount gives whichever
    /// is nonzero.
    /// </summary>
    public int GetMicrophoneCount(ProductID devType)
    {
      switch (devType)
      {
        case ProductID.Timp8x8:
          return MICROPHONES_TIMP8X8;
        case ProductID.Timp8x8Amp:
          return MICROPHONES_TIMP8X8AMP;
        case ProductID.Timp8x8Plus:
          return MICROPHONES_TIMP8X8PLUS;
        case ProductID.TimpVOIP:
          return MICROPHONES_TIMPVOIP;
        case ProductID.GreenRiver64:
          return MICROPHONES_GREENRIVER64;
        case ProductID.GreenRiver128:
          return MICROPHONES_GREENRIVER128;
        case ProductID.GreenRiver256:
          return MICROPHONES_GREENRIVER256;
        default:
          return 0;
      }
    }

    public int GetBasicMicrophoneCount(ProductID devType)
    {
      switch (devType)
      {
      case ProductID.Timp8x8:
        return BASIC_MICROPHONES_TIMP8X8;
      case ProductID.Timp8x8Amp:
        return BASIC_MICROPHONES_TIMP8X8AMP;
      case ProductID.Timp8x8Plus:
        return BASIC_MICROPHONES_TIMP8X8PLUS;
      case ProductID.TimpVOIP:
        return BASIC_MICROPHONES_TIMPVOIP;
      case ProductID.GreenRiver64:
        return BASIC_MICROPHONES_GREENRIVER64;
      case ProductID.GreenRiver128:
        return BASIC_MICROPHONES_GREENRIVER128;
      case ProductID.GreenRiver256:
        return BASIC_MICROPHONES_GREENRIVER256;
      default:
        return 0;
      }
    }

    /// <summary>
    /// Reads the constants directly, so it returns 0 for Timp products. For those products the
    /// dictionary has no LineOutputGR key, and GetDeviceObjectCount reaches 0 through its not-found
    /// path instead.
    /// </summary>
    public int GetOutputGRCount(ProductID devType)
    {
      switch (devType)
      {
      case ProductID.Timp8x8:
        return LINE_OUTPUTGRS_TIMP8X8;
      case ProductID.Timp8x8Amp:
        return LINE_OUTPUTGRS_TIMP8X8AMP;
      case ProductID.Timp8x8Plus:
        return LINE_OUTPUTGRS_TIMP8X8PLUS;
      case ProductID.TimpVOIP:
        return LINE_OUTPUTGRS_TIMPVOIP;
      case ProductID.GreenRiver64:
        return LINE_OUTPUTGRS_GREENRIVER64;
      case ProductID.GreenRiver128:
        return LINE_OUTPUTGRS_GREENRIVER128;
      case ProductID.GreenRiver256:
        return LINE_OUTPUTGRS_GREENRIVER256;
      default:
        return 0;
      }
    }

    /// <summary>
    /// Returns the nonzero microphone count for each product: 8 for every Timp product via
    /// MICROPHONES_, and 6 for every GreenRiver product via BASIC_MICROPHONES_. It returns 0 for
    /// anything else.
    /// </summary>
    public int GetAllMicrophoneTypesCount(ProductID devType)
    {
      switch (devType)
      {
        case ProductID.Timp8x8:
          return MICROPHONES_TIMP8X8;
        case ProductID.Timp8x8Amp:
          return MICROPHONES_TIMP8X8AMP;
        case ProductID.Timp8x8Plus:
          return MICROPHONES_TIMP8X8PLUS;
        case ProductID.TimpVOIP:
          return MICROPHONES_TIMPVOIP;
      case ProductID.GreenRiver64:
        return BASIC_MICROPHONES_GREENRIVER64;
      case ProductID.GreenRiver128:
        return BASIC_MICROPHONES_GREENRIVER128;
      case ProductID.GreenRiver256:
        return BASIC_MICROPHONES_GREENRIVER256;
        default:
          return 0;
      }
    }


    /// <summary>
    /// Both out parameters are assigned on every path, as C# requires. The method returns true only
    /// for the seven named products. For Unknown or an undefined value it returns false with None
    /// and 0, so a caller that ignores the flag still gets a usable count of zero.
    /// </summary>
    public bool GetMicrophoneTypeCount(ProductID devType,  out MicrophoneType micType, out int micCount)
    {
      bool retVal = true;

      switch (devType)
      {
        case ProductID.Timp8x8:
          micType = MicrophoneType.Microphone;
          micCount = MICROPHONES_TIMP8X8;
          break;
        case ProductID.Timp8x8Amp:
          micType = MicrophoneType.Microphone;
          micCount = MICROPHONES_TIMP8X8AMP;
          break;
        case ProductID.Timp8x8Plus:
          micType = MicrophoneType.Microphone;
          micCount = MICROPHONES_TIMP8X8PLUS;
          break;
        case ProductID.TimpVOIP:
          micType = MicrophoneType.Microphone;
          micCount = MICROPHONES_TIMPVOIP;
          break;
      case ProductID.GreenRiver64:
        micType = MicrophoneType.BasicMicrophone;
        micCount = BASIC_MICROPHONES_GREENRIVER64;
        break;
      case ProductID.GreenRiver128:
        micType = MicrophoneType.BasicMicrophone;
        micCount = BASIC_MICROPHONES_GREENRIVER128;
        break;
      case ProductID.GreenRiver256:
        micType = MicrophoneType.BasicMicrophone;
        micCount = BASIC_MICROPHONES_GREENRIVER256;
        break;
        default:
          retVal = false;
          micType = MicrophoneType.None;
          micCount = 0;
          break;
      }
      return retVal;
    }

    /// <summary>
    /// Returns 64, 128 or 256 for the GreenRiver products and 0 for Timp products and Unknown.
    /// </summary>
    public int GetDanteChannelCount(ProductID devType)
    {
      switch (devType)
      {
        case ProductID.Timp8x8:
          return DANTE_CHANNELS_TIMP8X8;
        case ProductID.Timp8x8Amp:
          return DANTE_CHANNELS_TIMP8X8AMP;
        case ProductID.Timp8x8Plus:
          return DANTE_CHANNELS_TIMP8X8PLUS;
        case ProductID.TimpVOIP:
          return DANTE_CHANNELS_TIMPVOIP;
      case ProductID.GreenRiver64:
        return DANTE_CHANNELS_GREENRIVER64;
      case ProductID.GreenRiver128:
        return DANTE_CHANNELS_GREENRIVER128;
      case ProductID.GreenRiver256:
        return DANTE_CHANNELS_GREENRIVER256;
        default:
          return 0;
      }
    }

    /// <summary>
    /// Returns uint, unlike the other count getters, so callers comparing it with their int results
    /// need a conversion.
    /// </summary>
    public uint GetMaxDanteChannelCount(ProductID devType)
    {
      switch (devType)
      {
      case ProductID.Timp8x8:
      case ProductID.Timp8x8Amp:
      case ProductID.Timp8x8Plus:
      case ProductID.TimpVOIP:
        return 0;
      case ProductID.GreenRiver64:
        return 128;
      case ProductID.GreenRiver128:
        return 256;
      case ProductID.GreenRiver256:
        return 512;
      default:
        return 0;
      }
    }

    #region DeviceObjectDictionary
    /// <summary>
    /// Stays null until the first call to GetDeviceObjectCount or GetConnectorNames. Both methods
    /// check it and call InitDictionaries, so a new public reader of this field must do the same
    /// check first.
    /// </summary>
    private Dictionary<ProductID, Dictionary<DeviceObject, int>> _deviceObjectDictionaries = null;

    /// <summary>
    /// Does a two-level lookup, first by product and then by object. For example, (Timp8x8Plus,
    /// Telco) gives 1, and (Timp8x8, LineOutputGR) gives 0 because that key was never added.
    /// </summary>
    public int GetDeviceObjectCount(ProductID devType, DeviceObject devObject)
    {
      if (_deviceObjectDictionaries == null)
      {
        InitDictionaries();
      }

      Dictionary<DeviceObject, int> devObjDictionary;
      // The return value is ignored. When the product is missing, as with Unknown, TryGetValue
      // sets devObjDictionary to null, and the null check below handles that.
      _deviceObjectDictionaries.TryGetValue(devType, out devObjDictionary);
      if (devObjDictionary != null)
      {
        int count;
        if (devObjDictionary.TryGetValue(devObject, out count))
        {
          return count;
        }
      }
      // The method returns 0 both for a stored zero, such as Dante on Timp8x8, and for a missing
      // product or object, so callers cannot tell the two apart.
      return 0;
    }

    /// <summary>
    /// Always returns a new list, never null. The list is empty when the count is 0, when the
    /// product is unknown, or when the connector type is not handled below.
    /// </summary>
    public List<String> GetConnectorNames(ProductID devType, ConnectorType connType)
    {
      if (_deviceObjectDictionaries == null)
      {
        InitDictionaries();
      }
      
      List<String> connNames = new List<string>();

      int numConnectors = 0;
      string connectorBase = "";

      // Microphones skip the dictionary because the dictionaries hold no microphone entries. The
      // count comes from GetMicrophoneTypeCount, which picks the gain-only or basic count by
      // product.
      if (connType == ConnectorType.Microphone)
      {
        MicrophoneType micType  = MicrophoneType.None;
        // Only the count is used. The reported type and the success flag are not read, so basic
        // and gain-only microphones both get the Mic base, and an unknown product gets a count of
        // 0 and an empty list.
        GetMicrophoneTypeCount(devType, out micType, out numConnectors);
        connectorBase = CONNECTOR_BASE_NAME_MIC;
      }
      else
      {
        // Connector types not listed here leave numConnectors at 0 and connectorBase at "", which
        // produces an empty list.
        switch (connType)
        {
          case ConnectorType.Dante:
            numConnectors = GetDeviceObjectCount(devType, DeviceObject.Dante);
            connectorBase = CONNECTOR_BASE_NAME_DANTE;
            break;
          case ConnectorType.LineOutput:
          numConnectors = GetDeviceObjectCount(devType, DeviceObject.LineOutput);
            connectorBase = CONNECTOR_BASE_NAME_LINEOUTPUT;
            break;
          case ConnectorType.LineInput:
            numConnectors = GetDeviceObjectCount(devType, DeviceObject.LineInput);
            connectorBase = CONNECTOR_BASE_NAME_LINEINPUT;
            break;
        case ConnectorType.LineOutputGR:
          numConnectors = GetDeviceObjectCount(devType, DeviceObject.LineOutputGR);
          // LineOutputGR uses the LineOutput base, so GreenRiver64 gives LineOutput_1 to
          // LineOutput_6, the same spelling Timp line outputs use.
          connectorBase = CONNECTOR_BASE_NAME_LINEOUTPUT;
          break;
        }
      }

      if ( numConnectors > 0 )
      {
        for ( int i = 0; i < numConnectors; i++ )
        {
          // The index is shifted by one so names start at 1. For Timp8x8 and LineInput the count
          // is 8, giving LineInput_1 to LineInput_8.
          connNames.Add(connectorBase + "_" + (i + 1).ToString());
        }
      }

      return connNames;
    }

    /// <summary>
    /// Private, and it covers only the GreenRiver products. Every Timp product, Unknown and
    /// undefined values map to None.
    /// </summary>
    private LocationIDDeviceType GetLocationIDDeviceType(ProductID devType)
    {
      switch (devType)
      {
        case ProductID.GreenRiver64:
        case ProductID.GreenRiver128:
        case ProductID.GreenRiver256:
          return LocationIDDeviceType.GreenRiver;
        default:
          return LocationIDDeviceType.None;
      }
    }

    /// <summary>
    /// The first statement replaces any existing outer dictionary, so calling this again rebuilds
    /// every table. Dictionary.Add throws on a duplicate key, so each DeviceObject may appear only
    /// once per product, and each product only once in the outer dictionary.
    /// </summary>
    private void InitDictionaries()
    {
      _deviceObjectDictionaries = new Dictionary<ProductID, Dictionary<DeviceObject, int>>();
      //Add Timp 8x8 Dictionary
      Dictionary<DeviceObject, int> timp8x8Dict = new Dictionary<DeviceObject, int>();
      // The four Timp tables hold the same fourteen keys. None of them has LineOutputGR, so
      // lookups of that key for Timp products return the not-found 0.
      timp8x8Dict.Add(DeviceObject.LineInput, LINE_INPUTS_TIMP8X8);
      timp8x8Dict.Add(DeviceObject.LineOutput, LINE_OUTPUTS_TIMP8X8);
      timp8x8Dict.Add(DeviceObject.PLink, PLINK_CONNECTORS_TIMP8X8);
      timp8x8Dict.Add(DeviceObject.Telco, TELCOS_TIMP8X8);
      timp8x8Dict.Add(DeviceObject.Dante, DANTES_TIMP8X8);
      timp8x8Dict.Add(DeviceObject.MinDID, MIN_ID_TIMP8X8);
      timp8x8Dict.Add(DeviceObject.MaxDID, MAX_ID_TIMP8X8);
      timp8x8Dict.Add(DeviceObject.Submix, SUBMIXES_TIMP8X8);
      timp8x8Dict.Add(DeviceObject.Fader, FADERS_TIMP8X8);
      timp8x8Dict.Add(DeviceObject.GatingGroup, GATINGGROUPS_TIMP8X8);
      timp8x8Dict.Add(DeviceObject.VirtualRef, VIRTUAL_REFS_TIMP8X8);
      timp8x8Dict.Add(DeviceObject.MaxBeamformers, MAX_BEAMFORMERS_TIMP8X8);
      timp8x8Dict.Add(DeviceObject.MaxCobranets, MAX_COBRANETS_TIMP8X8);
      timp8x8Dict.Add(DeviceObject.MaxDevicesInStack, MAX_DEVICES_IN_STACK_TIMP8X8);
      _deviceObjectDictionaries.Add(ProductID.Timp8x8, timp8x8Dict);


      //Add Timp 8x8 Amp Dictionary
      Dictionary<DeviceObject, int> timp8x8AmpDict = new Dictionary<DeviceObject, int>();
      timp8x8AmpDict.Add(DeviceObject.LineInput, LINE_INPUTS_TIMP8X8AMP);
      timp8x8AmpDict.Add(DeviceObject.LineOutput, LINE_OUTPUTS_TIMP8X8AMP);
      timp8x8AmpDict.Add(DeviceObject.PLink, PLINK_CONNECTORS_TIMP8X8AMP);
      timp8x8AmpDict.Add(DeviceObject.Telco, TELCOS_TIMP8X8AMP);
      timp8x8AmpDict.Add(DeviceObject.Dante, DANTES_TIMP8X8AMP);
      timp8x8AmpDict.Add(DeviceObject.MinDID, MIN_ID_TIMP8X8AMP);
      timp8x8AmpDict.Add(DeviceObject.MaxDID, MAX_ID_TIMP8X8AMP);
      timp8x8AmpDict.Add(DeviceObject.Submix, SUBMIXES_TIMP8X8AMP);
      timp8x8AmpDict.Add(DeviceObject.Fader, FADERS_TIMP8X8AMP);
      timp8x8AmpDict.Add(DeviceObject.GatingGroup, GATINGGROUPS_TIMP8X8AMP);
      timp8x8AmpDict.Add(DeviceObject.VirtualRef, VIRTUAL_REFS_TIMP8X8AMP);
      timp8x8AmpDict.Add(DeviceObject.MaxBeamformers, MAX_BEAMFORMERS_TIMP8X8AMP);
      timp8x8AmpDict.Add(DeviceObject.MaxCobranets, MAX_COBRANETS_TIMP8X8AMP);
      timp8x8AmpDict.Add(DeviceObject.MaxDevicesInStack, MAX_DEVICES_IN_STACK_TIMP8X8AMP);
      _deviceObjectDictionaries.Add(ProductID.Timp8x8Amp, timp8x8AmpDict);

      //Add Timp 8x8 Plus Dictionary
      Dictionary<DeviceObject, int> timp8x8PlusDict = new Dictionary<DeviceObject, int>();
      timp8x8PlusDict.Add(DeviceObject.LineInput, LINE_INPUTS_TIMP8X8PLUS);
      timp8x8PlusDict.Add(DeviceObject.LineOutput, LINE_OUTPUTS_TIMP8X8PLUS);
      timp8x8PlusDict.Add(DeviceObject.PLink, PLINK_CONNECTORS_TIMP8X8PLUS);
      timp8x8PlusDict.Add(DeviceObject.Telco, TELCOS_TIMP8X8PLUS);
      timp8x8PlusDict.Add(DeviceObject.Dante, DANTES_TIMP8X8PLUS);
      timp8x8PlusDict.Add(DeviceObject.MinDID, MIN_ID_TIMP8X8PLUS);
      timp8x8PlusDict.Add(DeviceObject.MaxDID, MAX_ID_TIMP8X8PLUS);
      timp8x8PlusDict.Add(DeviceObject.Submix, SUBMIXES_TIMP8X8PLUS);
      timp8x8PlusDict.Add(DeviceObject.Fader, FADERS_TIMP8X8PLUS);
      timp8x8PlusDict.Add(DeviceObject.GatingGroup, GATINGGROUPS_TIMP8X8PLUS);
      timp8x8PlusDict.Add(DeviceObject.VirtualRef, VIRTUAL_REFS_TIMP8X8PLUS);
      timp8x8PlusDict.Add(DeviceObject.MaxBeamformers, MAX_BEAMFORMERS_TIMP8X8PLUS);
      timp8x8PlusDict.Add(DeviceObject.MaxCobranets, MAX_COBRANETS_TIMP8X8PLUS);
      timp8x8PlusDict.Add(DeviceObject.MaxDevicesInStack, MAX_DEVICES_IN_STACK_TIMP8X8PLUS);
      _deviceObjectDictionaries.Add(ProductID.Timp8x8Plus, timp8x8PlusDict);

      //Add Timp VOIP Dictionary
      Dictionary<DeviceObject, int> timpVOIPDict = new Dictionary<DeviceObject, int>();
      timpVOIPDict.Add(DeviceObject.LineInput, LINE_INPUTS_TIMPVOIP);
      timpVOIPDict.Add(DeviceObject.LineOutput, LINE_OUTPUTS_TIMPVOIP);
      timpVOIPDict.Add(DeviceObject.PLink, PLINK_CONNECTORS_TIMPVOIP);
      timpVOIPDict.Add(DeviceObject.Telco, TELCOS_TIMPVOIP);
      timpVOIPDict.Add(DeviceObject.Dante, DANTES_TIMPVOIP);
      timpVOIPDict.Add(DeviceObject.MinDID, MIN_ID_TIMPVOIP);
      timpVOIPDict.Add(DeviceObject.MaxDID, MAX_ID_TIMPVOIP);
      timpVOIPDict.Add(DeviceObject.Submix, SUBMIXES_TIMPVOIP);
      timpVOIPDict.Add(DeviceObject.Fader, FADERS_TIMPVOIP);
      timpVOIPDict.Add(DeviceObject.GatingGroup, GATINGGROUPS_TIMPVOIP);
      timpVOIPDict.Add(DeviceObject.VirtualRef, VIRTUAL_REFS_TIMPVOIP);
      timpVOIPDict.Add(DeviceObject.MaxBeamformers, MAX_BEAMFORMERS_TIMPVOIP);
      timpVOIPDict.Add(DeviceObject.MaxCobranets, MAX_COBRANETS_TIMPVOIP);
      timpVOIPDict.Add(DeviceObject.MaxDevicesInStack, MAX_DEVICES_IN_STACK_TIMPVOIP);
      _deviceObjectDictionaries.Add(ProductID.TimpVOIP, timpVOIPDict);


      //Add Green River 64 Dictionary
      Dictionary<DeviceObject, int> greenRiver64Dict = new Dictionary<DeviceObject, int>();
      greenRiver64Dict.Add(DeviceObject.LineInput, LINE_INPUTS_GREENRIVER64);
      greenRiver64Dict.Add(DeviceObject.LineOutput, LINE_OUTPUTS_GREENRIVER64);
      // Only the GreenRiver tables carry this key, which gives each of them fifteen entries. This
      // is where GetConnectorNames gets its six LineOutputGR names.
      greenRiver64Dict.Add(DeviceObject.LineOutputGR, LINE_OUTPUTGRS_GREENRIVER64);
      greenRiver64Dict.Add(DeviceObject.PLink, PLINK_CONNECTORS_GREENRIVER64);
      greenRiver64Dict.Add(DeviceObject.Telco, TELCOS_GREENRIVER64);
      greenRiver64Dict.Add(DeviceObject.Dante, DANTES_GREENRIVER64);
      greenRiver64Dict.Add(DeviceObject.MinDID, MIN_ID_GREENRIVER64);
      greenRiver64Dict.Add(DeviceObject.MaxDID, MAX_ID_GREENRIVER64);
      greenRiver64Dict.Add(DeviceObject.Submix, SUBMIXES_GREENRIVER64);
      greenRiver64Dict.Add(DeviceObject.Fader, FADERS_GREENRIVER64);
      greenRiver64Dict.Add(DeviceObject.GatingGroup, GATINGGROUPS_GREENRIVER64);
      greenRiver64Dict.Add(DeviceObject.VirtualRef, VIRTUAL_REFS_GREENRIVER64);
      greenRiver64Dict.Add(DeviceObject.MaxBeamformers, MAX_BEAMFORMERS_GREENRIVER64);
      greenRiver64Dict.Add(DeviceObject.MaxCobranets, MAX_COBRANETS_GREENRIVER64);
      greenRiver64Dict.Add(DeviceObject.MaxDevicesInStack, MAX_DEVICES_IN_STACK_GREENRIVER64);
      _deviceObjectDictionaries.Add(ProductID.GreenRiver64, greenRiver64Dict);

      //Add Green River 128 Dictionary
      Dictionary<DeviceObject, int> greenRiver128Dict = new Dictionary<DeviceObject, int>();
      greenRiver128Dict.Add(DeviceObject.LineInput, LINE_INPUTS_GREENRIVER128);
      greenRiver128Dict.Add(DeviceObject.LineOutput, LINE_OUTPUTS_GREENRIVER128);
      greenRiver128Dict.Add(DeviceObject.LineOutputGR, LINE_OUTPUTGRS_GREENRIVER128);
      greenRiver128Dict.Add(DeviceObject.PLink, PLINK_CONNECTORS_GREENRIVER128);
      greenRiver128Dict.Add(DeviceObject.Telco, TELCOS_GREENRIVER128);
      greenRiver128Dict.Add(DeviceObject.Dante, DANTES_GREENRIVER128);
      greenRiver128Dict.Add(DeviceObject.MinDID, MIN_ID_GREENRIVER128);
      greenRiver128Dict.Add(DeviceObject.MaxDID, MAX_ID_GREENRIVER128);
      greenRiver128Dict.Add(DeviceObject.Submix, SUBMIXES_GREENRIVER128);
      greenRiver128Dict.Add(DeviceObject.Fader, FADERS_GREENRIVER128);
      greenRiver128Dict.Add(DeviceObject.GatingGroup, GATINGGROUPS_GREENRIVER128);
      greenRiver128Dict.Add(DeviceObject.VirtualRef, VIRTUAL_REFS_GREENRIVER128);
      greenRiver128Dict.Add(DeviceObject.MaxBeamformers, MAX_BEAMFORMERS_GREENRIVER128);
      greenRiver128Dict.Add(DeviceObject.MaxCobranets, MAX_COBRANETS_GREENRIVER128);
      greenRiver128Dict.Add(DeviceObject.MaxDevicesInStack, MAX_DEVICES_IN_STACK_GREENRIVER128);
      _deviceObjectDictionaries.Add(ProductID.GreenRiver128, greenRiver128Dict);

      //Add Green River 256 Dictionary
      Dictionary<DeviceObject, int> greenRiver256Dict = new Dictionary<DeviceObject, int>();
      greenRiver256Dict.Add(DeviceObject.LineInput, LINE_INPUTS_GREENRIVER256);
      greenRiver256Dict.Add(DeviceObject.LineOutput, LINE_OUTPUTS_GREENRIVER256);
      greenRiver256Dict.Add(DeviceObject.LineOutputGR, LINE_OUTPUTGRS_GREENRIVER256);
      greenRiver256Dict.Add(DeviceObject.PLink, PLINK_CONNECTORS_GREENRIVER256);
      greenRiver256Dict.Add(DeviceObject.Telco, TELCOS_GREENRIVER256);
      greenRiver256Dict.Add(DeviceObject.Dante, DANTES_GREENRIVER256);
      greenRiver256Dict.Add(DeviceObject.MinDID, MIN_ID_GREENRIVER256);
      greenRiver256Dict.Add(DeviceObject.MaxDID, MAX_ID_GREENRIVER256);
      greenRiver256Dict.Add(DeviceObject.Submix, SUBMIXES_GREENRIVER256);
      greenRiver256Dict.Add(DeviceObject.Fader, FADERS_GREENRIVER256);
      greenRiver256Dict.Add(DeviceObject.GatingGroup, GATINGGROUPS_GREENRIVER256);
      greenRiver256Dict.Add(DeviceObject.VirtualRef, VIRTUAL_REFS_GREENRIVER256);
      greenRiver256Dict.Add(DeviceObject.MaxBeamformers, MAX_BEAMFORMERS_GREENRIVER256);
      greenRiver256Dict.Add(DeviceObject.MaxCobranets, MAX_COBRANETS_GREENRIVER256);
      greenRiver256Dict.Add(DeviceObject.MaxDevicesInStack, MAX_DEVICES_IN_STACK_GREENRIVER256);
      // ProductID.Unknown is never added, so lookups for it fail at the outer dictionary and
      // return 0.
      _deviceObjectDictionaries.Add(ProductID.GreenRiver256, greenRiver256Dict);
    }
    #endregion
  }
}
