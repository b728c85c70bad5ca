/*
 * Holds a numeric object ID together with a location path, and converts both to and from a typed
 * binary payload. GetPayloadData writes the ID followed by the serialized location, and
 * SetPayloadData reads them back in that order. SetValues reuses that round trip to copy another
 * instance's location into a fresh object. Location lookups compare this object's path with a
 * requested path node by node: an exact match answers for itself, and a longer path goes to
 * overridable child hooks. GetValue and SetValue sit on that lookup to read or write the ID by its
 * property number.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

namespace RmrProtocol
{
	public class CIDList : IIDList, INotifyPropertyChanged
	{					
		#region Public Properties
		/// <summary>
		/// An out-of-range ID is silently dropped: the old value stays and no PropertyChanged is
		/// raised, so assigning 0xFFFFFF01 leaves ID unchanged.
		/// </summary>
		public uint ID
		{
			get { return _IDList.ID; }
			set
			{
				if (IsValidID(value))
				{
					_IDList.ID = value;
					OnPropertyChanged("ID");
				}
			}
		}
		public CLocationID LocationID
		{
			get { return _LocationID; }
			set { _LocationID = value; }
		}
		#endregion
		#region Public Members		
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
		private struct SIDList
		{
			public uint	ID	;
		};
		#endregion
		#region Private Members
		private SIDList _IDList = new SIDList();
		private CLocationID _LocationID = new CLocationID();
		#region Range Definitions
		public static UInt32 ID_Max            { get { return 0xFFFFFF00 ; } }
		public static UInt32 ID_Min            { get { return 0x00000000 ; } }
		public static UInt32 ID_Default        { get { return 0x00000000 ; } }
		public static UInt32 ID_Increment      { get { return 0x00000001 ; } }
		#endregion
		#region Property Definitions		
		public static byte ID_Precision { get { return 1 ; } }
		public static bool ID_ReadOnly { get { return false ; } }
		public static UInt32 ID_ArrayCount { get { return 0 ; } }
		public static string ID_Description { get { return "ID is a value that will uniquely identify an object." ; } }
		#endregion
		#region Property ID's		
		public static UInt32 ID_PropertyID { get { return 154; } }
		#endregion
		#endregion

		#region Constructor/Destructor
		public CIDList()
		{
			SetDefaultValues() ;
		}
		/// <summary>
		/// Defaults run first, so SetValues starts from an object that already has a location.
		/// </summary>
		public CIDList(CIDList idlist) 
			: this()
		{
			SetValues(idlist);
		}
		~CIDList()
		{
		}
		#endregion	
		#region Public Methods
		public virtual void SetDefaultValues()
		{
			ID = 0 ;
			LocationID.SetDefaultValues();
		}
		/// <summary>
		/// Clones the location by serializing the source's location and parsing it into a new
		/// CLocationID, so the two objects share no location instance; the ID goes through the
		/// validating setter.
		/// </summary>
		public void SetValues(CIDList idlist)
		{
			ID = idlist.ID;
			C1Packet.SPayload locationPayload ;
			idlist.LocationID.GetPayloadData(out locationPayload);
			LocationID = new CLocationID();
			LocationID.SetPayloadData(locationPayload, false);
		}

		public override bool Equals(Object other)
		{
			return (other is CIDList) && (_IDList.ID == ((CIDList)other)._IDList.ID) && _LocationID.Equals(((CIDList)other)._LocationID);
		}
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		public virtual bool IsValid()
		{
			return (IsValidID(_IDList.ID) );			
		}
				
		/// <summary>
		/// Body layout is a 4-byte ID in host byte order, then the location's serialized payload,
		/// sized as 4 plus its PayloadLength. Any exception makes the method return false.
		/// </summary>
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{					
			var result = true ;
			C1Packet.InitPayload(out payload, (int)Constants.EPayloadType.IDList, 1);

			try
			{
				C1Packet.SPayload currPayload ;
				LocationID.GetPayloadData(out currPayload);

				uint pos = 0 ;
				UInt32 payloadSize = sizeof(uint) + currPayload.Header.PayloadLength;
				payload.Payload = new byte[payloadSize] ;
				BitConverter.GetBytes(_IDList.ID).CopyTo(payload.Payload, pos);
				pos += sizeof(UInt32) ;
				C1Packet.PayloadToByteArray(currPayload).CopyTo(payload.Payload, pos);
				pos += currPayload.Header.PayloadLength;

				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
				result = false ;
			}

			return result ;
		}
		/// <summary>
		/// Only IDList-typed payloads are parsed, in the order GetPayloadData writes them; other
		/// types return false without touching state.
		/// </summary>
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy=false) 
		{
			var result = true ;

			if (payload.Header.PayloadType == (int)Constants.EPayloadType.IDList)
			{
				try
				{
					uint pos = 0 ;
					// With isCopy true, neither field is read; only the offset moves past the ID.
					if (isCopy == false)
					{
				 ID = BitConverter.ToUInt32(payload.Payload, (int)(pos));
					}
					pos += sizeof(UInt32) ;
					if (isCopy == false)
					{
						C1Packet.SPayload currPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref pos) ;
						LocationID.SetPayloadData(currPayload, isCopy);

					}
				}
				catch
				{
					result = false ;
				}
			}
			else
			{
				result = false ;
			}
			return result ;
		}
		#region Location Node Methods
		/// <summary>
		/// Appends a node naming this object (its ID, type IDList) to the given path and makes that
		/// the location, so a 2-node parent path gives Count 3. TotalSize is then taken from a
		/// fresh serialization. With addNode false, nothing changes.
		/// </summary>
		public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode=true)

		{
			if(addNode == true)
			{
				CIDNode node = new CIDNode();
				node.ObjectID = ID;
				node.Type = (ushort)Constants.EObjects.IDList;

				CIDNode[] newNodes = new CIDNode[nodes.Length+1];

				for (int i = 0; i < nodes.Length; ++i)
				{
					newNodes[i] = nodes[i];
				}
				newNodes[newNodes.Length-1] = node;

				LocationID.VersionNumber  = 1 ;
				LocationID.Count = (byte)newNodes.Length;				
				LocationID.IDNode = newNodes ;

				C1Packet.SPayload newPayload ;
				LocationID.GetPayloadData(out newPayload) ;
				LocationID.TotalSize = newPayload.Header.PayloadLength ;
			}

		}
		#endregion
		#region Local Object Methods
		/// <summary>
		/// Returns this on an exact path match and asks GetLocalObjectFromChild when the request
		/// extends this path. It returns null if the request is shorter or a shared node differs.
		/// For example, an own Count of 2 with a matching 3-node request goes to the child hook.
		/// </summary>
		public virtual object GetLocalObject(CLocationID locationid)
		{
			CLocationID localid = LocationID ;

			object result = null;

			if (localid.Count <= locationid.Count)
			{
				bool match = true;				
				for (ushort i = 0; i < localid.Count; i++)				
				{
					if (localid.IDNode[i].Equals(locationid.IDNode[i]) == false)
					{
						match = false;
						break;
					}
				}
				if (match == true)
				{
					if (locationid.Count > localid.Count)
					{
						result = GetLocalObjectFromChild(locationid);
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
		/// Matches paths the same way as GetLocalObject; on an exact match, only a CIDList argument
		/// is copied in.
		/// </summary>
		public virtual bool SetLocalObject(CLocationID locationid, object obj)
		{
			bool result = false;
			CLocationID localid = LocationID ;

			if (localid.Count <= locationid.Count)
			{
				bool match = true;
				for (ushort i = 0; i < localid.Count; i++)				
				{
					if (localid.IDNode[i].Equals(locationid.IDNode[i]) == false)
					{
						match = false;
						break;
					}
				}
				if (match == true)
				{
					if (locationid.Count > localid.Count)
					{
						result = SetLocalObjectToChild(locationid, obj);
					}
					else
					{
						if (obj is CIDList)
						{
                            SetValues((CIDList)obj);
							result = true;
						}
					}
				}
			}
			return result;
		}
		#endregion
		#region Get/Set Property methods
		/// <summary>
		/// Yields the ID for property 154 once the path resolves; other property numbers or an
		/// unresolved path give null.
		/// </summary>
		public virtual object GetValue(CLocationID locationid, uint propertyid)
		{
			object result = null;
			object local = GetLocalObject(locationid);

			if (local != null)
			{	
				if(local is CIDList)
				{
					switch (propertyid)
					{
						case 154: 
                            result = ID;
							break;
						default:
							break;
					}
				}
				else
				{
				}
			}
			return result;
		}
		/// <summary>
		/// Returns true for any property number once the path resolves, even if nothing was
		/// written; an out-of-range ID is dropped by the setter.
		/// </summary>
		public virtual bool SetValue(CLocationID locationid, uint propertyid, object value)
		{
			bool result = false;
			object local = GetLocalObject(locationid);

			if (local != null)
			{
				if(local is CIDList)
				{
					switch (propertyid)
					{
						case 154: 
                            ID = Convert.ToUInt32(value);
							break;
						default:
							break;
					}
					result = true;
				}
				else
				{
				}
			}

			return result;
		}
		#endregion	
		#region Private/Protected methods
		/// <summary>
		/// With Min 0 and Increment 1 the step test never rejects, so only values above ID_Max
		/// fail.
		/// </summary>
		protected bool IsValidID(UInt32 id)
		{
			bool result = true ;
			if (id < ID_Min || id > ID_Max)	
			{
				result = false ;
			}
			else if(((id - ID_Min) % ID_Increment) != 0
				&& !(id == ID_Max))				
			{
				result = false ;
			}
			return result ;
		}
		public bool LocationIDEquals(CLocationID other)
		{
			bool result = true;
			result = _LocationID.Equals(other);
			return result;
		}

		#endregion
		#region Protected methods to override
		/// <summary>
		/// The base hooks have no children, so a longer path never resolves unless a subclass
		/// overrides them.
		/// </summary>
		protected virtual object GetLocalObjectFromChild(CLocationID locationid)
		{
			return null;
		}
		protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
		{
			return false;
		}
		#endregion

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
