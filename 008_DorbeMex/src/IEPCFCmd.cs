/*
 * Exposes a CEPCF as a settable property and converts the command to and from a C1Packet.SPacket.
 */
namespace DorbeMex
{
    public interface IEPCFCmd
    {
        DorbeMex.CEPCF EPCF { get; set; }
        bool IsValid();
        void SetDefaultValues();
        new bool Equals(object other);
        int GetHashCode();
        C1Packet.SPacket GetPacketData();
        bool SetPacketData(C1Packet.SPacket packet);
        void SetValues(DorbeMex.CEPCFCmd epcfcmd);
    }
}
