/*
 * Declares the LEVELQUERY payload contract: seven float properties, one string and a uint ID. The
 * record converts to and from an SPayload and copies its values from a CLEVELQUERY.
 */
namespace DorbeMex
{
    using static RmrProtocol.C1Packet;

    public interface ILEVELQUERY
    {
        #region PROPERTIES

        float LEVELQUERY_NLQ { get; set; }

        float LEVELQUERY_BXN { get; set; }

        float LEVELQUERY_EPT { get; set; }

        float LEVELQUERY_EPN { get; set; }

        float LEVELQUERY_MT { get; set; }

        float LEVELQUERY_MV { get; set; }

        float LEVELQUERY_MSGL { get; set; }

        string LEVELQUERY_MSG { get; set; }

        uint ID { get; set; }

        #endregion

        #region METHODS

        bool IsValid();

        void SetDefaultValues();

        bool Equals(object other);

        int GetHashCode();

        /// <summary>
        /// The payload comes back through the out parameter, while the bool reports whether it was
        /// produced.
        /// </summary>
        bool GetPayloadData(out SPayload payload);

        bool SetPayloadData(SPayload payload, bool isCopy = false);

        void SetValues(CLEVELQUERY levelquery);


        #endregion
    }
}
