using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;

/// \file CDelay.cs
///
/// \if SVNInformation
/// \version $Revision$
/// \date $Date$
/// \endif
///
/// \brief Delay class source file
///
/// \details Delay class source file for the version 2 protocol.

namespace RmrProtocol_V2
{
    /// <summary>
    /// CDelay object.
    /// </summary>
    public class CDelay : IDelay, INotifyPropertyChanged
    {
        /// \if SVNInformation
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SDelay
        {
            /// ID is a value that will uniquely identify an object. [Size in bytes: 4]
            public uint ID;

            /// Enable will turn on or off the delay. 0 = off, 1 = on, 2 = toggle (used in commands only). [Size in bytes: 1]
            public byte Enable;

            /// DelayTiming will set the amount of time in ms to delay the audio stream. [Size in bytes: 16]
            public decimal DelayTiming;
        }

        /// \endif
        /// <summary>ID is a value that will uniquely identify an object.</summary>
        /// <remarks>Max = 4294967000, Min = 0, Default = 0, Increment = 1, Precision = 1, ReadOnly = False</remarks>
        public uint ID
        {
            get { return _Delay.ID; }
            set
            {
                uint value1 = value;

                // Values above ID_Max are clamped rather than rejected, e.g. 4294967295 is stored
                // as 4294967000.
                if (value > ID_Max)
                {
                    value1 = ID_Max;
                }

                if (value < ID_Min)
                {
                    value1 = ID_Min;
                }

                // After clamping, this check always passes while ID_Increment is 1.
                if (IsValidID(value1))
                {
                    _Delay.ID = value1;
                    OnPropertyChanged("ID");
                }
            }
        }

        /// <summary>Enable will turn on or off the delay. 0 = off, 1 = on, 2 = toggle (used in commands only).</summary>
        /// <remarks>Max = 2, Min = 0, Default = 0, Increment = 1, Precision = 1, ReadOnly = False</remarks>
        public byte Enable
        {
            get { return _Delay.Enable; }
            set
            {
                // Values above 2 are dropped, and the old state is kept without a change event.
                if (IsValidEnable(value))
                {
                    // 2 means toggle and is never stored: 0 becomes 1 and 1 becomes 0. This setter
                    // therefore only ever stores 0 or 1.
                    if (value == 2)
                    {
                        if (_Delay.Enable == 0)
                        {
                            _Delay.Enable++;
                        }
                        else
                        {
                            _Delay.Enable--;
                        }
                    }
                    else
                    {
                        _Delay.Enable = value;
                    }
                    
                    // Raised for a toggle too, since the stored value flips.
                    OnPropertyChanged("Enable");
                }
            }
        }

        /// <summary>DelayTiming will set the amount of time in ms to delay the audio stream.</summary>
        /// <remarks>Max = 250, Min = 0, Default = 0, Increment = 0.5, Precision = 1, ReadOnly = False</remarks>
        public decimal DelayTiming
        {
            get { return _Delay.DelayTiming; }
            set
            {
                decimal value1 = value;

                // Out-of-range values are clamped before the step check, e.g. 300 becomes 250 and
                // -5 becomes 0.
                if (value > DelayTiming_Max)
                {
                    value1 = DelayTiming_Max;
                }

                if (value < DelayTiming_Min)
                {
                    value1 = DelayTiming_Min;
                }

                // After clamping, a value off the 0.5 ms grid, such as 12.3, is dropped and the
                // old timing kept.
                if (IsValidDelayTiming(value1))
                {
                    _Delay.DelayTiming = value1;
                    OnPropertyChanged("DelayTiming");
                }
            }
        }

        /// <summary>Reference to master object location id.</summary>
        public CLocationID LocationID
        {
            get { return _LocationID; }
            set { _LocationID = value; }
        }

        /// <summary> Returns the maximum value for ID. [ReadOnly]</summary>
        public static uint ID_Max { get { return 4294967000; } }
        /// <summary> Returns the minimum value for ID. [ReadOnly]</summary>
        public static uint ID_Min { get { return 0; } }
        /// <summary> Returns the default value for ID. [ReadOnly]</summary>
        public static uint ID_Default { get { return 0; } }
        /// <summary> Returns the incremental value for ID. [ReadOnly]</summary>
        public static uint ID_Increment { get { return 1; } }
        /// <summary> Returns the decimal precision for ID. [ReadOnly]</summary>
        public static byte ID_Precision { get { return 1; } }

