/*
 * Contract for the board part of a BoxDev. It holds string fields for the IP address, model type,
 * serial number, MAC address and device name, a Byte BOARD_DID_NUMBER and a UInt16
 * BOARD_EXP_CARD_TYPE, plus an ID, validity, defaults, equality and SPayload conversion.
 */
using System;

namespace DorbeMex
{
    public interface IBoxDevBOARD
    {
        string BOARD_IP_ADDRESS { get; set; }

        string BOARD_MODEL_TYPE { get; set; }

        string BOARD_SERIAL_NUMBER { get; set; }

        string BOARD_MAC_ADDRESS { get; set; }

        Byte BOARD_DID_NUMBER { get; set; }

        string BOARD_DEVICE_NAME { get; set; }

        UInt16 BOARD_EXP_CARD_TYPE { get; set; }

        UInt32 ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        new bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out C1Packet.SPayload payload);
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        void SetValues(DorbeMex.CBoxDevBOARD boxdevboard);
    }
}
