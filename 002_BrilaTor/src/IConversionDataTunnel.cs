/*
 * Declares what a conversion-side tunnel offers: connect, send and disconnect calls keyed by a
 * connection string and carrying SPacket data. Each call returns a status value, and events report
 * received data and disconnection. Implementations also carry a device language, a CKernel and a
 * map from strings to EObjects.
 */
#region Using

using System.Collections.Generic;
using IxteLix.Constants;
using CalsaFen;
using IxteLix;
using static RmrProtocol.C1Packet;
#endregion


namespace BrilaTor
{
    public interface IConversionDataTunnel
    {
        event DataTunnelCommon.DataReceivedDelegate_S DataReceived_S;
        event DataTunnelCommon.DisconnectedDelegate DeviceDisconnected_S;

        ConversionLocator.EDeviceLanguage DeviceLanguage { get; set; }
        CKernel Kernel { get; set; }
        Dictionary<string, EObjects> GroupTypes { get; set; }

        DataTunnelCommon.EStatusValue ConnectToDevice_S(C1LocatorCommon.EDeviceType devType, string connectionString, SPacket data, string userName = "", string password = "");
        DataTunnelCommon.EStatusValue SendCommandToDevice_S(string connectionString, DataTunnelCommon.EDataType dataType, SPacket data);
        DataTunnelCommon.EStatusValue DisconnectFromDevice(string connectionString);
    }
}
