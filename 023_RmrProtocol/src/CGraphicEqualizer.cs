/*
 * Holds the state of one ten-band graphic equalizer (band gains, an ID and an on/off flag), checks
 * changes against the ranges given by the static metadata properties, and converts that state to
 * and from a packed C1Packet payload. All values live in one private struct. The property setters
 * guard it, while the bulk paths (SetDefaultValues, SetValues, SetPayloadData) write bands through
 * the array that the EqFilter getter returns. SetLocationNodes builds this object's location path
 * from a parent's nodes. GetLocalObject, SetLocalObject, GetValue and SetValue then use that path
 * to decide whether a request addresses this object, with child lookup left to subclasses.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace RmrProtocol
{
	public class CGraphicEqualizer : IGraphicEqualizer, INotifyPropertyChanged
	{
		/// <summary>
		/// Backing store for every property. The bytes sent on the wire are built field by field in
		/// GetPayloadData, not taken from this struct's layout.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
		private struct SGraphicEqualizer
		{
			public float[] EqFilter;
			public UInt32 ID;
			public byte Enable;
		}

		private SGraphicEqualizer _GraphicEqualizer = new SGraphicEqualizer();
		/// <summary>
		/// Path of ID nodes that locates this equalizer. SetLocationNodes fills it, and
		/// GetLocalObject and SetLocalObject compare against it.
		/// </summary>
		private CLocationID _LocationID = new CLocationID();

		public CGraphicEqualizer()
		{
			_GraphicEqualizer.EqFilter = new float[10];
			SetDefaultValues();
		}

		public CGraphicEqualizer(CGraphicEqualizer graphicequalizer)
			: this()
		{
			// this() first gives a ten-band array and default values, so SetValues can write each
			// band index. The source's LocationID object is taken by reference, not duplicated.
			SetValues(graphicequalizer);
		}

		~CGraphicEqualizer() { }

		public float[] EqFilter
		{
			// Returns the internal array itself, so writing EqFilter[i] changes a band directly,
			// with no range check and no change notification. SetEqFilter is the checked way to
			// change one band.
			get { return _GraphicEqualizer.EqFilter; }
			set {
				// Every element is checked before anything is stored, so an out-of-range value
				// throws and leaves the old bands untouched.
				for (int index = 0; index < value.Length; index++)
				{
					if (!IsValidEqFilter(value[index]))
					{
						throw new ArgumentOutOfRangeException("value[" + index + "]", "value is out of range");
					}
				}
				// Copies into a fresh zeroed array of the current length (ten), so a shorter input
				// clears the remaining bands. For example, a 3-element array sets bands 0-2 and
				// leaves bands 3-9 at 0. Unlike ID and Enable, no PropertyChanged is raised.
				_GraphicEqualizer.EqFilter = new float[_GraphicEqualizer.EqFilter.Length];
				value.CopyTo(_GraphicEqualizer.EqFilter, 0);
			}
		}

		public float GetEqFilter(int index)
		{
			// Unlike SetEqFilter, a bad index throws here instead of returning false.
			if (index < 0 || index >= 10)
			{
				throw new ArgumentOutOfRangeException("index", "index is out of range");
			}

			return _GraphicEqualizer.EqFilter[index];
		}

		public bool SetEqFilter(int index, float eqfilter)
		{
			bool success = false;
			// A bad index or an out-of-range gain is reported only through the false result;
			// nothing is stored and nothing is thrown.
			if (index >= 0 && index < 10 && IsValidEqFilter(eqfilter))
			{
				_GraphicEqualizer.EqFilter[index] = eqfilter;
				success = true;
			}

			return success;
		}

		public UInt32 ID
		{
			get { return _GraphicEqualizer.ID; }
			set
			{
				// Values that fail IsValidID (anything above 4294967040) are dropped silently,
				// with no exception and no event.
				if (IsValidID(value))
				{
					_GraphicEqualizer.ID = value;
					OnPropertyChanged("ID");
				}
			}
		}

		public byte Enable
		{
			get { return _GraphicEqualizer.Enable; }
			set
			{
				if (IsValidEnable(value))
				{
					// A value of 2 is a toggle command, not a stored state: 0 becomes 1 and 1
					// becomes 0, so the stored value stays 0 or 1.
					if (value == 2)
					{
						_GraphicEqualizer.Enable = (byte)((_GraphicEqualizer.Enable == 0) ? _GraphicEqualizer.Enable + 1 : _GraphicEqualizer.Enable - 1);
					}
					else
					{
						_GraphicEqualizer.Enable = value;
					}
					// Raised whenever the value passes validation, even when it equals the old
					// one.
					OnPropertyChanged("Enable");
				}
			}
		}

		public CLocationID LocationID
		{
			get { return _LocationID; }
			// Replaces the reference. SetValues uses this setter, so a copy and its source end up
			// sharing one CLocationID object.
			set { _LocationID = value; }
		}

		/// <summary>
		/// Static metadata giving each property's range, step and protocol property ID. The
		/// validators and the GetValue/SetValue switch cases repeat these numbers as literals, so a
		/// change here must be made there as well.
		/// </summary>
		public static float EqFilter_Max { get { return 12; } }
		public static float EqFilter_Min { get { return -12; } }
		public static float EqFilter_Default { get { return 0; } }
		public static float EqFilter_Increment { get { return 0.5f; } }
		public static byte EqFilter_Precision { get { return 1; } }
		public static bool EqFilter_ReadOnly { get { return false; } }
		public static uint EqFilter_ArrayCount { get { return 10U; } }
		public static string EqFilter_Description { get { return "EqFilter is the array of bands for a graphic equalizer. band 0 = 32.25Hz, band 1 = 62.5Hz, band 2 = 125Hz, band 3 = 250Hz, band 4 = 500, band 5 = 1kHz, band 6 = 2kHz, band 7 = 4kHz, band 8 = 8kHz, band 9 = 16kHz."; } }
		public static UInt32 EqFilter_PropertyID { get { return 0x5e; } }
		public static UInt32 ID_Max { get { return 4294967040; } }
		public static UInt32 ID_Min { get { return 0; } }
		public static UInt32 ID_Default { get { return 0; } }
		public static UInt32 ID_Increment { get { return 1; } }
		public static byte ID_Precision { get { return 1; } }
		public static bool ID_ReadOnly { get { return false; } }
		public static uint ID_ArrayCount { get { return 0; } }
		public static string ID_Description { get { return "ID is a value that will uniquely identify an object."; } }
		public static UInt32 ID_PropertyID { get { return 0x9a; } }
		public static byte Enable_Max { get { return 2; } }
		public static byte Enable_Min { get { return 0; } }
		public static byte Enable_Default { get { return 0; } }
		public static byte Enable_Increment { get { return 1; } }
		public static byte Enable_Precision { get { return 1; } }
		public static bool Enable_ReadOnly { get { return false; } }
		public static uint Enable_ArrayCount { get { return 0; } }
		public static string Enable_Description { get { return "Enable will turn on or off the audio processing in the graphic EQ. 0 = off, 1 = on, 2 = toggle (used in commands only)."; } }
		public static UInt32 Enable_PropertyID { get { return 0x10057; } }

		public virtual void SetDefaultValues()
		{
			// Allocates a fresh array first, so resetting never alters an array that a caller
			// already received from the EqFilter getter.
			_GraphicEqualizer.EqFilter = new float[10];
			EqFilter[0] = 0;
			EqFilter[1] = 0;
			EqFilter[2] = 0;
			EqFilter[3] = 0;
			EqFilter[4] = 0;
			EqFilter[5] = 0;
			EqFilter[6] = 0;
			EqFilter[7] = 0;
			EqFilter[8] = 0;
			EqFilter[9] = 0;
			// ID and Enable go through their setters, so PropertyChanged fires for both.
			ID = 0;
			Enable = 0;
			LocationID.SetDefaultValues();
		}
		public void SetValues(CGraphicEqualizer graphicequalizer)
		{
			// Bands are copied one by one into this object's own array, unchecked, because the
			// getter hands back that array.
			EqFilter[0] = graphicequalizer.EqFilter[0];
			EqFilter[1] = graphicequalizer.EqFilter[1];
			EqFilter[2] = graphicequalizer.EqFilter[2];
			EqFilter[3] = graphicequalizer.EqFilter[3];
			EqFilter[4] = graphicequalizer.EqFilter[4];
			EqFilter[5] = graphicequalizer.EqFilter[5];
			EqFilter[6] = graphicequalizer.EqFilter[6];
			EqFilter[7] = graphicequalizer.EqFilter[7];
			EqFilter[8] = graphicequalizer.EqFilter[8];
			EqFilter[9] = graphicequalizer.EqFilter[9];
			ID = graphicequalizer.ID;
			Enable = graphicequalizer.Enable;
			// Reference assignment: both objects now share one CLocationID.
			LocationID = graphicequalizer.LocationID;
		}

		public override bool Equals(object other)
		{
			// Equal only when all ten bands, ID, Enable and LocationID (through
			// CLocationID.Equals) match. Any object that is not a CGraphicEqualizer gives false.
			return (other is CGraphicEqualizer) &&
				(_GraphicEqualizer.EqFilter[0] == ((CGraphicEqualizer)other)._GraphicEqualizer.EqFilter[0]) &&
				(_GraphicEqualizer.EqFilter[1] == ((CGraphicEqualizer)other)._GraphicEqualizer.EqFilter[1]) &&
				(_GraphicEqualizer.EqFilter[2] == ((CGraphicEqualizer)other)._GraphicEqualizer.EqFilter[2]) &&
				(_GraphicEqualizer.EqFilter[3] == ((CGraphicEqualizer)other)._GraphicEqualizer.EqFilter[3]) &&
				(_GraphicEqualizer.EqFilter[4] == ((CGraphicEqualizer)other)._GraphicEqualizer.EqFilter[4]) &&
				(_GraphicEqualizer.EqFilter[5] == ((CGraphicEqualizer)other)._GraphicEqualizer.EqFilter[5]) &&
				(_GraphicEqualizer.EqFilter[6] == ((CGraphicEqualizer)other)._GraphicEqualizer.EqFilter[6]) &&
				(_GraphicEqualizer.EqFilter[7] == ((CGraphicEqualizer)other)._GraphicEqualizer.EqFilter[7]) &&
				(_GraphicEqualizer.EqFilter[8] == ((CGraphicEqualizer)other)._GraphicEqualizer.EqFilter[8]) &&
				(_GraphicEqualizer.EqFilter[9] == ((CGraphicEqualizer)other)._GraphicEqualizer.EqFilter[9]) &&
				(_GraphicEqualizer.ID == ((CGraphicEqualizer)other)._GraphicEqualizer.ID) &&
				(_GraphicEqualizer.Enable == ((CGraphicEqualizer)other)._GraphicEqualizer.Enable) &&
				(_LocationID.Equals(((CGraphicEqualizer)other)._LocationID));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public virtual bool IsValid()
		{
			// Rechecks the stored values. This matters because bands written through the getter or
			// read from a payload skip validation.
			return IsValidEqFilter(_GraphicEqualizer.EqFilter[0]) &&
				IsValidEqFilter(_GraphicEqualizer.EqFilter[1]) &&
				IsValidEqFilter(_GraphicEqualizer.EqFilter[2]) &&
				IsValidEqFilter(_GraphicEqualizer.EqFilter[3]) &&
				IsValidEqFilter(_GraphicEqualizer.EqFilter[4]) &&
				IsValidEqFilter(_GraphicEqualizer.EqFilter[5]) &&
				IsValidEqFilter(_GraphicEqualizer.EqFilter[6]) &&
				IsValidEqFilter(_GraphicEqualizer.EqFilter[7]) &&
				IsValidEqFilter(_GraphicEqualizer.EqFilter[8]) &&
				IsValidEqFilter(_GraphicEqualizer.EqFilter[9]) &&
				IsValidID(_GraphicEqualizer.ID) &&
				IsValidEnable(_GraphicEqualizer.Enable);
		}

		/// <summary>
		/// Writes values in BitConverter's machine byte order: bands 0-9 at offsets 0, 4, ... 36,
		/// ID at 40, Enable at 44, then the LocationID sub-payload from offset 45. The buffer is
		/// therefore 45 bytes plus the sub-payload's PayloadLength. Any exception makes the method
		/// return false, leaving the payload partly built.
		/// </summary>
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool success = true;
			C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.GraphicEqualizer, 1);
			try
			{
				C1Packet.SPayload temp_subpayload_locationid = new C1Packet.SPayload();
				// LocationID is serialized first because its length decides the buffer size.
				_LocationID.GetPayloadData(out temp_subpayload_locationid);

				uint index = 0;

				uint payloadsize = 10 * sizeof(float) +
					sizeof(UInt32) +
					sizeof(byte) +
					temp_subpayload_locationid.Header.PayloadLength;
				payload.Payload = new byte[payloadsize];
				BitConverter.GetBytes(_GraphicEqualizer.EqFilter[0]).CopyTo(payload.Payload, index);
				index += sizeof(float);
				BitConverter.GetBytes(_GraphicEqualizer.EqFilter[1]).CopyTo(payload.Payload, index);
				index += sizeof(float);
				BitConverter.GetBytes(_GraphicEqualizer.EqFilter[2]).CopyTo(payload.Payload, index);
				index += sizeof(float);
				BitConverter.GetBytes(_GraphicEqualizer.EqFilter[3]).CopyTo(payload.Payload, index);
				index += sizeof(float);
				BitConverter.GetBytes(_GraphicEqualizer.EqFilter[4]).CopyTo(payload.Payload, index);
				index += sizeof(float);
				BitConverter.GetBytes(_GraphicEqualizer.EqFilter[5]).CopyTo(payload.Payload, index);
				index += sizeof(float);
				BitConverter.GetBytes(_GraphicEqualizer.EqFilter[6]).CopyTo(payload.Payload, index);
				index += sizeof(float);
				BitConverter.GetBytes(_GraphicEqualizer.EqFilter[7]).CopyTo(payload.Payload, index);
				index += sizeof(float);
				BitConverter.GetBytes(_GraphicEqualizer.EqFilter[8]).CopyTo(payload.Payload, index);
				index += sizeof(float);
				BitConverter.GetBytes(_GraphicEqualizer.EqFilter[9]).CopyTo(payload.Payload, index);
				index += sizeof(float);
				BitConverter.GetBytes(_GraphicEqualizer.ID).CopyTo(payload.Payload, index);
				index += sizeof(UInt32);
				payload.Payload[index++] = _GraphicEqualizer.Enable;
				C1Packet.PayloadToByteArray(temp_subpayload_locationid).CopyTo(payload.Payload, index);
				index += temp_subpayload_locationid.Header.PayloadLength;
				// Runs last, once Payload holds every byte, so the header length matches the
				// filled buffer.
				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
				success = false;
			}

			return success;
		}

		/// <summary>
		/// Reads the layout that GetPayloadData writes, in the same order. Any other payload type
		/// returns false with nothing changed. A short or malformed buffer is caught and returns
		/// false, but fields read before the failure keep their new values.
		/// </summary>
		public virtual bool SetPayloadData(C1Packet.SPayload payload,
			bool isCopy = false)
		{
			bool success = true;
			if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.GraphicEqualizer)
			{
				try
				{
					uint index = 0;
					// Bands go straight into the array through the getter, so out-of-range gains
					// are stored unchecked; IsValid can detect them afterwards.
					EqFilter[0] = BitConverter.ToSingle(payload.Payload, (int)index);
					index += sizeof(float);
					EqFilter[1] = BitConverter.ToSingle(payload.Payload, (int)index);
					index += sizeof(float);
					EqFilter[2] = BitConverter.ToSingle(payload.Payload, (int)index);
					index += sizeof(float);
					EqFilter[3] = BitConverter.ToSingle(payload.Payload, (int)index);
					index += sizeof(float);
					EqFilter[4] = BitConverter.ToSingle(payload.Payload, (int)index);
					index += sizeof(float);
					EqFilter[5] = BitConverter.ToSingle(payload.Payload, (int)index);
					index += sizeof(float);
					EqFilter[6] = BitConverter.ToSingle(payload.Payload, (int)index);
					index += sizeof(float);
					EqFilter[7] = BitConverter.ToSingle(payload.Payload, (int)index);
					index += sizeof(float);
					EqFilter[8] = BitConverter.ToSingle(payload.Payload, (int)index);
					index += sizeof(float);
					EqFilter[9] = BitConverter.ToSingle(payload.Payload, (int)index);
					index += sizeof(float);
					// With isCopy, ID and LocationID keep their values, but index still moves past
					// the ID bytes so that Enable is read from offset 44.
					if (!isCopy) //Do not update source object ONLY
					{
						ID = BitConverter.ToUInt32(payload.Payload, (int)index);
					}
					index += sizeof(UInt32);
					// Goes through the Enable setter, so a received 2 toggles the current state
					// and values above 2 are ignored.
					Enable = payload.Payload[index++];
					if (!isCopy) //Do not update source object ONLY
					{
						// ByteArrayToPayload advances index by ref past the sub-payload.
						C1Packet.SPayload temp_subpayload_locationid = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
						LocationID.SetPayloadData(temp_subpayload_locationid, isCopy);
					}
				}
				catch
				{
					success = false;
				}
			}
			else
			{
				success = false;
			}
			return success;
		}

		/// <summary>
		/// Builds this equalizer's path as the parent's nodes followed by one node for itself
		/// (ObjectID = current ID), so ID must be set before calling. For example, a one-node
		/// device path gives Count 2, with this node last. With addNode false, nothing changes.
		/// </summary>
		public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if (addNode)
			{
				CIDNode node = new CIDNode();
				node.ObjectID = ID;
				node.Type = (byte)Constants.EObjects.GraphicEqualizer;
				CIDNode[] temp_nodes = new CIDNode[nodes.Length + 1];

				for (int index = 0; index < nodes.Length; index++)
				{
					temp_nodes[index] = nodes[index];
				}
				temp_nodes[temp_nodes.Length - 1] = node;

				LocationID.VersionNumber = 1;
				// The byte cast keeps only the low 8 bits of the node count.
				LocationID.Count = (byte)temp_nodes.Length;
				LocationID.IDNode = temp_nodes;

				C1Packet.SPayload temp_subpayload_locationid;
				// Serialized after IDNode is set, so TotalSize reflects the new node list.
				LocationID.GetPayloadData(out temp_subpayload_locationid);
				LocationID.TotalSize = temp_subpayload_locationid.Header.PayloadLength;
			}
		}

		/// <summary>
		/// Treats this object's path as a prefix of the requested one. Equal length with all nodes
		/// equal returns this. A longer matching request goes to GetLocalObjectFromChild. A shorter
		/// request or any differing node returns null. For example, local [device, eq] against
		/// [device, eq, x] reaches the child hook, which returns null here.
		/// </summary>
		public virtual object GetLocalObject(CLocationID locationid)
		{
			object obj_return = null;
			CLocationID local_locationid = LocationID;
			if (local_locationid.Count <= locationid.Count)
			{
				bool success = true;
				for (ushort index = 0; index < local_locationid.Count; index++)
				{
					if (!local_locationid.IDNode[index].Equals(locationid.IDNode[index]))
					{
						success = false;
						break;
					}
				}
				if (success)
				{
					if (locationid.Count > local_locationid.Count)
					{
						obj_return = GetLocalObjectFromChild(locationid);

					}
					else
					{
						obj_return = this;
					}
				}
			}
			return obj_return;
		}

		/// <summary>
		/// Uses the same prefix match as GetLocalObject. On an exact match it copies every value
		/// from obj with SetValues, and it returns false when obj is not a CGraphicEqualizer.
		/// </summary>
		public virtual bool SetLocalObject(CLocationID locationid,
			object obj)
		{
			bool success_return = false;
			CLocationID local_locationid = LocationID;
			if (local_locationid.Count <= locationid.Count)
			{
				bool success = true;
				for (ushort index = 0; index < local_locationid.Count; index++)
				{
					if (!local_locationid.IDNode[index].Equals(locationid.IDNode[index]))
					{
						success = false;
						break;
					}
				}
				if (success)
				{
					if (locationid.Count > local_locationid.Count)
					{
						success_return = SetLocalObjectToChild(locationid, obj);
					}
					else
					{
						if (obj is CGraphicEqualizer)
						{
							SetValues((CGraphicEqualizer)obj);
							success_return = true;
						}
					}
				}
			}
			return success_return;
		}

		/// <summary>
		/// When the location matches, the property ID selects EqFilter (0x5e), ID (0x9a) or Enable
		/// (0x10057) of this instance. Unknown IDs and unmatched locations give null. EqFilter
		/// comes back as the live internal array.
		/// </summary>
		public virtual object GetValue(CLocationID locationid,
			UInt32 propertyid)
		{
			object obj_return = null;
			object source = GetLocalObject(locationid);
			if (source != null)
			{
				if (source is CGraphicEqualizer)
				{
					switch (propertyid)
					{
						case 0x5e:
							obj_return = EqFilter;
							break;
						case 0x9a:
							obj_return = ID;
							break;
						case 0x10057:
							obj_return = Enable;
							break;
					}
				}
			}
			return obj_return;
		}

		/// <summary>
		/// Returns true whenever the location matches, even for an unknown property ID or for an
		/// ID/Enable value that the setter quietly ignores. A value that is not a float[], or that
		/// holds an out-of-range band, throws, as do Convert failures.
		/// </summary>
		public virtual bool SetValue(CLocationID locationid,
			UInt32 propertyid, object value)
		{
			bool success = false;
			object source = GetLocalObject(locationid);
			if (source != null)
			{
				if (source is CGraphicEqualizer)
				{
					switch (propertyid)
					{
						case 0x5e:
							EqFilter = (float[])value;
							break;
						case 0x9a:
							ID = Convert.ToUInt32(value);
							break;
						case 0x10057:
							Enable = Convert.ToByte(value);
							break;
					}
					success = true;
				}
			}
			return success;
		}

		/// <summary>
		/// Works in thousandths: the gain is scaled by 1000 and rounded by Convert.ToInt64, must
		/// lie within -12000..12000, and must be a multiple of 500 (a 0.5 step). For example, 3.5
		/// gives 3500 and passes; 3.25 gives 3250, leaves remainder 250 and fails; 12.4 gives 12400
		/// and is out of range.
		/// </summary>
		protected bool IsValidEqFilter(float eqfilter)
		{
			bool success = true;
			if (Convert.ToInt64(eqfilter * 1000) < Convert.ToInt64(-12000) ||
				Convert.ToInt64(eqfilter * 1000) > Convert.ToInt64(12000))
			{ success = false; }
			else if (((Convert.ToInt64(eqfilter * 1000) % Convert.ToInt64(500)) != 0) && (eqfilter != 12)) { success = false; }
			return success;
		}

		/// <summary>
		/// For a UInt32, the lower-bound and remainder tests can never fail, so only the upper
		/// bound 4294967040 rejects anything.
		/// </summary>
		protected bool IsValidID(UInt32 id)
		{
			bool success = true;
			if (id < 0 ||
				id > 4294967040)
			{ success = false; }
			else if (((id - 0) % 1 != 0) && (id != 4294967040)) { success = false; }
			return success;
		}

		/// <summary>
		/// Likewise only the upper bound applies here, so 0, 1 and 2 pass.
		/// </summary>
		protected bool IsValidEnable(byte enable)
		{
			bool success = true;
			if (enable < 0 ||
				enable > 2)
			{ success = false; }
			else if (((enable - 0) % 1 != 0) && (enable != 2)) { success = false; }
			return success;
		}

		public bool LocationIDEquals(CLocationID other)
		{
			bool success = true;
			success = _LocationID.Equals(other);
			return success;
		}

		/// <summary>
		/// Hooks for paths that reach below this object. There are no children here, so lookups
		/// return null and writes return false; subclasses with children override them.
		/// </summary>
		protected virtual object GetLocalObjectFromChild(CLocationID locationid)
		{
			return null;
		}

		protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
		{
			return false;
		}

		#region INotifyPropertyChanged Implementation
		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged(string name)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}
		#endregion
	}
}
