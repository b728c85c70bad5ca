using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Linq;
using System.Text;
namespace IxteLix
{
    /// <summary>
    /// AdaptiveVolume will set the system's adaptive volume properties.
    /// </summary>
    public class CAdaptiveVolume : IAdaptiveVolume, INotifyPropertyChanged
    {
        #region Private Vars
        CAdaptiveVolume.SAdaptiveVolume _AdaptiveVolume = new CAdaptiveVolume.SAdaptiveVolume();
        CLocationID _LocationID = new CLocationID();
        /// <summary>
        /// Cleared by SetPayloadData while it reads a payload with notifications off, and set back
        /// at the end of that read.
        /// </summary>
        Boolean _SendNotification = true;
        #endregion
        
        #region Class Definition
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
		struct SAdaptiveVolume        {
	        public byte AdaptiveVolumeRatio;
	        public UInt32 ID;
	        public byte Enable;
	        public Decimal Gain;
	        public Decimal Threshold;
		}
        
		#endregion
        
		#region Constructor and Destructor Def
		public CAdaptiveVolume()
		{
            SetDefaultValues();
		}
		/// <summary>
		/// Defaults are applied first by this(), then overwritten from the source object.
		/// </summary>
		public CAdaptiveVolume(CAdaptiveVolume adaptivevolume): this()
		{
			this.SetValues(adaptivevolume);
		}
		~CAdaptiveVolume()
		{
		}
		#endregion

        public byte AdaptiveVolumeRatio
        {
            get { return _AdaptiveVolume.AdaptiveVolumeRatio; }
            set {
            	byte val = value;
            	// Values above 3 are stored as 3.
            	if (val > 3)
            		val = 3;
            	if (val < 0)
            		val = 0;
				if (IsValidAdaptiveVolumeRatio(val))
				{
					_AdaptiveVolume.AdaptiveVolumeRatio = val;
					OnPropertyChanged("AdaptiveVolumeRatio");
				}
            }
        }
        public UInt32 ID
        {
            get { return _AdaptiveVolume.ID; }
            set {
            	UInt32 val = value;
            	// IDs above 4294967000 are stored as 4294967000.
            	if (val > 4294967000)
            		val = 4294967000;
            	if (val < 0)
            		val = 0;
				if (IsValidID(val))
				{
					_AdaptiveVolume.ID = val;
					OnPropertyChanged("ID");
				}
            }
        }
        public byte Enable
        {
            get { return _AdaptiveVolume.Enable; }
            set {
				if (IsValidEnable(value))
				{
					// A value of 2 is a toggle command, not a stored state: 0 becomes 1 and any
					// other value is decremented. Values 0 and 1 are stored as given, so the
					// setter itself never stores 2.
					if (value == 2)
					{
						if (_AdaptiveVolume.Enable == 0)
							_AdaptiveVolume.Enable++;
						else
							_AdaptiveVolume.Enable--;
					}
					else
						_AdaptiveVolume.Enable = value;
					OnPropertyChanged("Enable");
				}
            }
        }
        public Decimal Gain
        {
            get { return _AdaptiveVolume.Gain; }
            set {
            	// Values are clamped to [-100, 20] first. A value that is off the 0.5 step is then
            	// dropped, so the old value is kept and no notice is raised.
            	Decimal val = value;
            	if (val > 20.00m)
            		val = 20.00m;
            	if (val < -100.00m)
            		val = -100.00m;
				if (IsValidGain(val))
				{
					_AdaptiveVolume.Gain = val;
					OnPropertyChanged("Gain");
				}
            }
        }
        public Decimal Threshold
        {
            get { return _AdaptiveVolume.Threshold; }
            set {
            	// Clamped to [-100, 20] like Gain. Values that are not on a 0.5 step are ignored
            	// rather than rounded.
            	Decimal val = value;
            	if (val > 20.00m)
            		val = 20.00m;
            	if (val < -100.00m)
            		val = -100.00m;
				if (IsValidThreshold(val))
				{
					_AdaptiveVolume.Threshold = val;
					OnPropertyChanged("Threshold");
				}
            }
        }

