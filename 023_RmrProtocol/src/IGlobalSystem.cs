/*
 * Holds an ID, six location and organization strings, SNMP settings, a list of CCommand entries
 * and a location. It converts them to and from a C1Packet.SPayload and copies from a concrete
 * CGlobalSystem.
 */
#pragma warning disable 109, 114, 219, 429, 168, 162

namespace RmrProtocol
{
	public interface IGlobalSystem
	{
		uint ID {get; set;}
		string CountryString {get; set;}
		string StateString {get; set;}
		string CityString {get; set;}
		string CompanyString {get; set;}
		string BuildingString {get; set;}
		string RegionString {get; set;}
		/// <summary>
		/// SNMP is a single nested CSNMPSettings object, while the commands are held as an array.
		/// </summary>
		CSNMPSettings SNMP {get; set;}
		CCommand[] CommandList {get; set;}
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
		void SetValues(CGlobalSystem globalsystem);


	}

}
