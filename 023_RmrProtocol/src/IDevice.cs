/*
 * Describes one hardware unit: name, serial number and IDs, serial link settings, telnet and echo
 * switches, an array of IP masks, component version strings, and Dante custom event ports and
 * address. It also holds a nested CEthernetValues object and a location, reads and writes all of
 * this as a C1Packet.SPayload, and copies from a concrete CDevice.
 */
#pragma warning disable 109, 114, 219, 429, 168, 162

namespace RmrProtocol
{

	using System;

	public interface IDevice
	{
		string Name {get; set;}
		string SerialNumber {get; set;}
		/// <summary>
		/// BaudRate is a byte, so it cannot store rates above 255 directly.
		/// </summary>
		byte BaudRate {get; set;}
		byte FlowControl {get; set;}
		byte CountryCode {get; set;}
		uint ErrorLogMask {get; set;}
		string MacAddress {get; set;}
		uint ObjectID {get; set;}
		byte Index {get; set;}
		uint ID {get; set;}
		byte Redundant {get; set;}
		byte SafetyMute {get; set;}
		byte TelnetEnable {get; set;}
		byte SerialEchoEnable {get; set;}
		/// <summary>
		/// TelnetPort is a signed int, while the two Dante event ports are ushort.
		/// </summary>
		int TelnetPort {get; set;}
		string[] IPMask {get; set;}
		uint DeviceID {get; set;}
		ushort DeviceType {get; set;}
		string AmpDSPVersion {get; set;}
		string DeviceVersion {get; set;}
		string FpgaVersion {get; set;}
		string HostDSPVersion {get; set;}
		string SatDSPVersion {get; set;}
		string TelcoDSPVersion {get; set;}
		ushort DanteCustEvtListenPort {get; set;}
		ushort DanteCustEvtDestinationPort {get; set;}
		string DanteCustEvtMulticastIPAddress {get; set;}
		CEthernetValues EthernetValuesObject {get; set;}
		CLocationID LocationID {get; set;}
		bool IsValid();
		void SetDefaultValues();
		// Implicit interfacing 
		bool Equals(object other);
		int GetHashCode();
		// Dynamic array Serialization functions
		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		// Class Copy function
		void SetValues(CDevice device);


	}

}
