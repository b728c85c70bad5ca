// The packet and location classes are shared by every protocol version: one copy each, in 023.
global using C1Packet = RmrProtocol.C1Packet;
global using CLocationID = RmrProtocol.CLocationID;
// The files name this version's enums as Constants.E* beside `using IxteLix;`.
global using Constants = IxteLix.Constants;
global using CIDNode = RmrProtocol.CIDNode;