        public CLocationID LocationID
        {
            get { return _LocationID; }
            set { _LocationID = value; }
        }
		public static byte AdaptiveVolumeRatio_Max
		{
			get { return 3; }
		}
		public static byte AdaptiveVolumeRatio_Min
		{
			get { return 0; }
		}
		public static byte AdaptiveVolumeRatio_Default
		{
			get { return 0; }
		}
		public static byte AdaptiveVolumeRatio_Increment
		{
			get { return 1; }
		}
		public static byte AdaptiveVolumeRatio_Precision
		{
			get { return 1; }
		}
		public static Boolean AdaptiveVolumeRatio_ReadOnly
		{
			get { return false; }
		}
		public static UInt32 AdaptiveVolumeRatio_ArrayCount
		{
			get { return 0; }
		}
		public static string AdaptiveVolumeRatio_Description
		{
			get { return "AdaptiveVolumeRatio will set the ratio at which the adaptive volume is applied."; }
		}
		public static UInt32 AdaptiveVolumeRatio_PropertyID
		{
			get { return 84; }
		}
		public static UInt32 ID_Max
		{
			get { return 4294967000; }
		}
		public static UInt32 ID_Min
		{
			get { return 0; }
		}
		public static UInt32 ID_Default
		{
			get { return 0; }
		}
		public static UInt32 ID_Increment
		{
			get { return 1; }
		}
		public static byte ID_Precision
		{
			get { return 1; }
		}
		public static Boolean ID_ReadOnly
		{
			get { return false; }
		}
		public static UInt32 ID_ArrayCount
		{
			get { return 0; }
		}
		public static string ID_Description
		{
			get { return "ID is a value that will uniquely identify an object."; }
		}
		public static UInt32 ID_PropertyID
		{
			get { return 154; }
		}
		public static byte Enable_Max
		{
			get { return 2; }
		}
		public static byte Enable_Min
		{
			get { return 0; }
		}
		public static byte Enable_Default
		{
			get { return 0; }
		}
		public static byte Enable_Increment
		{
			get { return 1; }
		}
		public static byte Enable_Precision
		{
			get { return 1; }
		}
		public static Boolean Enable_ReadOnly
		{
			get { return false; }
		}
		public static UInt32 Enable_ArrayCount
		{
			get { return 0; }
		}
		public static string Enable_Description
		{
			get { return "AdaptiveVolumeEnable will enable the adaptive volume control"; }
		}
		public static UInt32 Enable_PropertyID
		{
			get { return 65612; }
		}
		public static Decimal Gain_Max
		{
			get { return 20.00m; }
		}
		public static Decimal Gain_Min
		{
			get { return -100.00m; }
		}
		public static Decimal Gain_Default
		{
			get { return .00m; }
		}
		public static Decimal Gain_Increment
		{
			get { return .50m; }
		}
		public static byte Gain_Precision
		{
			get { return 1; }
		}
		public static Boolean Gain_ReadOnly
		{
			get { return false; }
		}
		public static UInt32 Gain_ArrayCount
		{
			get { return 0; }
		}
		public static string Gain_Description
		{
			get { return "Gain will control the volume level of the audio within the object."; }
		}
		public static UInt32 Gain_PropertyID
		{
			get { return 65613; }
		}
		public static Decimal Threshold_Max
		{
			get { return 20.00m; }
		}
		public static Decimal Threshold_Min
		{
			get { return -100.00m; }
		}
		public static Decimal Threshold_Default
		{
			get { return .00m; }
		}
		public static Decimal Threshold_Increment
		{
			get { return .50m; }
		}
		public static byte Threshold_Precision
		{
			get { return 1; }
		}
		public static Boolean Threshold_ReadOnly
		{
			get { return false; }
		}
		public static UInt32 Threshold_ArrayCount
		{
			get { return 0; }
		}
		public static string Threshold_Description
		{
			get { return "Threshold will set the level at which the object will start processing the audio."; }
		}
		public static UInt32 Threshold_PropertyID
		{
			get { return 65614; }
		}

