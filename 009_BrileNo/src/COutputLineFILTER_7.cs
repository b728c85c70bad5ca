using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace BrileNo
{
    /// <summary>
    /// This class defines the payload for the FILTER Parameter 7
    /// in the OutputLine Subblock.
    /// FILTER parameters are designed to allow the data from
    /// Audio Inputs to be filtered (reduced in frequency range).
    /// Examples include converting a Wide Bandwidth Line Input
    /// to a Narrower Bandwidth Network Input channel.
    /// </summary>
    /// <seealso cref="COutputLineFILTER_6" />
    /// <seealso cref="COutputLineFILTER_8" />
    /// <seealso cref="COutputLineFILTER_9" />
    public class COutputLineFILTER_7 : IOutputLineFILTER_7, INotifyPropertyChanged
    {
        /// <summary>
        /// Local payload struct for FILTER Parameter 7.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SOutputLineFILTER_7
        {
            /// <summary> Unique ID of the device to use for filtering.
            /// Specify 0 for unfiltered.
            /// </summary>
            /// <seealso cref="ID_Max" />
            /// <seealso cref="ID_Min" />
            public UInt32 ID;
        }

        /// <summary>
        /// OutputLine FILTER 7 data.
        /// </summary>
        private SOutputLineFILTER_7 _OutputLineFILTER_7;

        /// <summary>
        /// Initializes a new instance of the <see cref="COutputLineFILTER_7"/> class.
        /// Sets the default values.
        /// </summary>
        public COutputLineFILTER_7()
        {
            // SetDefaultValues is virtual, so an override runs here before any derived constructor
            // body. The default goes through the ID setter and raises PropertyChanged, though no
            // handler can be attached yet.
            SetDefaultValues();
        }

        /// <summary>
        /// Copy Constructor to initialize a new instance of the <see cref="COutputLineFILTER_7"/> class
        /// with the specified <see cref="COutputLineFILTER_7"/> object.
        /// </summary>
        /// <param name="outputlinefilter_7">The <see cref="COutputLineFILTER_7"/> object.</param>
        public COutputLineFILTER_7(COutputLineFILTER_7 outputlinefilter_7)
            : this()
        {
            // this() first resets ID to ID_Default, then the source's ID is copied through the
            // setter. A null source throws NullReferenceException inside SetValues.
            SetValues(outputlinefilter_7);
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="COutputLineFILTER_7"/> class.
        /// </summary>
        ~COutputLineFILTER_7()
        {}

        /// <summary>
        /// Gets or sets the unique ID of the device for filtering.
        /// OutputLine Parameter 7.
        /// (0x00000000, 0xFFFFFF00)
        /// </summary>
        public UInt32 ID
        {
            get { return _OutputLineFILTER_7.ID; }
            set
            {
                // Out-of-range input is clamped, not rejected: 0xFFFFFFFF is stored as 0xFFFFFF00.
                UInt32 id = value;

                // Assert limits
                if(id > ID_Max)
                {
                    id = ID_Max;
                }
                // ID_Min is 0, so an unsigned value never falls below it; this branch only matters
                // if the minimum is raised.
                if(id < ID_Min)
                {
                    id = ID_Min;
                }

                // With ID_Increment at 1, every clamped value passes this test. Each assignment
                // stores the value and raises PropertyChanged, even when it equals the current ID.
                if(IsValidID(id))
                {
                    _OutputLineFILTER_7.ID = id;

                    OnPropertyChanged("ID");
                }
            }
        }

        #region Defines

        /// <summary>Gets the maximum value for ID. </summary>
        public static UInt32 ID_Max
        {
            // 0xFFFFFF00 is 4294967040, so the 255 values above it are out of range.
            get { return 0xFFFFFF00; }
        }

        /// <summary>Gets the minimum value for ID. </summary>
        public static UInt32 ID_Min
        {
            get { return 0; }
        }

        /// <summary>Gets the default value for ID. </summary>
        public static UInt32 ID_Default
        {
            get { return 0; }
        }

        /// <summary>Gets the increment value for ID. </summary>
        public static UInt32 ID_Increment
        {
            get { return 1; }
        }

        /// <summary>Gets the digits of precision for ID. </summary>
        public static byte ID_Precision
        {
            get { return 1; }
        }

        /// <summary>Gets a value indicating whether ID is read only. </summary>
        public static bool ID_ReadOnly
        {
            get { return false; }
        }

        /// <summary>Gets the number of array elements for ID. </summary>
        /// <remarks>A count of 0 means the value is not an array.</remarks>
        public static UInt32 ID_ArrayCount
        {
            get { return 0; }
        }

        /// <summary>
        /// Gets the description for ID_Description.
        /// </summary>
        public static string ID_Description
        {
            get { return "FILTER 7 - Unique Device ID"; }
        }

        /// <summary>Gets the parameter number for ID. </summary>
        public static UInt32 ID_ParameterNumber
        {
            get { return 0; }
        }

        /// <summary>Gets the maximum parameter size for ID. </summary>
        public static UInt32 ID_MaxParameterSize
        {
            // This size of 0 is what GetEPAPayloadLength reports.
            get { return 0; }
        }

        /// <summary>Gets the property ID for ID. </summary>
        public static UInt32 ID_PropertyID
        {
            // All four FILTER classes return the same property ID, 0x011E.
            get { return 0x011E; }
        }

        #endregion

        /// <summary>
        /// Sets the default values.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            ID = ID_Default;
        }

        /// <summary>
        /// Sets the values from a <see cref="COutputLineFILTER_7"/> object.
        /// </summary>
        /// <param name="outputlinefilter_7">The <see cref="COutputLineFILTER_7"/> object.</param>
        public void SetValues(COutputLineFILTER_7 outputlinefilter_7)
        {
            // This goes through the setter, so copying raises PropertyChanged on this instance.
            ID = outputlinefilter_7.ID;
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        ///   true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
        /// </returns>
        public override bool Equals(object other)
        {
            // Only ID is compared. Null or any other type, including the other FILTER classes,
            // gives false.
            return other is COutputLineFILTER_7
                       ? _OutputLineFILTER_7.ID == ((COutputLineFILTER_7)other)._OutputLineFILTER_7.ID
                       : false;
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Determines whether this instance is valid.
        /// This method is used to test if the parameter
        /// is valid.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance is valid..., otherwise <c>false</c>.
        /// </returns>
        public virtual bool IsValid()
        {
            return IsValidID(_OutputLineFILTER_7.ID);
        }

        /// <summary>
        /// Gets the payload data. Copies all of the data from the struct
        /// into the payload.
        /// </summary>
        /// <param name="payload">The payload.</param>
        /// <returns>
        /// Boolean value indicating the success or failure.
        /// </returns>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool status = true;
            // Payload type 71 must match the type SetPayloadData accepts. The other FILTER classes
            // use 70, 72 and 73.
            C1Packet.InitPayload(out payload, 
                                 (ushort)Constants.EDataType.OutputLineFILTER_7, 
                                 2);
            try
            {
                int index = 0;
                // There is one UInt32 field, so the payload is exactly 4 bytes.
                uint length = 4;

                payload.Payload = new Byte[length];

                // BitConverter writes in the host's byte order, the same order ToUInt32 reads back
                // in SetPayloadData. On a little-endian host, ID 0x00000102 becomes 02 01 00 00.
                Array.Copy(BitConverter.GetBytes(_OutputLineFILTER_7.ID), 0, 
                            payload.Payload, index, sizeof(UInt32));
                index += sizeof(UInt32);

                // This is called only after Payload holds its final 4 bytes.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any exception gives false. payload is still assigned because InitPayload ran
                // before the try block.
                status = false;
            }
            return status;
        }

        /// <summary>
        /// Sets the payload data.
        /// This copies all data from the payload into the struct.
        /// </summary>
        /// <param name="payload">The payload.</param>
        /// <param name="isCopy">Boolean indicating the payload was a copy.</param>
        /// <returns>
        /// Boolean value indicating the success or failure.
        /// </returns>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool status = true;

            // A payload of any other type is refused, and ID stays as it was.
            if(payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLineFILTER_7)
            {
                try
                {
                    int index = 0;

                    // It is not valid to set the ID from a copy.
                    // Use COutputLineFILTER_7(COutputLineFILTER_7 outputlinefilter_7) instead.
                    if(!isCopy)
                    {
                        // The value passes through the ID setter, so it is clamped to ID_Max and
                        // raises PropertyChanged. A null Payload or one shorter than 4 bytes
                        // throws, and this is caught below as a failure.
                        ID = BitConverter.ToUInt32(payload.Payload, index);
                    }
                    index += sizeof(UInt32);
                }
                catch
                {
                    status = false;
                }
            }
            else
            {
                status = false;
            }
            // With isCopy set and a matching type, this returns true without changing ID.
            return status;
        }

        /// <summary>
        /// Gets the EPA configuration string.
        /// This is the string for the macro configuration file
        /// where this object is the second tokenized value.
        /// Results are stored using the configString parameter.
        /// </summary>
        /// <param name="configString">The configuration string.</param>
        public virtual void GetEPAConfigString(ref string configString)
        {
            string beginningString;

            // For ID 5 this gives "9,5,".
            beginningString = String.Format("{0},{1},"
                                            , Constants.OutputLineFILTER_7_BlockNumber
                                            , ID);

            // The overload here adds nothing, so configString keeps the caller's value unless a
            // derived class overrides it.
            GetEPAConfigString(beginningString, ref configString);
        }

        /// <summary>
        /// Gets the EPA configuration string.
        /// This is the string for the macro configuration file.
        /// A beginning macro string is provided with the parameter for 
        /// specific EPA Tool configuration objects.
        /// Results are stored using the configString parameter.
        /// </summary>
        /// <param name="configBeginning">The configuration beginning.</param>
        /// <param name="configString">The configuration string.</param>
        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
            // No additional parameters are in the configuration
        }

        /// <summary>
        /// Gets the EPA group configuration string.
        /// </summary>
        /// <param name="configString">The configuration string.</param>
        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // Unlike the config string, there is no trailing comma: ID 5 gives "9,5". The other
            // FILTER classes use 8, 10 and 11 as the first token.
            configString = String.Format("{0},{1}",
                                         Constants.OutputLineFILTER_7_BlockNumber,
                                         ID);
        }

        /// <summary>
        /// Gets the EPA macro string for the RF Interface.
        /// </summary>
        /// <param name="prefix">The macro string prefix.</param>
        /// <param name="subBlockNumber">The sub-block number.</param>
        /// <param name="parameterNumber">The parameter number.</param>
        /// <param name="macrostring">The macrostring.</param>
        public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
        {
            // Create the string <prefix,subBlockNumber,parameterNumber,>
            string messageHeader = String.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
        }

        /// <summary>
        /// Gets the EPA protocol payload length for this parameter.
        /// It can be used to compute all parameters for a given 
        /// subblock. 
        /// </summary>
        /// <param name="payloadLength">Length of the payload.</param>
        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // Return the maximum parameter size.
            UInt32 length = ID_MaxParameterSize;

            // ID_MaxParameterSize is 0, so this always yields "0".
            payloadLength = String.Format("{0}", length);
        }

        /// <summary>
        /// Gets the EPA command payload for the RF Interface.
        /// </summary>
        /// <param name="payload">The payload.</param>
        public virtual void GetEPACommandPayload(ref string payload)
        {
        }

        /// <summary>
        /// Sets the EPA command payload from a string with
        /// a byte stream.
        /// </summary>
        /// <param name="payload">The payload.</param>
        public virtual void SetEPACommandPayload(string payload)
        {
        }

        #region Parameter Checks

        /// <summary>
        /// Determines whether [is valid ID] [the specified id].
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>
        /// Boolean of validity
        /// </returns>
        protected bool IsValidID(UInt32 id)
        {
            bool isValid = true;
            // The range test runs first, so the step test below only sees in-range values.
            if ((id < ID_Min) || (id > ID_Max))
            {
                isValid = false;
            }
            else if ((((id - ID_Min) % ID_Increment) != 0) && (id != ID_Max))
            {
                // ID_Max is exempt from the step test, so a maximum that is not a whole number of
                // increments above ID_Min stays valid. With ID_Increment at 1, (id - 0) % 1 is 0
                // for every id.
                isValid = false;
            }
            return isValid;
        }
        #endregion

        #region INotifyPropertyChanged members

        /// <summary>
        /// Event if the property value cahnged.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called when [property changed].
        /// </summary>
        /// <param name="name">The name.</param>
        protected void OnPropertyChanged(string name)
        {
            // The handler is copied to a local so a subscriber removed on another thread between
            // the null check and the call cannot leave a null delegate to invoke.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
