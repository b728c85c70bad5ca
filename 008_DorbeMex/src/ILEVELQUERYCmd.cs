/*
 * Declares the command contract that holds one CLEVELQUERY. GetPacketData returns an SPacket with
 * no success flag, while SetPacketData reports through its bool whether the packet was taken in.
 */
namespace DorbeMex
{
    using static RmrProtocol.C1Packet;

    public interface ILEVELQUERYCmd
    {
        #region PROPERTIES

        CLEVELQUERY LEVELQUERY { get; set; }

        #endregion

        #region METHODS

        bool IsValid();

        void SetDefaultValues();

        bool Equals(object other);

        int GetHashCode();

        SPacket GetPacketData();

        bool SetPacketData(SPacket packet);

        void SetValues(CLEVELQUERYCmd levelquerycmd);


        #endregion
    }
}
