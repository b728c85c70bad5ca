/*
 * Declares what CAVB exposes on top of IChannel: serial number and MAC strings, versions for
 * several parts, talker and listener counts with their stream arrays, and the same validity,
 * equality and SPayload methods as the other contracts here.
 */
using static RmrProtocol.C1Packet;

namespace IxteLix
{
    /// <summary>
    /// Interface class for IxteLix.CAVB class
    /// </summary>
    public interface IAVB : IChannel
    {
		#region Fields
        string SerialNumber { get; set; }
        string MacAddress { get; set; }
        /// <summary>
        /// These counts are bytes, so at most 255, and nothing in this contract ties them to the
        /// lengths of Talkers or Listeners.
        /// </summary>
        byte NumberTalkers { get; set; }
        byte NumberListeners { get; set; }
        byte Linked { get; set; }
        CVersion BlackfinVersion { get; set; }
        CVersion FpgaVersion { get; set; }
        CVersion Version { get; set; }
        CVersion XMOSVersion { get; set; }
        CAVBStream[] Listeners { get; set; }
        CAVBStream[] Talkers { get; set; }
		#endregion

		#region Methods
		bool IsValid();
		void SetDefaultValues();
        bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out SPayload payload);
        bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
        void SetValues(CAVB avb);
		#endregion
	}
}
