/*
 * Models a gate's settings (ratio, mode, hold time, ID and an override flag) together with a
 * CLocationID path that places the gate in an object tree. Each setter checks its value against
 * the ranges that the static _Max/_Min/_Increment properties also publish, drops rejected values
 * without an error and raises PropertyChanged otherwise. GetPayloadData and SetPayloadData
 * serialize the fields in a fixed order, with the location payload nested at the end.
 * GetLocalObject and SetLocalObject match an incoming location against this gate's path. GetValue
 * and SetValue use that match to read or write a field chosen by numeric property ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Data.Common;
using System.Net.NetworkInformation;
using System.ComponentModel;
using System.Net.Sockets;

namespace RmrProtocol
{
	#region Gate protocol
	public class CGate : IGate, System.ComponentModel.INotifyPropertyChanged
	{
		#region field declarations
		private SGate _Gate = new SGate();
		/// <summary>
		/// Each gate owns its own location instance; SetValues replaces it with a new one rather
		/// than sharing the source's.
		/// </summary>
		private CLocationID _LocationID = new CLocationID();
		#endregion

		#region Construction/Destruction functions
		public CGate()
		{
			SetDefaultValues();
		}

		public CGate(CGate gate)
			: this()
		{
			SetValues(gate);
		}

		~CGate()
		{
		}
		#endregion

		#region Gate properties
		public byte GateRatio
		{
			get { return _Gate.GateRatio; }
			set 
			{
				if (IsValidGateRatio(value))
				{
					_Gate.GateRatio = value;
					OnPropertyChanged("GateRatio");
				}

			}
		}
		public byte GateMode
		{
			get { return _Gate.GateMode; }
			set 
			{
				if (IsValidGateMode(value))
				{
					_Gate.GateMode = value;
					OnPropertyChanged("GateMode");
				}

			}
		}
		public float GateHold
		{
			get { return _Gate.GateHold; }
			set 
			{
				if (IsValidGateHold(value))
				{
					_Gate.GateHold = value;
					OnPropertyChanged("GateHold");
				}

			}
		}
		public uint ID
		{
			get { return _Gate.ID; }
			set 
			{
				if (IsValidID(value))
				{
					_Gate.ID = value;
					OnPropertyChanged("ID");
				}

			}
		}
		public byte OverrideEnable
		{
			get { return _Gate.OverrideEnable; }
			set 
			{
				if (IsValidOverrideEnable(value))
				{
                    // A value of 2 toggles instead of being stored: a stored 0 becomes 1 and any
                    // other stored value is decremented, so two presses go 0 → 1 → 0. The values 0
                    // and 1 are stored as given, and the event is raised in every accepted case.
                    if (value == 2) //Button Pressed
                    {
                        if(_Gate.OverrideEnable == 0){ //not overridden to PRO
                            _Gate.OverrideEnable++; //Go To Gating Override Pro
                        }else{ //Overridden to PRO
                            _Gate.OverrideEnable--; //Go To Not Gating Override                            
                        }
                    }
                    else
                    {
                        _Gate.OverrideEnable = value;                        
                    }
					OnPropertyChanged("OverrideEnable");
				}

			}
		}
		public CLocationID LocationID
		{
			get { return _LocationID; }
			// There is no validation, copy or change event here; the assigned instance is used as
			// it is.
			set { _LocationID = value; }
		}

		/// <summary>
		/// These static properties describe each field's limits. The _PropertyID values are the
		/// same numbers used as case labels in GetValue and SetValue.
		/// </summary>
		public static byte GateRatio_Max
		{
			get { return 50; } 
		}
		public static byte GateRatio_Min
		{
			get { return 0; } 
		}
		public static byte GateRatio_Default
		{
			get { return 0; } 
		}
		public static byte GateRatio_Increment
		{
			get { return 1; } 
		}
		public static byte GateRatio_Precision
		{
			get { return 1; } 
		}
		public static bool GateRatio_ReadOnly
		{
			get { return false; } 
		}
		public static uint GateRatio_ArrayCount
		{
			get { return 0; } 
		}
		public static string GateRatio_Description
		{
			get { return "GateRatio will set the gating ratio."; } 
		}
		public static uint GateRatio_PropertyID
		{
			get { return 8; }
		}
		public static byte GateMode_Max
		{
			get { return 2; } 
		}
		public static byte GateMode_Min
		{
			get { return 0; } 
		}
		public static byte GateMode_Default
		{
			get { return 0; } 
		}
		public static byte GateMode_Increment
		{
			get { return 1; } 
		}
		public static byte GateMode_Precision
		{
			get { return 1; } 
		}
		public static bool GateMode_ReadOnly
		{
			get { return false; } 
		}
		public static uint GateMode_ArrayCount
		{
			get { return 0; } 
		}
		public static string GateMode_Description
		{
			get { return "GateMode will give set the gating mode. 0 = off, 1 = on, 2 = auto."; } 
		}
		public static uint GateMode_PropertyID
		{
			get { return 9; }
		}
		public static float GateHold_Max
		{
			get { return 8f; } 
		}
		public static float GateHold_Min
		{
			get { return 0.1f; } 
		}
		public static float GateHold_Default
		{
			get { return 0.1f; } 
		}
		public static float GateHold_Increment
		{
			get { return 0.1f; } 
		}
		public static byte GateHold_Precision
		{
			get { return 1; } 
		}
		public static bool GateHold_ReadOnly
		{
			get { return false; } 
		}
		public static uint GateHold_ArrayCount
		{
			get { return 0; } 
		}
		public static string GateHold_Description
		{
			get { return "GateHold will set the gating hold time in seconds."; } 
		}
		public static uint GateHold_PropertyID
		{
			get { return 10; }
		}
		public static uint ID_Max
		{
			get { return 4294967040; } 
		}
		public static uint ID_Min
		{
			get { return 0; } 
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
		public static uint ID_ArrayCount
		{
			get { return 0; } 
		}
		public static string ID_Description
		{
			get { return "ID is a value that will uniquely identify an object."; } 
		}
		public static uint ID_PropertyID
		{
			get { return 154; }
		}
		public static byte OverrideEnable_Max
		{
			get { return 2; } 
		}
		public static byte OverrideEnable_Min
		{
			get { return 0; } 
		}
		public static byte OverrideEnable_Default
		{
			get { return 0; } 
		}
		public static byte OverrideEnable_Increment
		{
			get { return 1; } 
		}
		public static byte OverrideEnable_Precision
		{
			get { return 1; } 
		}
		public static bool OverrideEnable_ReadOnly
		{
			get { return false; } 
		}
		public static uint OverrideEnable_ArrayCount
		{
			get { return 0; } 
		}
		public static string OverrideEnable_Description
		{
			get { return "GateOverrideEnable will enable the gating override."; } 
		}
		public static uint OverrideEnable_PropertyID
		{
			get { return 65684; }
		}
		#endregion

		#region Gate functions
		public virtual void SetDefaultValues()
		{
			GateRatio = 0;
			GateMode = 0;
			// 0.1 is the smallest hold that IsValidGateHold accepts; assigning 0 would be rejected
			// and leave the field unchanged.
			GateHold = 0.1f;
			ID = 0;
			// Assigning 0 stores it directly, whereas assigning 2 would toggle.
			OverrideEnable = 0;
			LocationID.SetDefaultValues();
		}

		public void SetValues(CGate gate)
		{
			GateRatio = gate.GateRatio;
			GateMode = gate.GateMode;
			GateHold = gate.GateHold;
			ID = gate.ID;
			OverrideEnable = gate.OverrideEnable;
			C1Packet.SPayload locationidpayload;
			// The location is copied by serializing the source gate's LocationID and parsing the
			// result into a new CLocationID, so the two gates hold separate location objects.
			gate.LocationID.GetPayloadData(out locationidpayload);
			LocationID = new CLocationID();
			LocationID.SetPayloadData(locationidpayload, false);
		}


		public override bool Equals(object other)
		{
			// Hold times are compared as exact floats, and the location is compared with
			// CLocationID.Equals.
			return (other is CGate && _Gate.GateRatio == ((CGate)other)._Gate.GateRatio && _Gate.GateMode == ((CGate)other)._Gate.GateMode && _Gate.GateHold == ((CGate)other)._Gate.GateHold && _Gate.ID == ((CGate)other)._Gate.ID && _Gate.OverrideEnable == ((CGate)other)._Gate.OverrideEnable && _LocationID.Equals(((CGate)other)._LocationID));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public virtual bool IsValid()
		{
			return (IsValidGateRatio(_Gate.GateRatio) ||
				IsValidGateMode(_Gate.GateMode) ||
				IsValidGateHold(_Gate.GateHold) ||
				IsValidID(_Gate.ID) ||
				IsValidOverrideEnable(_Gate.OverrideEnable));
		}

		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool valid = true;
			C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.Gate, 1);

			try
			{
				C1Packet.SPayload locationidpayload;
				_LocationID.GetPayloadData(out locationidpayload);

				uint offset = 0;
				// Layout is ratio at offset 0, mode at 1, the four-byte hold at 2–5, the four-byte
				// ID at 6–9, the override at 10, then the location payload from offset 11. The
				// total size is therefore 11 plus the location payload's length. Multi-byte values
				// use BitConverter's machine byte order.
				uint payloadsize = sizeof(byte) + sizeof(byte) + sizeof(float) + sizeof(uint) + sizeof(byte) + locationidpayload.Header.PayloadLength;

				payload.Payload = new byte[payloadsize];
				payload.Payload[offset++] = _Gate.GateRatio;
				payload.Payload[offset++] = _Gate.GateMode;
				System.BitConverter.GetBytes(_Gate.GateHold).CopyTo(payload.Payload, offset);
				offset += sizeof(float);
				System.BitConverter.GetBytes(_Gate.ID).CopyTo(payload.Payload, offset);
				offset += sizeof(uint);
				payload.Payload[offset++] = _Gate.OverrideEnable;
				C1Packet.PayloadToByteArray(locationidpayload).CopyTo(payload.Payload, offset);
				offset += locationidpayload.Header.PayloadLength;

				// The length is computed after the bytes are in place. Any exception returns
				// false, with the payload already initialized with the Gate type.
				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
				valid = false;
			}

			return valid;
		}

		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
		{
			bool valid = true;

			if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.Gate)
			{
				try
				{
					uint offset = 0;
					GateRatio = payload.Payload[offset++];
					GateMode = payload.Payload[offset++];
					GateHold = System.BitConverter.ToSingle(payload.Payload, (int)offset);
					// The literal 4 is the width of the float and uint fields that GetPayloadData
					// writes.
					offset += 4;
					// When isCopy is true, the ID and location are left alone so the receiving
					// gate keeps its own identity. The offset still moves past the ID bytes, so
					// OverrideEnable is read from offset 10 in both cases.
					if (!isCopy)
					{
						ID = System.BitConverter.ToUInt32(payload.Payload, (int)offset);
					}
					offset += 4;
					OverrideEnable = payload.Payload[offset++];
					if (!isCopy)
					{
						C1Packet.SPayload locationidpayload = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
						LocationID.SetPayloadData(locationidpayload, isCopy);
					}
				}
				catch
				{
					valid = false;
				}
			}
			else
			{
				valid = false;
			}
			return valid;
		}

		/// <summary>
		/// Builds this gate's location by appending a node for itself to the parent path. Two
		/// parent nodes give three in total, with the gate last and carrying the current ID, so ID
		/// must be set before this call. TotalSize comes from a fresh serialization of the updated
		/// location. With addNode false, nothing changes.
		/// </summary>
		public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if(addNode)
			{
				CIDNode me = new CIDNode();
				me.ObjectID = ID;
  				me.Type = (ushort)Constants.EObjects.Gate; // Corresponding to Gate
				CIDNode[] newnodes = new CIDNode[nodes.Length + 1];
				for (int i = 0; i < nodes.Length; i++)
				{
					newnodes[i] = nodes[i];
				}
				newnodes[newnodes.Length-1] = me;
				LocationID.VersionNumber = 1;
				LocationID.Count = (byte)newnodes.Length;
				LocationID.IDNode = newnodes;
				C1Packet.SPayload payload;
				LocationID.GetPayloadData(out payload);
				LocationID.TotalSize = payload.Header.PayloadLength;
			}
		}

		public virtual object GetLocalObject(CLocationID locationid)
		{
			object obj = null;
			CLocationID localLID = LocationID;
			bool hascommonparent = true;

			// A match requires this gate's path to be a prefix of the requested one. Local [A,B]
			// matches a request for [A,B], which returns this, or [A,B,C], which goes to
			// GetLocalObjectFromChild. A request for [A,X], or the shorter [A], gives null.
			if (localLID.Count <= locationid.Count)
			{
				for (ushort i = 0; i < localLID.Count; i++)
				{
					if(!localLID.IDNode[i].Equals(locationid.IDNode[i]))
					{
						hascommonparent = false;
						break;
					}
				}

				if (hascommonparent)
				{
					if (locationid.Count > localLID.Count)
					{
						obj = GetLocalObjectFromChild(locationid);
					}
					else
					{
						obj = this;
					}
				}
			}

			return obj;
		}

		public virtual bool SetLocalObject(CLocationID locationid, object obj)
		{
			bool found = false;
			CLocationID localLID = LocationID;
			bool hascommonparent = true;
			if (localLID.Count <= locationid.Count)
			{
				for (ushort i = 0; i < localLID.Count; i++)
				{
					if (!localLID.IDNode[i].Equals(locationid.IDNode[i]))
					{
						hascommonparent = false;
						break;
					}
				}

				if (hascommonparent)
				{
					// A longer path goes to the child hook. An equal path accepts only a CGate,
					// whose values, ID and location included, are copied in through SetValues.
					if (locationid.Count > localLID.Count)
					{
						found = SetLocalObjectToChild(locationid, obj);
					}
					else if (obj is CGate)
					{
						SetValues((CGate)obj);
						found = true;
					}
				}
			}

			return found;
		}

		public virtual object GetValue(CLocationID locationid, uint propertyid)
		{
			object value = null;
			object obj = GetLocalObject(locationid);
			if (obj != null)
			{
				if (obj is CGate)
				{
					// Values are read from this instance. An unknown property ID leaves the result
					// null.
					switch (propertyid)
					{
						case 8:
							value = GateRatio;
							break;
						case 9:
							value = GateMode;
							break;
						case 10:
							value = GateHold;
							break;
						case 154:
							value = ID;
							break;
						case 65684:
							value = OverrideEnable;
							break;
					}
				}
				else
				{ }
			}
			return value;
		}

		public virtual bool SetValue(CLocationID locationid, uint propertyid, object value)
		{
			bool valueset = false;
			object obj = GetLocalObject(locationid);
			if (obj != null)
			{
				if (obj is CGate)
				{
					// Convert.ToByte throws OverflowException for numbers outside 0–255, and that
					// exception reaches the caller. An unknown property ID, or a value in range
					// that a setter rejects, still makes the method return true.
					switch (propertyid)
					{
						case 8:
							GateRatio = Convert.ToByte(value);
							break;
						case 9:
							GateMode = Convert.ToByte(value);
							break;
						case 10:
							GateHold = Convert.ToSingle(value);
							break;
						case 154:
							ID = Convert.ToUInt32(value);
							break;
						case 65684:
							OverrideEnable = Convert.ToByte(value);
							break;
					}
					valueset = true;
				}
				else
				{ }
			}
			return valueset;
		}

		protected bool IsValidGateRatio(byte gateratio)
		{
			bool valid = true;

			if (gateratio < 0 || gateratio > 50)
			{
				valid = false;
			}
			else if ((gateratio - 0) % 1 != 0 && gateratio != 50)
			{
				valid = false;
			}

			return valid;
		}

		protected bool IsValidGateMode(byte gatemode)
		{
			bool valid = true;

			if (gatemode < 0 || gatemode > 2)
			{
				valid = false;
			}
			else if ((gatemode - 0) % 1 != 0 && gatemode != 2)
			{
				valid = false;
			}

			return valid;
		}

		protected bool IsValidGateHold(float gatehold)
		{
			bool valid = true;

			// Hold times are compared as whole milliseconds: 0.3 becomes 300, which is inside
			// 100–8000 and a multiple of 100, so it passes. 0.25 becomes 250 and fails the step
			// check, and 8.5 becomes 8500 and fails the range.
			if (Convert.ToInt64(gatehold * 1000) < Convert.ToInt64(100f) || Convert.ToInt64(gatehold * 1000) > Convert.ToInt64(8000f))
			{
				valid = false;
			}
			else if (Convert.ToInt64(gatehold * 1000) % Convert.ToInt64(100f) != 0 && gatehold != 8f)
			{
				valid = false;
			}

			return valid;
		}

		protected bool IsValidID(uint id)
		{
			bool valid = true;

			// Any value up to ID_Max is accepted; larger values are rejected.
			if (id < 0 || id > 4294967040)
			{
				valid = false;
			}
			else if ((id - 0) % 1 != 0 && id != 4294967040)
			{
				valid = false;
			}

			return valid;
		}

		protected bool IsValidOverrideEnable(byte overrideenable)
		{
			bool valid = true;

			if (overrideenable < 0 || overrideenable > 2)
			{
				valid = false;
			}
			else if ((overrideenable - 0) % 1 != 0 && overrideenable != 2)
			{
				valid = false;
			}

			return valid;
		}



		/// <summary>
		/// Checks full equality of the two location paths, unlike the prefix match in
		/// GetLocalObject.
		/// </summary>
		public bool LocationIDEquals(CLocationID other)
		{
			bool hascommonparent = true;
			hascommonparent = _LocationID.Equals(other);
			return hascommonparent;
		}

		/// <summary>
		/// Returns null here, so a path deeper than this gate's own resolves to nothing unless a
		/// derived class overrides this hook.
		/// </summary>
		protected virtual object GetLocalObjectFromChild(CLocationID locationid)
		{
			object obj = null;

			return obj;
		}

		/// <summary>
		/// Returns false here, so SetLocalObject reports not found for deeper paths unless this
		/// hook is overridden.
		/// </summary>
		protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
		{
			bool found = false;

			return found;
		}

		/// <summary>
		/// Holds the raw field values; GetPayloadData writes them one by one rather than from this
		/// memory layout.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
		private struct SGate
		{
			public byte GateRatio;
			public byte GateMode;
			public float GateHold;
			public uint ID;
			public byte OverrideEnable;
		}

		#region INotifyPropertyChanged members
		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged(string name)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}
		#endregion

		#endregion
	}
	#endregion
}
