using System;
using System.Xml.Schema;
using System.Collections.Generic;
using IxteLix;
using Common.Interfaces;
using System.Resources;
using Common.Devices;
using System.Linq;
using static Common.Utahsystem;

namespace Model
{
	public class Serializer
	{
		/// <summary>
		/// Static method to generate the SDF data (in a CFileContainer.) passed in as a byte array 
		/// </summary>
		/// <param name="kernel">Kernel that will be serialized into a byte array</param>
		/// <param name="majorVersion">Major Version</param>
		/// <param name="minorVersion">Minor Version</param>
		/// <returns>Byte array containing the serialized file container</returns>
		public static byte[] GenerateSDFForFileSerialization( Kernel kernel, int majorVersion, int minorVersion )
		{
			CKernel kern = ProduceCKernel( kernel );
			CFileContainer file = new CFileContainer()
			{
				Kernel = kern,
				Version =
				{
					Major = (byte)majorVersion,
					Minor = (byte)minorVersion
				}
			};
			return C1Packet.PacketToByteArray( file.GetPacketData() );
		}

		/// <summary>
		/// Devices are placed in stack order. Each array slot matches a position in
		/// GetAllDevicesByStackOrder.
		/// </summary>
		public static CKernel ProduceCKernel( Kernel kernel )
		{
			CKernel retVal = ( kernel.GetRmrObject() as CKernel );
			int deviceCount = 0;
			List<Device> deviceList = kernel.GetAllDevicesByStackOrder();
			CGRDevice[] deviceArray = new CGRDevice[ deviceList.Count ];
			if ( deviceList.Count > 0 )
			{
				deviceCount = 0;
				foreach ( var device in deviceList )
				{
					CGRDevice dev = device.GetRmrObject();
					deviceArray[ deviceCount++ ] = dev;
				}
			}
			retVal.Devices = deviceArray;
			CPhysicalRoom sysRoom = kernel.GetSystemRoom().GetRmrObject();
			retVal.SystemRoom = sysRoom;
			deviceCount = 0;
			// The array is sized by GetNumberPhysicalRooms. The room list must not hold more
			// entries than that count, or the indexing overflows.
			CPhysicalRoom[] pRoomArray = new CPhysicalRoom[ kernel.GetNumberPhysicalRooms() ];
			foreach ( var pRoom in kernel.GetPhysicalRoomList() )
			{
				CPhysicalRoom prm = pRoom.GetRmrObject();
				pRoomArray[ deviceCount++ ] = prm;
			}
			retVal.PhysicalRooms = pRoomArray;
			return retVal;
		}
		
		/// <summary>
		/// Returns major, minor, payload length, product and card type. It returns null when the
		/// packet cannot be loaded into a file container.
		/// </summary>
		public Tuple<int, int, int, DeviceInfo.ProductID, DeviceCardInfo.DeviceCardType> GetFileVersionAndCardTypeInfo( int applicationVersion, byte[] sdfByteArray, uint deviceID )
		{
			Tuple<int, int, int, DeviceInfo.ProductID, DeviceCardInfo.DeviceCardType> retVal;
			DeviceInfo.ProductID productID = 0;
			DeviceCardInfo.DeviceCardType cardType = 0;
			uint index = 0;
			var packet = C1Packet.ByteArrayToPacket( sdfByteArray, ref index );
			// The length reported is the packet header's payload length, not the size of
			// sdfByteArray.
			var sdfByteArrayLength = packet.Payload.Header.PayloadLength;
			CFileContainer file = new CFileContainer();
			try
			{
				if ( !file.SetPacketData( packet ) )
				{
					return null;
				}
			}
			catch
			{
				return null;
			}

			// first check the version information in the file.
			// If the major version does not match the application version, no reason to go any further.
			if ( applicationVersion != file.Version.Major )
			{
				retVal = new Tuple<int, int, int, DeviceInfo.ProductID, DeviceCardInfo.DeviceCardType>( file.Version.Major, file.Version.Minor, (int)sdfByteArrayLength, 0, 0 );
				return retVal;
			}
			
			// create a new kernel. We want to know about the card that is in the file.
			Kernel kern = new Kernel( false, Kernel.UtahMode.GreenRiver );
			// populate it and get a status
			if ( kern.PopulateKernelFromRmrObject( file.Kernel, null ) )
			{
				try
				{
					// The product is taken from the first device ID. Any failure, such as having
					// no devices, leaves it as zero.
					productID = kern.GetDevice( kern.GetDeviceIDs()[ 0 ] ).ProductID;
				}
				catch ( Exception )
				{
				}
				try
				{
					// Only slot 0 of the given deviceID is inspected.
					if ( kern.HasDeviceCardInSlot( deviceID, 0 ) )
					{
						cardType = kern.GetCardType( deviceID, 0 );
					}
				}
				catch ( Exception )
				{
					cardType = 0;
				}
				retVal = new Tuple<int, int, int, DeviceInfo.ProductID, DeviceCardInfo.DeviceCardType>( file.Version.Major, file.Version.Minor, (int)sdfByteArrayLength, productID, cardType );
			}
			else
			{
				// When the kernel cannot be populated, the length is reported as 0. This separates
				// the case from a successful read.
				retVal = new Tuple<int, int, int, DeviceInfo.ProductID, DeviceCardInfo.DeviceCardType>( file.Version.Major, file.Version.Minor, 0, 0, 0 );
			}
			
			return retVal;
		}
		
		/// <summary>
		/// Parses the contents of an SDF into it's object representation.
		/// </summary>
		/// <param name="byteArray">SDF containing instructions for entire system</param>
		/// <returns>The new Kernel object containing the custom data contents from the SDF</returns>
		public Kernel DeserializeDSSDF( byte[] byteArray, ICommandConsumer commandConsumer = null )
		{
			uint packetIndex = 0;
			var packet = C1Packet.ByteArrayToPacket( byteArray, ref packetIndex );
			CFileContainer file = new CFileContainer();
			if ( !file.SetPacketData( packet ) )
			{
				return null;
			}
			Kernel kernel = new Kernel( false, Kernel.UtahMode.GreenRiver );
			if ( !kernel.PopulateKernelFromRmrObject( file.Kernel, commandConsumer ) )
			{
				return null;
			}
			return kernel;
		}
	}
}
