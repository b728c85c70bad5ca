/*
 * Declares the MFG payload contract: two floats, one string and a uint ID. Values convert to and
 * from an SPayload and are copied from a CMFG, with validation, defaults and equality.
 */
namespace DorbeMex
{
    using static RmrProtocol.C1Packet;

    public interface IMFG
    {
        #region PROPERTIES

        float MFG_BXN { get; set; }

        float MFG_MSGL { get; set; }

        string MFG_MSG { get; set; }

        uint ID { get; set; }

        #endregion

        #region METHODS

        bool IsValid();

        void SetDefaultValues();

        bool Equals(object other);

        int GetHashCode();

        bool GetPayloadData(out SPayload payload);

        bool SetPayloadData(SPayload payload, bool isCopy = false);

        void SetValues(CMFG mfg);


        #endregion
    }
}
