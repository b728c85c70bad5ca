/*
 * Declares the command contract that wraps one CMCCF and converts the command to and from an
 * SPacket. It also covers validation, defaults, equality and copying from a CMCCFCmd.
 */
namespace DorbeMex
{
    using static RmrProtocol.C1Packet;

    public interface IMCCFCmd
    {
        #region PROPERTIES

        CMCCF MCCF { get; set; }

        #endregion

        #region METHODS

        bool IsValid();

        void SetDefaultValues();

        bool Equals(object other);

        int GetHashCode();

        SPacket GetPacketData();

        bool SetPacketData(SPacket packet);

        void SetValues(CMCCFCmd mccfcmd);


        #endregion
    }
}
