// The one C1Packet is RmrProtocol's (023); this part's files name it bare.
global using C1Packet = RmrProtocol.C1Packet;
