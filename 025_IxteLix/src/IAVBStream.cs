/*
 * Declares what CAVBStream exposes: a 64-bit stream ID and map, 32-bit state, status and ID, a
 * byte channel count and a CLocationID, with validity, equality and SPayload conversion methods.
 */
using static RmrProtocol.C1Packet;

namespace IxteLix
{
    /// <summary>
    /// Interface class for IxteLix.CAVBStream class
    /// </summary>
    public interface IAVBStream
    {
		#region Fields
        ulong StreamID { get; set; }
        ulong StreamMap { get; set; }
        uint StreamState { get; set; }
        uint StreamStatus { get; set; }
        uint ID { get; set; }
        byte NumberChannels { get; set; }
        CLocationID LocationID { get; set; }
		#endregion

		#region Methods
		bool IsValid();
		void SetDefaultValues();
        /// <summary>
        /// Implementers must keep Equals and GetHashCode consistent, so that equal streams return
        /// equal hash codes.
        /// </summary>
        bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
        void SetValues(CAVBStream avbstream);
		#endregion
	}
}
