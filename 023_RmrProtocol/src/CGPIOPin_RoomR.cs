/*
 * Serializes, deserializes, validates and addresses a GPIO pin record made of a name, several
 * numeric IDs, a one-character port, a pin number, a pin type and a location ID. GetPayloadData
 * and SetPayloadData convert between the private _GPIOPin struct plus _LocationID and a C1Packet
 * payload, so both must agree on field order and widths. GetLocalObject matches a location path
 * against this pin's own location, and GetValue, SetValue and SetLocalObject call it before
 * touching any field. Writes go through the validating property setters, so out-of-range values
 * are dropped rather than stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;

namespace RmrProtocol
{
    public partial class CGPIOPin : IGPIOPin
    {
        #region CGPIOPin Methods
        /// <summary>
        /// Resets each field through its property setter, so the validators still apply. GPIOPort
        /// "" fails the one-character rule and PinNumber 0 fails the 1 to 25 range, so those two
        /// fields keep whatever they held before. LocationID must be non-null here.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            this.Name = "";
            this.ID = 0;
            this.DeviceID = 0;
            this.GPIOPort = "";
            this.PinNumber = 0;
            this.PhysRoomID = 0;
            this.GPIOPinType = 0;
            this.LocationID.SetDefaultValues();
        }

        /// <summary>
        /// Copies each scalar field through the validating setters, so a source value that fails
        /// validation leaves this instance's value unchanged. LocationID is assigned directly, with
        /// no validation. A null gpiopin throws NullReferenceException.
        /// </summary>
        public void SetValues(CGPIOPin gpiopin)
        {
            this.Name = gpiopin.Name;
            this.ID = gpiopin.ID;
            this.DeviceID = gpiopin.DeviceID;
            this.GPIOPort = gpiopin.GPIOPort;
            this.PinNumber = gpiopin.PinNumber;
            this.PhysRoomID = gpiopin.PhysRoomID;
            this.GPIOPinType = gpiopin.GPIOPinType;
            this.LocationID = gpiopin.LocationID;
        }

        /// <summary>
        /// Compares all seven scalar fields of the backing struct plus the location ID, and
        /// compares strings by value with ==. Null or any object that is not a CGPIOPin yields
        /// false.
        /// </summary>
        public override bool Equals(object other)
        {
            return (other is CGPIOPin &&
                this._GPIOPin.Name == ((CGPIOPin)other)._GPIOPin.Name &&
                this._GPIOPin.ID == ((CGPIOPin)other)._GPIOPin.ID &&
                this._GPIOPin.DeviceID == ((CGPIOPin)other)._GPIOPin.DeviceID &&
                this._GPIOPin.GPIOPort == ((CGPIOPin)other)._GPIOPin.GPIOPort &&
                this._GPIOPin.PinNumber == ((CGPIOPin)other)._GPIOPin.PinNumber &&
                this._GPIOPin.PhysRoomID == ((CGPIOPin)other)._GPIOPin.PhysRoomID &&
                this._GPIOPin.GPIOPinType == ((CGPIOPin)other)._GPIOPin.GPIOPinType &&
                this._LocationID.Equals(((CGPIOPin)other)._LocationID));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// True only when every scalar field passes its validator. The location ID is not checked.
        /// </summary>
        public virtual bool IsValid()
        {
            return (IsValidName(this._GPIOPin.Name) && IsValidID(this._GPIOPin.ID) && IsValidDeviceID(this._GPIOPin.DeviceID) && IsValidGPIOPort(this._GPIOPin.GPIOPort) && IsValidPinNumber(this._GPIOPin.PinNumber) && IsValidPhysRoomID(this._GPIOPin.PhysRoomID) && IsValidGPIOPinType(this._GPIOPin.GPIOPinType));
        }

        /// <summary>
        /// Builds a GPIOPin-typed payload in this order: name sub-payload, ID (4 bytes), DeviceID
        /// (4), port sub-payload, PinNumber (1), PhysRoomID (4), GPIOPinType (2), location-ID
        /// sub-payload. BitConverter writes numbers in host byte order. Returns false if any step
        /// throws; InitPayload runs before the try, so the out parameter is always assigned.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool retval = true;

            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.GPIOPin, 1);

            try
            {
                C1Packet.SPayload tmpNameStruct = C1Packet.CreateStringPayload(this._GPIOPin.Name, 0);
                C1Packet.SPayload tmpGPIOPortStruct = C1Packet.CreateStringPayload(this._GPIOPin.GPIOPort, 0);

                C1Packet.SPayload tmpLocationIDStruct;
                _LocationID.GetPayloadData(out tmpLocationIDStruct);
                                
                uint index = 0;
                // The numeric fields take 4+4+1+4+2 = 15 fixed bytes. For example, a name
                // sub-payload of 10, a port of 5 and a location of 20 give 10+4+4+5+1+4+2+20 = 50
                // bytes. If the sum fell short, a CopyTo would throw and the method would return
                // false.
                uint length = (tmpNameStruct.Header.PayloadLength + 4 + 4 + tmpGPIOPortStruct.Header.PayloadLength + 1 + 4 + 2 + tmpLocationIDStruct.Header.PayloadLength);
                
                payload.Payload = new Byte[length];
                
                C1Packet.PayloadToByteArray(tmpNameStruct).CopyTo(payload.Payload, index);
                index += tmpNameStruct.Header.PayloadLength;
		
                // ID is a uint, so GetBytes yields exactly the 4 bytes reserved here. These widths
                // must stay in step with the ToUInt32 and ToUInt16 reads in SetPayloadData.
                BitConverter.GetBytes(this._GPIOPin.ID).CopyTo(payload.Payload, index);
                index += 4;
		
                BitConverter.GetBytes(this._GPIOPin.DeviceID).CopyTo(payload.Payload, index);
                index += 4;
		
                C1Packet.PayloadToByteArray(tmpGPIOPortStruct).CopyTo(payload.Payload, index);
                index += tmpGPIOPortStruct.Header.PayloadLength;
		
                // PinNumber is a byte and is stored raw in the single byte counted in the length.
                payload.Payload[index++] = this._GPIOPin.PinNumber;
		
                BitConverter.GetBytes(this._GPIOPin.PhysRoomID).CopyTo(payload.Payload, index);
                index += 4;
		
                // GPIOPinType is a ushort, which gives the 2 bytes counted in the length.
                BitConverter.GetBytes(this._GPIOPin.GPIOPinType).CopyTo(payload.Payload, index);
                index += 2;
		
                C1Packet.PayloadToByteArray(tmpLocationIDStruct).CopyTo(payload.Payload, index);
                index += tmpLocationIDStruct.Header.PayloadLength;

		        // Runs last, once the whole body is written.
		        C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                retval = false;
            }

            return retval;
        }

        /// <summary>
        /// Reads fields in the same order and widths that GetPayloadData writes them. With isCopy
        /// true, Name, ID and the location ID are kept and only the other fields are taken from the
        /// payload. Returns false with nothing changed for any other payload type. If parsing
        /// throws it also returns false, but fields already assigned stay changed.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool retval = true;

            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.GPIOPin)
            {
                try
                {
                    uint index = 0;
                    // ByteArrayToPayload moves index past the name sub-payload. Every later offset
                    // depends on this call, so it runs even when the name is not used.
                    C1Packet.SPayload tmpNameStruct = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
					if (!isCopy)
						this.Name = System.Text.Encoding.UTF8.GetString(tmpNameStruct.Payload);
	                
					if (!isCopy)
						this.ID = BitConverter.ToUInt32(payload.Payload, (int)index);
                    // The 4 ID bytes are skipped even in copy mode so that DeviceID is read from
                    // the right offset.
                    index += 4;
						
					// Goes through the setter, so an out-of-range value, for example one above
					// 4294967040, is silently dropped.
					this.DeviceID = BitConverter.ToUInt32(payload.Payload, (int)index);
                    index += 4;
                
                    C1Packet.SPayload tmpGPIOPortStruct = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    this.GPIOPort = System.Text.Encoding.UTF8.GetString(tmpGPIOPortStruct.Payload);
                
                    // A pin byte of 0 or above 25 is dropped by the setter, but index still
                    // advances.
                    this.PinNumber = payload.Payload[index++];
                
                    this.PhysRoomID = BitConverter.ToUInt32(payload.Payload, (int)index);
                    index += 4;
                
                    this.GPIOPinType = BitConverter.ToUInt16(payload.Payload, (int)index);
                    index += 2;
                
					// The location ID comes last in the buffer, so skipping it in copy mode needs
					// no index adjustment.
					if (!isCopy)
					{
						C1Packet.SPayload tmpLocationIDStruct = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    	_LocationID.SetPayloadData(tmpLocationIDStruct, isCopy);
					}
		        }
                catch
                {
                    retval = false;
                }
            }
            else
            {
                retval = false;
            }

            return retval;
        }

        /// <summary>
        /// Appends a node for this pin (its current ID, object type GPIOPin) to a copy of nodes and
        /// makes the result this pin's location ID; the passed array is left untouched. For
        /// example, two parent nodes give a Count of 3 with this pin's node last. ID is captured at
        /// call time, so set it first. Does nothing when addNode is false. nodes must not be null.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode)
            {
                CIDNode newNode = new CIDNode();
                newNode.ObjectID = this.ID;
                newNode.Type = (ushort)Constants.EObjects.GPIOPin;

                CIDNode[] tmpNodes = new CIDNode[nodes.Length + 1];

                for (int i = 0; i < nodes.Length; i++)
                {
                    tmpNodes[i] = nodes[i];
                }

                tmpNodes[tmpNodes.Length - 1] = newNode;

                _LocationID.VersionNumber = 1;
                // Count is stored as a byte, cast from the array length.
                _LocationID.Count = (byte)(tmpNodes.Length);
                _LocationID.IDNode = tmpNodes;

                // TotalSize comes from serializing the new location ID and taking its payload
                // length. This must run after IDNode and Count are set.
                C1Packet.SPayload tmpLocationIDStruct;
                _LocationID.GetPayloadData(out tmpLocationIDStruct);
                _LocationID.TotalSize = tmpLocationIDStruct.Header.PayloadLength;
            }
        }
        #endregion


        #region Get/Set Methods

        /// <summary>
        /// Returns this pin when its location path equals locationid. A longer path whose leading
        /// nodes match goes to GetLocalObjectFromChild, and anything else returns null. For
        /// example, with our path [A,B]: [A,B] gives this, [A,B,C] goes to the child lookup, and
        /// [A,X] or [A] give null.
        /// </summary>
        public virtual object GetLocalObject(CLocationID locationid)
        {
            object retObj = null;
            CLocationID locationID = this.LocationID;

            // A shorter query cannot address this pin or anything below it, so only paths at least
            // as long are compared.
            if (locationID.Count <= locationid.Count)
            {
                bool equal = true;

                for (ushort i = 0; i < locationID.Count; i++)
                {
                    if (!locationID.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        equal = false;
                        break;
                    }
                }

                if (equal)
                {
                    if (locationid.Count > locationID.Count)
                    {
                        retObj = GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        retObj = this;
                    }
                }

            }

            return retObj;
        }

        /// <summary>
        /// Uses the same prefix matching as GetLocalObject. On an exact match it copies obj's
        /// fields in through SetValues, and returns false when obj is not a CGPIOPin.
        /// </summary>
        public virtual bool SetLocalObject(CLocationID locationid, object obj)
        {
            bool retVal = false;
            CLocationID locationID = this.LocationID;

            if (locationID.Count <= locationid.Count)
            {
                bool equal = true;

                for (ushort i = 0; i < locationID.Count; i++)
                {
                    if (!locationID.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        equal = false;
                        break;
                    }
                }

                if (equal)
                {
                    if (locationid.Count > locationID.Count)
                    {
                        retVal = SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        if (obj is CGPIOPin)
                        {
                            this.SetValues((CGPIOPin)obj);
                            retVal = true;
                        }
                    }
                }

            }

            return retVal;
        }

        /// <summary>
        /// Property IDs are the values of the static *_PropertyID members. Returns the boxed field
        /// value of this instance. Returns null when the location does not resolve, the resolved
        /// object is not a CGPIOPin, or the ID is unknown.
        /// </summary>
        public virtual object GetValue(CLocationID locationid, uint propertyid)
        {
            object retObj = null;

            object localObj = GetLocalObject(locationid);

            if (localObj != null)
            {
                if (localObj is CGPIOPin)
                {
                    switch (propertyid)
                    {
                        case 0: retObj = this.Name; break;
                        case 154: retObj = this.ID; break;
                        case 65792: retObj = this.DeviceID; break;
                        case 65793: retObj = this.GPIOPort; break;
                        case 65794: retObj = this.PinNumber; break;
                        case 65795: retObj = this.PhysRoomID; break;
                        case 65796: retObj = this.GPIOPinType; break;
                        default: break;
                    }
                }
            }

            return retObj;
        }

        /// <summary>
        /// Converts value with Convert and assigns it through the validating setter. A failed
        /// conversion, such as Convert.ToByte(300), throws OverflowException to the caller. Returns
        /// true whenever the location resolves to a CGPIOPin, even if the setter rejected the value
        /// or the ID matched no case.
        /// </summary>
        public virtual bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool retVal = false;

            object localObj = GetLocalObject(locationid);

            if (localObj != null)
            {
                if (localObj is CGPIOPin)
                {
                    switch (propertyid)
                    {
                        case 0: this.Name = Convert.ToString(value); break;
                        case 154: this.ID = Convert.ToUInt32(value); break;
                        case 65792: this.DeviceID = Convert.ToUInt32(value); break;
                        case 65793: this.GPIOPort = Convert.ToString(value); break;
                        case 65794: this.PinNumber = Convert.ToByte(value); break;
                        case 65795: this.PhysRoomID = Convert.ToUInt32(value); break;
                        case 65796: this.GPIOPinType = Convert.ToUInt16(value); break;
                        default: break;
                    }

                    retVal = true;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Accepts any non-null string of at most 256 characters, the empty string included.
        /// </summary>
        protected bool IsValidName(string name)
        {
            bool retVal = true;

            if (name == null || name.Length < 0 || (name.Length > 256))
            {
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Accepts 0 through 4294967040. For example, 4294967041 and uint.MaxValue are rejected.
        /// </summary>
        protected bool IsValidID(uint id)
        {
            bool retVal = true;

            if (((id < 0) || (id > 4294967040)))
            {
                retVal = false;
            }
            else if (((id - 0) % 1) != 0 && !(id == 4294967040))
            {
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Same 0 through 4294967040 range as IsValidID.
        /// </summary>
        protected bool IsValidDeviceID(uint deviceid)
        {
            bool retVal = true;

            if (((deviceid < 0) || (deviceid > 4294967040)))
            {
                retVal = false;
            }
            else if (((deviceid - 0) % 1) != 0 && !(deviceid == 4294967040))
            {
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Only a string of exactly one character passes; null, "" and "AB" all fail.
        /// </summary>
        protected bool IsValidGPIOPort(string gpioport)
        {
            bool retVal = true;

            if (gpioport == null || gpioport.Length < 1 || (gpioport.Length > 1))
            {
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Accepts 1 through 25; 0 and 26 fail.
        /// </summary>
        protected bool IsValidPinNumber(byte pinnumber)
        {
            bool retVal = true;

            if (((pinnumber < 1) || (pinnumber > 25)))
            {
                retVal = false;
            }
            else if (((pinnumber - 1) % 1) != 0 && !(pinnumber == 25))
            {
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Same 0 through 4294967040 range as the ID checks.
        /// </summary>
        protected bool IsValidPhysRoomID(uint physroomid)
        {
            bool retVal = true;

            if (((physroomid < 0) || (physroomid > 4294967040)))
            {
                retVal = false;
            }
            else if (((physroomid - 0) % 1) != 0 && !(physroomid == 4294967040))
            {
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// The bounds span the whole ushort range, so every value passes.
        /// </summary>
        protected bool IsValidGPIOPinType(ushort gpiopintype)
        {
            bool retVal = true;

            if (((gpiopintype < 0) || (gpiopintype > 65535)))
            {
                retVal = false;
            }
            else if (((gpiopintype - 0) % 1) != 0 && !(gpiopintype == 65535))
            {
                retVal = false;
            }

            return retVal;
        }

        #endregion


        #region LocationID Methods

        public bool LocationIDEquals(CLocationID other)
        {
            bool retVal = true;

            // Delegates entirely to CLocationID.Equals on this pin's location.
            retVal = this._LocationID.Equals(other);

            return retVal;
        }

        #endregion


        #region Abstract Methods

        /// <summary>
        /// Hook for locations deeper than this pin's own. Here it returns null, so deeper paths
        /// resolve to nothing unless a subclass overrides it.
        /// </summary>
        protected virtual object GetLocalObjectFromChild(CLocationID locationid)
        {
            return null;
        }

        /// <summary>
        /// Counterpart hook for SetLocalObject; here it returns false, so deeper writes fail.
        /// </summary>
        protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            return false;
        }

        #endregion

        // Create the event handler.
        public event PropertyChangedEventHandler PropertyChanged;

        // Create the OnPropertyChanged method to raise the event.
        protected void OnPropertyChanged(string name)
        {
            // Property setters call this only after a value passes validation; with no handler
            // attached nothing happens.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }

}
