using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;

/// \file CDanteOutput.cs
///
/// \if SVNInformation
/// \version $Revision$
/// \date $Date$
/// \endif
///
/// \brief DanteOutput class source file
///
/// \details DanteOutput class source file for the version 2 protocol.

namespace RmrProtocol_V2
{
    /// <summary>
    /// CDanteOutput object.
    /// </summary>
    public class CDanteOutput : IDanteOutput, INotifyPropertyChanged
    {
        /// \if SVNInformation
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SDanteOutput
        {
            /// Name is the user defined name that will be given to an object.
            public string Name;

            /// ID is a value that will uniquely identify an object. [Size in bytes: 4]
            public uint ID;
        }

        /// \endif
        /// <summary>Name is the user defined name that will be given to an object.</summary>
        /// <remarks>Max = 256, Min = 0, Default = 1, Increment = 1, Precision = 1, ReadOnly = False</remarks>
        public string Name
        {
            get { return _DanteOutput.Name; }
            set
            {
                string value1 = value;

                // A null name, or one longer than Name_Max (256) characters, is dropped without
                // truncation. The old name stays and no change event is raised.
                if (IsValidName(value1))
                {
                    _DanteOutput.Name = value1;
                    // Raised on every accepted assignment, even when the new name equals the old
                    // one.
                    OnPropertyChanged("Name");
                }
            }
        }

