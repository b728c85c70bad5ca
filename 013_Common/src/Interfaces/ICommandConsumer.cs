using RmrProtocol;

namespace Common.Interfaces
{
    /// <summary>
    /// Takes command packets to send to the device (the communication manager, the macro
    /// recorder).
    /// </summary>
    public interface ICommandConsumer
    {
        bool SendCommand(C1Packet.SPacket commandPacket);
    }
}
