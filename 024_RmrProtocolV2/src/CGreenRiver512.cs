/*
 * Wraps a CDevice and gives out channel objects for it: six basic microphones, six OutputGR
 * outputs, and Dante inputs and outputs up to their settable counts. Those counts start at 0, so
 * the Dante getters return null until they are set. Each getter returns a new object with its ID
 * set to the index, so changes made to a returned object are not kept here. SetLocationID then
 * gives the object a one-node device path.
 */
using System;

namespace RmrProtocol_V2
{
	#region Class Definition
	public class CGreenRiver512 : IGreenRiver512
	{
		private uint _DanteInputCount;
		private uint _DanteOutputCount;

		private CDevice _Device = new CDevice();
		
		public CGreenRiver512()
		{}

		~CGreenRiver512()
		{}
		
		public CDevice Device
		{
			// Each read rebuilds the device's LocationID as a one-node path.
			get
			{
				object obj = _Device;
				SetLocationID(ref obj);
				return obj as CDevice;
			}
			set { _Device = value; }
		}

		public uint BasicMicrophoneCount { get { return 6; } }
		public CBasicMicrophone GetBasicMicrophone(ushort index)
		{
			object obj = null;
			if(index < 6)
			{
				obj = new CBasicMicrophone();
				((CBasicMicrophone)obj).ID = index;
				SetLocationID(ref obj);
			}
			return obj as CBasicMicrophone;
		}
		
		public uint DanteInputCount
		{
			get { return _DanteInputCount; }
			set { _DanteInputCount = value; }
		}
		
		public CDanteInput GetDanteInput(ushort index)
		{
			object obj = null;
			if (index < _DanteInputCount)
			{
				obj = new CDanteInput();
				((CDanteInput)obj).ID = index;
				SetLocationID(ref obj);
			}
			return obj as CDanteInput;
		}
		public uint OutputGRCount { get { return 6; } }
		public COutputGR GetOutputGR(ushort index)
		{
			object obj = null;
			if(index < 6)
			{
				obj = new COutputGR();
				((COutputGR)obj).ID = index;
				SetLocationID(ref obj);
			}
			return obj as COutputGR;
		}

		public uint DanteOutputCount
		{
			get { return _DanteOutputCount; }
			set { _DanteOutputCount = value; }
		}
		
		public CDanteOutput GetDanteOutput(ushort index)
		{
			object obj = null;
			if (index < _DanteOutputCount)
			{
				obj = new CDanteOutput();
				((CDanteOutput)obj).ID = index;
				SetLocationID(ref obj);
			}
			return obj as CDanteOutput;
		}


		/// <summary>
		/// Writes a one-node path (the device's ObjectID, node type 7) into the device's
		/// LocationID. TotalSize is set after IDNode because it is computed by serializing the
		/// path. The same node array then goes to SetLocationNodes of a device, microphone, Dante
		/// input, OutputGR or Dante output; objects of any other type are left unchanged.
		/// </summary>
		protected void SetLocationID(ref object obj)
		{
			CIDNode node = new CIDNode();
			node.ObjectID = _Device.ObjectID;
			node.Type = 7;

			CIDNode[] nodes = new CIDNode[1];
			nodes[0] = node;

			_Device.LocationID.VersionNumber = 1;
			_Device.LocationID.Count = 1;
			_Device.LocationID.IDNode = nodes;
			C1Packet.SPayload tempLocationID;
			_Device.LocationID.GetPayloadData(out tempLocationID);
			_Device.LocationID.TotalSize = tempLocationID.Header.PayloadLength;
			if(obj is CDevice)
			{
				((CDevice)obj).SetLocationNodes(nodes);
			}
			else if(obj is CBasicMicrophone)
			{
				((CBasicMicrophone)obj).SetLocationNodes(nodes);
			}
			else if (obj is CDanteInput)
			{
				((CDanteInput)obj).SetLocationNodes(nodes);
			}
			else if (obj is COutputGR)
			{
				((COutputGR)obj).SetLocationNodes(nodes);
			}
			else if (obj is CDanteOutput)
			{
				((CDanteOutput)obj).SetLocationNodes(nodes);
			}
		}
	};
	#endregion
}
