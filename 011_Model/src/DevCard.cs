/*
 * Describes a card in a device slot: its own ID, the owning device's ID, the slot number, the card
 * type and the Dante channel count. ID, device and slot are fixed at construction. The card type
 * and channel count can be changed only from within this assembly.
 */
using Common;
using Common.Devices;

namespace Model
{
    public class DevCard : ModelNotifyChanged
    {
        private uint _ID;
        private uint _deviceID;
        private ushort _deviceSlot;
        private DeviceCardInfo.DeviceCardType _devCardType;
		private ushort _danteChannelCount;

		public DevCard(uint id, uint deviceID, ushort deviceSlot, 
			DeviceCardInfo.DeviceCardType devCardType, ushort danteChannelCount)
        {
            _ID = id;
            _deviceID = deviceID;
            _deviceSlot = deviceSlot;
            _devCardType = devCardType;
			_danteChannelCount = danteChannelCount;
              
        }

        public uint ID
        {
            get { return _ID; }
        }

        public uint DeviceID
        {
            get { return _deviceID; }
        }

        public ushort DeviceSlot
        {
            get { return _deviceSlot; }
        }

        public DeviceCardInfo.DeviceCardType DevCardType
        {
            get { return _devCardType; }

			internal set
			{
				_devCardType = value;
			}
        }

		public ushort DanteChannelCount
        {
			get
			{
				return _danteChannelCount;
			}

			internal set
			{
				_danteChannelCount = value;
			}
        }

    }
}
