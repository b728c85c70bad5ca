/*
 * Two configuration contracts exchange data as a C1Packet.SPayload rather than a whole packet.
 * GetPayloadData returns the payload through an out parameter and reports success as a bool.
 * SetPayloadData takes an optional isCopy flag.
 */
namespace RmrProtocol
{
	public interface IPreset : IConfig
	{

		CIDList[] DeviceResourceIDs { get; set; }
		CIDList[] GatingGroupIDs { get; set; }
		CIDList[] GPIOIDs { get; set; }
		CIDList[] LogicalComponentIDs { get; set; }
		CIDList[] TimerIDs { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out C1Packet.SPayload payload);
		/// <summary>
		/// The default of an optional parameter is taken from the static type at the call site. A
		/// call through IPreset therefore passes false for isCopy even if the class declares a
		/// different default.
		/// </summary>
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CPreset preset);
	} //Interface: IPreset

	public interface ISubroom
	{
		string Name { get; set; }
		uint ID { get; set; }
		float Top { get; set; }
		float Right { get; set; }
		float Bottom { get; set; }
		float Left { get; set; }
		uint NextAudioConfigID { get; set; }
		uint NextPresetID { get; set; }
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
