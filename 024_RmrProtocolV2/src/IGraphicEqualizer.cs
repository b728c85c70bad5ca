namespace RmrProtocol_V2
{
	/// <summary>
	/// Contract of the version-2 GraphicEqualizer.
	/// </summary>
	public interface IGraphicEqualizer
	{
		uint ID {get; set;}
		byte EqAction {get; set;}
		CEQBand[] EQBand {get; set;}
		CLocationID LocationID {get; set;}
		bool IsValid();
		void SetDefaultValues();
		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetLocationNodes(CIDNode[] nodes, bool addNode = true);
		CEQBand GetEQBand(uint index);
		bool SetEQBand(uint index, CEQBand eqband);
		void SetValues(CGraphicEqualizer graphicequalizer);
	}
}
