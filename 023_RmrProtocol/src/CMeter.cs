using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RmrProtocol;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace RmrProtocol
{
    /// <summary>
    /// Level meter for one location holding gain, granularity and meter type, converted to and from
    /// a type-70 payload and addressable by location and property ID.
    /// </summary>
    public class CMeter : IMeter, INotifyPropertyChanged
    {
        #region STRUCTS

        /// <summary>
        /// Payload bytes are written field by field in GetPayloadData, so this layout does not set
        /// the wire order.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet= CharSet.Auto, Pack=1)]
        private struct SMeter
        {
            public float Gain;

            public byte MeterGranularity;

            public byte MeterType;
        }

        #endregion

        #region MEMBER VARIABLES

        /// <summary>
        /// Structure that holds the Meter properties/values
        /// </summary>
        private SMeter _Meter = new SMeter();
        private CLocationID _LocationID = new CLocationID();
        #endregion

        #region CONSTRUCTORS - DESTRUCTOR

        /// <summary>
        /// Initializes a new instance of the <see cref="CMeter"/> class and sets it to its default values.
        /// </summary>
        public CMeter()
        {
            SetDefaultValues();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CMeter"/> class and sets it to the values of the passed object.
        /// </summary>
        /// <param name="meter">The <see cref="CMeter"/> object to copy values.</param>
        public CMeter(CMeter meter)
            : this()
        {
            SetValues(meter);
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="CMeter" /> class before removing it from memory.
        /// </summary>
        ~CMeter()
        {

        }
        #endregion

        #region PARAMETERS

        /// <summary>
        /// Gain will control the volume level of the audio within the object.
        /// </summary>
        public float Gain
        {
            get { return _Meter.Gain; }
            set
            {
                if (IsValidGain(value))
                {
                    _Meter.Gain = value;

                    OnPropertyChanged("Gain");
                }
            }
        }

        /// <summary>
        /// MeterGranularity will specify the type of meter data to send to the requesting party. 0 = full range dB, 1 = no sound/sound/warning level/clipping, 2 = no meter data
        /// </summary>
        public byte MeterGranularity
        {
            get { return _Meter.MeterGranularity; }
            set
            {
                if (IsValidMeterGranularity(value))
                {
                    _Meter.MeterGranularity = value;

                    OnPropertyChanged("MeterGranularity");
                }
            }
        }

        /// <summary>
        /// MeterType will set the type of meter that is being sent/requested. 0 = Input level
        /// </summary>
        public byte MeterType
        {
            get { return _Meter.MeterType; }
            set
            {
                if (IsValidMeterType(value))
                {
                    _Meter.MeterType = value;

                    OnPropertyChanged("MeterType");
                }
            }
        }

        /// <summary>
        /// LocationID describes the unique identifier for this object within a system
        /// </summary>
        /// <value>
        /// Reference <see cref="CLocationID"/> for property description.
        /// </value>
        public CLocationID LocationID
        {
            get { return _LocationID; }
            set { _LocationID = value; }
        }
        #endregion

        #region PARAMETERS INFORMATION

        /// <summary>
        /// These limits are published for proxies but are not read by IsValidGain, which repeats
        /// the same numbers as literals. Change both together.
        /// </summary>
        public static float Gain_Max
        {
            get { return 20f; } // The maximum value for this parameter
        }
        public static float Gain_Min
        {
            get { return -65f; } // The minimum value for this parameter
        }
        public static float Gain_Default
        {
            get { return 0f; } // The default value for this parameter
        }
        public static float Gain_Increment
        {
            get { return 0.5f; } // Only valid if the units are soft, db, semitones, barks, sono, octave, decade, tri_stim, or lu.This indicates the precision that proxies should use for the slider bars.
        }
        public static byte Gain_Precision
        {
            get { return 1; } // Used to tell proxies what precision to use when indicating current and new values.
        }

        public static bool Gain_ReadOnly
        {
            get { return false; } // Defines the access for proxies
        }
        public static UInt32 Gain_ArrayCount
        {
            get { return 0; } // If zero, then a single parameter else this describes how many values exist for that same parameter
        }

        public static string Gain_Description
        {
            get { return "Gain will control the volume level of the audio within the object."; }
        }

        //Property ID
        public static UInt32 Gain_PropertyID
        {
            // The property IDs are the keys GetValue and SetValue switch on. Changing one here
            // without the matching case breaks lookup by ID.
            get { return 2; }
        }


        public static byte MeterGranularity_Max
        {
            get { return 2; } // The maximum value for this parameter
        }
        public static byte MeterGranularity_Min
        {
            get { return 0; } // The minimum value for this parameter
        }
        public static byte MeterGranularity_Default
        {
            get { return 0; } // The default value for this parameter
        }
        public static byte MeterGranularity_Increment
        {
            get { return 1; } // Only valid if the units are soft, db, semitones, barks, sono, octave, decade, tri_stim, or lu.This indicates the precision that proxies should use for the slider bars.
        }
        public static byte MeterGranularity_Precision
        {
            get { return 1; } // Used to tell proxies what precision to use when indicating current and new values.
        }

        public static bool MeterGranularity_ReadOnly
        {
            get { return false; } // Defines the access for proxies
        }
        public static UInt32 MeterGranularity_ArrayCount
        {
            get { return 0; } // If zero, then a single parameter else this describes how many values exist for that same parameter
        }

        public static string MeterGranularity_Description
        {
            get { return "MeterGranularity will specify the type of meter data to send to the requesting party. 0 = full range dB, 1 = no sound/sound/warning level/clipping, 2 = no meter data"; }
        }

        //Property ID
        public static UInt32 MeterGranularity_PropertyID
        {
            get { return 149; }
        }


        public static byte MeterType_Max
        {
            get { return 11; } // The maximum value for this parameter
        }
        public static byte MeterType_Min
        {
            get { return 0; } // The minimum value for this parameter
        }
        public static byte MeterType_Default
        {
            get { return 0; } // The default value for this parameter
        }
        public static byte MeterType_Increment
        {
            get { return 1; } // Only valid if the units are soft, db, semitones, barks, sono, octave, decade, tri_stim, or lu.This indicates the precision that proxies should use for the slider bars.
        }
        public static byte MeterType_Precision
        {
            get { return 1; } // Used to tell proxies what precision to use when indicating current and new values.
        }

        public static bool MeterType_ReadOnly
        {
            get { return false; } // Defines the access for proxies
        }
        public static UInt32 MeterType_ArrayCount
        {
            get { return 0; } // If zero, then a single parameter else this describes how many values exist for that same parameter
        }

        public static string MeterType_Description
        {
            get { return "MeterType will set the type of meter that is being sent/requested. 0 = Input level, 2 = Something else, TODO: Finish this description"; }
        }

        //Property ID
        public static UInt32 MeterType_PropertyID
        {
            get { return 150; }
        }
        #endregion

        #region METHODS

        #region BASE OBJECT METHODS

        /// <summary>
        /// Sets all <see cref="CMeter" /> properties to their default values.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            // Defaults go through the setters; zero gain is a multiple of 0.5 and passes
            // validation.
            Gain = 0f;
            MeterGranularity = 0;
            MeterType = 0;
            LocationID.SetDefaultValues();
        }

        /// <summary>
        /// Copies all <see cref="CMeter" /> property values to this new instance.
        /// </summary>
        /// <param name="meter">The <see cref="CMeter"/> object to copy values.</param>
        public void SetValues(CMeter meter)
        {
            Gain = meter.Gain;
            MeterGranularity = meter.MeterGranularity;
            MeterType = meter.MeterType;
            // LocationID is copied through its payload, so this object holds its own instance.
            C1Packet.SPayload locationIDPayload;
            meter.LocationID.GetPayloadData(out locationIDPayload);
            LocationID = new CLocationID();
            LocationID.SetPayloadData(locationIDPayload, false);
        }

        /// <summary>
        /// Compares all <see cref="CMeter" /> properties to the Object passed.
        /// </summary>
        /// <param name="other">The <see cref="Object"/> to compare.</param>
        public override bool Equals(object other)
        {
            bool b = false;
            if(other is CMeter)
            {
                if((_Meter.Gain == ((CMeter)other)._Meter.Gain) &&
                    (_Meter.MeterGranularity == ((CMeter)other)._Meter.MeterGranularity) &&
                    (_Meter.MeterType == ((CMeter)other)._Meter.MeterType) &&
                    (_LocationID.Equals(((CMeter)other)._LocationID)))
                {
                    b = true;
                }
            }
            return b;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Verifies that the entire object is valid
        /// </summary>
        public virtual bool IsValid()
        {
            bool valid = true;

            if (!IsValidGain(_Meter.Gain) &&
                !IsValidMeterGranularity(_Meter.MeterGranularity) &&
                !IsValidMeterType(_Meter.MeterType))
            {
                valid = false;
            }

            return valid;
        }
        /// <summary>
        /// Gets the payload data. Payload type is 0x0046 (70, CMeter)
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;

            // The payload is initialized outside the try, so the out parameter is assigned even
            // when building fails.
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.MeterObject, 1);

            try
            {
                C1Packet.SPayload locationIDPayload;
                _LocationID.GetPayloadData(out locationIDPayload);

                UInt32 index = 0;
                // There are six fixed bytes: four for the float gain and one each for granularity
                // and type, followed by the nested location payload. Example: a 20-byte location
                // payload gives 26 bytes.
                UInt32 NumBytes = 6 + locationIDPayload.Header.PayloadLength; //Base packet length
                payload.Payload = new byte[NumBytes];

                BitConverter.GetBytes(_Meter.Gain).CopyTo(payload.Payload, index);
                index += 4;
                payload.Payload[index++] = _Meter.MeterGranularity;
                payload.Payload[index++] = _Meter.MeterType;

                C1Packet.PayloadToByteArray(locationIDPayload).CopyTo(payload.Payload, index);
                index += locationIDPayload.Header.PayloadLength;

                // The length is calculated only after the location bytes are in place.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Sets the data. Payload type is 0x0046 (70, CMeter)
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool success = true;

            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.MeterObject)
            {
                // A short buffer throws and gives false. Values already set before the throw
                // remain.
                try
                {
                    UInt32 index = 0;
                    // Read order mirrors GetPayloadData: gain, granularity, type, then location.
                    Gain = BitConverter.ToSingle(payload.Payload, (int)index);
                    index += 4;
                    MeterGranularity = payload.Payload[index++];
                    MeterType = payload.Payload[index++];

                    // When isCopy is true, the location bytes are not read and the current
                    // LocationID stays. Only gain, granularity and type change.
                    if (!isCopy)
                    {
                        C1Packet.SPayload LocationIDPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                        LocationID.SetPayloadData(LocationIDPayload, isCopy);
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
        /// Sets the <see cref="CLocationID"/> with the nodes passed.
        /// </summary>
        public virtual void SetLocationNodes(RmrProtocol.CIDNode[] nodes, bool addNode = true)
        {
            // With addNode false nothing changes and the nodes passed in are ignored.
            if (addNode)
            {
                // The appended node marks the meter as the last level of the location, with
                // ObjectID 1 and type 60.
                CIDNode node = new CIDNode(); //Adding a meter to the end of the id node list
                node.ObjectID = 1;
                node.Type = (ushort)Constants.EObjects.Meter;

                // The caller's array is left untouched; a new array one longer holds the copied
                // nodes plus the meter node. A null array throws.
                CIDNode[] newNodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    newNodes[i] = nodes[i];
                }
                newNodes[newNodes.Length - 1] = node;

                LocationID.VersionNumber = 1;
                // Count is a byte, so 255 incoming nodes plus the meter node wraps to 0.
                LocationID.Count = (Byte)newNodes.Length;
                LocationID.IDNode = newNodes;

                // TotalSize comes from a payload built after IDNode is replaced, so it reflects
                // the new node list. Doing this earlier would record the old size.
                C1Packet.SPayload IDPayload;
                LocationID.GetPayloadData(out IDPayload);
                LocationID.TotalSize = IDPayload.Header.PayloadLength;
            }
        }

        public virtual object GetLocalObject(CLocationID locationid)
        {
            object obj = null;
            CLocationID newLocationID = LocationID;

            // This object's nodes must be a prefix of the requested location. Example: at [A, B],
            // a request for [A, B] returns this, [A, B, C] goes to the child lookup (null in this
            // class), and [A] returns null.
            if (newLocationID.Count <= locationid.Count)
            {
                bool match = true;
                // The loop indexes locationid.IDNode up to this object's Count, so the request's
                // node array must hold at least that many entries.
                for (UInt16 i = 0; i < newLocationID.Count; i++)
                {
                    if (!newLocationID.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        match = false;
                        break;
                    }
                }

                if (match)
                {
                    if (locationid.Count > newLocationID.Count) //Check child objects
                    {
                        obj = GetLocalObjectFromChild(locationid);
                    }
                    else //This is the obj
                    {
                        obj = this;
                    }
                }
            }

            return obj;
        }

        public virtual bool SetLocalObject(CLocationID locationid, object obj)
        {
            bool success = false;
            CLocationID newLocationID = LocationID;

            if (newLocationID.Count <= locationid.Count)
            {
                bool match = true;
                // This uses the same prefix rule as GetLocalObject: a shorter request never
                // matches.
                for (UInt16 i = 0; i < newLocationID.Count; i++)
                {
                    if (!newLocationID.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        match = false;
                        break;
                    }
                }

                if (match)
                {
                    if (locationid.Count > newLocationID.Count) //Check child objects
                    {
                        success = SetLocalObjectToChild(locationid, obj);
                    }
                    else //This is the obj
                    {
                        // At an exact match only a CMeter is accepted. Anything else leaves this
                        // object unchanged and returns false.
                        if (obj is CMeter) //Set this object
                        {
                            SetValues(((CMeter)obj));
                            success = true;
                        }
                    }
                }
            }

            return success;
        }

        public virtual object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            object value = null;

            object obj = GetLocalObject(locationid);
            if (obj != null)
            {
                if (obj is CMeter)
                {
                    // The cases match Gain_PropertyID, MeterGranularity_PropertyID and
                    // MeterType_PropertyID. An unknown ID returns null, as does a location that
                    // does not resolve.
                    switch (propertyid)
                    {
                        case 2:
                            {
                                value = Gain;
                                break;
                            }
                        case 149:
                            {
                                value = MeterGranularity;
                                break;
                            }
                        case 150:
                            {
                                value = MeterType;
                                break;
                            }
                    }
                }
            }

            return value;
        }

        public virtual bool SetValue(CLocationID locationid, UInt32 propertyid, object value)
        {
            bool success = false;

            object obj = GetLocalObject(locationid);
            if (obj != null)
            {
                if (obj is CMeter)
                {
                    switch (propertyid)
                    {
                        case 2:
                            {
                                Gain = Convert.ToSingle(value);
                                break;
                            }
                        case 149:
                            {
                                MeterGranularity = Convert.ToByte(value);
                                break;
                            }
                        case 150:
                            {
                                MeterType = Convert.ToByte(value);
                                break;
                            }
                    }
                    // True means the location resolved to a CMeter, not that a value was stored.
                    // Unknown IDs and values the setters reject still give true. Conversion errors
                    // for values Convert cannot handle are not caught here and reach the caller.
                    success = true;
                }
            }

            return success;
        }

        #region PARAMETER VALIDATIONS

        /// <summary>
        /// Convert.ToInt64 throws OverflowException on NaN, so setting Gain to NaN throws from the
        /// setter. SetPayloadData catches this and returns false.
        /// </summary>
        protected bool IsValidGain(float gain)
        {
            bool valid = true;

            // Gain is compared in thousandths rounded to Int64, which absorbs float error. The
            // allowed range is -65000 to 20000 thousandths, that is -65 to +20.
            if ((Convert.ToInt64(gain * 1000.0f) < Convert.ToInt64((-65.0f * 1000.0f))) || (Convert.ToInt64(gain * 1000.0f) > Convert.ToInt64((20.0f * 1000.0f))))
            {
                valid = false;
            }
            else if (Convert.ToInt64(gain * 1000.0f) % Convert.ToInt64((0.5f * 1000.0f)) != 0 && !(gain == 20.0f))
            {
                valid = false;
            }

            return valid;
        }


        protected bool IsValidMeterGranularity(byte metergranularity)
        {
            bool valid = true;

            // Granularity accepts 0 to 2, matching the three meanings in the property description;
            // 3 and above are rejected.
            if (metergranularity < 0 || metergranularity > 2)
            {
                valid = false;
            }
            else if ((metergranularity - 0) % 1 != 0 && !(metergranularity == 2))
            {
                valid = false;
            }

            return valid;
        }


        protected bool IsValidMeterType(byte metertype)
        {
            bool valid = true;

            // Meter type accepts 0 to 11; 12 and above are rejected.
            if (metertype < 0 || metertype > 11)
            {
                valid = false;
            }
            else if ((metertype - 0) % 1 != 0 && !(metertype == 11))
            {
                valid = false;
            }

            return valid;
        }


        #endregion

        #region EQUALS METHODS


        //LocationID
        public bool LocationIDEquals(CLocationID other)
        {
            bool isEqual = true;

            isEqual = _LocationID.Equals(other);

            return isEqual;
        }

        #endregion

        #region SUBSCRIBE EVENTS

        /// <summary>
        /// Occurs when property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called when an individual property value changes.
        /// </summary>
        /// <param name="name">The name of the parameter that changed.</param>
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion

        #endregion

        #region DERIVED CLASS METHODS

        /// <summary>
        /// This only needs to be overridden if there is a child object.
        /// </summary>
        protected virtual object GetLocalObjectFromChild(CLocationID locationid)
        {
            // Returning null means a location deeper than this meter finds nothing unless a
            // derived class overrides this.
            return null;
        }

        /// <summary>
        /// This only needs to be overridden if there is a child object.
        /// </summary>
        protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            // Returning false means a set aimed below this meter fails unless a derived class
            // overrides this.
            return false;
        }
        #endregion
        #endregion
    }
}
