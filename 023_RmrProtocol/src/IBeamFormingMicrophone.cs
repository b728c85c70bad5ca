/*
 * Extends the channel contract with the settings and identity of a beam forming microphone: mixer,
 * ambient, decay and echo cancellation options, zone enables, mute command strings, version
 * strings, and nested gate and noise cancellation objects. Flags are held as bytes, not bools.
 */
namespace RmrProtocol
{
	public interface IBeamFormingMicrophone : IChannel
	{
		float OffAttenuation { get; set; }
		byte DecayRate { get; set; }
		byte MixerSelection { get; set; }
		float AmbientLevel { get; set; }
		byte NonLinearProcessing { get; set; }
		byte HDEchoCancelMode { get; set; }
		byte BFMode { get; set; }
		/// <summary>
		/// One byte per zone; the interface fixes no array length.
		/// </summary>
		byte[] BFZoneEnabled { get; set; }
		byte NotchSuccess { get; set; }
		byte NotchUse { get; set; }
		string SerialNumber { get; set; }
		byte AdaptiveAmbientEnable { get; set; }
		byte ChairmanOverrideEnable { get; set; }
		byte SpeechLevelEnable { get; set; }
		byte HDEchoCancelEnable { get; set; }
		/// <summary>
		/// The three channel and object selections are numbered 1 to 3 but declared in the order 3,
		/// 1, 2.
		/// </summary>
		byte HDReferenceSelectionChannel_3 { get; set; }
		byte HDReferenceSelectionChannel_1 { get; set; }
		byte HDReferenceSelectionChannel_2 { get; set; }
		byte HDReferenceSelectionObject_3 { get; set; }
		byte HDReferenceSelectionObject_1 { get; set; }
		byte HDReferenceSelectionObject_2 { get; set; }
		byte MuteCommandDeviceID { get; set; }
		uint DeviceID { get; set; }
		byte MuteCommandDeviceTypeID { get; set; }
		string MuteOffCommand { get; set; }
		string MuteOnCommand { get; set; }
		/// <summary>
		/// Versions here are plain strings, unlike IAVB, which uses CVersion.
		/// </summary>
		string DeviceVersion { get; set; }
		string SatDSPVersion { get; set; }
		string FpgaVersion { get; set; }
		string BlackfinVersion { get; set; }
		string HostDSPVersion { get; set; }
		CGate Gate { get; set; }
		CNoiseCancellation NoiseCancellation { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CBeamFormingMicrophone beamformingmicrophone);
	}
}
