/*
 * Extends the channel contract with a CobraNet device's network identity, serial settings, bundle
 * configuration, contact and location text, and version strings, exchanged through a C1Packet
 * payload.
 */
namespace RmrProtocol
{
	public interface ICobraNet : IChannel
	{
		string IPAddress { get; set; }
		string SerialNumber { get; set; }
		byte BaudRate { get; set; }
		string MacAddress { get; set; }
		byte Persistence { get; set; }
		byte ConductorPriority { get; set; }
		byte BundleBitDepth { get; set; }
		byte BundleLatency { get; set; }
		byte BundleMaxUnicast { get; set; }
		string Contact { get; set; }
		string Location { get; set; }
		/// <summary>
		/// Receive and transmit bundles are kept as parallel arrays of numbers and types; nothing
		/// in the interface ties their lengths together.
		/// </summary>
		ushort[] RxBundleNumber { get; set; }
		byte[] RxBundleType { get; set; }
		ushort[] TxBundleNumber { get; set; }
		byte[] TxBundleType { get; set; }
		/// <summary>
		/// These MAC addresses are ulong values, while MacAddress above is a string.
		/// </summary>
		ulong RxMacAddress { get; set; }
		ulong TxMacAddress { get; set; }
		byte SerialEnable { get; set; }
		string DeviceVersion { get; set; }
		string FpgaVersion { get; set; }
		string BlackfinVersion { get; set; }
		string CobraNetVersion { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CCobraNet cobranet);
	}
}
