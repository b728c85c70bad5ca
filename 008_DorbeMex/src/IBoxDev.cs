/*
 * Contract for a composite BoxDev record holding a UInt32 ID and twelve settable sub-objects, one
 * each of the CBoxDev classes for level, board, clock, location, serial port, Ethernet port,
 * redundancy, box recovery, SMTP, credentials, DANTE_MAIN and DANTE_EXP. Like the flat records, it
 * declares a validity test, a default reset, equality and conversion with C1Packet.SPayload.
 */
using System;

namespace DorbeMex
{
    public interface IBoxDev
    {
        UInt32 ID { get; set; }
        DorbeMex.CBoxDevLEVEL BoxDevLEVEL { get; set; }
        DorbeMex.CBoxDevBOARD BoxDevBOARD { get; set; }
        DorbeMex.CBoxDevCLOCK BoxDevCLOCK { get; set; }
        DorbeMex.CBoxDevLOCATION BoxDevLOCATION { get; set; }
        DorbeMex.CBoxDevSERIAL_PORT BoxDevSERIAL_PORT { get; set; }
        DorbeMex.CBoxDevETHERNET_PORT BoxDevETHERNET_PORT { get; set; }
        DorbeMex.CBoxDevREDUNDANCY BoxDevREDUNDANCY { get; set; }
        DorbeMex.CBoxDevBOXRECOVERY BoxDevBOXRECOVERY { get; set; }
        DorbeMex.CBoxDevSMTP BoxDevSMTP { get; set; }
        DorbeMex.CBoxDevCREDENTIALS BoxDevCREDENTIALS { get; set; }
        DorbeMex.CBoxDevDANTE_MAIN BoxDevDANTE_MAIN { get; set; }
        DorbeMex.CBoxDevDANTE_EXP BoxDevDANTE_EXP { get; set; }
        bool IsValid();
        void SetDefaultValues();
        new bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out C1Packet.SPayload payload);
        /// <summary>
        /// isCopy is optional, so a caller that leaves it out passes false.
        /// </summary>
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        void SetValues(DorbeMex.CBoxDev boxdev);
    }
}
