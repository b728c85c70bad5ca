using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace RmrProtocol
{
    public class CClassDOutput : COutput, IClassDOutput, INotifyPropertyChanged
    {
        #region Construction

        public CClassDOutput()
        {
            // Assign the default values to all properties.
            SetDefaultValues();
        }

        public CClassDOutput(CClassDOutput classdoutput)
            : this()
        {
            // Copy the values of the specified object to its properties.
            SetValues(classdoutput);
        }

        /// <summary>
        /// The finalizer has an empty body.
        /// </summary>
        ~CClassDOutput()
        {
        }

        public override void SetDefaultValues()
        {
            // Assign the default values to all properties.
            base.SetDefaultValues();
            
            // No additional properties.
        }


        public void SetValues(CClassDOutput classdoutput)
        {
            // Copy the values of the specified object to properties.
            base.SetValues(classdoutput);
        }

        #endregion

        #region Operators

        /// <summary>
        /// Two objects are equal only if both are CClassDOutput and the base fields are equal. A
        /// COutput of another subtype with the same values does not count as equal.
        /// </summary>
        public override bool Equals(object other)
        {
            bool b = false;

            if (other is CClassDOutput)
            {
                if (base.Equals(other) == true)
                {
                    b = true;
                }
            }

            return b;
        }

        /// <summary>
        /// The hash comes from the base only, which fits Equals because this class adds no fields.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion

        #region Functions

        public override bool IsValid()
        {
            return base.IsValid();
        }

        public override bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool ret = true;

            // The type 58 written here is the value SetPayloadData checks for, so the two numbers
            // must stay equal.
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.ClassDOutput, 1);

            try
            {
                // Serialize base class object.
                C1Packet.SPayload payload1;
                base.GetPayloadData(out payload1);

                // Add payload1 data.
                uint i = 0;
                uint i1 = payload1.Header.PayloadLength;
                // The outer payload holds nothing but the serialized base packet, so its buffer is
                // exactly the base payload length. This class adds no fields of its own to the
                // wire format.
                payload.Payload = new byte[i1];
                C1Packet.PayloadToByteArray(payload1).CopyTo(payload.Payload, i);
                i += payload1.Header.PayloadLength;

                // Calculate total payload length.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                ret = false;
            }

            return ret;
        }

        public override bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool ret = true;

            // GetPayloadData tags the packet with type 58, so only a payload built by that method
            // is read; any other type returns false and leaves this object unchanged.
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.ClassDOutput)
            {
                try
                {
                    uint i = 0;

                    // Read in payload1 data.
                    C1Packet.SPayload payload1 = C1Packet.ByteArrayToPayload(payload.Payload, ref i);

                    // Deserialize base class object.
                    base.SetPayloadData(payload1, isCopy);
                }
                catch
                {
                    // A malformed or short buffer raises an exception while parsing, and it is
                    // reported as false. The base class may already have taken some values by
                    // then.
                    ret = false;
                }
            }
            else
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// When addNode is false, the nodes argument is not used, and the base class gets the path
        /// already stored in LocationID.
        /// </summary>
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode)
            {
                CIDNode cidNode = new CIDNode();
                cidNode.ObjectID = ID;
                cidNode.Type = (byte)Constants.EObjects.Channel;

                // Copy IDNode of each element in the specified list of nodes to new array, and the IDNode of this CClassDOutput object.
                CIDNode[] cidNodeArray = new CIDNode[nodes.Length + 1];
                C1Packet.SPayload payload;
                for (int i = 0; i < nodes.Length; i++)
                {
                    cidNodeArray[i] = nodes[i];
                }
                // This channel's own node always goes last, so a path with N parent nodes becomes
                // N + 1 nodes long. For example, 3 parent nodes give Count 4.
                cidNodeArray[cidNodeArray.Length - 1] = cidNode;

                // Set node list of this object.
                LocationID.VersionNumber = 1;
                // Count is a byte, so a path longer than 255 nodes would wrap around.
                LocationID.Count = (byte)cidNodeArray.Length;
                LocationID.IDNode = cidNodeArray;

                // Update the total size of the location id.
                LocationID.GetPayloadData(out payload);
                LocationID.TotalSize = payload.Header.PayloadLength;
            }

            // Set node list of base class.
            base.SetLocationNodes(LocationID.IDNode, false);
        }

        /// <summary>
        /// Returns this object when locationid matches its path exactly, and asks the child lookup
        /// when locationid is longer and starts with this path. Otherwise it returns null.
        /// </summary>
        public override Object GetLocalObject(CLocationID locationid)
        {
            Object obj = null;

            CLocationID cl = this.LocationID;

            // Compare the count of IDNode of specified locationid to local object's, to ensure that the 
            // local count of IDNode is equal or larger than that of specified locationid.
            if (cl.Count <= locationid.Count)
            {
                bool b = true;

                // Compare each IDNode in specified locationid to each IDNode of local object.
                for (ushort i = 0; i < cl.Count; i++)
                {
                    // Compare IDNodee
                    if (cl.IDNode[i].Equals(locationid.IDNode[i]) == false)
                    {
                        b = false;
                        break;
                    }
                }

                if (b == true)
                {
                    // Any nodes beyond this object's own path pick out a descendant. For example,
                    // with a 4-node local path and a 5-node request, the fifth node selects the
                    // child.
                    if (locationid.Count > cl.Count)
                    {
                        // If the count of ID node of specified locationid is larger than that of local object, the specified object is indicted by the child node of local object.
                        obj = GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        // Reference to this object.
                        obj = this;
                    }
                }
            }

            return obj;
        }

        /// <summary>
        /// Uses the same path matching as GetLocalObject. An exact match copies values only from
        /// another CClassDOutput, and any other object type returns false.
        /// </summary>
        public override bool SetLocalObject(CLocationID locationid, Object obj)
        {
            bool ret = false;
            
            CLocationID cl = this.LocationID;

            // Compare the count of IDNode of specified locationid to local object's, to ensure that the 
            // local count of IDNode is equal or larger than that of specified locationid.
            if (cl.Count <= locationid.Count)
            {
                bool b = true;

                // Compare each IDNode in specified locationid to each IDNode of local object.
                for (ushort i = 0; i < cl.Count; i++)
                {
                    // Compare IDNodee
                    if (cl.IDNode[i].Equals(locationid.IDNode[i]) == false)
                    {
                        b = false;
                        break;
                    }
                }

                if (b == true)
                {
                    if (locationid.Count > cl.Count)
                    {
                        // If the count of ID node of specified locationid is larger than that of local object, the specified object is indicted by the child node of local object.
                        ret = SetLocalObjectToChild(locationid, obj);                        
                    }
                    else
                    {
                        // Set the values of specified object to properties of this.
                        if (obj is CClassDOutput)
                        {
                            SetValues((CClassDOutput)obj);
                            ret = true;
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Get the property value as an object by property identifier of specified local object.
        /// </summary>
        /// <param locationid="CLocationID">Specifies the global object node to retrieve.</param>
        /// <param propertyid="uint">Specifies the property item of the local object to retrieve.</param>
        /// <returns>Returns the property value of the object.</returns>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object obj = null;

            object obj1 = GetLocalObject(locationid);
            if (obj1 != null)
            {
                if (obj1 is CClassDOutput)
                {
                    switch (propertyid)
                    {
                        default:
                            // Get the specified property of the base.
                            obj = base.GetValue(locationid, propertyid);
                            break;
                    }
                }
            }

            return obj;
        }

        /// <summary>
        /// Set the value to a property by property identifier of specified local object.
        /// </summary>
        /// <param locationid="CLocationID">Specifies the global object node to set.</param>
        /// <param propertyid="uint">Specifies the property item of the local object to set.</param>
        /// <param value="object">Specifies the value of the property item to set.</param>
        /// <returns>True if the value was set to the property, false if not.</returns>
        public override bool SetValue(CLocationID locationid, uint propertyid, Object value)
        {
            bool ret = false;

            object obj = GetLocalObject(locationid);
            if (obj != null)
            {
                if (obj is CClassDOutput)
                {
                    switch (propertyid)
                    {
                        default:
                            // Set the specified property value to the base.
                            ret = base.SetValue(locationid, propertyid, value);
                            break;
                    }
                }
            }

            return ret;
        }

        protected Object GetLocalObjectFromChild(CLocationID locationid)
        {
            Object obj = null;
            
            obj = base.GetLocalObjectFromChild(locationid);

            return obj;
        }

        protected bool SetLocalObjectToChild(CLocationID locationid, Object obj)
        {
            bool ret = false;

            ret = base.SetLocalObjectToChild(locationid, obj);

            return ret;
        }

        #endregion
    }
}
