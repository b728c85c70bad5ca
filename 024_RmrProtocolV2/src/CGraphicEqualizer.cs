/*
 * Models one graphic equalizer: an ID, an action byte, a location path and ten EQ bands, with
 * range-checked setters that raise PropertyChanged. GetPayloadData writes the scalars and then
 * each child's payload into one GraphicEqualizer payload, and SetPayloadData reads them back in
 * the same order. SetLocationNodes adds this object's node to a parent path and passes the result
 * to every band. GetLocalObject, GetValue and SetValue then match a target path against those
 * stored paths by prefix, and send each request either to this object or to the band that claims
 * the path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace RmrProtocol_V2
{
	#region Class Definition       
	public class CGraphicEqualizer : IGraphicEqualizer, INotifyPropertyChanged
	{
		#region Variable Declarations

		/// <summary>
		/// Sequential layout with Pack = 1 keeps the two fields at 5 bytes with no padding. The ID
		/// and EqAction properties read and write this struct directly, and Equals compares its
		/// fields without going through the properties.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
		private struct SGraphicEqualizer
		{
			public uint ID;
			public byte EqAction;
		};
		private SGraphicEqualizer _GraphicEqualizer;


		private CLocationID _LocationID = new CLocationID();
		/// <summary>
		/// Exactly ten band slots. GetEQBand and SetEQBand reject index 10 and above, and the copy,
		/// compare and payload code all name slots 0 through 9 explicitly, so the length must stay
		/// 10.
		/// </summary>
		private CEQBand[] _EQBand = new CEQBand[10];

		#endregion

		#region Constructor

		/// <summary>
		/// All ten slots are filled before SetDefaultValues runs, which then resets each band and
		/// numbers it 0 to 9.
		/// </summary>
		public CGraphicEqualizer()
		{
			_EQBand[0] = new CEQBand();
			_EQBand[1] = new CEQBand();
			_EQBand[2] = new CEQBand();
			_EQBand[3] = new CEQBand();
			_EQBand[4] = new CEQBand();
			_EQBand[5] = new CEQBand();
			_EQBand[6] = new CEQBand();
			_EQBand[7] = new CEQBand();
			_EQBand[8] = new CEQBand();
			_EQBand[9] = new CEQBand();
			this.SetDefaultValues();
		}

		/// <summary>
		/// this() first builds a fully defaulted object, and SetValues then overwrites it from the
		/// source. A null source throws when SetValues reads its ID.
		/// </summary>
		public CGraphicEqualizer(CGraphicEqualizer graphicequalizer)
			: this()
		{
			this.SetValues(graphicequalizer);
		}


		#endregion

		#region Destructor

		~CGraphicEqualizer()
		{
		}

		#endregion

		#region Properties

		//*******************************************************************//
		// Name:				ID
		// Description:			ID is a value that will uniquely identify an object.
		// Data Type:			uint
		// Units:				
		// Minimum Value:		
		// Maximum Value:		4294967000
		// Increment:			1
		// Precision:			1
		// Default Value:		0
		// Array Count:			0
		// String Length:		
		// Data:				GraphicEqualizerID
		// UI:					
		// Readonly:			false
		// Versions:			
		// Property ID:			154
		//*******************************************************************//
		public uint ID
		{
			get
			{
				return _GraphicEqualizer.ID;
			}
			// The value is clamped into ID_Min..ID_Max before it is validated, so input out of
			// range is stored as the nearest limit instead of being rejected: 4294967295 becomes
			// 4294967000. PropertyChanged fires on every accepted set, even when the value has not
			// changed.
			set
			{
				uint checkValue = value;
				if (checkValue > ID_Max)
				{
					checkValue = ID_Max;
				}
				if (checkValue < ID_Min)
				{
					checkValue = ID_Min;
				}
				if (IsValidID(checkValue))
				{
					_GraphicEqualizer.ID = checkValue;
					OnPropertyChanged("ID");
				}
			}
		}
		//*******************************************************************//
		// Name:				EqAction
		// Description:			EqAction will tell what action to do to the GEQ. 0 = bypass, 1 = enable, 2 = reset.
		// Data Type:			byte
		// Units:				
		// Minimum Value:		0
		// Maximum Value:		2
		// Increment:			1
		// Precision:			1
		// Default Value:		0
		// Array Count:			0
		// String Length:		
		// Data:				GenericFunctionOnOff
		// UI:					
		// Readonly:			false
		// Versions:			
		// Property ID:			188
		//*******************************************************************//
		public byte EqAction
		{
			get
			{
				return _GraphicEqualizer.EqAction;
			}
			// Clamp then validate, as for ID: 7 is stored as 2. Because the increment is 1, every
			// value from 0 to 2 passes IsValidEqAction, so the set always takes effect.
			set
			{
				byte checkValue = value;
				if (checkValue > EqAction_Max)
				{
					checkValue = EqAction_Max;
				}
				if (checkValue < EqAction_Min)
				{
					checkValue = EqAction_Min;
				}
				if (IsValidEqAction(checkValue))
				{
					_GraphicEqualizer.EqAction = checkValue;
					OnPropertyChanged("EqAction");
				}
			}
		}
		//*******************************************************************//
		// Name:				LocationID
		// Description:			
		// Data Type:			CLocationID
		// Units:				
		// Minimum Value:		
		// Maximum Value:		
		// Increment:			
		// Precision:			
		// Default Value:		
		// Array Count:			
		// String Length:		
		// Data:				LocationID
		// UI:					
		// Readonly:			false
		// Versions:			
		// Property ID:			1
		//*******************************************************************//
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
		//*******************************************************************//
		// Name:				EQBand
		// Description:			
		// Data Type:			CEQBand
		// Units:				
		// Minimum Value:		
		// Maximum Value:		
		// Increment:			
		// Precision:			
		// Default Value:		
		// Array Count:			
		// String Length:		
		// Data:				EQBand
		// UI:					
		// Readonly:			false
		// Versions:			
		// Property ID:			191
		//*******************************************************************//
		public CEQBand[] EQBand
		{
			get
			{
				return _EQBand;
			}
			// The incoming references are copied into a new array of the current length (10).
			// Later changes to the caller's array slots don't reach this object, but the band
			// objects themselves are shared. Array.CopyTo throws if the source has more than 10
			// elements, and a shorter source leaves the rest of the slots null.
			set
			{
				_EQBand = new CEQBand[_EQBand.Length];
				value.CopyTo(_EQBand, 0);
			}
		}
		public CEQBand GetEQBand(uint index)
		{
			CEQBand rtn = null;
			if (index >= 0 && index < 10)
			{
				rtn = _EQBand[index];
			}
			return rtn;
		}
		/// <summary>
		/// Stores the band without copying it and returns false for index 10 or more. A null stored
		/// here is replaced with a new band by the next SetDefaultValues.
		/// </summary>
		public bool SetEQBand(uint index, CEQBand eqband)
		{
			bool rtn = false;
			if (index >= 0 && index < 10)
			{
				_EQBand[index] = eqband;
				rtn = true;
			}
			return rtn;
		}
		#endregion

		/// <summary>
		/// Static metadata that mirrors the header comments. The PropertyID values 154 and 188 are
		/// the keys that GetValue and SetValue switch on.
		/// </summary>
		public static uint ID_Max
		{
			get { return 4294967000; }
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
		public static byte EqAction_Max
		{
			get { return 2; }
		}
		public static byte EqAction_Min
		{
			get { return 0; }
		}
		public static byte EqAction_Default
		{
			get { return 0; }
		}
		public static byte EqAction_Increment
		{
			get { return 1; }
		}
		public static byte EqAction_Precision
		{
			get { return 1; }
		}
		public static bool EqAction_ReadOnly
		{
			get { return false; }
		}
		public static uint EqAction_ArrayCount
		{
			get { return 0; }
		}
		public static string EqAction_Description
		{
			get { return "EqAction will tell what action to do to the GEQ. 0 = bypass, 1 = enable, 2 = reset."; }
		}
		public static uint EqAction_PropertyID
		{
			get { return 188; }
		}


		#region Public Methods

		/// <summary>
		/// Defaults go through the property setters, so listeners see ID and EqAction change
		/// events. A slot left null, for example by SetEQBand(3, null), first gets a new band. Each
		/// band is then reset and its ID set to its slot index, so the bands end up numbered 0
		/// through 9.
		/// </summary>
		public virtual void SetDefaultValues()
		{
			ID = 0;
			EqAction = 0;
			LocationID.SetDefaultValues();
			if (_EQBand[0] == null)
			{
				_EQBand[0] = new CEQBand();
			}
			_EQBand[0].SetDefaultValues();
			EQBand[0].ID = 0;
			if (_EQBand[1] == null)
			{
				_EQBand[1] = new CEQBand();
			}
			_EQBand[1].SetDefaultValues();
			EQBand[1].ID = 1;
			if (_EQBand[2] == null)
			{
				_EQBand[2] = new CEQBand();
			}
			_EQBand[2].SetDefaultValues();
			EQBand[2].ID = 2;
			if (_EQBand[3] == null)
			{
				_EQBand[3] = new CEQBand();
			}
			_EQBand[3].SetDefaultValues();
			EQBand[3].ID = 3;
			if (_EQBand[4] == null)
			{
				_EQBand[4] = new CEQBand();
			}
			_EQBand[4].SetDefaultValues();
			EQBand[4].ID = 4;
			if (_EQBand[5] == null)
			{
				_EQBand[5] = new CEQBand();
			}
			_EQBand[5].SetDefaultValues();
			EQBand[5].ID = 5;
			if (_EQBand[6] == null)
			{
				_EQBand[6] = new CEQBand();
			}
			_EQBand[6].SetDefaultValues();
			EQBand[6].ID = 6;
			if (_EQBand[7] == null)
			{
				_EQBand[7] = new CEQBand();
			}
			_EQBand[7].SetDefaultValues();
			EQBand[7].ID = 7;
			if (_EQBand[8] == null)
			{
				_EQBand[8] = new CEQBand();
			}
			_EQBand[8].SetDefaultValues();
			EQBand[8].ID = 8;
			if (_EQBand[9] == null)
			{
				_EQBand[9] = new CEQBand();
			}
			_EQBand[9].SetDefaultValues();
			EQBand[9].ID = 9;
		}

		/// <summary>
		/// The scalars pass through the clamping setters. LocationID and each band are replaced
		/// with new instances built from the source's objects, so the location path also comes from
		/// the source. The EQBand getter returns the live array, so these assignments replace the
		/// ten slots in place and keep the same array.
		/// </summary>
		public void SetValues(CGraphicEqualizer graphicequalizer)
		{
			ID = graphicequalizer.ID;
			EqAction = graphicequalizer.EqAction;
			LocationID = new CLocationID(graphicequalizer.LocationID);
			EQBand[0] = new CEQBand(graphicequalizer.EQBand[0]);
			EQBand[1] = new CEQBand(graphicequalizer.EQBand[1]);
			EQBand[2] = new CEQBand(graphicequalizer.EQBand[2]);
			EQBand[3] = new CEQBand(graphicequalizer.EQBand[3]);
			EQBand[4] = new CEQBand(graphicequalizer.EQBand[4]);
			EQBand[5] = new CEQBand(graphicequalizer.EQBand[5]);
			EQBand[6] = new CEQBand(graphicequalizer.EQBand[6]);
			EQBand[7] = new CEQBand(graphicequalizer.EQBand[7]);
			EQBand[8] = new CEQBand(graphicequalizer.EQBand[8]);
			EQBand[9] = new CEQBand(graphicequalizer.EQBand[9]);
		}

		/// <summary>
		/// Equality covers the raw ID and EqAction fields, the location path and all ten bands,
		/// compared slot by slot. Evaluation stops at the first difference.
		/// </summary>
		public override bool Equals(object other)
		{
			return other is CGraphicEqualizer
						&& _GraphicEqualizer.ID == ((CGraphicEqualizer)other)._GraphicEqualizer.ID
						&& _GraphicEqualizer.EqAction == ((CGraphicEqualizer)other)._GraphicEqualizer.EqAction
						&& _LocationID.Equals(((CGraphicEqualizer)other)._LocationID)
						&& _EQBand[0].Equals(((CGraphicEqualizer)other)._EQBand[0])
						&& _EQBand[1].Equals(((CGraphicEqualizer)other)._EQBand[1])
						&& _EQBand[2].Equals(((CGraphicEqualizer)other)._EQBand[2])
						&& _EQBand[3].Equals(((CGraphicEqualizer)other)._EQBand[3])
						&& _EQBand[4].Equals(((CGraphicEqualizer)other)._EQBand[4])
						&& _EQBand[5].Equals(((CGraphicEqualizer)other)._EQBand[5])
						&& _EQBand[6].Equals(((CGraphicEqualizer)other)._EQBand[6])
						&& _EQBand[7].Equals(((CGraphicEqualizer)other)._EQBand[7])
						&& _EQBand[8].Equals(((CGraphicEqualizer)other)._EQBand[8])
						&& _EQBand[9].Equals(((CGraphicEqualizer)other)._EQBand[9]);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public virtual bool IsValid()
		{
			bool rtn = false;
			if (IsValidID(_GraphicEqualizer.ID))
			{
				rtn = true;
			}
			if (IsValidEqAction(_GraphicEqualizer.EqAction))
			{
				rtn = true;
			}
			return rtn;
		}

		/// <summary>
		/// Layout: 4 bytes of ID in BitConverter's machine byte order, 1 byte of EqAction, then the
		/// LocationID payload and bands 0 to 9 in slot order. Every child payload is built first so
		/// that their lengths can size the buffer. Any exception, such as one from a null band,
		/// makes the result false and can leave payload partly filled.
		/// </summary>
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool rtn = true;
			C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.GraphicEqualizer, 2);
			try
			{
				C1Packet.SPayload LocationID_Payload;
				_LocationID.GetPayloadData(out LocationID_Payload);
				C1Packet.SPayload EQBand0_Payload;
				_EQBand[0].GetPayloadData(out EQBand0_Payload);
				C1Packet.SPayload EQBand1_Payload;
				_EQBand[1].GetPayloadData(out EQBand1_Payload);
				C1Packet.SPayload EQBand2_Payload;
				_EQBand[2].GetPayloadData(out EQBand2_Payload);
				C1Packet.SPayload EQBand3_Payload;
				_EQBand[3].GetPayloadData(out EQBand3_Payload);
				C1Packet.SPayload EQBand4_Payload;
				_EQBand[4].GetPayloadData(out EQBand4_Payload);
				C1Packet.SPayload EQBand5_Payload;
				_EQBand[5].GetPayloadData(out EQBand5_Payload);
				C1Packet.SPayload EQBand6_Payload;
				_EQBand[6].GetPayloadData(out EQBand6_Payload);
				C1Packet.SPayload EQBand7_Payload;
				_EQBand[7].GetPayloadData(out EQBand7_Payload);
				C1Packet.SPayload EQBand8_Payload;
				_EQBand[8].GetPayloadData(out EQBand8_Payload);
				C1Packet.SPayload EQBand9_Payload;
				_EQBand[9].GetPayloadData(out EQBand9_Payload);

				// The buffer holds 5 bytes of scalars plus each child's PayloadLength. With a
				// 20-byte LocationID and 30-byte bands: 5 + 20 + 10 × 30 = 325 bytes, with band 0
				// at offset 25 and band 9 at 295.
				uint tindex = 0;
				uint totalsize = 4 + 1
							+ LocationID_Payload.Header.PayloadLength
							+ EQBand0_Payload.Header.PayloadLength
							+ EQBand1_Payload.Header.PayloadLength
							+ EQBand2_Payload.Header.PayloadLength
							+ EQBand3_Payload.Header.PayloadLength
							+ EQBand4_Payload.Header.PayloadLength
							+ EQBand5_Payload.Header.PayloadLength
							+ EQBand6_Payload.Header.PayloadLength
							+ EQBand7_Payload.Header.PayloadLength
							+ EQBand8_Payload.Header.PayloadLength
							+ EQBand9_Payload.Header.PayloadLength;
				payload.Payload = new byte[totalsize];
				System.BitConverter.GetBytes(_GraphicEqualizer.ID).CopyTo(payload.Payload, tindex);
				tindex += 4;
				payload.Payload[tindex++] = _GraphicEqualizer.EqAction;
				// Each child is copied at the running offset, which then moves on by that child's
				// PayloadLength. This order must match the read order in SetPayloadData.
				C1Packet.PayloadToByteArray(LocationID_Payload).CopyTo(payload.Payload, tindex);
				tindex += LocationID_Payload.Header.PayloadLength;
				C1Packet.PayloadToByteArray(EQBand0_Payload).CopyTo(payload.Payload, tindex);
				tindex += EQBand0_Payload.Header.PayloadLength;
				C1Packet.PayloadToByteArray(EQBand1_Payload).CopyTo(payload.Payload, tindex);
				tindex += EQBand1_Payload.Header.PayloadLength;
				C1Packet.PayloadToByteArray(EQBand2_Payload).CopyTo(payload.Payload, tindex);
				tindex += EQBand2_Payload.Header.PayloadLength;
				C1Packet.PayloadToByteArray(EQBand3_Payload).CopyTo(payload.Payload, tindex);
				tindex += EQBand3_Payload.Header.PayloadLength;
				C1Packet.PayloadToByteArray(EQBand4_Payload).CopyTo(payload.Payload, tindex);
				tindex += EQBand4_Payload.Header.PayloadLength;
				C1Packet.PayloadToByteArray(EQBand5_Payload).CopyTo(payload.Payload, tindex);
				tindex += EQBand5_Payload.Header.PayloadLength;
				C1Packet.PayloadToByteArray(EQBand6_Payload).CopyTo(payload.Payload, tindex);
				tindex += EQBand6_Payload.Header.PayloadLength;
				C1Packet.PayloadToByteArray(EQBand7_Payload).CopyTo(payload.Payload, tindex);
				tindex += EQBand7_Payload.Header.PayloadLength;
				C1Packet.PayloadToByteArray(EQBand8_Payload).CopyTo(payload.Payload, tindex);
				tindex += EQBand8_Payload.Header.PayloadLength;
				C1Packet.PayloadToByteArray(EQBand9_Payload).CopyTo(payload.Payload, tindex);
				tindex += EQBand9_Payload.Header.PayloadLength;
				// Called last, once Payload holds the complete buffer.
				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
				rtn = false;
			}
			return rtn;
		}
		/// <summary>
		/// Only payloads of type GraphicEqualizer are accepted; any other type returns false and
		/// leaves this object untouched. With isCopy set, the stored ID and location path are kept,
		/// while EqAction and the bands (which also receive isCopy) are still applied. A short or
		/// malformed buffer throws inside the try and gives false, but any fields already written
		/// stay changed.
		/// </summary>
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
		{
			bool rtn = true;
			if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.GraphicEqualizer)
			{
				try
				{
					uint tindex = 0;
					if (!isCopy)
					{
						ID = System.BitConverter.ToUInt32(payload.Payload, (int)tindex);
					}
					// The 4 ID bytes are skipped even when they are not read.
					tindex += 4;
					EqAction = payload.Payload[tindex++];
					// ByteArrayToPayload advances tindex past each child, so these reads must stay in
					// this order. In copy mode the LocationID payload is skipped but not applied.
					C1Packet.SPayload LocationID_Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref tindex);
					if (!isCopy)
					{
						LocationID.SetPayloadData(LocationID_Payload, isCopy);
					}
					C1Packet.SPayload EQBand0_Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref tindex);
					EQBand[0].SetPayloadData(EQBand0_Payload, isCopy);
					C1Packet.SPayload EQBand1_Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref tindex);
					EQBand[1].SetPayloadData(EQBand1_Payload, isCopy);
					C1Packet.SPayload EQBand2_Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref tindex);
					EQBand[2].SetPayloadData(EQBand2_Payload, isCopy);
					C1Packet.SPayload EQBand3_Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref tindex);
					EQBand[3].SetPayloadData(EQBand3_Payload, isCopy);
					C1Packet.SPayload EQBand4_Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref tindex);
					EQBand[4].SetPayloadData(EQBand4_Payload, isCopy);
					C1Packet.SPayload EQBand5_Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref tindex);
					EQBand[5].SetPayloadData(EQBand5_Payload, isCopy);
					C1Packet.SPayload EQBand6_Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref tindex);
					EQBand[6].SetPayloadData(EQBand6_Payload, isCopy);
					C1Packet.SPayload EQBand7_Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref tindex);
					EQBand[7].SetPayloadData(EQBand7_Payload, isCopy);
					C1Packet.SPayload EQBand8_Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref tindex);
					EQBand[8].SetPayloadData(EQBand8_Payload, isCopy);
					C1Packet.SPayload EQBand9_Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref tindex);
					EQBand[9].SetPayloadData(EQBand9_Payload, isCopy);
				}
				catch
				{
					rtn = false;
				}
			}
			else
			{
				rtn = false;
			}
			return rtn;
		}

		/// <summary>
		/// With addNode true, a new path is built from the parent nodes plus one node for this
		/// equalizer (its ID and the GraphicEqualizer object type). For example, a one-node device
		/// path becomes two nodes, and Count becomes 2. TotalSize comes from serializing
		/// LocationID, so IDNode and Count must be set first. In both modes every band then
		/// receives this object's full node list.
		/// </summary>
		public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if(addNode)
			{
				CIDNode node = new CIDNode();
				node.ObjectID = ID;
				node.Type = (ushort)Constants.EObjects.GraphicEqualizer;
				CIDNode[] newNodes = new CIDNode[nodes.Length + 1];
				C1Packet.SPayload tempPayload;
				for(int i = 0; i < nodes.Length; i++)
				{
					newNodes[i] = nodes[i];
				}
				newNodes[newNodes.Length-1] = node;
				LocationID.VersionNumber = 1;
				LocationID.Count = (byte)newNodes.Length;
				LocationID.IDNode = newNodes;
				LocationID.GetPayloadData(out tempPayload);
				LocationID.TotalSize = tempPayload.Header.PayloadLength;
			}
			foreach (CEQBand eqband in _EQBand)
			{
				eqband.SetLocationNodes(LocationID.IDNode);
			}
		}

		/// <summary>
		/// Matching is by path prefix: this object's nodes must equal the target's first Count
		/// nodes. An equal-length match returns this, a longer target goes to the bands, and a
		/// shorter or diverging target returns null. For example, with this path [device,
		/// equalizer], the target [device, equalizer, band] is passed to the bands, while [device]
		/// returns null.
		/// </summary>
		public virtual object GetLocalObject(CLocationID locationid)
		{
			object rtn = null;
			CLocationID thisLocationID = LocationID;
			if (thisLocationID.Count <= locationid.Count)
			{
				bool isValid = true;
				for (ushort i = 0; i < thisLocationID.Count; i++)
				{
					if (!thisLocationID.IDNode[i].Equals(locationid.IDNode[i]))
					{
						isValid = false;
						break;
					}
				}
				if (isValid)
				{
					if (locationid.Count > thisLocationID.Count)
					{
						rtn = GetLocalObjectFromChild(locationid);
					}
					else
					{
						rtn = this;
					}
				}
			}
			return rtn;
		}

		/// <summary>
		/// Uses the same prefix match as GetLocalObject. On an exact match only a CGraphicEqualizer
		/// is accepted, and its values, including its LocationID, are copied in through SetValues.
		/// A longer target is offered to the bands.
		/// </summary>
		public virtual bool SetLocalObject(CLocationID locationid, object obj)
		{
			bool rtn = false;
			CLocationID thisLocationID = LocationID;
			if (thisLocationID.Count <= locationid.Count)
			{
				bool isValid = true;
				for (ushort i = 0; i < thisLocationID.Count; i++)
				{
					if (!thisLocationID.IDNode[i].Equals(locationid.IDNode[i]))
					{
						isValid = false;
						break;
					}
				}
				if (isValid)
				{
					if (locationid.Count > thisLocationID.Count)
					{
						rtn = SetLocalObjectToChild(locationid, obj);
					}
					else if(obj is CGraphicEqualizer)
					{
						SetValues((CGraphicEqualizer)obj);
						rtn = true;
					}
				}
			}
			return rtn;
		}

		/// <summary>
		/// When the path resolves to this object, property 154 returns the ID, 188 returns
		/// EqAction, and any other ID returns null. When it resolves to a band, the call goes to
		/// that band with the same arguments.
		/// </summary>
		public virtual object GetValue(CLocationID locationid, uint propertyid)
		{
			object rtn = null;
			object lobj = GetLocalObject(locationid);
			if(lobj != null)
			{
				if(lobj is CGraphicEqualizer)
				{
					switch (propertyid)
					{
						case 154:
							rtn = ID;
							break;
						case 188:
							rtn = EqAction;
							break;
					}
				}
				else if(lobj is CEQBand)
				{
					rtn = ((CEQBand)lobj).GetValue(locationid, propertyid);
				}
			}
			return rtn;
		}

		/// <summary>
		/// Convert.ToUInt32 and Convert.ToByte throw for values that can't be converted or that
		/// fall outside the target type, such as -1; that exception propagates. A converted value
		/// still passes through the clamping setter. When the path resolves to this object, the
		/// result is true for any property ID.
		/// </summary>
		public virtual bool SetValue(CLocationID locationid, uint propertyid, object value)
		{
			bool rtn = false;
			object lobj = GetLocalObject(locationid);
			if(lobj != null)
			{
				if(lobj is CGraphicEqualizer)
				{
					switch (propertyid)
					{
						case 154:
							ID = Convert.ToUInt32(value);
							break;
						case 188:
							EqAction = Convert.ToByte(value);
							break;
					}
					rtn = true;
				}
				else if(lobj is CEQBand)
				{
					rtn = ((CEQBand)lobj).SetValue(locationid, propertyid, value);
				}
			}
			return rtn;
		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// A value passes when it lies within ID_Min..ID_Max and sits on the ID_Increment step
		/// counted from ID_Min; ID_Max is allowed even off the step. With an increment of 1, the
		/// step check rejects nothing.
		/// </summary>
		protected bool IsValidID(uint id)
		{
			bool rtn = true;
			if (id < ID_Min || id > ID_Max)
			{
				rtn = false;
			}
			else if ((id - ID_Min) % ID_Increment != 0 && id != ID_Max)
			{
				rtn = false;
			}
			return rtn;
		}
		protected bool IsValidEqAction(byte eqaction)
		{
			bool rtn = true;
			if (eqaction < EqAction_Min || eqaction > EqAction_Max)
			{
				rtn = false;
			}
			else if ((eqaction - EqAction_Min) % EqAction_Increment != 0 && eqaction != EqAction_Max)
			{
				rtn = false;
			}
			return rtn;
		}

		public bool LocationIDEquals(CLocationID other)
		{
			return _LocationID.Equals(other);
		}
		/// <summary>
		/// Compares only the first other.Length slots and stops at the first mismatch. An empty
		/// array compares as equal, and an array longer than 10 throws IndexOutOfRangeException.
		/// </summary>
		public bool EQBandEquals(CEQBand[] other)
		{
			bool rtn = true;
			for (int i = 0; i < other.Length; i++)
			{
				rtn = _EQBand[i].Equals(other[i]);
				if (!rtn)
				{
					break;
				}
			}
			return rtn;
		}


		/// <summary>
		/// Asks bands 0 to 9 in order and returns the first non-null match, or null when no band
		/// claims the path.
		/// </summary>
		protected virtual object GetLocalObjectFromChild(CLocationID locationid)
		{
			object rtn = null;
			if(rtn == null)
			{
				for(int i = 0; i < _EQBand.Length; i++)
				{
					rtn = _EQBand[i].GetLocalObject(locationid);
					if(rtn != null)
					{
						break;
					}
				}
			}
			return rtn;
		}

		protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
		{
			bool rtn = false;
			if (!rtn)
			{
				for (int i = 0; i < _EQBand.Length; i++)
				{
					rtn = _EQBand[i].SetLocalObject(locationid, obj);
					if (rtn)
					{
						break;
					}
				}
			}
			return rtn;
		}
		
		#endregion

		#region INotifyPropertyChanged

		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Raises PropertyChanged with the given name only when at least one handler is attached.
		/// </summary>
		protected void OnPropertyChanged(string name)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}
		#endregion
	};
	#endregion
}
