/*
 * Declares the contract for the box-device model. It groups sixteen concrete block classes for
 * settings such as level, board, clock, network, serial port, SMTP, credentials and Dante, and
 * adds the same validation, defaults and SPayload conversion members as each block.
 */
using static RmrProtocol.C1Packet;

namespace GardeLor
{
	#region Interfaces

	public interface IBoxDev
	{
		/// <summary>
		/// The box ID is its own property; each block interface also declares its own ID.
		/// </summary>
		uint ID { get; set; }
		CBoxDevLEVEL BoxDevLEVEL { get; set; }
		CBoxDevBOARD BoxDevBOARD { get; set; }
		CBoxDevCLOCK BoxDevCLOCK { get; set; }
		CBoxDevLOCATION BoxDevLOCATION { get; set; }
		CBoxDevSERIAL_PORT BoxDevSERIAL_PORT { get; set; }
		CBoxDevETHERNET_PORT BoxDevETHERNET_PORT { get; set; }
		CBoxDevREDUNDANCY BoxDevREDUNDANCY { get; set; }
		CBoxDevBOXRECOVERY BoxDevBOXRECOVERY { get; set; }
		CBoxDevSMTP BoxDevSMTP { get; set; }
		CBoxDevCREDENTIALS BoxDevCREDENTIALS { get; set; }
		CBoxDevDANTE_MAIN BoxDevDANTE_MAIN { get; set; }
		CBoxDevDANTE_EXP BoxDevDANTE_EXP { get; set; }
		CBoxDevTEST BoxDevTEST { get; set; }
		CBoxDevREDUNDANT_ETHERNET_PORT BoxDevREDUNDANT_ETHERNET_PORT { get; set; }
		CBoxDevRESPONSE BoxDevRESPONSE { get; set; }
		CBoxDevLOCATE_BUTTON BoxDevLOCATE_BUTTON { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
		void SetValues(CBoxDev boxdev);
	}
	#endregion
}
