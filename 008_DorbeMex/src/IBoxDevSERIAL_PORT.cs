/*
 * Contract for the serial port part of a BoxDev. The baud rate is a UInt32, and data bits, stop
 * bits, parity, flow control and echo are each a Byte. It also holds an ID and declares validity,
 * defaults, equality and SPayload conversion.
 */
using System;

namespace DorbeMex
{
    public interface IBoxDevSERIAL_PORT
    {
        UInt32 SERIAL_PORT_BAUD_RATE { get; set; }

        Byte SERIAL_PORT_DATA_BITS { get; set; }

        Byte SERIAL_PORT_STOP_BITS { get; set; }

        Byte SERIAL_PORT_PARITY { get; set; }

        Byte SERIAL_PORT_FLOW_CONTROL { get; set; }

        Byte SERIAL_PORT_ECHO { get; set; }

        UInt32 ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        new bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out C1Packet.SPayload payload);
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        void SetValues(DorbeMex.CBoxDevSERIAL_PORT boxdevserial_port);
    }
}
