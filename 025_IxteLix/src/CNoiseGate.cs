/*
 * Holds the settings of one noise gate (mode, timer, filter, ID, on/off flag and threshold)
 * together with the location path that addresses it. It moves those settings between properties, a
 * flat byte payload and calls that address the object by path. Each property setter first clamps
 * the value to its static Min/Max, then checks it against the Increment step, stores it in the
 * packed struct and raises PropertyChanged. GetPayloadData and SetPayloadData write and read the
 * same 24-byte block followed by the serialized location, and SetPayloadData can silence the
 * per-property events. GetValue and SetValue first resolve the path through GetLocalObject, then
 * switch on the numeric property IDs.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace IxteLix
{
	public class CNoiseGate : INoiseGate, INotifyPropertyChanged
	{
		/// <summary>
		/// Backing store for every property except LocationID; Equals and the payload methods read
		/// these fields directly, bypassing the property setters.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
		struct SNoiseGate
		{
			public byte NoiseGateMode;
			public byte NoiseGateTimer;
			public byte NoiseGateFilter;
			public uint ID;
			public byte Enable;
			public decimal Threshold;
		}


		/// <summary>
		/// Each constructor that takes a source object chains to the parameterless one first, so
		/// defaults are set before the source values are copied in through the validating setters.
		/// </summary>
		public CNoiseGate(RmrProtocol_V2.CNoiseGate obj) : this()
		{
			LocationID = new CLocationID(obj.LocationID);
			Enable = obj.Enable;
			ID = obj.ID;
			NoiseGateFilter = obj.NoiseGateFilter;
			NoiseGateMode = obj.NoiseGateMode;
			NoiseGateTimer = obj.NoiseGateTimer;
			Threshold = obj.Threshold;
		}



		public CNoiseGate(RmrProtocol.CNoiseGate obj) : this()
		{
			LocationID = new CLocationID(obj.LocationID);
			Enable = obj.Enable;
			ID = obj.ID;
			NoiseGateFilter = obj.NoiseGateFilter;
			NoiseGateMode = obj.NoiseGateMode;
			NoiseGateTimer = obj.NoiseGateTimer;
			// The threshold from this source goes through Convert.ToDecimal before reaching the
			// setter, which then clamps it and checks it against the 0.5 step.
			Threshold = Convert.ToDecimal(obj.Threshold);
		}
		
		private SNoiseGate _NoiseGate = new SNoiseGate();
		private CLocationID _LocationID = new CLocationID(); 
		/// <summary>
		/// Cleared by SetPayloadData when the caller asks for no notifications, and restored there
		/// on both success and failure; while it is false, OnPropertyChanged raises nothing.
		/// </summary>
		private bool _SendNotification = true; 
		
		public CNoiseGate()
		{
			// Runs every setter, so PropertyChanged fires here too, but no handler can be attached
			// yet during construction.
			SetDefaultValues();		
		}

		public CNoiseGate(CNoiseGate noisegate) : this()
		{
			SetValues(noisegate);
		}

		~CNoiseGate()
		{
		}
		
		public byte NoiseGateMode
		{
			get
			{
				return _NoiseGate.NoiseGateMode;
			}
			set
			{
				// The clamp keeps out-of-range input: a mode of 5 becomes NoiseGateMode_Max, 1.
				// IsValidNoiseGateMode then only has to reject values that are off the step.
				byte val = value;
				if(val > NoiseGateMode_Max)
					val = NoiseGateMode_Max;
				if(val < NoiseGateMode_Min)
					val = NoiseGateMode_Min;
				
				if(IsValidNoiseGateMode(val))
				{
					_NoiseGate.NoiseGateMode = val; 
					OnPropertyChanged("NoiseGateMode");
				}
			}
		}
		public byte NoiseGateTimer
		{
			get
			{
				return _NoiseGate.NoiseGateTimer;
			}
			set
			{
				byte val = value;
				if(val > NoiseGateTimer_Max)
					val = NoiseGateTimer_Max;
				// A timer of 0 is raised to NoiseGateTimer_Min, 1, and anything above 16 is
				// lowered to 16.
				if(val < NoiseGateTimer_Min)
					val = NoiseGateTimer_Min;
				
				if(IsValidNoiseGateTimer(val))
				{
					_NoiseGate.NoiseGateTimer = val; 
					OnPropertyChanged("NoiseGateTimer");
				}
			}
		}
		public byte NoiseGateFilter
		{
			get
			{
				return _NoiseGate.NoiseGateFilter;
			}
			set
			{
				byte val = value;
				if(val > NoiseGateFilter_Max)
					val = NoiseGateFilter_Max;
				if(val < NoiseGateFilter_Min)
					val = NoiseGateFilter_Min;
				
				if(IsValidNoiseGateFilter(val))
				{
					_NoiseGate.NoiseGateFilter = val; 
					OnPropertyChanged("NoiseGateFilter");
				}
			}
		}
		public UInt32 ID
		{
			get
			{
				return _NoiseGate.ID;
			}
			set
			{
				UInt32 val = value;
				// ID_Max is below UInt32.MaxValue, so an incoming 4294967295 is stored as
				// 4294967000.
				if(val > ID_Max)
					val = ID_Max;
				if(val < ID_Min)
					val = ID_Min;
				
				if(IsValidID(val))
				{
					_NoiseGate.ID = val; 
					OnPropertyChanged("ID");
				}
			}
		}
		public byte Enable
		{
			get
			{
				return _NoiseGate.Enable;
			}
			set
			{
				// 2 means toggle and is never stored: a stored 0 becomes 1, and any other stored
				// value is decremented, so a stored 1 becomes 0. Values 0 and 1 are stored as
				// given, and values above 2 are dropped silently.
				if(IsValidEnable(value))
				{
					if (value == 2)
					{
						if (_NoiseGate.Enable == 0)
							_NoiseGate.Enable++;
						else
							_NoiseGate.Enable--;
                    }
					else
					{
						_NoiseGate.Enable = value; 
					}
					OnPropertyChanged("Enable");
				}
			}
		}
		public decimal Threshold
		{
			get
			{
				return _NoiseGate.Threshold;
			}
			set
			{
                // Out-of-range values are clamped, but a value off the 0.5 step is rejected
                // without any change or event. For example, -150 becomes -100 and is stored, while
                // -0.3 is dropped.
                decimal val = value;
                if (val > Threshold_Max)
					val = Threshold_Max;
				if(val < Threshold_Min)
					val = Threshold_Min;
				
				if(IsValidThreshold(val))
				{
					_NoiseGate.Threshold = val; 
					OnPropertyChanged("Threshold");
				}
			}
		}
        /// <summary>
        /// Not clamped or validated, and setting it raises no PropertyChanged.
        /// </summary>
        public CLocationID LocationID
        {
            get { return _LocationID; }
            set { _LocationID = value; }
        }

        /// <summary>
        /// Each property has a set of static descriptors: Max, Min, Default, Increment, Precision,
        /// ReadOnly, ArrayCount, Description and PropertyID. The setters and the IsValid methods
        /// use the limits, and the PropertyID values are the case labels in GetValue and SetValue.
        /// </summary>
        public static byte NoiseGateMode_Max
		{
			get
			{
				return 1;
			}
		}
		public static byte NoiseGateMode_Min
		{
			get
			{
				return 0;
			}
		}
		public static byte NoiseGateMode_Default
		{
			get
			{
				return 0;
			}
		}
		public static byte NoiseGateMode_Increment
		{
			get
			{
				return 1;
			}
		}
		public static byte NoiseGateMode_Precision
		{
			get
			{
				return 1;
			}
		}
		public static bool NoiseGateMode_ReadOnly
		{
			get
			{
				return false;
			}
		}
		public static uint NoiseGateMode_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		public static string NoiseGateMode_Description
		{
			get
			{
				return "NoiseGate mode sets the Noise Gate mode to be either manual or adaptive.  In manual mode the gate threshold will be used to activate.  In adaptive mode the noise floor will be used to activate.. 0 = auto, 1 = manual.";
			}
		}
		public static uint NoiseGateMode_PropertyID
		{
			get
			{
				return 89;
			}
		}

		public static byte NoiseGateTimer_Max
		{
			get
			{
				return 16;
			}
		}
		public static byte NoiseGateTimer_Min
		{
			get
			{
				return 1;
			}
		}
		public static byte NoiseGateTimer_Default
		{
			get
			{
				return 1;
			}
		}
		public static byte NoiseGateTimer_Increment
		{
			get
			{
				return 1;
			}
		}
		public static byte NoiseGateTimer_Precision
		{
			get
			{
				return 1;
			}
		}
		public static bool NoiseGateTimer_ReadOnly
		{
			get
			{
				return false;
			}
		}
		public static uint NoiseGateTimer_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		public static string NoiseGateTimer_Description
		{
			get
			{
				return "NoiseGateTimer sets the Noise Gate activation timer in minutes.  The noise gate will be activated if the timer conditions are met along with Gate thresholds. ";
			}
		}
		public static uint NoiseGateTimer_PropertyID
		{
			get
			{
				return 90;
			}
		}

		public static byte NoiseGateFilter_Max
		{
			get
			{
				return 3;
			}
		}
		public static byte NoiseGateFilter_Min
		{
			get
			{
				return 0;
			}
		}
		public static byte NoiseGateFilter_Default
		{
			get
			{
				return 0;
			}
		}
		public static byte NoiseGateFilter_Increment
		{
			get
			{
				return 1;
			}
		}
		public static byte NoiseGateFilter_Precision
		{
			get
			{
				return 1;
			}
		}
		public static bool NoiseGateFilter_ReadOnly
		{
			get
			{
				return false;
			}
		}
		public static uint NoiseGateFilter_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		public static string NoiseGateFilter_Description
		{
			get
			{
				return "NoiseGateFilter sets either a High Pass or Low Pass filter to be used in the activation of the noise gate.  This will affect the threshold conditions for activation of the gate.   A low pass will remove noise floor contributions to gate threshold above 500 HZ.  A high pass will remove noise floor contribution to gate threshold above below 2K. 0 = no filter, 1 = high pass, 2 = low pass, 3 = high and low pass.";
			}
		}
		public static uint NoiseGateFilter_PropertyID
		{
			get
			{
				return 91;
			}
		}

		public static uint ID_Max
		{
			get
			{
				return 4294967000;
			}
		}
		public static uint ID_Min
		{
			get
			{
				return 0;
			}
		}
		public static uint ID_Default
		{
			get
			{
				return 0;
			}
		}
		public static uint ID_Increment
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
				return "ID is a value that will uniquely identify an object.";
			}
		}
		public static uint ID_PropertyID
		{
			get
			{
				return 154;
			}
		}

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
		public static uint Enable_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		public static string Enable_Description
		{
			get
			{
				return "Enable will turn on or off the noise gate. 0 = off, 1 = on, 2 = toggle (used in commands only).";
			}
		}
		public static uint Enable_PropertyID
		{
			get
			{
				return 65618;
			}
		}

		public static decimal Threshold_Max
		{
			get
			{
				return (decimal)0.00;
			}
		}
		public static decimal Threshold_Min
		{
			get
			{
				return (decimal)-100.00;
			}
		}
		public static decimal Threshold_Default
		{
			get
			{
				return (decimal)0.00;
			}
		}
		public static decimal Threshold_Increment
		{
			get
			{
				return (decimal)0.50;
			}
		}
		public static byte Threshold_Precision
		{
			get
			{
				return 1;
			}
		}
		public static bool Threshold_ReadOnly
		{
			get
			{
				return false;
			}
		}
		public static uint Threshold_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		public static string Threshold_Description
		{
			get
			{
				return "Threshold will set the level at which the object will start processing the audio.";
			}
		}
		public static uint Threshold_PropertyID
		{
			get
			{
				return 65619;
			}
		}
		
		
        /// <summary>
        /// Goes through the property setters, so each default is validated and raises its own
        /// PropertyChanged.
        /// </summary>
        public virtual void SetDefaultValues()
        {
			NoiseGateMode = NoiseGateMode_Default;
			NoiseGateTimer = NoiseGateTimer_Default;
			NoiseGateFilter = NoiseGateFilter_Default;
			ID = ID_Default;
			Enable = Enable_Default;
			Threshold = Threshold_Default;
			LocationID.SetDefaultValues();
        }

        public void SetValues(CNoiseGate noisegate)
		{
			NoiseGateMode = noisegate.NoiseGateMode;
			NoiseGateTimer = noisegate.NoiseGateTimer;
			NoiseGateFilter = noisegate.NoiseGateFilter;
			ID = noisegate.ID;
			Enable = noisegate.Enable;
			Threshold = noisegate.Threshold;
			// Builds a new CLocationID from the source's location instead of sharing the source's
			// reference.
			LocationID = new CLocationID(noisegate.LocationID);
		}

		public override bool Equals(Object other)
		{
			bool result = false;
			if(other is CNoiseGate)
			{
				// Compares the raw struct fields and the location path; the object must be a
				// CNoiseGate, so null or any other type gives false.
				result = ( //bool
				     ( _NoiseGate.NoiseGateMode == ((CNoiseGate)other)._NoiseGate.NoiseGateMode ) &&
				     ( _NoiseGate.NoiseGateTimer == ((CNoiseGate)other)._NoiseGate.NoiseGateTimer ) &&
				     ( _NoiseGate.NoiseGateFilter == ((CNoiseGate)other)._NoiseGate.NoiseGateFilter ) &&
				     ( _NoiseGate.ID == ((CNoiseGate)other)._NoiseGate.ID ) &&
				     ( _NoiseGate.Enable == ((CNoiseGate)other)._NoiseGate.Enable ) &&
				     ( _NoiseGate.Threshold == ((CNoiseGate)other)._NoiseGate.Threshold ) &&
				     ( _LocationID.Equals(((CNoiseGate)other)._LocationID) ) );//objbase
			}
			return result;
		}

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual bool IsValid()
		{
			return !(!IsValidNoiseGateMode(_NoiseGate.NoiseGateMode) &&
				!IsValidNoiseGateTimer(_NoiseGate.NoiseGateTimer) &&
				!IsValidNoiseGateFilter(_NoiseGate.NoiseGateFilter) &&
				!IsValidID(_NoiseGate.ID) &&
				!IsValidEnable(_NoiseGate.Enable)) ||
				IsValidThreshold(_NoiseGate.Threshold);
		}

		/// <summary>
		/// Lays out mode, timer and filter (1 byte each), ID (4 bytes), Enable (1 byte), and a
		/// 16-byte threshold slot, giving 3+4+1+16 = 24 bytes, followed by the location payload.
		/// Returns false if any step throws.
		/// </summary>
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool result = true;
			C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.NoiseGate, 3);
			try
			{
			    C1Packet.SPayload locationidpayload;
                // The location is serialized first because its length sets the size of the buffer.
                _LocationID.GetPayloadData(out locationidpayload);
                uint index = 0;
				uint size = 24 + locationidpayload.Header.PayloadLength;
				payload.Payload = new byte[size];
				
				payload.Payload[index++] = _NoiseGate.NoiseGateMode;
				payload.Payload[index++] = _NoiseGate.NoiseGateTimer;
				payload.Payload[index++] = _NoiseGate.NoiseGateFilter;
				BitConverter.GetBytes(_NoiseGate.ID).CopyTo(payload.Payload, index);
				index += 4; 	
				payload.Payload[index++] = _NoiseGate.Enable;
				// The threshold is written as a 4-byte float at the start of the 16-byte slot. The
				// other 12 bytes keep the zeros the new array was created with, and index skips
				// the whole slot so the location starts at offset 24.
				BitConverter.GetBytes((float)_NoiseGate.Threshold).CopyTo(payload.Payload, index);
				index += 16; 	
				
				C1Packet.PayloadToByteArray(locationidpayload).CopyTo(payload.Payload, index);
                index += locationidpayload.Header.PayloadLength;

				C1Packet.CalculatePayloadLength(ref payload);	
			}
			catch
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Returns false for any other payload type or on any exception; fields set before the
		/// failure keep their new values.
		/// </summary>
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
		{
			bool result = true;
			if(payload.Header.PayloadType == (ushort)Constants.EPayloadType.NoiseGate)
			{
                try
				{
					if (sendNotifications == false)
						_SendNotification = false;
					
					uint index = 0;	
					// Each value passes through its setter, so out-of-range bytes are clamped and
					// off-step values leave the current value in place.
					NoiseGateMode = payload.Payload[index++];
					NoiseGateTimer = payload.Payload[index++];
					NoiseGateFilter = payload.Payload[index++];
					// When isCopy is true, the ID and the location are skipped so the object keeps
					// its own identity. The index still advances past them so the later fields
					// stay aligned.
					if (isCopy == false)
					{
						ID = BitConverter.ToUInt32(payload.Payload, (int)index);
					}
					index += 4; 
					Enable = payload.Payload[index++];
					// Reads the float back from the start of the 16-byte slot, then skips the slot
					// to reach the location bytes at offset 24.
					Threshold = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
					index += 16; 
					C1Packet.SPayload locationidpayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
					if (isCopy == false)
						LocationID.SetPayloadData(locationidpayload, isCopy, sendNotifications);
					// When the per-property events were muted, one "NoiseGate" event is raised
					// after all fields are set, so listeners see one change instead of six.
					if (sendNotifications == false)
					{
						_SendNotification = true;
						OnPropertyChanged("NoiseGate");
					}
				}
				catch
				{
					// The flag is restored on failure so later setter calls notify again; no
					// combined event is raised in this case.
					if (sendNotifications == false)
						_SendNotification = true;
					result = false;
				}
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Builds this object's location as the given parent path plus one node for itself (this
		/// ID, type NoiseGate). For example, 2 parent nodes give Count 3. TotalSize is then taken
		/// from the serialized result. Count is stored as a byte.
		/// </summary>
		public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if (addNode == true)
			{
				CIDNode node = new CIDNode();
				node.ObjectID = ID;
				node.Type = (ushort)Constants.EObjects.NoiseGate;
				CIDNode[] tempnodes = new CIDNode[nodes.Length+1];
				for(int i = 0; i< nodes.Length; i++)
				{
				    tempnodes[i] = nodes[i];
				}
				tempnodes[tempnodes.Length-1] = node;
				LocationID.VersionNumber = 1;
				LocationID.Count = (byte)tempnodes.Length;
				LocationID.IDNode = tempnodes;
				C1Packet.SPayload locationidpayload;
				LocationID.GetPayloadData(out locationidpayload);
				LocationID.TotalSize = locationidpayload.Header.PayloadLength;
			}
		}
		
		/// <summary>
		/// Matches this object's path as a prefix of the requested path. If the paths are the same
		/// length, it returns this. If the request is longer, it hands off to
		/// GetLocalObjectFromChild, which returns null in this class. If this object's path is
		/// longer or a node differs, it returns null.
		/// </summary>
		public virtual object GetLocalObject(CLocationID locationid)
		{
			object result = null;			
			CLocationID myid = LocationID;
			if (myid.Count <= locationid.Count)
			{
				bool match = true;
				for(ushort i = 0; i < myid.Count; i++)
				{					
					if (myid.IDNode[i].Equals(locationid.IDNode[i]) == false)
						{match = false; break;}
				}
				if (match == true)
				{
					if (locationid.Count > myid.Count)
					{
						result = GetLocalObjectFromChild(locationid);
					}
					else
					{
						result = this;
					}
				}
			}			
			return result;
		}
		
		/// <summary>
		/// Uses the same prefix match as GetLocalObject. On an exact match, it copies the values of
		/// a CNoiseGate argument through SetValues; any other object type gives false.
		/// </summary>
		public virtual bool SetLocalObject(CLocationID locationid, object obj)
		{
			bool result = false;
			CLocationID myid = LocationID;
			if (myid.Count <= locationid.Count)
			{
				bool match = true;
				for(ushort i = 0; i < myid.Count; i++)
				{					
					if (!myid.IDNode[i].Equals(locationid.IDNode[i]))
						{match = false; break;}
				}
				if (match == true)
				{
					if (locationid.Count > myid.Count)
					{
						result = SetLocalObjectToChild(locationid, obj);
					}
					else
					{
						if (obj is CNoiseGate)
						{
							SetValues((CNoiseGate)obj);
							result = true;
						}
					}
				}
			}			
			return result;
		}

		/// <summary>
		/// Returns the boxed property value for a known property ID; an unknown ID or a path that
		/// does not resolve gives null.
		/// </summary>
		public virtual object GetValue(CLocationID locationid, uint propertyid)
		{
			object result = null;
			object parent = GetLocalObject(locationid);
			if (parent != null)
			{
				if (parent is CNoiseGate)
				{
					switch (propertyid)
					{
						case 89: result = NoiseGateMode; break;
						case 90: result = NoiseGateTimer; break;
						case 91: result = NoiseGateFilter; break;
						case 154: result = ID; break;
						case 65618: result = Enable; break;
						case 65619: result = Threshold; break;
						default: break;
					}
				}
				else
				{
				}
			}
			return result;
		}

		public virtual bool SetValue(CLocationID locationid, uint propertyid, Object value)
		{
			bool result = false;
			object parent = GetLocalObject(locationid);
			if (parent != null)
			{
				if (parent is CNoiseGate)
				{
					// Values are converted with Convert, so an unconvertible value throws out of
					// this method. The setters may still clamp or drop the converted value.
					switch (propertyid)
					{
						case 89: NoiseGateMode = Convert.ToByte(value); break;
						case 90: NoiseGateTimer = Convert.ToByte(value); break;
						case 91: NoiseGateFilter = Convert.ToByte(value); break;
						case 154: ID = Convert.ToUInt32(value); break;
						case 65618: Enable = Convert.ToByte(value); break;
						case 65619: Threshold = Convert.ToDecimal(value); break;
						default: break;
					}
                	// True once the path resolves to a CNoiseGate, even for an unknown property ID
                	// or a value the setter dropped.
                	result = true;
				}
				else
				{
				}
			}
			return result;
		}

		protected bool IsValidNoiseGateMode(byte noisegatemode)
		{
			bool result = true;
			if ((noisegatemode < NoiseGateMode_Min) || (noisegatemode > NoiseGateMode_Max))
			{
				result = false;
			}
			else
			{
				// Beyond the range check, a value must sit on the Min + n*Increment grid or equal
				// Max. With Increment 1, every in-range byte passes.
				if (((noisegatemode - NoiseGateMode_Min) % NoiseGateMode_Increment != 0) && (noisegatemode != NoiseGateMode_Max))
				{
					result = false;
				}
			}
			return result;
		}
		
		protected bool IsValidNoiseGateTimer(byte noisegatetimer)
		{
			bool result = true;
			if ((noisegatetimer < NoiseGateTimer_Min) || (noisegatetimer > NoiseGateTimer_Max))
			{
				result = false;
			}
			else
			{
				if (((noisegatetimer - NoiseGateTimer_Min) % NoiseGateTimer_Increment != 0) && (noisegatetimer != NoiseGateTimer_Max))
				{
					result = false;
				}
			}
			return result;
		}
		
		protected bool IsValidNoiseGateFilter(byte noisegatefilter)
		{
			bool result = true;
			if ((noisegatefilter < NoiseGateFilter_Min) || (noisegatefilter > NoiseGateFilter_Max))
			{
				result = false;
			}
			else
			{
				if (((noisegatefilter - NoiseGateFilter_Min) % NoiseGateFilter_Increment != 0) && (noisegatefilter != NoiseGateFilter_Max))
				{
					result = false;
				}
			}
			return result;
		}
		
		protected bool IsValidID(uint id)
		{
			bool result = true;
			if ((id < ID_Min) || (id > ID_Max))
			{
				result = false;
			}
			else
			{
				if (((id - ID_Min) % ID_Increment != 0) && (id != ID_Max))
				{
					result = false;
				}
			}
			return result;
		}
		
		protected bool IsValidEnable(byte enable)
		{
			bool result = true;
			if ((enable < Enable_Min) || (enable > Enable_Max))
			{
				result = false;
			}
			else
			{
				if (((enable - Enable_Min) % Enable_Increment != 0) && (enable != Enable_Max))
				{
					result = false;
				}
			}
			return result;
		}
		
		protected bool IsValidThreshold(decimal threshold)
		{
			bool result = true;
			// Both sides are scaled by 1000 to Int64, which Convert rounds, so the step test works
			// in whole thousandths. For example, -0.5 becomes -500, which divides by 500 and
			// passes; -0.3 becomes -300 and fails.
			if ((Convert.ToInt64(threshold*1000) < Convert.ToInt64(Threshold_Min*1000)) || (Convert.ToInt64(threshold*1000) > Convert.ToInt64(Threshold_Max*1000)))
			{
				result = false;
			}
			else
			{
				if ((Convert.ToInt64(threshold*1000) % Convert.ToInt64(Threshold_Increment*1000) != 0) && (threshold != Threshold_Max))
				{
					result = false;
				}
			}
			return result;
		}
		
		/// <summary>
		/// Compares only the location path, not the settings.
		/// </summary>
		public bool LocationIDEquals(CLocationID other)
        {
            bool result = true;
            result = ( _LocationID.Equals(other) );
            return result;
		}

		/// <summary>
		/// Returns null here; a subclass that has children can override it to resolve longer paths.
		/// </summary>
		protected virtual object GetLocalObjectFromChild(CLocationID locationid)
		{
			return null;
		}
		
		protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
		{
			return false;
		}
		
        public virtual event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Events are raised only when a handler is attached and SetPayloadData has not muted
		/// notifications.
		/// </summary>
		protected virtual void OnPropertyChanged(string name)
		{
			if (PropertyChanged != null && _SendNotification == true)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}		
	}
}
