namespace RmrProtocol_V2
{
	/// <summary>
	/// Contract of the version-2 PassFilterCmd command.
	/// </summary>
	public interface IPassFilterCmd
	{
		decimal Frequency {get; set;}
		ushort Type {get; set;}
		bool SuccessStatus {get; set;}
		uint ID {get; set;}
		byte Bypass {get; set;}
		string Message {get; set;}
		string GroupName {get; set;}
		uint GroupID {get; set;}
		ushort GroupType {get; set;}
		CLocationID LocationID {get; set;}
		bool IsValid();
		void SetDefaultValues();
		C1Packet.SPacket GetPacketData();
		bool SetPacketData(C1Packet.SPacket packet);
		void SetValues(CPassFilterCmd passfiltercmd);
	}
}
