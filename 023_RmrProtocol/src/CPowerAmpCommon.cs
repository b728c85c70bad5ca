/*
 * Holds one power-amp settings record: a reference channel byte, a reference object byte, a 32-bit
 * ID and an energy-saver flag, plus a location ID naming this object's place in a node path. Each
 * value property write is checked against that property's static min, max and increment, and
 * accepted writes raise PropertyChanged. GetPayloadData and SetPayloadData turn the record into a
 * payload and back, with the four fields in a fixed byte order followed by the nested location ID
 * payload. GetLocalObject and SetLocalObject match a requested location path against this object's
 * own path, and GetValue and SetValue use that match to route numeric property IDs to the
 * properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace RmrProtocol
{
	// ---------------------------------------------------------
	//  Class CPowerAmpCommon inherits from IPowerAmpCommon
	// ---------------------------------------------------------
	public class CPowerAmpCommon : IPowerAmpCommon, System.ComponentModel.INotifyPropertyChanged
	{
		// ---------------------------------------------------------
		//  Class CPowerAmpCommon struct declaration
		// ---------------------------------------------------------
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
		private struct SPowerAmpCommon
		{
			/// <summary>
			/// These fields are in the same order as the payload bytes, but GetPayloadData and
			/// SetPayloadData read and write each field by hand; they do not marshal the struct.
			/// </summary>
			public byte AdaptiveVolumeReferenceChannel;
			public byte AdaptiveVolumeReferenceObject;
			public uint ID;
			public byte EnergySaverEnable;
		}

		// ---------------------------------------------------------
		//  Class CPowerAmpCommon memory
		// ---------------------------------------------------------
		private SPowerAmpCommon _PowerAmpCommon = new SPowerAmpCommon();
		/// <summary>
		/// The node path for this object. SetLocationNodes builds it, and SetValues replaces it
		/// with a new instance instead of sharing the source's instance.
		/// </summary>
		private CLocationID _LocationID = new CLocationID();

		// ---------------------------------------------------------
		//  Class CPowerAmpCommon constructors/destructors
		// ---------------------------------------------------------
		public CPowerAmpCommon()
		{
			// SetDefaultValues is virtual, so a derived override runs here before the derived
			// constructor body does.
			SetDefaultValues();
		}

		/// <summary>
		/// The constructor chains to this() first, so defaults and a LocationID exist before
		/// SetValues copies over them. A null argument throws once SetValues reads from it.
		/// </summary>
		public CPowerAmpCommon(CPowerAmpCommon powerampcommon)
			: this()
		{
			SetValues(powerampcommon);
		}

		~CPowerAmpCommon()
		{
		}

		// ==========================================================
		// Class CPowerAmpCommon Methods
		// ==========================================================

		// ---------------------------------------------------------
		//  Class CPowerAmpCommon read/write functions 
		// ---------------------------------------------------------

		// ---------------------------------------------------------
		//  AdaptiveVolumeReferenceChannel
		// ---------------------------------------------------------
		public byte AdaptiveVolumeReferenceChannel
		{
			get { return _PowerAmpCommon.AdaptiveVolumeReferenceChannel; }
			set
			{
				// An invalid value is dropped silently, with no exception and no event. With min
				// 0, max 0xff and increment 1, every byte passes.
				if (IsValidAdaptiveVolumeReferenceChannel(value))
				{
					_PowerAmpCommon.AdaptiveVolumeReferenceChannel = value;
					// The event fires even when the new value equals the old one.
					OnPropertyChanged("AdaptiveVolumeReferenceChannel");
				}
			}
		}

		public static byte AdaptiveVolumeReferenceChannel_Max
		{
			get { return 0xff; }
		}

		public static byte AdaptiveVolumeReferenceChannel_Min
		{
			get { return 0x00; }
		}

		public static byte AdaptiveVolumeReferenceChannel_Default
		{
			get { return 0; }
		}

		public static byte AdaptiveVolumeReferenceChannel_Increment
		{
			get { return 1; }
		}

		public static byte AdaptiveVolumeReferenceChannel_Precision
		{
			get { return 1; }
		}

		public static bool AdaptiveVolumeReferenceChannel_ReadOnly
		{
			get { return false; }
		}

		public static UInt32 AdaptiveVolumeReferenceChannel_ArrayCount
		{
			get { return 0; }
		}

		public static string AdaptiveVolumeReferenceChannel_Description
		{
			get { return "AdaptiveVolumeReferenceChannel is the channel of the reference object selected."; }
		}

		/// <summary>
		/// This number is also the case label in GetValue and SetValue, so change both together.
		/// </summary>
		public static UInt32 AdaptiveVolumeReferenceChannel_PropertyID
		{
			get { return 122; }
		}

		// ---------------------------------------------------------
		//  AdaptiveVolumeReferenceObject
		// ---------------------------------------------------------
		public byte AdaptiveVolumeReferenceObject
		{
			get { return _PowerAmpCommon.AdaptiveVolumeReferenceObject; }
			set
			{
				if (IsValidAdaptiveVolumeReferenceObject(value))
				{
					_PowerAmpCommon.AdaptiveVolumeReferenceObject = value;
					OnPropertyChanged("AdaptiveVolumeReferenceObject");
				}
			}
		}

		public static byte AdaptiveVolumeReferenceObject_Max
		{
			get { return 0xff; }
		}

		public static byte AdaptiveVolumeReferenceObject_Min
		{
			get { return 0x00; }
		}

		public static byte AdaptiveVolumeReferenceObject_Default
		{
			get { return 0; }
		}

		public static byte AdaptiveVolumeReferenceObject_Increment
		{
			get { return 1; }
		}

		public static byte AdaptiveVolumeReferenceObject_Precision
		{
			get { return 1; }
		}

		public static bool AdaptiveVolumeReferenceObject_ReadOnly
		{
			get { return false; }
		}

		public static UInt32 AdaptiveVolumeReferenceObject_ArrayCount
		{
			get { return 0; }
		}

		public static string AdaptiveVolumeReferenceObject_Description
		{
			get { return "AdaptiveVolumeReferenceObject is the object with which to use for adaptive volume."; }
		}

		public static UInt32 AdaptiveVolumeReferenceObject_PropertyID
		{
			get { return 123; }
		}

		// ---------------------------------------------------------
		//  ID
		// ---------------------------------------------------------
		public uint ID
		{
			get { return _PowerAmpCommon.ID; }
			set
			{
				if (IsValidID(value))
				{
					_PowerAmpCommon.ID = value;
					OnPropertyChanged("ID");
				}
			}
		}

		/// <summary>
		/// The setter ignores IDs above this limit. For example, assigning 0xffffffff leaves ID
		/// unchanged.
		/// </summary>
		public static uint ID_Max
		{
			get { return 0xffffff00; }
		}

		public static uint ID_Min
		{
			get { return 0x00000000; }
		}

		public static uint ID_Default
		{
			get { return 0; }
		}

		public static uint ID_Increment
		{
			get { return 1; }
		}

		public static byte ID_Precision
		{
			get { return 1; }
		}

		public static bool ID_ReadOnly
		{
			get { return false; }
		}

		public static UInt32 ID_ArrayCount
		{
			get { return 0; }
		}

		public static string ID_Description
		{
			get { return "ID is a value that will uniquely identify an object."; }
		}

		public static UInt32 ID_PropertyID
		{
			get { return 154; }
		}

		// ---------------------------------------------------------
		//  EnergySaverEnable
		// ---------------------------------------------------------
		public byte EnergySaverEnable
		{
			get { return _PowerAmpCommon.EnergySaverEnable; }
			set
			{
				if (IsValidEnergySaverEnable(value))
				{
					// A value of 2 is a toggle request and is never stored. A stored 0 becomes 1,
					// and any other stored value is decremented, so 1 becomes 0.
					if (value == 2)
					{
						if (_PowerAmpCommon.EnergySaverEnable == 0)
						{
							_PowerAmpCommon.EnergySaverEnable++;
						}
						else
						{
							_PowerAmpCommon.EnergySaverEnable--;
						}
					}
					else
					{
						_PowerAmpCommon.EnergySaverEnable = value;
					}
					// The event is raised for the toggle path as well as for a direct store.
					OnPropertyChanged("EnergySaverEnable");
				}
			}
		}

		public static byte EnergySaverEnable_Max
		{
			get { return 0x02; }
		}

		public static byte EnergySaverEnable_Min
		{
			get { return 0x00; }
		}

		public static byte EnergySaverEnable_Default
		{
			get { return 0; }
		}

		public static byte EnergySaverEnable_Increment
		{
			get { return 1; }
		}

		public static byte EnergySaverEnable_Precision
		{
			get { return 1; }
		}

		public static bool EnergySaverEnable_ReadOnly
		{
			get { return false; }
		}

		public static UInt32 EnergySaverEnable_ArrayCount
		{
			get { return 0; }
		}

		public static string EnergySaverEnable_Description
		{
			get { return "EnergySaverEnable will enable energy saver mode. 0 = off, 1 = on, 2 = toggle (used in commands only)."; }
		}

		public static UInt32 EnergySaverEnable_PropertyID
		{
			// This number matches the case label in GetValue and SetValue.
			get { return 65689; }
		}

		// ---------------------------------------------------------
		//  LocationID
		// ---------------------------------------------------------
		public CLocationID LocationID
		{
			get { return _LocationID; }
			// This setter has no validation and raises no PropertyChanged event, unlike the value
			// properties.
			set { _LocationID = value; }
		}

		// --- Class CPowerAmpCommon methods ---

		// ---------------------------------------------------------
		//  SetDefaultValues
		//  Set all data members to its default value.
		// ---------------------------------------------------------
		public virtual void SetDefaultValues()
		{
			// Defaults go through the setters, so each one raises PropertyChanged.
			// EnergySaverEnable's default of 0 is stored directly because only 2 toggles.
			AdaptiveVolumeReferenceChannel = CPowerAmpCommon.AdaptiveVolumeReferenceChannel_Default;

			AdaptiveVolumeReferenceObject = CPowerAmpCommon.AdaptiveVolumeReferenceObject_Default;

			ID = CPowerAmpCommon.ID_Default;

			EnergySaverEnable = CPowerAmpCommon.EnergySaverEnable_Default;

			// The existing location object is reset in place, not replaced.
			LocationID.SetDefaultValues();

		}

		// ---------------------------------------------------------
		//  SetValues
		//  Copy all data members values from passed object.
		// ---------------------------------------------------------
		public void SetValues(CPowerAmpCommon powerampcommon)
		{
			// Values are copied through the setters, so the same validation and change events
			// apply as for any other write.
			AdaptiveVolumeReferenceChannel = powerampcommon.AdaptiveVolumeReferenceChannel;

			AdaptiveVolumeReferenceObject = powerampcommon.AdaptiveVolumeReferenceObject;

			ID = powerampcommon.ID;

			EnergySaverEnable = powerampcommon.EnergySaverEnable;

			// The source's LocationID is rebuilt from its payload, so the two objects do not share it.
			C1Packet.SPayload locationid_Payload;
			powerampcommon.LocationID.GetPayloadData(out locationid_Payload);
			LocationID = new CLocationID();
			// Passing false makes the new location object read every field of the source's
			// payload.
			LocationID.SetPayloadData(locationid_Payload, false);
		}

		// ---------------------------------------------------------
		//  Equals
		//  Compare all data members, return true if
		//  all are equal.
		// ---------------------------------------------------------
		public override bool Equals(object other)
		{
			// This compares the raw stored fields and delegates the location comparison to
			// CLocationID.Equals. The trailing true only ends the chain.
			return other is CPowerAmpCommon &&
			
					_PowerAmpCommon.AdaptiveVolumeReferenceChannel == ((CPowerAmpCommon)other)._PowerAmpCommon.AdaptiveVolumeReferenceChannel &&
					_PowerAmpCommon.AdaptiveVolumeReferenceObject == ((CPowerAmpCommon)other)._PowerAmpCommon.AdaptiveVolumeReferenceObject &&
					_PowerAmpCommon.ID == ((CPowerAmpCommon)other)._PowerAmpCommon.ID &&
					_PowerAmpCommon.EnergySaverEnable == ((CPowerAmpCommon)other)._PowerAmpCommon.EnergySaverEnable &&
					_LocationID.Equals(((CPowerAmpCommon)other)._LocationID) &&
					true;
		}

		// ---------------------------------------------------------
		//  GetHashCode
		// ---------------------------------------------------------
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		// ---------------------------------------------------------
		//  IPowerAmpCommon Core
		// ---------------------------------------------------------
		// ---------------------------------------------------------
		//  IsValid()
		//  Check if all data members are valid values, based on
		//  individual min, max and increment values.
		// ---------------------------------------------------------
		public virtual bool IsValid()
		{
			// This checks the four value fields only; LocationID is not validated here.
			return IsValidAdaptiveVolumeReferenceChannel(_PowerAmpCommon.AdaptiveVolumeReferenceChannel) &&
					IsValidAdaptiveVolumeReferenceObject(_PowerAmpCommon.AdaptiveVolumeReferenceObject) &&
					IsValidID(_PowerAmpCommon.ID) &&
					IsValidEnergySaverEnable(_PowerAmpCommon.EnergySaverEnable) &&
					true;
		}

		// ---------------------------------------------------------
		//  GetPayloadData()
		//  Takes all data members and populates an S1Payload
		//  structure. 
		// ---------------------------------------------------------
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool success = true;

			// Setting the PowerAmpCommon type in the header lets SetPayloadData accept the result.
			C1Packet.InitPayload(out payload, (UInt16)Constants.EPayloadType.PowerAmpCommon, 1);

			try
			{
				C1Packet.SPayload locationid_Payload;
				// The nested location payload is built first because its length sizes the outer
				// buffer.
				_LocationID.GetPayloadData(out locationid_Payload);

				UInt32 payloadIndex = 0;
				// The 7 fixed bytes are channel (1), object (1), ID (4) and energy saver (1). A
				// 10-byte location payload gives a 17-byte buffer, with the location ID starting
				// at offset 7.
				UInt32 payloadLength = 7 + locationid_Payload.Header.PayloadLength;
				payload.Payload = new byte[payloadLength];

				payload.Payload[payloadIndex++] = _PowerAmpCommon.AdaptiveVolumeReferenceChannel;

				payload.Payload[payloadIndex++] = _PowerAmpCommon.AdaptiveVolumeReferenceObject;

				// BitConverter uses the machine's byte order, and SetPayloadData reads the ID back
				// with BitConverter.ToUInt32 at the same offset 2.
				BitConverter.GetBytes(_PowerAmpCommon.ID).CopyTo(payload.Payload, payloadIndex);
				payloadIndex += 4;

				payload.Payload[payloadIndex++] = _PowerAmpCommon.EnergySaverEnable;

				C1Packet.PayloadToByteArray(locationid_Payload).CopyTo(payload.Payload, payloadIndex);
				payloadIndex += locationid_Payload.Header.PayloadLength;

				// This is called only after every byte of the buffer has been written.
				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
				// Any exception gives false, and the payload may then be partly filled.
				success = false;
			}

			return success;
		}

		// ---------------------------------------------------------
		//  SetPayloadData()
		//  Takes a passed S1Payload structure and puts data into
		//  all data members. 
		// ---------------------------------------------------------
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
		{
			bool success = true;

			// A payload of any other type returns false without changing any field.
			if (payload.Header.PayloadType == (UInt16)Constants.EPayloadType.PowerAmpCommon)
			{
				try
				{
					UInt32 payloadIndex = 0;
					// Fields are assigned through the setters, so out-of-range bytes are ignored
					// while the index still advances and the layout stays aligned.
					AdaptiveVolumeReferenceChannel = payload.Payload[payloadIndex++];

					AdaptiveVolumeReferenceObject = payload.Payload[payloadIndex++];

					// With isCopy true the ID and location path are kept, preserving this object's
					// identity. The index still moves past the 4 ID bytes so the energy-saver byte
					// is read at offset 6.
					if (!isCopy)
					{
						ID = BitConverter.ToUInt32(payload.Payload, (int)payloadIndex);
					}
					payloadIndex += 4;

					// A payload value of 2 toggles the current flag instead of storing 2.
					EnergySaverEnable = payload.Payload[payloadIndex++];

					if (!isCopy)
					{
						C1Packet.SPayload locationid_Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadIndex);
						LocationID.SetPayloadData(locationid_Payload, isCopy);
					}
				}
				catch
				{
					// A payload that is too short throws here. Any fields assigned before the
					// failure keep their new values.
					success = false;
				}
			}
			else
			{
				success = false;
			}

			return success;
		}

		// ---------------------------------------------------------
		//  SetLocationNodes()
		//  Set the location node array with the passed array of
		//  nodes.
		//  'addNode' tells us whether we want to add this classes
		//  node to the array or just pass through the array.
		// ---------------------------------------------------------
		public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			// With addNode false, this class changes nothing.
			if (addNode)
			{
				// The node takes the current ID, so ID must be set before this call.
				CIDNode idNode = new CIDNode();
				idNode.ObjectID = ID;
				idNode.Type = (ushort)Constants.EObjects.PowerAmpCommon;

				// A parent path of 2 nodes becomes 3 nodes here, with this object's node last.
				CIDNode[] newNodes = new CIDNode[nodes.Length + 1];
				for (int i = 0; i < nodes.Length; ++i)
				{
					newNodes[i] = nodes[i];
				}
				newNodes[newNodes.Length - 1] = idNode;

				LocationID.VersionNumber = 1;
				// The count is cast to byte, so 256 nodes would store a Count of 0.
				LocationID.Count = (byte)newNodes.Length;
				LocationID.IDNode = newNodes;

				C1Packet.SPayload payload;
				LocationID.GetPayloadData(out payload);
				// TotalSize comes from serializing the updated path, so it must be computed after
				// Count and IDNode are assigned.
				LocationID.TotalSize = payload.Header.PayloadLength;
			}
		}

		// ---------------------------------------------------------
		//  GetLocalObject()
		//  Given a location ID, return the local object corresponding to
		//  the locationid, or null if that ID doesn't correspond to a 
		//  object stored by this object (or a child sub-object
		//  stored by this object).
		// ---------------------------------------------------------
		public virtual object GetLocalObject(CLocationID locationid)
		{
			object retVal = null;

			CLocationID localLocationID = LocationID;

			// check to see if locationid passed is something that we stored.
			if (localLocationID.Count <= locationid.Count)
			{
				bool matched = true;
				for (UInt16 i = 0; i < localLocationID.Count; ++i)
				{
					// Each node is compared with CIDNode.Equals, and the first mismatch stops the
					// loop.
					if (!localLocationID.IDNode[i].Equals(locationid.IDNode[i]))
					{
						matched = false;
						break;
					}
				}
				if (matched)
				{
					if (locationid.Count > localLocationID.Count)
					{
						// In this class the child hook returns null, so a longer path that shares
						// the prefix still yields null.
						retVal = GetLocalObjectFromChild(locationid);
					}
					else
					{
						retVal = this;
					}
				}
			}

			return retVal;
		}

		// ---------------------------------------------------------
		//  SetLocalObject()
		//  Given a location ID, set the local object corresponding to
		//  the locationid to the passed value. Returns false if the ID
		//  doesn't correspond to an object managed by this object.
		// ---------------------------------------------------------
		public virtual bool SetLocalObject(CLocationID locationid, object obj)
		{
			bool retVal = false;

			CLocationID localLocationID = LocationID;

			// check to see if locationid passed is something that we stored.
			if (localLocationID.Count <= locationid.Count)
			{
				bool matched = true;
				for (UInt16 i = 0; i < localLocationID.Count; ++i)
				{
					if (!localLocationID.IDNode[i].Equals(locationid.IDNode[i]))
					{
						matched = false;
						break;
					}
				}
				if (matched)
				{
					if (locationid.Count > localLocationID.Count)
					{
						retVal = SetLocalObjectToChild(locationid, obj);
					}
					else
					{
						// At an exact path match only a CPowerAmpCommon is accepted. SetValues
						// also replaces this object's location with a copy of obj's.
						if (obj is CPowerAmpCommon)
						{
							SetValues((CPowerAmpCommon)obj);
							retVal = true;
						}
					}
				}
			}

			return retVal;
		}

		// ---------------------------------------------------------
		//  GetValue()
		//  Given a location ID, and the property's ID within that 
		//  object, retrieve the value.
		//  Return null if the locationid doesnt correspond to an
		//  object stored in this object (or a child object within this).
		//  Return null if the propertyid doesnt correspond to a property
		//  stored in that object.
		// ---------------------------------------------------------
		public virtual object GetValue(CLocationID locationid, UInt32 propertyid)
		{
			object retVal = null;

			// In this class a non-null result can only be this object, because the child hook
			// returns null.
			object obj = GetLocalObject(locationid);
			if (obj != null)
			{
				if (obj is CPowerAmpCommon)
				{
					// The case labels match the _PropertyID values. The result is boxed as byte or
					// uint, and an unknown ID gives null.
					switch (propertyid)
					{
						case 122:
							{
								retVal = AdaptiveVolumeReferenceChannel;
							}
							break;
						case 123:
							{
								retVal = AdaptiveVolumeReferenceObject;
							}
							break;
						case 154:
							{
								retVal = ID;
							}
							break;
						case 65689:
							{
								retVal = EnergySaverEnable;
							}
							break;
						default:
							retVal = null;
							break;
					}
				}
				else
				{
					retVal = null;
				}
			}

			return retVal;
		}

		// ---------------------------------------------------------
		//  SetValue()
		//  Given a location ID, and the property's ID within that 
		//  object, set the value.
		//  Return false if the locationid doesnt correspond to an
		//  object stored in this object (or a child object within this).
		// ---------------------------------------------------------
		public virtual bool SetValue(CLocationID locationid, UInt32 propertyid, object value)
		{
			bool retVal = false;

			object obj = GetLocalObject(locationid);
			if (obj != null)
			{
				if (obj is CPowerAmpCommon)
				{
					switch (propertyid)
					{
						case 122:
							{
								// Convert.ToByte throws OverflowException for values such as 300
								// and FormatException for non-numeric strings. Neither is caught,
								// so both reach the caller.
								AdaptiveVolumeReferenceChannel = Convert.ToByte(value);
							}
							break;
						case 123:
							{
								AdaptiveVolumeReferenceObject = Convert.ToByte(value);
							}
							break;
						case 154:
							{
								// A converted ID above ID_Max is dropped by the setter, yet the
								// method still returns true. True means the property ID was
								// recognised, not that the value was stored.
								ID = Convert.ToUInt32(value);
							}
							break;
						case 65689:
							{
								EnergySaverEnable = Convert.ToByte(value);
							}
							break;
						default:
							// An unknown property ID returns false immediately.
							return false;
					}
					retVal = true;
				}
				else
				{
					retVal = false;
				}
			}

			return retVal;
		}

		// ---------------------------------------------------------
		//  Class CPowerAmpCommon private methods
		// ---------------------------------------------------------
		protected bool IsValidAdaptiveVolumeReferenceChannel(byte adaptivevolumereferencechannel)
		{
			bool retVal = true;

			// The Max exception in the next test lets the maximum pass even when it is off the
			// increment grid. With increment 1 that test never fails.
			if ((adaptivevolumereferencechannel < CPowerAmpCommon.AdaptiveVolumeReferenceChannel_Min) || (adaptivevolumereferencechannel > CPowerAmpCommon.AdaptiveVolumeReferenceChannel_Max))
			{
				retVal = false;
			}
			else if (((adaptivevolumereferencechannel - CPowerAmpCommon.AdaptiveVolumeReferenceChannel_Min) % CPowerAmpCommon.AdaptiveVolumeReferenceChannel_Increment != 0)
					&& adaptivevolumereferencechannel != CPowerAmpCommon.AdaptiveVolumeReferenceChannel_Max)
			{
				retVal = false;
			}

			return retVal;
		}

		protected bool IsValidAdaptiveVolumeReferenceObject(byte adaptivevolumereferenceobject)
		{
			bool retVal = true;

			if ((adaptivevolumereferenceobject < CPowerAmpCommon.AdaptiveVolumeReferenceObject_Min) || (adaptivevolumereferenceobject > CPowerAmpCommon.AdaptiveVolumeReferenceObject_Max))
			{
				retVal = false;
			}
			else if (((adaptivevolumereferenceobject - CPowerAmpCommon.AdaptiveVolumeReferenceObject_Min) % CPowerAmpCommon.AdaptiveVolumeReferenceObject_Increment != 0)
					&& adaptivevolumereferenceobject != CPowerAmpCommon.AdaptiveVolumeReferenceObject_Max)
			{
				retVal = false;
			}

			return retVal;
		}

		protected bool IsValidID(uint id)
		{
			bool retVal = true;

			// For example, 0xffffff01 fails here because it exceeds ID_Max.
			if ((id < CPowerAmpCommon.ID_Min) || (id > CPowerAmpCommon.ID_Max))
			{
				retVal = false;
			}
			else if (((id - CPowerAmpCommon.ID_Min) % CPowerAmpCommon.ID_Increment != 0)
					&& id != CPowerAmpCommon.ID_Max)
			{
				retVal = false;
			}

			return retVal;
		}

		protected bool IsValidEnergySaverEnable(byte energysaverenable)
		{
			bool retVal = true;

			// The allowed range is 0 to 2, so 3 is rejected. The value 2 passes and is treated as
			// a toggle by the setter.
			if ((energysaverenable < CPowerAmpCommon.EnergySaverEnable_Min) || (energysaverenable > CPowerAmpCommon.EnergySaverEnable_Max))
			{
				retVal = false;
			}
			else if (((energysaverenable - CPowerAmpCommon.EnergySaverEnable_Min) % CPowerAmpCommon.EnergySaverEnable_Increment != 0)
					&& energysaverenable != CPowerAmpCommon.EnergySaverEnable_Max)
			{
				retVal = false;
			}

			return retVal;
		}

		public bool LocationIDEquals(CLocationID other)
		{
			bool ret = true;

			// Only the location path is compared; the value fields are ignored.
			ret = _LocationID.Equals(other);

			return ret;
		}

		/// <summary>
		/// This is a virtual hook for paths longer than this object's own. Here there are no
		/// children, so it returns null.
		/// </summary>
		protected virtual object GetLocalObjectFromChild(CLocationID locationid)
		{
			object retVal = null;

			return retVal;
		}

		/// <summary>
		/// This is the matching hook for SetLocalObject. Here it always reports that nothing was
		/// set.
		/// </summary>
		protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
		{
			bool retVal = false;

			return retVal;
		}

		// ---------------------------------------------------------
		//  INotifyPropertyChanged event and implementation
		// ---------------------------------------------------------
		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged(string name)
		{
			// The event is raised synchronously on the caller's thread, and only when a handler is
			// attached.
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}
	}
}
