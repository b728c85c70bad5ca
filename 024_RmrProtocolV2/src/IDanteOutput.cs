namespace RmrProtocol_V2
{
	/// <summary>
	/// Contract of the version-2 DanteOutput.
	/// </summary>
	public interface IDanteOutput
	{
		string Name {get; set;}
		uint ID {get; set;}
		CLocationID LocationID {get; set;}
		bool IsValid();
		void SetDefaultValues();
		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetLocationNodes(CIDNode[] nodes, bool addNode = true);
		void SetValues(CDanteOutput danteoutput);
	}
}