        #region Public Methods
        public virtual void SetDefaultValues()
        {
			// Each assignment goes through its setter, so the defaults must stay inside the
			// setters' ranges and steps.
			AdaptiveVolumeRatio = 0;
			ID = 0;
			Enable = 0;
			Gain = .00m;
			Threshold = .00m;
			LocationID.SetDefaultValues();
        }
        
        /// <summary>
        /// Every value goes through its setter, so the source values are clamped and validated
        /// again and each one raises its own notice.
        /// </summary>
        public void SetValues(CAdaptiveVolume adaptivevolume)
        {
			AdaptiveVolumeRatio = adaptivevolume.AdaptiveVolumeRatio;
			ID = adaptivevolume.ID;
			Enable = adaptivevolume.Enable;
			Gain = adaptivevolume.Gain;
			Threshold = adaptivevolume.Threshold;
			// The location is copied into a new instance, so the two objects never share one
			// CLocationID.
			this.LocationID = new CLocationID(adaptivevolume.LocationID);
        }
        
        public override bool Equals(object other)
        {
			// Compares the stored fields and the location. Setter clamping means equal inputs may
			// compare unequal only if one was dropped by validation.
			return ((other is CAdaptiveVolume)
			      && (_AdaptiveVolume.AdaptiveVolumeRatio == ((CAdaptiveVolume)other)._AdaptiveVolume.AdaptiveVolumeRatio)
			      && (_AdaptiveVolume.ID == ((CAdaptiveVolume)other)._AdaptiveVolume.ID)
			      && (_AdaptiveVolume.Enable == ((CAdaptiveVolume)other)._AdaptiveVolume.Enable)
			      && (_AdaptiveVolume.Gain == ((CAdaptiveVolume)other)._AdaptiveVolume.Gain)
			      && (_AdaptiveVolume.Threshold == ((CAdaptiveVolume)other)._AdaptiveVolume.Threshold)
			      && (_LocationID.Equals(((CAdaptiveVolume)other)._LocationID)));
        }

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

        public virtual Boolean IsValid()
        {
			return ((IsValidAdaptiveVolumeRatio(_AdaptiveVolume.AdaptiveVolumeRatio)
			      || (IsValidID(_AdaptiveVolume.ID)
			      || (IsValidEnable(_AdaptiveVolume.Enable)
			      || (IsValidGain(_AdaptiveVolume.Gain)
			      || (IsValidThreshold(_AdaptiveVolume.Threshold)))))));
        }

        public virtual Boolean GetPayloadData(out C1Packet.SPayload payload)
        {
            Boolean success = true;

            // The type 31 set here is the value SetPayloadData checks for.
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.AdaptiveVolume, 3);

            try
            {
            	C1Packet.SPayload locationid;
            	_LocationID.GetPayloadData(out locationid);
                
                UInt32 position = 0;
                
                // 38 fixed bytes are 1 (ratio) + 4 (ID) + 1 (enable) + 16 (gain) + 16 (threshold),
                // followed by the serialised location. The write order below must match the read
                // order in SetPayloadData.
                payload.Payload = new byte[38 + locationid.Header.PayloadLength];

                payload.Payload[position++] = _AdaptiveVolume.AdaptiveVolumeRatio;
                BitConverter.GetBytes(_AdaptiveVolume.ID).CopyTo(payload.Payload, (int)position);
                position += 4;
                payload.Payload[position++] = _AdaptiveVolume.Enable;
                BitConverter.GetBytes((Single)_AdaptiveVolume.Gain).CopyTo(payload.Payload, (int)position);
                // Each Decimal slot on the wire is 16 bytes wide, but only its first 4 bytes hold
                // a Single. The other 12 bytes stay zero from the array allocation, and
                // SetPayloadData skips the same 16 bytes.
                position += 16;
                BitConverter.GetBytes((Single)_AdaptiveVolume.Threshold).CopyTo(payload.Payload, (int)position);
                position += 16;
                C1Packet.PayloadToByteArray(locationid).CopyTo(payload.Payload, (int)position);
                position += locationid.Header.PayloadLength;
                
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any failure while building, including in the location's serialisation, is
                // reported as false rather than thrown.
                success = false;
            }
            return success;
        }
        
