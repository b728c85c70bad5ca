using System;   // Needed for Byte type. 
using System.Collections.Generic; //list
using System.Runtime.InteropServices;
using System.Text;
using System.ComponentModel;
using System.Linq;

namespace BrileNo
{
	/// <summary>
	/// Location identifier: a fixed header (total size, version, count) followed by a variable list
	/// of ID nodes, convertible to and from one binary payload.
	/// </summary>
	public class CLocationID : ILocationID, INotifyPropertyChanged
	{
		#region Constants

		#endregion

		#region Structures
		/// <summary>
		/// Header fields in field order: 4-byte TotalSize, 1-byte VersionNumber, 1-byte Count, with
		/// no padding between them.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack=1, CharSet = CharSet.Auto)]
		private struct SLocationID
		{
			public UInt32 TotalSize;

			public byte VersionNumber;

			public byte Count;
		}
		#endregion

		#region Members
		private SLocationID _LocationID;
		private CIDNode[] _IDNode;
		/// <summary>
		/// Mirrors _IDNode.Length and is written to the payload as a 4-byte node count, separate
		/// from the Count header byte.
		/// </summary>
		private UInt32 _IDNodeCount;

		#endregion Members

		#region Constructors

		public CLocationID()
		{
			_IDNodeCount = 0;
			// Start with an empty array, not null, so serialization and IDNodeEquals work before
			// any nodes are added.
			_IDNode = new CIDNode[_IDNodeCount];
			SetDefaultValues();
		}

		public CLocationID(CLocationID locationid)
			: this()
		{
			SetValues(locationid);
		}

		~CLocationID()
		{
		}

		#endregion

		#region Properties

		public UInt32 TotalSize
		{
			get
			{
				return (_LocationID.TotalSize);
			}
			set
			{
				// Out-of-range values are dropped silently: no exception, no PropertyChanged, and
				// the old value stays.
				if (IsValidTotalSize(value))
				{
					_LocationID.TotalSize = value;
					OnPropertyChanged("TotalSize");
				}
			}
		}

		public byte VersionNumber
		{
			get
			{
				return (_LocationID.VersionNumber);
			}
			set
			{
				if (IsValidVersionNumber(value))
				{
					_LocationID.VersionNumber = value;
					OnPropertyChanged("VersionNumber");
				}
			}
		}
		public byte Count
		{
			get
			{
				return (_LocationID.Count);
			}
			set
			{
				if (IsValidCount(value))
				{
					_LocationID.Count = value;
					OnPropertyChanged("Count");
				}
			}
		}

		//Array Properties
		public CIDNode[] IDNode
		{
			get { return _IDNode; }
			set
			{
				_IDNode = value;
				// The count always follows the array length; a null array throws here when Length
				// is read.
				_IDNodeCount = (UInt32)value.Length;
			}
		}

		#endregion Properties

		#region Methods

		public virtual void SetDefaultValues()
		{
			TotalSize = 0;
			VersionNumber = 1;
			Count = 1;

			_IDNodeCount = 0;
			IDNode = new CIDNode[_IDNodeCount];

			for (int i = 0; i < _IDNode.Length; i++)
			{
				IDNode[i] = new CIDNode();
				IDNode[i].ObjectID = (uint)i;
			}
		}
		/// <summary>
		/// Data Display
		/// </summary>
		/// <param name="locationid"></param>
		public void SetValues(CLocationID locationid)
		{
			TotalSize = locationid.TotalSize;
			VersionNumber = locationid.VersionNumber;
			Count = locationid.Count;
			// Assigns the same array reference, so the copy and the source share their node
			// objects.
			IDNode = locationid.IDNode;
		}

