using System;

namespace RmrProtocol
{
	/// <summary>
	/// Contract for a VoIP transmit channel; it adds nothing to the output.
	/// </summary>
	public interface IVoipTransmit : IOutput, IChannel
	{
		bool Equals(object other);
		int GetHashCode();
		void SetValues(CVoipTransmit voiptransmit);
	}
}
