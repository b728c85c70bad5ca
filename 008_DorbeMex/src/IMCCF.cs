/*
 * Declares the MCCF payload contract with one float, one string and a uint ID. It adds SPayload
 * conversion, validation, defaults, equality and copying values from a CMCCF.
 */
namespace DorbeMex
{
    using static RmrProtocol.C1Packet;

    public interface IMCCF
    {
        #region PROPERTIES

        float MCCF_MSGL { get; set; }

        string MCCF_MSG { get; set; }

        uint ID { get; set; }

        #endregion

        #region METHODS

        bool IsValid();

        void SetDefaultValues();

        bool Equals(object other);

        int GetHashCode();

        bool GetPayloadData(out SPayload payload);

        bool SetPayloadData(SPayload payload, bool isCopy = false);

        void SetValues(CMCCF mccf);


        #endregion
    }
}
