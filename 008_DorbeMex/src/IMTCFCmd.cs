/*
 * Declares the command contract around one CMTCF, turning the command into an SPacket and back. It
 * also covers validation, defaults, equality and copying from a CMTCFCmd.
 */
namespace DorbeMex
{
    using static RmrProtocol.C1Packet;

    public interface IMTCFCmd
    {
        #region PROPERTIES

        CMTCF MTCF { get; set; }

        #endregion

        #region METHODS

        bool IsValid();

        void SetDefaultValues();

        bool Equals(object other);

        int GetHashCode();

        SPacket GetPacketData();

        bool SetPacketData(SPacket packet);

        void SetValues(CMTCFCmd mtcfcmd);


        #endregion
    }
}
