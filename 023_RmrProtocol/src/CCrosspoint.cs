/*
 * Holds one crosspoint record: an attenuation, two routable types, input and output channel IDs
 * and a crosspoint type, kept in a packed struct, plus a CLocationID that places the crosspoint in
 * a node path. Each property setter checks the value against static limits and stores it only if
 * it passes, then raises PropertyChanged. GetPayloadData and SetPayloadData move the record to and
 * from an 18-byte field block followed by the location ID's own payload. GetLocalObject and
 * SetLocalObject match a requested location path against this crosspoint's path, and GetValue and
 * SetValue use them before reading or writing a field by numeric property ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace RmrProtocol
{
	public class CCrosspoint : ICrosspoint, INotifyPropertyChanged
	{
		#region Constructor

		/// <summary>
		/// SetDefaultValues runs the validating setters, so every default must pass its own
		/// validator. _LocationID is already built by its field initializer at this point, so the
		/// call can reset it.
		/// </summary>
		public CCrosspoint()
		{
			SetDefaultValues();
		}

		/// <summary>
		/// this() first resets everything to defaults, then SetValues overwrites with the source's
		/// values. A value the source holds that fails validation therefore leaves the default in
		/// place.
		/// </summary>
		public CCrosspoint(CCrosspoint crosspoint) : this()
		{
			SetValues(crosspoint);
		}

		#endregion


#pragma warning disable
		~CCrosspoint()
#pragma warning restore
		{
		}

		#region Members

		/// <summary>
		/// A value that fails IsValidAttenuation is dropped without an exception or event, so
		/// setting 13 keeps the previous value. An accepted value raises PropertyChanged even when
		/// it equals the current one.
		/// </summary>
		public float Attenuation
		{
			get
			{
				return _Crosspoint.Attenuation;
			}
			set
			{
				if (IsValidAttenuation(value))
				{
					_Crosspoint.Attenuation = value;
					OnPropertyChanged("Attenuation");
				}
			}
		}

		public ushort InputRoutableType
		{
			get
			{
				return _Crosspoint.InputRoutableType;
			}
			set
			{
				if (IsValidInputRoutableType(value))
				{
					_Crosspoint.InputRoutableType = value;
					OnPropertyChanged("InputRoutableType");
				}
			}
		}

		public ushort OutputRoutableType
		{
			get
			{
				return _Crosspoint.OutputRoutableType;
			}
			set
			{
				if (IsValidOutputRoutableType(value))
				{
					_Crosspoint.OutputRoutableType = value;
					OnPropertyChanged("OutputRoutableType");
				}
			}
		}

		public uint InputChannelID
		{
			get
			{
				return _Crosspoint.InputChannelID;
			}
			set
			{
				if (IsValidInputChannelID(value))
				{
					_Crosspoint.InputChannelID = value;
					OnPropertyChanged("InputChannelID");
				}
			}
		}

		public uint OutputChannelID
		{
			get
			{
				return _Crosspoint.OutputChannelID;
			}
			set
			{
				if (IsValidOutputChannelID(value))
				{
					_Crosspoint.OutputChannelID = value;
					OnPropertyChanged("OutputChannelID");
				}
			}
		}

		public ushort CrosspointType
		{
			get
			{
				return _Crosspoint.CrosspointType;
			}
			set
			{
				if (IsValidCrosspointType(value))
				{
					_Crosspoint.CrosspointType = value;
					OnPropertyChanged("CrosspointType");
				}
			}
		}

		/// <summary>
		/// The setter stores the given reference itself, so caller and crosspoint then share one
		/// CLocationID, unlike SetValues, which copies through a payload. No validation or change
		/// event is raised here.
		/// </summary>
		public CLocationID LocationID
		{
			get
			{
				return _LocationID;
			}
			set
			{
				_LocationID = value;
			}
		}

		#endregion

		#region Constants

		/// <summary>
		/// Attenuation ranges from -20 to 12 in steps of 0.5. IsValidAttenuation reads these
		/// limits, and SetDefaultValues reads the default.
		/// </summary>
		public static float Attenuation_Max
		{
			get
			{
				return 12;
			}
		}
		
		public static float Attenuation_Min
		{
			get
			{
				return -20;
			}
		}
		
		public static float Attenuation_Default
		{
			get
			{
				return 0;
			}
		}
		
		public static float Attenuation_Increment
		{
			get
			{
				return 0.5f;
			}
		}
		
		public static byte Attenuation_Precision
		{
			get
			{
				return 1;
			}
		}
		
		public static bool Attenuation_ReadOnly
		{
			get
			{
				return false;
			}
		}	
		
		public static uint Attenuation_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		
		public static string Attenuation_Description
		{
			get
			{
				return "Attenuation";
			}
		}
		
		/// <summary>
		/// The switch statements in GetValue and SetValue use this number as a literal, so changing
		/// it needs both switches changed too; the same holds for the other PropertyID members.
		/// </summary>
		public static uint Attenuation_PropertyID
		{
			get
			{
				return 165;
			}
		}
		
		/// <summary>
		/// With Min 0, Max 65535 and Increment 1 this covers the whole ushort range, so
		/// IsValidInputRoutableType accepts every value; the output routable type and crosspoint
		/// type limits are the same.
		/// </summary>
		public static ushort InputRoutableType_Max
		{
			get
			{
				return 65535;
			}
		}
		
		public static ushort InputRoutableType_Min
		{
			get
			{
				return 0;
			}
		}
		
		public static ushort InputRoutableType_Default
		{
			get
			{
				return 0;
			}
		}
		
		public static ushort InputRoutableType_Increment
		{
			get
			{
				return 1;
			}
		}
		
		public static byte InputRoutableType_Precision
		{
			get
			{
				return 1;
			}
		}
		
		public static bool InputRoutableType_ReadOnly
		{
			get
			{
				return false;
			}
		}	
		
		public static uint InputRoutableType_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		
		public static string InputRoutableType_Description
		{
			get
			{
				return "Enumeration";
			}
		}
		
		public static uint InputRoutableType_PropertyID
		{
			get
			{
				return 65694;
			}
		}
		
		public static ushort OutputRoutableType_Max
		{
			get
			{
				return 65535;
			}
		}
		
		public static ushort OutputRoutableType_Min
		{
			get
			{
				return 0;
			}
		}
		
		public static ushort OutputRoutableType_Default
		{
			get
			{
				return 0;
			}
		}
		
		public static ushort OutputRoutableType_Increment
		{
			get
			{
				return 1;
			}
		}
		
		public static byte OutputRoutableType_Precision
		{
			get
			{
				return 1;
			}
		}
		
		public static bool OutputRoutableType_ReadOnly
		{
			get
			{
				return false;
			}
		}	
		
		public static uint OutputRoutableType_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		
		public static string OutputRoutableType_Description
		{
			get
			{
				return "Enumeration";
			}
		}
		
		public static uint OutputRoutableType_PropertyID
		{
			get
			{
				return 65695;
			}
		}
		
		/// <summary>
		/// Channel IDs above this maximum fail IsValidInputChannelID and are ignored by the setter;
		/// with Increment 1 only the range matters.
		/// </summary>
		public static uint InputChannelID_Max
		{
			get
			{
				return 4294967040;
			}
		}
		
		public static uint InputChannelID_Min
		{
			get
			{
				return 0;
			}
		}
		
		public static uint InputChannelID_Default
		{
			get
			{
				return 0;
			}
		}
		
		public static uint InputChannelID_Increment
		{
			get
			{
				return 1;
			}
		}
		
		public static byte InputChannelID_Precision
		{
			get
			{
				return 1;
			}
		}
		
		public static bool InputChannelID_ReadOnly
		{
			get
			{
				return false;
			}
		}	
		
		public static uint InputChannelID_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		
		public static string InputChannelID_Description
		{
			get
			{
				return "ID of input";
			}
		}
		
		public static uint InputChannelID_PropertyID
		{
			get
			{
				return 65696;
			}
		}
		
		public static uint OutputChannelID_Max
		{
			get
			{
				return 4294967040;
			}
		}
		
		public static uint OutputChannelID_Min
		{
			get
			{
				return 0;
			}
		}
		
		public static uint OutputChannelID_Default
		{
			get
			{
				return 0;
			}
		}
		
		public static uint OutputChannelID_Increment
		{
			get
			{
				return 1;
			}
		}
		
		public static byte OutputChannelID_Precision
		{
			get
			{
				return 1;
			}
		}
		
		public static bool OutputChannelID_ReadOnly
		{
			get
			{
				return false;
			}
		}	
		
		public static uint OutputChannelID_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		
		public static string OutputChannelID_Description
		{
			get
			{
				return "ID of Output";
			}
		}
		
		public static uint OutputChannelID_PropertyID
		{
			get
			{
				return 65697;
			}
		}
		
		public static ushort CrosspointType_Max
		{
			get
			{
				return 65535;
			}
		}
		
		public static ushort CrosspointType_Min
		{
			get
			{
				return 0;
			}
		}
		
		public static ushort CrosspointType_Default
		{
			get
			{
				return 0;
			}
		}
		
		public static ushort CrosspointType_Increment
		{
			get
			{
				return 1;
			}
		}
		
		public static byte CrosspointType_Precision
		{
			get
			{
				return 1;
			}
		}
		
		public static bool CrosspointType_ReadOnly
		{
			get
			{
				return false;
			}
		}	
		
		public static uint CrosspointType_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		
		public static string CrosspointType_Description
		{
			get
			{
				return "Enumeration";
			}
		}
		
		public static uint CrosspointType_PropertyID
		{
			get
			{
				return 65698;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Virtual, so a derived class can reset extra state. The location ID is reset in place
		/// rather than replaced, so anyone sharing its reference sees the reset.
		/// </summary>
		public virtual void SetDefaultValues()
		{
			
			Attenuation = Attenuation_Default;
			
			InputRoutableType = InputRoutableType_Default;
			
			OutputRoutableType = OutputRoutableType_Default;
			
			InputChannelID = InputChannelID_Default;
			
			OutputChannelID = OutputChannelID_Default;
			
			CrosspointType = CrosspointType_Default;
			

			this.LocationID.SetDefaultValues();
		}

		/// <summary>
		/// Each field goes through its validating setter, so PropertyChanged fires once per
		/// accepted field, and a source value that fails validation leaves this object's value
		/// unchanged. A null source throws before anything is copied.
		/// </summary>
		public void SetValues(CCrosspoint crosspoint)
		{
			Attenuation = crosspoint.Attenuation;
			
			InputRoutableType = crosspoint.InputRoutableType;
			
			OutputRoutableType = crosspoint.OutputRoutableType;
			
			InputChannelID = crosspoint.InputChannelID;
			
			OutputChannelID = crosspoint.OutputChannelID;
			
			CrosspointType = crosspoint.CrosspointType;
			

			// The location ID is copied from the source object through its payload, so the two
			// objects do not share one location ID.
			C1Packet.SPayload locationidPayload;
			crosspoint.LocationID.GetPayloadData(out locationidPayload);
			this.LocationID.SetPayloadData(locationidPayload, false);
		}

		/// <summary>
		/// Compares the raw struct fields, with the float compared exactly by ==, and then the
		/// location IDs through CLocationID.Equals. Any object that is not a CCrosspoint gives
		/// false.
		/// </summary>
		public override bool Equals(object other)
		{
			return ((other is CCrosspoint) && (this._Crosspoint.Attenuation == ((CCrosspoint)other)._Crosspoint.Attenuation) && (this._Crosspoint.InputRoutableType == ((CCrosspoint)other)._Crosspoint.InputRoutableType) && (this._Crosspoint.OutputRoutableType == ((CCrosspoint)other)._Crosspoint.OutputRoutableType) && (this._Crosspoint.InputChannelID == ((CCrosspoint)other)._Crosspoint.InputChannelID) && (this._Crosspoint.OutputChannelID == ((CCrosspoint)other)._Crosspoint.OutputChannelID) && (this._Crosspoint.CrosspointType == ((CCrosspoint)other)._Crosspoint.CrosspointType) && (this._LocationID.Equals(((CCrosspoint)other)._LocationID)));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public virtual bool IsValid()
		{
			// The checks are joined by OR, so one passing field is enough. Since every ushort
			// passes IsValidInputRoutableType, the result is true whatever the other fields hold.
			return (IsValidAttenuation(this._Crosspoint.Attenuation) || IsValidInputRoutableType(this._Crosspoint.InputRoutableType) || IsValidOutputRoutableType(this._Crosspoint.OutputRoutableType) || IsValidInputChannelID(this._Crosspoint.InputChannelID) || IsValidOutputChannelID(this._Crosspoint.OutputChannelID) || IsValidCrosspointType(this._Crosspoint.CrosspointType));
		}

		/// <summary>
		/// Layout: attenuation at offset 0 (4 bytes), input and output routable types at 4 and 6,
		/// input and output channel IDs at 8 and 12, crosspoint type at 16, then the location ID
		/// bytes from 18. With a 20-byte location payload the buffer is 38 bytes. BitConverter
		/// writes in the machine's byte order.
		/// </summary>
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool result = true;
			// Called before the try, so the out parameter is assigned even when building fails and
			// false is returned.
			C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.Crosspoint, 1);
			try
			{
				C1Packet.SPayload locationidPayload;

				LocationID.GetPayloadData(out locationidPayload);

				UInt32 offset = 0;
				UInt32 payloadLength = 18 + locationidPayload.Header.PayloadLength;
				payload.Payload = new byte[payloadLength];
				BitConverter.GetBytes(this._Crosspoint.Attenuation).CopyTo(payload.Payload, offset); offset += 4;
				BitConverter.GetBytes(this._Crosspoint.InputRoutableType).CopyTo(payload.Payload, offset); offset += 2;
				BitConverter.GetBytes(this._Crosspoint.OutputRoutableType).CopyTo(payload.Payload, offset); offset += 2;
				BitConverter.GetBytes(this._Crosspoint.InputChannelID).CopyTo(payload.Payload, offset); offset += 4;
				BitConverter.GetBytes(this._Crosspoint.OutputChannelID).CopyTo(payload.Payload, offset); offset += 4;
				BitConverter.GetBytes(this._Crosspoint.CrosspointType).CopyTo(payload.Payload, offset); offset += 2;

				// The location ID payload must have been fetched first, because its length sets
				// the buffer size at the start of this block.
				C1Packet.PayloadToByteArray(locationidPayload).CopyTo(payload.Payload, offset);
				offset += locationidPayload.Header.PayloadLength;

				// Runs after the buffer is fully written, so it sees the finished payload.
				C1Packet.CalculatePayloadLength(ref payload);

			}
			catch
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Reads the same layout GetPayloadData writes. Fields go through the validating setters,
		/// so an out-of-range value is skipped while the result stays true. A buffer that is too
		/// short makes BitConverter throw, which gives false, but fields read before that point
		/// stay assigned.
		/// </summary>
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
		{
			bool result = true;
			// A payload of any other type is refused without touching any field.
			if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.Crosspoint)
			{
				try
				{
					UInt32 offset = 0;
					Attenuation = BitConverter.ToSingle(payload.Payload, (int)offset); offset += 4;
					InputRoutableType = BitConverter.ToUInt16(payload.Payload, (int)offset); offset += 2;
					OutputRoutableType = BitConverter.ToUInt16(payload.Payload, (int)offset); offset += 2;
					InputChannelID = BitConverter.ToUInt32(payload.Payload, (int)offset); offset += 4;
					OutputChannelID = BitConverter.ToUInt32(payload.Payload, (int)offset); offset += 4;
					CrosspointType = BitConverter.ToUInt16(payload.Payload, (int)offset); offset += 2;
					// With isCopy true the location ID is left as it is, so the crosspoint keeps
					// its own place in the path.
					if (!isCopy)
					{
						// offset is 18 here and is passed by ref, so the location ID payload is
						// parsed from the bytes after the field block.
						C1Packet.SPayload locationidPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
						this.LocationID.SetPayloadData(locationidPayload, isCopy);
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
		/// Builds this crosspoint's location as the parent path plus one node whose ObjectID is the
		/// output channel ID. For example, two parent nodes give three nodes and Count 3. Count is
		/// cast to byte, so 256 or more nodes wrap. With addNode false nothing changes.
		/// </summary>
		public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if (addNode)
			{
				CIDNode idNode = new CIDNode();
				idNode.ObjectID = this.OutputChannelID;
				idNode.Type = (ushort)Constants.EObjects.Crosspoint;
				CIDNode[] idNodes = new CIDNode[nodes.Length + 1];
				for (int i = 0; i < nodes.Length; i++)
				{
					idNodes[i] = nodes[i];
				}
				idNodes[idNodes.Length - 1] = idNode;

				this.LocationID.VersionNumber = 1;
				this.LocationID.Count = (byte)idNodes.Length;
				this.LocationID.IDNode = idNodes;

				C1Packet.SPayload locationidPayload;
				// TotalSize is taken from a fresh serialization, so it must come after IDNode and
				// Count are set.
				this.LocationID.GetPayloadData(out locationidPayload);
				this.LocationID.TotalSize = locationidPayload.Header.PayloadLength;
			}
		}

		/// <summary>
		/// Succeeds only when every node of this crosspoint's path equals the node at the same
		/// index in the query. For example, if this path has 3 nodes, a matching 3-node query
		/// returns this. A 4-node query that starts with the same 3 nodes goes to
		/// GetLocalObjectFromChild, which gives null in this class. A 2-node query returns null.
		/// </summary>
		public virtual object GetLocalObject(CLocationID locationid)
		{
			object result = null;

			CLocationID crosspointLocationID = this.LocationID;
			if (crosspointLocationID.Count <= locationid.Count)
			{
				bool bMatch = true;
				for (UInt16 i = 0; i < crosspointLocationID.Count; i++)
				{
					if (!crosspointLocationID.IDNode[i].Equals(locationid.IDNode[i]))
					{
						bMatch = false;
						break;
					}
				}
				if (bMatch)
				{
					if (locationid.Count > crosspointLocationID.Count)
					{
						result = this.GetLocalObjectFromChild(locationid);
					}
					else
					{
						result = this;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Uses the same prefix match as GetLocalObject. On an exact match only a CCrosspoint is
		/// accepted, and SetValues copies its fields and its location ID into this object; any
		/// other object gives false.
		/// </summary>
		public virtual bool SetLocalObject(CLocationID locationid, object obj)
		{
			bool result = false;

			CLocationID crosspointLocationID = this.LocationID;
			if (crosspointLocationID.Count <= locationid.Count)
			{
				bool bMatch = true;
				for (UInt16 i = 0; i < crosspointLocationID.Count; i++)
				{
					if (!crosspointLocationID.IDNode[i].Equals(locationid.IDNode[i]))
					{
						bMatch = false;
						break;
					}
				}
				if (bMatch)
				{
					if (locationid.Count > crosspointLocationID.Count)
					{
						result = this.SetLocalObjectToChild(locationid, obj);
					}
					else
					{
						if (obj is CCrosspoint)
						{
							this.SetValues((CCrosspoint)obj);
							result = true;
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// The located object is only checked for being a CCrosspoint; the value is always read
		/// from this instance. An unknown property ID gives null. Numeric results come back boxed.
		/// </summary>
		public virtual object GetValue(CLocationID locationid, UInt32 propertyid)
		{
			object result = null;
			object obj = GetLocalObject(locationid);
			if (obj != null)
			{
				if (obj is CCrosspoint)
				{
					switch (propertyid)
					{
							
						case 165:
							result = this.Attenuation;
							break;
							
						case 65694:
							result = this.InputRoutableType;
							break;
							
						case 65695:
							result = this.OutputRoutableType;
							break;
							
						case 65696:
							result = this.InputChannelID;
							break;
							
						case 65697:
							result = this.OutputChannelID;
							break;
							
						case 65698:
							result = this.CrosspointType;
							break;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Returns true whenever the location resolves to a CCrosspoint, even for an unknown
		/// property ID or a value the setter rejects. Convert throws on a value it cannot convert,
		/// such as 70000 for a ushort, and that exception is not caught here.
		/// </summary>
		public virtual bool SetValue(CLocationID locationid, UInt32 propertyid, object value)
		{
			bool result = false;
			object obj = GetLocalObject(locationid);
			if (obj != null)
			{
				if (obj is CCrosspoint)
				{
					switch (propertyid)
					{
						case 165:
							this.Attenuation = Convert.ToSingle(value);
							break;

						case 65694:
							this.InputRoutableType = Convert.ToUInt16(value);
							break;

						case 65695:
							this.OutputRoutableType = Convert.ToUInt16(value);
							break;

						case 65696:
							this.InputChannelID = Convert.ToUInt32(value);
							break;

						case 65697:
							this.OutputChannelID = Convert.ToUInt32(value);
							break;

						case 65698:
							this.CrosspointType = Convert.ToUInt16(value);
							break;
					}
					result = true;
				}
			}
			return result;
		}

		#endregion

		#region Validators

		/// <summary>
		/// Works in thousandths rounded to Int64 to avoid float remainders. For example, 2.5
		/// becomes 2500, and 2500 % 500 is 0, so it is valid; 2.3 gives 2300 % 500 = 300, so it is
		/// rejected; 12.5 gives 12500, which is above 12000. NaN or infinity make Convert.ToInt64
		/// throw OverflowException instead of returning false.
		/// </summary>
		protected bool IsValidAttenuation(float attenuation)
		{
			bool result = true;
			if ((Convert.ToInt64(attenuation * 1000f) < Convert.ToInt64(Attenuation_Min * 1000f)) || Convert.ToInt64((attenuation * 1000f)) > Convert.ToInt64(Attenuation_Max * 1000f))
			{
				result = false;
			}
			else if (((Convert.ToInt64(attenuation * 1000f) % Convert.ToInt64(Attenuation_Increment * 1000f)) != 0) && (attenuation != Attenuation_Max))
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// The step check counts from Min, and the maximum is always allowed even when off-step.
		/// With the current limits no ushort fails, so these checks matter only if the limits
		/// change; the same pattern repeats in the validators below.
		/// </summary>
		protected bool IsValidInputRoutableType(ushort inputroutabletype)
		{
			bool result = true;
			if (inputroutabletype < InputRoutableType_Min || inputroutabletype > InputRoutableType_Max)
			{
				result = false;
			}
			else if (((inputroutabletype - InputRoutableType_Min) % InputRoutableType_Increment) != 0 && inputroutabletype != InputRoutableType_Max)
			{
				result = false;
			}
			return result;
		}

		protected bool IsValidOutputRoutableType(ushort outputroutabletype)
		{
			bool result = true;
			if (outputroutabletype < OutputRoutableType_Min || outputroutabletype > OutputRoutableType_Max)
			{
				result = false;
			}
			else if (((outputroutabletype - OutputRoutableType_Min) % OutputRoutableType_Increment) != 0 && outputroutabletype != OutputRoutableType_Max)
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// uint arithmetic here stays non-negative because the check for values below Min runs
		/// first.
		/// </summary>
		protected bool IsValidInputChannelID(uint inputchannelid)
		{
			bool result = true;
			if (inputchannelid < InputChannelID_Min || inputchannelid > InputChannelID_Max)
			{
				result = false;
			}
			else if (((inputchannelid - InputChannelID_Min) % InputChannelID_Increment) != 0 && inputchannelid != InputChannelID_Max)
			{
				result = false;
			}
			return result;
		}

		protected bool IsValidOutputChannelID(uint outputchannelid)
		{
			bool result = true;
			if (outputchannelid < OutputChannelID_Min || outputchannelid > OutputChannelID_Max)
			{
				result = false;
			}
			else if (((outputchannelid - OutputChannelID_Min) % OutputChannelID_Increment) != 0 && outputchannelid != OutputChannelID_Max)
			{
				result = false;
			}
			return result;
		}

		protected bool IsValidCrosspointType(ushort crosspointtype)
		{
			bool result = true;
			if (crosspointtype < CrosspointType_Min || crosspointtype > CrosspointType_Max)
			{
				result = false;
			}
			else if (((crosspointtype - CrosspointType_Min) % CrosspointType_Increment) != 0 && crosspointtype != CrosspointType_Max)
			{
				result = false;
			}
			return result;
		}

		#endregion

		#region Methods

		public bool LocationIDEquals(CLocationID other)
		{
			bool returnValue = true;
			
			returnValue = _LocationID.Equals(other);
			
			return returnValue;
		}

		/// <summary>
		/// A derived class can override this to resolve paths deeper than the crosspoint's own
		/// path. Here such paths resolve to nothing.
		/// </summary>
		protected virtual object GetLocalObjectFromChild(CLocationID locationid)
		{
			return null;
		}

		/// <summary>
		/// Paired with GetLocalObjectFromChild; here deeper paths cannot be written, so
		/// SetLocalObject returns false for them.
		/// </summary>
		protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
		{
			return false;
		}

		#endregion

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged(string name)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}

		#endregion

		#region Structs

		/// <summary>
		/// Sequential with Pack 1, so the fields sit back to back in 18 bytes in the same order as
		/// the payload. Serialization still writes each field through BitConverter rather than
		/// marshaling the struct.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
		private struct SCrosspoint
		{
			public float Attenuation;
			public UInt16 InputRoutableType;
			public UInt16 OutputRoutableType;
			public UInt32 InputChannelID;
			public UInt32 OutputChannelID;
			public UInt16 CrosspointType;
		}

		#endregion

		#region Private Fields

		/// <summary>
		/// A struct field, so the property setters' member assignments change the stored value in
		/// place rather than a copy.
		/// </summary>
		private SCrosspoint _Crosspoint = new SCrosspoint();
		
		/// <summary>
		/// Created with the object, so the constructor's SetDefaultValues and GetPayloadData always
		/// have a location ID to work on, unless the LocationID setter replaces it.
		/// </summary>
		private CLocationID _LocationID = new CLocationID();

		#endregion
	}
}
