/*
 * Produces channel property objects for the GreenRiver64, GreenRiver128 and GreenRiver256 products
 * by configuring a cached CGreenRiver model and asking it for the item at an index. Two static
 * instances are kept. One is sized with the product's current Dante channel count and serves
 * microphone and output lookups. The other is sized with the product's maximum count plus an
 * expansion card's channels and serves Dante input and output lookups. Each call rewrites the
 * channel counts on its shared instance before reading from it, and every other product gets null.
 */
using IxteLix;

using static Common.Utahsystem;

namespace Common.Devices
{
    public class DeviceChannelPropertyObjectFactory
    {
        /// <summary>
        /// Created lazily on first use and then reused; sized with current rather than maximum
        /// Dante counts.
        /// </summary>
        static private CGreenRiver _greenRiverLocIDDevice = null;
        /// <summary>
        /// Shared by the input and output methods, so whichever runs last leaves its counts on the
        /// instance.
        /// </summary>
        static private CGreenRiver _greenRiverLocIDMaxDantes = null;

        public DeviceChannelPropertyObjectFactory() { }

        //gets routabletype property objects
        static public CChannel GetPropertyObject(DeviceInfo.ProductID devType, RoutableType routableType, 
            ushort connectorIndex = 0)
        {
            switch (devType)
            {
                case DeviceInfo.ProductID.GreenRiver64:
                case DeviceInfo.ProductID.GreenRiver128:
                case DeviceInfo.ProductID.GreenRiver256:
                    if (_greenRiverLocIDDevice == null)
                    {
                        _greenRiverLocIDDevice = new CGreenRiver();
                    }

                    _greenRiverLocIDDevice.GRDevice.DeviceType = 1;
                    DeviceInfo devInfo = new DeviceInfo();
                    // Input and output Dante counts both take the product's current channel count
                    // from DeviceInfo, cast to uint for the model.
                    _greenRiverLocIDDevice.DanteInputCount = (uint)(devInfo.GetDanteChannelCount(devType));
                    _greenRiverLocIDDevice.DanteOutputCount = (uint)(devInfo.GetDanteChannelCount(devType));
                    _greenRiverLocIDDevice.BasicMicrophoneCount = (uint)devInfo.GetBasicMicrophoneCount(devType);
                    _greenRiverLocIDDevice.OutputGRCount = (uint)devInfo.GetOutputGRCount(devType);


                    // Only BasicMicrophone and OutputGR are served, with connectorIndex selecting
                    // the item within that kind; any other routable type breaks out and the method
                    // returns null.
                    switch (routableType)
                    {
                        case RoutableType.BasicMicrophone:
                            return _greenRiverLocIDDevice.GetBasicMicrophone(connectorIndex);

                        case RoutableType.OutputGR: 
                            return _greenRiverLocIDDevice.GetOutputGR(connectorIndex);

                        default:
                            break;
                    }

                    break;

                default:
                    break;
            }

            return null;
        }

