/*
 * Audio channel contracts for microphones, line and amplifier outputs, submixes and telephone
 * receive and transmit; all but IPowerAmpCommon extend IChannel. Each repeats the payload-based
 * method set with its own concrete type in SetValues. As a result, a class implementing IPowerAmp
 * must supply both SetValues(CPowerAmp) and IOutput's SetValues(COutput).
 */
namespace RmrProtocol
{
	public interface IMicrophone : IBasicMicrophone, IInput, IChannel
	{
		float OffAttenuation { get; set; }
		byte DecayRate { get; set; }
		byte MixerSelection { get; set; }
		float AmbientLevel { get; set; }
		byte ReferenceSelectionChannel { get; set; }
		byte ReferenceSelectionObject { get; set; }
		byte NonLinearProcessing { get; set; }
		/// <summary>
		/// These switches are bytes, not bools, so the type allows any value from 0 to 255. The
		/// interface does not restrict them to two states.
		/// </summary>
		byte AdaptiveAmbientEnable { get; set; }
		byte ChairmanOverrideEnable { get; set; }
		byte EchoCancelEnable { get; set; }
		byte PowerAmpAdaptiveModeEnable { get; set; }
		byte PushToTalkEnable { get; set; }
		float PushToTalkThreshold { get; set; }
		CGate Gate { get; set; }
		CNoiseCancellation NoiseCancellation { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CMicrophone microphone);
	} //Interface: IMicrophone

	public interface IOutput : IChannel
	{
		byte NumberOpenMicsEnable { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(COutput output);
	} //Interface: IOutput

	public interface IOutputGR : IChannel
	{
		byte MicLineSwitch { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(COutputGR outputgr);
	} //Interface: IOutputGR

	/// <summary>
	/// IChannel is listed again although IOutput already extends it; the repeat changes nothing in
	/// C#.
	/// </summary>
	public interface IPowerAmp : IOutput, IChannel
	{
		byte Polarity { get; set; }
		byte Impedance { get; set; }
		byte SoftClipEnable { get; set; }
		CCompressor Compressor { get; set; }
		CAdaptiveVolume AdaptiveVolume { get; set; }
		CFeedbackElimination FeedbackElimination { get; set; }
		CNoiseGate NoiseGate { get; set; }
		CSoundMask SoundMask { get; set; }
		CDelay Delay { get; set; }
		CGraphicEqualizer GEQ { get; set; }
		CLimiter Limiter { get; set; }

		/// <summary>
		/// These members repeat IOutput's signatures and hide them. One public method in the class
		/// serves both interfaces. An explicit implementation, however, must be written separately
		/// for IOutput and IPowerAmp, and calls through each reference reach their own version.
		/// </summary>
		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		/// <summary>
		/// This overload sits beside IOutput's SetValues(COutput), so an implementing class must
		/// provide both.
		/// </summary>
		void SetValues(CPowerAmp poweramp);
	} //Interface: IPowerAmp

	/// <summary>
	/// IPowerAmpCommon extends no interface and inherits nothing, so its ID and LocationID are
	/// declared here directly.
	/// </summary>
	public interface IPowerAmpCommon
	{
		byte AdaptiveVolumeReferenceChannel { get; set; }
		byte AdaptiveVolumeReferenceObject { get; set; }
		uint ID { get; set; }
		byte EnergySaverEnable { get; set; }
		CLocationID LocationID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CPowerAmpCommon powerampcommon);
	} //Interface: IPowerAmpCommon

	public interface ISubmix : IChannel
	{
		CFilter[] Filter { get; set; }
		CCompressor CompressorObject { get; set; }
		CDelay DelayObject { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CSubmix submix);
	} //Interface: ISubmix

	public interface ITelcoReceive : IInput, IChannel
	{
		byte TelcoAdaptMode { get; set; }
		byte AutoAnswerRings { get; set; }
		byte RingerSelection { get; set; }
		byte AutoDisconnect { get; set; }
		/// <summary>
		/// HookFlashDuration, RingOnTime and RingOffTime are ushort, which caps them at 65535. The
		/// interface does not fix their unit.
		/// </summary>
		ushort HookFlashDuration { get; set; }
		byte RingCadence { get; set; }
		ushort RingOnTime { get; set; }
		ushort RingOffTime { get; set; }
		byte AudibleConnectEnable { get; set; }
		byte AutoAnswerEnable { get; set; }
		byte ClearEffectEnable { get; set; }
		byte EchoCancellationEnable { get; set; }
		byte ReceiveBoostEnable { get; set; }
		byte ReceiveReductionEnable { get; set; }
		byte RingerEnable { get; set; }
		byte TelcoLevelControlEnable { get; set; }
		float AudibleConnectLevel { get; set; }
		float DialToneLevel { get; set; }
		float DTMFLevel { get; set; }
		float ReceiveBoostLevel { get; set; }
		float RingerLevel { get; set; }
		/// <summary>
		/// LastNumberDialed and LocalNumber are strings, so the interface places no format or
		/// length rule on them.
		/// </summary>
		string LastNumberDialed { get; set; }
		string LocalNumber { get; set; }
		CNoiseCancellation NoiseCancellation { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CTelcoReceive telcoreceive);
	} //Interface: ITelcoReceive

	public interface ITelcoTransmit : IOutput, IChannel
	{

		/// <summary>
		/// ITelcoTransmit adds no properties. Beyond IOutput's members it only redeclares the
		/// shared methods and adds SetValues(CTelcoTransmit).
		/// </summary>
		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CTelcoTransmit telcotransmit);
	} //Interface: ITelcoTransmit
} //NameSpace: RmrProtocol
