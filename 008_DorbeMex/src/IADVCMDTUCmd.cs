/*
 * Exposes a CADVCMDTU through a settable property and converts the whole command to and from a
 * C1Packet.SPacket, alongside validity, defaults and equality.
 */
namespace DorbeMex
{
    public interface IADVCMDTUCmd
    {
        DorbeMex.CADVCMDTU ADVCMDTU { get; set; }
        bool IsValid();
        void SetDefaultValues();
        new bool Equals(object other);
        int GetHashCode();
        C1Packet.SPacket GetPacketData();
        bool SetPacketData(C1Packet.SPacket packet);
        void SetValues(DorbeMex.CADVCMDTUCmd advcmdtucmd);
    }
}
