/*
 * Holds a node identity made of a 32-bit ObjectID and a 16-bit Type, converts it to and from a
 * six-byte C1Packet payload, and reports each change through INotifyPropertyChanged. Every write,
 * whether from a constructor, SetValues or SetPayloadData, goes through the property setters, so
 * the range limits in the static metadata apply to all of them. The private _SendNotification flag
 * lets SetPayloadData hold back per-field events and raise one combined "IDNode" event instead.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;

using RmrProtocol_V2;

namespace IxteLix
{
    public class CIDNode : IxteLix.IIDNode, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing store for both fields; Pack = 1 lays them out back to back with no padding when
        /// the struct is marshaled.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        private struct SIDNode
        {
            public UInt32 ObjectID;
            public UInt16 Type;
        }

        /// <summary>
        /// The parameterless constructor runs first, so defaults are set before the protocol
        /// object's values are copied through the clamping setters.
        /// </summary>
        public CIDNode(RmrProtocol_V2.CIDNode obj) : this()
        {
            ObjectID = obj.ObjectID;
            Type = obj.Type;
        }
        public CIDNode(RmrProtocol.CIDNode obj) : this()
        {
            ObjectID = obj.ObjectID;
            Type = obj.Type;
        }
        
        private SIDNode _IDNode = new SIDNode();
        /// <summary>
        /// When false, OnPropertyChanged raises nothing; only SetPayloadData changes it, and it
        /// sets it back to true on both its success and its failure path.
        /// </summary>
        private bool _SendNotification = true;

        public CIDNode()
        {
            SetDefaultValues();
        }

        /// <summary>
        /// Defaults are applied first and then the other node's values are copied; the two nodes
        /// share no state afterwards.
        /// </summary>
        public CIDNode(CIDNode idnode) : this()
        {
            SetValues(idnode);
        }

        ~CIDNode()
        {

        }

        public UInt32 ObjectID
        {
            get
            {
                return _IDNode.ObjectID;
            }
            set
            {
                // The value is clamped to the limits rather than rejected, e.g. setting 4294967295
                // stores ObjectID_Max, 4294967000.
                UInt32 val = value;
                if (val > ObjectID_Max)
                    val = ObjectID_Max;
                else if (val < ObjectID_Min)
                    val = ObjectID_Min;
                // After clamping, the value must still pass the step rule before it is stored and
                // the event is raised.
                if (IsValidObjectID(val))
                {
                    _IDNode.ObjectID = val;
                    OnPropertyChanged("ObjectID");
                }
            }
        }

        public UInt16 Type
        {
            get
            {
                return _IDNode.Type;
            }
            set
            {
                // Clamps to the Type limits in the same way as ObjectID, then applies the step
                // check.
                UInt16 val = value;
                if (val > Type_Max)
                    val = Type_Max;
                else if (val < Type_Min)
                    val = Type_Min;
                if (IsValidType(val))
                {
                    _IDNode.Type = val;
                    OnPropertyChanged("Type");
                }
            }
        }
        
        #region properties

        #region ObjectID properties

        /// <summary>
        /// Static metadata describing each field's limits, default, step and identifier; the
        /// setters and validators read the limits from here.
        /// </summary>
        public static UInt32 ObjectID_Max { get { return 4294967000u; } }
        public static UInt32 ObjectID_Min { get { return 0u; } }
        public static UInt32 ObjectID_Default { get { return 0u; } }
        public static UInt32 ObjectID_Increment { get { return 1u; } }
        public static Byte ObjectID_Precision { get { return 1; } }
        public static bool ObjectID_ReadOnly { get { return false; } }
        public static UInt32 ObjectID_ArrayCount { get { return 0u; } }
        public static string ObjectID_Description { get { return "ObjectID is an identifier that will be used in identifying where an object exists within the grand scheme of things."; } }
        public static UInt32 ObjectID_PropertyID { get { return 143; } }

        #endregion

        #region Type properties

        public static UInt16 Type_Max { get { return 65535; } }
        public static UInt16 Type_Min { get { return 0; } }
        public static UInt16 Type_Default { get { return 0; } }
        public static UInt16 Type_Increment { get { return 1; } }
        public static Byte Type_Precision { get { return 1; } }
        public static bool Type_ReadOnly { get { return false; } }
        public static UInt32 Type_ArrayCount { get { return 0u; } }
        public static string Type_Description { get { return "Type will store the type of an object."; } }
        public static UInt32 Type_PropertyID { get { return 146; } }
        #endregion
        #endregion
        #region functions

        /// <summary>
        /// Virtual, and called from the constructor, so an override in a derived class runs before
        /// that class's own constructor body.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            ObjectID = ObjectID_Default;
            Type = Type_Default;
        }
        
        public void SetValues(CIDNode idnode)
        {
            ObjectID = idnode.ObjectID;
            Type = idnode.Type;
        }

        public override bool Equals(object other)
        {
            // Equal only when the other object is a CIDNode with the same ObjectID and the same
            // Type; subscribers to PropertyChanged play no part.
            return other is CIDNode && _IDNode.ObjectID == ((CIDNode)other)._IDNode.ObjectID && _IDNode.Type == ((CIDNode)other)._IDNode.Type;
        }
        public override int GetHashCode()
        {
            // Type is shifted into the upper half before the XOR, e.g. ObjectID 1, Type 2 gives 1
            // ^ 131072 = 131073.
            return _IDNode.ObjectID.GetHashCode() ^ (_IDNode.Type.GetHashCode() << 16);
        }
        
        public virtual bool IsValid()
        {
            // Returns true if either field passes its check, not only when both do.
            return IsValidObjectID(_IDNode.ObjectID) || IsValidType(_IDNode.Type);
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool ret = true;
            C1Packet.InitPayload(out payload, (byte)C1Packet.PayloadTypes.PT_IDNODE, C1Packet.PayloadAcks.PA_NoAck);
            try
            {
                UInt32 loc = 0;
                // The layout is four bytes of ObjectID at offset 0, then two bytes of Type at
                // offset 4, in the machine's byte order from BitConverter.
                UInt32 len = 4 + 2;
                payload.Payload = new Byte[len];
                BitConverter.GetBytes(_IDNode.ObjectID).CopyTo(payload.Payload, loc);
                loc += 4;
                BitConverter.GetBytes(_IDNode.Type).CopyTo(payload.Payload, loc);
                loc += 2;
                // Called only after the payload bytes have been filled in.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any exception returns false, but the payload has already been initialized with
                // the PT_IDNODE header.
                ret = false;
            }
            return ret;
        }

        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
        {
            bool ret = true;
            // Payloads of any other type are refused without changing either field.
            if (payload.Header.PayloadType == (int)C1Packet.PayloadTypes.PT_IDNODE)
            {
                try
                {
                    if (!sendNotifications)
                        _SendNotification = false;
                    UInt32 loc = 0;
                    // Values read here pass through the setters, so out-of-range values are
                    // clamped rather than stored as received.
                    ObjectID = BitConverter.ToUInt32(payload.Payload, (int)loc);
                    loc += 4;
                    Type = BitConverter.ToUInt16(payload.Payload, (int)loc);
                    loc += 2;
                    if (!sendNotifications)
                    {
                        _SendNotification = true;
                        // When per-field events were held back, a single "IDNode" event signals
                        // that both fields may have changed.
                        OnPropertyChanged("IDNode");
                    }
                }
                catch
                {
                    // If the payload is too short, BitConverter throws; ObjectID may already have
                    // been written before Type failed.
                    if (!sendNotifications)
                        _SendNotification = true;
                    ret = false;
                }
            }
            else
                ret = false;
            return ret;
        }
        #endregion


        #region helpers
        protected bool IsValidObjectID(UInt32 objectid)
        {
            bool ret = true;
            if (objectid < ObjectID_Min || objectid > ObjectID_Max)
            {
                ret = false;
            }
            else if(((objectid - ObjectID_Min) % ObjectID_Increment) != (UInt32)0 && objectid != ObjectID_Max)
            {
                ret = false;
            }
            return ret;
        }
        protected bool IsValidType(UInt16 type)
        {
            bool ret = true;
            if (type < Type_Min || type > Type_Max)
            {
                ret = false;
            }
            else if(((type - Type_Min) % Type_Increment) != (UInt16)0 && type != Type_Max)
            {
                ret = false;
            }
            return ret;
        }
        #endregion
        #region INotifyPropertyChanged
        public virtual event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string name)
        {
            // Nothing is raised when there are no subscribers or while notifications are held
            // back.
            if (PropertyChanged != null && _SendNotification)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion
    }
}
