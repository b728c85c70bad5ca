/*
 * Declares the MTX payload contract: seven float properties, one string and a uint ID. It adds
 * SPayload conversion, validation, defaults, equality and copying from a CMTX.
 */
namespace DorbeMex
{
    using static RmrProtocol.C1Packet;

    public interface IMTX
    {
        #region PROPERTIES

        float MTX_EPTI { get; set; }

        float MTX_EPNI { get; set; }

        float MTX_EPTO { get; set; }

        float MTX_EPNO { get; set; }

        float MTX_CPAT { get; set; }

        float MTX_CPAV { get; set; }

        float MTX_MSGL { get; set; }

        string MTX_MSG { get; set; }

        uint ID { get; set; }

        #endregion

        #region METHODS

        bool IsValid();

        void SetDefaultValues();

        bool Equals(object other);

        int GetHashCode();

        bool GetPayloadData(out SPayload payload);

        /// <summary>
        /// Leaving out isCopy passes false, as in the other payload records.
        /// </summary>
        bool SetPayloadData(SPayload payload, bool isCopy = false);

        void SetValues(CMTX mtx);


        #endregion
    }
}
