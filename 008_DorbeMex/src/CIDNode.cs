/*
 * Holds an object identifier and a 16-bit type and converts them to and from a six-byte binary
 * payload. Each property write is checked by the matching IsValid* method. A rejected value is
 * dropped silently; an accepted one raises PropertyChanged. SetDefaultValues, SetValues and
 * SetPayloadData all write through those setters. GetPayloadData and SetPayloadData must keep the
 * same layout: ObjectID at offset 0, Type at offset 4.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Text;

using System.Collections.Generic;

namespace DorbeMex {
	public class CIDNode : IIDNode, INotifyPropertyChanged {
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
		private struct SIDNode {
			public uint ObjectID;
			public ushort Type;
		}

		private SIDNode _IDNode;
		
		public CIDNode() {
			SetDefaultValues();
		}

		public CIDNode(CIDNode idnode) : this() {
			SetValues(idnode);
		}

		~CIDNode() {
		}

		public uint ObjectID {
			get { return _IDNode.ObjectID; }
			set { 
				// A value above 4294967040 fails IsValidObjectID and is ignored, keeping the old
				// value and raising no event.
				if(IsValidObjectID(value)) {
					_IDNode.ObjectID = value; 
					OnPropertyChanged("ObjectID");
				}
			}
		}
		public ushort Type {
			get { return _IDNode.Type; }
			set { 
				// Every ushort passes IsValidType, so this setter always stores the value and
				// raises the event.
				if(IsValidType(value)) {
					_IDNode.Type = value; 
					OnPropertyChanged("Type");
				}
			}
		}

		public static uint ObjectID_Max {
			// 4294967040.0F is exact as a float, so this equals the ceiling tested in
			// IsValidObjectID.
			get { return (uint)(4294967040.0F); }
		}
		public static uint ObjectID_Min {
			get { return (uint)(0.0F); }
		}
		public static uint ObjectID_Default {
			get { return (uint)(0.0F); }
		}
		public static uint ObjectID_Increment {
			get { return (uint)(1.0F); }
		}
		public static byte ObjectID_Precision {
			get { return 1; }
		}
		public static bool ObjectID_ReadOnly {
			get { return false; }
		}
		public static uint ObjectID_ArrayCount {
			get { return 0; }
		}
		public static string ObjectID_Description {
			get { return ""; }
		}
		public static uint ObjectID_ParameterNumber {
			get { return 0; }
		}
		public static uint ObjectID_MaxParameterSize {
			get { return 0; }
		}
		public static uint ObjectID_PropertyID {
			get { return 258; }
		}

		/// <summary>
		/// 65535.0F casts to ushort.MaxValue, so the whole ushort range is allowed.
		/// </summary>
		public static ushort Type_Max {
			get { return (ushort)(65535.0F); }
		}
		public static ushort Type_Min {
			get { return (ushort)(0.0F); }
		}
		public static ushort Type_Default {
			get { return (ushort)(0.0F); }
		}
		public static ushort Type_Increment {
			get { return (ushort)(1.0F); }
		}
		public static byte Type_Precision {
			get { return 1; }
		}
		public static bool Type_ReadOnly {
			get { return false; }
		}
		public static uint Type_ArrayCount {
			get { return 0; }
		}
		public static string Type_Description {
			get { return ""; }
		}
		public static uint Type_ParameterNumber {
			get { return 0; }
		}
		public static uint Type_MaxParameterSize {
			get { return 0; }
		}
		public static uint Type_PropertyID {
			get { return 259; }
		}

		/// <summary>
		/// Both zeros pass validation, so these defaults always take effect.
		/// </summary>
		public virtual void SetDefaultValues() {
			ObjectID = (uint)(0.0F);
			Type = (ushort)(0.0F);
		}

		public void SetValues(CIDNode idnode) {
			ObjectID = idnode.ObjectID;
			Type = idnode.Type;
		}

		public override bool Equals(object other) {
			// Equal only when both ObjectID and Type match.
			if(other is CIDNode && _IDNode.ObjectID == ((CIDNode)other)._IDNode.ObjectID && _IDNode.Type == ((CIDNode)other)._IDNode.Type)
				return true;
			else
				return false;
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		public virtual bool IsValid() {
			return IsValidObjectID(_IDNode.ObjectID) || IsValidType(_IDNode.Type);
		}

		public virtual bool GetPayloadData(out C1Packet.SPayload payload) {
			bool Result = true;

			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.IDNode, 1);
			try {

				uint i = 0;
				// Prepare payload buffer
				uint payloadLen = sizeof(uint) + sizeof(ushort);
				// Example: ObjectID 1 and Type 2 on a little-endian machine give the bytes 01 00
				// 00 00 02 00.
				payload.Payload = new byte[payloadLen];
				// Copy data to payload
				BitConverter.GetBytes(_IDNode.ObjectID).CopyTo(payload.Payload, i);
				i += sizeof(uint);
				BitConverter.GetBytes(_IDNode.Type).CopyTo(payload.Payload, i);
				i += sizeof(ushort);
				// Called after the bytes are in place so the header reflects the filled buffer.
				C1Packet.CalculatePayloadLength(ref payload);
			} catch {
				Result = false;
			}

			return Result;
		}
		
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false) {
			bool Result = true;

			// Any other payload type returns false and leaves both fields untouched.
			if(payload.Header.PayloadType == (byte)Constants.EDataType.IDNode) {
				try {
					uint i = 0;
					// Reads in the order GetPayloadData writes; BitConverter uses the machine byte
					// order on both sides.
					ObjectID = BitConverter.ToUInt32(payload.Payload, (int)i);
					i += sizeof(uint);
					Type = BitConverter.ToUInt16(payload.Payload, (int)i);
					i += sizeof(ushort);
				} catch {
					// A buffer shorter than six bytes throws and is caught here; the method
					// returns false, with ObjectID possibly already updated.
					Result = false;
				}
			} else {
				Result = false;
			}

			return Result;
		}

		protected bool IsValidObjectID(uint objectid) {
			bool Result = true;
			// Accepts 0 through 4294967040; the 255 values above it are rejected.
			if(objectid < 0 || objectid > 4294967040) {
				Result = false;
			} else if((objectid - 0) % 1 != 0 && objectid != 4294967040) {
					Result = false;
			
			}
			return Result;
		}
		protected bool IsValidType(ushort type) {
			bool Result = true;
			// Compares against 65535 as a float, which every ushort satisfies, so no value is
			// rejected.
			if(type < 0 || type > 65535.0F) {
				Result = false;
			} else if((ushort)(type - 0) % 1 != 0 && type != 65535.0F) {
					Result = false;
			
			}
			return Result;
		}

		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(string name) {
			if(PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(name));
		}
	}
}
