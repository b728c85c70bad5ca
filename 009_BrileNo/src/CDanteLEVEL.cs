/*
 * Holds a single ID and converts it to and from a 4-byte binary payload typed DanteLEVEL. CDante
 * nests one of these objects and calls its payload, copy, equality and EPA methods. The ID setter
 * clamps to ID_Min..ID_Max, validates the result, and raises PropertyChanged only when it stores a
 * value.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
namespace BrileNo
{
	
	public class CDanteLEVEL : IDanteLEVEL, INotifyPropertyChanged
	{
		#region struct
		/// <summary>
		/// The packed layout governs only interop marshaling; GetPayloadData writes the ID by hand.
		/// </summary>
		[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		private struct SDanteLEVEL
		{
		    public uint ID;
		}
		#endregion
		

		#region attribute
		private SDanteLEVEL _DanteLEVEL;
		#endregion

		#region Constractor & Destructor
		public CDanteLEVEL()
		{
			// A new level starts with ID 0, and CDante sets its own nested level to 1 afterwards.
			SetDefaultValues();
		}
		
		public CDanteLEVEL(CDanteLEVEL dantelevel)
			: this()
		{
			// The ": this()" call resets to defaults first, then the source's ID is copied through
			// the setter; a null source throws.
			SetValues(dantelevel);
		}
		~CDanteLEVEL()
		{

		}
		#endregion

		#region attribute access method
		
		#region ID attribute acess methods
		public uint ID
		{
		    get { return _DanteLEVEL.ID; }
		    set { uint tmp = value;
		        // Values above ID_Max are clamped, so 4294967295 is stored as 4294967040; no uint
		        // can fall below ID_Min, which is 0.
		        if (tmp > CDanteLEVEL.ID_Max)
		            tmp =  CDanteLEVEL.ID_Max ;
		        if (tmp < CDanteLEVEL.ID_Min)
		            tmp =  CDanteLEVEL.ID_Min ;
		        if (IsValidID(tmp)) {
		        	// The event is raised on each accepted write, including writes of the same
		        	// value.
		        	_DanteLEVEL.ID = tmp;
		        	 
		            OnPropertyChanged("ID"); }
			}
		}
		
		public static uint ID_Max
		{
			get { return 4294967040; }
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
			get { return ""; }
		}
		
		public static uint ID_ParameterNumber
		{
			get { return 0; }
		}
		
		public static uint ID_MaxParameterSize
		{
			get { return 0; }
		}
		
		public static uint ID_PropertyID
		{
			get { return 286; }
		}
		#endregion
		
		
		#endregion
		
		#region Public Methods
		
		/// <summary>
		/// Resets all of the attributes to defauls values
		/// </summary>
		public virtual void SetDefaultValues()
		{
			// This goes through the setter, so a subscriber attached at that point is notified.
			this.ID = CDanteLEVEL.ID_Default; 
		}
		/// <summary>
		/// Copy the values of the danteLEVEL into this danteLEVEL
		/// </summary>
		/// <param name="dantelevel">Source of values to copy</param>
		public void SetValues(CDanteLEVEL dantelevel)
		{
			this.ID = dantelevel.ID;
		}
		
		public override bool Equals(object other)
		{
		    // Equality is decided by the ID alone; a null argument or another type gives false.
		    return (other is CDanteLEVEL) && _DanteLEVEL.ID == ((CDanteLEVEL)other)._DanteLEVEL.ID ;
		}
		
		public override int GetHashCode()
		{
		    return base.GetHashCode();
		}
		
		public virtual bool IsValid()
		{
			return (IsValidID(_DanteLEVEL.ID));
		}
		
	
		public virtual bool GetPayloadData (out C1Packet.SPayload payload)
		{
			bool ret = true;
			// The header type must match the check in SetPayloadData for the payload to be read
			// back.
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.DanteLEVEL, 2);
			try
			{
			   
			    uint index = 0;
				// The buffer is exactly the 4-byte ID, written at offset 0 in BitConverter's
				// machine byte order.
				uint bufferSize = 4u;
				payload.Payload = new byte[bufferSize];
				BitConverter.GetBytes(_DanteLEVEL.ID).CopyTo(payload.Payload, index);
			    index += 4u;
			
				// The header length is computed only after the buffer is filled.
				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
			    // Any exception gives false, leaving the header initialized but the buffer
			    // possibly incomplete.
			    ret = false;
			}
			
			return ret;
		}
		
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy=false)
		{
			bool ret = true;
			// A payload of any other type is refused and the ID is left unchanged.
			if (payload.Header.PayloadType == (ushort)Constants.EDataType.DanteLEVEL)
			{
			    try
			    {
					uint index = 0;
			        // With isCopy set, this object keeps its own ID, which is how CDante preserves
			        // the level's ID when copying.
			        if (!isCopy)	
			        {
			            // A null buffer or one shorter than 4 bytes makes BitConverter throw, and
			            // the catch below turns that into false.
			            ID = BitConverter.ToUInt32(payload.Payload, (int)index);
			        }
			        index += 4u;

			}
			catch
			{
			    ret = false;
			}
			}
			else
			{
			    ret = false;
			}
			return ret;
		}
		

		public virtual void GetEPAConfigString(ref string configString)
		{
		    // The prefix is "block number,ID," and it is passed to the overload below, which
		    // CDante also calls with its own prefix.
		    string configBeginning = string.Format("{0},{1},", Constants.DanteLEVEL_BlockNumber, ID);
		    GetEPAConfigString(configBeginning, ref configString);
			
		}
		
		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
		}
		
		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			// This overwrites configString with just this block number and the ID.
			configString = string.Format("{0},{1}", Constants.DanteLEVEL_BlockNumber, ID);
		}
		
		public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
		{
		    string parameterMacroString = string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);

		}
		
		public virtual void GetEPAPayloadLength(ref string payloadLength)
		{
			// ID_MaxParameterSize is 0, so the method reports "0".
			uint length = ID_MaxParameterSize ;
		    payloadLength = string.Format("{0}", length);
		}
		
		public virtual void GetEPACommandPayload(ref string payload)
		{

		}
		
		public virtual void SetEPACommandPayload(string payload)
		{
		}
		#endregion

		#region Protected Methods
		
		/// <summary>
		/// This method validates if the id parmeter is valid
		/// </summary>
		/// <param name="id">value to validate for ID</param>
		/// <returns>If the ID parameter is valid</returns>
		protected bool IsValidID(uint id)
		{
			bool valid = true;
			// IDs above ID_Max are rejected; the setter clamps first, so values that come in
			// through it pass.
			if (id < 0 || id > CDanteLEVEL.ID_Max)
				valid = false;
			else if ((id - 0) % 1 != 0 && id != CDanteLEVEL.ID_Max)
			    valid = false;
			
			return valid;
		}	    
		
		#endregion
		
		#region Object Methods
		#endregion
		
		
		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raises the event only when a handler is attached, with this object as the sender.
		/// </summary>
		protected void OnPropertyChanged(string name)
		{
		    if (PropertyChanged != null)
		        PropertyChanged(this, new PropertyChangedEventArgs(name));
		}

		#endregion
 	}
}
