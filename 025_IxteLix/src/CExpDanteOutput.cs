/*
 * Holds one ExpDanteOutput object with a name, a numeric ID, a secondary name and a CLocationID
 * path, and raises change notifications when they are set. The property setters check values
 * before storing them, and SetDefaultValues, SetValues and SetPayloadData all go through those
 * setters. GetPayloadData writes the fields into a C1Packet payload in a fixed order, and
 * SetPayloadData reads them back in that same order. SetLocationNodes builds this object's
 * location path; GetLocalObject, SetLocalObject, GetValue and SetValue then route a requested
 * CLocationID and property ID to this instance, or to a child hook when the path reaches deeper.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace IxteLix
{
    public class CExpDanteOutput : IExpDanteOutput, INotifyPropertyChanged
    {
        /// <summary>
        /// In this class the struct is only field storage that backs the three scalar properties;
        /// the location path is kept separately in _LocationID.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        private struct SExpDanteOutput
        {
            public string Name; //!< Name is the user defined name that will be given to an object.
            public uint ID; //!< ID is a value that will uniquely identify an object.
            public string SecondaryName; //!< SecondaryName is the user defined name that will be given to an object.
        }
        private SExpDanteOutput _ExpDanteOutput = new SExpDanteOutput();
        private CLocationID _LocationID = new CLocationID();
        /// <summary>
        /// When false, OnPropertyChanged raises nothing; SetPayloadData clears it for the length of
        /// a bulk update and then sets it back.
        /// </summary>
        private bool _SendNotification = true;

        public CExpDanteOutput()
        {
            // Both strings are set to empty first, so the struct never holds null before the
            // setters and validators run.
            _ExpDanteOutput.Name = string.Empty;
            _ExpDanteOutput.SecondaryName = string.Empty;
            SetDefaultValues();
        }

        /// <summary>
        /// The chained constructor sets defaults first, then SetValues copies the source's fields
        /// over them.
        /// </summary>
        public CExpDanteOutput(CExpDanteOutput expdanteoutput)
            : this()
        {
            SetValues(expdanteoutput);
        }

        ~CExpDanteOutput()
        {
        }

        #region Properties
        public string Name
        {
            get
            {
                return _ExpDanteOutput.Name;
            }
            set
            {
                // A value that fails validation (null or longer than 256 characters) is ignored
                // without error or notification, and the old name stays.
                if (IsValidName(value))
                {
                    _ExpDanteOutput.Name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        public uint ID
        {
            get
            {
                return _ExpDanteOutput.ID;
            }
            set
            {
                // Values above ID_Max are clamped rather than rejected; for example, 4294967295 is
                // stored as 4294967000.
                if (value > 4294967000)
                    value = 4294967000;

                if (value < 0)
                    value = 0;

                if (IsValidID(value))
                {
                    _ExpDanteOutput.ID = value;
                    OnPropertyChanged("ID");
                }
            }
        }

        public string SecondaryName
        {
            get
            {
                return _ExpDanteOutput.SecondaryName;
            }
            set
            {
                if (IsValidSecondaryName(value))
                {
                    _ExpDanteOutput.SecondaryName = value;
                    OnPropertyChanged("SecondaryName");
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
                // The reference is stored as given and no change notification is raised.
                _LocationID = value;
            }
        }

        /// <summary>
        /// These static descriptors state the limits the validators check; the *_PropertyID values
        /// are the keys that the GetValue and SetValue switches use.
        /// </summary>
        public static uint Name_Max { get { return 256; } }
        public static uint Name_Min { get { return 0; } }
        public static uint Name_Default { get { return 1; } }
        public static uint Name_Increment { get { return 1; } }
        public static byte Name_Precision { get { return 1; } }
        public static bool Name_ReadOnly { get { return false; } }
        public static uint Name_ArrayCount { get { return 0; } }
        public static string Name_Description { get { return "Name is the user defined name that will be given to an object."; } }
        public static uint Name_PropertyID { get { return 0; } }

        public static uint ID_Max { get { return 4294967000; } }
        public static uint ID_Min { get { return 0; } }
        public static uint ID_Default { get { return 0; } }
        public static uint ID_Increment { get { return 1; } }
        public static byte ID_Precision { get { return 1; } }
        public static bool ID_ReadOnly { get { return false; } }
        public static uint ID_ArrayCount { get { return 0; } }
        public static string ID_Description { get { return "ID is a value that will uniquely identify an object."; } }
        public static uint ID_PropertyID { get { return 0x9A; } }

        public static uint SecondaryName_Max { get { return 64; } }
        public static uint SecondaryName_Min { get { return 0; } }
        public static uint SecondaryName_Default { get { return 1; } }
        public static uint SecondaryName_Increment { get { return 1; } }
        public static byte SecondaryName_Precision { get { return 1; } }
        public static bool SecondaryName_ReadOnly { get { return false; } }
        public static uint SecondaryName_ArrayCount { get { return 0; } }
        public static string SecondaryName_Description { get { return "SecondaryName is the user defined name that will be given to an object."; } }
        public static uint SecondaryName_PropertyID { get { return 0x10171; } }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Each value goes through its property setter, so a subscribed listener gets one
        /// notification per field.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            Name = "";
            ID = 0;
            SecondaryName = "";


            LocationID.SetDefaultValues();
        }

        public void SetValues(CExpDanteOutput expdanteoutput)
        {
            this.Name = expdanteoutput.Name;
            this.ID = expdanteoutput.ID;
            this.SecondaryName = expdanteoutput.SecondaryName;


            // A new CLocationID is built from the source's location, so the two instances do not
            // hold the same location reference.
            this.LocationID = new CLocationID(expdanteoutput.LocationID);
        }

        /// <summary>
        /// Equality compares the three scalar fields and the location path.
        /// </summary>
        public override bool Equals(object other)
        {
            return (
                other is CExpDanteOutput &&
                _ExpDanteOutput.Name == ((CExpDanteOutput)other)._ExpDanteOutput.Name && 
                _ExpDanteOutput.ID == ((CExpDanteOutput)other)._ExpDanteOutput.ID && 
                _ExpDanteOutput.SecondaryName == ((CExpDanteOutput)other)._ExpDanteOutput.SecondaryName && 

                _LocationID.Equals(((CExpDanteOutput)other)._LocationID)
                );
        }

        /// <summary>
        /// The hash covers only the three scalar fields, so two objects that are equal under Equals
        /// also produce the same hash. Null strings hash as empty, and unchecked lets the multiply
        /// by 31 wrap on overflow without throwing.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = (_ExpDanteOutput.Name ?? string.Empty).GetHashCode();
                hash = (hash * 31) + _ExpDanteOutput.ID.GetHashCode();
                hash = (hash * 31) + (_ExpDanteOutput.SecondaryName ?? string.Empty).GetHashCode();
                return hash;
            }
        }

        public override string ToString()
        {
            // An empty name falls back to base.ToString(), which gives the full type name.
            string retvar = Name;
            if (retvar == string.Empty)
                retvar = base.ToString();

            return retvar;
        }

        public virtual bool IsValid()
        {
            bool retvar = true;

            if (!IsValidName(_ExpDanteOutput.Name) && !IsValidID(_ExpDanteOutput.ID) && !IsValidSecondaryName(_ExpDanteOutput.SecondaryName))
            {
                retvar = false;
            }

            return retvar;
        }

        /// <summary>
        /// Layout: Name sub-payload, then 4 bytes of ID in host byte order from BitConverter, then
        /// SecondaryName sub-payload, then LocationID sub-payload. SetPayloadData must read the
        /// fields in exactly this order.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool retvar = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.ExpDanteOutput, 3);

            uint offset = 0;

            try
            {
                C1Packet.SPayload pname = C1Packet.CreateStringPayload(_ExpDanteOutput.Name, 0);
                C1Packet.SPayload psecondaryname = C1Packet.CreateStringPayload(_ExpDanteOutput.SecondaryName, 0);
                C1Packet.SPayload plocationid;
                _LocationID.GetPayloadData(out plocationid);


                // The buffer size is the sum of the three sub-payload lengths plus 4 bytes for the
                // ID; each copy moves offset forward by the same amounts.
                uint totalsize = (pname.Header.PayloadLength + 4 + psecondaryname.Header.PayloadLength + plocationid.Header.PayloadLength);

                payload.Payload = new byte[totalsize];
                C1Packet.PayloadToByteArray(pname).CopyTo(payload.Payload, offset);
                offset += pname.Header.PayloadLength;

                BitConverter.GetBytes(_ExpDanteOutput.ID).CopyTo(payload.Payload, offset);
                offset += 4;

                C1Packet.PayloadToByteArray(psecondaryname).CopyTo(payload.Payload, offset);
                offset += psecondaryname.Header.PayloadLength;
                C1Packet.PayloadToByteArray(plocationid).CopyTo(payload.Payload, offset);
                offset += plocationid.Header.PayloadLength;



                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                retvar = false;
            }

            return retvar;
        }

        /// <summary>
        /// With isCopy set, Name, ID and the location are left unchanged while SecondaryName is
        /// still assigned. With sendNotifications false, per-field events are held back and one
        /// "ExpDanteOutput" event is raised at the end.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
        {
            bool retvar = true;

            // A payload of any other type is rejected at once, and no field is touched.
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.ExpDanteOutput) // Make sure we are dealing with the correct object
            {
                try
                {
                    if (!sendNotifications)
                        _SendNotification = false;

                    uint offset = 0;

                    // ByteArrayToPayload moves offset past the sub-payload it reads, so each
                    // following read starts where the previous field ended.
                    C1Packet.SPayload pname = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    if (!isCopy)
                    {
                        Name = Encoding.UTF8.GetString(pname.Payload);
                    }

                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(payload.Payload, (int)offset);
                    }
                    // Offset moves past the 4 ID bytes even when isCopy skips the assignment, so
                    // the later fields are still read from the right position.
                    offset += 4;

                    C1Packet.SPayload psecondaryname = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    SecondaryName = Encoding.UTF8.GetString(psecondaryname.Payload);

                    C1Packet.SPayload plocationid = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    if (!isCopy)
                    {
                        LocationID.SetPayloadData(plocationid, isCopy, sendNotifications);
                    }

                    // Notifications are turned back on before the summary event is raised, because
                    // OnPropertyChanged checks _SendNotification and would drop the event
                    // otherwise.
                    if (!sendNotifications)
                    {
                        _SendNotification = true;
                        OnPropertyChanged("ExpDanteOutput");
                    }
                }
                catch
                {
                    // Notifications are turned back on after a failure too, so a bad payload does
                    // not leave the object silent.
                    if (!sendNotifications)
                        _SendNotification = true;
                    retvar = false;
                }
            }
            else
            {
                retvar = false;
            }

            return retvar;
        }


        /// <summary>
        /// Builds this object's path by appending one node to the parent's nodes. For example, a
        /// parent path of 2 nodes becomes 3, and the last node carries the current ID and the
        /// ExpDanteOutput type. ID is read at call time, so it must already be set.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode)
            {
                CIDNode node = new CIDNode();
                node.ObjectID = ID;
                node.Type = (ushort)Constants.EObjects.ExpDanteOutput;

                // The parent array is copied into a new one, so the caller's array is not changed.
                CIDNode[] newNodes = new CIDNode[nodes.Length + 1];
                for (int index = 0; index < nodes.Length; ++index)
                {
                    newNodes[index] = nodes[index];
                }
                newNodes[newNodes.Length - 1] = node;

                LocationID.VersionNumber = 1;
                // The count is stored as a byte, so a path longer than 255 nodes would wrap.
                LocationID.Count = (byte)newNodes.Length;
                LocationID.IDNode = newNodes;

                C1Packet.SPayload payload;
                // The location is serialized here only so that its encoded length can be stored in
                // TotalSize.
                LocationID.GetPayloadData(out payload);
                LocationID.TotalSize = payload.Header.PayloadLength;
            }
        }

        /// <summary>
        /// Returns this instance when locationid equals this object's path, passes it to the child
        /// hook when this path is a strict prefix of it, and returns null otherwise. For example,
        /// with an own path of 3 nodes: a 3-node match returns this, a 4-node request with the same
        /// first 3 nodes goes to the child hook, and a 2-node request returns null.
        /// </summary>
        public virtual object GetLocalObject(CLocationID locationid)
        {
            object retvar = null;

            CLocationID l = this.LocationID;
            // The check assumes locationid.IDNode has at least l.Count entries, because it indexes
            // the array up to that count.
            if (l.Count <= locationid.Count)
            {
                // Check to see if this CLocationID is part of this Plugin (the top level management object) first
                bool islocal = true;
                for (ushort index = 0; index < l.Count; ++index)
                {
                    if (!l.IDNode[index].Equals(locationid.IDNode[index]))
                    {
                        islocal = false;
                        break;
                    }
                }

                if (islocal == true)
                {
                    if (locationid.Count > l.Count)
                    {
                        // This locationid is for some other object that isn't a Property of this Plugin
                        retvar = GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        retvar = this;
                    }
                }
            }
            return retvar;
        }

        /// <summary>
        /// Uses the same prefix match as GetLocalObject. On an exact match, the values are copied
        /// from obj only when obj is a CExpDanteOutput; any other object gives false.
        /// </summary>
        public virtual bool SetLocalObject(CLocationID locationid, object obj)
        {
            bool retvar = false;

            CLocationID l = this.LocationID;
            if (l.Count <= locationid.Count)
            {
                // Check to see if this CLocationID is part of this Plugin (the top level management object) first
                bool islocal = true;
                for (ushort index = 0; index < l.Count; ++index)
                {
                    if (!l.IDNode[index].Equals(locationid.IDNode[index]))
                    {
                        islocal = false;
                        break;
                    }
                }

                if (islocal == true)
                {
                    if (locationid.Count > l.Count)
                    {
                        // This locationid is for some other object that isn't a Property of this Plugin
                        retvar = SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        if (obj is CExpDanteOutput)
                        {
                            SetValues((CExpDanteOutput)obj);
                            retvar = true;
                        }
                    }
                }
            }
            return retvar;
        }

        /// <summary>
        /// The switch keys match the *_PropertyID constants. An unknown property ID, or a location
        /// that does not resolve, gives null.
        /// </summary>
        public virtual object GetValue(CLocationID locationid, uint propertyid)
        {
            object retvar = null;
            object obj = GetLocalObject(locationid);

            if (obj != null)
            {
                if (obj is CExpDanteOutput)
                {
                    switch (propertyid)
                    {
                        case 0x0:
                            // The value is read from this instance, whatever object the lookup
                            // returned.
                            retvar = Name;
                            break;
                        case 0x9A:
                            retvar = ID;
                            break;
                        case 0x10171:
                            retvar = SecondaryName;
                            break;
                        default:
                            break;
                    }
                }
            }
            return retvar;
        }

        /// <summary>
        /// Returns true once the location resolves to a CExpDanteOutput, even for an unknown
        /// property ID or a value the setter quietly rejects.
        /// </summary>
        public virtual bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool retvar = false;
            object obj = GetLocalObject(locationid);

            if (obj != null)
            {
                if (obj is CExpDanteOutput)
                {
                    switch (propertyid)
                    {
                        case 0x0:
                            // Convert.ToUInt32 throws for negative or non-numeric input, and
                            // nothing here catches it, so the exception reaches the caller.
                            Name = Convert.ToString(value);
                            break;
                        case 0x9A:
                            ID = Convert.ToUInt32(value);
                            break;
                        case 0x10171:
                            SecondaryName = Convert.ToString(value);
                            break;
                        default:
                            break;
                    }
                    retvar = true;
                }
            }

            return retvar;
        }

        /// <summary>
        /// Accepts any non-null string of up to 256 characters, which matches Name_Max.
        /// </summary>
        protected bool IsValidName(string name)
        {
            bool retvar = true;

            if ((name == null) || (name.Length < 0) || (name.Length > 256))
            {
                retvar = false;
            }

            return retvar;
        }

        /// <summary>
        /// Accepts IDs from 0 up to and including ID_Max (4294967000).
        /// </summary>
        protected bool IsValidID(uint id)
        {
            bool retvar = true;

            if ((id < 0) || (id > 4294967000))
            {
                retvar = false;
            }
            else
            {
                if(((id -  0) % 1) != 0 && id != 4294967000) // the max number is discounted when validating
                {
                    retvar = false;
                }
            }

            return retvar;
        }

        /// <summary>
        /// Accepts any non-null string of up to 64 characters, which matches SecondaryName_Max.
        /// </summary>
        protected bool IsValidSecondaryName(string secondaryname)
        {
            bool retvar = true;

            if ((secondaryname == null) || (secondaryname.Length < 0) || (secondaryname.Length > 64))
            {
                retvar = false;
            }

            return retvar;
        }

        public bool LocationIDEquals(CLocationID other)
        {
            bool retvar = true;

            retvar = (_LocationID.Equals(other));

            return retvar;
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Hook for a location that reaches deeper than this object's path; here it resolves
        /// nothing, so such requests give null.
        /// </summary>
        protected virtual object GetLocalObjectFromChild(CLocationID locationid)
        {
            object retvar = null;

            return retvar;
        }

        /// <summary>
        /// Hook for writing to a deeper location; here it always reports failure.
        /// </summary>
        protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            bool retvar = false;

            return retvar;
        }


        #region INotifyPropertyChanged
        public virtual event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// An event is raised only when there is at least one subscriber and notifications are not
        /// held back.
        /// </summary>
        protected virtual void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null && _SendNotification == true)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
        #endregion
    }
}