        /// <summary> Returns the read only status for ID. [ReadOnly]</summary>
        public static bool ID_ReadOnly { get { return false; } }
        /// <summary> Returns the array count for ID. [ReadOnly]</summary>
        public static uint ID_ArrayCount { get { return 0; } }
        /// <summary> Returns the description of ID. [ReadOnly]</summary>
        public static string ID_Description { get { return "ID is a value that will uniquely identify an object."; } }
        /// <summary> Returns the property id of ID. [ReadOnly]</summary>
        public static uint ID_PropertyID { get { return 154; } }

        /// <summary> Returns the maximum value for Enable. [ReadOnly]</summary>
        public static byte Enable_Max { get { return 2; } }
        /// <summary> Returns the minimum value for Enable. [ReadOnly]</summary>
        public static byte Enable_Min { get { return 0; } }
        /// <summary> Returns the default value for Enable. [ReadOnly]</summary>
        public static byte Enable_Default { get { return 0; } }
        /// <summary> Returns the incremental value for Enable. [ReadOnly]</summary>
        public static byte Enable_Increment { get { return 1; } }
        /// <summary> Returns the decimal precision for Enable. [ReadOnly]</summary>
        public static byte Enable_Precision { get { return 1; } }

        /// <summary> Returns the read only status for Enable. [ReadOnly]</summary>
        public static bool Enable_ReadOnly { get { return false; } }
        /// <summary> Returns the array count for Enable. [ReadOnly]</summary>
        public static uint Enable_ArrayCount { get { return 0; } }
        /// <summary> Returns the description of Enable. [ReadOnly]</summary>
        public static string Enable_Description { get { return "Enable will turn on or off the delay. 0 = off, 1 = on, 2 = toggle (used in commands only)."; } }
        /// <summary> Returns the property id of Enable. [ReadOnly]</summary>
        public static uint Enable_PropertyID { get { return 65622; } }

        /// <summary> Returns the maximum value for DelayTiming. [ReadOnly]</summary>
        public static decimal DelayTiming_Max { get { return 25000m/100; } }
        /// <summary> Returns the minimum value for DelayTiming. [ReadOnly]</summary>
        public static decimal DelayTiming_Min { get { return 0m/100; } }
        /// <summary> Returns the default value for DelayTiming. [ReadOnly]</summary>
        public static decimal DelayTiming_Default { get { return 0m/100; } }
        /// <summary> Returns the incremental value for DelayTiming. [ReadOnly]</summary>
        public static decimal DelayTiming_Increment { get { return 50m/100; } }
        /// <summary> Returns the decimal precision for DelayTiming. [ReadOnly]</summary>
        public static byte DelayTiming_Precision { get { return 1; } }

        /// <summary> Returns the read only status for DelayTiming. [ReadOnly]</summary>
        public static bool DelayTiming_ReadOnly { get { return false; } }
        /// <summary> Returns the array count for DelayTiming. [ReadOnly]</summary>
        public static uint DelayTiming_ArrayCount { get { return 0; } }
        /// <summary> Returns the description of DelayTiming. [ReadOnly]</summary>
        public static string DelayTiming_Description { get { return "DelayTiming will set the amount of time in ms to delay the audio stream."; } }
        /// <summary> Returns the property id of DelayTiming. [ReadOnly]</summary>
        public static uint DelayTiming_PropertyID { get { return 65891; } }


        /// \brief Initializes a new instance of the class.
        public CDelay()
        {
            // Virtual call from the constructor: an override runs before the derived constructor
            // body, so it must not rely on anything that body sets.
            SetDefaultValues();
        }

        /// \brief Initializes a new instance of the class using another instance.
        /// \param delay The instance to copy.
        public CDelay(CDelay delay) : this()
        {
            // The chained constructor has already applied defaults, so every field is then
            // overwritten from the source.
            SetValues(delay);
        }

        /// \if SVNInformation
        private CDelay.SDelay _Delay;
        private CLocationID _LocationID = new CLocationID();

        /// \endif
        /// \brief Finalizes an instance of the class.
        ~CDelay()
        {
        }

        /// \brief Return the instance in it's default state.
        public virtual void SetDefaultValues()
        {
            ID = 0;
            // 0 is stored directly; only 2 would toggle.
            Enable = 0;
            DelayTiming = 0m/100;
            LocationID.SetDefaultValues();
        }

