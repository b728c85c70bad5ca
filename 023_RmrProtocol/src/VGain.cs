/*
 * USB receive and transmit contracts, each with a Gain, a GainMin and a GainMax, a byte Mute and
 * the payload-based method set. The interface does not require Gain to stay between the two
 * limits.
 */
namespace RmrProtocol
{
	public interface IUsbReceive
	{
		uint ID { get; set; }
		string Name { get; set; }
		byte Mute { get; set; }
		float Gain { get; set; }
		float GainMax { get; set; }
		float GainMin { get; set; }
		CAutomaticGainControl AGC { get; set; }
		CLocationID LocationID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CUsbReceive usbreceive);
	} //Interface: IUsbReceive

	public interface IUsbTransmit
	{
		uint ID { get; set; }
		string Name { get; set; }
		byte Mute { get; set; }
		/// <summary>
		/// Only the transmit side has NumberOpenMicsEnable, and only the receive side has an AGC
		/// object.
		/// </summary>
		byte NumberOpenMicsEnable { get; set; }
		float Gain { get; set; }
		float GainMax { get; set; }
		float GainMin { get; set; }
		CLocationID LocationID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CUsbTransmit usbtransmit);
	} //Interface: IUsbTransmit
} //NameSpace: RmrProtocol
