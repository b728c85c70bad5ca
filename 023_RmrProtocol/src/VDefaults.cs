namespace RmrProtocol
{
} //NameSpace: RmrProtocol
