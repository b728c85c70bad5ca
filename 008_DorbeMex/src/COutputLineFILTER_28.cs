/*
 * Models an output line filter as one unsigned ID that must lie in 0..ID_Max, with PropertyChanged
 * raised for each accepted change. The ID setter is the only path that writes the value, used by
 * the constructors, SetDefaultValues, SetValues and SetPayloadData, so invalid values are dropped
 * silently in one place. GetPayloadData packs the ID into 4 bytes under this class's data type,
 * and SetPayloadData accepts only that type when unpacking. Equals and GetHashCode both rely on
 * the ID alone, so they agree.
 */
namespace DorbeMex
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;

    public class COutputLineFILTER_28 : IOutputLineFILTER_28, INotifyPropertyChanged
    {
        /// <summary>
        /// The ID setter is the only writer. The getter, Equals, GetHashCode, IsValid and
        /// GetPayloadData read it directly.
        /// </summary>
        private SOutputLineFILTER_28 _OutputLineFILTER_28;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The virtual SetDefaultValues call means a derived override executes before the derived
        /// constructor body runs.
        /// </summary>
        public COutputLineFILTER_28()
        {
            this.SetDefaultValues();
        }

        /// <summary>
        /// The copy starts from defaults set by this(). A null source throws NullReferenceException
        /// in SetValues.
        /// </summary>
        public COutputLineFILTER_28(COutputLineFILTER_28 outputlinefilter_28)
          : this()
        {
            this.SetValues(outputlinefilter_28);
        }

        ~COutputLineFILTER_28()
        {
        }

        public uint ID
        {
            get
            {
                return this._OutputLineFILTER_28.ID;
            }
            set
            {
                // When validation fails, the setter returns without storing or notifying:
                // 4294967295 leaves ID unchanged.
                if (!this.IsValidID(value))
                    return;
                this._OutputLineFILTER_28.ID = value;
                this.OnPropertyChanged("ID");
            }
        }

        /// <summary>
        /// Duplicated as a literal in IsValidID, so keep the two in sync.
        /// </summary>
        public static uint ID_Max
        {
            get
            {
                return 4294967040U;
            }
        }

        public static uint ID_Min
        {
            get
            {
                return 0U;
            }
        }

        public static uint ID_Default
        {
            get
            {
                return 0U;
            }
        }

        public static uint ID_Increment
        {
            get
            {
                return 1U;
            }
        }

        public static byte ID_Precision
        {
            get
            {
                return 1;
            }
        }

        public static bool ID_ReadOnly
        {
            get
            {
                return false;
            }
        }

        public static uint ID_ArrayCount
        {
            get
            {
                return 0U;
            }
        }

        public static string ID_Description
        {
            get
            {
                return "";
            }
        }

        public static uint ID_ParameterNumber
        {
            get
            {
                return 0U;
            }
        }

        public static uint ID_MaxParameterSize
        {
            get
            {
                return 0U;
            }
        }

        public static uint ID_PropertyID
        {
            get
            {
                return 0x101U;
            }
        }

        public virtual void SetDefaultValues()
        {
            this.ID = 0U;
        }

        public void SetValues(COutputLineFILTER_28 outputlinefilter_28)
        {
            this.ID = outputlinefilter_28.ID;
        }

        /// <summary>
        /// The result depends only on ID equality, so derived instances with the same ID compare
        /// equal.
        /// </summary>
        public override bool Equals(object other)
        {
            return other is COutputLineFILTER_28 && this._OutputLineFILTER_28.ID == ((COutputLineFILTER_28)other)._OutputLineFILTER_28.ID;
        }

        /// <summary>
        /// Because the hash comes from the ID that Equals compares, equal filters hash alike.
        /// Mutating the ID of an object used as a key changes its bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return this._OutputLineFILTER_28.ID.GetHashCode();
        }

        public virtual bool IsValid()
        {
            return this.IsValidID(this._OutputLineFILTER_28.ID);
        }

        /// <summary>
        /// The out payload is initialized before the try, so a false result still leaves it
        /// assigned.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool flag = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.OutputLineFILTER_28, 1);
            try
            {
                uint num = 0U;
                uint length = 4U;
                payload.Payload = new byte[(int)length];
                // Host byte order is used; on a little-endian host ID 65536 becomes 00 00 01 00.
                BitConverter.GetBytes(this._OutputLineFILTER_28.ID).CopyTo(payload.Payload, num);
                num = (uint)(num + 4UL);
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                flag = false;
            }
            return flag;
        }

        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool flag = true;
            // Non-matching type tags return false. Null or short arrays make BitConverter throw,
            // and that also yields false.
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLineFILTER_28)
            {
                try
                {
                    uint num = 0U;
                    // With isCopy true no bytes are read, but the method still reports success.
                    if (!isCopy)
                        this.ID = BitConverter.ToUInt32(payload.Payload, (int)num);
                    num = (uint)(num + 4UL);
                }
                catch
                {
                    flag = false;
                }
            }
            else
                flag = false;
            return flag;
        }

        public virtual void GetEPAConfigString(ref string configString)
        {
            string configBeginning = string.Format("{0},{1},", Constants.OutputLineFILTER_28_BlockNumber, this.ID);
            this.GetEPAConfigString(configBeginning, ref configString);
        }

        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
        }

        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // Replaces configString with the block number and ID, omitting the trailing comma that
            // the other config method's prefix has.
            configString = string.Format("{0},{1}", Constants.OutputLineFILTER_28_BlockNumber, this.ID);
        }

        public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
        {
            string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
        }

        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // With ID_MaxParameterSize equal to 0, the string produced is "0".
            uint maxParameterSize = COutputLineFILTER_28.ID_MaxParameterSize;
            payloadLength = string.Format("{0}", maxParameterSize);
        }

        public virtual void GetEPACommandPayload(ref string payload)
        {
        }

        public virtual void SetEPACommandPayload(string payload)
        {
        }

        protected bool IsValidID(uint id)
        {
            bool flag = true;
            // A uint is never below 0 and any value % 1U is 0, so only ids greater than 4294967040
            // fail.
            if (0U > id || id > 4294967040U)
                flag = false;
            else if ((id - 0U) % 1U != 0U && id != 4294967040U)
                flag = false;
            return flag;
        }

        protected void OnPropertyChanged(string name)
        {
            // The early return avoids calling a null event when nobody has subscribed.
            if (this.PropertyChanged == null)
                return;
            this.PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        private struct SOutputLineFILTER_28
        {
            public uint ID;
        }
    }
}
