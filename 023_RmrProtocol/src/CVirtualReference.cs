/*
 * Holds a named virtual reference (name, output byte, 32-bit ID) together with a location ID path,
 * validates each property as it is set, and raises PropertyChanged after each accepted change.
 * GetPayloadData and SetPayloadData share one byte layout: the name sub-payload, one output byte,
 * four ID bytes, then the location ID sub-payload. GetLocalObject and SetLocalObject compare
 * location ID paths node by node to decide whether a request targets this object or a child.
 * GetValue and SetValue build on them to read or write a property chosen by its numeric property
 * ID: 0, 127 or 154.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Runtime.InteropServices;

using RmrProtocol;

namespace RmrProtocol
{	
	public class CVirtualReference : IVirtualReference, INotifyPropertyChanged
	{	
		// This structure is used internally to store the property values
		// for this class.
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack=1)]
		struct SVirtualReference
		{
			// Name is the user defined name that will be given to an object.
			public string Name;
			// VirtualReferenceOutput sets the output that will be used as a virtual reference.
			public byte VirtualReferenceOutput;
			// ID is a value that will uniquely identify an object.
			public UInt32 ID;
		}
		/// <summary>
		/// Backing values for the three properties; the public setters write here only after the
		/// matching IsValid check passes.
		/// </summary>
		SVirtualReference _VirtualReference = new SVirtualReference();

		/// <summary>
		/// Starts as a fresh CLocationID; SetLocationNodes rebuilds its node path, and SetValues
		/// replaces it with a new copied instance.
		/// </summary>
		CLocationID _LocationID = new CLocationID();

		#region Constructors and Destructor

		public CVirtualReference()
		{
			// Writes the field directly, so the name is non-null before any setter or validation
			// runs and no event is raised for it.
			_VirtualReference.Name = String.Empty;
			SetDefaultValues();
		}

		/// <summary>
		/// Runs the default constructor first so every field has a value, then copies the other
		/// object through the validating setters.
		/// </summary>
		public CVirtualReference(CVirtualReference virtualreference) : this()
		{
			SetValues(virtualreference);
		}

		~CVirtualReference()
		{
		}

		#endregion

		#region Public Attributes

		#region Name

		// Name is the user defined name that will be given to an object.
		public String Name
		{
			get { return _VirtualReference.Name; }
			set
			{
				// A null name or one longer than 256 characters is ignored silently: the field
				// keeps its old value and no event fires.
				if (IsValidName(value))
				{
					_VirtualReference.Name = value;

					// Notify all observers that a property has changed.
					OnPropertyChanged("Name");
				}
			}
		}

		/// <summary>
		/// Matches the 256-character limit enforced in IsValidName.
		/// </summary>
		public static UInt32 Name_Max
		{
			get { return 256; }
		}

		public static UInt32 Name_Min
		{
			get { return 0; }
		}

		public static UInt32 Name_Default
		{
			get { return 1; }
		}

		public static UInt32 Name_Increment
		{
			get { return 1; }
		}

		public static byte Name_Precision
		{
			get { return 1; }
		}

		public static bool Name_ReadOnly
		{
			get { return false; }
		}

		public static UInt32 Name_ArrayCount
		{
			get { return 0; }
		}

		public static String Name_Description
		{
			get { return "Name is the user defined name that will be given to an object."; }
		}

		/// <summary>
		/// The PropertyID values 0, 127 and 154 are the case labels GetValue and SetValue switch
		/// on.
		/// </summary>
		public static UInt32 Name_PropertyID
		{
			get { return 0; }
		}

		#endregion

		#region VirtualReferenceOutput

		// VirtualReferenceOutput sets the output that will be used as a virtual reference.
		public byte VirtualReferenceOutput
		{
			get { return _VirtualReference.VirtualReferenceOutput; }
			set
			{
				if (IsValidVirtualReferenceOutput(value))
				{
					_VirtualReference.VirtualReferenceOutput = value;

					// Notify all observers that a property has changed.
					OnPropertyChanged("VirtualReferenceOutput");
				}
			}
		}

		public static byte VirtualReferenceOutput_Max
		{
			get { return 255; }
		}

		public static byte VirtualReferenceOutput_Min
		{
			get { return 0; }
		}

		public static byte VirtualReferenceOutput_Default
		{
			get { return 0; }
		}

		public static byte VirtualReferenceOutput_Increment
		{
			get { return 1; }
		}

		public static byte VirtualReferenceOutput_Precision
		{
			get { return 1; }
		}

		public static bool VirtualReferenceOutput_ReadOnly
		{
			get { return false; }
		}

		public static UInt32 VirtualReferenceOutput_ArrayCount
		{
			get { return 0; }
		}

		public static String VirtualReferenceOutput_Description
		{
			get { return "VirtualReferenceOutput sets the output that will be used as a virtual reference."; }
		}

		public static UInt32 VirtualReferenceOutput_PropertyID
		{
			get { return 127; }
		}

		#endregion

		#region ID

		// ID is a value that will uniquely identify an object.
		public UInt32 ID
		{
			get { return _VirtualReference.ID; }
			set
			{
				if (IsValidID(value))
				{
					_VirtualReference.ID = value;

					// Notify all observers that a property has changed.
					OnPropertyChanged("ID");
				}
			}
		}

		/// <summary>
		/// 0xFFFFFF00 is 4294967040, the upper bound IsValidID accepts.
		/// </summary>
		public static UInt32 ID_Max
		{
			get { return 0xFFFFFF00; }
		}

		public static UInt32 ID_Min
		{
			get { return 0; }
		}

		public static UInt32 ID_Default
		{
			get { return 0; }
		}

		public static UInt32 ID_Increment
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

		public static String ID_Description
		{
			get { return "ID is a value that will uniquely identify an object."; }
		}

		public static UInt32 ID_PropertyID
		{
			get { return 154; }
		}

		#endregion

		#region LocationID

		/// <summary>
		/// The setter stores the given instance as is, so the caller and this object then share it.
		/// </summary>
		public CLocationID LocationID
		{
			get { return _LocationID; }
			set { _LocationID = value; }
		}

		#endregion // LocationID

		#endregion // Public Attributes

		#region Public Methods

		// This method sets all of the properties to
		// their default values.
		public virtual void SetDefaultValues()
		{
			// Defaults go through the setters, so each one raises PropertyChanged.
			Name = "";
			VirtualReferenceOutput = 0;
			ID = 0;
			LocationID.SetDefaultValues();
		}

		// This method sets all of the parameters to those of
		// another CVirtualReference.
		public void SetValues(CVirtualReference virtualreference)
		{
			Name = virtualreference.Name;
			VirtualReferenceOutput = virtualreference.VirtualReferenceOutput;
			ID = virtualreference.ID;
			// The location ID is rebuilt from the other object's serialized payload into a new
			// instance, so the two objects do not share one CLocationID.
			CLocationID locationid = new CLocationID();
			C1Packet.SPayload locationid_payload;
			virtualreference.LocationID.GetPayloadData(out locationid_payload);
			locationid.SetPayloadData(locationid_payload, false);
			LocationID = locationid;
		}

		public override bool Equals(object other)
		{
			// Compares the raw fields rather than going through the property getters, and
			// delegates the location path comparison to CLocationID.Equals.
			return (	(other is CVirtualReference)
					&&	(this._VirtualReference.Name == ((CVirtualReference)other)._VirtualReference.Name)
					&&	(this._VirtualReference.VirtualReferenceOutput == ((CVirtualReference)other)._VirtualReference.VirtualReferenceOutput)
					&&	(this._VirtualReference.ID == ((CVirtualReference)other)._VirtualReference.ID)
					&&	this._LocationID.Equals(((CVirtualReference)other)._LocationID));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public virtual bool IsValid()
		{
			if (	IsValidName(_VirtualReference.Name)
			  ||	IsValidVirtualReferenceOutput(_VirtualReference.VirtualReferenceOutput)
			  ||	IsValidID(_VirtualReference.ID))
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool result = true;

			UInt32 index = 0;

			C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.VirtualReference, 1);

			try
			{
				
				C1Packet.SPayload name = C1Packet.CreateStringPayload(_VirtualReference.Name);
				

				C1Packet.SPayload locationid;
				_LocationID.GetPayloadData(out locationid);
				

				// The buffer size is the sum of the four parts. For example, a 10-byte name
				// sub-payload and a 20-byte location sub-payload give 35 bytes: the output byte
				// sits at offset 10, the ID at 11–14, and the location ID at 15.
				UInt32 payloadlength = name.Header.PayloadLength
						+ 1	// sizeof(_VirtualReference.VirtualReferenceOutput)
						+ 4	// sizeof(_VirtualReference.ID)
						+ locationid.Header.PayloadLength;

				payload.Payload = new byte[payloadlength];

				// Name
				C1Packet.PayloadToByteArray(name).CopyTo(payload.Payload, index);
				index += name.Header.PayloadLength;

				// VirtualReferenceOutput
				payload.Payload[index] = _VirtualReference.VirtualReferenceOutput;
				index += 1;

				// ID
				BitConverter.GetBytes(_VirtualReference.ID).CopyTo(payload.Payload, index);
				index += 4;


				// LocationID
				C1Packet.PayloadToByteArray(locationid).CopyTo(payload.Payload, index);
				index += locationid.Header.PayloadLength;

				// Runs last, once every part has been copied into the buffer.
				C1Packet.CalculatePayloadLength(ref payload);
				
			}
			catch
			{
				// Any exception while building the payload yields false; the payload may then be
				// only partly filled.
				result = false;
			}

			return result;
		}

		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
		{
			bool result = true;

			// Payloads of any other type are rejected without touching this object.
			if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.VirtualReference)
			{
				try
				{
					UInt32 index = 0;

					// The index is passed by ref, so it moves past the name sub-payload and the
					// fixed fields that follow are read from the right offset.
					C1Packet.SPayload name = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
					// With isCopy true, only the output byte is applied; the name, ID and location
					// ID are skipped, although the index still steps over the name and ID.
					if (isCopy == false)
					{
						Name = Encoding.UTF8.GetString(name.Payload);
					}
					VirtualReferenceOutput = payload.Payload[index]; index +=  1;
					if (isCopy == false)
					{
						ID = BitConverter.ToUInt32(payload.Payload, (Int32)index);
					}
					index += 4;

					if (isCopy == false)
					{
						C1Packet.SPayload locationid = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
						LocationID.SetPayloadData(locationid, isCopy);
					}
				}
				catch
				{
					result = false;
				}
			}
			else
			{
				result = false;
			}

			return result;
		}

		/// <summary>
		/// Extends a parent's path with a node for this object. For example, a parent path of 2
		/// nodes becomes 3 nodes with Count 3, the last node carrying this ID and the
		/// VirtualReference type. TotalSize is then taken from the reserialized location ID. When
		/// addNode is false, nothing changes.
		/// </summary>
		public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if (addNode)
			{
				CIDNode node = new CIDNode();
				node.ObjectID = ID;
				node.Type = (ushort)Constants.EObjects.VirtualReference;

				CIDNode[] new_nodes = new CIDNode[nodes.Length + 1];
				for (int i = 0; i < nodes.Length; ++i)
				{
					new_nodes[i] = nodes[i];
				}
				new_nodes[new_nodes.Length - 1] = node;

				LocationID.VersionNumber = 1;
				LocationID.Count = (byte)(new_nodes.Length);
				LocationID.IDNode = new_nodes;

				C1Packet.SPayload locationid_payload;
				LocationID.GetPayloadData(out locationid_payload);
				LocationID.TotalSize = locationid_payload.Header.PayloadLength;
			}
		}

		// This method takes a CLocationID and returns the object it
		// represents or null on failure.
		public virtual object GetLocalObject(CLocationID locationid)
		{
			object obj = null;

			CLocationID mylocationid = LocationID;
			// The request must be at least as long as this path, and this path must be a prefix of
			// it. For example, if this path is A,B, a request for A,B returns this object, a
			// request for A,B,C goes to the child hook, and a request for A,X returns null.
			if (mylocationid.Count <= locationid.Count)
			{
				bool match = true;
				for (UInt16 i = 0; i < mylocationid.Count; ++i)
				{
					if (mylocationid.IDNode[i].Equals(locationid.IDNode[i]) == false)
					{
						match = false;
						break;
					}
				}
				if (match)
				{
					if (locationid.Count > mylocationid.Count)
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
			bool result = false;

			CLocationID mylocationid = LocationID;
			if (mylocationid.Count <= locationid.Count)
			{
				bool match = true;
				for (UInt16 i = 0; i < mylocationid.Count; ++i)
				{
					if (!mylocationid.IDNode[i].Equals(locationid.IDNode[i]))
					{
						match = false;
						break;
					}
				}
				if (match)
				{
					if (locationid.Count > mylocationid.Count)
					{
						result = SetLocalObjectToChild(locationid, obj);
					}
					else
					{
						// On an exact path match, only another CVirtualReference is accepted; its
						// values are copied in through SetValues.
						if (obj is CVirtualReference)
						{
							SetValues((CVirtualReference)obj);
							result = true;
						}
					}
				}
			}

			return result;
		}

		public virtual object GetValue(CLocationID locationid, UInt32 propertyid)
		{
			object obj = null;

			// The located object only gates the lookup; the value returned always comes from this
			// instance's properties.
			object localobj = GetLocalObject(locationid);

			if (localobj != null)
			{
				if (localobj is CVirtualReference)
				{
					switch (propertyid)
					{
						case 0:
							obj = Name;
							break;
						case 127:
							obj = VirtualReferenceOutput;
							break;
						case 154:
							obj = ID;
							break;
						default:
							break;
					}
				}
			}

			return obj;
		}

		public virtual bool SetValue(CLocationID locationid, UInt32 propertyid, object value)
		{
			bool result = false;

			object obj = GetLocalObject(locationid);

			if (obj != null)
			{
				if (obj is CVirtualReference)
				{
					switch (propertyid)
					{
						case 0:
							Name = Convert.ToString(value);
							break;
						case 127:
							VirtualReferenceOutput = Convert.ToByte(value);
							break;
						case 154:
							ID = Convert.ToUInt32(value);
							break;
						default:
							break;
					}
					// Returns true for any located CVirtualReference, including an unknown
					// property ID or a value the setter rejected. Convert can throw, for example
					// on 300 for the output byte, and that exception is not caught here.
					result = true;
				}
			}

			return result;
		}

		protected bool IsValidName(String name)
		{
			bool result = true;
			// An empty string is accepted; null and names over 256 characters are rejected.
			if (((name == null) || (name.Length < 0) || (name.Length > 256)) )
			{
				result = false;
			}
			return result;
		}
		protected bool IsValidVirtualReferenceOutput(byte virtualreferenceoutput)
		{
			bool result = true;
			
			// Both tests use the full byte range with step 1, so every byte value passes.
			if ((virtualreferenceoutput < 0) || (virtualreferenceoutput > 255))
			{
				result = false;
			}
			else if (((virtualreferenceoutput - 0) % 1 != 0) && (virtualreferenceoutput != 255))
			{
				result = false;
			}

			return result;
		}
		protected bool IsValidID(UInt32 id)
		{
			bool result = true;
			
			// Accepts 0 through 4294967040. For example, 0xFFFFFF01 is rejected and 0xFFFFFF00 is
			// accepted.
			if ((id < 0) || (id > 4294967040))
			{
				result = false;
			}
			else if (((id - 0) % 1 != 0) && (id != 4294967040))
			{
				result = false;
			}

			return result;
		}

		// This method returns true if the LocationID of this
		// object equals the LocationID of the object passed
		// as a parameter.
		public bool LocationIDEquals(CLocationID other)
		{
			bool result = true;

			result = _LocationID.Equals(other);

			return result;
		}

		/// <summary>
		/// Base versions have no children: child lookups return null, and child writes return
		/// false. Derived classes can override these hooks.
		/// </summary>
		protected virtual object GetLocalObjectFromChild(CLocationID locationid)
		{
			return null;
		}

		protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
		{
			return false;
		}

		#endregion // Public Methods

		#region PropertyChanged

		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// The event is raised only when at least one handler is subscribed.
		/// </summary>
		protected void OnPropertyChanged(string name)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}

		#endregion // PropertyChanged
	}
}