        public virtual Boolean SetPayloadData(C1Packet.SPayload payload, Boolean isCopy = false, Boolean sendNotifications = true)
        {
            Boolean success = true;

            // Only payload type 31, the type GetPayloadData writes, is read. Any other type
            // returns false without changing anything.
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.AdaptiveVolume)
            {
                try
                {
		            // With notifications off, each setter below stays silent and one
		            // "AdaptiveVolume" notice is raised at the end instead.
		            if(!sendNotifications)
		            	_SendNotification = false;

                    UInt32 position = 0;
                    C1Packet.SPayload locationid;

                    AdaptiveVolumeRatio = payload.Payload[position++];
                    // A copy keeps this object's own ID and location. The position still advances
                    // past them, so the fields that follow line up.
                    if(!isCopy)
                    {
                        ID = BitConverter.ToUInt32(payload.Payload, (int)position);
                    }
                    position += 4;
                    Enable = payload.Payload[position++];
                    Gain = (decimal)BitConverter.ToSingle(payload.Payload, (int)position);
                    // Advances the full 16-byte slot that GetPayloadData reserves, not the 4 bytes
                    // that ToSingle reads.
                    position += 16;
                    Threshold = (decimal)BitConverter.ToSingle(payload.Payload, (int)position);
                    position += 16;
                    locationid = C1Packet.ByteArrayToPayload(payload.Payload, ref position);
                    if(!isCopy)
                    {
                        LocationID.SetPayloadData(locationid, isCopy, sendNotifications);
                    }
                    if(!sendNotifications)
                    {
                    	_SendNotification = true;
                    	OnPropertyChanged("AdaptiveVolume");
                    }
                }
                catch
                {
                    // Fields read before the failure keep their new values.
                    success = false;
                    if(!sendNotifications)
                    	_SendNotification = true;
                }
            }
            else
                success = false;
            return success;
        }
        
        public virtual void SetLocationNodes(CIDNode[] nodes, Boolean addNode = true)
        {
	        // With addNode false the location is left unchanged.
	        if(addNode)
	        {
	            CIDNode thisnode = new CIDNode();
	            thisnode.ObjectID = ID;
	            // Appends this object as the last node in the chain, keyed by its current ID. The
	            // ID should be set before this is called.
	            thisnode.Type = (ushort)Constants.EObjects.AdaptiveVolume;
	            
	            CIDNode[] tempnodes = new CIDNode[nodes.Length + 1];
	            for(int ctr = 0; ctr < nodes.Length; ctr++)
	            {
	                tempnodes[ctr] = nodes[ctr];
	            }
	            tempnodes[tempnodes.Length - 1] = thisnode;
	            
	            LocationID.VersionNumber = 1;
	            // Count is stored as a Byte, so the chain must stay at or below 255 nodes.
	            LocationID.Count = (Byte)tempnodes.Length;
	            LocationID.IDNode = tempnodes;
	            
				C1Packet.SPayload locationid;
	            // TotalSize comes from actually serialising the new chain, so it must be
	            // recomputed after IDNode changes.
	            LocationID.GetPayloadData(out locationid);
	            this.LocationID.TotalSize = locationid.Header.PayloadLength;
	        }
        }
        
        public virtual Object GetLocalObject(CLocationID locationid)
        {
            object ret = null;
            CLocationID thislocation = LocationID;

            // A location matches when this object's node chain is a prefix of the requested one.
            // An equal length returns this object, and a longer chain is passed to a child.
            if(thislocation.Count <= locationid.Count)
            {
                bool equalsIDChain = true;
                for (ushort index = 0; index < thislocation.Count; index++)
                {
                    if (!thislocation.IDNode[index].Equals(locationid.IDNode[index]))
                    {
                        equalsIDChain = false;
                        break;
                    }
                }
                if (equalsIDChain)
                {
                    if (locationid.Count > thislocation.Count)
                    {
                        // This class has no children, so GetLocalObjectFromChild returns null.
                        ret = GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        ret = this;
                    }
                }
            }
            return ret;
        }
        
        public virtual Boolean SetLocalObject(CLocationID locationid, object obj)
        {
            bool ret = false;
            CLocationID thislocation = LocationID;

            // Same prefix match as GetLocalObject. Only a CAdaptiveVolume is accepted at this
            // object's own level.
            if(thislocation.Count <= locationid.Count)
            {
                bool equalsIDChain = true;
                for (int index = 0; index < thislocation.Count; index++)
                {
                    if (!thislocation.IDNode[index].Equals(locationid.IDNode[index]))
                    {
                        equalsIDChain = false;
                        break;
                    }
                }
                if (equalsIDChain)
                {
                    if (locationid.Count > thislocation.Count)
                    {
                        ret = SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        if (obj is CAdaptiveVolume)
                        {
                            SetValues((CAdaptiveVolume)obj);
                            ret = true;
                        }
                    }
                }
            }
            return ret;
        }
        
        public virtual Object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            Object ret = null;
            Object locobj = GetLocalObject(locationid);

            if (locobj != null)
            {
                if (locobj is CAdaptiveVolume)
                {
                    switch (propertyid)
                    {
                        // Case numbers must match the *_PropertyID values above. An unknown number
                        // returns null.
                        case 84:
                            ret = AdaptiveVolumeRatio;
                            break;
                        case 154:
                            ret = ID;
                            break;
                        case 65612:
                            ret = Enable;
                            break;
                        case 65613:
                            ret = Gain;
                            break;
                        case 65614:
                            ret = Threshold;
                            break;
                    }
                }
                else
                {
                }
            }
            return ret;
        }
        
        public virtual Boolean SetValue(CLocationID locationid, UInt32 propertyid, Object value)
        {
            Boolean ret = false;
            Object locobj = GetLocalObject(locationid);

            if (locobj != null)
            {
                if (locobj is CAdaptiveVolume)
                {
                    switch (propertyid)
                    {
                        case 84:
                            // Case numbers must match the *_PropertyID values above.
                            AdaptiveVolumeRatio = Convert.ToByte(value);
                            break;
                        case 154:
                            ID = Convert.ToUInt32(value);
                            break;
                        case 65612:
                            Enable = Convert.ToByte(value);
                            break;
                        case 65613:
                            Gain = Convert.ToDecimal(value);
                            break;
                        case 65614:
                            Threshold = Convert.ToDecimal(value);
                            break;
                    }
                    // Returns true whenever the location resolves here, even for an unknown
                    // property number or a value the setter drops. Convert throws on values that
                    // cannot convert, such as 300 for a byte.
                    ret = true;
                }
                else
                {
            	}
            }
            return ret;
        }
        #endregion

        #region Private Methods
        protected Boolean IsValidAdaptiveVolumeRatio(byte adaptivevolumeratio)
        {
        	Boolean ret = true;

            if ((adaptivevolumeratio < 0) || (adaptivevolumeratio > 3))
            {
            	ret = false;
            }
            else if(((adaptivevolumeratio - 0) % 1 != 0)
            	 && (!(adaptivevolumeratio == 3)))
            {
            	ret = false;
            }
            return ret;
        }
        protected Boolean IsValidID(UInt32 id)
        {
        	Boolean ret = true;

            if ((id < 0) || (id > 4294967000))
            {
            	ret = false;
            }
            else if(((id - 0) % 1 != 0)
            	 && (!(id == 4294967000)))
            {
            	ret = false;
            }
            return ret;
        }
        protected Boolean IsValidEnable(byte enable)
        {
        	Boolean ret = true;

            if ((enable < 0) || (enable > 2))
            {
            	ret = false;
            }
            else if(((enable - 0) % 1 != 0)
            	 && (!(enable == 2)))
            {
            	ret = false;
            }
            return ret;
        }
        protected Boolean IsValidGain(Decimal gain)
        {
        	Boolean ret = true;

            // Scaling by 1000 turns the 0.5 step into an integer test. For example, -3.5 gives
            // -3500, and -3500 % 500 is 0, so it is valid. 1.25 gives 1250 with a remainder of
            // 250, so it is rejected.
            if ((Convert.ToInt64(gain * 1000) < Convert.ToInt64(-100.00m * 1000)) || (Convert.ToInt64(gain * 1000) > Convert.ToInt64(20.00m * 1000)))
            {
            	ret = false;
            }
            else if(((Convert.ToInt64(gain * 1000) % Convert.ToInt64(.50m * 1000) != 0)
            	 && (!(gain == 20.00m))))
            {
            	ret = false;
            }
            return ret;
        }
        protected Boolean IsValidThreshold(Decimal threshold)
        {
        	Boolean ret = true;

            if ((Convert.ToInt64(threshold * 1000) < Convert.ToInt64(-100.00m * 1000)) || (Convert.ToInt64(threshold * 1000) > Convert.ToInt64(20.00m * 1000)))
            {
            	ret = false;
            }
            else if(((Convert.ToInt64(threshold * 1000) % Convert.ToInt64(.50m * 1000) != 0)
            	 && (!(threshold == 20.00m))))
            {
            	ret = false;
            }
            return ret;
        }
        #endregion
        
        public Boolean LocationIDEquals(CLocationID other)
        {
        	Boolean ret = true;
			
			ret = _LocationID.Equals(other);
			return ret;
        }

        protected virtual Object GetLocalObjectFromChild(CLocationID locationid)
        {
            return null;
        }
        
        protected virtual Boolean SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            return false;
        }
        
        public virtual event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(String name)
        {
        	// Notices go out only while _SendNotification is true. SetPayloadData turns it off
        	// while it reads a payload without notifications.
        	if (this.PropertyChanged != null && _SendNotification)
            {
        		this.PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        
		#region Object Initialization Functions
		/// <summary>
		/// Values come through the setters, so anything out of range or off step in the source is
		/// clamped or ignored here.
		/// </summary>
		public CAdaptiveVolume(RmrProtocol_V2.CAdaptiveVolume obj)
		: this()
		{
			AdaptiveVolumeRatio = obj.AdaptiveVolumeRatio;
			Enable = obj.Enable;
			Gain = obj.Gain;
			ID = obj.ID;
			LocationID = new CLocationID(obj.LocationID);
			Threshold = obj.Threshold;
		}
		#endregion
		#region Object Initialization Functions
		/// <summary>
		/// Gain and Threshold pass through Convert.ToDecimal before the setters clamp and validate
		/// them.
		/// </summary>
		public CAdaptiveVolume(RmrProtocol.CAdaptiveVolume obj)
		: this()
		{
			AdaptiveVolumeRatio = obj.AdaptiveVolumeRatio;
			Enable = obj.Enable;
			Gain = Convert.ToDecimal(obj.Gain);
			ID = obj.ID;
			LocationID = new CLocationID(obj.LocationID);
			Threshold = Convert.ToDecimal(obj.Threshold);
		}
		#endregion
    }
}
