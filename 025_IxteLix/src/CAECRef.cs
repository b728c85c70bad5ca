/*
 * Keeps an object reference record of four unsigned IDs plus a location path, and converts it to
 * and from a C1Packet payload of type 93. Every ID setter clamps the value into its static Min/Max
 * range, checks it, stores it in the packed struct and raises PropertyChanged unless notifications
 * are paused. GetPayloadData writes the four IDs followed by the serialized location, and
 * SetPayloadData reads them back in that same order, so the two must change together.
 * GetLocalObject and SetLocalObject match a requested location path against this object's own
 * path, which SetLocationNodes builds by appending this object's node to its parent's nodes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;


namespace IxteLix
{
	public class CAECRef : IAECRef, INotifyPropertyChanged
	{
		/// <summary>
		/// Holds the four IDs in the order GetPayloadData writes them, four bytes each, which gives
		/// the 16-byte fixed part of the payload.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Auto)]
		private struct SAECRef
		{
			public uint								ID;
			public uint								LogicalComponentID;
			public uint								FirstOutputID;
			public uint								SecondOutputID;
		}
		private SAECRef								_AECRef = new SAECRef();
		/// <summary>
		/// Path identifying this object; SetValues replaces it with a copy instead of sharing the
		/// source's instance.
		/// </summary>
		private CLocationID _LocationID = new CLocationID();

		/// <summary>
		/// Cleared by SetPayloadData when the caller asks for no per-property events, so
		/// OnPropertyChanged stays silent until the batch finishes.
		/// </summary>
		private bool								_SendNotification = true;


		public CAECRef ()
		{
			SetDefaultValues ();
		}

		/// <summary>
		/// Runs the default constructor first so the location object exists and every field has a
		/// default before the source's values are copied in.
		/// </summary>
		public CAECRef(CAECRef aecref) : this()
		{
			SetValues (aecref);
		}

		~CAECRef ()
		{
		}

		public UInt32 ID
		{
			get
			{
				return _AECRef.ID;
			}
			set
			{
				UInt32 id = value;

				// Clamps instead of rejecting: a value of 4294967295 is stored as 4294967000. The
				// lower clamp has no effect while ID_Min is 0, since a UInt32 cannot be below it.
				if (id > ID_Max) id = ID_Max;
				if (id < ID_Min) id = ID_Min;

				// After clamping, this check can only fail if the range or step constants change;
				// a value that fails is silently ignored and no event is raised.
				if(IsValidID(id))
				{
					_AECRef.ID = id;
					OnPropertyChanged ("ID");
				}
			}
		}

		public UInt32 LogicalComponentID
		{
			get
			{
				return _AECRef.LogicalComponentID;
			}
			set
			{
				UInt32 id = value;

				if (id > LogicalComponentID_Max) id = LogicalComponentID_Max;
				if (id < LogicalComponentID_Min) id = LogicalComponentID_Min;

				if(IsValidLogicalComponentID(id))
				{
					_AECRef.LogicalComponentID = id;
					OnPropertyChanged ("LogicalComponentID");
				}
			}
		}

		public UInt32 FirstOutputID
		{
			get
			{
				return _AECRef.FirstOutputID;
			}
			set
			{
				UInt32 id = value;

				if (id > FirstOutputID_Max) id = FirstOutputID_Max;
				if (id < FirstOutputID_Min) id = FirstOutputID_Min;

				if(IsValidFirstOutputID(id))
				{
					_AECRef.FirstOutputID = id;
					OnPropertyChanged ("FirstOutputID");
				}
			}
		}

		public UInt32 SecondOutputID
		{
			get
			{
				return _AECRef.SecondOutputID;
			}
			set
			{
				UInt32 id = value;

				if (id > SecondOutputID_Max) id = SecondOutputID_Max;
				if (id < SecondOutputID_Min) id = SecondOutputID_Min;

				if(IsValidSecondOutputID(id))
				{
					_AECRef.SecondOutputID = id;
					OnPropertyChanged ("SecondOutputID");
				}
			}
		}

		/// <summary>
		/// Stores the reference as given and raises no event, so the caller and this object then
		/// share one CLocationID.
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



		/// <summary>
		/// Static metadata for each of the four IDs: range, default, step and description, plus a
		/// PropertyID. The PropertyID values 154, 65807, 65808 and 65809 are the keys GetValue and
		/// SetValue switch on, so changing one here requires changing the matching case.
		/// </summary>
		public static UInt32 ID_Max
		{
			get
			{
				return 4294967000;
			}
		}
		public static UInt32 ID_Min
		{
			get
			{
				return 0;
			}
		}
		public static UInt32 ID_Default
		{
			get
			{
				return 0;
			}
		}
		public static UInt32 ID_Increment
		{
			get
			{
				return 1;
			}
		}
		public static byte ID_Precision
		{
			get
			{
				return 1;
			}
		}
		public static bool ID_ReadOnly
		{
			get
			{
				return false;
			}
		}
		public static UInt32 ID_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		public static string ID_Description
		{
			get
			{
				return "ID is a value that will uniquely identify an object.";
			}
		}
		public static UInt32 ID_PropertyID
		{
			get
			{
				return 154;
			}
		}
		public static UInt32 LogicalComponentID_Max
		{
			get
			{
				return 4294967000;
			}
		}
		public static UInt32 LogicalComponentID_Min
		{
			get
			{
				return 0;
			}
		}
		public static UInt32 LogicalComponentID_Default
		{
			get
			{
				return 0;
			}
		}
		public static UInt32 LogicalComponentID_Increment
		{
			get
			{
				return 1;
			}
		}
		public static byte LogicalComponentID_Precision
		{
			get
			{
				return 1;
			}
		}
		public static bool LogicalComponentID_ReadOnly
		{
			get
			{
				return false;
			}
		}
		public static UInt32 LogicalComponentID_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		public static string LogicalComponentID_Description
		{
			get
			{
				return "ID of logical component this is tied to";
			}
		}
		public static UInt32 LogicalComponentID_PropertyID
		{
			get
			{
				return 65807;
			}
		}
		public static UInt32 FirstOutputID_Max
		{
			get
			{
				return 4294967000;
			}
		}
		public static UInt32 FirstOutputID_Min
		{
			get
			{
				return 0;
			}
		}
		public static UInt32 FirstOutputID_Default
		{
			get
			{
				return 0;
			}
		}
		public static UInt32 FirstOutputID_Increment
		{
			get
			{
				return 1;
			}
		}
		public static byte FirstOutputID_Precision
		{
			get
			{
				return 1;
			}
		}
		public static bool FirstOutputID_ReadOnly
		{
			get
			{
				return false;
			}
		}
		public static UInt32 FirstOutputID_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		public static string FirstOutputID_Description
		{
			get
			{
				return "ID of first output reference object";
			}
		}
		public static UInt32 FirstOutputID_PropertyID
		{
			get
			{
				return 65808;
			}
		}
		public static UInt32 SecondOutputID_Max
		{
			get
			{
				return 4294967000;
			}
		}
		public static UInt32 SecondOutputID_Min
		{
			get
			{
				return 0;
			}
		}
		public static UInt32 SecondOutputID_Default
		{
			get
			{
				return 0;
			}
		}
		public static UInt32 SecondOutputID_Increment
		{
			get
			{
				return 1;
			}
		}
		public static byte SecondOutputID_Precision
		{
			get
			{
				return 1;
			}
		}
		public static bool SecondOutputID_ReadOnly
		{
			get
			{
				return false;
			}
		}
		public static UInt32 SecondOutputID_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		public static string SecondOutputID_Description
		{
			get
			{
				return "ID of second output reference object";
			}
		}
		public static UInt32 SecondOutputID_PropertyID
		{
			get
			{
				return 65809;
			}
		}

		public virtual void SetDefaultValues()
		{
			ID = ID_Default;
			LogicalComponentID = LogicalComponentID_Default;
			FirstOutputID = FirstOutputID_Default;
			SecondOutputID = SecondOutputID_Default;
			// Resets the existing location object in place rather than replacing it.
			LocationID.SetDefaultValues ();
		}

		/// <summary>
		/// Goes through the property setters, so each copied ID is clamped and raises its own
		/// event; the location is copied through the CLocationID copy constructor.
		/// </summary>
		public void SetValues(CAECRef aecref)
		{
			ID = aecref.ID;
			LogicalComponentID = aecref.LogicalComponentID;
			FirstOutputID = aecref.FirstOutputID;
			SecondOutputID = aecref.SecondOutputID;
			LocationID = new CLocationID (aecref.LocationID);
		}

		/// <summary>
		/// Compares the raw stored IDs and delegates the location comparison to CLocationID.Equals.
		/// </summary>
		public override bool Equals(object other)
		{
			return (other is CAECRef) 
				&& _AECRef.ID == ((CAECRef)other)._AECRef.ID
				&& _AECRef.LogicalComponentID == ((CAECRef)other)._AECRef.LogicalComponentID
				&& _AECRef.FirstOutputID == ((CAECRef)other)._AECRef.FirstOutputID
				&& _AECRef.SecondOutputID == ((CAECRef)other)._AECRef.SecondOutputID
				&& _LocationID.Equals(((CAECRef)other)._LocationID);
		}

		public override int GetHashCode()
		{
			// Mixes the IDs with multipliers 31, 31² and 31³; products wrap instead of throwing
			// because of unchecked. For example ID 1 and LogicalComponentID 2 with the other IDs 0
			// give 1 ^ 62 = 63. The location is left out, so objects that are Equal still hash
			// alike.
			return unchecked((int)(_AECRef.ID ^ (_AECRef.LogicalComponentID * 31) ^ (_AECRef.FirstOutputID * 961) ^ (_AECRef.SecondOutputID * 29791)));
		}

		public virtual bool IsValid()
		{
			// Returns true as soon as any one of the four IDs passes its check.
			return IsValidID (_AECRef.ID)
				|| IsValidLogicalComponentID (_AECRef.LogicalComponentID)
				|| IsValidFirstOutputID (_AECRef.FirstOutputID)
				|| IsValidSecondOutputID (_AECRef.SecondOutputID);
		}

		public virtual bool GetPayloadData(out C1Packet.SPayload	payload)
		{
			bool											bresult = true;
			C1Packet.SPayload								voicepayload;
			UInt32											startIndex = 0;
			UInt32											packetsize;

			// Type 93 has to match Constants.EPayloadType.AECRef, which SetPayloadData requires
			// when reading the payload back.
			C1Packet.InitPayload (out payload, 93, 3); //93

			try
			{
				// The location is serialized first because its length sets the buffer size.
				_LocationID.GetPayloadData(out voicepayload);

				// 16 bytes for the four IDs plus the location payload length; with a 10-byte
				// location the buffer is 26 bytes, with the IDs at offsets 0, 4, 8 and 12 and the
				// location from 16.
				packetsize = Convert.ToUInt32(16 + voicepayload.Header.PayloadLength);  //AEC Reference (16)
				payload.Payload = new byte[packetsize];

				// BitConverter uses the machine's byte order, so the reading and writing sides
				// must agree on it.
				BitConverter.GetBytes(_AECRef.ID).CopyTo(payload.Payload, startIndex);
				startIndex += 4;
				BitConverter.GetBytes(_AECRef.LogicalComponentID).CopyTo(payload.Payload, startIndex);
				startIndex += 4;
				BitConverter.GetBytes(_AECRef.FirstOutputID).CopyTo(payload.Payload, startIndex);
				startIndex += 4;
				BitConverter.GetBytes(_AECRef.SecondOutputID).CopyTo(payload.Payload, startIndex);
				startIndex += 4;

				C1Packet.PayloadToByteArray(voicepayload).CopyTo(payload.Payload, startIndex);
				startIndex += voicepayload.Header.PayloadLength;

				// Runs only after the buffer is completely filled.
				C1Packet.CalculatePayloadLength (ref payload);
			}
			catch
			{
				// Any exception while building the buffer becomes a false result instead of
				// propagating.
				bresult = false;
			}

			return bresult;
		}

		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
		{
			bool											bresult = true;
			UInt32											startIndex = 0;
			C1Packet.SPayload								locationpayload;

			// A payload of any other type is rejected without changing this object.
			if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.AECRef) //93
			{
				try
				{
					// With notifications off, each setter below stays silent and one "AECRef"
					// event is raised at the end instead.
					if (!sendNotifications) _SendNotification = false;

					startIndex = 0;
					// A copy keeps this object's own ID and location; the offset still advances
					// past those bytes so the following fields are read from the right place.
					if (!isCopy)
					{
						ID = BitConverter.ToUInt32(payload.Payload, Convert.ToInt32(startIndex));
					}
					startIndex += 4;
					LogicalComponentID = BitConverter.ToUInt32(payload.Payload, Convert.ToInt32(startIndex));
					startIndex += 4;
					FirstOutputID = BitConverter.ToUInt32(payload.Payload, Convert.ToInt32(startIndex));
					startIndex += 4;
					SecondOutputID = BitConverter.ToUInt32(payload.Payload, Convert.ToInt32(startIndex));
					startIndex += 4;

					// Parses the embedded location and advances startIndex past it; the result is
					// discarded for a copy.
					locationpayload = C1Packet.ByteArrayToPayload(payload.Payload, ref startIndex);
					if (!isCopy)
					{
						LocationID.SetPayloadData(locationpayload, isCopy, sendNotifications);
					}

					if (!sendNotifications)
					{
						_SendNotification = true;
						OnPropertyChanged("AECRef");
					}
				}
				catch
				{
					// Restores notifications so a failed read does not leave the object silent;
					// fields set before the failure keep their new values.
					if (!sendNotifications) _SendNotification = true;
					bresult = false;
				}
			}
			else bresult = false;

			return bresult;
		}

		/// <summary>
		/// Builds this object's path as the parent's nodes followed by a node for itself with the
		/// AECRef object type; with addNode false the location is left unchanged. The passed array
		/// is copied, not modified: parent nodes [A, B] give a path of count 3 ending with this
		/// object's ID.
		/// </summary>
		public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if (addNode)
			{
				CIDNode							mynode = new CIDNode();
				mynode.ObjectID = ID;
				mynode.Type = (ushort)Constants.EObjects.AECRef; //83
				CIDNode[]						temp = new CIDNode[nodes.Length + 1];
				for (int i = 0; i < nodes.Length; i++)
				{
					temp[i] = nodes[i];
				}
				temp[(temp.Length - 1)] = mynode;
				LocationID.VersionNumber = 1;
				// Convert.ToByte throws OverflowException if the path would exceed 255 nodes.
				LocationID.Count = Convert.ToByte(temp.Length);
				LocationID.IDNode = temp;
				C1Packet.SPayload				locationpayload;
				// Serializes the new path only to learn its length for TotalSize.
				LocationID.GetPayloadData(out locationpayload);
				LocationID.TotalSize = locationpayload.Header.PayloadLength;
			}
		}

		/// <summary>
		/// Treats this object's path as a prefix of the requested one. With own path [A, B], a
		/// request of [A, B] returns this, [A, B, C] goes to GetLocalObjectFromChild, which returns
		/// null here, and [A] or [A, X] returns null.
		/// </summary>
		public virtual object GetLocalObject(CLocationID locationid)
		{
			object							returnobj = null;
			CLocationID						mylocationid = LocationID;

			if (mylocationid.Count <= locationid.Count)
			{
				bool						allmatch = true;
				for (ushort i = 0; i < mylocationid.Count; i++)
				{
					if (!(mylocationid.IDNode[i].Equals(locationid.IDNode[i])))
					{
						allmatch = false;
						break;
					}
				}
				if (allmatch)
				{
					if (locationid.Count > mylocationid.Count)
					{
						returnobj = GetLocalObjectFromChild(locationid);
					}
					else
					{
						returnobj = this;
					}
				}
			}

			return returnobj;
		}
		
		/// <summary>
		/// Uses the same prefix match as GetLocalObject; on an exact match it copies the values of
		/// obj when obj is a CAECRef, and returns false otherwise or when the path does not match.
		/// </summary>
		public virtual bool SetLocalObject(CLocationID locationid, object obj)
		{
			bool								bresult = false;
			
			//1) check if size matches
			CLocationID							mylocationid = LocationID;
			if (mylocationid.Count <= locationid.Count)
			{
				//2) check if ids match
				bool							allmatch = true;
				for (ushort i = 0; i < mylocationid.Count; i++)
				{
					if (!(mylocationid.IDNode[i].Equals(locationid.IDNode[i])))
					{
						allmatch = false;
						break;
					}
				}
				if (allmatch)
				{
					if (locationid.Count > mylocationid.Count)
					{
						bresult = SetLocalObjectToChild(locationid, obj);
					}
					else
					{
						if (obj is CAECRef)
						{
							SetValues((CAECRef)obj);
							bresult = true;
						}
					}
				}
			}
			
			return bresult;
		}
		
		/// <summary>
		/// The path only decides whether a value is returned; the values read are this object's own
		/// properties, not obj's. An unknown propertyid gives null.
		/// </summary>
		public virtual object GetValue(CLocationID locationid, UInt32 propertyid)
		{
			object							objvalue = null;
			object							obj = GetLocalObject(locationid);
			if (obj != null)
			{
				if (obj is CAECRef)
				{
					switch (propertyid)
					{
						case 154: objvalue = ID; break;
						case 65807: objvalue = LogicalComponentID; break;
						case 65808: objvalue = FirstOutputID; break;
						case 65809: objvalue = SecondOutputID; break;
						default: break;
					}
				}
			}
			return objvalue;
		}
		
		/// <summary>
		/// Returns true whenever the path resolves to a CAECRef, even if propertyid matches no case
		/// and nothing changes. Convert.ToUInt32 throws for negative or unconvertible values, and
		/// nothing here catches that.
		/// </summary>
		public virtual bool SetValue(CLocationID locationid, UInt32 propertyid, object value)
		{
			bool							bresult = false;
			object							obj = GetLocalObject(locationid);
			if (obj != null)
			{
				if (obj is CAECRef)
				{
					switch (propertyid)
					{
						case 154:
							ID = Convert.ToUInt32(value);
							break;
						case 65807:
							LogicalComponentID = Convert.ToUInt32(value);
							break;
						case 65808:
							FirstOutputID = Convert.ToUInt32(value);
							break;
						case 65809:
							SecondOutputID = Convert.ToUInt32(value);
							break;
						default: break;
					}
					bresult = true;
				}
			}
			return bresult;
		}



		/// <summary>
		/// Checks the range first, then that the value lies on the step grid counted from the
		/// minimum; the maximum is exempt from the step check so a clamped value stays valid. With
		/// ID_Increment 1 the step check never fails.
		/// </summary>
		protected bool IsValidID(UInt32 id)
		{
			bool								bvalid = true;

			if ((id < ID_Min) || (id > ID_Max))
			{
				bvalid = false;
			}
			else if (((id - ID_Min) % ID_Increment != 0) && (id != ID_Max))
			{
				bvalid = false;
			}
			return bvalid;
		}
		protected bool IsValidLogicalComponentID(UInt32 logicalcomponentid)
		{
			bool								bvalid = true;

			if ((logicalcomponentid < LogicalComponentID_Min) || (logicalcomponentid > LogicalComponentID_Max))
			{
				bvalid = false;
			}
			else if (((logicalcomponentid - LogicalComponentID_Min) % LogicalComponentID_Increment != 0) && (logicalcomponentid != LogicalComponentID_Max))
			{
				bvalid = false;
			}
			return bvalid;
		}
		protected bool IsValidFirstOutputID(UInt32 firstoutputid)
		{
			bool								bvalid = true;

			if ((firstoutputid < FirstOutputID_Min) || (firstoutputid > FirstOutputID_Max))
			{
				bvalid = false;
			}
			else if (((firstoutputid - FirstOutputID_Min) % FirstOutputID_Increment != 0) && (firstoutputid != FirstOutputID_Max))
			{
				bvalid = false;
			}
			return bvalid;
		}
		protected bool IsValidSecondOutputID(UInt32 secondoutputid)
		{
			bool								bvalid = true;

			if ((secondoutputid < SecondOutputID_Min) || (secondoutputid > SecondOutputID_Max))
			{
				bvalid = false;
			}
			else if (((secondoutputid - SecondOutputID_Min) % SecondOutputID_Increment != 0) && (secondoutputid != SecondOutputID_Max))
			{
				bvalid = false;
			}
			return bvalid;
		}


		/// <summary>
		/// Compares through CLocationID.Equals, the same comparison Equals uses for the location
		/// part.
		/// </summary>
		public bool LocationIDEquals(CLocationID other)
		{
			bool							bequal = true;
			bequal = this._LocationID.Equals(other);
			return bequal;
		}


		/// <summary>
		/// Virtual so a type with nested objects can resolve longer paths; here every longer path
		/// yields null.
		/// </summary>
		protected virtual object GetLocalObjectFromChild(CLocationID locationid)
		{
			object						returnobj = null;
			//no children
			return returnobj;
		}

		protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
		{
			bool						bresult = false;
			//no children
			return bresult;
		}
		
#region INotifyPropertyChanged
		public virtual event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raises the event only when there are subscribers and SetPayloadData has not paused
		/// notifications.
		/// </summary>
		protected virtual void OnPropertyChanged(string name)
		{
			if (PropertyChanged != null && _SendNotification)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}
#endregion

#region Backward Compatibility
		public CAECRef(RmrProtocol_V2.CAECRef obj) : this()
		{
			FirstOutputID = obj.FirstOutputID;
			ID = obj.ID;
			LocationID = new CLocationID (obj.LocationID);
			LogicalComponentID = obj.LogicalComponentID;
			SecondOutputID = obj.SecondOutputID;
		}

		/// <summary>
		/// Takes the ID from the ObjectID of the last node in the source's location path rather
		/// than from a field of the source.
		/// </summary>
		public CAECRef(RmrProtocol.CAECRef obj) : this()
		{
			FirstOutputID = obj.FirstOutputID;
			ID = obj.LocationID.IDNode[(obj.LocationID.Count)-1].ObjectID;
			LocationID = new CLocationID (obj.LocationID);
			LogicalComponentID = obj.LogicalComponentID;
			SecondOutputID = obj.SecondOutputID;
		}
#endregion
	}
}
