using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace BrileNo
{
    //--------------------------------------------------------------------------

    public class COutputLineFILTER_10 : IOutputLineFILTER_10, INotifyPropertyChanged
    {
        #region Structures ---------------------------------------------------
        
        /// <summary>
        /// Holds only an ID. The config, command and macro methods add nothing for this filter, so
        /// only the ID goes out, in the binary payload and in the group config line.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SOutputLineFILTER_10 
        {
			public uint	ID;
        }

        #endregion //Structures

        #region Variables ----------------------------------------------------

        private SOutputLineFILTER_10 _OutputLineFILTER_10;

        #endregion //Variables
        
        #region Construction/Destruction ------------------------------------

        /// <summary>
        /// Only ID needs a default; there is no string field to prepare first.
        /// </summary>
        public COutputLineFILTER_10()
        {
            SetDefaultValues();
        }

        //----------------------------------------------------------------------
        
        public COutputLineFILTER_10(COutputLineFILTER_10 outputlinefilter_10)
            : this()
        {
            // Copies through the ID setter after the default is set. A null source throws
            // NullReferenceException.
            SetValues(outputlinefilter_10);
        }

        //----------------------------------------------------------------------

        ~COutputLineFILTER_10() 
        {
        }

        #endregion //Construction/Destruction

        #region Properties ---------------------------------------------------
        //------------------------------------
        // ID Property
        public uint ID
        {
            get { return _OutputLineFILTER_10.ID; }
            set 
            {
				uint valueCur = value;

                // Values above 0xFFFFFF00 are clamped to it, so 0xFFFFFFFF is stored as
                // 0xFFFFFF00.
                if (valueCur > 0xFFFFFF00)
                    valueCur = 0xFFFFFF00;
                if (valueCur < 0)
                    valueCur = 0;
                if (IsValidID(valueCur))
                {
                    _OutputLineFILTER_10.ID = valueCur;
                    // Raised on every accepted assignment, including when the ID does not change.
                    OnPropertyChanged("ID");
                }
            }
        }

        public static uint ID_Max
        {
            get { return 0xFFFFFF00; }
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
        
		#region value arrays if present


		#endregion //value arrays if present




        #endregion //Properties

        #region Methods ------------------------------------------------------

		//------------------------------------------------------
        // Set default values for a COutputLineFILTER_10 Data Object
		//
        // Notes: Sets default values.
        //
        //		  
        public virtual void SetDefaultValues()
        {
            // 0 is within range, so this assignment is always accepted and raises PropertyChanged.
            ID = 0;
        }
                
		//------------------------------------------------------
        // Set values for a COutputLineFILTER_10 Data Object
		//
        // PARAMETERS:
		//			outputlinefilter_10 - The COutputLineFILTER_10 used to set values in this one.
        //
        // Notes: Sets values to those in the COutputLineFILTER_10 values.  If the values are 
        //        out of range they will be set between the min and max properties.
        //
        //		  
        public void SetValues(COutputLineFILTER_10 outputlinefilter_10)
        {
            ID = outputlinefilter_10.ID;
        }
                
		//------------------------------------------------------
		// Test for equality of a COutputLineFILTER_10 Data Object against an object
		//
		// PARAMETERS:
		// other - The data object to check for valid data.
        //
        // RETURN:  
		//		This function returns if the objects are equal.
        //
        // Notes: 
        //
		//			
        public override bool Equals(object other) 
        {
            // Equal only when the other object is a COutputLineFILTER_10 with the same ID.
            if (other is COutputLineFILTER_10 
             && _OutputLineFILTER_10.ID == ((COutputLineFILTER_10)other)._OutputLineFILTER_10.ID)
                return true;

            return false;
        }
        
        //----------------------------------------------------------------------
        public override int GetHashCode()
        {
            return _OutputLineFILTER_10.ID.GetHashCode();
        }
                
		//------------------------------------------------------
        // Checks if Data is valid
		//
        // RETURN:  
		//		This function returns True if Data is valid. 
        //
        // Notes: Tests Data against max, min, and increment properties to determine validity of Data.
        //
        //		  
        public virtual bool IsValid()
        {
            // After clamping, any ID up to 0xFFFFFF00 passes, so a stored ID always checks as
            // valid.
            return IsValidID( ID);
        }


		//------------------------------------------------------
        // Returns the payload for the OutputLineFILTER_10.
		//
        // PARAMETERS:
		//		payload				-	[out] payload for of OutputLineFILTER_10
        //
        // RETURN:  
		//		This function returns True if successful. 
        //
        // Notes: 
        //
        //		  
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool valueRet = true;

            // Type 74 must match the check in SetPayloadData, or that method refuses packets built
            // here.
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.OutputLineFILTER_10, 2); // 2 is the protocol version at time of generation

            try { // Use try block to catch payload problems.


                uint destinationIndex = 0;
                // The payload is just the 4-byte ID, in BitConverter's byte order.
                uint size  = 4 // size of ID
                            ;

                payload.Payload = new byte[size];

                // Copy each variable in the payload.

                // Parameter #286 ID
                System.BitConverter.GetBytes(_OutputLineFILTER_10.ID).CopyTo(payload.Payload, destinationIndex);
                destinationIndex += 4;

                // Calculate the payload length.
                C1Packet.CalculatePayloadLength(ref payload);

            }
            catch
            {
                // something wrong with payload such as index out of range.
                valueRet = false;
            }

            return valueRet;
        }

		//------------------------------------------------------
        // Set a OutputLineFILTER_10 Data Object with the payload
		//
        // PARAMETERS:
		//		payload				-	payload for OutputLineFILTER_10
		//		isCopy				-   boolean telling if this is a full copy or partial copy. Used mainly to determine if the Preset
		//							      or Collection indexes should be copied.
        //
        // RETURN:  
		//		This function returns True if successful. 
        //
        // Notes: 
        //
        //		  
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool valueRet = true;

			// A payload of any other type is refused, the ID is left unchanged, and the method
			// returns false.
			if (payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLineFILTER_10 )
            {
                try { // Use try block to catch payload problems.

                    uint sourceIndex = 0;

                    // Parameter #286 ID
                    if ( !isCopy )
                    {
                        // A copy keeps this object's own ID. Otherwise, a payload shorter than 4
                        // bytes throws, and the method returns false.
                        ID = System.BitConverter.ToUInt32(payload.Payload, (int)sourceIndex);
                    }
                    sourceIndex += 4;
                }
                catch
                {
                    // something wrong with payload such as index out of range.
                    valueRet = false;
                }
            }
            else
            {
                //The payload did not match with this object.
                valueRet = false;
            }

            return valueRet;
        }

		//------------------------------------------------------
        // Writes config parms for this class and all subobjects
		//
		// PARAMETERS:
		//		configString	-	[out] variable holding config string
		//
		// Notes: GUID type = 12  ( 0x0C filter)
		//
        public virtual void GetEPAConfigString(ref string configString)
        {
            string configBeginning; 
                // The prefix is "12,ID,", e.g. "12,7," for ID 7. The overload it goes to adds
                // nothing, so configString comes back as it was.
                configBeginning = string.Format("{0},{1},",
                    Constants.OutputLineFILTER_10_BlockNumber,
                    ID);

            GetEPAConfigString( configBeginning, ref configString );
        }
        
		//------------------------------------------------------
        // Writes config parms for this class and all subobjects
		//
		// PARAMETERS:
		//		configBeginning -	[in] string with initial parms already in place
		//		configString	-	[out] variable holding config string
		//
		// Notes: GUID type = 12  ( 0x0C filter)
		//
		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
		}


		//------------------------------------------------------
        // Writes config parms for the groups in this class and all subobjects
        // Used to write groups that make up presets.
        //
		// PARAMETERS:
		//		configString	-	[out] variable holding config string
		//
		// Notes: 
		//
        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // Replaces configString instead of appending, e.g. "12,7" for ID 7.
            configString = string.Format("{0},{1}",
                Constants.OutputLineFILTER_10_BlockNumber,
                ID);
        }

		//------------------------------------------------------
        // Writes macro string for a particular subblock and parameter of the OutputLineFILTER_10.
		//
		// PARAMETERS:
		//		prefix				-	[in] string with prefix
		//		subBlockNumber		-	[in] the sub block number
		//		parameterNumber		-	[in] the parameter number
		//		macroString			-	[out] the string with macro itself.
		//

        public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
        {
            // macrostring is never assigned here, so the caller's value comes back unchanged
            // whatever the block and parameter numbers are.
            string beginning = string.Format("{0},{1},{2},",
                                                prefix,
                                                subBlockNumber,
                                                parameterNumber);
        }


		//------------------------------------------------------
        // Finds the payload length for the messages that set parameters of the OutputLineFILTER_10.
		//
		// PARAMETERS:
		//		payloadLength		-	[in] string containing payloadLength
		//
        // Notes:  Assumes all parameters are set.  This is used for setting the buffer size on the embedded controller.

        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // ID_MaxParameterSize is 0, so the reported length is "0".
            uint minTS =   ID_MaxParameterSize // 

                         ;

            payloadLength = string.Format("{0}", minTS);
        }

		//------------------------------------------------------
        // Writes out the parameters to a string
		//
		// PARAMETERS:
		//		payload			-	[out] string containing payload
		//
		// Notes: This function is used for the payload of the messages to 
        //        embedded controller.  Objects read in out of order.
        //
        //      This will typically use the max parameter size for formatting.
		//
		public virtual void GetEPACommandPayload(ref string payload)
        {   
        }
        
		//------------------------------------------------------
        // Sets from an EPA command payload
		//
		// PARAMETERS:
		//		payload			-	[in] command  payload
		//
		// Notes: payload is a string of address = value commands ended by   
		//			'\r' 0x0D character.
		//
        public virtual void SetEPACommandPayload(string payload)
        {
        }
        
        #endregion //Methods

        #region " Validation "

        //------------------------------------------------------------------------
        protected bool IsValidID(uint id)
        {
            bool valueRet = true;

            // Check max & min bounds
            if ((id < 0) || (id > 0xFFFFFF00))
            {
                valueRet = false;
            }
            // Check increment
            else if ((((id - 0) % 1) != 0) && (id != 0xFFFFFF00))
            {
                valueRet = false;
            }

            return valueRet;
        }
    
        #endregion " Validation "

        #region " Events "

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion " Events "

    }
}