        static public CDanteInput GetDanteInputPropObject(DeviceInfo.ProductID devType, 
            DeviceCardInfo.DeviceCardType devCardType, ushort danteIndex)
        {
            DeviceInfo devInfo;

            switch (devType)
            {
                case DeviceInfo.ProductID.GreenRiver64:
                case DeviceInfo.ProductID.GreenRiver128:
                case DeviceInfo.ProductID.GreenRiver256:
                    if (_greenRiverLocIDMaxDantes == null)
                    {
                        _greenRiverLocIDMaxDantes = new CGreenRiver();
                    }

                    devInfo = new DeviceInfo();

                    _greenRiverLocIDMaxDantes.GRDevice.DeviceType = 1;

                    // Uses the product's maximum Dante channel count rather than the current count
                    // that GetPropertyObject uses.
                    _greenRiverLocIDMaxDantes.DanteInputCount = devInfo.GetMaxDanteChannelCount(devType);
                    _greenRiverLocIDMaxDantes.DanteOutputCount = devInfo.GetMaxDanteChannelCount(devType);
                    _greenRiverLocIDMaxDantes.BasicMicrophoneCount = (uint)devInfo.GetBasicMicrophoneCount(devType);
                    _greenRiverLocIDMaxDantes.OutputGRCount = (uint)devInfo.GetOutputGRCount(devType);

                    // Expansion counts come from the card type; for example DanteCard128 gives 128
                    // inputs and 128 outputs, while None gives 0.
                    _greenRiverLocIDMaxDantes.ExpDanteInputCount = (uint)DeviceCardInfo.GetDanteChannelCount(devCardType);
                    _greenRiverLocIDMaxDantes.ExpDanteOutputCount = (uint)DeviceCardInfo.GetDanteChannelCount(devCardType);

                    // Without a card the index addresses the built-in Dante inputs; with any card
                    // it addresses the expansion inputs instead.
                    if (devCardType == DeviceCardInfo.DeviceCardType.None)
                    {
                        return _greenRiverLocIDMaxDantes.GetDanteInput(danteIndex);
                    }
                    else
                    {
                        CExpDanteInput srcExpDante = _greenRiverLocIDMaxDantes.GetExpDanteInput(danteIndex);
                        // The expansion item is returned as a new CDanteInput so callers get one
                        // type either way; only ID, LocationID, Name and SecondaryName are copied.
                        CDanteInput destDante = new CDanteInput();

                        destDante.ID = srcExpDante.ID;
                        destDante.LocationID = srcExpDante.LocationID;
                        destDante.Name = srcExpDante.Name;
                        destDante.SecondaryName = srcExpDante.SecondaryName;

                        return destDante;
                    }

                default:
                    break;
            }

            return null;
        }

        static public CDanteOutput GetDanteOutputPropObject(DeviceInfo.ProductID devType, 
            DeviceCardInfo.DeviceCardType devCardType, ushort danteIndex)
        {
            DeviceInfo devInfo;

            switch (devType)
            {
                case DeviceInfo.ProductID.GreenRiver64:
                case DeviceInfo.ProductID.GreenRiver128:
                case DeviceInfo.ProductID.GreenRiver256:
                    if (_greenRiverLocIDMaxDantes == null)
                    {
                        _greenRiverLocIDMaxDantes = new CGreenRiver();
                    }

                    devInfo = new DeviceInfo();
                    // Same sizing as the input method, applied to the same shared instance, so
                    // input and output lookups see identical counts for the same arguments.
                    _greenRiverLocIDMaxDantes.DanteInputCount = devInfo.GetMaxDanteChannelCount(devType);
                    _greenRiverLocIDMaxDantes.DanteOutputCount = devInfo.GetMaxDanteChannelCount(devType);
                    _greenRiverLocIDMaxDantes.BasicMicrophoneCount = (uint)devInfo.GetBasicMicrophoneCount(devType);
                    _greenRiverLocIDMaxDantes.OutputGRCount = (uint)devInfo.GetOutputGRCount(devType);

                    _greenRiverLocIDMaxDantes.ExpDanteInputCount = (uint)DeviceCardInfo.GetDanteChannelCount(devCardType);
                    _greenRiverLocIDMaxDantes.ExpDanteOutputCount = (uint)DeviceCardInfo.GetDanteChannelCount(devCardType);

                    // None selects a built-in Dante output; any other card type, TesiraForteDante
                    // included, selects an expansion output, and DeviceCardInfo gives that type an
                    // expansion count of 0.
                    if (devCardType == DeviceCardInfo.DeviceCardType.None)
                    {
                        return _greenRiverLocIDMaxDantes.GetDanteOutput(danteIndex);
                    }
                    else
                    {
                        CExpDanteOutput srcExpDante = _greenRiverLocIDMaxDantes.GetExpDanteOutput(danteIndex);
                        // Copies the same four fields as the input path into a fresh CDanteOutput.
                        CDanteOutput destDante = new CDanteOutput();

                        destDante.ID = srcExpDante.ID;
                        destDante.LocationID = srcExpDante.LocationID;
                        destDante.Name = srcExpDante.Name;
                        destDante.SecondaryName = srcExpDante.SecondaryName;

                        return destDante;
                    }

                default:
                    break;
            }

            // Reached only for products outside the three GreenRiver IDs.
            return null;
        }
    }
}
