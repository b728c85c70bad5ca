// The packet class is shared by every protocol version: one copy, in 023.
global using C1Packet = RmrProtocol.C1Packet;