		public override bool Equals(object other)
		{
			return ((other is CLocationID) &&
				   (_LocationID.TotalSize == (other as CLocationID)._LocationID.TotalSize) &&
				   (_LocationID.VersionNumber == (other as CLocationID)._LocationID.VersionNumber) &&
				   (_LocationID.Count == (other as CLocationID)._LocationID.Count) &&
				   IDNodeEquals((other as CLocationID)._IDNode));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public virtual bool IsValid()
		{
			return IsValidTotalSize(_LocationID.TotalSize) ||
				IsValidVersionNumber(_LocationID.VersionNumber) ||
				IsValidCount(_LocationID.Count) ;
		}

		/// <summary>
		/// Gets the payload.
		/// </summary>
		/// <param name="payload">The payload.</param>
		/// <returns></returns>
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool success = true;
			C1Packet.InitPayload(out payload, (byte)Constants.EDataType.LocationID);
			try
			{
				UInt32 totalSize = 0;
				// Nodes are serialized first because their total length is needed to size the
				// buffer.
				C1Packet.SPayload[] P_IDNode = new C1Packet.SPayload[_IDNode.Length];
				for (int i = 0; i < _IDNode.Length; i++)
				{
					_IDNode[i].GetPayloadData(out P_IDNode[i]);
					totalSize += P_IDNode[i].Header.PayloadLength;
				}
				UInt32 pos = 0;
				// 10 bytes of fixed data: 4 TotalSize + 1 VersionNumber + 1 Count + 4 node count.
				// With two 20-byte nodes, size = 10 + 40 = 50.
				UInt32 size = 10 + totalSize;

				payload.Payload = new byte[size];
				BitConverter.GetBytes(_LocationID.TotalSize).CopyTo(payload.Payload, pos);
				pos += sizeof(UInt32);
				payload.Payload[pos++] = _LocationID.VersionNumber;
				payload.Payload[pos++] = _LocationID.Count;
				BitConverter.GetBytes(_IDNodeCount).CopyTo(payload.Payload, pos);
				pos += sizeof(UInt32);
				for (int i = 0; i < P_IDNode.Length; i++)
				{
					C1Packet.PayloadToByteArray(P_IDNode[i]).CopyTo(payload.Payload, pos);
					pos += P_IDNode[i].Header.PayloadLength;
				}
				// The header length is computed only after the payload bytes are in place.
				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
				// Any exception during packing ends up here; payload may then be only partly
				// filled.
				success = false;
			}
			return (success);
		}

		/// <summary>
		/// Sets the payload data.
		/// </summary>
		/// <param name="payload">The payload.</param>
		/// <returns></returns>
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
		{
			bool success = true;
			if (payload.Header.PayloadType == (byte)Constants.EDataType.LocationID)
			{
				try
				{
					UInt32 pos = 0;
					// The read order must match GetPayloadData exactly. A value that fails its
					// range check is ignored, and the previous value is kept.
					TotalSize = BitConverter.ToUInt32(payload.Payload, (int)pos);
					pos += sizeof(UInt32);
					VersionNumber = payload.Payload[pos++];
					Count = payload.Payload[pos++];

					UInt32 idNodeCount = BitConverter.ToUInt32(payload.Payload, (int)pos);
					pos += sizeof(UInt32);

					// Every node occupies at least one byte of the remaining payload.
					if (idNodeCount > (UInt32)payload.Payload.Length - pos)
					{
						success = false;
					}
					else
					{
						_IDNodeCount = idNodeCount;
						// The node array is replaced before parsing. If a node fails, the loop
						// stops and the remaining entries stay null.
						_IDNode = new CIDNode[_IDNodeCount];

						for (uint i = 0; i < _IDNodeCount; i++)
						{
							// Each call advances pos past one node's bytes, so the nodes must be
							// read in sequence.
							C1Packet.SPayload pIDNode = C1Packet.ByteArrayToPayload(payload.Payload, ref pos);
							IDNode[i] = new CIDNode();
							if (IDNode[i].SetPayloadData(pIDNode, isCopy) == false)
							{
								success = false;
								break;
							}
						}
					}
				}
				catch
				{
					success = false;
				}
			}
			else
			{
				success = false;
			}

			return (success);
		}

		protected bool IsValidTotalSize(UInt32 totalsize)
		{
			bool valid = true;

			// First the range check, then the step check. A value equal to Max is accepted even
			// when it falls off the step.
			if ((totalsize < TotalSize_Min) || (totalsize > TotalSize_Max))
			{
				valid = false;
			}
			else if (((totalsize - TotalSize_Min) % TotalSize_Increment) != 0)
			{
				if (totalsize != TotalSize_Max)
				{
					valid = false;
				}
			}

			return (valid);
		}

