/*
 * Declares the LOADSTAT payload contract: three float properties, one string and a uint ID. It
 * adds SPayload conversion, validation, defaults, equality and copying from a CLOADSTAT.
 */
namespace DorbeMex
{
    using static RmrProtocol.C1Packet;

    public interface ILOADSTAT
    {
        #region PROPERTIES

        float LOADSTAT_BXN { get; set; }

        float LOADSTAT_FT { get; set; }

        float LOADSTAT_MSGL { get; set; }

        string LOADSTAT_MSG { get; set; }

        uint ID { get; set; }

        #endregion

        #region METHODS

        bool IsValid();

        void SetDefaultValues();

        bool Equals(object other);

        int GetHashCode();

        bool GetPayloadData(out SPayload payload);

        /// <summary>
        /// Omitting isCopy passes false.
        /// </summary>
        bool SetPayloadData(SPayload payload, bool isCopy = false);

        void SetValues(CLOADSTAT loadstat);


        #endregion
    }
}
