// The interface blocks of VConfig.cs, VConfigComponent.cs and VLayout.cs that repeat names of the
// I*.cs files in another design, which nothing implements or calls: left out of the build (see
// RmrProtocol.csproj and the README); the I*.cs copies are the ones RmrProtocol uses.
using System;

// From VConfig.cs
namespace RmrProtocol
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

} //NameSpace: RmrProtocol

// From VConfigComponent.cs
namespace RmrProtocol
{
	/// <summary>
	/// Contract for an input channel; it adds input gain to the shared channel members.
	/// </summary>
	public interface IInput : IChannel
	{
		float InputGain { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		/// <summary>
		/// Copies from a CInput, so derived inputs also offer their own typed SetValues.
		/// </summary>
		void SetValues(CInput input);
	} //Interface: IInput

	/// <summary>
	/// Holds only the microphone model, so simple microphone types can share it without the full
	/// input contract.
	/// </summary>
	public interface IBasicMicrophone
	{
		byte MicrophoneModel { get; set; }
	} //Interface: IBasicMicrophone

} //NameSpace: RmrProtocol

// From VLayout.cs
namespace RmrProtocol
{
	/// <summary>
	/// Contract for a named command holding a raw packet along with a sub-command byte and a string
	/// parameter.
	/// </summary>
	public interface ICommand
	{
		/// <summary>
		/// The packet is stored whole, so the command can be sent again as it is.
		/// </summary>
		C1Packet.SPacket Cmd { get; set; }
		string Name { get; set; }
		string Parameter { get; set; }
		byte SubCmd { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CCommand command);
	} //Interface: ICommand

	/// <summary>
	/// Contract for a named group of components, referred to by ID lists.
	/// </summary>
	public interface IComponentGroup
	{
		CIDList[] ComponentIDs { get; set; }
		uint ID { get; set; }
		string Name { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CComponentGroup componentgroup);
	} //Interface: IComponentGroup

	/// <summary>
	/// Contract for a gating group: how many microphones may open, the mode masks, and the standby
	/// master.
	/// </summary>
	public interface IGatingGroup
	{
		/// <summary>
		/// The microphone maximum is a float, even though it counts microphones.
		/// </summary>
		float MicMaximum { get; set; }
		uint ID { get; set; }
		uint Status { get; set; }
		string Name { get; set; }
		/// <summary>
		/// Both modes are bit masks held in one byte each.
		/// </summary>
		byte AudioMinimumModeMask { get; set; }
		byte StandbyModeMask { get; set; }
		bool StandbyMaster { get; set; }
		string Description { get; set; }
		/// <summary>
		/// Unlike the configurations, this holds a single ID list rather than an array.
		/// </summary>
		CIDList ComponentIDs { get; set; }
		CIDList TimerIDs { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CGatingGroup gatinggroup);
	} //Interface: IGatingGroup

	/// <summary>
	/// Contract for a logical component: a control tied to a physical component, with a menu
	/// position and a rectangle.
	/// </summary>
	public interface ILogicalComponent
	{
		uint PhysicalComponentID { get; set; }
		byte ControlEnable { get; set; }
		ushort MenuColumn { get; set; }
		ushort MenuRow { get; set; }
		/// <summary>
		/// These bounds are signed shorts, unlike the float bounds of a subroom.
		/// </summary>
		short Top { get; set; }
		short Right { get; set; }
		short Bottom { get; set; }
		short Left { get; set; }
		string Name { get; set; }
		uint ID { get; set; }
		CLocationID LocationID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CLogicalComponent logicalcomponent);
	} //Interface: ILogicalComponent

	/// <summary>
	/// Contract for a macro. The state arrays are expected to line up with the matching ID lists,
	/// one byte for each item.
	/// </summary>
	public interface IMacro
	{
		uint ID { get; set; }
		CIDList[] DeviceResourceIDs { get; set; }
		CIDList[] GatingGroupIDs { get; set; }
		CIDList[] GPIOIDs { get; set; }
		/// <summary>
		/// Each byte is the state of the logical component at the same index in
		/// LogicalComponentIDs.
		/// </summary>
		byte[] LogicalComponentStates { get; set; }
		/// <summary>
		/// Each byte is the state of the timer at the same index in TimerIDs.
		/// </summary>
		byte[] TimerStates { get; set; }
		CIDList[] ControllerIDs { get; set; }
		CIDList[] LogicalComponentIDs { get; set; }
		CIDList[] TimerIDs { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CMacro macro);
	} //Interface: IMacro

} //NameSpace: RmrProtocol
