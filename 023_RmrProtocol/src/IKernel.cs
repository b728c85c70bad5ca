/*
 * Describes a kernel record: naming, description, author and version strings, six uint Next...ID
 * counters, and arrays of devices, rooms, Dante and CobraNet units, connectors, pool resources,
 * GPIO pins, channels and allocations. It also holds a system room and stack settings. It converts
 * the whole tree to and from a C1Packet.SPayload, and SetValues copies from a concrete CKernel.
 */
#pragma warning disable 109, 114, 219, 429, 168, 162

namespace RmrProtocol
{
	public interface IKernel
	{
		string Name {get; set;}
		uint ID {get; set;}
		string StackName {get; set;}
		string SolutionName {get; set;}
		string Description {get; set;}
		string Author {get; set;}
		/// <summary>
		/// MajorVersion and MinorVersion are strings, so comparing them directly is textual, not
		/// numeric: "10" sorts before "9".
		/// </summary>
		string MajorVersion {get; set;}
		string MinorVersion {get; set;}
		uint NextPhysRoomID {get; set;}
		uint NextDeviceID {get; set;}
		uint NextKernelRoomChannelID {get; set;}
		uint NextPLinkDeviceID {get; set;}
		uint NextGPIOPinID {get; set;}
		uint NextDevicePoolResourceID {get; set;}
		CBeamFormingMicrophone[] BeamFormingMicrophones {get; set;}
		CDevice[] Devices {get; set;}
		CCobraNet[] CobraNets {get; set;}
		CLocationID LocationID {get; set;}
		CPhysicalRoom[] PhysicalRooms {get; set;}
		/// <summary>
		/// SystemRoom is a single CPhysicalRoom held apart from the PhysicalRooms array.
		/// </summary>
		CPhysicalRoom SystemRoom {get; set;}
		CDante[] DanteBoxes {get; set;}
		CConnectorsInUse[] ConnectorsInUseArray {get; set;}
		CDevicePoolResource[] DevicePoolResources {get; set;}
		CChannelConnector[] AllocatedConnectors {get; set;}
		CPLinkDeviceAllocation[] PLinkDeviceAllocations {get; set;}
		CGPIOPin[] GPIOPins {get; set;}
		CKernelRoomChannel[] KernelRoomChannels {get; set;}
		CStackSettings StackSettingsObj {get; set;}
		CControllerAllocationObj[] ControllerAllocationObjArray {get; set;}
		CDeviceCardPair[] DeviceCardPairArray {get; set;}
		bool IsValid();
		void SetDefaultValues();
		// Implicit interfacing 
		bool Equals(object other);
		int GetHashCode();
		// Dynamic array Serialization functions
		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		// Class Copy function
		void SetValues(CKernel kernel);


	}

}
