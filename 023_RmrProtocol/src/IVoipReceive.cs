using System;

namespace RmrProtocol
{
	/// <summary>
	/// Contract for a VoIP receive channel: answering, ringer, tone levels and priority numbers.
	/// </summary>
	public interface IVoipReceive : IInput, IChannel
	{
		byte AutoAnswerRings { get; set; }
		byte RingerSelection { get; set; }
		byte AudibleConnectEnable { get; set; }
		byte AutoAnswerEnable { get; set; }
		byte ClearEffectEnable { get; set; }
		byte RingerEnable { get; set; }
		float AudibleConnectLevel { get; set; }
		float DialToneLevel { get; set; }
		float DTMFLevel { get; set; }
		float RingerLevel { get; set; }
		string[] PriorityNumbers { get; set; }
		byte CallWaitingEnable { get; set; }
		byte PriorityAnswerEnable { get; set; }
		CNoiseCancellation NoiseCancellation { get; set; }

		bool Equals(object other);
		int GetHashCode();
		void SetValues(CVoipReceive voipreceive);
	}
}
