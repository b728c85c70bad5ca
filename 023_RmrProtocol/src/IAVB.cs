/*
 * Extends the channel contract with device identity, talker and listener counts, a linked flag,
 * four CVersion values and arrays of talker and listener streams, all exchanged through a C1Packet
 * payload.
 */
using System;

namespace RmrProtocol
{
	public interface IAVB : IChannel
	{
		string SerialNumber { get; set; }
		string MacAddress { get; set; }
		byte NumberTalkers { get; set; }
		byte NumberListeners { get; set; }
		byte Linked { get; set; }
		CVersion BlackfinVersion { get; set; }
		CVersion FpgaVersion { get; set; }
		CVersion Version { get; set; }
		CVersion XMOSVersion { get; set; }
		CAVBStream[] Listeners { get; set; }
		CAVBStream[] Talkers { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		/// <summary>
		/// Overloads IChannel's SetValues(CChannel) with a CAVB parameter, so an implementer needs
		/// both; the other redeclared methods can share one public implementation with IChannel's.
		/// </summary>
		void SetValues(CAVB avb);
	}
}
