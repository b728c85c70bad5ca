/*
 * Represents a root unit with six microphones, six output lines and 256 Dante channels. It creates
 * a new object for each valid index and returns null past the count. Every hand-out, and every
 * read of Device or BoxDev, runs SetLocationID. That call rebuilds the owned device's location ID
 * as a single node holding type number 6 and the device's object ID.
 */
using System;

namespace DorbeMex
{
	public class CGR256 : IGR256
	{
		private const ushort GR256PropertyType = 6;
		private CDevice		    _Device = new CDevice();
		private CBoxDev				_BoxDev = new CBoxDev();
		public CGR256()
		{
			/// Create default type
		}
		~CGR256()
		{
			/// Destruction of any allocated classes is handled automatically by the garbage collector
		}
		#region GR256
		public uint MicrophoneCount
		{
			get
			{
				return 6;
			}
		}
		/// <summary>
		/// Each call makes a fresh microphone with the index as its ID; indexes from 6 up yield
		/// null.
		/// </summary>
		public CMicrophone GetMicrophone(ushort index)
		{
			object retValue = null;
			if ( index < 6 )
			{
				retValue = new CMicrophone();
				((CMicrophone)retValue).ID = index;
				SetLocationID(ref retValue);
			}
			return retValue as CMicrophone;
		}
		public uint OutputLineCount
		{
			get
			{
				return 6;
			}
		}
		public COutputLine GetOutputLine(ushort index)
		{
			object retValue = null;
			if ( index < 6 )
			{
				retValue = new COutputLine();
				((COutputLine)retValue).ID = index;
				SetLocationID(ref retValue);
			}
			return retValue as COutputLine;
		}
		public uint DanteCount
		{
			get
			{
				return 256;
			}
		}
		public CDante GetDante(ushort index)
		{
			object retValue = null;
			if ( index < 256 )
			{
				retValue = new CDante();
				((CDante)retValue).ID = index;
				SetLocationID(ref retValue);
			}
			return retValue as CDante;
		}
		#endregion
        public CDevice Device
        {
            get
            {
                // The same stored device is returned each time, with its location ID refreshed
                // first. Setting Device to null makes later reads and hand-outs throw inside
                // SetLocationID.
                object retValue = _Device;
                SetLocationID(ref retValue);
                return retValue as CDevice;
            }
            set
            {
                _Device = value;
            }
        }
        public CBoxDev BoxDev
        {
            get
            {
                object retValue = _BoxDev;
                SetLocationID(ref retValue);
                return retValue as CBoxDev;
            }
            set
            {
                _BoxDev = value;
            }
        }
		protected void SetLocationID(ref object obj)
		{
			/// Set the location ID of the device to this root device and
			/// pass the location nodes on to the object if it is a device.
			RmrProtocol.CIDNode idNode = new RmrProtocol.CIDNode();
            // The node takes the object ID of whichever device is stored at the time of the call.
            idNode.ObjectID = _Device.ObjectID;
			idNode.Type = GR256PropertyType;
			RmrProtocol.CIDNode[] idNodes = new RmrProtocol.CIDNode[1];
			idNodes[0] = idNode;
			_Device.LocationID.VersionNumber = 1;
			_Device.LocationID.Count = 1;
			_Device.LocationID.IDNode = idNodes;
			C1Packet.SPayload payload;
			_Device.LocationID.GetPayloadData(out payload);
			// TotalSize is set last because it is read from the serialized form of the location ID
			// just filled in.
			_Device.LocationID.TotalSize = payload.Header.PayloadLength;

			// The nodes are pushed only into a CDevice; any other object passes through untouched.
			if ( obj is CDevice )
			{
				((CDevice)obj).SetLocationNodes(idNodes, true);
			}
		}
    };/// CGR256
	/// /////////////////////////////////////////////////
}