        /// \brief Set the values for a Delay.
        /// <param name="delay">Delay that holds values.</param>
        public void SetValues(CDelay delay)
        {
            // Goes through the setters, so values are re-checked and change events fire. A null
            // source throws NullReferenceException.
            ID = delay.ID;
            // The source's Enable was stored by the same setter and so is 0 or 1, which means this
            // copies rather than toggles.
            Enable = delay.Enable;
            DelayTiming = delay.DelayTiming;
            // Gets its own CLocationID object rather than sharing the source's reference.
            LocationID = new CLocationID(delay.LocationID);
        }

        /// \brief Check to see if this instance is meant for a specific element.
        /// \param other The instance to be compared to this object.
        /// \result returns true if equal.
                public override bool Equals(object other)
        {
            // Compares the backing fields directly, so ID, Enable, DelayTiming and the whole
            // location path must all match.
            return other is CDelay &&
                        _Delay.ID == ((CDelay)other)._Delay.ID &&
                        _Delay.Enable == ((CDelay)other)._Delay.Enable &&
                        _Delay.DelayTiming == ((CDelay)other)._Delay.DelayTiming &&
                        _LocationID.Equals(((CDelay)other)._LocationID);
        }

        /// \brief Gets the hash code for this instance.
        /// \result The hash code.
        public override int  GetHashCode()
        {
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + _Delay.ID.GetHashCode();
                hash = hash * 31 + _Delay.Enable.GetHashCode();
                hash = hash * 31 + _Delay.DelayTiming.GetHashCode();
                return hash;
            }
        }

        /// \brief Test to see if all the required information is set to contruct a valid payload
        /// \result True is returned if the instance can be converted to a valid payload.
        public virtual bool IsValid()
        {
            // Any single field passing its check is enough for true.
            return (IsValidID(_Delay.ID) ||
                    IsValidEnable(_Delay.Enable) ||
                    IsValidDelayTiming(_Delay.DelayTiming));
        }

        /// \brief Gets us payload from this object.
        /// \details Payload information is formatted correctly to send to end device.
        /// \param payload A Payload structure that contains header and payload information.
        /// \result Returns true if success.
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool result = true;
            const byte locationidCount = 2;

            C1Packet.InitPayload(out payload, (byte)Constants.EPayloadType.Delay, locationidCount);

            try
            {
                C1Packet.SPayload locationidPayload;
                _LocationID.GetPayloadData(out locationidPayload);

                uint index = 0;
                // The fixed part is 4 (ID) + 1 (Enable) + 16 (DelayTiming slot) = 21 bytes,
                // followed by the location payload. For example, a 12-byte location payload gives
                // 33 bytes.
                uint payloadLength = sizeof(uint) + sizeof(byte) + 16 + locationidPayload.Header.PayloadLength;

                payload.Payload = new byte[payloadLength];
                // Wire layout: ID, Enable, DelayTiming slot, then the nested location payload.
                // SetPayloadData reads in the same order, so both must change together.
                BitConverter.GetBytes(_Delay.ID).CopyTo(payload.Payload, index);
                index += sizeof(uint);
                payload.Payload[index++] = _Delay.Enable;
                // DelayTiming is written as a 4-byte float at the start of its 16-byte slot; the
                // rest of the slot keeps the zeros from allocation. Every 0.5 ms step up to 250 is
                // exact as a float.
                BitConverter.GetBytes(Decimal.ToSingle(_Delay.DelayTiming)).CopyTo(payload.Payload, index);
                // Skips the full 16-byte slot. SetPayloadData skips the same 16, so both sides
                // must stay in step.
                index += 16;
                C1Packet.PayloadToByteArray(locationidPayload).CopyTo(payload.Payload, index);
                index += locationidPayload.Header.PayloadLength;


                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any exception while building yields false, and payload may then hold a partly
                // filled body.
                result = false;
            }

