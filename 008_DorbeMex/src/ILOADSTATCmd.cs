/*
 * Declares the command contract wrapping one CLOADSTAT as LOADSTAT. Packet conversion goes through
 * GetPacketData and SetPacketData, alongside the shared validation, default, equality and copy
 * members.
 */
namespace DorbeMex
{
    using static RmrProtocol.C1Packet;

    public interface ILOADSTATCmd
    {
        #region PROPERTIES

        CLOADSTAT LOADSTAT { get; set; }

        #endregion

        #region METHODS

        bool IsValid();

        void SetDefaultValues();

        bool Equals(object other);

        int GetHashCode();

        SPacket GetPacketData();

        bool SetPacketData(SPacket packet);

        void SetValues(CLOADSTATCmd loadstatcmd);


        #endregion
    }
}
