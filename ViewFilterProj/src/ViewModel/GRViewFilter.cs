using Common.Devices;
using static Common.Utahsystem;

namespace ViewFilterProj.ViewModel
{
    /// <summary>
    /// Which channel types the matrix of a product shows: a type is shown when the product has
    /// connectors of it (DeviceInfo's counts), so a Timp shows microphones, line inputs and outputs
    /// and a GreenRiver its basic microphones, OutputGRs and Dante channels.
    /// </summary>
    public class GRViewFilter
    {
        private readonly DeviceInfo.ProductID _productID;
        private readonly DeviceInfo _devInfo = new DeviceInfo();

        public GRViewFilter(DeviceInfo.ProductID productID)
        {
            _productID = productID;
        }

        /// <summary>
        /// True when the product has channels of the type; types the matrix never shows give false.
        /// </summary>
        public bool ShowsType(LogicalComponentType type)
        {
            switch (type)
            {
                case LogicalComponentType.Microphone:
                    return _devInfo.GetMicrophoneCount(_productID) > 0;
                case LogicalComponentType.BasicMicrophone:
                    return _devInfo.GetBasicMicrophoneCount(_productID) > 0;
                case LogicalComponentType.LineInput:
                    return _devInfo.GetDeviceObjectCount(_productID, DeviceInfo.DeviceObject.LineInput) > 0;
                case LogicalComponentType.Output:
                    return _devInfo.GetDeviceObjectCount(_productID, DeviceInfo.DeviceObject.LineOutput) > 0;
                case LogicalComponentType.OutputGR:
                    return _devInfo.GetOutputGRCount(_productID) > 0;
                case LogicalComponentType.TelcoRx:
                case LogicalComponentType.TelcoTx:
                    return _devInfo.GetDeviceObjectCount(_productID, DeviceInfo.DeviceObject.Telco) > 0;
                case LogicalComponentType.DanteLineInput:
                case LogicalComponentType.DanteOutput:
                    return _devInfo.GetDeviceObjectCount(_productID, DeviceInfo.DeviceObject.Dante) > 0;
                default:
                    return false;
            }
        }
    }
}
