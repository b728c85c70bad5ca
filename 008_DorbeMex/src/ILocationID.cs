/*
 * Declares a record of a uint TotalSize, a version byte, a byte Count and a CIDNode array,
 * convertible to and from an SPayload. Unlike the message records, it has no ID property.
 */
namespace DorbeMex
{
    using static RmrProtocol.C1Packet;


    public interface ILocationID
    {
        #region PROPERTIES

        uint TotalSize { get; set; }

        byte VersionNumber { get; set; }

        byte Count { get; set; }

        CIDNode[] IDNode { get; set; }

        #endregion

        #region METHODS

        bool IsValid();

        void SetDefaultValues();

        bool Equals(object other);

        int GetHashCode();

        bool GetPayloadData(out SPayload payload);

        bool SetPayloadData(SPayload payload, bool isCopy = false);

        void SetValues(CLocationID locationid);


        #endregion
    }
}
