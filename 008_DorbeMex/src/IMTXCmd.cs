/*
 * Declares the command contract holding one CMTX, with SPacket conversion both ways plus
 * validation, defaults, equality and copying from a CMTXCmd.
 */
namespace DorbeMex
{
    using static RmrProtocol.C1Packet;

    public interface IMTXCmd
    {
        #region PROPERTIES

        CMTX MTX { get; set; }

        #endregion

        #region METHODS

        bool IsValid();

        void SetDefaultValues();

        bool Equals(object other);

        int GetHashCode();

        SPacket GetPacketData();

        bool SetPacketData(SPacket packet);

        void SetValues(CMTXCmd mtxcmd);


        #endregion
    }
}
