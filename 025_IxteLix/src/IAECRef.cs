/*
 * Declares what CAECRef exposes: four numeric identifiers and a CLocationID, plus validity,
 * defaults, equality and SPayload conversion; the static import lets SPayload be named without the
 * C1Packet prefix.
 */
using static RmrProtocol.C1Packet;

namespace IxteLix
{
    /// <summary>
    /// Interface class for IxteLix.CAECRef class
    /// </summary>
    public interface IAECRef
    {
		#region Fields
        uint ID { get; set; }
        uint LogicalComponentID { get; set; }
        uint FirstOutputID { get; set; }
        uint SecondOutputID { get; set; }
        CLocationID LocationID { get; set; }
		#endregion

		#region Methods
		bool IsValid();
		void SetDefaultValues();
        bool Equals(object other);
        int GetHashCode();
        /// <summary>
        /// The payload comes back through the out parameter, so check the returned bool before
        /// using it.
        /// </summary>
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
        void SetValues(CAECRef aecref);
		#endregion
	}
}