        /// <summary>ID is a value that will uniquely identify an object.</summary>
        /// <remarks>Max = 4294967000, Min = 0, Default = 0, Increment = 1, Precision = 1, ReadOnly = False</remarks>
        public uint ID
        {
            get { return _DanteOutput.ID; }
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
                    _DanteOutput.ID = value1;
                    OnPropertyChanged("ID");
                }
            }
        }

        /// <summary>Reference to master object location id.</summary>
        public CLocationID LocationID
        {
            get { return _LocationID; }
            set { _LocationID = value; }
        }

        /// <summary> Returns the maximum value for Name. [ReadOnly]</summary>
        public static uint Name_Max { get { return 256; } }
        /// <summary> Returns the minimum value for Name. [ReadOnly]</summary>
        public static uint Name_Min { get { return 0; } }
        /// <summary> Returns the default value for Name. [ReadOnly]</summary>
        public static uint Name_Default { get { return 1; } }
        /// <summary> Returns the incremental value for Name. [ReadOnly]</summary>
        public static uint Name_Increment { get { return 1; } }
        /// <summary> Returns the decimal precision for Name. [ReadOnly]</summary>
        public static byte Name_Precision { get { return 1; } }

        /// <summary> Returns the read only status for Name. [ReadOnly]</summary>
        public static bool Name_ReadOnly { get { return false; } }
        /// <summary> Returns the array count for Name. [ReadOnly]</summary>
        public static uint Name_ArrayCount { get { return 0; } }
        /// <summary> Returns the description of Name. [ReadOnly]</summary>
        public static string Name_Description { get { return "Name is the user defined name that will be given to an object."; } }
        /// <summary> Returns the property id of Name. [ReadOnly]</summary>
        public static uint Name_PropertyID { get { return 0; } }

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


        /// \brief Initializes a new instance of the class.
        public CDanteOutput()
        {
            // The backing struct starts with a null Name. This keeps it non-null even if an
            // override of the virtual SetDefaultValues does not call the Name setter.
            _DanteOutput.Name = string.Empty;

            // Virtual call from the constructor: an override runs before the derived constructor
            // body, so it must not rely on anything that body sets.
            SetDefaultValues();
        }

        /// \brief Initializes a new instance of the class using another instance.
        /// \param danteoutput The instance to copy.
        public CDanteOutput(CDanteOutput danteoutput) : this()
        {
            // The chained constructor has already applied defaults, so every field is then
            // overwritten from the source.
            SetValues(danteoutput);
        }

        /// \if SVNInformation
        private CDanteOutput.SDanteOutput _DanteOutput;
        private CLocationID _LocationID = new CLocationID();

        /// \endif
        /// \brief Finalizes an instance of the class.
        ~CDanteOutput()
        {
        }

        /// \brief Return the instance in it's default state.
        public virtual void SetDefaultValues()
        {
            Name = "";
            ID = 0;
            LocationID.SetDefaultValues();
        }

        /// \brief Set the values for a DanteOutput.
        /// <param name="danteoutput">DanteOutput that holds values.</param>
        public void SetValues(CDanteOutput danteoutput)
        {
            // Goes through the setters, so values are re-checked and change events fire. A null
            // source throws NullReferenceException.
            Name = danteoutput.Name;
            ID = danteoutput.ID;
            // Gets its own CLocationID object rather than sharing the source's reference.
            LocationID = new CLocationID(danteoutput.LocationID);
        }

        /// \brief Check to see if this instance is meant for a specific element.
        /// \param other The instance to be compared to this object.
        /// \result returns true if equal.
        public override bool Equals(object other)
        {
            // Compares the backing fields directly, so Name, ID and the whole location path must
            // all match.
            return other is CDanteOutput &&
                        _DanteOutput.Name == ((CDanteOutput)other)._DanteOutput.Name &&
                        _DanteOutput.ID == ((CDanteOutput)other)._DanteOutput.ID &&
                        _LocationID.Equals(((CDanteOutput)other)._LocationID);
        }

        /// \brief Gets the hash code for this instance.
        /// \result The hash code.
        public override int  GetHashCode()
        {
            return (_DanteOutput.Name ?? string.Empty).GetHashCode() ^ _DanteOutput.ID.GetHashCode();
        }

        /// \brief Convert to a string
        /// \result The instance formatted into a string.
        public override string ToString()
        {
            // An empty name falls back to the type name from object.ToString.
            string result = Name;
            if (result == string.Empty)
            {
                result = base.ToString();
            }
            return result;
        }

        /// \brief Test to see if all the required information is set to contruct a valid payload
        /// \result True is returned if the instance can be converted to a valid payload.
        public virtual bool IsValid()
        {
            // Any single field passing its check is enough for true.
            return (IsValidName(_DanteOutput.Name) ||
                    IsValidID(_DanteOutput.ID));
        }

        /// \brief Gets us payload from this object.
        /// \details Payload information is formatted correctly to send to end device.
        /// \param payload A Payload structure that contains header and payload information.
        /// \result Returns true if success.
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool result = true;
            const byte locationidCount = 2;

            C1Packet.InitPayload(out payload, (byte)Constants.EPayloadType.DanteOutput, locationidCount);

            try
            {
                // Wire layout: name as a nested string payload, then ID as 4 bytes, then the
                // location id as a nested payload. SetPayloadData reads in the same order, so both
                // must change together.
                C1Packet.SPayload namePayload = C1Packet.CreateStringPayload(_DanteOutput.Name, 0);
                C1Packet.SPayload locationidPayload;
                _LocationID.GetPayloadData(out locationidPayload);

                uint index = 0;
                // Body size is the sum of the three parts, e.g. a 10-byte name payload and a
                // 12-byte location payload give 10 + 4 + 12 = 26 bytes.
                uint payloadLength = namePayload.Header.PayloadLength + sizeof(uint) + locationidPayload.Header.PayloadLength;

                payload.Payload = new byte[payloadLength];
                C1Packet.PayloadToByteArray(namePayload).CopyTo(payload.Payload, index);
                index += namePayload.Header.PayloadLength;
                // BitConverter writes in machine byte order, which is little-endian on the usual
                // .NET platforms.
                BitConverter.GetBytes(_DanteOutput.ID).CopyTo(payload.Payload, index);
                index += sizeof(uint);
                C1Packet.PayloadToByteArray(locationidPayload).CopyTo(payload.Payload, index);
                index += locationidPayload.Header.PayloadLength;


                // Called only after the body has been allocated and filled.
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
            if (payload.Header.PayloadType == (byte)Constants.EPayloadType.DanteOutput)
            {
                try
                {
                    uint index = 0;
                    // The name is parsed even when isCopy is set, because index must move past it
                    // before the ID can be read.
                    C1Packet.SPayload namePayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    if (!isCopy)
                    {
                        // Decoded as UTF-8 and passed through the Name setter, so an over-long
                        // name is dropped and the old one kept.
                        Name = Encoding.UTF8.GetString(namePayload.Payload);
                    }
                    if (!isCopy)
                    {
                        // Read at the offset just past the name payload; the ID setter then clamps
                        // it.
                        ID = BitConverter.ToUInt32(payload.Payload, (int)index);
                    }
                    // Advanced outside the isCopy check so the later offsets stay aligned either
                    // way.
                    index += 4;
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
                __id.Type = (byte)Constants.EObjects.DanteOutputCard;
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
                    else if (obj is CDanteOutput)
                    {
                        // Only a same-type object is accepted at an exact match. SetValues also
                        // replaces this object's LocationID with a copy of obj's.
                        SetValues((CDanteOutput)obj);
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
            if (localObject != null && localObject is CDanteOutput)
            {
                switch (propertyid)
                {
                    // Cases are Name_PropertyID (0) and ID_PropertyID (154); any other id returns
                    // null.
                    case 0: result = Name; break;
                    case 154: result = ID; break;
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

            if (localObject != null && localObject is CDanteOutput)
            {
                switch (propertyid)
                {
                    // Convert.ToString turns null into an empty name. A value Convert.ToUInt32
                    // cannot convert throws to the caller.
                    case 0: Name = Convert.ToString(value); break;
                    case 154: ID = Convert.ToUInt32(value); break;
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
        
        /// <summary>IsValidName returns true if the value is within range. </summary>
        protected bool IsValidName(string name)
        {
            bool isValid = true;

            // Length 0 is allowed because Name_Min is 0, so only null and lengths over 256 fail.
            if (name == null || name.Length < Name_Min || name.Length > Name_Max)
            {
                isValid = false;
            }

            return isValid;
        }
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
