/*
 * Models one AVB stream record: six numeric fields kept in a packed struct, plus a CLocationID
 * that places the record in an object tree. Each field has a validating property setter and a set
 * of static range and ID descriptors. GetValue and SetValue use those property IDs to reach the
 * fields once GetLocalObject has matched a location path. GetPayloadData and SetPayloadData move
 * the fields and location to and from a C1Packet payload in a fixed byte order. SetLocationNodes
 * builds this record's location from a parent's node path and the current ID, so ID should be set
 * before calling it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace RmrProtocol
{
    /// <summary>
    /// Raises PropertyChanged only through the property setters, so code that writes the struct
    /// fields directly would notify no listeners.
    /// </summary>
    public class CAVBStream : IAVBStream, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing store for the six stream fields. Each write goes through a property setter, so
        /// values held here have passed the matching IsValid check.
        /// </summary>
        private SAVBStream _AVBStream = new SAVBStream();
        /// <summary>
        /// Path of ID nodes that GetLocalObject and SetLocalObject compare against a requested
        /// location.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();
    
        /// <summary>
        /// Every field starts at its _Default value through SetDefaultValues.
        /// </summary>
        public CAVBStream()
        {
            // SetDefaultValues is virtual, so an override in a derived class runs here, before
            // that class's own constructor body.
            SetDefaultValues();
        }
        
        /// <summary>
        /// Chains to the parameterless constructor first, so defaults are in place before the
        /// source's values are copied over them.
        /// </summary>
        public CAVBStream(CAVBStream avbstream):
            this()
        {
            SetValues(avbstream);
        }
    
        ~CAVBStream()
        {}
    
        /// <summary>
        /// This setter and the five that follow work the same way. A value that fails its IsValid
        /// check is dropped silently and the old value stays. A value that passes is stored and
        /// PropertyChanged is raised, even if it equals the current value.
        /// </summary>
        public UInt64 StreamID
        {
            get { return _AVBStream.StreamID; }
            set
            {
                if(IsValidStreamID(value))
                {
                    _AVBStream.StreamID = value;
                    OnPropertyChanged("StreamID");
                }
            }
        }
    
        public UInt64 StreamMap
        {
            get { return _AVBStream.StreamMap; }
            set
            {
                if(IsValidStreamMap(value))
                {
                    _AVBStream.StreamMap = value;
                    OnPropertyChanged("StreamMap");
                }
            }
        }
    
        public UInt32 StreamState
        {
            get { return _AVBStream.StreamState; }
            set
            {
                if(IsValidStreamState(value))
                {
                    _AVBStream.StreamState = value;
                    OnPropertyChanged("StreamState");
                }
            }
        }
    
        public UInt32 StreamStatus
        {
            get { return _AVBStream.StreamStatus; }
            set
            {
                if(IsValidStreamStatus(value))
                {
                    _AVBStream.StreamStatus = value;
                    OnPropertyChanged("StreamStatus");
                }
            }
        }
    
        public UInt32 ID
        {
            get { return _AVBStream.ID; }
            set
            {
                if(IsValidID(value))
                {
                    _AVBStream.ID = value;
                    OnPropertyChanged("ID");
                }
            }
        }
    
        public Byte NumberChannels
        {
            get { return _AVBStream.NumberChannels; }
            set
            {
                if(IsValidNumberChannels(value))
                {
                    _AVBStream.NumberChannels = value;
                    OnPropertyChanged("NumberChannels");
                }
            }
        }


        /// <summary>
        /// Unlike the other properties, this setter does no validation and raises no
        /// PropertyChanged.
        /// </summary>
        public CLocationID LocationID
        {
            get { return _LocationID; }
            set { _LocationID = value; }
        }
        
        /// <summary>
        /// Each field has nine static descriptors: Max, Min, Default, Increment, Precision,
        /// ReadOnly, ArrayCount, Description and PropertyID. The IsValid methods read Min, Max and
        /// Increment. SetDefaultValues reads Default. The PropertyID values are the same constants
        /// used as the cases in GetValue and SetValue.
        /// </summary>
        public static UInt64 StreamID_Max
        {
            get { return 0xFFFFFC0000000000uL; }
        }
        
        public static UInt64 StreamID_Min
        {
            get { return 0x0uL; }
        }
        
        public static UInt64 StreamID_Default
        {
            get { return 0x0uL; }
        }
        
        public static UInt64 StreamID_Increment
        {
            get { return 0x1uL; }
        }
        
        public static Byte StreamID_Precision
        {
            get { return 0x1; }
        }
        
        public static Boolean StreamID_ReadOnly
        {
            get { return false; }
        }
        
        public static UInt32 StreamID_ArrayCount
        {
            get { return 0x0; }
        }
        
        public static String StreamID_Description
        {
            get { return "StreamID is the ID of an AVB stream."; }
        }
        
        public static UInt32 StreamID_PropertyID
        {
            get { return 0x88; }
        }
        
        public static UInt64 StreamMap_Max
        {
            get { return 0xFFFFFC0000000000uL; }
        }
        
        public static UInt64 StreamMap_Min
        {
            get { return 0x0uL; }
        }
        
        public static UInt64 StreamMap_Default
        {
            get { return 0x0uL; }
        }
        
        public static UInt64 StreamMap_Increment
        {
            get { return 0x1uL; }
        }
        
        public static Byte StreamMap_Precision
        {
            get { return 0x1; }
        }
        
        public static Boolean StreamMap_ReadOnly
        {
            get { return false; }
        }
        
        public static UInt32 StreamMap_ArrayCount
        {
            get { return 0x0; }
        }
        
        public static String StreamMap_Description
        {
            get { return "StreamMap is the map of an AVB stream."; }
        }
        
        public static UInt32 StreamMap_PropertyID
        {
            get { return 0x89; }
        }
        
        public static UInt32 StreamState_Max
        {
            get { return 0xFFFFFF00u; }
        }
        
        public static UInt32 StreamState_Min
        {
            get { return 0x0u; }
        }
        
        public static UInt32 StreamState_Default
        {
            get { return 0x0u; }
        }
        
        public static UInt32 StreamState_Increment
        {
            get { return 0x1u; }
        }
        
        public static Byte StreamState_Precision
        {
            get { return 0x1; }
        }
        
        public static Boolean StreamState_ReadOnly
        {
            get { return false; }
        }
        
        public static UInt32 StreamState_ArrayCount
        {
            get { return 0x0; }
        }
        
        public static String StreamState_Description
        {
            get { return "StreamState is the state of an AVB stream."; }
        }
        
        public static UInt32 StreamState_PropertyID
        {
            get { return 0x8a; }
        }
        
        public static UInt32 StreamStatus_Max
        {
            get { return 0xFFFFFF00u; }
        }
        
        public static UInt32 StreamStatus_Min
        {
            get { return 0x0u; }
        }
        
        public static UInt32 StreamStatus_Default
        {
            get { return 0x0u; }
        }
        
        public static UInt32 StreamStatus_Increment
        {
            get { return 0x1u; }
        }
        
        public static Byte StreamStatus_Precision
        {
            get { return 0x1; }
        }
        
        public static Boolean StreamStatus_ReadOnly
        {
            get { return false; }
        }
        
        public static UInt32 StreamStatus_ArrayCount
        {
            get { return 0x0; }
        }
        
        public static String StreamStatus_Description
        {
            get { return "StreamStatus will give the status of the AVB stream."; }
        }
        
        public static UInt32 StreamStatus_PropertyID
        {
            get { return 0x8e; }
        }
        
        public static UInt32 ID_Max
        {
            get { return 0xFFFFFF00u; }
        }
        
        public static UInt32 ID_Min
        {
            get { return 0x0u; }
        }
        
        public static UInt32 ID_Default
        {
            get { return 0x0u; }
        }
        
        public static UInt32 ID_Increment
        {
            get { return 0x1u; }
        }
        
        public static Byte ID_Precision
        {
            get { return 0x1; }
        }
        
        public static Boolean ID_ReadOnly
        {
            get { return false; }
        }
        
        public static UInt32 ID_ArrayCount
        {
            get { return 0x0; }
        }
        
        public static String ID_Description
        {
            get { return "ID is a value that will uniquely identify an object."; }
        }
        
        public static UInt32 ID_PropertyID
        {
            get { return 0x9a; }
        }
        
        /// <summary>
        /// Caps NumberChannels at 4; for example, a value of 5 fails IsValidNumberChannels and the
        /// setter ignores it.
        /// </summary>
        public static Byte NumberChannels_Max
        {
            get { return 0x4; }
        }
        
        public static Byte NumberChannels_Min
        {
            get { return 0x0; }
        }
        
        public static Byte NumberChannels_Default
        {
            get { return 0x0; }
        }
        
        public static Byte NumberChannels_Increment
        {
            get { return 0x1; }
        }
        
        public static Byte NumberChannels_Precision
        {
            get { return 0x1; }
        }
        
        public static Boolean NumberChannels_ReadOnly
        {
            get { return false; }
        }
        
        public static UInt32 NumberChannels_ArrayCount
        {
            get { return 0x0; }
        }
        
        public static String NumberChannels_Description
        {
            get { return "NumberChannels is the number of AVB channels within an AVB stream."; }
        }
        
        public static UInt32 NumberChannels_PropertyID
        {
            get { return 0x100B1; }
        }
    
        /// <summary>
        /// Resets all six fields through their setters. Every default is 0, which lies inside each
        /// range, so every one of these assignments is accepted. The location is reset in place
        /// rather than replaced.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            StreamID = StreamID_Default;
            StreamMap = StreamMap_Default;
            StreamState = StreamState_Default;
            StreamStatus = StreamStatus_Default;
            ID = ID_Default;
            NumberChannels = NumberChannels_Default;
            LocationID.SetDefaultValues();
        }
    
        /// <summary>
        /// The numeric fields pass through this object's setters, so the source's values are
        /// validated again and each accepted one raises PropertyChanged. The location is copied by
        /// serialising the source's CLocationID to a payload and loading it into a new instance.
        /// This leaves the source's LocationID object unassigned here.
        /// </summary>
        public void SetValues(CAVBStream avbstream)
        {
            StreamID = avbstream.StreamID;
            StreamMap = avbstream.StreamMap;
            StreamState = avbstream.StreamState;
            StreamStatus = avbstream.StreamStatus;
            ID = avbstream.ID;
            NumberChannels = avbstream.NumberChannels;
            C1Packet.SPayload locationpayload;
            avbstream.LocationID.GetPayloadData(out locationpayload);
            // Passing false for isCopy lets the new CLocationID take every value carried in the
            // payload.
            LocationID = new CLocationID();
            LocationID.SetPayloadData(locationpayload, false);
        }
    
        /// <summary>
        /// Two streams are equal when all six fields match and their locations are equal by
        /// CLocationID.Equals.
        /// </summary>
        public override bool Equals(object other)
        {
            return
                (other is CAVBStream) &&
                (this._AVBStream.StreamID == ((CAVBStream)other)._AVBStream.StreamID) &&
                (this._AVBStream.StreamMap == ((CAVBStream)other)._AVBStream.StreamMap) &&
                (this._AVBStream.StreamState == ((CAVBStream)other)._AVBStream.StreamState) &&
                (this._AVBStream.StreamStatus == ((CAVBStream)other)._AVBStream.StreamStatus) &&
                (this._AVBStream.ID == ((CAVBStream)other)._AVBStream.ID) &&
                (this._AVBStream.NumberChannels == ((CAVBStream)other)._AVBStream.NumberChannels) &&
                (this._LocationID.Equals(((CAVBStream)other)._LocationID));
        }
    
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual Boolean IsValid()
        {
            Boolean valid = true;

            if(!IsValidStreamID(_AVBStream.StreamID) &&
               !IsValidStreamMap(_AVBStream.StreamMap) &&
               !IsValidStreamState(_AVBStream.StreamState) &&
               !IsValidStreamStatus(_AVBStream.StreamStatus) &&
               !IsValidID(_AVBStream.ID) &&
               !IsValidNumberChannels(_AVBStream.NumberChannels))
            {
                valid = false;
            }

            return valid;
        }

        /// <summary>
        /// Delegates to CLocationID.Equals; the local flag only holds that result.
        /// </summary>
        public Boolean LocationIDEquals(CLocationID other)
        {
            bool success = true;
           
            success = _LocationID.Equals(other);
            
            return success;
        }
        
        /// <summary>
        /// Resolves a location path against this object. Its own nodes must be a prefix of the
        /// requested nodes, compared one by one with Equals. For example, with own nodes [A,B], a
        /// request for [A,B] returns this. A request for [A,B,C] is passed to
        /// GetLocalObjectFromChild, which returns null in this class. A request for [A] or [A,X]
        /// returns null.
        /// </summary>
        public virtual object GetLocalObject(CLocationID locationid)
        {
            object obj = null;
            
            CLocationID lid = LocationID;

            // A requested path shorter than this object's own path can never match, so it falls
            // straight through to null.
            if(lid.Count <= locationid.Count)
            {
                bool fMatch = true;
                for(ushort nodeindex = 0; nodeindex < lid.Count; nodeindex++)
                {
                   if(!lid.IDNode[nodeindex].Equals(locationid.IDNode[nodeindex]))
                   {
                       fMatch = false;
                       break;
                    }
                }

                if(fMatch) 
                {
                    // Any extra nodes past the matched prefix point below this object, so the
                    // child hook handles them.
                    if(locationid.Count > lid.Count)
                    {
                        obj = GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        obj = this;
                    }
                }
            }

            return obj;
        }

        /// <summary>
        /// Uses the same prefix match as GetLocalObject. On an exact match it copies the values
        /// from obj, but only if obj is a CAVBStream. Any other object type, a mismatch, or a
        /// deeper path handled by the base hook all return false.
        /// </summary>
        public virtual bool SetLocalObject(CLocationID locationid, object obj)
        {
            bool success = false;

            CLocationID lid = LocationID;
            
            if(lid.Count <= locationid.Count)
            {
                bool fMatch = true;
                for(ushort nodeindex = 0; nodeindex < lid.Count; nodeindex++)
                {
                    if(!lid.IDNode[nodeindex].Equals(locationid.IDNode[nodeindex]))
                    {
                        fMatch = false;
                        break;
                    }
                }

                if(fMatch)
                {
                    if(locationid.Count > lid.Count)
                    {
                        success = SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        if(obj is CAVBStream)
                        {
                            SetValues((CAVBStream)obj);
                            success = true;
                        }
                    }
                }
            }

            return success;
        }
    
        /// <summary>
        /// Returns the field selected by propertyid, boxed as its own type (UInt64, UInt32 or
        /// Byte). A location that does not resolve, or a resolved object that is not a CAVBStream,
        /// returns null, as does any unlisted property ID. The values are read from this instance.
        /// </summary>
        public virtual object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            object value = null;
            
            object obj = GetLocalObject(locationid);
            
            if(obj != null)
            {
                if(obj is CAVBStream)
                {
                    switch(propertyid)
                    {
                        case 0x88:
                            value = StreamID;
                            break;
        
                        case 0x89:
                            value = StreamMap;
                            break;
        
                        case 0x8a:
                            value = StreamState;
                            break;
        
                        case 0x8e:
                            value = StreamStatus;
                            break;
        
                        case 0x9a:
                            value = ID;
                            break;
        
                        case 0x100B1:
                            value = NumberChannels;
                            break;
        
                        // These three IDs are recognised but return no value, so the result stays
                        // null.
                        case 0x8b:
                            break;
                        
                        case 0x8c:
                            break;
                        
                        case 0x8d:
                            break;
                    }
                }
            }
            
            return value;
        }
    
        /// <summary>
        /// Converts value with Convert.To* to the field's type before calling the setter. A
        /// conversion that fails or overflows throws to the caller, because nothing here catches
        /// it.
        /// </summary>
        public virtual bool SetValue(CLocationID locationid, UInt32 propertyid, object value)
        {
            bool success = false;
            
            object obj = GetLocalObject(locationid);
            
            if(obj != null)
            {
                if(obj is CAVBStream)
                {
                    switch(propertyid)
                    {
                        case 0x88:
                            StreamID = Convert.ToUInt64(value);
                            break;
        
                        case 0x89:
                            StreamMap = Convert.ToUInt64(value);
                            break;
        
                        case 0x8a:
                            StreamState = Convert.ToUInt32(value);
                            break;
        
                        case 0x8e:
                            StreamStatus = Convert.ToUInt32(value);
                            break;
        
                        case 0x9a:
                            ID = Convert.ToUInt32(value);
                            break;
        
                        case 0x100B1:
                            NumberChannels = Convert.ToByte(value);
                            break;
        
                        case 0x8b:
                            break;
                        
                        case 0x8c:
                            break;
                        
                        case 0x8d:
                            break;

                    }
                        // success reports only that the location resolved to a CAVBStream. It is
                        // true even when the property ID is unlisted or the setter rejected the
                        // converted value.
                        success = true;
                }
            }
            
            return success;
        }

        /// <summary>
        /// Serialises the record in this order: StreamID (8 bytes), StreamMap (8), StreamState (4),
        /// StreamStatus (4), ID (4), NumberChannels (1), then the serialised location. The numbers
        /// are written with BitConverter, which uses the machine's byte order. SetPayloadData reads
        /// them back at the same offsets.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;
    
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.AVBStream, 1);
            
            try
            {
                C1Packet.SPayload tmp;
                // The location is serialised first because its length is needed to size the output
                // array.
                _LocationID.GetPayloadData(out tmp);
                
                uint index = 0;
                // The fixed part is 8+8+4+4+4+1 = 29 bytes, so the location payload starts at
                // offset 29.
                uint size = 8 + 8 + 4 + 4 + 4 + 1;
                size += tmp.Header.PayloadLength;
                
                payload.Payload = new byte[size];
        
                BitConverter.GetBytes(_AVBStream.StreamID).CopyTo(payload.Payload, index);
                index += sizeof(UInt64);
        
                BitConverter.GetBytes(_AVBStream.StreamMap).CopyTo(payload.Payload, index);
                index += sizeof(UInt64);
        
                BitConverter.GetBytes(_AVBStream.StreamState).CopyTo(payload.Payload, index);
                index += sizeof(UInt32);
        
                BitConverter.GetBytes(_AVBStream.StreamStatus).CopyTo(payload.Payload, index);
                index += sizeof(UInt32);
        
                BitConverter.GetBytes(_AVBStream.ID).CopyTo(payload.Payload, index);
                index += sizeof(UInt32);
        
                // One byte, written directly with no conversion.
                payload.Payload[index++] = _AVBStream.NumberChannels;
        
                C1Packet.PayloadToByteArray(tmp).CopyTo(payload.Payload, index);
                index += tmp.Header.PayloadLength;
    
                // The header length is set only after the whole body has been written.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                success = false;
            }
            
            return success;
        }
    
        /// <summary>
        /// Reads a payload in the layout GetPayloadData writes. Each value goes through its
        /// property setter, so an out-of-range value is ignored rather than stored. A payload of
        /// another type returns false with nothing changed. If an exception occurs, such as a short
        /// array, it returns false, but fields read before the failure keep their new values.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, Boolean isCopy = false)
        {
            bool success = true;
    
            if(payload.Header.PayloadType == (ushort)Constants.EPayloadType.AVBStream)
            {
                try 
                { 
                    uint index = 0;
                    StreamID = BitConverter.ToUInt64(payload.Payload, (int)index);
                    index += sizeof(UInt64);
            
                    StreamMap = BitConverter.ToUInt64(payload.Payload, (int)index);
                    index += sizeof(UInt64);
            
                    StreamState = BitConverter.ToUInt32(payload.Payload, (int)index);
                    index += sizeof(UInt32);
            
                    StreamStatus = BitConverter.ToUInt32(payload.Payload, (int)index);
                    index += sizeof(UInt32);
                    
                    // When isCopy is true, this object keeps its own ID and location and takes
                    // only the stream data.
                    if(!isCopy)
                    {
                        ID = BitConverter.ToUInt32(payload.Payload, (int)index);
                    }
                    // The index moves past the ID bytes even when the ID is skipped, so
                    // NumberChannels is still read from offset 28.
                    index += sizeof(UInt32);
                    
            
                    NumberChannels = payload.Payload[index++];
                    
                    if(!isCopy)
                    {
                        // ByteArrayToPayload moves index forward by ref, starting at offset 29.
                        C1Packet.SPayload tmp = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                        LocationID.SetPayloadData(tmp, isCopy);
                    }
                }
                catch
                {
                    success = false;
                }
            }
            else
                success = false;
    
            return success;
        }

        /// <summary>
        /// Builds this object's location as the parent's path plus one node carrying the current ID
        /// and the AVBStream object type. For example, parent nodes [P,Q] become [P,Q,thisStream]
        /// with Count 3. The nodes are copied into a new array, so the caller's array is not
        /// changed. With addNode false the location is left as it is.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, Boolean addNode = true)
        {
            if(addNode)
            {
                CIDNode node = new CIDNode();
                node.ObjectID = ID;
                node.Type = (ushort)Constants.EObjects.AVBStream;

                CIDNode[] tmp = new CIDNode[nodes.Length + 1];

                for(int i = 0; i < nodes.Length; i++)
                    tmp[i] = nodes[i];

                tmp[tmp.Length-1] = node;

                LocationID.VersionNumber = 1;
                // Count is stored as a byte, so a path longer than 255 nodes would wrap.
                LocationID.Count = (byte)tmp.Length;
                LocationID.IDNode = tmp;

            
                C1Packet.SPayload payload;
                LocationID.GetPayloadData(out payload);
                // TotalSize is taken from a fresh serialisation, so it reflects the node array
                // just assigned.
                LocationID.TotalSize = payload.Header.PayloadLength;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    
        /// <summary>
        /// Raises the event with this object as sender; when nothing is subscribed it does nothing.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if(PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// This check and the five that follow share one rule. A value must lie within [Min, Max],
        /// and its distance from Min must be a whole number of Increment steps unless it equals
        /// Max. Every Min here is 0 on an unsigned type, so only the Max bound can fail. Every
        /// Increment is 1, so the step test always passes.
        /// </summary>
        protected Boolean IsValidStreamID(UInt64 streamid)
        {
            Boolean valid = true;
            
            if(streamid < StreamID_Min || streamid > StreamID_Max)
            {
                valid = false;
            }
            else if((streamid - StreamID_Min) % StreamID_Increment != 0 && streamid != StreamID_Max)
            {
                valid = false;
            }
            
            return valid;
        }
        
        protected Boolean IsValidStreamMap(UInt64 streammap)
        {
            Boolean valid = true;
            
            if(streammap < StreamMap_Min || streammap > StreamMap_Max)
            {
                valid = false;
            }
            else if((streammap - StreamMap_Min) % StreamMap_Increment != 0 && streammap != StreamMap_Max)
            {
                valid = false;
            }
            
            return valid;
        }
        
        /// <summary>
        /// For example, 0xFFFFFFFF is above Max 0xFFFFFF00 and is rejected, while 0xFFFFFF00 itself
        /// is accepted.
        /// </summary>
        protected Boolean IsValidStreamState(UInt32 streamstate)
        {
            Boolean valid = true;
            
            if(streamstate < StreamState_Min || streamstate > StreamState_Max)
            {
                valid = false;
            }
            else if((streamstate - StreamState_Min) % StreamState_Increment != 0 && streamstate != StreamState_Max)
            {
                valid = false;
            }
            
            return valid;
        }
        
        protected Boolean IsValidStreamStatus(UInt32 streamstatus)
        {
            Boolean valid = true;
            
            if(streamstatus < StreamStatus_Min || streamstatus > StreamStatus_Max)
            {
                valid = false;
            }
            else if((streamstatus - StreamStatus_Min) % StreamStatus_Increment != 0 && streamstatus != StreamStatus_Max)
            {
                valid = false;
            }
            
            return valid;
        }
        
        protected Boolean IsValidID(UInt32 id)
        {
            Boolean valid = true;
            
            if(id < ID_Min || id > ID_Max)
            {
                valid = false;
            }
            else if((id - ID_Min) % ID_Increment != 0 && id != ID_Max)
            {
                valid = false;
            }
            
            return valid;
        }
        
        protected Boolean IsValidNumberChannels(Byte numberchannels)
        {
            Boolean valid = true;
            
            if(numberchannels < NumberChannels_Min || numberchannels > NumberChannels_Max)
            {
                valid = false;
            }
            else if((numberchannels - NumberChannels_Min) % NumberChannels_Increment != 0 && numberchannels != NumberChannels_Max)
            {
                valid = false;
            }
            
            return valid;
        }
        
        /// <summary>
        /// Hook for paths that go past this object. It returns null here, so deeper paths resolve
        /// only in a class that overrides it.
        /// </summary>
        protected virtual object GetLocalObjectFromChild(CLocationID locationid)
        {
            object obj = null;
            
            return obj;
        }

        /// <summary>
        /// Counterpart of GetLocalObjectFromChild for writes; it returns false here.
        /// </summary>
        protected virtual Boolean SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            Boolean success = false;
            
            return success;
        }
    
        /// <summary>
        /// Sequential layout with Pack = 1 gives 29 bytes with no padding, in the same field order
        /// as the payload body. The payload code still writes each field on its own rather than
        /// marshalling this struct.
        /// </summary>
        [StructLayoutAttribute(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        struct SAVBStream
        {
            public UInt64 StreamID;
            public UInt64 StreamMap;
            public UInt32 StreamState;
            public UInt32 StreamStatus;
            public UInt32 ID;
            public Byte NumberChannels;
        }
    }
}