            return result;
        }

        /// \brief Sets up this object from supplied payload information.
        /// \details Payload information is converted to properties of this class.
        /// \param payload A Payload structure that contains header and values to configure this object.
        /// \param isCopy a true value indicates that the supplied information should be copied.
        /// \result Returns true if success.
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool result = true;

            // A payload of another type is refused and leaves the object untouched.
            if (payload.Header.PayloadType == (byte)Constants.EPayloadType.Delay)
            {
                try
                {
                    uint index = 0;
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(payload.Payload, (int)index);
                    }
                    // Advanced outside the isCopy check so the later offsets stay aligned either
                    // way.
                    index += 4;
                    // Enable and DelayTiming are applied even when isCopy is set; only ID and the
                    // location follow isCopy. A received 2 toggles the current state instead of
                    // being stored.
                    Enable = payload.Payload[index++];
                    // Read as a float from the start of the slot and passed through the setter, so
                    // out-of-range values are clamped and off-grid values are dropped. A NaN or
                    // infinite float fails the decimal conversion and lands in the catch.
                    DelayTiming = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                    index += 16;
                    if (!isCopy)
                    {
                        C1Packet.SPayload locationidPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                        LocationID.SetPayloadData(locationidPayload, isCopy);
                    }
                }
                catch
                {
                    // A short or malformed buffer ends here with false. Fields assigned before the
                    // failure keep their new values.
                    result = false;
                }
            }
            else
            {
                result = false;
            }

            return result;
        }

        /// \brief Sets up the location id structure of this object.
        /// \param nodes Array of location id nodes.
        /// \param addNode Set to true if this object is to be added to location id, otherwise just combine nodes..
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // With addNode false the location id is left unchanged.
            if (addNode)
            {
                // Add this object's ID node to location id.
                CIDNode __id = new CIDNode();
                // Uses the current ID, so ID must be set before this call. A later ID change does
                // not update the node.
                __id.ObjectID = ID;
                __id.Type = (byte)Constants.EObjects.Delay;
                // create new node array, and add received nodes + one,
                CIDNode[] temp = new CIDNode[nodes.Length + 1];

                // Bring incoming id nodes into local array.
                for (int i = 0; i < nodes.Length; i++)
                {
                    temp[i] = nodes[i];
                }
                // add this object's ID node at the end of local array.
                temp[temp.Length - 1] = __id;

                LocationID.VersionNumber = 1;
                // Parent nodes come first and this object's node last, e.g. parent path [A, B]
                // gives [A, B, self] and Count 3. Count is a byte, so the path must hold at most
                // 255 nodes.
                LocationID.Count = (byte)temp.Length;
                LocationID.IDNode = temp;
                // TotalSize comes from a fresh serialization, so it must follow the Count and
                // IDNode assignments.
                C1Packet.SPayload payload;
                LocationID.GetPayloadData(out payload);
                LocationID.TotalSize = payload.Header.PayloadLength;
            }
        }

        /// \brief Gets the object that is at a location.
        /// \param locationid to refer to the specific object desired.
        /// \result The object found at the location specified. Null is returned if nothing is found.
        public virtual object GetLocalObject(CLocationID locationid)
        {
            object result = null;
            CLocationID tempid = LocationID;

            // This object's path must be a prefix of the requested one. A shorter request cannot
            // address this object or anything below it.
            if (tempid.Count <= locationid.Count)
            {
                bool __validID = true;

                // Assumes locationid.IDNode holds at least locationid.Count entries.
                for (UInt16 Index = 0; Index < tempid.Count; Index++)
                {
                    if (!tempid.IDNode[Index].Equals(locationid.IDNode[Index]))
                    {
                        __validID = false;
                        break;
                    }
                }

                if (__validID)
                {
                    // A longer path addresses a child, e.g. own [A, B] and request [A, B, C]. An
                    // equal length means this object.
                    if (locationid.Count > tempid.Count)
                    {
                        // This class has no children, so this yields null unless a subclass
                        // overrides it.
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

        /// \brief Sets the object that is at the location.
        /// \param locationid to refer to the specific object desired.
        /// \param obj is the object that is to be set at the specific location.
        /// \result True if set, otherwise false.
        public virtual bool SetLocalObject(CLocationID locationid, object obj)
        {
            bool result = false;
            CLocationID tempid = LocationID;

            if (tempid.Count <= locationid.Count)
            {
                bool __validID = true;

                for (UInt16 Index = 0; Index < tempid.Count; Index++)
                {
                    if (!tempid.IDNode[Index].Equals(locationid.IDNode[Index]))
                    {
                        __validID = false;
                        break;
                    }
                }

                if (__validID)
                {
                    if (locationid.Count > tempid.Count)
                    {
                        result = SetLocalObjectToChild(locationid, obj);
                    }
                    else if (obj is CDelay)
                    {
                        // Only a same-type object is accepted at an exact match. SetValues also
                        // replaces this object's LocationID with a copy of obj's.
                        SetValues((CDelay)obj);
                        result = true;
                    }
                }
            }

            return result;
        }

        /// \brief Gets the value from the object that is at the location.
        /// \param locationid to refer to the specific object desired.
        /// \param propertyid is which value desired from the specified object.
        /// \result Value that is requested from specified object. Null is returned if nothing is found.
        public virtual object GetValue(CLocationID locationid, uint propertyid)
        {
            object result = null;
            object localObject = GetLocalObject(locationid);

            // Values are read from this instance, not from localObject.
            if (localObject != null && localObject is CDelay)
            {
                switch (propertyid)
                {
                    // Cases are ID_PropertyID (154), Enable_PropertyID (65622) and
                    // DelayTiming_PropertyID (65891); any other id returns null.
                    case 154: result = ID; break;
                    case 65622: result = Enable; break;
                    case 65891: result = DelayTiming; break;
                }
            }

            return result;
        }
        
        /// \brief Sets the value of the property for an object that is at the location.
        /// \param locationid to refer to the specific object desired.
        /// \param propertyid is which value to set for the specified object.
        /// \param value is the value to set.
        /// \result True if set is valid, otherwise false.
        public virtual bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool result = false;
            object localObject = GetLocalObject(locationid);

            if (localObject != null && localObject is CDelay)
            {
                switch (propertyid)
                {
                    case 154: ID = Convert.ToUInt32(value); break;
                    // Convert.ToByte throws for values outside 0 to 255 before the setter can drop
                    // them. A value of 2 toggles the current state.
                    case 65622: Enable = Convert.ToByte(value); break;
                    case 65891: DelayTiming = Convert.ToDecimal(value); break;
                }
                // True means the location matched. An unknown property id, or a value the setter
                // drops, still returns true.
                result = true;
            }

            return result;
        }

        /// \if SVNInformation
        /// \brief Range and validation functions.
        /// \note Automatically generated file.
        /// \endif
        
        /// <summary>IsValidID returns true if the value incremented by the minimum can evenly divide by the increment. </summary>
        protected bool IsValidID(uint id)
        {
            bool isValid = true;

            // ID_Min is subtracted only after the range check, so it cannot wrap below zero. With
            // ID_Increment 1 every in-range value passes.
            if (id < ID_Min || id > ID_Max)
            {
                isValid = false;
            }
            else if ((id - ID_Min) % ID_Increment != 0 && id != ID_Max)
            {
                isValid = false;
            }

            return isValid;
        }
        /// <summary>IsValidEnable returns true if the value incremented by the minimum can evenly divide by the increment. </summary>
        protected bool IsValidEnable(byte enable)
        {
            bool isValid = true;

            // Accepts 0, 1 and 2. The step check never rejects while Enable_Increment is 1.
            if (enable < Enable_Min || enable > Enable_Max)
            {
                isValid = false;
            }
            else if ((enable - Enable_Min) % Enable_Increment != 0 && enable != Enable_Max)
            {
                isValid = false;
            }

            return isValid;
        }
        /// <summary>IsValidDelayTiming returns true if the value incremented by the minimum can evenly divide by the increment. </summary>
        protected bool IsValidDelayTiming(decimal delaytiming)
        {
            bool isValid = true;

            // Compared in thousandths, so 250 ms becomes 250000. Convert.ToInt64 rounds to the
            // nearest integer with ties to even, so differences below 0.0005 ms are lost.
            if (Convert.ToInt64(delaytiming * 1000) < Convert.ToInt64(DelayTiming_Min) || Convert.ToInt64(delaytiming * 1000) > Convert.ToInt64(DelayTiming_Max * 1000))
            {
                isValid = false;
            }
            else if (Convert.ToInt64(delaytiming * 1000) % Convert.ToInt64(DelayTiming_Increment * 1000) != 0 && delaytiming != DelayTiming_Max)
            {
                // Step check in thousandths: 12.5 gives 12500 % 500 = 0 and passes, while 12.3
                // gives 12300 % 500 = 300 and fails.
                isValid = false;
            }

            return isValid;
        }

        /// <summary>
        /// Compares if the location referred to is same as the location provided.
        /// </summary>
        public bool LocationIDEquals(CLocationID other)
        {
            return _LocationID.Equals(other);
        }

        /// <summary>
        /// Gets the object at the location from a child object.
        /// </summary>
        protected virtual object GetLocalObjectFromChild(CLocationID locationid)
        {
            return null;
        }

        /// <summary>
        /// Sets the object at the location on a child object.
        /// </summary>
        protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            return false;
        }

        /// <summary>
        /// Raised when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// This method is called by the Set accessor of each property.
        /// </summary>
        /// <param name="name">Name of property that is changed.</param>
        protected void OnPropertyChanged(string name)
        {
            // Copied to a local so that an unsubscribe on another thread between the null check
            // and the call cannot lead to a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
