/*
 * Same pattern as the other device classes, but with 512 Dante channels. Every getter call builds
 * a new object whose ID is the index, attaches the one-node path built from the device's ObjectID
 * and this model's type, and returns it; nothing returned is stored here. An index at or above the
 * matching count returns null. SetLocationID also overwrites _Device.LocationID on each call,
 * including from the Device getter.
 */
using System;

namespace RmrProtocol
{
	public class CGreenRiver512 : IGreenRiver512
	{
		private CDevice _Device = new CDevice();

		public CGreenRiver512() { }

		~CGreenRiver512() { }

		public CDevice Device
		{
			get
			{
				object obj = _Device;
				SetLocationID(ref obj);
				return (obj as CDevice);
			}
			set { _Device = value; }
		}

		public uint BasicMicrophoneCount { get { return 6; } }

		public CBasicMicrophone GetBasicMicrophone(ushort index)
		{
			object obj = null;
			if (index < 6)
			{
				obj = new CBasicMicrophone();
				((CBasicMicrophone)obj).ID = index;
				SetLocationID(ref obj);
			}
			return (obj as CBasicMicrophone);
		}
		public uint DanteCount { get { return 512; } }

		public CDante GetDante(ushort index)
		{
			object obj = null;
			if (index < 512)
			{
				obj = new CDante();
				((CDante)obj).ID = index;
				SetLocationID(ref obj);
			}
			return (obj as CDante);
		}
		public uint OutputGRCount { get { return 6; } }

		public COutputGR GetOutputGR(ushort index)
		{
			object obj = null;
			if (index < 6)
			{
				obj = new COutputGR();
				((COutputGR)obj).ID = index;
				SetLocationID(ref obj);
			}
			return (obj as COutputGR);
		}

		protected void SetLocationID(ref object obj)
		{
			CIDNode node = new CIDNode();
			node.ObjectID = _Device.ObjectID;
			// This model's type goes into the root node, so the same ObjectID under another device
			// class gives a different path.
			node.Type = (byte)Constants.EDevices.GreenRiver512;
			CIDNode[] nodes = new CIDNode[1] { node };

			_Device.LocationID.VersionNumber = 1;
			_Device.LocationID.Count = 1;
			_Device.LocationID.IDNode = nodes;

			C1Packet.SPayload temp_subpayload_locationid;
			_Device.LocationID.GetPayloadData(out temp_subpayload_locationid);
			_Device.LocationID.TotalSize = temp_subpayload_locationid.Header.PayloadLength;
			if (obj is CDevice)
			{
				((CDevice)obj).SetLocationNodes(nodes, true);
			}
			else if (obj is CBasicMicrophone)
			{
				((CBasicMicrophone)obj).SetLocationNodes(nodes, true);
			}
			else if (obj is CDante)
			{
				((CDante)obj).SetLocationNodes(nodes, true);
			}
			else if (obj is COutputGR)
			{
				((COutputGR)obj).SetLocationNodes(nodes, true);
			}
		}
	}
}
