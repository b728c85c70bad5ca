namespace BrileNo
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Text;

    public class CEP : IEP, INotifyPropertyChanged
    {
        private SEP _EP;

        /// <summary>
        /// The struct's string field starts out null. Setting it here keeps it non-null even if a
        /// derived SetDefaultValues override, which runs before the derived constructor body, never
        /// sets EP_MSG.
        /// </summary>
        public CEP()
        {
            _EP.EP_MSG = string.Empty;
            this.SetDefaultValues();
        }

        /// <summary>
        /// this() runs first, so every field starts at its default before being overwritten. A null
        /// ep throws NullReferenceException.
        /// </summary>
        public CEP(CEP ep) : this()
        {
            this.SetValues(ep);
        }

        ~CEP()
        {
        }

        public decimal EP_EPT
        {
            get => 
                _EP.EP_EPT;
            set
            {
                // A value that fails its check is silently dropped: the field keeps its old value
                // and no PropertyChanged is raised. The other setters follow the same rule.
                if (this.IsValidEP_EPT(value))
                {
                    _EP.EP_EPT = value;
                    this.OnPropertyChanged("EP_EPT");
                }
            }
        }

        public decimal EP_EPN
        {
            get => 
                _EP.EP_EPN;
            set
            {
                if (this.IsValidEP_EPN(value))
                {
                    _EP.EP_EPN = value;
                    this.OnPropertyChanged("EP_EPN");
                }
            }
        }

        public decimal EP_BN
        {
            get => 
                _EP.EP_BN;
            set
            {
                if (this.IsValidEP_BN(value))
                {
                    _EP.EP_BN = value;
                    this.OnPropertyChanged("EP_BN");
                }
            }
        }

        public decimal EP_PN
        {
            get => 
                _EP.EP_PN;
            set
            {
                if (this.IsValidEP_PN(value))
                {
                    _EP.EP_PN = value;
                    this.OnPropertyChanged("EP_PN");
                }
            }
        }

        public decimal EP_PV
        {
            get => 
                _EP.EP_PV;
            set
            {
                if (this.IsValidEP_PV(value))
                {
                    _EP.EP_PV = value;
                    this.OnPropertyChanged("EP_PV");
                }
            }
        }

        public decimal EP_MSGL
        {
            get => 
                _EP.EP_MSGL;
            set
            {
                if (this.IsValidEP_MSGL(value))
                {
                    _EP.EP_MSGL = value;
                    this.OnPropertyChanged("EP_MSGL");
                }
            }
        }

        public string EP_MSG
        {
            get => 
                _EP.EP_MSG;
            set
            {
                if (this.IsValidEP_MSG(value))
                {
                    _EP.EP_MSG = value;
                    this.OnPropertyChanged("EP_MSG");
                }
            }
        }

        public uint ID
        {
            get => 
                _EP.ID;
            set
            {
                if (this.IsValidID(value))
                {
                    _EP.ID = value;
                    this.OnPropertyChanged("ID");
                }
            }
        }

        public static decimal EP_EPT_Max =>
            Constants.EP_EPT_Max;

        public static decimal EP_EPT_Min =>
            Constants.EP_EPT_Min;

        public static decimal EP_EPT_Default =>
            Constants.EP_EPT_Default;

        public static decimal EP_EPT_Increment =>
            Constants.EP_EPT_Increment;

        public static byte EP_EPT_Precision =>
            1;

        public static bool EP_EPT_ReadOnly =>
            false;

        public static uint EP_EPT_ArrayCount =>
            0;

        public static string EP_EPT_Description =>
            "End Point Type";

        public static uint EP_EPT_ParameterNumber =>
            Constants.EP_EPT_ParameterNumber;

        public static uint EP_EPT_MaxParameterSize =>
            Constants.EP_EPT_MaxParameterSize;

        public static uint EP_EPT_PropertyID =>
            Constants.EP_EPT_PropertyID;

        public static decimal EP_EPN_Max =>
            Constants.EP_EPN_Max;

        public static decimal EP_EPN_Min =>
            Constants.EP_EPN_Min;

        public static decimal EP_EPN_Default =>
            Constants.EP_EPN_Default;

        public static decimal EP_EPN_Increment =>
            Constants.EP_EPN_Increment;

        public static byte EP_EPN_Precision =>
            1;

        public static bool EP_EPN_ReadOnly =>
            false;

        public static uint EP_EPN_ArrayCount =>
            0;

        public static string EP_EPN_Description =>
            "End Point Number";

        public static uint EP_EPN_ParameterNumber =>
            Constants.EP_EPN_ParameterNumber;

        public static uint EP_EPN_MaxParameterSize =>
            Constants.EP_EPN_MaxParameterSize;

        public static uint EP_EPN_PropertyID =>
            Constants.EP_EPN_PropertyID;

        public static decimal EP_BN_Max =>
            Constants.EP_BN_Max;

        public static decimal EP_BN_Min =>
            Constants.EP_BN_Min;

        public static decimal EP_BN_Default =>
            Constants.EP_BN_Default;

        public static decimal EP_BN_Increment =>
            Constants.EP_BN_Increment;

        public static byte EP_BN_Precision =>
            1;

        public static bool EP_BN_ReadOnly =>
            false;

        public static uint EP_BN_ArrayCount =>
            0;

        public static string EP_BN_Description =>
            "Block Number";

        public static uint EP_BN_ParameterNumber =>
            Constants.EP_BN_ParameterNumber;

        public static uint EP_BN_MaxParameterSize =>
            Constants.EP_BN_MaxParameterSize;

        public static uint EP_BN_PropertyID =>
            Constants.EP_BN_PropertyID;

        public static decimal EP_PN_Max =>
            Constants.EP_PN_Max;

        public static decimal EP_PN_Min =>
            Constants.EP_PN_Min;

        public static decimal EP_PN_Default =>
            Constants.EP_PN_Default;

        public static decimal EP_PN_Increment =>
            Constants.EP_PN_Increment;

        public static byte EP_PN_Precision =>
            1;

        public static bool EP_PN_ReadOnly =>
            false;

        public static uint EP_PN_ArrayCount =>
            0;

        public static string EP_PN_Description =>
            "Parameter Number";

        public static uint EP_PN_ParameterNumber =>
            Constants.EP_PN_ParameterNumber;

        public static uint EP_PN_MaxParameterSize =>
            Constants.EP_PN_MaxParameterSize;

        public static uint EP_PN_PropertyID =>
            Constants.EP_PN_PropertyID;

        public static decimal EP_PV_Max =>
            Constants.EP_PV_Max;

        public static decimal EP_PV_Min =>
            Constants.EP_PV_Min;

        public static decimal EP_PV_Default =>
            Constants.EP_PV_Default;

        public static decimal EP_PV_Increment =>
            Constants.EP_PV_Increment;

        public static byte EP_PV_Precision =>
            1;

        public static bool EP_PV_ReadOnly =>
            false;

        public static uint EP_PV_ArrayCount =>
            0;

        public static string EP_PV_Description =>
            "Parameter Value";

        public static uint EP_PV_ParameterNumber =>
            Constants.EP_PV_ParameterNumber;

        public static uint EP_PV_MaxParameterSize =>
            Constants.EP_PV_MaxParameterSize;

        public static uint EP_PV_PropertyID =>
            Constants.EP_PV_PropertyID;

        public static decimal EP_MSGL_Max =>
            Constants.EP_MSGL_Max;

        public static decimal EP_MSGL_Min =>
            Constants.EP_MSGL_Min;

        public static decimal EP_MSGL_Default =>
            Constants.EP_MSGL_Default;

        public static decimal EP_MSGL_Increment =>
            Constants.EP_MSGL_Increment;

        public static byte EP_MSGL_Precision =>
            1;

        public static bool EP_MSGL_ReadOnly =>
            false;

        public static uint EP_MSGL_ArrayCount =>
            0;

        public static string EP_MSGL_Description =>
            "Message Length";

        public static uint EP_MSGL_ParameterNumber =>
            Constants.EP_MSGL_ParameterNumber;

        public static uint EP_MSGL_MaxParameterSize =>
            Constants.EP_MSGL_MaxParameterSize;

        public static uint EP_MSGL_PropertyID =>
            Constants.EP_MSGL_PropertyID;

        /// <summary>
        /// The message limits are character counts and match the check in IsValidEP_MSG.
        /// </summary>
        public static uint EP_MSG_Max =>
            Constants.EP_MSG_Max;

        public static uint EP_MSG_Min =>
            Constants.EP_MSG_Min;

        public static uint EP_MSG_Default =>
            Constants.EP_MSG_Default;

        public static uint EP_MSG_Increment =>
            Constants.EP_MSG_Increment;

        public static byte EP_MSG_Precision =>
            1;

        public static bool EP_MSG_ReadOnly =>
            false;

        public static uint EP_MSG_ArrayCount =>
            0;

        public static string EP_MSG_Description =>
            "Message";

        public static uint EP_MSG_ParameterNumber =>
            Constants.EP_MSG_ParameterNumber;

        public static uint EP_MSG_MaxParameterSize =>
            Constants.EP_MSG_MaxParameterSize;

        public static uint EP_MSG_PropertyID =>
            Constants.EP_MSG_PropertyID;

        /// <summary>
        /// 0xffffff00 is 4294967040, which is also the upper bound used in IsValidID.
        /// </summary>
        public static uint ID_Max =>
            Constants.ID_Max;

        public static uint ID_Min =>
            Constants.ID_Min;

        public static uint ID_Default =>
            Constants.ID_Default;

        public static uint ID_Increment =>
            Constants.ID_Increment;

        public static byte ID_Precision =>
            1;

        public static bool ID_ReadOnly =>
            false;

        public static uint ID_ArrayCount =>
            0;

        public static string ID_Description =>
            "";

        public static uint ID_ParameterNumber =>
            Constants.ID_ParameterNumber;

        public static uint ID_MaxParameterSize =>
            Constants.ID_MaxParameterSize;

        public static uint ID_PropertyID =>
            Constants.ID_PropertyID;

        public event PropertyChangedEventHandler PropertyChanged;

        public virtual void SetDefaultValues()
        {
            this.EP_EPT = 0m;
            this.EP_EPN = 0m;
            this.EP_BN = 0m;
            this.EP_PN = 0m;
            this.EP_PV = 0m;
            this.EP_MSGL = 0m;
            this.EP_MSG = "";
            this.ID = 0;
        }

        /// <summary>
        /// Values go through the property setters, so each one is validated and raises
        /// PropertyChanged.
        /// </summary>
        public void SetValues(CEP ep)
        {
            this.EP_EPT = ep.EP_EPT;
            this.EP_EPN = ep.EP_EPN;
            this.EP_BN = ep.EP_BN;
            this.EP_PN = ep.EP_PN;
            this.EP_PV = ep.EP_PV;
            this.EP_MSGL = ep.EP_MSGL;
            this.EP_MSG = ep.EP_MSG;
            this.ID = ep.ID;
        }

        public override bool Equals(object other) => 
            ((((((other is CEP) && (_EP.EP_EPT == ((CEP) other)._EP.EP_EPT)) && (_EP.EP_EPN == ((CEP) other)._EP.EP_EPN)) && ((_EP.EP_BN == ((CEP) other)._EP.EP_BN) && (_EP.EP_PN == ((CEP) other)._EP.EP_PN))) && ((_EP.EP_PV == ((CEP) other)._EP.EP_PV) && (_EP.EP_MSGL == ((CEP) other)._EP.EP_MSGL))) && (_EP.EP_MSG == ((CEP) other)._EP.EP_MSG)) && (_EP.ID == ((CEP) other)._EP.ID);

        public override int GetHashCode() => 
            base.GetHashCode();

        protected void OnPropertyChanged(string name)
        {
            // The handler is copied to a local so that an unsubscribe between the null check and
            // the call cannot leave a null delegate to invoke.
            PropertyChangedEventHandler propertyChangedEvent = this.PropertyChanged;
            if (propertyChangedEvent != null)
            {
                propertyChangedEvent(this, new PropertyChangedEventArgs(name));
            }
        }

        public virtual bool IsValid() => 
            ((((this.IsValidEP_EPT(_EP.EP_EPT) || this.IsValidEP_EPN(_EP.EP_EPN)) || (this.IsValidEP_BN(_EP.EP_BN) || this.IsValidEP_PN(_EP.EP_PN))) || ((this.IsValidEP_PV(_EP.EP_PV) || this.IsValidEP_MSGL(_EP.EP_MSGL)) || this.IsValidEP_MSG(_EP.EP_MSG))) || this.IsValidID(_EP.ID));

        protected bool IsValidEP_EPT(decimal ep_ept)
        {
            bool flag = true;
            // The value is scaled by 1000 and rounded to a whole number, and must lie within the
            // bounds times 1000. For example, 99 becomes 99000 (0x181d8) and -9 becomes -9000.
            // Convert.ToInt64 throws OverflowException for NaN, infinity or results outside the
            // Int64 range, so such input throws instead of returning false.
            if ((Convert.ToInt64((ep_ept * 1000m)) < Convert.ToInt64(-9000)) || (Convert.ToInt64((ep_ept * 1000m)) > Convert.ToInt64(0x181d8)))
            {
                flag = false;
            }
            else if (((Convert.ToInt64((ep_ept * 1000m)) % Convert.ToInt64(10)) != 0L) && (ep_ept != 99m))
            {
                flag = false;
            }
            return flag;
        }

        protected bool IsValidEP_EPN(decimal ep_epn)
        {
            bool flag = true;
            if ((Convert.ToInt64((ep_epn * 1000m)) < Convert.ToInt64(-999000)) || (Convert.ToInt64((ep_epn * 1000m)) > Convert.ToInt64(9999000)))
            {
                flag = false;
            }
            else if (((Convert.ToInt64((ep_epn * 1000m)) % Convert.ToInt64(10)) != 0L) && (ep_epn != 9999m))
            {
                flag = false;
            }
            return flag;
        }

        protected bool IsValidEP_BN(decimal ep_bn)
        {
            bool flag = true;
            if ((Convert.ToInt64((ep_bn * 1000m)) < Convert.ToInt64(-999000)) || (Convert.ToInt64((ep_bn * 1000m)) > Convert.ToInt64(9999000)))
            {
                flag = false;
            }
            else if (((Convert.ToInt64((ep_bn * 1000m)) % Convert.ToInt64(10)) != 0L) && (ep_bn != 9999m))
            {
                flag = false;
            }
            return flag;
        }

        protected bool IsValidEP_PN(decimal ep_pn)
        {
            bool flag = true;
            if ((Convert.ToInt64((ep_pn * 1000m)) < Convert.ToInt64(-9000)) || (Convert.ToInt64((ep_pn * 1000m)) > Convert.ToInt64(0x181d8)))
            {
                flag = false;
            }
            else if (((Convert.ToInt64((ep_pn * 1000m)) % Convert.ToInt64(10)) != 0L) && (ep_pn != 99m))
            {
                flag = false;
            }
            return flag;
        }

        protected bool IsValidEP_PV(decimal ep_pv)
        {
            bool flag = true;
            // PV is scaled the same way: -1E+09 to 1E+10 becomes -1E+12 to 1E+13, which still fits
            // in Int64.
            if ((Convert.ToInt64((ep_pv * 1000m)) < Convert.ToInt64(-1E+12m)) || (Convert.ToInt64((ep_pv * 1000m)) > Convert.ToInt64(1E+13m)))
            {
                flag = false;
            }
            else if (((Convert.ToInt64((ep_pv * 1000m)) % Convert.ToInt64(10)) != 0L) && (ep_pv != 1E+10m))
            {
                flag = false;
            }
            return flag;
        }

        protected bool IsValidEP_MSGL(decimal ep_msgl)
        {
            bool flag = true;
            if ((Convert.ToInt64((ep_msgl * 1000m)) < Convert.ToInt64(-999000)) || (Convert.ToInt64((ep_msgl * 1000m)) > Convert.ToInt64(9999000)))
            {
                flag = false;
            }
            else if (((Convert.ToInt64((ep_msgl * 1000m)) % Convert.ToInt64(10)) != 0L) && (ep_msgl != 9999m))
            {
                flag = false;
            }
            return flag;
        }

        protected bool IsValidEP_MSG(string ep_msg)
        {
            bool flag = true;
            // Null is rejected, and so is any message longer than 0x2000 (8192) characters. The
            // empty string is accepted.
            if ((ep_msg == null) || ((ep_msg.Length < 0) || (ep_msg.Length > 0x2000)))
            {
                flag = false;
            }
            return flag;
        }

        protected bool IsValidID(uint id)
        {
            bool flag = true;
            if ((id < 0) || (id > 0xffffff00))
            {
                flag = false;
            }
            else if (((id - 0) % 1 != 0) && (id != 0xffffff00))
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Wire layout: six 4-byte floats (EPT, EPN, BN, PN, PV, MSGL, 24 bytes), then the nested
        /// string payload for EP_MSG, then the 4-byte ID. SetPayloadData reads the fields in this
        /// same order, so the two methods must change together.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool flag = true;
            // Type 21 is the same value (0x15) that SetPayloadData requires.
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.EP, 2);
            try
            {
                C1Packet.SPayload payload2 = C1Packet.CreateStringPayload(_EP.EP_MSG, 0);
                uint offset = 0;
                // For example, with a string payload length of 10, this is 6*4 + 10, and the next
                // line adds 4 for the ID, giving 38 bytes. The string block reserves exactly
                // Header.PayloadLength bytes. If PayloadToByteArray returns more, CopyTo throws
                // and the method returns false.
                uint length = (6 * (uint) BitConverter.GetBytes((float)_EP.EP_EPT).Length) + payload2.Header.PayloadLength;
                length += (uint) BitConverter.GetBytes(_EP.ID).Length;
                payload.Payload = new byte[length];
                // BitConverter uses host byte order on both the write side and the read side.
                BitConverter.GetBytes((float)_EP.EP_EPT).CopyTo(payload.Payload, offset);
                offset += (uint) BitConverter.GetBytes((float)_EP.EP_EPT).Length;
                BitConverter.GetBytes((float)_EP.EP_EPN).CopyTo(payload.Payload, offset);
                offset += (uint) BitConverter.GetBytes((float)_EP.EP_EPN).Length;
                BitConverter.GetBytes((float)_EP.EP_BN).CopyTo(payload.Payload, offset);
                offset += (uint) BitConverter.GetBytes((float)_EP.EP_BN).Length;
                BitConverter.GetBytes((float)_EP.EP_PN).CopyTo(payload.Payload, offset);
                offset += (uint) BitConverter.GetBytes((float)_EP.EP_PN).Length;
                BitConverter.GetBytes((float)_EP.EP_PV).CopyTo(payload.Payload, offset);
                offset += (uint) BitConverter.GetBytes((float)_EP.EP_PV).Length;
                BitConverter.GetBytes((float)_EP.EP_MSGL).CopyTo(payload.Payload, offset);
                offset += (uint) BitConverter.GetBytes((float)_EP.EP_MSGL).Length;
                C1Packet.PayloadToByteArray(payload2).CopyTo(payload.Payload, offset);
                offset += payload2.Header.PayloadLength;
                BitConverter.GetBytes(_EP.ID).CopyTo(payload.Payload, offset);
                offset += (uint) BitConverter.GetBytes(_EP.ID).Length;
                // Any exception leaves payload partly filled and makes the method return false.
                // payload is assigned before the try block, so the out parameter is always set.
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
            // Only payloads of type 0x15 (21), the type GetPayloadData produces, are accepted. For
            // any other type, no field is touched.
            if (payload.Header.PayloadType != 0x15)
            {
                flag = false;
            }
            else
            {
                try
                {
                    uint index = 0;
                    // Each field is assigned through its setter as it is read. An out-of-range
                    // value is skipped silently and the method still returns true. An exception
                    // partway through leaves the earlier fields already updated.
                    this.EP_EPT = (decimal)BitConverter.ToSingle(payload.Payload, (int) index);
                    index += (uint) BitConverter.GetBytes((float)this.EP_EPT).Length;
                    this.EP_EPN = (decimal)BitConverter.ToSingle(payload.Payload, (int) index);
                    index += (uint) BitConverter.GetBytes((float)this.EP_EPN).Length;
                    this.EP_BN = (decimal)BitConverter.ToSingle(payload.Payload, (int) index);
                    index += (uint) BitConverter.GetBytes((float)this.EP_BN).Length;
                    this.EP_PN = (decimal)BitConverter.ToSingle(payload.Payload, (int) index);
                    index += (uint) BitConverter.GetBytes((float)this.EP_PN).Length;
                    this.EP_PV = (decimal)BitConverter.ToSingle(payload.Payload, (int) index);
                    index += (uint) BitConverter.GetBytes((float)this.EP_PV).Length;
                    this.EP_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (int) index);
                    index += (uint) BitConverter.GetBytes((float)this.EP_MSGL).Length;
                    // ByteArrayToPayload advances index past the nested string block, so the ID
                    // read below starts right after it.
                    C1Packet.SPayload payload2 = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    this.EP_MSG = Encoding.UTF8.GetString(payload2.Payload);
                    // With isCopy set, the ID bytes are still skipped but this object keeps its
                    // own ID.
                    if (!isCopy)
                    {
                        this.ID = BitConverter.ToUInt32(payload.Payload, (int) index);
                    }
                    index += (uint) BitConverter.GetBytes(this.ID).Length;
                }
                catch
                {
                    flag = false;
                }
            }
            return flag;
        }

        public virtual void GetEPAConfigString(ref string configString)
        {
            // The default prefix is "0,<ID>,". For example, with ID 5 and EPT 2 the first line
            // becomes "0,5,0,0,2\r\n".
            string configBeginning = string.Format("{0},{1},", Constants.EP_BlockNumber, this.ID);
            this.GetEPAConfigString(configBeginning, ref configString);
        }

        /// <summary>
        /// This appends to configString rather than replacing it. It writes one CRLF-terminated
        /// line per parameter, numbered 0 to 6. ID is not written as a parameter line. Numbers use
        /// the current culture's formatting.
        /// </summary>
        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
            configString = configString + string.Format("{0}{1},{2},{3}\r\n", new object[] { configBeginning, (ushort) 0, (ushort) 0, this.EP_EPT });
            configString = configString + string.Format("{0}{1},{2},{3}\r\n", new object[] { configBeginning, (ushort) 0, (ushort) 1, this.EP_EPN });
            configString = configString + string.Format("{0}{1},{2},{3}\r\n", new object[] { configBeginning, (ushort) 0, (ushort) 2, this.EP_BN });
            configString = configString + string.Format("{0}{1},{2},{3}\r\n", new object[] { configBeginning, (ushort) 0, (ushort) 3, this.EP_PN });
            configString = configString + string.Format("{0}{1},{2},{3}\r\n", new object[] { configBeginning, (ushort) 0, (ushort) 4, this.EP_PV });
            configString = configString + string.Format("{0}{1},{2},{3}\r\n", new object[] { configBeginning, (ushort) 0, (ushort) 5, this.EP_MSGL });
            configString = configString + string.Format("{0}{1},{2},{3}\r\n", new object[] { configBeginning, (ushort) 0, (ushort) 6, this.EP_MSG });
        }

        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // Unlike GetEPAConfigString, this replaces configString instead of appending to it.
            configString = string.Format("{0},{1}", Constants.EP_BlockNumber, this.ID);
        }

        public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
        {
            // Only sub-block 0 and parameter numbers 0 to 6 produce output. Any other input leaves
            // macrostring unchanged.
            if (subBlockNumber == 0)
            {
                switch (parameterNumber)
                {
                    case 0:
                        macrostring = string.Format("{0},{1}", prefix, this.EP_EPT);
                        break;

                    case 1:
                        macrostring = string.Format("{0},{1}", prefix, this.EP_EPN);
                        break;

                    case 2:
                        macrostring = string.Format("{0},{1}", prefix, this.EP_BN);
                        break;

                    case 3:
                        macrostring = string.Format("{0},{1}", prefix, this.EP_PN);
                        break;

                    case 4:
                        macrostring = string.Format("{0},{1}", prefix, this.EP_PV);
                        break;

                    case 5:
                        macrostring = string.Format("{0},{1}", prefix, this.EP_MSGL);
                        break;

                    case 6:
                        macrostring = string.Format("{0},{1}", prefix, this.EP_MSG);
                        break;
                }
            }
        }

        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // Each term is a field's fixed width in characters: 2+4+4+2+10+4+0+0 = 26. EP_MSG and
            // ID add nothing, because the message has no fixed width and ID is not part of the
            // command payload.
            uint payloadSizeBytes = ((((((EP_EPT_MaxParameterSize + EP_EPN_MaxParameterSize) + EP_BN_MaxParameterSize) + EP_PN_MaxParameterSize) + EP_PV_MaxParameterSize) + EP_MSGL_MaxParameterSize) + EP_MSG_MaxParameterSize) + ID_MaxParameterSize;
            payloadLength = string.Format("{0}", payloadSizeBytes);
        }

        /// <summary>
        /// This appends to payload. The numbers are written in fixed widths given by the
        /// *_MaxParameterSize values, and the message is written last with no length or terminator.
        /// ID is not included.
        /// </summary>
        public virtual void GetEPACommandPayload(ref string payload)
        {
            payload = payload + C1Packet.ConvertNumberToString((double) this.EP_EPT, EP_EPT_MaxParameterSize, (int)(uint) this.EP_EPT.ToString().Length);
            payload = payload + C1Packet.ConvertNumberToString((double) this.EP_EPN, EP_EPN_MaxParameterSize, (int)(uint) this.EP_EPN.ToString().Length);
            payload = payload + C1Packet.ConvertNumberToString((double) this.EP_BN, EP_BN_MaxParameterSize, (int)(uint) this.EP_BN.ToString().Length);
            payload = payload + C1Packet.ConvertNumberToString((double) this.EP_PN, EP_PN_MaxParameterSize, (int)(uint) this.EP_PN.ToString().Length);
            payload = payload + C1Packet.ConvertNumberToString((double) this.EP_PV, EP_PV_MaxParameterSize, (int)(uint) this.EP_PV.ToString().Length);
            payload = payload + C1Packet.ConvertNumberToString((double) this.EP_MSGL, EP_MSGL_MaxParameterSize, (int)(uint) this.EP_MSGL.ToString().Length);
            payload = payload + this.EP_MSG;
        }

        /// <summary>
        /// The fields are read in the same order and widths that GetEPACommandPayload writes, with
        /// startIdx advancing past each one. EP_MSG takes whatever remains, so it must stay the
        /// last field. ID keeps its current value.
        /// </summary>
        public virtual void SetEPACommandPayload(string payload)
        {
            int startIdx = 0;
            this.EP_EPT = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref startIdx, EP_EPT_MaxParameterSize));
            this.EP_EPN = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref startIdx, EP_EPN_MaxParameterSize));
            this.EP_BN = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref startIdx, EP_BN_MaxParameterSize));
            this.EP_PN = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref startIdx, EP_PN_MaxParameterSize));
            this.EP_PV = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref startIdx, EP_PV_MaxParameterSize));
            this.EP_MSGL = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref startIdx, EP_MSGL_MaxParameterSize));
            this.EP_MSG = payload.Substring(startIdx);
        }

        /// <summary>
        /// The binary payload is built field by field in GetPayloadData, not from this struct's
        /// memory layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto, Pack=1)]
        private struct SEP
        {
            public decimal EP_EPT;
            public decimal EP_EPN;
            public decimal EP_BN;
            public decimal EP_PN;
            public decimal EP_PV;
            public decimal EP_MSGL;
            public string EP_MSG;
            public uint ID;
        }
    }
}