		protected bool IsValidVersionNumber(byte versionnumber)
		{
			bool valid = true;

			if ((versionnumber < VersionNumber_Min) || (versionnumber > VersionNumber_Max))
			{
				valid = false;
			}
			else if (((versionnumber - VersionNumber_Min) % VersionNumber_Increment) != 0)
			{
				if (versionnumber != VersionNumber_Max)
				{
					valid = false;
				}
			}

			return (valid);
		}
		protected bool IsValidCount(byte count)
		{
			bool valid = true;

			if ((count < Count_Min) || (count > Count_Max))
			{
				valid = false;
			}
			else if (((count - Count_Min) % Count_Increment) != 0)
			{
				if (count != Count_Max)
				{
					valid = false;
				}
			}

			return (valid);
		}

		private void SetIDNodeArray()
		{
			_IDNode = new CIDNode[_IDNodeCount];
			for (UInt32 i = 0; i < _IDNodeCount; i++)
			{
				_IDNode[i] = new CIDNode();
			}
		}

		public bool IDNodeEquals(CIDNode[] other)
		{
			bool equals = true;
			// Arrays of different length are unequal without comparing elements; two empty arrays
			// are equal.
			if (other.Length != _IDNode.Length)
			{
				return (false);
			}
			for (int i = 0; i < other.Length; i++)
			{
				equals = _IDNode[i].Equals(other[i]);
				if (equals == false)
				{
					break;
				}
			}
			return (equals);
		}

		#endregion Methods

		#region INotifyPropertyChanged

		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(string name)
		{
			// A local copy keeps the handler from turning null if the last subscriber leaves
			// between the check and the call.
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(name));
			}
		}

		#endregion

		#region Constants

		public static UInt32 TotalSize_Max { get { return (0xFFFFFF00); } }
		public static UInt32 TotalSize_Min { get { return 0; } }
		public static UInt32 TotalSize_Default { get { return 0; } }
		public static UInt32 TotalSize_Increment { get { return 1; } }
		public static byte TotalSize_Precision { get { return 1; } }
		public static bool TotalSize_ReadOnly { get { return false; } }
		public static UInt32 TotalSize_ArrayCount { get { return 0; } }
		public static string TotalSize_Description { get { return ""; } }
		public static UInt32 TotalSize_ParameterNumber { get { return 0; } }
		public static UInt32 TotalSize_MaxParameterSize { get { return 0; } }
		public static UInt32 TotalSize_PropertyID { get { return 260; } }

		public static byte VersionNumber_Max { get { return 255; } }
		public static byte VersionNumber_Min { get { return 0; } }
		public static byte VersionNumber_Default { get { return 1; } }
		public static byte VersionNumber_Increment { get { return 1; } }
		public static byte VersionNumber_Precision { get { return 1; } }
		public static bool VersionNumber_ReadOnly { get { return false; } }
		public static UInt32 VersionNumber_ArrayCount { get { return 0; } }
		public static string VersionNumber_Description { get { return ""; } }
		public static UInt32 VersionNumber_ParameterNumber { get { return 0; } }
		public static UInt32 VersionNumber_MaxParameterSize { get { return 0; } }
		public static UInt32 VersionNumber_PropertyID { get { return 65537; } }

		public static byte Count_Max { get { return 10; } }
		public static byte Count_Min { get { return 1; } }
		public static byte Count_Default { get { return 1; } }
		public static byte Count_Increment { get { return 1; } }
		public static byte Count_Precision { get { return 1; } }
		public static bool Count_ReadOnly { get { return false; } }
		public static UInt32 Count_ArrayCount { get { return 0; } }
		public static string Count_Description { get { return ""; } }
		public static UInt32 Count_ParameterNumber { get { return 0; } }
		public static UInt32 Count_MaxParameterSize { get { return 0; } }
		public static UInt32 Count_PropertyID { get { return 65536; } }

		#endregion
	}
}
