// Version 2 shares the protocol's one packet, location-path and path-node classes with version 1
// (023_RmrProtocol); its own numbers are in Constants.
global using C1Packet = RmrProtocol.C1Packet;
global using CIDNode = RmrProtocol.CIDNode;
global using CLocationID = RmrProtocol.CLocationID;
