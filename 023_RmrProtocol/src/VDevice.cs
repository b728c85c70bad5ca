/*
 * Capacity contracts for five device layouts, each exposing counts per resource kind plus a
 * CDevice. The layouts share no base interface, and none declares validation or payload methods.
 * Most counts are read-only. BeamFormingMicrophoneCount, AVBCount, CobraNetCount and Device have
 * setters in all five layouts, so they are the only members a caller can change through these
 * interfaces.
 */
namespace RmrProtocol
{
	public interface ITimpanogos8x8
	{
		uint InputCount { get; }
		uint MicrophoneCount { get; }
		uint OutputCount { get; }
		uint TelcoReceiveCount { get; }
		uint TelcoTransmitCount { get; }
		uint SubmixCount { get; }
		uint FaderCount { get; }
		uint SignalGeneratorCount { get; }
		uint BeamFormingMicrophoneCount { get; set; }
		CDevice Device { get; set; }
		uint VirtualReferenceCount { get; }
		uint AVBCount { get; set; }
		uint CobraNetCount { get; set; }
		/// <summary>
		/// This member is spelled TimedEventsCount here but TimedEventCount in the Plus, Amp and
		/// Voip layouts. Code that reads it by name must handle this layout separately.
		/// </summary>
		uint TimedEventsCount { get; }
		uint GatingGroupCount { get; }

	} //Interface: ITimpanogos8x8

	public interface ITimpanogos8x8Plus
	{
		uint InputCount { get; }
		uint MicrophoneCount { get; }
		uint OutputCount { get; }
		uint TelcoReceiveCount { get; }
		uint TelcoTransmitCount { get; }
		uint UsbTransmitCount { get; }
		uint SubmixCount { get; }
		uint FaderCount { get; }
		uint UsbReceiveCount { get; }
		uint SignalGeneratorCount { get; }
		uint BeamFormingMicrophoneCount { get; set; }
		uint TimedEventCount { get; }
		CDevice Device { get; set; }
		uint VirtualReferenceCount { get; }
		uint AVBCount { get; set; }
		uint CobraNetCount { get; set; }
		uint GatingGroupCount { get; }

	} //Interface: ITimpanogos8x8Plus

	public interface ITimpanogos8x8Amp
	{
		uint InputCount { get; }
		uint MicrophoneCount { get; }
		uint OutputCount { get; }
		uint TelcoReceiveCount { get; }
		uint TelcoTransmitCount { get; }
		uint SubmixCount { get; }
		uint SignalGeneratorCount { get; }
		uint PowerAmpCount { get; }
		uint BeamFormingMicrophoneCount { get; set; }
		uint TimedEventCount { get; }
		CDevice Device { get; set; }
		/// <summary>
		/// Only this layout reports PowerAmpCount and PowerAmpCommonCount, and it has no
		/// FaderCount.
		/// </summary>
		uint PowerAmpCommonCount { get; }
		uint VirtualReferenceCount { get; }
		uint AVBCount { get; set; }
		uint CobraNetCount { get; set; }
		uint GatingGroupCount { get; }

	} //Interface: ITimpanogos8x8Amp

	/// <summary>
	/// ITimpanogosEmpty holds only the four settable members that every layout shares.
	/// </summary>
	public interface ITimpanogosEmpty
	{
		CDevice Device { get; set; }
		uint BeamFormingMicrophoneCount { get; set; }
		uint AVBCount { get; set; }
		uint CobraNetCount { get; set; }

	} //Interface: ITimpanogosEmpty

	public interface ITimpanogosVoip
	{
		uint InputCount { get; }
		uint OutputCount { get; }
		uint VoipTransmitCount { get; }
		uint VoipReceiveCount { get; }
		uint VoipCommonCount { get; }
		uint VoipProxyCount { get; }
		uint VoipDialPlanCount { get; }
		uint SignalGeneratorCount { get; }
		uint BeamFormingMicrophoneCount { get; set; }
		uint TimedEventCount { get; }
		CDevice Device { get; set; }
		uint AVBCount { get; set; }
		uint CobraNetCount { get; set; }

	} //Interface: ITimpanogosVoip
} //NameSpace: RmrProtocol
