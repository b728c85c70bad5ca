/*
 * Declares the MTCF payload contract, which matches MCCF in shape: one float, one string and a
 * uint ID. It converts to and from an SPayload and copies from a CMTCF.
 */
namespace DorbeMex
{
    using static RmrProtocol.C1Packet;

    public interface IMTCF
    {
        #region PROPERTIES

        float MTCF_MSGL { get; set; }

        string MTCF_MSG { get; set; }

        uint ID { get; set; }

        #endregion

        #region METHODS

        bool IsValid();

        void SetDefaultValues();

        bool Equals(object other);

        int GetHashCode();

        bool GetPayloadData(out SPayload payload);

        bool SetPayloadData(SPayload payload, bool isCopy = false);

        void SetValues(CMTCF mtcf);


        #endregion
    }
}
