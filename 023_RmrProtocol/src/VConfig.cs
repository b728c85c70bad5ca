// These interfaces repeat names of the I*.cs files in another design that nothing implements
// or calls; the I*.cs copies are the ones RmrProtocol uses, so these stay apart.
namespace RmrProtocol.Repeats
{
	/// <summary>
	/// Contract for a configuration that names its parts by ID list, one array for each kind of
	/// component.
	/// </summary>
	public interface IConfig
	{
		/// <summary>
		/// Each array holds ID lists; the objects they name are kept elsewhere.
		/// </summary>
		CIDList[] AudioConfigurationIDs { get; set; }
		CIDList[] FilterSetIDs { get; set; }
		CIDList[] GainIDs { get; set; }
		CIDList[] InputIDs { get; set; }
		CIDList[] MeterIDs { get; set; }
		CIDList[] MicrophoneIDs { get; set; }
		CIDList[] OutputIDs { get; set; }
		CIDList[] OutputGRIDs { get; set; }
		CIDList[] PowerAmpIDs { get; set; }
		CIDList[] PowerAmpCommonIDs { get; set; }
		CIDList[] TelcoReceiveIDs { get; set; }
		CIDList[] TelcoTransmitIDs { get; set; }
		CIDList[] UsbReceiveIDs { get; set; }
		CIDList[] UsbTransmitIDs { get; set; }
		CIDList[] SignalGeneratorIDs { get; set; }
		/// <summary>
		/// Identifies this configuration among its siblings.
		/// </summary>
		uint ID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		/// <summary>
		/// Returns false when the payload could not be built; the out value should not be used
		/// then.
		/// </summary>
		bool GetPayloadData(out C1Packet.SPayload payload);
		/// <summary>
		/// The isCopy flag defaults to false, so callers that leave it out get a plain read.
		/// </summary>
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		/// <summary>
		/// Takes a CPreset even on the base contract, so values are always copied from a preset.
		/// </summary>
		void SetValues(CPreset preset);
	} //Interface: IConfig

	/// <summary>
	/// Contract for a saved audio configuration: file data, checksums and the physical parts it
	/// uses.
	/// </summary>
	public interface IAudioConfiguration
	{
		string SaveFileName { get; set; }
		byte DeviceType { get; set; }
		/// <summary>
		/// Creation time is held as a uint rather than a DateTime.
		/// </summary>
		uint FileCreationTime { get; set; }
		/// <summary>
		/// Two separate checksums are kept, one for the configuration and one for the parameters.
		/// </summary>
		uint AudioConfigurationCRC { get; set; }
		uint ParameterCRC { get; set; }
		string AudioConfigurationDescription { get; set; }
		byte PowerAmpType { get; set; }
		byte MaxOut { get; set; }
		byte Status { get; set; }
		uint ID { get; set; }
		CPhysicalComponent[] PhysicalComponents { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CAudioConfiguration audioconfiguration);
	} //Interface: IAudioConfiguration

} //NameSpace: RmrProtocol.Repeats

namespace RmrProtocol
{
	/// <summary>
	/// A preset extends the configuration with ID lists for resources, gating groups, GPIO, logical
	/// components and timers.
	/// </summary>
	public interface IPreset : IConfig
	{

		CIDList[] DeviceResourceIDs { get; set; }
		CIDList[] GatingGroupIDs { get; set; }
		CIDList[] GPIOIDs { get; set; }
		CIDList[] LogicalComponentIDs { get; set; }
		CIDList[] TimerIDs { get; set; }

		/// <summary>
		/// These members restate the ones in IConfig, so one implementation serves both contracts.
		/// </summary>
		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CPreset preset);
	} //Interface: IPreset

	/// <summary>
	/// Contract for a subroom: a named rectangle within a room that owns its audio configurations
	/// and presets.
	/// </summary>
	public interface ISubroom
	{
		string Name { get; set; }
		uint ID { get; set; }
		/// <summary>
		/// The bounds are floats given as top, right, bottom and left edges.
		/// </summary>
		float Top { get; set; }
		float Right { get; set; }
		float Bottom { get; set; }
		float Left { get; set; }
		/// <summary>
		/// Next ID counters are used to hand out IDs to new configurations and presets in this
		/// subroom.
		/// </summary>
		uint NextAudioConfigID { get; set; }
		uint NextPresetID { get; set; }
		/// <summary>
		/// Marks the base subroom, as distinct from subrooms added later.
		/// </summary>
		bool IsBaseSubroom { get; set; }
		CLocationID LocationID { get; set; }
		CAudioConfiguration[] AudioConfigurations { get; set; }
		CPreset[] Presets { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CSubroom subroom);
	} //Interface: ISubroom
} //NameSpace: RmrProtocol
