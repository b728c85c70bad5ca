/*
 * Defines the members a configuration record must expose: a name and ID, arrays of channel,
 * routing and event objects, and validation, defaults and payload conversion. A payload comes back
 * through an out parameter with a bool result, and copying needs the concrete CConfig.
 */
#pragma warning disable 109, 114, 219, 429, 168, 162

namespace RmrProtocol
{
	public interface IConfig
	{
		string Name {get; set;}
		uint ID {get; set;}
		CInput[] Inputs {get; set;}
		CMicrophone[] Microphones {get; set;}
		COutput[] Outputs {get; set;}
		CTelcoReceive[] TelcoReceives {get; set;}
		CTelcoTransmit[] TelcoTransmits {get; set;}
		CSubmix[] Submixes {get; set;}
		CFader[] Faders {get; set;}
		CGatingGroupProps[] GatingGroupPropsObjs {get; set;}
		CCrosspoint[] Crosspoints {get; set;}
		CBasicMicrophone[] BasicMicrophones {get; set;}
		CLocationID LocationID {get; set;}
		CAECRef[] AECRefs {get; set;}
		CEventAction[] EventActions {get; set;}
		COutputGR[] OutputGRs {get; set;}
		CConvergeMatrixEvent[] ConvergeMatrixEvents {get; set;}
		bool IsValid();
		void SetDefaultValues();
		// Implicit interfacing 
		bool Equals(object other);
		/// <summary>
		/// System.Object already supplies Equals and GetHashCode, so any class meets these two
		/// members even without overriding them.
		/// </summary>
		int GetHashCode();
		// Dynamic array Serialization functions
		bool GetPayloadData(out C1Packet.SPayload payload);
		/// <summary>
		/// When this is called through the interface, an omitted isCopy is false, whatever default
		/// an implementing class declares.
		/// </summary>
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		// Class Copy function
		void SetValues(CConfig config);


	}

}
