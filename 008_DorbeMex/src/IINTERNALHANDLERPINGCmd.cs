/*
 * Declares the command contract around one CINTERNALHANDLERPING object. It covers SPacket
 * conversion both ways, validation, defaults, equality, and copying values from another
 * CINTERNALHANDLERPINGCmd.
 */
namespace DorbeMex
{
    using static RmrProtocol.C1Packet;

    public interface IINTERNALHANDLERPINGCmd
    {
        #region PROPERTIES

        CINTERNALHANDLERPING INTERNALHANDLERPING { get; set; }

        #endregion

        #region METHODS

        bool IsValid();

        void SetDefaultValues();

        bool Equals(object other);

        int GetHashCode();

        SPacket GetPacketData();

        bool SetPacketData(SPacket packet);

        void SetValues(CINTERNALHANDLERPINGCmd internalhandlerpingcmd);


        #endregion
    }
}
