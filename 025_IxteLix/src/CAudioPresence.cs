/*
 * Keeps an audio presence record, made of an ID and a presence level plus a location path, and
 * converts it to and from a C1Packet payload of type 110. It follows the same pattern as CAECRef:
 * setters clamp, validate, store and raise PropertyChanged. GetPayloadData writes the ID, the
 * one-byte level and the serialized location in that order, and SetPayloadData reads them back the
 * same way. Path lookups match this object's location as a prefix of the requested one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using RmrProtocol;
using RmrProtocol_V2;

namespace IxteLix
{
	public class CAudioPresence : IAudioPresence, INotifyPropertyChanged
	{
		/// <summary>
		/// Holds the five bytes of fixed payload data: a four-byte ID followed by the one-byte
		/// level.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Auto)]
		private struct SAudioPresence
		{
			public UInt32				ID;
			public byte				PresenceValue;
		}
		private SAudioPresence								_AudioPresence = new SAudioPresence();
		private CLocationID _LocationID = new CLocationID();

		/// <summary>
		/// Paused by SetPayloadData when per-property events are not wanted.
		/// </summary>
		private bool								_SendNotification = true;


		public CAudioPresence ()
		{
			SetDefaultValues ();
		}

		/// <summary>
		/// The default constructor runs first so the location object exists before the copy.
		/// </summary>
		public CAudioPresence(CAudioPresence audiopresence) : this()
		{
			SetValues (audiopresence);
		}

		~CAudioPresence ()
		{
		}

		public UInt32 ID
		{
			get
			{
				return _AudioPresence.ID;
			}
			set
			{
				UInt32 id = value;

				// Values above 4294967000 are stored as 4294967000.
				if (id > ID_Max) id = ID_Max;
				if (id < ID_Min) id = ID_Min;

				if(IsValidID(id))
				{
					_AudioPresence.ID = id;
					OnPropertyChanged ("ID");
				}
			}
		}

		public byte PresenceValue
		{
			get
			{
				return _AudioPresence.PresenceValue;
			}
			set
			{
				byte value_ = value;

				// Out-of-range levels are clamped, not rejected: 7 is stored as 2.
				if (value_ > PresenceValue_Max) value_ = PresenceValue_Max;
				if (value_ < PresenceValue_Min) value_ = PresenceValue_Min;

				if(IsValidPresenceValue(value_))
				{
					_AudioPresence.PresenceValue = value_;
					OnPropertyChanged ("PresenceValue");
				}
			}
		}

		public CLocationID LocationID
		{
			get
			{
				return _LocationID;
			}
			// Stores the reference given, without copying it or raising an event.
			set
			{
				_LocationID = value;
			}
		}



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
		/// <summary>
		/// Levels run from 0 to 2 in steps of 1. PresenceValue_PropertyID 193 and ID_PropertyID 154
		/// are the keys GetValue and SetValue switch on.
		/// </summary>
		public static byte PresenceValue_Max
		{
			get
			{
				return 2;
			}
		}
		public static byte PresenceValue_Min
		{
			get
			{
				return 0;
			}
		}
		public static byte PresenceValue_Default
		{
			get
			{
				return 0;
			}
		}
		public static byte PresenceValue_Increment
		{
			get
			{
				return 1;
			}
		}
		public static byte PresenceValue_Precision
		{
			get
			{
				return 1;
			}
		}
		public static bool PresenceValue_ReadOnly
		{
			get
			{
				return false;
			}
		}
		public static UInt32 PresenceValue_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		public static string PresenceValue_Description
		{
			get
			{
				return "PresenceValue will hold the value of presence. 0 = no audio present; 1 = audio present; 2 = audio is clipping.";
			}
		}
		public static UInt32 PresenceValue_PropertyID
		{
			get
			{
				return 193;
			}
		}

		/// <summary>
		/// Resets the current location object in place.
		/// </summary>
		public virtual void SetDefaultValues()
		{
			ID = ID_Default;
			PresenceValue = PresenceValue_Default;
			LocationID.SetDefaultValues ();
		}

		public void SetValues(CAudioPresence audiopresence)
		{
			ID = audiopresence.ID;
			PresenceValue = audiopresence.PresenceValue;
			// Copies the location so the two objects do not share it.
			LocationID = new CLocationID (audiopresence.LocationID);
		}

		public override bool Equals(object other)
		{
			return (other is CAudioPresence) 
				&& _AudioPresence.ID == ((CAudioPresence)other)._AudioPresence.ID
				&& _AudioPresence.PresenceValue == ((CAudioPresence)other)._AudioPresence.PresenceValue
				&& _LocationID.Equals(((CAudioPresence)other)._LocationID);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode ();
		}


		public virtual bool IsValid()
		{
			// True when either field passes its check.
			return IsValidID (_AudioPresence.ID)
				|| IsValidPresenceValue (_AudioPresence.PresenceValue);
		}

		public virtual bool GetPayloadData(out C1Packet.SPayload	payload)
		{
			bool											bresult = true;
			C1Packet.SPayload								locationpayload;
			UInt32											startIndex = 0;
			UInt32											packetsize;

			// Type 110 must match Constants.EPayloadType.AudioPresence for SetPayloadData to
			// accept the result.
			C1Packet.InitPayload (out payload, 110, 3); //110

			try
			{
				_LocationID.GetPayloadData(out locationpayload);
				// Five bytes for the ID and level plus the location length; a 10-byte location
				// gives a 15-byte buffer, with the level at offset 4 and the location from offset
				// 5.
				packetsize = Convert.ToUInt32(5 + locationpayload.Header.PayloadLength); //Audio Presence (5)
				payload.Payload = new byte[packetsize];

				BitConverter.GetBytes(_AudioPresence.ID).CopyTo(payload.Payload, startIndex);
				startIndex += 4;
				// The level is written as a single raw byte, so it needs no BitConverter call.
				payload.Payload[startIndex++] = _AudioPresence.PresenceValue;

				C1Packet.PayloadToByteArray(locationpayload).CopyTo(payload.Payload, startIndex);
				startIndex +=locationpayload.Header.PayloadLength;

				// Called once the buffer is fully written.
				C1Packet.CalculatePayloadLength (ref payload);
			}
			catch
			{
				// Exceptions become a false result instead of propagating.
				bresult = false;
			}

			return bresult;
		}

		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
		{
			bool											bresult = true;
			UInt32											startIndex = 0;
			C1Packet.SPayload								locationpayload;

			// Other payload types return false and leave the object unchanged.
			if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.AudioPresence) //110
			{
				try
				{
					if (!sendNotifications) _SendNotification = false;
					startIndex = 0;

					// For a copy the stored ID and location are kept, but the offset still moves
					// past their bytes.
					if (!isCopy)
					{
						ID = BitConverter.ToUInt32(payload.Payload, Convert.ToInt32(startIndex));
					}
					startIndex += 4;
					// Goes through the setter, so a received level above 2 is clamped to 2.
					PresenceValue = payload.Payload[startIndex++];
					locationpayload = C1Packet.ByteArrayToPayload(payload.Payload, ref startIndex);
					if (!isCopy)
					{
						LocationID.SetPayloadData(locationpayload, isCopy, sendNotifications);
					}
					// Re-enables notifications and raises one "AudioPresence" event in place of
					// the suppressed per-property ones.
					if (!sendNotifications)
					{
						_SendNotification = true;
						OnPropertyChanged("AudioPresence");
					}
				}
				catch
				{
					// Notifications are restored on failure too; fields set before the exception
					// keep their values.
					if (!sendNotifications) _SendNotification = true;
					bresult = false;
				}
			}
			else bresult = false;

			return bresult;
		}

		/// <summary>
		/// Appends a node with this object's ID and the AudioPresence object type to a copy of the
		/// parent nodes, then recomputes TotalSize from the serialized path. Convert.ToByte throws
		/// past 255 nodes.
		/// </summary>
		public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if (addNode)
			{
				CIDNode							mynode = new CIDNode();
				mynode.ObjectID = ID;
				mynode.Type = (ushort)Constants.EObjects.AudioPresence; //100
				CIDNode[]						temp = new CIDNode[nodes.Length + 1];
				for (int i = 0; i < nodes.Length; i++)
				{
					temp[i] = nodes[i];
				}
				temp[(temp.Length - 1)] = mynode;
				LocationID.VersionNumber = 1;
				LocationID.Count = Convert.ToByte(temp.Length);
				LocationID.IDNode = temp;
				C1Packet.SPayload				locationpayload;
				LocationID.GetPayloadData(out locationpayload);
				LocationID.TotalSize = locationpayload.Header.PayloadLength;
			}
		}

		/// <summary>
		/// With own path [A], a request of [A] returns this, [A, B] returns null because there are
		/// no children, and [B] returns null.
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
		/// On an exact path match copies from obj if it is a CAudioPresence; otherwise returns
		/// false.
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
						if (obj is CAudioPresence)
						{
							SetValues((CAudioPresence)obj);
							bresult = true;
						}
					}
				}
			}
			
			return bresult;
		}
		
		/// <summary>
		/// Reads this object's own properties once the path resolves; unknown property IDs give
		/// null.
		/// </summary>
		public virtual object GetValue(CLocationID locationid, UInt32 propertyid)
		{
			object							objvalue = null;
			object							obj = GetLocalObject(locationid);
			if (obj != null)
			{
				if (obj is CAudioPresence)
				{
					switch (propertyid)
					{
						case 154: objvalue = ID; break;
						case 193: objvalue = PresenceValue; break;
						default: break;
					}
				}
			}
			return objvalue;
		}
		
		public virtual bool SetValue(CLocationID locationid, UInt32 propertyid, object value)
		{
			bool							bresult = false;
			object							obj = GetLocalObject(locationid);
			if (obj != null)
			{
				if (obj is CAudioPresence)
				{
					switch (propertyid)
					{
						case 154:
							ID = Convert.ToUInt32(value);
							break;
						case 193:
							// Convert.ToByte throws for values outside 0 to 255 before the setter
							// can clamp; values 3 to 255 are clamped to 2.
							PresenceValue = Convert.ToByte(value);
							break;
						default: break;
					}
					// Set to true even when propertyid matches no case.
					bresult = true;
				}
			}
			return bresult;
		}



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
		/// <summary>
		/// The subtraction is done in int after byte promotion, and with step 1 the remainder is
		/// always 0, so only the range check can fail.
		/// </summary>
		protected bool IsValidPresenceValue(byte presencevalue)
		{
			bool								bvalid = true;

			if ((presencevalue < PresenceValue_Min) || (presencevalue > PresenceValue_Max))
			{
				bvalid = false;
			}
			else if (((presencevalue - PresenceValue_Min) % PresenceValue_Increment != 0) && (presencevalue != PresenceValue_Max))
			{
				bvalid = false;
			}
			return bvalid;
		}


		public bool LocationIDEquals(CLocationID other)
		{
			bool							bequal = true;
			bequal = this._LocationID.Equals(other);
			return bequal;
		}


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
		/// Raises the event only with subscribers and while notifications are not paused.
		/// </summary>
		protected virtual void OnPropertyChanged(string name)
		{
			if (PropertyChanged != null && _SendNotification)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}
#endregion
	}
}
