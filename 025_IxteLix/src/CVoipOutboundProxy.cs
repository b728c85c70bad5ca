/*
 * Holds a VoIP outbound proxy's port, domain name, ID and enable flag, plus a location path. Each
 * of the four fields is checked against the static limits before it is stored, and a
 * PropertyChanged event is raised when it is set. GetPayloadData and SetPayloadData write these
 * values to a byte payload and read them back, with nested FQDN and LocationID sub-payloads. Both
 * methods must use the same field order. SetLocationNodes builds this object's path by adding its
 * own node to the end. GetLocalObject, SetLocalObject, GetValue and SetValue use that path to
 * decide whether a request is meant for this object, then read or write a field picked by a
 * numeric property ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;


namespace IxteLix
{
    public class CVoipOutboundProxy : IVoipOutboundProxy, System.ComponentModel.INotifyPropertyChanged
    {
        #region STRUCTURES_AND_VARIABLES

        /// <summary>
        /// Value store behind the four public properties. The properties wrap it, so every write
        /// goes through their validation.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SVoipOutboundProxy
        {
            public UInt16       Port;                        
            public String       FQDN;                       
            public UInt32       ID;                          
            public byte         Enable;                      
        }
            
        /// <summary>
        /// Starts with a null FQDN until the constructor assigns one.
        /// </summary>
        private SVoipOutboundProxy _VoipOutboundProxy = new SVoipOutboundProxy();
        /// <summary>
        /// Location path used to address this object. It is replaced, not copied, when assigned
        /// through LocationID.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();
		
		/// <summary>
		/// Gate checked by OnPropertyChanged. SetPayloadData clears it for a silent bulk load and
		/// sets it again afterwards, including on failure.
		/// </summary>
		private bool _SendNotification = true;

        #endregion

        #region CONSTRUCTORS_AND_DESTRUCTORS

        public CVoipOutboundProxy()
        {
            // Gives FQDN a non-null value before the virtual SetDefaultValues runs, so an override
            // that skips FQDN still leaves an empty string.
            _VoipOutboundProxy.FQDN = String.Empty;
            SetDefaultValues();
        }

        public CVoipOutboundProxy(CVoipOutboundProxy voipoutboundproxy)
            : this()
        {
            // SetValues copies the source's LocationID into a new CLocationID, so the two objects
            // do not share a path instance.
            SetValues(voipoutboundproxy);
        }

        //Comparability
        public CVoipOutboundProxy(RmrProtocol_V2.CVoipOutboundProxy obj)
            : this()
        {
            // Each field goes through its property setter, so values outside the limits below are
            // clamped or ignored, just as for any other assignment.
            this.LocationID = new CLocationID(obj.LocationID);
            this.Enable = obj.Enable;
            this.FQDN = obj.FQDN;
            this.ID = obj.ID;
            this.Port = obj.Port;
        }
        public CVoipOutboundProxy(RmrProtocol.CVoipOutboundProxy obj)
            : this()
        {
            // Same field mapping as the overload above, for the other protocol type.
            this.LocationID = new CLocationID(obj.LocationID);
            this.Enable = obj.Enable;
            this.FQDN = obj.FQDN;
            this.ID = obj.ID;
            this.Port = obj.Port;
        }

        ~CVoipOutboundProxy()
        {
        }

        #endregion

        #region PROPERTIES

        public UInt16 Port
		{
			get
			{
                return _VoipOutboundProxy.Port;
			}
			set
			{
                // A UInt16 can only hold 0 to 65535, so these two clamps leave every value
                // unchanged and IsValidPort decides alone.
                UInt16 checkedValue = value;
                if (checkedValue > 65535) checkedValue = 65535;
                if (checkedValue < 0) checkedValue = 0;
                if (IsValidPort(checkedValue))
                {
                    _VoipOutboundProxy.Port = checkedValue;
                    OnPropertyChanged("Port");
                }
			}
		}
        
        public String FQDN
        {
			get
			{
                return _VoipOutboundProxy.FQDN;
			}
			set
			{
                String checkedValue = value;
                // A null or over-long value is silently ignored and the previous FQDN is kept; no
                // exception is thrown.
                if (IsValidFQDN(checkedValue))
				{
                    _VoipOutboundProxy.FQDN = checkedValue;
                    OnPropertyChanged("FQDN");
				}
			}
        }
        
        public UInt32 ID
		{
			get
			{
                return _VoipOutboundProxy.ID;
			}
			set
			{
                UInt32 checkedValue = value;
                // Values above ID_Max are clamped rather than dropped. For example, 4294967295 is
                // stored as 4294967000, which then passes IsValidID.
                if (checkedValue > 4294967000) checkedValue = 4294967000;
                if (checkedValue < 0) checkedValue = 0;
                if (IsValidID(checkedValue))
				{
                    _VoipOutboundProxy.ID = checkedValue;
                    OnPropertyChanged("ID");
				}
			}
        }
        
        public byte Enable
        {
			get
			{
                return _VoipOutboundProxy.Enable;
			}
			set
			{
                // Only 0, 1 and 2 pass. Any other byte is ignored without notification.
                if (IsValidEnable(value))
                {
                    // Writing Enable_Max (2) flips the stored flag instead of storing 2. From 0
                    // the flag becomes 1, and from 1 it becomes 0.
                    if (value == CVoipOutboundProxy.Enable_Max)
                    {
                        _VoipOutboundProxy.Enable = (byte)(_VoipOutboundProxy.Enable == Enable_Min ? _VoipOutboundProxy.Enable + 1 : _VoipOutboundProxy.Enable - 1);
                    }
                    else
                    {
                        // 0 or 1 is stored as given. The event below fires even if the value did
                        // not change.
                        _VoipOutboundProxy.Enable = value;
                    }
                    OnPropertyChanged("Enable");
                }
            }
        }
        
        public CLocationID LocationID
        {
            get
            {
                return _LocationID;
            }
            set
            {
                // No PropertyChanged is raised here, and the caller's instance is kept by
                // reference.
                _LocationID = value;
            }
        }
        #endregion
        
        #region PROPERTY_STATIC_FUNCTIONS

        /// <summary>
        /// The static members below give each field's limits and metadata. The IsValid* checks read
        /// the Max, Min and Increment values, and the PropertyID values are the keys that GetValue
        /// and SetValue switch on.
        /// </summary>
        public static UInt16 Port_Max
        {
            get
            {
				return 65535;
            }
        }
        
        public static UInt16 Port_Min
        {
            get
            {
				return 0;
            }
        }
        
        public static UInt16 Port_Default
        {
            get
            {
				return 0;
            }
		}
        
        public static UInt16 Port_Increment
        {
            get
            {
				return 1;
            }
		}
        
        public static byte Port_Precision
        {
            get
            {
                return 1;
            }
		}
        
        public static bool Port_ReadOnly
        {
            get
            {
                return false;
            }
		}
        
        public static UInt32 Port_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        
        public static String Port_Description
        {
            get 
            {
                return "Port will set the ethernet port for ethernet communication.";
            }
        }
        
        public static UInt32 Port_PropertyID
        {
            get
            {
                return 3;
            }
        }
        
        /// <summary>
        /// For FQDN, Max and Min are limits on string length, not on a numeric value.
        /// </summary>
        public static UInt32 FQDN_Max
        {
            get
            {
                return 80;
            }
        }
        
        public static UInt32 FQDN_Min
        {
            get
            {
                return 0;
            }
        }
        
        public static UInt32 FQDN_Default
        {
            get
            {
                return 0;
            }
		}
        
        public static UInt32 FQDN_Increment
        {
            get
            {
                return 1;
            }
		}
        
        public static byte FQDN_Precision
        {
            get
            {
                return 1;
            }
		}
        
        public static bool FQDN_ReadOnly
        {
            get
            {
                return false;
            }
		}
        
        public static UInt32 FQDN_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        
        public static String FQDN_Description
        {
            get 
            {
                return "FQDN will set the fully qualified domain name.";
            }
        }
        
        public static UInt32 FQDN_PropertyID
        {
            get
            {
                return 25;
            }
        }
        
        public static UInt32 ID_Max
        {
            get
            {
                // Upper limit used both by the ID setter's clamp and by IsValidID.
                return 4294967000;
            }
        }
        
        public static UInt32 ID_Min
        {
            get
            {
                return 0;
            }
        }
        
        public static UInt32 ID_Default
        {
            get
            {
                return 0;
            }
		}
        
        public static UInt32 ID_Increment
        {
            get
            {
                return 1;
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
        
        public static UInt32 ID_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        
        public static String ID_Description
        {
            get 
            {
                return "ID is a value that will uniquely identify an object.";
            }
        }
        
        public static UInt32 ID_PropertyID
        {
            get
            {
                return 154;
            }
        }
        
        /// <summary>
        /// 2 is not a stored state. The Enable setter treats it as a request to toggle between 0
        /// and 1.
        /// </summary>
        public static byte Enable_Max
        {
            get
            {
                return 2;
            }
        }
        
        public static byte Enable_Min
        {
            get
            {
                return 0;
            }
        }
        
        public static byte Enable_Default
        {
            get
            {
                return 0;
            }
        }
        
        public static byte Enable_Increment
        {
            get
            {
                return 1;
            }
		}
        
        public static byte Enable_Precision
        {
            get
            {
                return 1;
            }
		}
        
        public static bool Enable_ReadOnly
        {
            get
            {
                return false;
            }
        }
        
        public static UInt32 Enable_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        
        public static String Enable_Description
        {
            get
            {
                return "OutboundProxyEnable will enable the outbound proxy to use with VoIP.";
            }
        }
        
        public static UInt32 Enable_PropertyID
        {
            get
            {
                return 65688;
            }
        }
        #endregion
        
        #region FUNCTIONS

        /// <summary>
        /// Assigns through the setters, so listeners receive one change event per field. Enable = 0
        /// stores 0 directly instead of toggling.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            Port = 0;
            FQDN = "";
            ID = 0;
            Enable = 0;
            LocationID.SetDefaultValues();
        }

        public void SetValues(CVoipOutboundProxy voipoutboundproxy)
        {
            Port = voipoutboundproxy.Port;
            FQDN = voipoutboundproxy.FQDN;
            ID = voipoutboundproxy.ID;
            // Copying an Enable value of 0 or 1 stores it as is. Only a source value of 2 would
            // toggle here, and the setter never stores 2.
            Enable = voipoutboundproxy.Enable;
            LocationID = new CLocationID(voipoutboundproxy.LocationID);
        }

        public override bool Equals(System.Object other)
        {
            // Returns false for null or for any other type. Otherwise it compares the four stored
            // fields directly and LocationID through its own Equals.
            return other is CVoipOutboundProxy &&
                   _VoipOutboundProxy.Port == ((CVoipOutboundProxy)other)._VoipOutboundProxy.Port &&
                    _VoipOutboundProxy.FQDN == ((CVoipOutboundProxy)other)._VoipOutboundProxy.FQDN &&
                    _VoipOutboundProxy.ID == ((CVoipOutboundProxy)other)._VoipOutboundProxy.ID &&
                    _VoipOutboundProxy.Enable == ((CVoipOutboundProxy)other)._VoipOutboundProxy.Enable &&
                    _LocationID.Equals(((CVoipOutboundProxy)other)._LocationID);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual bool IsValid()
        {
            return IsValidPort(_VoipOutboundProxy.Port) || IsValidFQDN(_VoipOutboundProxy.FQDN) || IsValidID(_VoipOutboundProxy.ID) || IsValidEnable(_VoipOutboundProxy.Enable);
        }
        
        /// <summary>
        /// Builds the wire form in this order: 2-byte port, FQDN sub-payload, 4-byte ID, 1-byte
        /// enable flag, LocationID sub-payload. BitConverter writes in the host byte order. Any
        /// exception turns into a false result and may leave the payload partly filled.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.VoipOutboundProxy, 3);
            
            try
            {
                // The FQDN goes in as its own nested payload, so the reader finds its length from
                // that payload's header instead of from a fixed width.
                C1Packet.SPayload payloadFQDN = C1Packet.CreateStringPayload(_VoipOutboundProxy.FQDN, 0);
                C1Packet.SPayload payloadLocationID;
                _LocationID.GetPayloadData(out payloadLocationID);
                
                UInt32 index = 0;
                // The same header length figures size the buffer and advance the index. With a
                // 10-byte FQDN figure and a 20-byte LocationID figure, the total is 2 + 10 + 4 + 1
                // + 20 = 37.
                UInt32 payloadLength = 2 + payloadFQDN.Header.PayloadLength + 4 + 1 + payloadLocationID.Header.PayloadLength;
                payload.Payload = new byte[payloadLength];
                
                BitConverter.GetBytes(_VoipOutboundProxy.Port).CopyTo(payload.Payload, index);
                index += 2;
                
                C1Packet.PayloadToByteArray(payloadFQDN).CopyTo(payload.Payload, index);
                index += payloadFQDN.Header.PayloadLength;

                BitConverter.GetBytes(_VoipOutboundProxy.ID).CopyTo(payload.Payload, index);
                index += 4;
                
                payload.Payload[index++] = _VoipOutboundProxy.Enable;
                
                C1Packet.PayloadToByteArray(payloadLocationID).CopyTo(payload.Payload, index);
                index += payloadLocationID.Header.PayloadLength;

                // Runs last so the outer header reflects the fully filled buffer.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                success = false;
            }
            
            return success;
        }
        
        /// <summary>
        /// Reads the fields in the same order GetPayloadData writes them. A payload of any other
        /// type returns false and changes nothing.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
        {
            bool success = true;
            
			if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.VoipOutboundProxy)
			{
				try
				{
                    // With notifications off, the per-field events are held back and replaced by
                    // one "VoipOutboundProxy" event at the end.
                    if (!sendNotifications) _SendNotification = false;
					UInt32 index = 0;
                    Port = BitConverter.ToUInt16(payload.Payload, (int)index);
                    index += 2;
                    
                    C1Packet.SPayload payloadFQDN;
                    // Reading the nested payload moves index past it, so the ID read below starts
                    // right after the FQDN.
                    payloadFQDN = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    FQDN = Encoding.UTF8.GetString(payloadFQDN.Payload);
                    // When isCopy is set, this object's own ID is kept. The index still advances
                    // by 4 so the following fields stay aligned.
                    if (!isCopy) ID = BitConverter.ToUInt32(payload.Payload, (int)index);
                    index += 4;
                    // This goes through the Enable setter, so a received 2 toggles the current
                    // flag instead of being stored.
                    Enable = payload.Payload[index++];


                    C1Packet.SPayload payloadLocationID;
                    // Always parsed to keep the index consistent, but applied only when this is
                    // not a copy. A copy therefore keeps its own location path.
                    payloadLocationID = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    if (!isCopy) LocationID.SetPayloadData(payloadLocationID, isCopy, sendNotifications);
                    if (!sendNotifications)
					{
						_SendNotification = true;
						OnPropertyChanged("VoipOutboundProxy");
                    
                    }
				}
				catch
				{
					// Restores the gate so a failed load does not leave this object permanently
					// silent. The fields read before the failure keep their new values.
					if (!sendNotifications) _SendNotification = true;
					success = false;
				}
			}
			else
			{
				success = false;
			}
			
			return success;
        }

        /// <summary>
        /// Sets LocationID to the parent path plus this object's own node, then recomputes
        /// TotalSize. When addNode is false, nothing changes.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode)
            {
                CIDNode thisNode = new CIDNode();
                // The node takes the ID as it is at this call, so a later change to ID is not
                // reflected in the path until this runs again.
                thisNode.ObjectID = ID;
                thisNode.Type = (ushort)Constants.EObjects.VoipOutboundProxy;

                CIDNode[] localnodes;
                // A new array is built, so the caller's nodes array is not modified. For a 2-node
                // parent, the result has 3 nodes, with this object at index 2.
                localnodes = new CIDNode[nodes.Length + 1];
                for (int n = 0; n < nodes.Length; n++)
                {
                    localnodes[n] = nodes[n];
                }
                localnodes[localnodes.Length - 1] = thisNode;

                LocationID.VersionNumber = 1;
                LocationID.Count = (byte)localnodes.Length;
                LocationID.IDNode = localnodes;

                C1Packet.SPayload payload;
                // TotalSize comes from actually serializing the new path, so it matches the bytes
                // GetPayloadData will emit.
                LocationID.GetPayloadData(out payload);
                LocationID.TotalSize = payload.Header.PayloadLength;
            }
        }

        /// <summary>
        /// Treats the request as addressed here only if this object's path is a prefix of it. Equal
        /// paths return this. A longer request is passed to GetLocalObjectFromChild. A shorter
        /// request or any node mismatch returns null.
        /// </summary>
        public virtual object GetLocalObject(CLocationID locationid)
        {
            object obj = null;
            CLocationID thisLocationID = LocationID;
            // For example, this object's path [A,B] against a request [A] fails here, because no
            // prefix of length 2 exists in a path of length 1.
            if (thisLocationID.Count <= locationid.Count)
            {
                bool equal = true;
                for (UInt16 index = 0; index < thisLocationID.Count; ++index)
                {
                    if (!thisLocationID.IDNode[index].Equals(locationid.IDNode[index]))
                    {
                        equal = false;
                        break;
                    }
                }
                if (equal)
                {
                    // For example, [A,B] against a request [A,B,C] goes to the child hook, which
                    // returns null in this class.
                    if (locationid.Count > thisLocationID.Count)
                    {
                        obj = GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        obj = this;
                    }
                }
            }
            return obj;
        }

        /// <summary>
        /// Uses the same prefix matching as GetLocalObject. On an exact match it copies the values
        /// from obj only if obj is a CVoipOutboundProxy, and returns false for any other type.
        /// </summary>
        public virtual bool SetLocalObject(CLocationID locationid, Object obj)
        {
            bool success = false;
            CLocationID thisLocationID = LocationID;
            if (thisLocationID.Count <= locationid.Count)
            {
                bool equal = true;
                for (UInt16 index = 0; index < thisLocationID.Count; ++index)
                {
                    if (!thisLocationID.IDNode[index].Equals(locationid.IDNode[index]))
                    {
                        equal = false;
                        break;
                    }
                }
                if (equal)
                {
                    if (locationid.Count > thisLocationID.Count)
                    {
                        success = SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        if (obj is CVoipOutboundProxy)
                        {
                            SetValues((CVoipOutboundProxy)obj);
                            success = true;
                        }
                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Returns null when the path does not resolve or the property ID is not one of the four
        /// PropertyID values.
        /// </summary>
        public virtual object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            object value = null;
            object obj = GetLocalObject(locationid);
            if (obj != null)
            {
                if (obj is CVoipOutboundProxy)
                {
                    switch (propertyid)
                    {
                    case 3:
                        {
                            // This reads this object's fields, not obj's. In this class, obj can
                            // only be this, because the child hook returns null.
                            value = Port;
                            break;
                        }
                    case 25:
                        {
                            value = FQDN;
                            break;
                        }
                    case 154:
                        {
                            value = ID;
                            break;
                        }
                    case 65688:
                        {
                            value = Enable;
                            break;
                        }
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// Returns true whenever the path resolves to this object, even for an unknown property ID
        /// or a value the setter rejects. Convert throws if the value cannot be converted or is out
        /// of range, and that exception is not caught here.
        /// </summary>
        public virtual bool SetValue(CLocationID locationid, UInt32 propertyid, Object value)
        {
            bool success = false;
            object obj = GetLocalObject(locationid);
            if (obj != null)
            {
                if (obj is CVoipOutboundProxy)
                {
                    switch (propertyid)
                    {
                    case 3:
                        {
                            Port = Convert.ToUInt16(value);
                            break;
                        }
                    case 25:
                        {
                            FQDN = Convert.ToString(value);
                            break;
                        }
                    case 154:
                        {
                            ID = Convert.ToUInt32(value);
                            break;
                        }
                    case 65688:
                        {
                            Enable = Convert.ToByte(value);
                            break;
                        }
                    }
                    success = true;
                }
            }
            return success;
        }

        /// <summary>
        /// Every UInt16 passes, because the range is 0 to 65535 and the increment is 1. For
        /// example, (80 - 0) % 1 is 0, so 80 is accepted.
        /// </summary>
        protected bool IsValidPort(UInt16 port)
        {
            bool valid = true;
            if (port < CVoipOutboundProxy.Port_Min || port > CVoipOutboundProxy.Port_Max)
            {
                valid = false;
            }
            else if (((((port) - (CVoipOutboundProxy.Port_Min))) % CVoipOutboundProxy.Port_Increment != 0) && port != CVoipOutboundProxy.Port_Max)
            {
                valid = false;
            }
            return valid;
        }

        protected bool IsValidFQDN(String fqdn)
        {
            bool valid = true;
            // Only the length is checked. An empty string passes, while null and strings longer
            // than 80 characters fail.
            if (fqdn == null || fqdn.Length < CVoipOutboundProxy.FQDN_Min || fqdn.Length > CVoipOutboundProxy.FQDN_Max)
            {
                valid = false;
            }
            return valid;
        }

        protected bool IsValidID(UInt32 id)
        {
            bool valid = true;
            // Values from 4294967001 to 4294967295 fail here. The ID setter clamps them to ID_Max
            // before this check.
            if (id < CVoipOutboundProxy.ID_Min || id > CVoipOutboundProxy.ID_Max)
            {
                valid = false;
            }
            else if (((((id) - (CVoipOutboundProxy.ID_Min))) % CVoipOutboundProxy.ID_Increment != 0) && id != CVoipOutboundProxy.ID_Max)
            {
                valid = false;
            }
            return valid;
        }

        protected bool IsValidEnable(byte enable)
        {
            bool valid = true;
            // Only 0, 1 and 2 pass. With an increment of 1, the step check below never rejects
            // anything.
            if (enable < CVoipOutboundProxy.Enable_Min || enable > CVoipOutboundProxy.Enable_Max)
            {
                valid = false;
            }
            else if (((((enable) - (CVoipOutboundProxy.Enable_Min))) % CVoipOutboundProxy.Enable_Increment != 0) && enable != CVoipOutboundProxy.Enable_Max)
            {
                valid = false;
            }
            return valid;
        }

        #endregion

        #region CUSTOM_FUNCTIONS
        
        public bool LocationIDEquals(CLocationID other)
		{
			bool success = true;
            success = _LocationID.Equals(other);
			return success;
		}
		
		/// <summary>
		/// Hook for objects nested below this one. Here it returns null, so any deeper path
		/// resolves to nothing unless a subclass overrides it.
		/// </summary>
		protected virtual object GetLocalObjectFromChild(CLocationID locationid)
        {
            return null;
        }
        
        /// <summary>
        /// Write-side counterpart of GetLocalObjectFromChild, so deeper paths report failure unless
        /// a subclass overrides it.
        /// </summary>
        protected virtual bool SetLocalObjectToChild(CLocationID locationid, Object obj)
        {
            bool success = false;

            return success;
        }
        #endregion

        #region INotifyPropertyChanged Members

        public virtual event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Nothing is raised while _SendNotification is false or no handler is attached.
        /// </summary>
        protected virtual void OnPropertyChanged(String name)
        {
            if (PropertyChanged != null && _SendNotification)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }

        #endregion
    }
}
