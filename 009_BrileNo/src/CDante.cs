/*
 * Holds an ID together with a nested CDanteLEVEL and serializes both as one binary payload: the
 * 4-byte ID first, then the level's own payload. Copying, equality, payload reading and the EPA
 * config and macro methods all pass through to the nested level. SetDefaultValues leaves this
 * object's ID at 0 and the level's ID at 1, and the ID setter clamps to ID_Max and raises
 * PropertyChanged only when it stores a value.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
namespace BrileNo
{
	
	public class CDante : IDante, INotifyPropertyChanged
	{
		#region struct
		[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		private struct SDante
		{
		    public uint ID;   // Optional Param 4 bytes
		}
		#endregion
		

		#region attribute
		private SDante _Dante;
		/// <summary>
		/// The level is created by the field initializer, so it exists before the constructor calls
		/// SetDefaultValues; the DanteLEVEL setter can later replace it without copying.
		/// </summary>
		private CDanteLEVEL _DanteLEVEL = new CDanteLEVEL();
		#endregion

		#region Constractor & Destructor
		public CDante()
		{
			SetDefaultValues();
		}
		
		public CDante(CDante dante)
			: this()
		{
			// The ": this()" call applies the defaults first, then SetValues overwrites them; a
			// null source throws in SetValues.
			SetValues(dante);
		}
		~CDante()
		{

		}
		#endregion

		#region attribute access method
		
		#region ID attribute acess methods
		public uint ID
		{
		    get { return _Dante.ID; }
		    set { uint tmp = value;
		        // Writing 4294967295 stores ID_Max, 4294967040, while values up to ID_Max are kept
		        // unchanged.
		        if (tmp > CDante.ID_Max)
		            tmp =  CDante.ID_Max ;
		        if (tmp < CDante.ID_Min)
		            tmp =  CDante.ID_Min ;
		        if (IsValidID(tmp)) {
		        	_Dante.ID = tmp;
		        	 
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
		
		
		#region DanteLEVEL access methods
		public CDanteLEVEL DanteLEVEL
		{
		    get { return _DanteLEVEL; }
		    // The reference is kept as given, so the caller and this object share the same level.
		    set { _DanteLEVEL = value;}
		}
		#endregion
		

		#endregion
		
		#region Public Methods
		
		/// <summary>
		/// Resets all of the attributes to defauls values
		/// </summary>
		public virtual void SetDefaultValues()
		{
			this.ID = CDante.ID_Default; 
			this.DanteLEVEL.SetDefaultValues();
			// This must come after the level's reset, which sets its ID to 0.
			this.DanteLEVEL.ID = 1;
		}
		/// <summary>
		/// Copy the values of the dante into this dante
		/// </summary>
		/// <param name="dante">Source of values to copy</param>
		public void SetValues(CDante dante)
		{
			this.ID = dante.ID;
			// The level is rebuilt from the source rather than shared, so later edits to either
			// object stay separate.
			this.DanteLEVEL = new CDanteLEVEL(dante.DanteLEVEL);
		}
		
		public override bool Equals(object other)
		{
		    // Both the ID and the nested level must match; a null argument or another type gives
		    // false.
		    return (other is CDante) && _Dante.ID == ((CDante)other)._Dante.ID && this._DanteLEVEL.Equals(((CDante)other)._DanteLEVEL);
		}
		
		public override int GetHashCode()
		{
		    return base.GetHashCode();
		}
		
		public virtual bool IsValid()
		{
			return (IsValidID(_Dante.ID));
		}
		
	
		public virtual bool GetPayloadData (out C1Packet.SPayload payload)
		{
			bool ret = true;
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.Dante, 2);
			try
			{
			   
			    C1Packet.SPayload dantelevelPayload;
			    _DanteLEVEL.GetPayloadData(out dantelevelPayload);
			    uint index = 0;
				// Four bytes hold the ID, followed by the level's payload. With a level payload
				// length of L the buffer is 4 + L bytes and the level starts at offset 4.
				uint bufferSize = 4u;
			    bufferSize += dantelevelPayload.Header.PayloadLength;
				payload.Payload = new byte[bufferSize];
				// The ID is written at offset 0 in BitConverter's machine byte order, which
				// SetPayloadData reads back the same way.
				BitConverter.GetBytes(_Dante.ID).CopyTo(payload.Payload, index);
			    index += 4u;
			    C1Packet.PayloadToByteArray(dantelevelPayload).CopyTo(payload.Payload, index);
				index += dantelevelPayload.Header.PayloadLength;
			
				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
			    // Any exception, including one from the level's serialization, gives false with
			    // the buffer possibly unfilled.
			    ret = false;
			}
			
			return ret;
		}
		
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy=false)
		{
			bool ret = true;
			// A payload of any other type is refused without changing anything.
			if (payload.Header.PayloadType == (ushort)Constants.EDataType.Dante)
			{
			    try
			    {
					uint index = 0;
			        // With isCopy set, this object keeps its own ID, but the offset still advances
			        // by 4 so the nested payload is found at offset 4.
			        if (!isCopy)	
			        {
			            ID = BitConverter.ToUInt32(payload.Payload, (int)index);
			        }
			        index += 4u;
			    C1Packet.SPayload dantelevelPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
			    // Passing isCopy down means the level's ID is also kept when copying.
			    _DanteLEVEL.SetPayloadData(dantelevelPayload, isCopy);
			}
			catch
			{
			    // If parsing the level fails, the ID read before it has already been changed.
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
		    // The prefix "block number,ID," is handed both to this object's overload and to the
		    // nested level, so lines from either begin with the Dante block and its ID.
		    string configBeginning = string.Format("{0},{1},", Constants.Dante_BlockNumber, ID);
		    GetEPAConfigString(configBeginning, ref configString);
			
			this._DanteLEVEL.GetEPAConfigString(configBeginning, ref configString);
		}
		
		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
		}
		
		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			// This overwrites configString and includes only this object's block and ID.
			configString = string.Format("{0},{1}", Constants.Dante_BlockNumber, ID);
		}
		
		public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
		{
		    string parameterMacroString = string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);

		    // A request for the Dante block itself produces nothing, a DanteLEVEL request is
		    // forwarded with the prefix extended to "prefix,block,parameter,", and any other block
		    // leaves macrostring unchanged.
		    if (   subBlockNumber == Constants.Dante_BlockNumber)
		    {
		        
		    }
		    else if (   subBlockNumber == Constants.DanteLEVEL_BlockNumber)
		    {
		        _DanteLEVEL.GetEPAMacroString(parameterMacroString, subBlockNumber, parameterNumber, ref macrostring);
		    }
		}
		
		public virtual void GetEPAPayloadLength(ref string payloadLength)
		{
			// Only the ID's size of 0 is counted, so the method reports "0" and the nested level
			// is not included.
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
			// IDs above ID_Max are rejected; the setter clamps before calling this, so values that
			// come in through the setter pass.
			if (id < 0 || id > CDante.ID_Max)
				valid = false;
			else if ((id - 0) % 1 != 0 && id != CDante.ID_Max)
			    valid = false;
			
			return valid;
		}	    
		
		#endregion
		
		#region Object Methods
		
		
		
		
		public bool DanteLEVELEquals(CDanteLEVEL other)
		{
		    return _DanteLEVEL.Equals(other);
		}	
		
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
