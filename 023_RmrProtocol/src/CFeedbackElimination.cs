/*
 * Holds one block of feedback-elimination settings, checks each setting when it is assigned, and
 * converts the block to and from a flat byte payload built with C1Packet. Every setting value
 * lives in one private packed struct. Every write goes through a public property, which checks the
 * value's range and raises PropertyChanged only when it accepts the value, so a rejected value
 * silently leaves the old state in place. A CLocationID places the object in a tree of nodes:
 * SetLocationNodes appends this object's own node to a parent path, and the Get/SetLocalObject and
 * Get/SetValue methods match a requested path against it by prefix before they touch any property.
 * GetPayloadData writes the fields in struct order, then the location ID payload, and
 * SetPayloadData reads them back in that same order.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace RmrProtocol
{
    /// <summary>
    /// Bindable settings object. Static companion properties publish each setting's limits and
    /// description, and instance properties hold the values.
    /// </summary>
    public class CFeedbackElimination
        : IFeedbackElimination, INotifyPropertyChanged
    {
        /// <summary>
        /// Packed with no padding, so the fields occupy 14 bytes in declaration order. That is the
        /// same order and width that GetPayloadData writes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SFeedbackElimination
        {
            public byte FeedbackMode;
            public byte NumberFixedFeedbackNodes;
            public byte FeedbackBandwidth;
            public byte FeedbackDepth;
            public UInt32 ID;
            public byte FeedbackEnable;
            public byte FeedbackRingEnable;
            public Single FeedbackGain;
        }

        /// <summary>
        /// Sole storage for every setting value. Reads go straight to it, and writes go through the
        /// validating property setters.
        /// </summary>
        private SFeedbackElimination _FeedbackElimination = new SFeedbackElimination();
        /// <summary>
        /// Path of this object in the node tree. SetLocationNodes fills it, and the path-matching
        /// methods compare against it.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();
        
        public CFeedbackElimination()
        {
            // Assigns every setting through its setter, so PropertyChanged fires for each one. At
            // that point in construction no handler can be attached yet.
            SetDefaultValues();
        }
                
        public CFeedbackElimination(CFeedbackElimination feedbackelimination)
            : this()
        {
            // The chained this() first resets to defaults. SetValues then copies each setting
            // through the validating setters. A null argument throws NullReferenceException.
            SetValues(feedbackelimination);
        }

        ~CFeedbackElimination()
        {
        }

        public byte FeedbackMode
        {
            get
            {
                return _FeedbackElimination.FeedbackMode;
            }
            set
            {
                // An out-of-range value is dropped without an exception and without a change
                // notification. The same pattern applies to every setter below.
                if (IsValidFeedbackMode(value))
                {
                    _FeedbackElimination.FeedbackMode = value;
                    OnPropertyChanged("FeedbackMode");


                }
            }
        }

		/// <summary>
		/// The Max, Min and Default literals repeat the bounds inside IsValidFeedbackMode. If a
		/// range changes, both places must change together. The same pairing holds for every
		/// setting below.
		/// </summary>
		public static byte FeedbackMode_Max
		{
			get { return 1; }
		}
		public static byte FeedbackMode_Min
		{
			get { return 0; }
		}
		public static byte FeedbackMode_Default
		{
			get { return 0; }
		}
		public static byte FeedbackMode_Increment
		{
			get { return 1; }
		}
		public static byte FeedbackMode_Precision
		{
			get { return 1; }
		}
		public static bool FeedbackMode_ReadOnly
		{
			get { return false; }
		}
		public static UInt32 FeedbackMode_ArrayCount
		{
			get { return 0; }
		}
		public static string FeedbackMode_Description
		{
			get { return "FeedbackMode will set the feedback mode. 0 = Voice, 1 = Music."; }
		}
		public static UInt32 FeedbackMode_PropertyID
		{
			get { return (UInt32)Constants.EPropertyId.FeedbackMode; }
		}
		public byte NumberFixedFeedbackNodes
		{
			get
			{
				return _FeedbackElimination.NumberFixedFeedbackNodes;
			}
			set
			{
				// Accepts 0 to 24 inclusive. For example, 25 is ignored and the previous count
				// stays.
				if (IsValidNumberFixedFeedbackNodes(value))
				{
					_FeedbackElimination.NumberFixedFeedbackNodes = value;
					OnPropertyChanged("NumberFixedFeedbackNodes");


				}
			}
		}

		public static byte NumberFixedFeedbackNodes_Max
		{
			get { return 24; }
		}
		public static byte NumberFixedFeedbackNodes_Min
		{
			get { return 0; }
		}
		public static byte NumberFixedFeedbackNodes_Default
		{
			get { return 0; }
		}
		public static byte NumberFixedFeedbackNodes_Increment
		{
			get { return 1; }
		}
		public static byte NumberFixedFeedbackNodes_Precision
		{
			get { return 1; }
		}
		public static bool NumberFixedFeedbackNodes_ReadOnly
		{
			get { return false; }
		}
		public static UInt32 NumberFixedFeedbackNodes_ArrayCount
		{
			get { return 0; }
		}
		public static string NumberFixedFeedbackNodes_Description
		{
			get { return "NumberFixedFeedbackNodes will set the number of fixed nodes for feedback elimination."; }
		}
		public static UInt32 NumberFixedFeedbackNodes_PropertyID
		{
			get { return (UInt32)Constants.EPropertyId.NumberFixedFeedbackNodes; }
		}
		/// <summary>
		/// Accepts only 0 or 1.
		/// </summary>
		public byte FeedbackBandwidth
		{
			get
			{
				return _FeedbackElimination.FeedbackBandwidth;
			}
			set
			{
				if (IsValidFeedbackBandwidth(value))
				{
					_FeedbackElimination.FeedbackBandwidth = value;
					OnPropertyChanged("FeedbackBandwidth");


				}
			}
		}

		public static byte FeedbackBandwidth_Max
		{
			get { return 1; }
		}
		public static byte FeedbackBandwidth_Min
		{
			get { return 0; }
		}
		public static byte FeedbackBandwidth_Default
		{
			get { return 0; }
		}
		public static byte FeedbackBandwidth_Increment
		{
			get { return 1; }
		}
		public static byte FeedbackBandwidth_Precision
		{
			get { return 1; }
		}
		public static bool FeedbackBandwidth_ReadOnly
		{
			get { return false; }
		}
		public static UInt32 FeedbackBandwidth_ArrayCount
		{
			get { return 0; }
		}
		public static string FeedbackBandwidth_Description
		{
			get { return "FeedbackBandwidth sets the filter bandwidth of the notch filter (Q). 0 = five, 1 = ten."; }
		}
		public static UInt32 FeedbackBandwidth_PropertyID
		{
			get { return (UInt32)Constants.EPropertyId.FeedbackBandwidth; }
		}
		/// <summary>
		/// Accepts only 0 or 1.
		/// </summary>
		public byte FeedbackDepth
		{
			get
			{
				return _FeedbackElimination.FeedbackDepth;
			}
			set
			{
				if (IsValidFeedbackDepth(value))
				{
					_FeedbackElimination.FeedbackDepth = value;
					OnPropertyChanged("FeedbackDepth");


				}
			}
		}

		public static byte FeedbackDepth_Max
		{
			get { return 1; }
		}
		public static byte FeedbackDepth_Min
		{
			get { return 0; }
		}
		public static byte FeedbackDepth_Default
		{
			get { return 0; }
		}
		public static byte FeedbackDepth_Increment
		{
			get { return 1; }
		}
		public static byte FeedbackDepth_Precision
		{
			get { return 1; }
		}
		public static bool FeedbackDepth_ReadOnly
		{
			get { return false; }
		}
		public static UInt32 FeedbackDepth_ArrayCount
		{
			get { return 0; }
		}
		public static string FeedbackDepth_Description
		{
			get { return "FeedbackDepth sets the operation of a fixed filter node to be either locked or unlocked. In locked mode, the fixed filter’s depth will remain the same after all the fixed filters are placed. In unlocked mode, the fixed filter’s depth can be modified anytime until the maximum depth is achieved. 0 = unlocked, 1 = locked"; }
		}
		public static UInt32 FeedbackDepth_PropertyID
		{
			get { return (UInt32)Constants.EPropertyId.FeedbackDepth; }
		}
		public UInt32 ID
		{
			get
			{
				return _FeedbackElimination.ID;
			}
			set
			{
				// Accepts 0 through ID_Max. A larger value is ignored, so the old ID and any
				// location node already built from it stay as they were.
				if (IsValidID(value))
				{
					_FeedbackElimination.ID = value;
					OnPropertyChanged("ID");


				}
			}
		}

		/// <summary>
		/// Must match the upper bound that IsValidID compares against.
		/// </summary>
		public static UInt32 ID_Max
		{
			get { return 4294967040; }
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
		public static bool ID_ReadOnly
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
			get { return (UInt32)Constants.EPropertyId.ID; }
		}
		/// <summary>
		/// Accepts 0, 1 or 2. Of these, 0 and 1 are stored, and 2 is a command that flips the
		/// current state.
		/// </summary>
		public byte FeedbackEnable
		{
			get
			{
				return _FeedbackElimination.FeedbackEnable;
			}
			set
			{
				if (IsValidFeedbackEnable(value))
				{
					// Toggle path. A stored 0 becomes 1, and any other stored value is
					// decremented, so 1 becomes 0. Because 2 is never stored, the value kept is
					// always 0 or 1.
					if (value == 2) // toggle
					{
						if (_FeedbackElimination.FeedbackEnable == 0)
						{
							_FeedbackElimination.FeedbackEnable += 1;
						}
						else
						{
							_FeedbackElimination.FeedbackEnable -= 1;
						}
					}
					else
					{
						_FeedbackElimination.FeedbackEnable = value;
					}
					OnPropertyChanged("FeedbackEnable");
				}
			}
		}

		/// <summary>
		/// The maximum is 2 because the toggle command is a valid input, even though the stored
		/// value never exceeds 1.
		/// </summary>
		public static byte FeedbackEnable_Max
		{
			get { return 2; }
		}
		public static byte FeedbackEnable_Min
		{
			get { return 0; }
		}
		public static byte FeedbackEnable_Default
		{
			get { return 0; }
		}
		public static byte FeedbackEnable_Increment
		{
			get { return 1; }
		}
		public static byte FeedbackEnable_Precision
		{
			get { return 1; }
		}
		public static bool FeedbackEnable_ReadOnly
		{
			get { return false; }
		}
		public static UInt32 FeedbackEnable_ArrayCount
		{
			get { return 0; }
		}
		public static string FeedbackEnable_Description
		{
			get { return "FeedbackEnable will enable the feedback elimination process."; }
		}
		public static UInt32 FeedbackEnable_PropertyID
		{
			get { return (UInt32)Constants.EPropertyId.FeedbackEnable; }
		}

		public byte FeedbackRingEnable
		{
			get
			{
				return _FeedbackElimination.FeedbackRingEnable;
			}
			set
			{
				if (IsValidFeedbackRingEnable(value))
				{
					// Same toggle rule as FeedbackEnable: 2 flips 0 to 1 and 1 to 0, and is never
					// stored itself.
					if (value == 2) // toggle
					{
						if (_FeedbackElimination.FeedbackRingEnable == 0)
						{
							_FeedbackElimination.FeedbackRingEnable += 1;
						}
						else
						{
							_FeedbackElimination.FeedbackRingEnable -= 1;
						}
					}
					else
					{
						_FeedbackElimination.FeedbackRingEnable = value;
					}
					OnPropertyChanged("FeedbackRingEnable");
				}
			}
		}

		/// <summary>
		/// 2 is allowed only as the toggle input, and the setter never stores it.
		/// </summary>
		public static byte FeedbackRingEnable_Max
		{
			get { return 2; }
		}
		public static byte FeedbackRingEnable_Min
		{
			get { return 0; }
		}
		public static byte FeedbackRingEnable_Default
		{
			get { return 0; }
		}
		public static byte FeedbackRingEnable_Increment
		{
			get { return 1; }
		}
		public static byte FeedbackRingEnable_Precision
		{
			get { return 1; }
		}
		public static bool FeedbackRingEnable_ReadOnly
		{
			get { return false; }
		}
		public static UInt32 FeedbackRingEnable_ArrayCount
		{
			get { return 0; }
		}
		public static string FeedbackRingEnable_Description
		{
			get { return "This command enables the Ring Elimination Mode on the feedback eliminator. 0 = off, 1 = on, 2 = toggle (used in commands only)."; }
		}
		public static UInt32 FeedbackRingEnable_PropertyID
		{
			get { return (UInt32)Constants.EPropertyId.FeedbackRingEnable; }
		}
		public Single FeedbackGain
		{
			get
			{
				return _FeedbackElimination.FeedbackGain;
			}
			set
			{
				// IsValidFeedbackGain requires a value from 0 to 8 in steps of 0.5, so 3.5 is
				// stored and 3.25 is ignored.
				if (IsValidFeedbackGain(value))
				{
					_FeedbackElimination.FeedbackGain = value;
					OnPropertyChanged("FeedbackGain");


				}
			}
		}

		/// <summary>
		/// Together with Min and Increment, this gives the 17 accepted gains 0, 0.5, …, 8. These
		/// numbers match the 0, 8000 and 500 constants in IsValidFeedbackGain.
		/// </summary>
		public static Single FeedbackGain_Max
		{
			get { return 8; }
		}
		public static Single FeedbackGain_Min
		{
			get { return 0; }
		}
		public static Single FeedbackGain_Default
		{
			get { return 0; }
		}
		public static Single FeedbackGain_Increment
		{
			get { return (Single).5; }
		}
		public static byte FeedbackGain_Precision
		{
			get { return 2; }
		}
		public static bool FeedbackGain_ReadOnly
		{
			get { return false; }
		}
		public static UInt32 FeedbackGain_ArrayCount
		{
			get { return 0; }
		}
		public static string FeedbackGain_Description
		{
			get { return "FeedbackGain sets the target gain for auto setup in feedback cancellation"; }
		}
		public static UInt32 FeedbackGain_PropertyID
		{
			get { return (UInt32)Constants.EPropertyId.FeedbackGain; }
		}

        /// <summary>
        /// The setter stores the given reference as-is, with no validation and no change
        /// notification.
        /// </summary>
        public CLocationID LocationID
        {
            get
            {
                return _LocationID;
            }
            set
            {
            	_LocationID = value;
            }
        }

		/// <summary>
		/// Virtual, and called from the constructor. Each assignment goes through its setter. The
		/// zeros match each setting's _Default value.
		/// </summary>
		public virtual void SetDefaultValues()
		{
			FeedbackMode = 0;
			NumberFixedFeedbackNodes = 0;
			FeedbackBandwidth = 0;
			FeedbackDepth = 0;
			ID = 0;
			FeedbackEnable = 0;
			FeedbackRingEnable = 0;
			FeedbackGain = 0;
			LocationID.SetDefaultValues();
		}

		/// <summary>
		/// Copies field by field through the setters, so a value the source holds only passes if it
		/// is valid here. LocationID is assigned by reference, not rebuilt.
		/// </summary>
		public void SetValues(CFeedbackElimination feedbackelimination)
		{
			FeedbackMode = feedbackelimination.FeedbackMode;
			NumberFixedFeedbackNodes = feedbackelimination.NumberFixedFeedbackNodes;
			FeedbackBandwidth = feedbackelimination.FeedbackBandwidth;
			FeedbackDepth = feedbackelimination.FeedbackDepth;
			ID = feedbackelimination.ID;
			// The source can only hold 0 or 1 here, because its setter never stores 2, so this
			// copy never triggers the toggle path.
			FeedbackEnable = feedbackelimination.FeedbackEnable;
			FeedbackRingEnable = feedbackelimination.FeedbackRingEnable;
			FeedbackGain = feedbackelimination.FeedbackGain;
			LocationID = feedbackelimination.LocationID;
		}

		/// <summary>
		/// Two objects are equal when all eight setting fields and the location IDs match.
		/// FeedbackGain is compared with exact floating-point equality.
		/// </summary>
		public override bool Equals(object other)
        {
            return (other is CFeedbackElimination &&
				(_FeedbackElimination.FeedbackMode == (((CFeedbackElimination)other))._FeedbackElimination.FeedbackMode) &&
				(_FeedbackElimination.NumberFixedFeedbackNodes == (((CFeedbackElimination)other))._FeedbackElimination.NumberFixedFeedbackNodes) &&
				(_FeedbackElimination.FeedbackBandwidth == (((CFeedbackElimination)other))._FeedbackElimination.FeedbackBandwidth) &&
				(_FeedbackElimination.FeedbackDepth == (((CFeedbackElimination)other))._FeedbackElimination.FeedbackDepth) &&
				(_FeedbackElimination.ID == (((CFeedbackElimination)other))._FeedbackElimination.ID) &&
				(_FeedbackElimination.FeedbackEnable == (((CFeedbackElimination)other))._FeedbackElimination.FeedbackEnable) &&
				(_FeedbackElimination.FeedbackRingEnable == (((CFeedbackElimination)other))._FeedbackElimination.FeedbackRingEnable) &&
				(_FeedbackElimination.FeedbackGain == (((CFeedbackElimination)other))._FeedbackElimination.FeedbackGain) &&
				_LocationID.Equals(((CFeedbackElimination)other)._LocationID) &&
                true);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        
        public virtual bool IsValid()
        {
            return !(
                !IsValidFeedbackMode(_FeedbackElimination.FeedbackMode) &&
                !IsValidNumberFixedFeedbackNodes(_FeedbackElimination.NumberFixedFeedbackNodes) &&
                !IsValidFeedbackBandwidth(_FeedbackElimination.FeedbackBandwidth) &&
                !IsValidFeedbackDepth(_FeedbackElimination.FeedbackDepth) &&
                !IsValidID(_FeedbackElimination.ID) &&
                !IsValidFeedbackEnable(_FeedbackElimination.FeedbackEnable) &&
                !IsValidFeedbackRingEnable(_FeedbackElimination.FeedbackRingEnable)) ||
                IsValidFeedbackGain(_FeedbackElimination.FeedbackGain);
        }

        /// <summary>
        /// Returns false if any step throws. In that case the payload has been initialised but may
        /// be only partly filled.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;
            
            // Creates the header for the FeedbackElimination payload type before the body bytes
            // are written.
            C1Packet.InitPayload(out payload,(uint)Constants.EPayloadType.FeedbackElimination, 1);
            try
            {
                C1Packet.SPayload locationidpayload;
                // The location ID is serialised first because its length is needed to size the
                // buffer.
                _LocationID.GetPayloadData(out locationidpayload);
                UInt32 ptr = 0;
                // The fixed part is 4 bytes + 4-byte ID + 2 bytes + 4-byte gain = 14 bytes, and
                // the location payload length is added to that. For example, a 20-byte location
                // payload gives a 34-byte buffer.
                UInt32 size = sizeof(byte) + sizeof(byte) + sizeof(byte) + sizeof(byte) + sizeof(UInt32) + sizeof(byte) + sizeof(byte) + sizeof(Single) + locationidpayload.Header.PayloadLength;
                payload.Payload = new byte[size];
                payload.Payload[ptr++] = _FeedbackElimination.FeedbackMode;
                payload.Payload[ptr++] = _FeedbackElimination.NumberFixedFeedbackNodes;
                payload.Payload[ptr++] = _FeedbackElimination.FeedbackBandwidth;
                payload.Payload[ptr++] = _FeedbackElimination.FeedbackDepth;
                // BitConverter writes in the machine's byte order, and SetPayloadData reads with
                // the same BitConverter, so the two sides agree on the same platform.
                BitConverter.GetBytes(_FeedbackElimination.ID).CopyTo(payload.Payload, ptr);
                ptr += sizeof(UInt32);
                payload.Payload[ptr++] = _FeedbackElimination.FeedbackEnable;
                payload.Payload[ptr++] = _FeedbackElimination.FeedbackRingEnable;
                BitConverter.GetBytes(_FeedbackElimination.FeedbackGain).CopyTo(payload.Payload, ptr);
                ptr += sizeof(Single);
                C1Packet.PayloadToByteArray(locationidpayload).CopyTo(payload.Payload, ptr);
                ptr += locationidpayload.Header.PayloadLength;
                // Updates the header length to match the body that was just written.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Reads the fields in the same order GetPayloadData writes them. When isCopy is true, the
        /// ID and location ID are kept and only the settings are taken from the payload.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool success = true;
            // A payload of any other type is rejected and the object is left untouched.
            if(payload.Header.PayloadType == (uint)Constants.EPayloadType.FeedbackElimination)
            {
                try
                {
                    UInt32 ptr = 0;
                    // Each value goes through its setter, so an out-of-range byte is skipped, not
                    // stored. If the array is too short, the exception is caught, but the fields
                    // already assigned stay changed.
                    FeedbackMode = payload.Payload[ptr++];
                    NumberFixedFeedbackNodes = payload.Payload[ptr++];
                    FeedbackBandwidth = payload.Payload[ptr++];
                    FeedbackDepth = payload.Payload[ptr++];
                    // The pointer advances past the 4 ID bytes even when they are not applied, so
                    // later offsets stay aligned.
                    if (!isCopy) ID = BitConverter.ToUInt32(payload.Payload, (int)ptr);
                    ptr += sizeof(UInt32);
                    // A byte of 2 here toggles the current state rather than setting it.
                    FeedbackEnable = payload.Payload[ptr++];
                    FeedbackRingEnable = payload.Payload[ptr++];
                    FeedbackGain = BitConverter.ToSingle(payload.Payload, (int)ptr);
                    ptr += sizeof(Single);
                    // The location ID payload is parsed from the bytes after the 14-byte fixed
                    // part. ByteArrayToPayload advances ptr past it.
                    if (!isCopy)
                    {
                        C1Packet.SPayload locationidpayload = C1Packet.ByteArrayToPayload(payload.Payload, ref ptr);
                        LocationID.SetPayloadData(locationidpayload, isCopy);
                    }
                }
                catch
                {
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
        /// Builds this object's location by copying the parent path and appending a node that
        /// carries the current ID and the FeedbackElimination object type. With addNode false,
        /// nothing changes. A null array throws.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode)
            {
                CIDNode childnode = new CIDNode();
                childnode.ObjectID = _FeedbackElimination.ID;
                childnode.Type = (ushort)Constants.EObjects.FeedbackElimination;
                // Parent path of 2 nodes gives a 3-node array, with this object's node in the last
                // slot.
                CIDNode[] newnodes = new CIDNode[nodes.Length + 1];

                for (int i = 0; i < nodes.Length; i++)
                {
                    newnodes[i] = nodes[i];
                }
                newnodes[newnodes.Length - 1] = childnode;

                // The node is built from the ID at the time of this call. A later change to ID
                // does not update it.
                LocationID.VersionNumber = 1;
                LocationID.Count = (byte)newnodes.Length;
                LocationID.IDNode = newnodes;
                C1Packet.SPayload payload;
                // Serialises the new location once, only to record its total byte length in
                // TotalSize.
                LocationID.GetPayloadData(out payload);
                LocationID.TotalSize = payload.Header.PayloadLength;
            }
        }

        /// <summary>
        /// Returns this object when the requested path equals its own path, and defers to a child
        /// when the requested path is longer and begins with its own path. Otherwise it returns
        /// null.
        /// </summary>
        public virtual object GetLocalObject(CLocationID locationid)
        {
            object retobj = null;
            CLocationID locid = LocationID;
            // A requested path shorter than this object's path can never point at this object or
            // at anything below it.
            if (locid.Count <= locationid.Count)
            {
                bool traveled = true;
                // Compares node by node using CIDNode.Equals. For example, if this object's path
                // is A,B and the request is A,B,C, both nodes match and the lookup goes to the
                // child.
                for (ushort i = 0; i < locid.Count; ++i)
                {
                    if (!locid.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        traveled = false;
                        break;
                    }
                }
                if (traveled)
                {
                    if (locationid.Count > locid.Count)
                    {
                        retobj = GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        // Counts are equal and every node matched, so the request names this
                        // object exactly.
                        retobj = this;
                    }
                }
            }
            return retobj;
        }

        /// <summary>
        /// Uses the same prefix match as GetLocalObject. On an exact match, it copies settings from
        /// obj only when obj is a CFeedbackElimination, and returns false for any other type.
        /// </summary>
        public virtual bool SetLocalObject(CLocationID locationid, object obj)
        {
            bool success = false;
            CLocationID locid = LocationID;
            if (locid.Count <= locationid.Count)
            {
                bool traveled = true;
                for (ushort i = 0; i < locid.Count; ++i)
                {
                    if (!locid.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        traveled = false;
                        break;
                    }
                }
                if (traveled)
                {
                    if (locationid.Count > locid.Count)
                    {
                        success = SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        // SetValues applies the values through the validating setters, so true
                        // does not mean every value was accepted.
                        if (obj is CFeedbackElimination)
                        {
                            SetValues((CFeedbackElimination)obj);
                            success = true;
                        }
                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Returns the property as a boxed value. It returns null when the path does not resolve,
        /// when the resolved object is another type, or when the property ID is not one of the
        /// eight listed.
        /// </summary>
        public virtual object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            object ret = null;
            object obj = GetLocalObject(locationid);
            if (obj != null)
            {
                if (obj is CFeedbackElimination)
                {
                    // The values are read from this instance's own properties once the path
                    // resolves to a CFeedbackElimination.
                    switch ((Constants.EPropertyId)propertyid)
                    {
                        case Constants.EPropertyId.FeedbackMode:
							ret = FeedbackMode;
                            break;
                        case Constants.EPropertyId.NumberFixedFeedbackNodes:
							ret = NumberFixedFeedbackNodes;
                            break;
                        case Constants.EPropertyId.FeedbackBandwidth:
							ret = FeedbackBandwidth;
                            break;
                        case Constants.EPropertyId.FeedbackDepth:
							ret = FeedbackDepth;
                            break;
                        case Constants.EPropertyId.ID:
							ret = ID;
                            break;
                        case Constants.EPropertyId.FeedbackEnable:
							ret = FeedbackEnable;
                            break;
                        case Constants.EPropertyId.FeedbackRingEnable:
							ret = FeedbackRingEnable;
                            break;
                        case Constants.EPropertyId.FeedbackGain:
							ret = FeedbackGain;
                            break;
                    }
                }
                else
                {
					// not a CFeedbackElimination object
                }
            }
            return ret;
        }

        /// <summary>
        /// Converts the value to the property's type and assigns it through its setter. Convert
        /// throws for values that do not fit, such as 300 for a byte, and that exception is not
        /// caught here.
        /// </summary>
        public virtual bool SetValue(CLocationID locationid, UInt32 propertyid, object value)
        {
            bool ret = false;
            object obj = GetLocalObject(locationid);
            if (obj != null)
            {
                if (obj is CFeedbackElimination)
                {
                    switch ((Constants.EPropertyId)propertyid)
                    {
                        case Constants.EPropertyId.FeedbackMode:
                            FeedbackMode = Convert.ToByte(value);
                            break;
                        case Constants.EPropertyId.NumberFixedFeedbackNodes:
                            NumberFixedFeedbackNodes = Convert.ToByte(value);
                            break;
                        case Constants.EPropertyId.FeedbackBandwidth:
                            FeedbackBandwidth = Convert.ToByte(value);
                            break;
                        case Constants.EPropertyId.FeedbackDepth:
                            FeedbackDepth = Convert.ToByte(value);
                            break;
                        case Constants.EPropertyId.ID:
                            ID = Convert.ToUInt32(value);
                            break;
                        case Constants.EPropertyId.FeedbackEnable:
                            FeedbackEnable = Convert.ToByte(value);
                            break;
                        case Constants.EPropertyId.FeedbackRingEnable:
                            FeedbackRingEnable = Convert.ToByte(value);
                            break;
                        case Constants.EPropertyId.FeedbackGain:
                            FeedbackGain = Convert.ToSingle(value);
                            break;
                    }
                    // Set to true whenever the path resolves to a CFeedbackElimination, even if
                    // the property ID matched no case or the setter rejected the value.
                    ret = true;
                }
                else
                {
					// not a CFeedbackElimination object
                }
            }
            return ret;
        }

		#region validation
		/// <summary>
		/// The first branch is the whole range test. A byte remainder modulo 1 is always 0, so the
		/// second branch never rejects anything. The sibling byte and ID validators share this
		/// shape.
		/// </summary>
		protected bool IsValidFeedbackMode(byte feedbackmode)
		{
		    bool valid = true;
		    // check data range/multiples data constraint
			if ((feedbackmode < 0) ||
			    (feedbackmode > 1))
		    {
		        valid = false;
		    }
			else if (((feedbackmode - 0) % 1 != 0) &&
                                  !(feedbackmode == 1))
		    {
		        valid = false;
		    }
		    return valid;
		}

		protected bool IsValidNumberFixedFeedbackNodes(byte numberfixedfeedbacknodes)
		{
		    bool valid = true;
		    // check data range/multiples data constraint
			if ((numberfixedfeedbacknodes < 0) ||
			    (numberfixedfeedbacknodes > 24))
		    {
		        valid = false;
		    }
			else if (((numberfixedfeedbacknodes - 0) % 1 != 0) &&
                                  !(numberfixedfeedbacknodes == 24))
		    {
		        valid = false;
		    }
		    return valid;
		}

		protected bool IsValidFeedbackBandwidth(byte feedbackbandwidth)
		{
		    bool valid = true;
		    // check data range/multiples data constraint
			if ((feedbackbandwidth < 0) ||
			    (feedbackbandwidth > 1))
		    {
		        valid = false;
		    }
			else if (((feedbackbandwidth - 0) % 1 != 0) &&
                                  !(feedbackbandwidth == 1))
		    {
		        valid = false;
		    }
		    return valid;
		}

		protected bool IsValidFeedbackDepth(byte feedbackdepth)
		{
		    bool valid = true;
		    // check data range/multiples data constraint
			if ((feedbackdepth < 0) ||
			    (feedbackdepth > 1))
		    {
		        valid = false;
		    }
			else if (((feedbackdepth - 0) % 1 != 0) &&
                                  !(feedbackdepth == 1))
		    {
		        valid = false;
		    }
		    return valid;
		}

		protected bool IsValidID(UInt32 id)
		{
		    bool valid = true;
		    // check data range/multiples data constraint
			if ((id < 0) ||
			    (id > 4294967040))
		    {
		        valid = false;
		    }
			else if (((id - 0) % 1 != 0) &&
                                  !(id == 4294967040))
		    {
		        valid = false;
		    }
		    return valid;
		}

		protected bool IsValidFeedbackEnable(byte feedbackenable)
		{
		    bool valid = true;
		    // check data range/multiples data constraint
			if ((feedbackenable < 0) ||
			    (feedbackenable > 2))
		    {
		        valid = false;
		    }
			else if (((feedbackenable - 0) % 1 != 0) &&
                                  !(feedbackenable == 2))
		    {
		        valid = false;
		    }
		    return valid;
		}

		protected bool IsValidFeedbackRingEnable(byte feedbackringenable)
		{
		    bool valid = true;
		    // check data range/multiples data constraint
			if ((feedbackringenable < 0) ||
			    (feedbackringenable > 2))
		    {
		        valid = false;
		    }
			else if (((feedbackringenable - 0) % 1 != 0) &&
                                  !(feedbackringenable == 2))
		    {
		        valid = false;
		    }
		    return valid;
		}

		/// <summary>
		/// Works in thousandths: the value is scaled by 1000 and rounded by Convert.ToInt64. For
		/// example, 2.5 gives 2500, which passes both checks, while 2.3 gives 2300, whose remainder
		/// modulo 500 is 300, so it fails.
		/// </summary>
		protected bool IsValidFeedbackGain(Single feedbackgain)
		{
		    // A value of -0.5 scales to -500 and fails the lower bound, and 8.5 scales to 8500 and
		    // fails the upper bound.
		    bool valid = true;
		    // check data range/multiples data constraint
			if ((Convert.ToInt64(feedbackgain*1000) < Convert.ToInt64(0)) ||
			    (Convert.ToInt64(feedbackgain*1000) > Convert.ToInt64(8000)))
		    {
		        valid = false;
		    }
			else if (((Convert.ToInt64(feedbackgain*1000) % Convert.ToInt64(500)) != 0) &&
                                  !(feedbackgain == 8))
		    {
		        // The explicit check for exactly 8 lets the maximum through even though it is also
		        // a multiple of 500.
		        valid = false;
		    }
		    return valid;
		}
        #endregion

        /// <summary>
        /// Delegates to CLocationID.Equals on the stored location.
        /// </summary>
        public bool LocationIDEquals(CLocationID other)
        {
            bool isequal = true;
			isequal = _LocationID.Equals(other);
            return isequal;
        }

        /// <summary>
        /// Hook for subclasses that own child objects. Here it always returns null, so any path
        /// longer than this object's own resolves to nothing.
        /// </summary>
        protected virtual object GetLocalObjectFromChild(CLocationID locationid)
        {
            return null;
        }

        /// <summary>
        /// Child counterpart of SetLocalObject. Here it always returns false.
        /// </summary>
        protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            return false;
        }

        #region Property changed support
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Fires only when a handler is attached. The setters call it after storing an accepted
        /// value.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
