/*
 * Defines an event that delivers a whole batch of SPacket live values in one call. Each call
 * carries the device's connection string, device type, status and data type, plus a LiveValuesType
 * naming the kind of batch. None is 0, so a default LiveValuesType reads as None.
 */
using System.Collections.Generic;
using IxteLix;

namespace BrilaTor
{
    public enum LiveValuesType { None = 0, ChannelPropertiesValues, MatrixValues, VTableValues, DeviceValues, DanteNameLabels }

    public delegate void CollectionOfLiveData_Receive(string connectionString, CalsaFen.C1LocatorCommon.EDeviceType devType,
                                                       DataTunnelCommon.EStatusValue status,
                                                       DataTunnelCommon.EDataType dataType, IEnumerable<C1Packet.SPacket>liveValues, LiveValuesType liveValuesType);

    public interface ISendCollectionOfLiveValues
    {
        event CollectionOfLiveData_Receive LiveDataReceive;
    }
}
