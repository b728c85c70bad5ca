namespace DorbeMex
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// Holds only a block instance id. This block has no adjustable parameters, so the config,
    /// macro and command-payload methods add nothing beyond the id.
    /// </summary>
    public class COutputLineGRAPHICEQ_28 : IOutputLineGRAPHICEQ_28, INotifyPropertyChanged
    {
        /// <summary>
        /// Pack = 1 rules out padding; the single UInt32 is the only state the class stores.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SOutputLineGRAPHICEQ_28
        {
            public UInt32 ID;
        };

        /// <summary>
        /// Private memory containing values of this class.
        /// </summary>
        private SOutputLineGRAPHICEQ_28 _OutputLineGRAPHICEQ_28;

        /// <summary>
        /// Default constructor for OutputLineGRAPHICEQ_28.
        /// </summary>
        public COutputLineGRAPHICEQ_28()
        {
            // The default goes through the ID setter and its range check. No handler can be
            // attached yet, so no PropertyChanged event reaches anyone here.
            SetDefaultValues();
        }

        /// <summary>
        /// Copy constructor for OutputLineGRAPHICEQ_28.
        /// </summary>
        public COutputLineGRAPHICEQ_28(COutputLineGRAPHICEQ_28 outputlinegraphiceq_28)
            : this()
        {
            // this() sets the defaults first, then the source values overwrite them through the
            // validating setters. A null source throws NullReferenceException.
            SetValues(outputlinegraphiceq_28);
        }

        /// <summary>
        /// destructor for SOLRORAPacket GRAPHICEQ_28.
        /// </summary>
        ~COutputLineGRAPHICEQ_28()
        {
        }

        /// <summary>
        /// Get, set property that references private memory value _OutputLineGRAPHICEQ_28.ID.
        /// </summary>
        public UInt32 ID
        {
            get { return _OutputLineGRAPHICEQ_28.ID; }
            set
            {
                // A value that fails validation is dropped silently: the field keeps its old value
                // and no event fires. With a minimum of 0 and a step of 1, only values above
                // ID_Max fail. For example, 4294967041 is ignored and 4294967040 is stored.
                if (IsValidID(value))
                {
                    _OutputLineGRAPHICEQ_28.ID = value;
                    // Raised on every accepted assignment, even when the new value equals the
                    // current one.
                    this.OnPropertyChanged("ID");
                }
            }
        }

        /// <summary>
        /// Specifies the maximum value for ID.
        /// </summary>
        public static UInt32 ID_Max
        {
            get
            {
                return 4294967040;
            }
        }

        /// <summary>
        /// Specifies the minimum value for ID.
        /// </summary>
        public static UInt32 ID_Min
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Specifies the default value for ID.
        /// </summary>
        public static UInt32 ID_Default
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Specifies the incremental step value for ID.
        /// </summary>
        public static UInt32 ID_Increment
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Specifies the precision value for ID.
        /// </summary>
        public static Byte ID_Precision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Specifies if the ID parameter can be modified.
        /// </summary>
        public static bool ID_ReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Specifies the number of elements in the ID array.
        /// </summary>
        public static UInt32 ID_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Specifies the description of ID.
        /// </summary>
        public static string ID_Description
        {
            get
            {
                return "";
            }
        }

        /// <summary>
        /// Specifies the EPP parameter number for ID.
        /// </summary>
        public static UInt32 ID_ParameterNumber
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Specifies the maximum parameter size for ID.
        /// </summary>
        public static UInt32 ID_MaxParameterSize
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Specifies the EPP property id for ID.
        /// </summary>
        public static UInt32 ID_PropertyID
        {
            get
            {
                return 257;
            }
        }


        /// <summary>
        /// Method called to set default values of OutputLineGRAPHICEQ_28.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            ID = 0;
        }

        /// <summary>
        /// Method called to set OutputLineGRAPHICEQ_28 to specified values.
        /// </summary>
        /// <param name="outputlinegraphiceq_28">OutputLineGRAPHICEQ_28 from which to take values.</param>
        public void SetValues(COutputLineGRAPHICEQ_28 outputlinegraphiceq_28)
        {
            ID = outputlinegraphiceq_28.ID;
        }

        /// <summary>
        /// Override of Equals method to base point not to instance of class but the reference to the class instance.
        /// </summary>
        /// <param name="other">instance to compare.</param>
        /// <returns></returns>
        public override bool Equals(object other)
        {
            // Compares the stored id values, so two distinct instances with the same ID are equal.
            return (other is COutputLineGRAPHICEQ_28) 
                   && (_OutputLineGRAPHICEQ_28.ID == ((COutputLineGRAPHICEQ_28)other)._OutputLineGRAPHICEQ_28.ID);
        }

        /// <summary>
        /// Override of GetHashCode based on the stored id value, matching Equals.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return _OutputLineGRAPHICEQ_28.ID.GetHashCode();
        }

        /// <summary>
        /// Method called to determine if OutputLineGRAPHICEQ_28 contains valid values.
        /// </summary>
        /// <returns>True if class has valid values.</returns>
        public virtual bool IsValid()
        {
            return IsValidID(_OutputLineGRAPHICEQ_28.ID);
        }


        /// <summary>
        /// Method called to get a byte array representing this class.
        /// </summary>
        /// <param name="payload">byte array containing values.</param>
        /// <returns>True if copy to byte array is successful.</returns>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool returnValue = true;
            // Payload type 124 marks this message; SetPayloadData accepts only this type.
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.OutputLineGRAPHICEQ_28, 1);
            try
            {
                UInt32 payloadPosition = 0;
                // Four bytes, holding the UInt32 id and nothing else.
                UInt32 length = 4;

                payload.Payload = new byte[length];

                // BitConverter uses host byte order, and SetPayloadData reads the value back with
                // the same converter.
                BitConverter.GetBytes(_OutputLineGRAPHICEQ_28.ID).CopyTo(payload.Payload, payloadPosition);
                payloadPosition += 4;

                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Failure is reported only through the return value; the payload keeps whatever
                // InitPayload set.
                returnValue = false;
            }
            return returnValue;
        }

        /// <summary>
        /// Method called to set values of this class based on a byte array.
        /// </summary>
        /// <param name="payload">SPayload structure containing values.</param>
        /// <param name="isCopy">if true checks for reset or device bit.</param>
        /// <returns>True if copy from byte array is successful.</returns>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool returnValue = true;

            // A payload of any other type returns false without touching ID.
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLineGRAPHICEQ_28)
            {
                try
                {
                    UInt32 payloadPosition = 0;
                    // When isCopy is true the id is not read, so this object keeps its own
                    // instance id.
                    if (!isCopy)
                    {
                        // If Payload is null or shorter than 4 bytes, the exception is caught and
                        // the method returns false. A decoded id above ID_Max is dropped by the
                        // setter, yet the method still returns true.
                        ID = BitConverter.ToUInt32(payload.Payload, (int)payloadPosition);
                    }
                    // The offset advances even when the read is skipped, so it stays aligned with
                    // the layout written by GetPayloadData.
                    payloadPosition += 4;
                }
                catch
                {
                    returnValue = false;
                }
            }
            else
            {
                returnValue = false;
            }
            return returnValue;
        }

        /// <summary>
        /// Method called to get the EPA config string representation of the values in SOutputLineGRAPHICEQ_28.
        /// </summary>
        /// <param name="configString">string containing the EPA Config values.</param>
        public virtual void GetEPAConfigString(ref string configString)
        {
            // Builds "62,<ID>,", for example "62,5," for ID 5. The overload below appends nothing,
            // so configString is left unchanged.
            string configBeginning = string.Format("{0}{1}{2}{3}", (UInt16)62, ',', this.ID, ',');
            GetEPAConfigString(configBeginning, ref configString);
        }

        /// <summary>
        /// Method called to get the EPA config string representation of the values in SOutputLineGRAPHICEQ_28.
        /// </summary>
        /// <param name="configBeginning">string containing the configString subBlockNumber and instanceID beginning.</param>
        /// <param name="configString">string containing the EPA Config values.</param>
        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
            //No parameters to add to the configString.  This is only defining an InstanceID and SubBlockNumber.
        }

        /// <summary>
        /// Method called to get the EPA config string representation of the values in SOutputLineGRAPHICEQ_28 object for GroupExternal usage.
        /// </summary>
        /// <param name="configString">string containing the EPA Config values.</param>
        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // Replaces configString rather than appending to it; ID 5 gives "62,5".
            configString = string.Format("{0}{1}{2}", (UInt16)62, ',', this.ID);
        }

        /// <summary>
        /// Method called to get the EPA config string representation of the values in SOutputLineGRAPHICEQ_28 as a macro.
        /// </summary>
        /// <param name="prefix">string containing the EPA Config macro prefix.</param>
        /// <param name="subBlockNumber">UInt32 containing the EPA SubBlockNumber.</param>
        /// <param name="parameterNumber">UInt32 containing the EPA ParameterNumber.</param>
        /// <param name="macrostring">string containing the EPA Config macro string.</param>
        public virtual void GetEPAMacroString(string prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref string macrostring)
        {
            string configBeginning = string.Format("{0}{1}{2}{3}{4}{5}", prefix, ',', subBlockNumber, ',', parameterNumber, ',');
            return;
        }

        /// <summary>
        /// Method called to get the EPA config maximum payload data length representation of the values in SOutputLineGRAPHICEQ_28.
        /// </summary>
        /// <param name="payloadLength">string containing the EPA Payload Length.</param>
        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // ID_MaxParameterSize is 0, so this always yields "0".
            UInt32 length = ID_MaxParameterSize;                
            payloadLength = string.Format("{0}", length);
        }

        /// <summary>
        /// Method called to get the EPA payload string representation of the values in SOutputLineGRAPHICEQ_28.
        /// </summary>
        /// <param name="payload">string containing the EPA Payload values.</param>
        public virtual void GetEPACommandPayload(ref string payload)
        {
        }

        /// <summary>
        /// Method called to get set value of this the property classes based on an EPA payload string.
        /// </summary>
        /// <param name="payload">string containing the value(s) of the EPA payload.</param>
        public virtual void SetEPACommandPayload(string payload)
        {
        }

        /// <summary>
        /// Method called to determine if id is valid.
        /// </summary>
        /// <returns>True if class has valid values.</returns>
        protected bool IsValidID(UInt32 id)
        {
            bool returnValue = true;
            // A UInt32 cannot fall below ID_Min of 0, so only values above ID_Max fail. With a
            // step of 1 the remainder test below never rejects anything.
            if ((id < ID_Min) || (id > ID_Max))
            {
                returnValue = false;
            }
            else if ((((id - ID_Min) % ID_Increment) != 0) && (id != ID_Max))
            {
                returnValue = false;
            }
            return returnValue;
        }



        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            // The delegate is copied to a local so that an unsubscribe between the null check and
            // the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if(null != handler)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
