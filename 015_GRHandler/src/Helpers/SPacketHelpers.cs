using IxteLix;
using IxteLix.Constants;

namespace GRHandler.Helpers
    {
    public static class SPacketHelpers
        {
        /// <summary>
        /// Takes a location ID, propertyId and a value and returns a C1Packet.SPacket
        /// that can be encrypted and sent directly to the device
        /// </summary>
        /// <param name="locationID"></param>
        /// <param name="propertyID"></param>
        /// <param name="dataType"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static C1Packet.SPacket PropertyToSPacket(CLocationID locationID, uint propertyID, EDataType dataType, object value)
            {
            // PropertyTypeID carries the data type as a byte, so the receiver knows how to read
            // ValueArray.
            var setValue = new CSetValue
                {
                LocationID = locationID,
                PropertyID = propertyID,
                PropertyTypeID = (byte)dataType
                };

            // ValueArrayLength is taken from the serialized bytes, so the declared length always
            // matches the array sent.
            var valueArray = C1Packet.ObjectToBytes((byte)dataType, value);
            setValue.ValueArrayLength = (uint)valueArray.Length;
            setValue.ValueArray = valueArray;

            return setValue.GetPacketData(); ;
            }

        public static C1Packet.SPacket CreateGetValueSPacket (CLocationID locationID, uint propertyID)
            {
            // A get request carries only the location and the property. No type or value is sent.
            var getValue = new CGetValue ()
                {
                LocationID = locationID,
                PropertyID = propertyID,
                };

            return getValue.GetPacketData ();
            }
        }
    }
