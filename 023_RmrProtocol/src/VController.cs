/*
 * Contracts for meters and for noise cancellation, noise gate, signal generator and sound mask
 * blocks. All use the payload-based method set and carry a LocationID. Every one except IMeter
 * also has a uint ID and a byte Enable.
 */
namespace RmrProtocol
{
	public interface IMeter
	{
		float Gain { get; set; }
		byte MeterGranularity { get; set; }
		byte MeterType { get; set; }
		CLocationID LocationID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CMeter meter);
	} //Interface: IMeter

	public interface INoiseCancellation
	{
		byte NoiseCancellationLevel { get; set; }
		uint ID { get; set; }
		/// <summary>
		/// Enable is a byte, not a bool, so the type accepts 0 to 255. The interface does not say
		/// which values mean on.
		/// </summary>
		byte Enable { get; set; }
		CLocationID LocationID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CNoiseCancellation noisecancellation);
	} //Interface: INoiseCancellation

	public interface INoiseGate
	{
		byte NoiseGateMode { get; set; }
		byte NoiseGateTimer { get; set; }
		byte NoiseGateFilter { get; set; }
		uint ID { get; set; }
		byte Enable { get; set; }
		float Threshold { get; set; }
		CLocationID LocationID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CNoiseGate noisegate);
	} //Interface: INoiseGate

	public interface ISignalGenerator
	{
		/// <summary>
		/// Frequency is a float, while SweepStartFrequency, SweepEndFrequency and
		/// SweepIncrementFrequency are ushort. Moving a value from the float to one of them needs
		/// an explicit cast in C#, which drops any fractional part.
		/// </summary>
		float Frequency { get; set; }
		byte SignalGeneratorType { get; set; }
		float Amplitude { get; set; }
		ushort SweepRate { get; set; }
		byte SweepRepeat { get; set; }
		uint ID { get; set; }
		byte Enable { get; set; }
		ushort SweepEndFrequency { get; set; }
		ushort SweepIncrementFrequency { get; set; }
		ushort SweepStartFrequency { get; set; }
		CLocationID LocationID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CSignalGenerator signalgenerator);
	} //Interface: ISignalGenerator

	public interface ISoundMask
	{
		byte SoundMaskMode { get; set; }
		/// <summary>
		/// SoundMaskTimer is a ushort, unlike the byte NoiseGateTimer, so the two timers cover
		/// different ranges: 0 to 65535 against 0 to 255.
		/// </summary>
		ushort SoundMaskTimer { get; set; }
		uint ID { get; set; }
		byte Enable { get; set; }
		float Level { get; set; }
		CLocationID LocationID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CSoundMask soundmask);
	} //Interface: ISoundMask
} //NameSpace: RmrProtocol
