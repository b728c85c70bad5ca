/*
 * Holds one AVB stream record (stream ID, stream map, state, status, object ID, channel count and
 * a location ID) and keeps it in step with a binary payload and with change listeners. Each scalar
 * setter clamps its value to the static maximum, checks it against the static range, stores it in
 * the packed struct and raises PropertyChanged unless notifications are switched off.
 * GetPayloadData writes the six scalar fields in struct order followed by the nested location
 * payload, and SetPayloadData reads them back in that same order. GetLocalObject matches a
 * requested location against this object's own node path, and GetValue and SetValue use it before
 * picking a property by the numeric IDs declared in the static block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

namespace IxteLix
{
	//*****C*T*R*L*A*V*B*S*T*R*E*A*M****************************************************

	public class CAVBStream : IAVBStream, System.ComponentModel.INotifyPropertyChanged
	{

		//STATIC FIELDS

		public static ulong StreamID_Max
		{get{return(18446740000000000000);}}

		/// <summary>
		/// The static _Min, _Max and _Increment values for each property are the bounds the IsValid
		/// methods check against, while the setters repeat the same maxima as literals, so a change
		/// to one must be mirrored in the other.
		/// </summary>
		public static ulong StreamID_Min
		{get{return(0);}}

		public static ulong StreamID_Default
		{get{return(0);}} 

		public static ulong StreamID_Increment
		{get{return(1);}}      

		public static byte StreamID_Precision
		{get{return(1);}}      

		public static bool StreamID_ReadOnly
		{get{return(false);}}  

		public static uint StreamID_ArrayCount
		{get{return(0);}} 

		public static string StreamID_Description
		{get{return(@"StreamID is the ID of an AVB stream.");}}

		/// <summary>
		/// Each _PropertyID value is the key that GetValue and SetValue switch on, written there as
		/// a literal (136 for StreamID), so the two must stay equal.
		/// </summary>
		public static uint StreamID_PropertyID
		{get{return(136);}}

		public static ulong StreamMap_Max
		{get{return(18446740000000000000);}}

		public static ulong StreamMap_Min
		{get{return(0);}}

		public static ulong StreamMap_Default
		{get{return(0);}} 

		public static ulong StreamMap_Increment
		{get{return(1);}}      

		public static byte StreamMap_Precision
		{get{return(1);}}      

		public static bool StreamMap_ReadOnly
		{get{return(false);}}  

		public static uint StreamMap_ArrayCount
		{get{return(0);}} 

		public static string StreamMap_Description
		{get{return(@"StreamMap is the map of an AVB stream.");}}

		public static uint StreamMap_PropertyID
		{get{return(137);}}

		public static uint StreamState_Max
		{get{return(4294967000);}}

		public static uint StreamState_Min
		{get{return(0);}}

		public static uint StreamState_Default
		{get{return(0);}} 

		public static uint StreamState_Increment
		{get{return(1);}}      

		public static byte StreamState_Precision
		{get{return(1);}}      

		public static bool StreamState_ReadOnly
		{get{return(false);}}  

		public static uint StreamState_ArrayCount
		{get{return(0);}} 

		public static string StreamState_Description
		{get{return(@"StreamState is the state of an AVB stream.");}}

		public static uint StreamState_PropertyID
		{get{return(138);}}

		public static uint StreamStatus_Max
		{get{return(4294967000);}}

		public static uint StreamStatus_Min
		{get{return(0);}}

		public static uint StreamStatus_Default
		{get{return(0);}} 

		public static uint StreamStatus_Increment
		{get{return(1);}}      

		public static byte StreamStatus_Precision
		{get{return(1);}}      

		public static bool StreamStatus_ReadOnly
		{get{return(false);}}  

		public static uint StreamStatus_ArrayCount
		{get{return(0);}} 

		public static string StreamStatus_Description
		{get{return(@"StreamStatus will give the status of the AVB stream.");}}

		public static uint StreamStatus_PropertyID
		{get{return(142);}}

		public static uint ID_Max
		{get{return(4294967000);}}

		public static uint ID_Min
		{get{return(0);}}

		public static uint ID_Default
		{get{return(0);}} 

		public static uint ID_Increment
		{get{return(1);}}      

		public static byte ID_Precision
		{get{return(1);}}      

		public static bool ID_ReadOnly
		{get{return(false);}}  

		public static uint ID_ArrayCount
		{get{return(0);}} 

		public static string ID_Description
		{get{return(@"ID is a value that will uniquely identify an object.");}}

		public static uint ID_PropertyID
		{get{return(154);}}

		public static byte NumberChannels_Max
		{get{return(4);}}

		public static byte NumberChannels_Min
		{get{return(0);}}

		public static byte NumberChannels_Default
		{get{return(0);}} 

		public static byte NumberChannels_Increment
		{get{return(1);}}      

		public static byte NumberChannels_Precision
		{get{return(1);}}      

		public static bool NumberChannels_ReadOnly
		{get{return(false);}}  

		public static uint NumberChannels_ArrayCount
		{get{return(0);}} 

		public static string NumberChannels_Description
		{get{return(@"NumberChannels is the number of AVB channels within an AVB stream.");}}

		/// <summary>
		/// 65713 is the key that both switches use for NumberChannels.
		/// </summary>
		public static uint NumberChannels_PropertyID
		{get{return(65713);}}

		//CONSTRUCTORS

		public CAVBStream()
		{
			// Runs every setter with its default, so a new object starts at zero for each scalar;
			// the location ID is reset through its own SetDefaultValues.
			SetDefaultValues();
		}

		public CAVBStream(CAVBStream avbstream)
			: this()
		{
			// this() has already applied the defaults; SetValues then overwrites every field from
			// the source.
			SetValues(avbstream);
		}

		public CAVBStream(RmrProtocol_V2.CAVBStream obj)
			: this()
		{
			// Each value goes through its property setter, so it is clamped and validated just as
			// a normal assignment would be.
			ID = obj.ID;
			NumberChannels = obj.NumberChannels;
			StreamID = obj.StreamID;
			StreamMap = obj.StreamMap;
			StreamState = obj.StreamState;
			StreamStatus = obj.StreamStatus;
			LocationID = new CLocationID(obj.LocationID);
		}

		public CAVBStream(RmrProtocol.CAVBStream obj)
			: this()
		{
			// Same field mapping as the RmrProtocol_V2 constructor, taken from the RmrProtocol
			// type.
			ID = obj.ID;
			NumberChannels = obj.NumberChannels;
			StreamID = obj.StreamID;
			StreamMap = obj.StreamMap;
			StreamState = obj.StreamState;
			StreamStatus = obj.StreamStatus;
			LocationID = new CLocationID(obj.LocationID);
		}

		//DESTRUCTOR

		~CAVBStream()
		{
		}

		//PRIVATE STRUCTURES

		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
		private struct SAVBStream
		{
			/// <summary>
			/// Sequential with Pack = 1, so the fields sit back to back in the order and sizes (8,
			/// 8, 4, 4, 4, 1 bytes) that GetPayloadData writes and SetPayloadData reads.
			/// </summary>
			public UInt64 StreamID;
			public UInt64 StreamMap;
			public UInt32 StreamState;
			public UInt32 StreamStatus;
			public UInt32 ID;
			public Byte NumberChannels;
		}

		//PRIVATE FIELDS

		private SAVBStream _AVBStream = new SAVBStream();
		/// <summary>
		/// Kept outside the packed struct; it is serialized as a nested payload placed after the 29
		/// scalar bytes.
		/// </summary>
		private CLocationID _LocationID = new CLocationID();

		/// <summary>
		/// Cleared by SetPayloadData when its caller asks for no per-property events, which keeps
		/// OnPropertyChanged silent until the flag is set back.
		/// </summary>
		private bool _SendNotification = true;

		//PUBLIC PROPERTIES

		public UInt64 StreamID
		{
			get { return (_AVBStream.StreamID); }
			set
			{
				UInt64 i = value;
				// Values above the maximum are clamped to it, not refused; for example,
				// ulong.MaxValue is stored as 18446740000000000000. With minimum 0 and increment
				// 1, any clamped value passes IsValidStreamID, so the store and the event always
				// happen.
				if (i > 18446740000000000000) i = 18446740000000000000;
				if (i < 0) i = 0;

				if (IsValidStreamID(i))
				{
					_AVBStream.StreamID = i;
					// The event is raised on every set, even when the new value equals the stored
					// one.
					OnPropertyChanged("StreamID");
				}
			}
		}

		public UInt64 StreamMap
		{
			get { return (_AVBStream.StreamMap); }
			set
			{
				UInt64 i = value;
				if (i > 18446740000000000000) i = 18446740000000000000;
				if (i < 0) i = 0;

				if (IsValidStreamMap(i))
				{
					_AVBStream.StreamMap = i;
					OnPropertyChanged("StreamMap");
				}
			}
		}

		public UInt32 StreamState
		{
			get { return (_AVBStream.StreamState); }
			set
			{
				UInt32 i = value;
				// Clamped to 4294967000, which is below uint.MaxValue; for example, 4294967295 is
				// stored as 4294967000.
				if (i > 4294967000) i = 4294967000;
				if (i < 0) i = 0;

				if (IsValidStreamState(i))
				{
					_AVBStream.StreamState = i;
					OnPropertyChanged("StreamState");
				}
			}
		}

		public UInt32 StreamStatus
		{
			get { return (_AVBStream.StreamStatus); }
			set
			{
				UInt32 i = value;
				if (i > 4294967000) i = 4294967000;
				if (i < 0) i = 0;

				if (IsValidStreamStatus(i))
				{
					_AVBStream.StreamStatus = i;
					OnPropertyChanged("StreamStatus");
				}
			}
		}

		public UInt32 ID
		{
			get { return (_AVBStream.ID); }
			set
			{
				UInt32 i = value;
				if (i > 4294967000) i = 4294967000;
				if (i < 0) i = 0;

				if (IsValidID(i))
				{
					_AVBStream.ID = i;
					OnPropertyChanged("ID");
				}
			}
		}

		public Byte NumberChannels
		{
			get { return (_AVBStream.NumberChannels); }
			set
			{
				Byte i = value;
				// A channel count above 4 is stored as 4; for example, 7 becomes 4.
				if (i > 4) i = 4;
				if (i < 0) i = 0;

				if (IsValidNumberChannels(i))
				{
					_AVBStream.NumberChannels = i;
					OnPropertyChanged("NumberChannels");
				}
			}
		}

		public CLocationID LocationID
		{
			get { return (_LocationID); }
			// Assigns the reference directly and raises no event, unlike the scalar setters.
			set { _LocationID = value; }
		}

		//PUBLIC METHODS

		public virtual void SetDefaultValues()
		{
			// LocationID is reset by calling SetDefaultValues on the current instance, not by
			// assigning a new one.
			StreamID = StreamID_Default;
			StreamMap = StreamMap_Default;
			StreamState = StreamState_Default;
			StreamStatus = StreamStatus_Default;
			ID = ID_Default;
			NumberChannels = NumberChannels_Default;
			LocationID.SetDefaultValues();
		}

		public void SetValues(CAVBStream avbstream)
		{
			StreamID = avbstream.StreamID;
			StreamMap = avbstream.StreamMap;
			StreamState = avbstream.StreamState;
			StreamStatus = avbstream.StreamStatus;
			ID = avbstream.ID;
			NumberChannels = avbstream.NumberChannels;
			// Unlike the scalar fields, LocationID receives a new CLocationID constructed from the
			// source's, not the source's own reference.
			LocationID = new CLocationID(avbstream.LocationID);
		}

		public override bool Equals(object other)
		{
			// Compares the six struct fields directly, without going through the properties, and
			// then compares the location IDs with CLocationID.Equals; null or an object of another
			// type gives false.
			return (other is CAVBStream
				&& this._AVBStream.StreamID == ((CAVBStream)other)._AVBStream.StreamID
				&& this._AVBStream.StreamMap == ((CAVBStream)other)._AVBStream.StreamMap
				&& this._AVBStream.StreamState == ((CAVBStream)other)._AVBStream.StreamState
				&& this._AVBStream.StreamStatus == ((CAVBStream)other)._AVBStream.StreamStatus
				&& this._AVBStream.ID == ((CAVBStream)other)._AVBStream.ID
				&& this._AVBStream.NumberChannels == ((CAVBStream)other)._AVBStream.NumberChannels
				&& this._LocationID.Equals(((CAVBStream)other)._LocationID)
			);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public virtual bool IsValid()
		{
			return (IsValidStreamID(_AVBStream.StreamID)
				|| IsValidStreamMap(_AVBStream.StreamMap)
				|| IsValidStreamState(_AVBStream.StreamState)
				|| IsValidStreamStatus(_AVBStream.StreamStatus)
				|| IsValidID(_AVBStream.ID)
				|| IsValidNumberChannels(_AVBStream.NumberChannels)
			);
		}

		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool valid = true;
			C1Packet.InitPayload(out payload, (uint)Constants.EPayloadType.AVBStream, 3);
			try
			{
				C1Packet.SPayload lidpayload;
				// The location payload is built first because its length is needed to size the
				// buffer.
				_LocationID.GetPayloadData(out lidpayload);

				uint index = 0;
				// 29 bytes of scalars: two 8-byte, three 4-byte and one 1-byte field, matching
				// SAVBStream. For example, a location payload that reports 20 bytes gives a
				// 49-byte buffer.
				uint payloadlength = 8 + 8 + 4 + 4 + 4 + 1;
				payloadlength += lidpayload.Header.PayloadLength;

				payload.Payload = new byte[payloadlength];

				// BitConverter writes in the machine's byte order, and SetPayloadData reads with
				// BitConverter in that same order.
				BitConverter.GetBytes(_AVBStream.StreamID).CopyTo(payload.Payload, index);
				index += 8;
				BitConverter.GetBytes(_AVBStream.StreamMap).CopyTo(payload.Payload, index);
				index += 8;
				BitConverter.GetBytes(_AVBStream.StreamState).CopyTo(payload.Payload, index);
				index += 4;
				BitConverter.GetBytes(_AVBStream.StreamStatus).CopyTo(payload.Payload, index);
				index += 4;
				BitConverter.GetBytes(_AVBStream.ID).CopyTo(payload.Payload, index);
				index += 4;
				payload.Payload[index++] = _AVBStream.NumberChannels;
				// After the channel byte, index is 29, so the nested location bytes start at
				// offset 29.
				C1Packet.PayloadToByteArray(lidpayload).CopyTo(payload.Payload, index);
				index += lidpayload.Header.PayloadLength;

				// Sets the header length from the filled buffer. Any exception in this block makes
				// the method return false, with the payload left partly built.
				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
				valid = false;
			}

			return (valid);
		}

		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
		{
			bool valid = true;

			// A payload of any other type is refused and no field is touched.
			if (payload.Header.PayloadType == (uint)Constants.EPayloadType.AVBStream)
			{
				try
				{
					// While the flag is off, each setter below stores its value without raising
					// its own event.
					if (!sendNotifications) _SendNotification = false;

					uint index = 0;

					StreamID = BitConverter.ToUInt64(payload.Payload, (int)index);
					index += 8;
					StreamMap = BitConverter.ToUInt64(payload.Payload, (int)index);
					index += 8;
					StreamState = BitConverter.ToUInt32(payload.Payload, (int)index);
					index += 4;
					StreamStatus = BitConverter.ToUInt32(payload.Payload, (int)index);
					index += 4;
					// With isCopy the stored ID is kept, but index still moves past its 4 bytes,
					// so the later fields are read from the right offsets.
					if (!isCopy)
					{
						ID = BitConverter.ToUInt32(payload.Payload, (int)index);
					}
					index += 4;
					NumberChannels = payload.Payload[index++];
					// ByteArrayToPayload moves index forward by ref. The nested payload is parsed
					// even when isCopy means it is not applied.
					C1Packet.SPayload lidpayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
					if (!isCopy)
					{
						LocationID.SetPayloadData(lidpayload, isCopy, sendNotifications);
					}

					// After a silent load, a single "AVBStream" event takes the place of the
					// per-field events.
					if (!sendNotifications)
					{
						_SendNotification = true;
						OnPropertyChanged("AVBStream");
					}
				}
				catch
				{
					// Notifications are switched back on even on failure, and fields assigned
					// before the exception keep their new values.
					if (!sendNotifications) _SendNotification = true;
					valid = false;
				}
			}
			else
			{
				valid = false;
			}

			return (valid);

		}

		public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			// With addNode false nothing changes. Otherwise the given parent path is copied and a
			// node for this stream (its ID and the AVBStream object type) is appended; for
			// example, two parent nodes give a three-node path.
			if (addNode)
			{
				CIDNode node = new CIDNode();
				node.ObjectID = ID;
				node.Type = (ushort)Constants.EObjects.AVBStream;

				CIDNode[] nodearray = new CIDNode[nodes.Length + 1];
				for (int i = 0; i < nodes.Length; i++)
				{
					nodearray[i] = nodes[i];
				}
				nodearray[nodearray.Length - 1] = node;

				this.LocationID.VersionNumber = 1;
				// Count and IDNode must be set before GetPayloadData is called, because the
				// payload is built only to read its length into TotalSize.
				this.LocationID.Count = (byte)nodearray.Length;
				this.LocationID.IDNode = nodearray;

				C1Packet.SPayload payload;
				this.LocationID.GetPayloadData(out payload);
				this.LocationID.TotalSize = payload.Header.PayloadLength;
			}
		}

		public virtual object GetLocalObject(CLocationID locationid)
		{
			object ret = null;
			CLocationID lid = this.LocationID;

			// This object's path must be a prefix of the requested one. A request shorter than
			// this path, or one whose shared nodes differ anywhere, returns null.
			if (lid.Count <= locationid.Count)
			{
				bool valid = true;
				for (ushort i = 0; i < lid.Count; i++)
				{
					if (!(lid.IDNode[i].Equals(locationid.IDNode[i])))
					{
						valid = false;
						break;
					}
				}

				if (valid)
				{
					// For example, with an own path of 2 nodes, a request of 3 nodes that matches
					// on the first 2 goes to GetLocalObjectFromChild, while a request of exactly 2
					// returns this.
					if (locationid.Count > lid.Count)
					{
						ret = GetLocalObjectFromChild(locationid);
					}
					else
					{
						ret = this;
					}
				}
			}

			return (ret);
		}

		public virtual bool SetLocalObject(CLocationID locationid, object obj)
		{
			bool set = false;
			CLocationID lid = this.LocationID;

			if (lid.Count <= locationid.Count)
			{
				bool valid = true;
				for (ushort i = 0; i < lid.Count; i++)
				{
					if (!(lid.IDNode[i].Equals(locationid.IDNode[i])))
					{
						valid = false;
						break;
					}
				}

				if (valid)
				{
					if (locationid.Count > lid.Count)
					{
						set = SetLocalObjectToChild(locationid, obj);
					}
					else
					{
						// At an exact match only another CAVBStream is accepted. Its values are
						// copied in through SetValues, and obj itself is not stored.
						if (obj is CAVBStream)
						{
							this.SetValues((CAVBStream)obj);
							set = true;
						}
					}
				}
			}

			return (set);
		}

		public virtual object GetValue(CLocationID locationid, uint propertyid)
		{
			object ret = null;

			object obj = GetLocalObject(locationid);
			if (obj != null)
			{
				// The properties read below belong to this instance, not to obj; with the base
				// GetLocalObjectFromChild, obj is either this or null. A property ID that is not
				// listed leaves the result null.
				if (obj is CAVBStream)
				{
					switch (propertyid)
					{
						case 136:
							ret = StreamID;
							break;
						case 137:
							ret = StreamMap;
							break;
						case 138:
							ret = StreamState;
							break;
						case 142:
							ret = StreamStatus;
							break;
						case 154:
							ret = ID;
							break;
						case 65713:
							ret = NumberChannels;
							break;
					}
				}
				else
				{
				}
			}

			return (ret);
		}

		public virtual bool SetValue(CLocationID locationid, uint propertyid, object value)
		{
			bool ret = false;

			object obj = GetLocalObject(locationid);
			if (obj != null)
			{
				if (obj is CAVBStream)
				{
					switch (propertyid)
					{
						case 136:
						  // Convert.ToUInt64 throws for values it cannot convert, and nothing here
						  // catches it. A converted value is then clamped by the setter.
						  StreamID = Convert.ToUInt64(value);
						  break;
						case 137:
						  StreamMap = Convert.ToUInt64(value);
						  break;
						case 138:
						  StreamState = Convert.ToUInt32(value);
						  break;
						case 142:
						  StreamStatus = Convert.ToUInt32(value);
						  break;
						case 154:
						  ID = Convert.ToUInt32(value);
						  break;
						case 65713:
						  NumberChannels = Convert.ToByte(value);
						  break;
					}

					// true is returned whenever the location resolves to a CAVBStream, even for a
					// property ID that matches no case.
					ret = true;
				}
				else
				{
				}
			}

			return ret;
		}

		//PROTECTED METHODS

		protected bool IsValidStreamID(UInt64 streamid)
		{
			bool valid = true;

			if (streamid < StreamID_Min || streamid > StreamID_Max)
			{
				valid = false;
			}
			else
			{
				// With increment 1 the remainder is always 0, so for these constants only the
				// range test can fail. The maximum itself is exempt from the step test.
				if (((streamid - StreamID_Min) % StreamID_Increment) != 0 && streamid != 18446740000000000000)
				{
					valid = false;
				}
			}

			return (valid);
		}

		protected bool IsValidStreamMap(UInt64 streammap)
		{
			bool valid = true;

			if (streammap < StreamMap_Min || streammap > StreamMap_Max)
			{
				valid = false;
			}
			else
			{
				if (((streammap - StreamMap_Min) % StreamMap_Increment) != 0 && streammap != 18446740000000000000)
				{
					valid = false;
				}
			}

			return (valid);
		}

		protected bool IsValidStreamState(UInt32 streamstate)
		{
			bool valid = true;

			if (streamstate < StreamState_Min || streamstate > StreamState_Max)
			{
				valid = false;
			}
			else
			{
				if (((streamstate - StreamState_Min) % StreamState_Increment) != 0 && streamstate != 4294967000)
				{
					valid = false;
				}
			}

			return (valid);
		}

		protected bool IsValidStreamStatus(UInt32 streamstatus)
		{
			bool valid = true;

			if (streamstatus < StreamStatus_Min || streamstatus > StreamStatus_Max)
			{
				valid = false;
			}
			else
			{
				if (((streamstatus - StreamStatus_Min) % StreamStatus_Increment) != 0 && streamstatus != 4294967000)
				{
					valid = false;
				}
			}

			return (valid);
		}

		protected bool IsValidID(UInt32 id)
		{
			bool valid = true;

			if (id < ID_Min || id > ID_Max)
			{
				valid = false;
			}
			else
			{
				if (((id - ID_Min) % ID_Increment) != 0 && id != 4294967000)
				{
					valid = false;
				}
			}

			return (valid);
		}

		protected bool IsValidNumberChannels(Byte numberchannels)
		{
			bool valid = true;

			if (numberchannels < NumberChannels_Min || numberchannels > NumberChannels_Max)
			{
				valid = false;
			}
			else
			{
				// The same rule holds for the channel count: with increment 1, only values outside
				// 0 to 4 are invalid.
				if (((numberchannels - NumberChannels_Min) % NumberChannels_Increment) != 0 && numberchannels != 4)
				{
					valid = false;
				}
			}

			return (valid);
		}


		//PUBLIC NOTIFIERS

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		//PROTECTED NOTIFIERS

		protected virtual void OnPropertyChanged(string name)
		{
			// Events are raised only when there is at least one subscriber and while
			// _SendNotification is true.
			if (PropertyChanged != null && _SendNotification)
			{
				PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
			}
		}

		// Children

		public bool LocationIDEquals(CLocationID other)
		{
			bool ret = true;
			// Delegates entirely to CLocationID.Equals on the stored location.
			ret = _LocationID.Equals(other);
			return (ret);
		}
		/// <summary>
		/// Hook for types that hold child objects below this one. The base version finds none, so
		/// deeper paths resolve to null in GetLocalObject and GetValue.
		/// </summary>
		protected virtual object GetLocalObjectFromChild(CLocationID locationid)
		{
			return null;
		}

		protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
		{
			// The base version accepts no child, so SetLocalObject returns false for any path
			// longer than this object's own.
			return false;
		}

	}
}
