namespace BrileNo
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// General-purpose I/O settings. Each setter validates against the bounds in the static
    /// metadata below. The metadata also gives each field its parameter number, text width and
    /// property ID.
    /// </summary>
    public class CGPIO : IGPIO, INotifyPropertyChanged
    {
        private SGPIO _GPIO;

        public CGPIO()
        {
            // The struct field starts null. Setting it here keeps GPIO_MSG non-null even before
            // SetDefaultValues assigns an empty string through the setter.
            this._GPIO.GPIO_MSG = string.Empty;
            this.SetDefaultValues();
        }

        public CGPIO(CGPIO gpio)
            : this()
        {
            this.SetValues(gpio);
        }

        ~CGPIO()
        {
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public decimal GPIO_BXN
        {
            get
            {
                return this._GPIO.GPIO_BXN;
            }
            set
            {
                // An invalid value is ignored: the old value stays and no PropertyChanged is
                // raised. The other setters follow the same rule.
                if (this.IsValidGPIO_BXN(value))
                {
                    this._GPIO.GPIO_BXN = value;
                    this.OnPropertyChanged("GPIO_BXN");
                }
            }
        }

        public decimal GPIO_OPC
        {
            get
            {
                return this._GPIO.GPIO_OPC;
            }
            set
            {
                if (this.IsValidGPIO_OPC(value))
                {
                    this._GPIO.GPIO_OPC = value;
                    this.OnPropertyChanged("GPIO_OPC");
                }
            }
        }

        public decimal GPIO_OPN
        {
            get
            {
                return this._GPIO.GPIO_OPN;
            }
            set
            {
                if (this.IsValidGPIO_OPN(value))
                {
                    this._GPIO.GPIO_OPN = value;
                    this.OnPropertyChanged("GPIO_OPN");
                }
            }
        }

        public decimal GPIO_OPS
        {
            get
            {
                return this._GPIO.GPIO_OPS;
            }
            set
            {
                if (this.IsValidGPIO_OPS(value))
                {
                    this._GPIO.GPIO_OPS = value;
                    this.OnPropertyChanged("GPIO_OPS");
                }
            }
        }

        public decimal GPIO_MSGL
        {
            get
            {
                return this._GPIO.GPIO_MSGL;
            }
            set
            {
                if (this.IsValidGPIO_MSGL(value))
                {
                    this._GPIO.GPIO_MSGL = value;
                    this.OnPropertyChanged("GPIO_MSGL");
                }
            }
        }

        public string GPIO_MSG
        {
            get
            {
                return this._GPIO.GPIO_MSG;
            }
            set
            {
                if (this.IsValidGPIO_MSG(value))
                {
                    this._GPIO.GPIO_MSG = value;
                    this.OnPropertyChanged("GPIO_MSG");
                }
            }
        }

        public uint ID
        {
            get
            {
                return this._GPIO.ID;
            }
            set
            {
                if (this.IsValidID(value))
                {
                    this._GPIO.ID = value;
                    this.OnPropertyChanged("ID");
                }
            }
        }

        /// <summary>
        /// Box number bounds are -999 to 9999 in steps of 0.01. They are repeated as literals in
        /// IsValidGPIO_BXN, so change both.
        /// </summary>
        public static decimal GPIO_BXN_Max
        {
            get
            {
                return Constants.GPIO_BXN_Max;
            }
        }

        public static decimal GPIO_BXN_Min
        {
            get
            {
                return Constants.GPIO_BXN_Min;
            }
        }

        public static decimal GPIO_BXN_Default
        {
            get
            {
                return Constants.GPIO_BXN_Default;
            }
        }

        public static decimal GPIO_BXN_Increment
        {
            get
            {
                return Constants.GPIO_BXN_Increment;
            }
        }

        public static byte GPIO_BXN_Precision
        {
            get
            {
                return 1;
            }
        }

        public static bool GPIO_BXN_ReadOnly
        {
            get
            {
                return false;
            }
        }

        public static uint GPIO_BXN_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static string GPIO_BXN_Description
        {
            get
            {
                return "Box Number";
            }
        }

        /// <summary>
        /// Parameter number 0 is the column used in the config string and the case in
        /// GetEPAMacroString.
        /// </summary>
        public static uint GPIO_BXN_ParameterNumber
        {
            get
            {
                return Constants.GPIO_BXN_ParameterNumber;
            }
        }

        /// <summary>
        /// This is the field's width in the EPA text payload and its share of GetEPAPayloadLength.
        /// </summary>
        public static uint GPIO_BXN_MaxParameterSize
        {
            get
            {
                return Constants.GPIO_BXN_MaxParameterSize;
            }
        }

        public static uint GPIO_BXN_PropertyID
        {
            get
            {
                return Constants.GPIO_BXN_PropertyID;
            }
        }

        /// <summary>
        /// These bounds are repeated as literals in IsValidGPIO_OPC.
        /// </summary>
        public static decimal GPIO_OPC_Max
        {
            get
            {
                return Constants.GPIO_OPC_Max;
            }
        }

        public static decimal GPIO_OPC_Min
        {
            get
            {
                return Constants.GPIO_OPC_Min;
            }
        }

        public static decimal GPIO_OPC_Default
        {
            get
            {
                return Constants.GPIO_OPC_Default;
            }
        }

        public static decimal GPIO_OPC_Increment
        {
            get
            {
                return Constants.GPIO_OPC_Increment;
            }
        }

        public static byte GPIO_OPC_Precision
        {
            get
            {
                return 1;
            }
        }

        public static bool GPIO_OPC_ReadOnly
        {
            get
            {
                return false;
            }
        }

        public static uint GPIO_OPC_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static string GPIO_OPC_Description
        {
            get
            {
                return "Output Connector";
            }
        }

        public static uint GPIO_OPC_ParameterNumber
        {
            get
            {
                return Constants.GPIO_OPC_ParameterNumber;
            }
        }

        public static uint GPIO_OPC_MaxParameterSize
        {
            get
            {
                return Constants.GPIO_OPC_MaxParameterSize;
            }
        }

        public static uint GPIO_OPC_PropertyID
        {
            get
            {
                return Constants.GPIO_OPC_PropertyID;
            }
        }

        /// <summary>
        /// These bounds are repeated as literals in IsValidGPIO_OPN.
        /// </summary>
        public static decimal GPIO_OPN_Max
        {
            get
            {
                return Constants.GPIO_OPN_Max;
            }
        }

        public static decimal GPIO_OPN_Min
        {
            get
            {
                return Constants.GPIO_OPN_Min;
            }
        }

        public static decimal GPIO_OPN_Default
        {
            get
            {
                return Constants.GPIO_OPN_Default;
            }
        }

        public static decimal GPIO_OPN_Increment
        {
            get
            {
                return Constants.GPIO_OPN_Increment;
            }
        }

        public static byte GPIO_OPN_Precision
        {
            get
            {
                return 1;
            }
        }

        public static bool GPIO_OPN_ReadOnly
        {
            get
            {
                return false;
            }
        }

        public static uint GPIO_OPN_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static string GPIO_OPN_Description
        {
            get
            {
                return "Output Pin Number";
            }
        }

        public static uint GPIO_OPN_ParameterNumber
        {
            get
            {
                return Constants.GPIO_OPN_ParameterNumber;
            }
        }

        public static uint GPIO_OPN_MaxParameterSize
        {
            get
            {
                return Constants.GPIO_OPN_MaxParameterSize;
            }
        }

        public static uint GPIO_OPN_PropertyID
        {
            get
            {
                return Constants.GPIO_OPN_PropertyID;
            }
        }

        /// <summary>
        /// These bounds are repeated as literals in IsValidGPIO_OPS.
        /// </summary>
        public static decimal GPIO_OPS_Max
        {
            get
            {
                return Constants.GPIO_OPS_Max;
            }
        }

        public static decimal GPIO_OPS_Min
        {
            get
            {
                return Constants.GPIO_OPS_Min;
            }
        }

        public static decimal GPIO_OPS_Default
        {
            get
            {
                return Constants.GPIO_OPS_Default;
            }
        }

        public static decimal GPIO_OPS_Increment
        {
            get
            {
                return Constants.GPIO_OPS_Increment;
            }
        }

        public static byte GPIO_OPS_Precision
        {
            get
            {
                return 1;
            }
        }

        public static bool GPIO_OPS_ReadOnly
        {
            get
            {
                return false;
            }
        }

        public static uint GPIO_OPS_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static string GPIO_OPS_Description
        {
            get
            {
                return "Output Pin State";
            }
        }

        public static uint GPIO_OPS_ParameterNumber
        {
            get
            {
                return Constants.GPIO_OPS_ParameterNumber;
            }
        }

        public static uint GPIO_OPS_MaxParameterSize
        {
            get
            {
                return Constants.GPIO_OPS_MaxParameterSize;
            }
        }

        public static uint GPIO_OPS_PropertyID
        {
            get
            {
                return Constants.GPIO_OPS_PropertyID;
            }
        }

        /// <summary>
        /// These bounds are repeated as literals in IsValidGPIO_MSGL.
        /// </summary>
        public static decimal GPIO_MSGL_Max
        {
            get
            {
                return Constants.GPIO_MSGL_Max;
            }
        }

        public static decimal GPIO_MSGL_Min
        {
            get
            {
                return Constants.GPIO_MSGL_Min;
            }
        }

        public static decimal GPIO_MSGL_Default
        {
            get
            {
                return Constants.GPIO_MSGL_Default;
            }
        }

        public static decimal GPIO_MSGL_Increment
        {
            get
            {
                return Constants.GPIO_MSGL_Increment;
            }
        }

        public static byte GPIO_MSGL_Precision
        {
            get
            {
                return 1;
            }
        }

        public static bool GPIO_MSGL_ReadOnly
        {
            get
            {
                return false;
            }
        }

        public static uint GPIO_MSGL_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static string GPIO_MSGL_Description
        {
            get
            {
                return "Message Length";
            }
        }

        public static uint GPIO_MSGL_ParameterNumber
        {
            get
            {
                return Constants.GPIO_MSGL_ParameterNumber;
            }
        }

        public static uint GPIO_MSGL_MaxParameterSize
        {
            get
            {
                return Constants.GPIO_MSGL_MaxParameterSize;
            }
        }

        public static uint GPIO_MSGL_PropertyID
        {
            get
            {
                return Constants.GPIO_MSGL_PropertyID;
            }
        }

        /// <summary>
        /// The message limit is counted in chars and repeated as a literal in IsValidGPIO_MSG.
        /// </summary>
        public static uint GPIO_MSG_Max
        {
            get
            {
                return Constants.GPIO_MSG_Max;
            }
        }

        public static uint GPIO_MSG_Min
        {
            get
            {
                return Constants.GPIO_MSG_Min;
            }
        }

        public static uint GPIO_MSG_Default
        {
            get
            {
                return Constants.GPIO_MSG_Default;
            }
        }

        public static uint GPIO_MSG_Increment
        {
            get
            {
                return Constants.GPIO_MSG_Increment;
            }
        }

        public static byte GPIO_MSG_Precision
        {
            get
            {
                return 1;
            }
        }

        public static bool GPIO_MSG_ReadOnly
        {
            get
            {
                return false;
            }
        }

        public static uint GPIO_MSG_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        public static string GPIO_MSG_Description
        {
            get
            {
                return "Message";
            }
        }

        public static uint GPIO_MSG_ParameterNumber
        {
            get
            {
                return Constants.GPIO_MSG_ParameterNumber;
            }
        }

        /// <summary>
        /// Width 0 means the message is not a fixed-width field in the EPA text payload; it is
        /// appended as the remainder.
        /// </summary>
        public static uint GPIO_MSG_MaxParameterSize
        {
            get
            {
                return Constants.GPIO_MSG_MaxParameterSize;
            }
        }

        public static uint GPIO_MSG_PropertyID
        {
            get
            {
                return Constants.GPIO_MSG_PropertyID;
            }
        }

        /// <summary>
        /// 4294967040 is uint.MaxValue minus 255.
        /// </summary>
        public static uint ID_Max
        {
            get
            {
                return Constants.ID_Max;
            }
        }

        public static uint ID_Min
        {
            get
            {
                return Constants.ID_Min;
            }
        }

        public static uint ID_Default
        {
            get
            {
                return Constants.ID_Default;
            }
        }

        public static uint ID_Increment
        {
            get
            {
                return Constants.ID_Increment;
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
                return 0;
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
                return Constants.ID_ParameterNumber;
            }
        }

        public static uint ID_MaxParameterSize
        {
            get
            {
                return Constants.ID_MaxParameterSize;
            }
        }

        public static uint ID_PropertyID
        {
            get
            {
                return Constants.ID_PropertyID;
            }
        }

        protected void OnPropertyChanged(string name)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        public virtual void GetEPAConfigString(ref string configString)
        {
            var item = string.Format("{0},{1},", Constants.GPIO_BlockNumber, this.ID);
            this.GetEPAConfigString(item, ref configString);
        }

        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
            // Lines are appended to configString, so repeated calls accumulate. The parameter
            // column 0-5 matches the *_ParameterNumber values and the cases in GetEPAMacroString.
            configString = configString + string.Format("{0}{1},{2},{3}\r\n", new object[] { configBeginning, 0, 0, this.GPIO_BXN });
            configString = configString + string.Format("{0}{1},{2},{3}\r\n", new object[] { configBeginning, 0, 1, this.GPIO_OPC });
            configString = configString + string.Format("{0}{1},{2},{3}\r\n", new object[] { configBeginning, 0, 2, this.GPIO_OPN });
            configString = configString + string.Format("{0}{1},{2},{3}\r\n", new object[] { configBeginning, 0, 3, this.GPIO_OPS });
            configString = configString + string.Format("{0}{1},{2},{3}\r\n", new object[] { configBeginning, 0, 4, this.GPIO_MSGL });
            configString = configString + string.Format("{0}{1},{2},{3}\r\n", new object[] { configBeginning, 0, 5, this.GPIO_MSG });
        }

        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // This overwrites configString, unlike GetEPAConfigString, which appends.
            configString = string.Format("{0},{1}", Constants.GPIO_BlockNumber, this.ID);
        }

        public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
        {
            // Only sub-block 0 exists. Any other sub-block, or a parameter number above 5, leaves
            // macrostring unchanged. For example, prefix "M", parameter 2 and pin 7 give "M,7".
            if (subBlockNumber == 0)
            {
                switch (parameterNumber)
                {
                    case 0:
                        macrostring = string.Format("{0},{1}", prefix, this.GPIO_BXN);
                        break;

                    case 1:
                        macrostring = string.Format("{0},{1}", prefix, this.GPIO_OPC);
                        break;

                    case 2:
                        macrostring = string.Format("{0},{1}", prefix, this.GPIO_OPN);
                        break;

                    case 3:
                        macrostring = string.Format("{0},{1}", prefix, this.GPIO_OPS);
                        break;

                    case 4:
                        macrostring = string.Format("{0},{1}", prefix, this.GPIO_MSGL);
                        break;

                    case 5:
                        macrostring = string.Format("{0},{1}", prefix, this.GPIO_MSG);
                        break;

                    default:
                        break;
                }
            }
        }

        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // Sums the max parameter sizes: 4 + 1 + 2 + 1 + 4 + 0 + 0 = 12.
            var length = ((GPIO_BXN_MaxParameterSize + GPIO_OPC_MaxParameterSize) + GPIO_OPN_MaxParameterSize) + GPIO_OPS_MaxParameterSize + GPIO_MSGL_MaxParameterSize + GPIO_MSG_MaxParameterSize + ID_MaxParameterSize;
            payloadLength = string.Format("{0}", length);
        }

        /// <summary>
        /// This appends rather than replaces, so the caller clears payload first, as CGPCmd does.
        /// Numbers are written in order with widths 4, 1, 2, 1 and 4. The message is appended raw
        /// with no length field, so it must stay last for SetEPACommandPayload to read it as the
        /// remainder.
        /// </summary>
        public virtual void GetEPACommandPayload(ref string payload)
        {
            // GPIO_BXN
            payload += C1Packet.ConvertNumberToString((double)this.GPIO_BXN, GPIO_BXN_MaxParameterSize, this.GPIO_BXN.ToString().Length);

            // GPIO_OPC
            payload += C1Packet.ConvertNumberToString((double)this.GPIO_OPC, GPIO_OPC_MaxParameterSize, this.GPIO_OPC.ToString().Length);

            // GPIO_OPN
            payload += C1Packet.ConvertNumberToString((double)this.GPIO_OPN, GPIO_OPN_MaxParameterSize, this.GPIO_OPN.ToString().Length);

            // GPIO_OPS
            payload += C1Packet.ConvertNumberToString((double)this.GPIO_OPS, GPIO_OPS_MaxParameterSize, this.GPIO_OPS.ToString().Length);

            // GPIO_MSGL
            payload += C1Packet.ConvertNumberToString((double)this.GPIO_MSGL, GPIO_MSGL_MaxParameterSize, this.GPIO_MSGL.ToString().Length);

            // GPIO_MSG
            payload += this.GPIO_MSG;
        }

        /// <summary>
        /// Fields are read in the same order and widths as GetEPACommandPayload writes them. Each
        /// read moves position forward, and everything after the message length field becomes the
        /// message. Values that fail validation are skipped by the setters without error.
        /// </summary>
        public virtual void SetEPACommandPayload(string payload)
        {

            int position = 0;

            // GPIO_BXN
            this.GPIO_BXN = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref position, GPIO_BXN_MaxParameterSize));

            // GPIO_OPC
            this.GPIO_OPC = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref position, GPIO_OPC_MaxParameterSize));

            // GPIO_OPN
            this.GPIO_OPN = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref position, GPIO_OPN_MaxParameterSize));

            // GPIO_OPS
            this.GPIO_OPS = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref position, GPIO_OPS_MaxParameterSize));

            // GPIO_MSGL
            this.GPIO_MSGL = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref position, GPIO_MSGL_MaxParameterSize));

            // GPIO_MSG
            this.GPIO_MSG = payload.Substring(position);
        }

        protected bool IsValidGPIO_BXN(decimal gpio_bxn)
        {
            bool valid = true;
            // The value is scaled to thousandths and rounded by Convert.ToInt64, which absorbs
            // decimal error. 12.34m becomes 12340, a multiple of 10, and passes the 0.01 step test.
            // 12.345m becomes 12345 and fails. The range is -999 to 9999, and the maximum is
            // exempt from the step test. NaN or infinity makes Convert.ToInt64 throw
            // OverflowException instead of returning false.
            if ((Convert.ToInt64(gpio_bxn * 1000m) < Convert.ToInt64(-999000m)) || (Convert.ToInt64(gpio_bxn * 1000m) > Convert.ToInt64(9999000m)))
            {
                valid = false;
            }
            else
            {
                if ((Convert.ToInt64(gpio_bxn * 1000m) % Convert.ToInt64(10m)) != 0L)
                {
                    if (gpio_bxn != 9999m)
                    {
                        valid = false;
                    }
                }
            }
            return valid;
        }

        protected bool IsValidGPIO_OPC(decimal gpio_opc)
        {
            bool valid = true;
            // Same thousandths test as the box number, over 0 to 9 in steps of 0.01. 3.5 passes as
            // 3500, while 3.505 fails as 3505.
            if ((Convert.ToInt64(gpio_opc * 1000m) < Convert.ToInt64(0m)) || (Convert.ToInt64(gpio_opc * 1000m) > Convert.ToInt64(9000m)))
            {
                valid = false;
            }
            else
            {
                if ((Convert.ToInt64(gpio_opc * 1000m) % Convert.ToInt64(10m)) != 0L)
                {
                    if (gpio_opc != 9m)
                    {
                        valid = false;
                    }
                }
            }
            return valid;
        }

        protected bool IsValidGPIO_OPN(decimal gpio_opn)
        {
            bool valid = true;
            // -9 to 99 in steps of 0.01, with the same scaling and rounding as the box number
            // check.
            if ((Convert.ToInt64(gpio_opn * 1000m) < Convert.ToInt64(-9000m)) || (Convert.ToInt64(gpio_opn * 1000m) > Convert.ToInt64(99000m)))
            {
                valid = false;
            }
            else
            {
                if ((Convert.ToInt64(gpio_opn * 1000m) % Convert.ToInt64(10m)) != 0L)
                {
                    if (gpio_opn != 99m)
                    {
                        valid = false;
                    }
                }
            }
            return valid;
        }

        protected bool IsValidGPIO_OPS(decimal gpio_ops)
        {
            bool valid = true;
            // 0 to 9 in steps of 0.01, the same bounds as the output connector.
            if ((Convert.ToInt64(gpio_ops * 1000m) < Convert.ToInt64(0m)) || (Convert.ToInt64(gpio_ops * 1000m) > Convert.ToInt64(9000m)))
            {
                valid = false;
            }
            else
            {
                if ((Convert.ToInt64(gpio_ops * 1000m) % Convert.ToInt64(10m)) != 0L)
                {
                    if (gpio_ops != 9m)
                    {
                        valid = false;
                    }
                }
            }
            return valid;
        }

        protected bool IsValidGPIO_MSGL(decimal gpio_msgl)
        {
            bool valid = true;
            // -999 to 9999 in steps of 0.01, the same bounds as the box number.
            if ((Convert.ToInt64(gpio_msgl * 1000m) < Convert.ToInt64(-999000m)) || (Convert.ToInt64(gpio_msgl * 1000m) > Convert.ToInt64(9999000m)))
            {
                valid = false;
            }
            else
            {
                if ((Convert.ToInt64(gpio_msgl * 1000m) % Convert.ToInt64(10m)) != 0L)
                {
                    if (gpio_msgl != 9999m)
                    {
                        valid = false;
                    }
                }
            }
            return valid;
        }

        protected bool IsValidGPIO_MSG(string gpio_msg)
        {
            bool valid = true;
            // Null is rejected. The limit is 8192 UTF-16 chars, not encoded bytes, and the empty
            // string passes.
            if ((gpio_msg == null) || (gpio_msg.Length < 0) || (gpio_msg.Length > 8192))
            {
                valid = false;
            }
            return valid;
        }

        protected bool IsValidID(uint id)
        {
            bool valid = true;
            if ((id < 0) || (id > 4294967040L))
            {
                valid = false;
            }
            else
            {
                if ((id % 1) != 0)
                {
                    if (id != 4294967040L)
                    {
                        valid = false;
                    }
                }
            }
            return valid;
        }

        public virtual bool IsValid()
        {
            return this.IsValidGPIO_BXN(this._GPIO.GPIO_BXN) || this.IsValidGPIO_OPC(this._GPIO.GPIO_OPC) || this.IsValidGPIO_OPN(this._GPIO.GPIO_OPN) || this.IsValidGPIO_OPS(this._GPIO.GPIO_OPS) || this.IsValidGPIO_MSGL(this._GPIO.GPIO_MSGL) || this.IsValidGPIO_MSG(this._GPIO.GPIO_MSG) || this.IsValidID(this._GPIO.ID);
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool ret = true;
            // Type 161 is the tag SetPayloadData requires, so change both together.
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.GPIO, 2);
            try
            {
                C1Packet.SPayload GPIO_MSG_payload = C1Packet.CreateStringPayload(_GPIO.GPIO_MSG, 0);
                uint startindex = 0;
                // Buffer layout is five 4-byte floats at offsets 0-19, then the nested message
                // payload from offset 20, then the 4-byte ID. A nested length of 10 gives 20 + 10
                // + 4 = 34 bytes. The nested header length must equal the bytes PayloadToByteArray
                // writes, or the ID lands at the wrong offset or CopyTo throws.
                uint size = 20 + GPIO_MSG_payload.Header.PayloadLength + 4;
                payload.Payload = new Byte[size];
                // BitConverter uses machine byte order, which is little-endian on x86 and x64.
                // SetPayloadData reads the same offsets back in the same order.
                BitConverter.GetBytes((float)_GPIO.GPIO_BXN).CopyTo(payload.Payload, startindex);
                startindex += 4;
                BitConverter.GetBytes((float)_GPIO.GPIO_OPC).CopyTo(payload.Payload, startindex);
                startindex += 4;
                BitConverter.GetBytes((float)_GPIO.GPIO_OPN).CopyTo(payload.Payload, startindex);
                startindex += 4;
                BitConverter.GetBytes((float)_GPIO.GPIO_OPS).CopyTo(payload.Payload, startindex);
                startindex += 4;
                BitConverter.GetBytes((float)_GPIO.GPIO_MSGL).CopyTo(payload.Payload, startindex);
                startindex += 4;
                C1Packet.PayloadToByteArray(GPIO_MSG_payload).CopyTo(payload.Payload, startindex);
                startindex += GPIO_MSG_payload.Header.PayloadLength;
                BitConverter.GetBytes(_GPIO.ID).CopyTo(payload.Payload, startindex);
                startindex += 4;
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any failure returns false. The payload keeps what InitPayload and the completed
                // copies put in it.
                ret = false;
            }
            return ret;
        }

        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool ret = true;
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.GPIO)
            {
                try
                {
                    uint startindex = 0;
                    // Each field goes through its validating setter. An out-of-range value is
                    // dropped, the old value stays, and true is still returned. A NaN throws
                    // during validation, so the method returns false with the earlier fields
                    // already changed.
                    GPIO_BXN = (decimal)BitConverter.ToSingle(payload.Payload, (int)startindex);
                    startindex += 4;
                    GPIO_OPC = (decimal)BitConverter.ToSingle(payload.Payload, (int)startindex);
                    startindex += 4;
                    GPIO_OPN = (decimal)BitConverter.ToSingle(payload.Payload, (int)startindex);
                    startindex += 4;
                    GPIO_OPS = (decimal)BitConverter.ToSingle(payload.Payload, (int)startindex);
                    startindex += 4;
                    GPIO_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (int)startindex);
                    startindex += 4;
                    // startindex is passed by ref, so the ID read below starts where the message
                    // block ends.
                    C1Packet.SPayload GPIO_MSG_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref startindex);
                    // The message bytes are decoded as UTF-8. A result longer than 8192 chars is
                    // dropped by the setter.
                    GPIO_MSG = UTF8Encoding.UTF8.GetString(GPIO_MSG_payload.Payload);
                    // With isCopy set, the ID bytes are skipped and this object's ID is kept. The
                    // offset still moves past them.
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(payload.Payload, (int)startindex);
                    }
                    startindex += 4;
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

        public override bool Equals(object other)
        {
            // Compares every stored field, including ID, with exact decimal equality, so values
            // differing only in the last bit are unequal.
            return ((((((((other is CGPIO) && (this._GPIO.GPIO_BXN == ((CGPIO)other)._GPIO.GPIO_BXN)) && (this._GPIO.GPIO_OPC == ((CGPIO)other)._GPIO.GPIO_OPC)) && (this._GPIO.GPIO_OPN == ((CGPIO)other)._GPIO.GPIO_OPN)) && (this._GPIO.GPIO_OPS == ((CGPIO)other)._GPIO.GPIO_OPS)) && (this._GPIO.GPIO_MSGL == ((CGPIO)other)._GPIO.GPIO_MSGL)) && (this._GPIO.GPIO_MSG == ((CGPIO)other)._GPIO.GPIO_MSG)) && (this._GPIO.ID == ((CGPIO)other)._GPIO.ID));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual void SetDefaultValues()
        {
            // Defaults go through the setters. All of them are in range, so each raises
            // PropertyChanged.
            this.GPIO_BXN = 0;
            this.GPIO_OPC = 0;
            this.GPIO_OPN = 0;
            this.GPIO_OPS = 0;
            this.GPIO_MSGL = 0;
            this.GPIO_MSG = "";
            this.ID = 0;
        }

        public void SetValues(CGPIO gpio)
        {
            // Each field is copied through its validating setter, raising PropertyChanged. A null
            // source throws NullReferenceException.
            this.GPIO_BXN = gpio.GPIO_BXN;
            this.GPIO_OPC = gpio.GPIO_OPC;
            this.GPIO_OPN = gpio.GPIO_OPN;
            this.GPIO_OPS = gpio.GPIO_OPS;
            this.GPIO_MSGL = gpio.GPIO_MSGL;
            this.GPIO_MSG = gpio.GPIO_MSG;
            this.ID = gpio.ID;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        private struct SGPIO
        {
            public decimal GPIO_BXN;
            public decimal GPIO_OPC;
            public decimal GPIO_OPN;
            public decimal GPIO_OPS;
            public decimal GPIO_MSGL;
            public string GPIO_MSG;
            public uint ID;
        }
    }
}
