/*
 * Represents one step of a location path: a 32-bit object ID and a 16-bit type, each guarded by a
 * range check in its setter. The pair serializes to a six-byte payload, ID first and type second,
 * and is parsed back in that order. A three-argument SetPayloadData overload forwards to the
 * two-argument form. Equality compares both fields, which the node-by-node path matching in
 * location lookups relies on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace RmrProtocol
{
	public class CIDNode : IIDNode, INotifyPropertyChanged
	{					
		#region Public Properties
		/// <summary>
		/// Values above 0xFFFFFF00 are ignored without an event, and the field keeps its old value.
		/// </summary>
		public uint ObjectID
		{
			get { return _IDNode.ObjectID; }
			set 
			{ 
				if (IsValidObjectID(value))
				{
                    _IDNode.ObjectID = value; 
					OnPropertyChanged("ObjectID"); 
				}
			}
		}
		/// <summary>
		/// Every ushort lies within Type_Min..Type_Max, so each assignment is stored and raises
		/// PropertyChanged.
		/// </summary>
		public ushort Type
		{
			get { return _IDNode.Type; }
			set 
			{ 
				if (IsValidType(value))
				{
                    _IDNode.Type = value; 
					OnPropertyChanged("Type"); 
				}
			}
		}
		#endregion
		#region Public Members
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
		private struct SIDNode
		{
			public uint ObjectID;
			public ushort Type;
		};
		#endregion
		#region Private Members
		private SIDNode _IDNode = new SIDNode();
		#region Range Definitions
		public static UInt32 ObjectID_Max            { get { return 0xFFFFFF00 ; } }
		public static UInt32 ObjectID_Min            { get { return 0x00000000 ; } }
		public static UInt32 ObjectID_Default        { get { return 0x00000000 ; } }
		public static UInt32 ObjectID_Increment      { get { return 0x00000001 ; } }
		public static UInt16 Type_Max            { get { return 0xFFFF ; } }
		public static UInt16 Type_Min            { get { return 0x0000 ; } }
		public static UInt16 Type_Default        { get { return 0x0000 ; } }
		public static UInt16 Type_Increment      { get { return 0x0001 ; } }
		#endregion
		#region Property Definitions		
		public static byte ObjectID_Precision { get { return 1 ; } }
		public static bool ObjectID_ReadOnly { get { return false ; } }
		public static UInt32 ObjectID_ArrayCount { get { return 0 ; } }
		public static string ObjectID_Description { get { return "ObjectID is an identifier that will be used in identifying where an object exists within the grand scheme of things." ; } }
		public static byte Type_Precision { get { return 1 ; } }
		public static bool Type_ReadOnly { get { return false ; } }
		public static UInt32 Type_ArrayCount { get { return 0 ; } }
		public static string Type_Description { get { return "Type will store the type of an object." ; } }
		#endregion
		#region Property ID's		
		public static UInt32 ObjectID_PropertyID { get { return 143; } }
		public static UInt32 Type_PropertyID { get { return 146; } }
		#endregion
		#endregion
		#region Constructor/Destructor
		public CIDNode()
		{
			SetDefaultValues() ;
		}
		/// <summary>
		/// Defaults are set first, then both fields are copied through the validating setters.
		/// </summary>
		public CIDNode(CIDNode idnode)
			: this()
		{
			SetValues(idnode);
		}
		~CIDNode()
		{
		}
		#endregion	
		#region Public Methods
		public virtual void SetDefaultValues()
		{
			ObjectID = 0 ;
			Type = 0 ;
		}
		public void SetValues(CIDNode idnode)
		{
			ObjectID = idnode.ObjectID;
			Type = idnode.Type;
		}

		public override bool Equals(Object other)
		{
			return (other is CIDNode) && (_IDNode.ObjectID == ((CIDNode)other)._IDNode.ObjectID) && (_IDNode.Type == ((CIDNode)other)._IDNode.Type);
		}
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		/// <summary>
		/// True if either field passes its own range check.
		/// </summary>
		public virtual bool IsValid()
		{
			return (IsValidObjectID(_IDNode.ObjectID) || IsValidType(_IDNode.Type) );			
		}
		
		/// <summary>
		/// Writes 6 bytes: ObjectID at offset 0 and Type at offset 4, both in host byte order. The
		/// header length is computed after the body is filled.
		/// </summary>
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{					
			var result = true ;
			C1Packet.InitPayload(out payload, (int)Constants.EPayloadType.IDNode, 1);

			try
			{
				uint pos = 0;
				UInt32 payloadSize = sizeof(uint) + sizeof(ushort);
				payload.Payload = new byte[payloadSize] ;
				BitConverter.GetBytes(_IDNode.ObjectID).CopyTo(payload.Payload, pos);
				pos += sizeof(UInt32) ;
				BitConverter.GetBytes(_IDNode.Type).CopyTo(payload.Payload, pos);
				pos += sizeof(UInt16) ;

				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
				result = false ;
			}

			return result ;
		}
		public bool SetPayloadData(C1Packet.SPayload payload, bool isCopy, bool sendNotifications)
		{
			// The form the version-3 objects call; a node raises no notifications of its own.
			return SetPayloadData(payload, isCopy);
		}
		/// <summary>
		/// Only IDNode-typed payloads are parsed; other types return false, and isCopy is not
		/// consulted here. A body shorter than 6 bytes makes BitConverter throw, which returns
		/// false, but ObjectID may already be assigned if the first 4 bytes were present.
		/// </summary>
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy=false) 
		{
			var result = true ;

			if (payload.Header.PayloadType == (int)Constants.EPayloadType.IDNode)
			{
				try
				{
					uint pos = 0; 
					ObjectID = BitConverter.ToUInt32(payload.Payload, (int)(pos));
					pos += sizeof(UInt32) ;
					Type = BitConverter.ToUInt16(payload.Payload, (int)(pos));
					pos += sizeof(UInt16) ;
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

		#endregion
		#region Private/Protected methods
		/// <summary>
		/// With Min 0 and Increment 1 the step check never rejects, so only values above
		/// ObjectID_Max fail, such as 0xFFFFFFFF.
		/// </summary>
		protected bool IsValidObjectID(UInt32 objectid)
		{
			bool result = true ;
			if (objectid < ObjectID_Min || objectid > ObjectID_Max)	
			{
				result = false ;
			}
			else if(((objectid - ObjectID_Min) % ObjectID_Increment) != 0
				&& !(objectid == ObjectID_Max))				
			{
				result = false ;
			}
			return result ;
		}
		/// <summary>
		/// Neither condition can be met for a UInt16, so this returns true for every value.
		/// </summary>
		protected bool IsValidType(UInt16 type)
		{
			bool result = true ;
			if (type < Type_Min || type > Type_Max)	
			{
				result = false ;
			}
			else if(((type - Type_Min) % Type_Increment) != 0
				&& !(type == Type_Max))				
			{
				result = false ;
			}
			return result ;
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
	}
}
