/*
 * Models a timed-events container that holds a numeric ID, a fixed set of 20 CTimedEvent children
 * and a CLocationID path, and converts the whole tree to and from C1Packet payloads.
 * GetPayloadData writes the ID, then each child's payload, then the location, and SetPayloadData
 * reads them back in that same order, so the two must change together. SetLocationNodes builds
 * this object's location by appending its own node to the parent's chain, then pushes that chain
 * down to every child. That chain is what lets GetLocalObject, SetLocalObject, GetValue and
 * SetValue walk a CLocationID prefix to find the addressed object. The 20 slots are created in the
 * constructor and refilled by SetDefaultValues, and most methods call members on every slot
 * without checking for null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;

using RmrProtocol;

namespace RmrProtocol
{
    /// <summary>
    /// Implements ITimedEvents and raises PropertyChanged only from the ID setter; equality covers
    /// the raw ID, all 20 children and the location, each through its own Equals.
    /// </summary>
    public class CTimedEvents : ITimedEvents, INotifyPropertyChanged
    {
        #region Constants

        #region Structures

        /// <summary>
        /// Defines the raw data structure.
        /// </summary>                    
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        struct STimedEvents
        {
            /// <summary>
            /// Only field of the raw structure; GetPayloadData writes it as the first 4 bytes via
            /// BitConverter, in the machine's byte order.
            /// </summary>
            public UInt32 ID;
        }

        #endregion // Structures

        #region Variables

        /// <summary>
        /// Holds the raw ID; the ID property, Equals, IsValid and the serializer all read this
        /// struct directly.
        /// </summary>
        private STimedEvents _TimedEvents = new STimedEvents();

        /// <summary>
        /// Exactly 20 slots, the same bound that GetTimedEvent and SetTimedEvent check; Equals,
        /// GetPayloadData, SetPayloadData and SetLocationNodes call members on each entry, so every
        /// slot must hold an object.
        /// </summary>
        private CTimedEvent[] _TimedEvent = new CTimedEvent[20];

        /// <summary>
        /// Path of ID nodes addressing this object; filled by SetLocationNodes and compared as a
        /// prefix in GetLocalObject and SetLocalObject.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();
        #endregion // Variables
       
		#endregion // Constants


		#region CTor / DTor

        /// <summary>
        /// Creates each child first, then SetDefaultValues gives them default values and their slot
        /// index as ID.
        /// </summary>
        public CTimedEvents()
        {

            #region SubObjects

            _TimedEvent[0] = new CTimedEvent();
            _TimedEvent[1] = new CTimedEvent();
            _TimedEvent[2] = new CTimedEvent();
            _TimedEvent[3] = new CTimedEvent();
            _TimedEvent[4] = new CTimedEvent();
            _TimedEvent[5] = new CTimedEvent();
            _TimedEvent[6] = new CTimedEvent();
            _TimedEvent[7] = new CTimedEvent();
            _TimedEvent[8] = new CTimedEvent();
            _TimedEvent[9] = new CTimedEvent();
            _TimedEvent[10] = new CTimedEvent();
            _TimedEvent[11] = new CTimedEvent();
            _TimedEvent[12] = new CTimedEvent();
            _TimedEvent[13] = new CTimedEvent();
            _TimedEvent[14] = new CTimedEvent();
            _TimedEvent[15] = new CTimedEvent();
            _TimedEvent[16] = new CTimedEvent();
            _TimedEvent[17] = new CTimedEvent();
            _TimedEvent[18] = new CTimedEvent();
            _TimedEvent[19] = new CTimedEvent();
            #endregion SubObjects

        // Runs after the slots are filled, so the reset works on these fresh objects; it also sets
        // ID to 0, which IsValidID accepts.
        SetDefaultValues();
    }

        /// <summary>
        /// Copy constructor: this() first builds a fully defaulted object, then SetValues
        /// overwrites its ID, child slots and location with the source's.
        /// </summary>
        public CTimedEvents(CTimedEvents timedevents) : this()
        {
            // Child slots and LocationID are assigned by reference, so the copy and the source end
            // up holding the same CTimedEvent and CLocationID instances.
            SetValues(timedevents);
        }

        ~CTimedEvents()
        {
         
        }

		#endregion // CTor / DTor


		#region Properties

        /// <summary>
        /// ID kept in the raw struct; the setter passes values through IsValidID before storing
        /// them.
        /// </summary>
        public UInt32 ID
        {
            get
            {
                return this._TimedEvents.ID;
            }
            set
            {
                // A value outside ID_Min..ID_Max is dropped with no error and no change event, so
                // the caller cannot tell it was rejected; e.g. 4294967041 is ignored and the old
                // ID stays.
                if (this.IsValidID(value))
                {
                    this._TimedEvents.ID = value;
                    // Raised after every accepted write, even when the new ID equals the old one,
                    // since no comparison is made.
                    this.OnPropertyChanged("ID");
                }
            }
        }

        /// <summary>
        /// The getter exposes the live array, so a write like TimedEvent[3] = x changes this object
        /// directly.
        /// </summary>
        public CTimedEvent[] TimedEvent
        {
            get
            {
                return this._TimedEvent;
            }
            set
            {
                // The new array keeps the current length of 20 and value's entries are copied in;
                // a shorter value leaves the trailing slots null, a longer one makes CopyTo throw
                // ArgumentException, and a null value throws NullReferenceException.
                this._TimedEvent = new CTimedEvent[this._TimedEvent.Length];
                value.CopyTo(this._TimedEvent, 0);
            }
        }

        /// <summary>
        /// Returns the slot at index, or null for any index of 20 or more instead of throwing; e.g.
        /// index 19 returns the last child and index 20 returns null.
        /// </summary>
        public CTimedEvent GetTimedEvent(UInt32 index)
        {
            CTimedEvent timedevent = null;

            if (index >= 0 && index < 20)
            {
                timedevent = this._TimedEvent[index];
            }
            return timedevent;
        }

        /// <summary>
        /// Replaces a slot and reports whether index was within 0..19; a null timedevent is stored
        /// as given, and later calls that touch every slot (Equals, GetPayloadData,
        /// SetLocationNodes) then throw NullReferenceException on it.
        /// </summary>
        public bool SetTimedEvent(UInt32 index, CTimedEvent timedevent)

        {
            bool retval = false;

            if (index >= 0 && index < 20)
            {
                this._TimedEvent[index] = timedevent;
                retval = true;
            }
            return retval;
        }

        /// <summary>
        /// The setter replaces the reference without copying; SetLocationNodes later changes
        /// whatever instance is stored here.
        /// </summary>
        public CLocationID LocationID
        {
            get
            {
                return this._LocationID;
            }
            set
            {
               this._LocationID = value;
            }
        }

		#endregion // Properties


		#region Property Details

        /// <summary>
        /// Inclusive upper bound checked by IsValidID; ID_Min is the inclusive lower bound.
        /// </summary>
        public static UInt32 ID_Max
        {
            get
            {
                return 4294967040;
            }
        }

        public static UInt32 ID_Min
        {
            get
            {
                return 0;
            }
        }

        public static UInt32 ID_Default
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// With a step of 1, the modulo test in IsValidID passes for every value, leaving only the
        /// range check in effect.
        /// </summary>
        public static UInt32 ID_Increment
        {
            get
            {
                return 1;
            }
        }

        public static Byte ID_Precision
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

        public static UInt32 ID_ArrayCount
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

        /// <summary>
        /// Property number 154 is the key that GetValue and SetValue switch on to reach ID; the
        /// literals in those switches must match this value.
        /// </summary>
        public static UInt32 ID_PropertyID
        {
            get
            {
                return 154;
            }
        }

		#endregion // Property Details


		#region Public Methods

        /// <summary>
        /// Resets ID to 0, recreates any null child slot, resets each child and then gives it its
        /// slot index as ID, so slot 7 ends with ID 7; the location is reset last.
        /// </summary>
        virtual public void SetDefaultValues()
        {
         
            // Goes through the ID setter, so subscribers receive a PropertyChanged event for "ID"
            // on every reset.
            this.ID = 0;
            if (this._TimedEvent[0] == null) this._TimedEvent[0] = new CTimedEvent();
            // The index ID is written after the child's own reset so it is the final value,
            // whatever that reset sets.
            this._TimedEvent[0].SetDefaultValues(); this.TimedEvent[0].ID = 0;
            if (this._TimedEvent[1] == null) this._TimedEvent[1] = new CTimedEvent();
            this._TimedEvent[1].SetDefaultValues(); this.TimedEvent[1].ID = 1;
            if (this._TimedEvent[2] == null) this._TimedEvent[2] = new CTimedEvent();
            this._TimedEvent[2].SetDefaultValues(); this.TimedEvent[2].ID = 2;
            if (this._TimedEvent[3] == null) this._TimedEvent[3] = new CTimedEvent();
            this._TimedEvent[3].SetDefaultValues(); this.TimedEvent[3].ID = 3;
            if (this._TimedEvent[4] == null) this._TimedEvent[4] = new CTimedEvent();
            this._TimedEvent[4].SetDefaultValues(); this.TimedEvent[4].ID = 4;
            if (this._TimedEvent[5] == null) this._TimedEvent[5] = new CTimedEvent();
            this._TimedEvent[5].SetDefaultValues(); this.TimedEvent[5].ID = 5;
            if (this._TimedEvent[6] == null) this._TimedEvent[6] = new CTimedEvent();
            this._TimedEvent[6].SetDefaultValues(); this.TimedEvent[6].ID = 6;
            if (this._TimedEvent[7] == null) this._TimedEvent[7] = new CTimedEvent();
            this._TimedEvent[7].SetDefaultValues(); this.TimedEvent[7].ID = 7;
            if (this._TimedEvent[8] == null) this._TimedEvent[8] = new CTimedEvent();
            this._TimedEvent[8].SetDefaultValues(); this.TimedEvent[8].ID = 8;
            if (this._TimedEvent[9] == null) this._TimedEvent[9] = new CTimedEvent();
            this._TimedEvent[9].SetDefaultValues(); this.TimedEvent[9].ID = 9;
            if (this._TimedEvent[10] == null) this._TimedEvent[10] = new CTimedEvent();
            this._TimedEvent[10].SetDefaultValues(); this.TimedEvent[10].ID = 10;
            if (this._TimedEvent[11] == null) this._TimedEvent[11] = new CTimedEvent();
            this._TimedEvent[11].SetDefaultValues(); this.TimedEvent[11].ID = 11;
            if (this._TimedEvent[12] == null) this._TimedEvent[12] = new CTimedEvent();
            this._TimedEvent[12].SetDefaultValues(); this.TimedEvent[12].ID = 12;
            if (this._TimedEvent[13] == null) this._TimedEvent[13] = new CTimedEvent();
            this._TimedEvent[13].SetDefaultValues(); this.TimedEvent[13].ID = 13;
            if (this._TimedEvent[14] == null) this._TimedEvent[14] = new CTimedEvent();
            this._TimedEvent[14].SetDefaultValues(); this.TimedEvent[14].ID = 14;
            if (this._TimedEvent[15] == null) this._TimedEvent[15] = new CTimedEvent();
            this._TimedEvent[15].SetDefaultValues(); this.TimedEvent[15].ID = 15;
            if (this._TimedEvent[16] == null) this._TimedEvent[16] = new CTimedEvent();
            this._TimedEvent[16].SetDefaultValues(); this.TimedEvent[16].ID = 16;
            if (this._TimedEvent[17] == null) this._TimedEvent[17] = new CTimedEvent();
            this._TimedEvent[17].SetDefaultValues(); this.TimedEvent[17].ID = 17;
            if (this._TimedEvent[18] == null) this._TimedEvent[18] = new CTimedEvent();
            this._TimedEvent[18].SetDefaultValues(); this.TimedEvent[18].ID = 18;
            if (this._TimedEvent[19] == null) this._TimedEvent[19] = new CTimedEvent();
            this._TimedEvent[19].SetDefaultValues(); this.TimedEvent[19].ID = 19;
            // Resets the current CLocationID instance in place; the object itself is kept.
            this.LocationID.SetDefaultValues();

        }

        /// <summary>
        /// Copies ID through the validating setter, then assigns each child slot and the location
        /// by reference from timedevents; a null argument throws on the first line, before anything
        /// changes.
        /// </summary>
        public void SetValues(CTimedEvents timedevents)
        {
         
            // An ID that IsValidID rejects leaves this object's ID unchanged while the children
            // and location are still copied.
            this.ID = timedevents.ID;
            this.TimedEvent[0] = timedevents.TimedEvent[0];
            this.TimedEvent[1] = timedevents.TimedEvent[1];
            this.TimedEvent[2] = timedevents.TimedEvent[2];
            this.TimedEvent[3] = timedevents.TimedEvent[3];
            this.TimedEvent[4] = timedevents.TimedEvent[4];
            this.TimedEvent[5] = timedevents.TimedEvent[5];
            this.TimedEvent[6] = timedevents.TimedEvent[6];
            this.TimedEvent[7] = timedevents.TimedEvent[7];
            this.TimedEvent[8] = timedevents.TimedEvent[8];
            this.TimedEvent[9] = timedevents.TimedEvent[9];
            this.TimedEvent[10] = timedevents.TimedEvent[10];
            this.TimedEvent[11] = timedevents.TimedEvent[11];
            this.TimedEvent[12] = timedevents.TimedEvent[12];
            this.TimedEvent[13] = timedevents.TimedEvent[13];
            this.TimedEvent[14] = timedevents.TimedEvent[14];
            this.TimedEvent[15] = timedevents.TimedEvent[15];
            this.TimedEvent[16] = timedevents.TimedEvent[16];
            this.TimedEvent[17] = timedevents.TimedEvent[17];
            this.TimedEvent[18] = timedevents.TimedEvent[18];
            this.TimedEvent[19] = timedevents.TimedEvent[19];
            this.LocationID = timedevents.LocationID;

        }

		/// <summary>
		/// Compares the raw ID, then each child and the location with their own Equals, stopping at
		/// the first mismatch; null or a non-CTimedEvents argument yields false, and a null slot on
		/// this side throws NullReferenceException.
		/// </summary>
		public override bool Equals(object other)
		{
			return (other is CTimedEvents 
				&& this._TimedEvents.ID == (other as CTimedEvents)._TimedEvents.ID
				&& this._TimedEvent[0].Equals((other as CTimedEvents)._TimedEvent[0])
				&& this._TimedEvent[1].Equals((other as CTimedEvents)._TimedEvent[1])
				&& this._TimedEvent[2].Equals((other as CTimedEvents)._TimedEvent[2])
				&& this._TimedEvent[3].Equals((other as CTimedEvents)._TimedEvent[3])
				&& this._TimedEvent[4].Equals((other as CTimedEvents)._TimedEvent[4])
				&& this._TimedEvent[5].Equals((other as CTimedEvents)._TimedEvent[5])
				&& this._TimedEvent[6].Equals((other as CTimedEvents)._TimedEvent[6])
				&& this._TimedEvent[7].Equals((other as CTimedEvents)._TimedEvent[7])
				&& this._TimedEvent[8].Equals((other as CTimedEvents)._TimedEvent[8])
				&& this._TimedEvent[9].Equals((other as CTimedEvents)._TimedEvent[9])
				&& this._TimedEvent[10].Equals((other as CTimedEvents)._TimedEvent[10])
				&& this._TimedEvent[11].Equals((other as CTimedEvents)._TimedEvent[11])
				&& this._TimedEvent[12].Equals((other as CTimedEvents)._TimedEvent[12])
				&& this._TimedEvent[13].Equals((other as CTimedEvents)._TimedEvent[13])
				&& this._TimedEvent[14].Equals((other as CTimedEvents)._TimedEvent[14])
				&& this._TimedEvent[15].Equals((other as CTimedEvents)._TimedEvent[15])
				&& this._TimedEvent[16].Equals((other as CTimedEvents)._TimedEvent[16])
				&& this._TimedEvent[17].Equals((other as CTimedEvents)._TimedEvent[17])
				&& this._TimedEvent[18].Equals((other as CTimedEvents)._TimedEvent[18])
				&& this._TimedEvent[19].Equals((other as CTimedEvents)._TimedEvent[19])
				&& this._LocationID.Equals((other as CTimedEvents)._LocationID));
		}

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Only the ID is checked; children and location are not validated here.
        /// </summary>
        virtual public bool IsValid()
        {
            return this.IsValidID(this._TimedEvents.ID);
        }

        /// <summary>
        /// Builds a TimedEvents-type payload: serializes every child and the location first so
        /// their lengths are known, sizes the buffer, then writes the fields in order. Any
        /// exception, such as a null child, makes the result false, and payload keeps whatever
        /// InitPayload and the partial writes left in it.
        /// </summary>
        virtual public bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool retval = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.TimedEvents, 1);

            try
            {
                // Each child is serialized once here and the result is reused for both sizing and
                // copying, so the bytes written match the lengths summed below.
                C1Packet.SPayload temp_TimedEvent_0;
                this._TimedEvent[0].GetPayloadData(out temp_TimedEvent_0);
                C1Packet.SPayload temp_TimedEvent_1;
                this._TimedEvent[1].GetPayloadData(out temp_TimedEvent_1);
                C1Packet.SPayload temp_TimedEvent_2;
                this._TimedEvent[2].GetPayloadData(out temp_TimedEvent_2);
                C1Packet.SPayload temp_TimedEvent_3;
                this._TimedEvent[3].GetPayloadData(out temp_TimedEvent_3);
                C1Packet.SPayload temp_TimedEvent_4;
                this._TimedEvent[4].GetPayloadData(out temp_TimedEvent_4);
                C1Packet.SPayload temp_TimedEvent_5;
                this._TimedEvent[5].GetPayloadData(out temp_TimedEvent_5);
                C1Packet.SPayload temp_TimedEvent_6;
                this._TimedEvent[6].GetPayloadData(out temp_TimedEvent_6);
                C1Packet.SPayload temp_TimedEvent_7;
                this._TimedEvent[7].GetPayloadData(out temp_TimedEvent_7);
                C1Packet.SPayload temp_TimedEvent_8;
                this._TimedEvent[8].GetPayloadData(out temp_TimedEvent_8);
                C1Packet.SPayload temp_TimedEvent_9;
                this._TimedEvent[9].GetPayloadData(out temp_TimedEvent_9);
                C1Packet.SPayload temp_TimedEvent_10;
                this._TimedEvent[10].GetPayloadData(out temp_TimedEvent_10);
                C1Packet.SPayload temp_TimedEvent_11;
                this._TimedEvent[11].GetPayloadData(out temp_TimedEvent_11);
                C1Packet.SPayload temp_TimedEvent_12;
                this._TimedEvent[12].GetPayloadData(out temp_TimedEvent_12);
                C1Packet.SPayload temp_TimedEvent_13;
                this._TimedEvent[13].GetPayloadData(out temp_TimedEvent_13);
                C1Packet.SPayload temp_TimedEvent_14;
                this._TimedEvent[14].GetPayloadData(out temp_TimedEvent_14);
                C1Packet.SPayload temp_TimedEvent_15;
                this._TimedEvent[15].GetPayloadData(out temp_TimedEvent_15);
                C1Packet.SPayload temp_TimedEvent_16;
                this._TimedEvent[16].GetPayloadData(out temp_TimedEvent_16);
                C1Packet.SPayload temp_TimedEvent_17;
                this._TimedEvent[17].GetPayloadData(out temp_TimedEvent_17);
                C1Packet.SPayload temp_TimedEvent_18;
                this._TimedEvent[18].GetPayloadData(out temp_TimedEvent_18);
                C1Packet.SPayload temp_TimedEvent_19;
                this._TimedEvent[19].GetPayloadData(out temp_TimedEvent_19);
                C1Packet.SPayload temp_LocationID;
                this._LocationID.GetPayloadData(out temp_LocationID);


                UInt32 curPayloadIndex = 0;
                // Buffer size is 4 bytes for the ID plus each sub-payload's PayloadLength; e.g. 20
                // children of 10 bytes each and a 12-byte location give 4 + 200 + 12 = 216.
                UInt32 payloadSize = (4u +
                        temp_TimedEvent_0.Header.PayloadLength + 
                        temp_TimedEvent_1.Header.PayloadLength + 
                        temp_TimedEvent_2.Header.PayloadLength + 
                        temp_TimedEvent_3.Header.PayloadLength + 
                        temp_TimedEvent_4.Header.PayloadLength + 
                        temp_TimedEvent_5.Header.PayloadLength + 
                        temp_TimedEvent_6.Header.PayloadLength + 
                        temp_TimedEvent_7.Header.PayloadLength + 
                        temp_TimedEvent_8.Header.PayloadLength + 
                        temp_TimedEvent_9.Header.PayloadLength + 
                        temp_TimedEvent_10.Header.PayloadLength + 
                        temp_TimedEvent_11.Header.PayloadLength + 
                        temp_TimedEvent_12.Header.PayloadLength + 
                        temp_TimedEvent_13.Header.PayloadLength + 
                        temp_TimedEvent_14.Header.PayloadLength + 
                        temp_TimedEvent_15.Header.PayloadLength + 
                        temp_TimedEvent_16.Header.PayloadLength + 
                        temp_TimedEvent_17.Header.PayloadLength + 
                        temp_TimedEvent_18.Header.PayloadLength + 
                        temp_TimedEvent_19.Header.PayloadLength + 
                        temp_LocationID.Header.PayloadLength);
                payload.Payload = new byte[payloadSize];

                // The ID goes first as 4 bytes; the offset then advances by 4, so the first child
                // starts at byte 4.
                BitConverter.GetBytes(this._TimedEvents.ID).CopyTo(payload.Payload, curPayloadIndex);curPayloadIndex += 4u;
                // Each child starts where the previous one ended, the offset advancing by that
                // child's PayloadLength; SetPayloadData relies on this back-to-back order.
                C1Packet.PayloadToByteArray(temp_TimedEvent_0).CopyTo(payload.Payload, curPayloadIndex);curPayloadIndex += temp_TimedEvent_0.Header.PayloadLength;
                C1Packet.PayloadToByteArray(temp_TimedEvent_1).CopyTo(payload.Payload, curPayloadIndex);curPayloadIndex += temp_TimedEvent_1.Header.PayloadLength;
                C1Packet.PayloadToByteArray(temp_TimedEvent_2).CopyTo(payload.Payload, curPayloadIndex);curPayloadIndex += temp_TimedEvent_2.Header.PayloadLength;
                C1Packet.PayloadToByteArray(temp_TimedEvent_3).CopyTo(payload.Payload, curPayloadIndex);curPayloadIndex += temp_TimedEvent_3.Header.PayloadLength;
                C1Packet.PayloadToByteArray(temp_TimedEvent_4).CopyTo(payload.Payload, curPayloadIndex);curPayloadIndex += temp_TimedEvent_4.Header.PayloadLength;
                C1Packet.PayloadToByteArray(temp_TimedEvent_5).CopyTo(payload.Payload, curPayloadIndex);curPayloadIndex += temp_TimedEvent_5.Header.PayloadLength;
                C1Packet.PayloadToByteArray(temp_TimedEvent_6).CopyTo(payload.Payload, curPayloadIndex);curPayloadIndex += temp_TimedEvent_6.Header.PayloadLength;
                C1Packet.PayloadToByteArray(temp_TimedEvent_7).CopyTo(payload.Payload, curPayloadIndex);curPayloadIndex += temp_TimedEvent_7.Header.PayloadLength;
                C1Packet.PayloadToByteArray(temp_TimedEvent_8).CopyTo(payload.Payload, curPayloadIndex);curPayloadIndex += temp_TimedEvent_8.Header.PayloadLength;
                C1Packet.PayloadToByteArray(temp_TimedEvent_9).CopyTo(payload.Payload, curPayloadIndex);curPayloadIndex += temp_TimedEvent_9.Header.PayloadLength;
                C1Packet.PayloadToByteArray(temp_TimedEvent_10).CopyTo(payload.Payload, curPayloadIndex);curPayloadIndex += temp_TimedEvent_10.Header.PayloadLength;
                C1Packet.PayloadToByteArray(temp_TimedEvent_11).CopyTo(payload.Payload, curPayloadIndex);curPayloadIndex += temp_TimedEvent_11.Header.PayloadLength;
                C1Packet.PayloadToByteArray(temp_TimedEvent_12).CopyTo(payload.Payload, curPayloadIndex);curPayloadIndex += temp_TimedEvent_12.Header.PayloadLength;
                C1Packet.PayloadToByteArray(temp_TimedEvent_13).CopyTo(payload.Payload, curPayloadIndex);curPayloadIndex += temp_TimedEvent_13.Header.PayloadLength;
                C1Packet.PayloadToByteArray(temp_TimedEvent_14).CopyTo(payload.Payload, curPayloadIndex);curPayloadIndex += temp_TimedEvent_14.Header.PayloadLength;
                C1Packet.PayloadToByteArray(temp_TimedEvent_15).CopyTo(payload.Payload, curPayloadIndex);curPayloadIndex += temp_TimedEvent_15.Header.PayloadLength;
                C1Packet.PayloadToByteArray(temp_TimedEvent_16).CopyTo(payload.Payload, curPayloadIndex);curPayloadIndex += temp_TimedEvent_16.Header.PayloadLength;
                C1Packet.PayloadToByteArray(temp_TimedEvent_17).CopyTo(payload.Payload, curPayloadIndex);curPayloadIndex += temp_TimedEvent_17.Header.PayloadLength;
                C1Packet.PayloadToByteArray(temp_TimedEvent_18).CopyTo(payload.Payload, curPayloadIndex);curPayloadIndex += temp_TimedEvent_18.Header.PayloadLength;
                C1Packet.PayloadToByteArray(temp_TimedEvent_19).CopyTo(payload.Payload, curPayloadIndex);curPayloadIndex += temp_TimedEvent_19.Header.PayloadLength;
                // The location is written last, after all 20 children.
                C1Packet.PayloadToByteArray(temp_LocationID).CopyTo(payload.Payload, curPayloadIndex);curPayloadIndex += temp_LocationID.Header.PayloadLength;


                // The header length is computed from the finished buffer, so this must run after
                // all writes.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                retval = false;
            }

            return retval;
        }

        /// <summary>
        /// Rejects any payload whose type is not TimedEvents, then reads fields in the order
        /// GetPayloadData wrote them. With isCopy set, the ID and the location stay unchanged while
        /// the children are still updated, with isCopy passed on to them.
        /// </summary>
        virtual public bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool retval = true;

            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.TimedEvents)
            {
                try
                {  
                    UInt32 curPayloadIndex = 0;
                    // The offset advances by 4 whether or not isCopy is set, because the if
                    // governs only the assignment; this keeps the child reads aligned at byte 4 in
                    // both modes.
                    if (!isCopy) this.ID = BitConverter.ToUInt32(payload.Payload, (Int32)curPayloadIndex); curPayloadIndex += 4u;
                    {
                        // The index is passed by ref so the call can move it past the sub-payload
                        // it reads; each later block reads from wherever it is left.
                        C1Packet.SPayload temp_TimedEvent_0 = C1Packet.ByteArrayToPayload(payload.Payload, ref curPayloadIndex);
                        // The child's return value is not checked, so a child that rejects its
                        // bytes does not make this method return false.
                        this.TimedEvent[0].SetPayloadData(temp_TimedEvent_0, isCopy);
                    }
                    {
                        C1Packet.SPayload temp_TimedEvent_1 = C1Packet.ByteArrayToPayload(payload.Payload, ref curPayloadIndex);
                        this.TimedEvent[1].SetPayloadData(temp_TimedEvent_1, isCopy);
                    }
                    {
                        C1Packet.SPayload temp_TimedEvent_2 = C1Packet.ByteArrayToPayload(payload.Payload, ref curPayloadIndex);
                        this.TimedEvent[2].SetPayloadData(temp_TimedEvent_2, isCopy);
                    }
                    {
                        C1Packet.SPayload temp_TimedEvent_3 = C1Packet.ByteArrayToPayload(payload.Payload, ref curPayloadIndex);
                        this.TimedEvent[3].SetPayloadData(temp_TimedEvent_3, isCopy);
                    }
                    {
                        C1Packet.SPayload temp_TimedEvent_4 = C1Packet.ByteArrayToPayload(payload.Payload, ref curPayloadIndex);
                        this.TimedEvent[4].SetPayloadData(temp_TimedEvent_4, isCopy);
                    }
                    {
                        C1Packet.SPayload temp_TimedEvent_5 = C1Packet.ByteArrayToPayload(payload.Payload, ref curPayloadIndex);
                        this.TimedEvent[5].SetPayloadData(temp_TimedEvent_5, isCopy);
                    }
                    {
                        C1Packet.SPayload temp_TimedEvent_6 = C1Packet.ByteArrayToPayload(payload.Payload, ref curPayloadIndex);
                        this.TimedEvent[6].SetPayloadData(temp_TimedEvent_6, isCopy);
                    }
                    {
                        C1Packet.SPayload temp_TimedEvent_7 = C1Packet.ByteArrayToPayload(payload.Payload, ref curPayloadIndex);
                        this.TimedEvent[7].SetPayloadData(temp_TimedEvent_7, isCopy);
                    }
                    {
                        C1Packet.SPayload temp_TimedEvent_8 = C1Packet.ByteArrayToPayload(payload.Payload, ref curPayloadIndex);
                        this.TimedEvent[8].SetPayloadData(temp_TimedEvent_8, isCopy);
                    }
                    {
                        C1Packet.SPayload temp_TimedEvent_9 = C1Packet.ByteArrayToPayload(payload.Payload, ref curPayloadIndex);
                        this.TimedEvent[9].SetPayloadData(temp_TimedEvent_9, isCopy);
                    }
                    {
                        C1Packet.SPayload temp_TimedEvent_10 = C1Packet.ByteArrayToPayload(payload.Payload, ref curPayloadIndex);
                        this.TimedEvent[10].SetPayloadData(temp_TimedEvent_10, isCopy);
                    }
                    {
                        C1Packet.SPayload temp_TimedEvent_11 = C1Packet.ByteArrayToPayload(payload.Payload, ref curPayloadIndex);
                        this.TimedEvent[11].SetPayloadData(temp_TimedEvent_11, isCopy);
                    }
                    {
                        C1Packet.SPayload temp_TimedEvent_12 = C1Packet.ByteArrayToPayload(payload.Payload, ref curPayloadIndex);
                        this.TimedEvent[12].SetPayloadData(temp_TimedEvent_12, isCopy);
                    }
                    {
                        C1Packet.SPayload temp_TimedEvent_13 = C1Packet.ByteArrayToPayload(payload.Payload, ref curPayloadIndex);
                        this.TimedEvent[13].SetPayloadData(temp_TimedEvent_13, isCopy);
                    }
                    {
                        C1Packet.SPayload temp_TimedEvent_14 = C1Packet.ByteArrayToPayload(payload.Payload, ref curPayloadIndex);
                        this.TimedEvent[14].SetPayloadData(temp_TimedEvent_14, isCopy);
                    }
                    {
                        C1Packet.SPayload temp_TimedEvent_15 = C1Packet.ByteArrayToPayload(payload.Payload, ref curPayloadIndex);
                        this.TimedEvent[15].SetPayloadData(temp_TimedEvent_15, isCopy);
                    }
                    {
                        C1Packet.SPayload temp_TimedEvent_16 = C1Packet.ByteArrayToPayload(payload.Payload, ref curPayloadIndex);
                        this.TimedEvent[16].SetPayloadData(temp_TimedEvent_16, isCopy);
                    }
                    {
                        C1Packet.SPayload temp_TimedEvent_17 = C1Packet.ByteArrayToPayload(payload.Payload, ref curPayloadIndex);
                        this.TimedEvent[17].SetPayloadData(temp_TimedEvent_17, isCopy);
                    }
                    {
                        C1Packet.SPayload temp_TimedEvent_18 = C1Packet.ByteArrayToPayload(payload.Payload, ref curPayloadIndex);
                        this.TimedEvent[18].SetPayloadData(temp_TimedEvent_18, isCopy);
                    }
                    {
                        C1Packet.SPayload temp_TimedEvent_19 = C1Packet.ByteArrayToPayload(payload.Payload, ref curPayloadIndex);
                        this.TimedEvent[19].SetPayloadData(temp_TimedEvent_19, isCopy);
                    }
                    // In copy mode the location bytes are not read at all, so this object keeps
                    // its own path.
                    if (!isCopy)
                    {
                        C1Packet.SPayload temp_LocationID = C1Packet.ByteArrayToPayload(payload.Payload, ref curPayloadIndex);
                        this.LocationID.SetPayloadData(temp_LocationID, isCopy);
                    }
                }
                catch
                {
                    // Any exception, e.g. a buffer shorter than the fields being read, ends
                    // reading there; fields read before it keep their new values.
                    retval = false;
                }
            }
            else
            {
                // A payload of any other type changes nothing and returns false.
                retval = false;
            }

            return retval;
        }

        /// <summary>
        /// Appends this object's node (its ID and the TimedEvents object type) to the parent chain
        /// in nodes, stores the result as this location and records its serialized size, then
        /// passes the chain on to every child; e.g. a parent chain of 2 nodes becomes 3 here, and
        /// each child then receives those 3.
        /// </summary>
        virtual public void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode)
            {
                CIDNode idNode = new CIDNode();
                idNode.ObjectID = this.ID;
                idNode.Type = (ushort)Constants.EObjects.TimedEvents;

                // A new array one longer than nodes is built, so the caller's array is left as it
                // was.
                CIDNode[] tempIDNode = new CIDNode[nodes.Length + 1];
                for (int index = 0; index < nodes.Length; ++index) tempIDNode[index] = nodes[index];
                tempIDNode[tempIDNode.Length-1] = idNode;

                this.LocationID.VersionNumber = 1;
                // Count is a byte, so the cast keeps only the low 8 bits of the chain length.
                this.LocationID.Count = (Byte)tempIDNode.Length;
                this.LocationID.IDNode = tempIDNode;

                C1Packet.SPayload temp_LocationID;
                // TotalSize comes from a fresh serialization of the updated location, so this must
                // follow the VersionNumber, Count and IDNode assignments.
                this._LocationID.GetPayloadData(out temp_LocationID);
                this._LocationID.TotalSize = temp_LocationID.Header.PayloadLength;

            }

            // Runs even when addNode is false, passing down the chain already stored in
            // LocationID; children always get addNode true, so each appends its own node.
            foreach (CTimedEvent child in this._TimedEvent)
            {
                child.SetLocationNodes(this.LocationID.IDNode, true);
            }

        }

        /// <summary>
        /// Treats this location as a prefix of locationid: if locationid is shorter or any of this
        /// object's nodes differ, returns null; on an exact-length match returns this; when
        /// locationid is longer, the search continues into the children.
        /// </summary>
        virtual public object GetLocalObject(CLocationID locationid)
        {
            object retObj = null;
            CLocationID thisLocationID = this.LocationID;

            // e.g. this Count 3 and locationid Count 2 fails here, so the result is null.
            if (thisLocationID.Count <= locationid.Count)
            {
                bool thisObject = true;
                for (UInt16 index = 0; index < thisLocationID.Count; ++index)
                {
                    if (!thisLocationID.IDNode[index].Equals(locationid.IDNode[index]))
                    {
                        thisObject = false;
                        break;
                    }
                }

                if (thisObject)
                {
                   
                    // e.g. this path A,B and locationid A,B,C: the prefix matches and the C part
                    // is resolved by a child.
                    if (locationid.Count > thisLocationID.Count)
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
        /// Uses the same prefix walk as GetLocalObject; at an exact match only a CTimedEvents obj
        /// is accepted and applied via SetValues, and any other type returns false.
        /// </summary>
        virtual public bool SetLocalObject(CLocationID locationid, object obj)
        {
            bool retval = false;
            CLocationID thisLocationID = this.LocationID;

            if (thisLocationID.Count <= locationid.Count)
            {
                bool thisObject = true;
                for (UInt16 index = 0; index < thisLocationID.Count; ++index)
                {
                   
                    if (!thisLocationID.IDNode[index].Equals(locationid.IDNode[index]))
                    {
                        thisObject = false;
                        break;
                    }
                }

                if (thisObject)
                {
                    if (locationid.Count > thisLocationID.Count)
                    {
                        retval = SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        if (obj is CTimedEvents)
                        {
                            // SetValues leaves obj's child and location instances shared with this
                            // object.
                            this.SetValues(obj as CTimedEvents);
                            retval = true;
                        }
                    }
                }
            }

            return retval;
        }

        /// <summary>
        /// Resolves locationid first; for this object, property 154 returns the ID boxed as UInt32
        /// and any other property id returns null. If the target is a child, the same locationid
        /// and propertyid are forwarded to it.
        /// </summary>
        virtual public object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            object retVal = null;

            object localObj = GetLocalObject(locationid);
            if (localObj != null)
            {
                
                if (localObj is CTimedEvents)
                {
                    switch (propertyid)
                    {
                        case 154: retVal = this.ID; break;
                         default: break;
                    }
                }
                else
                {
                    if (localObj is CTimedEvent) retVal = ((CTimedEvent)localObj).GetValue(locationid, propertyid);
                }

            }

            return retVal;
        }

        /// <summary>
        /// Uses the same routing as GetValue. For this object it returns true once the object is
        /// found, even when propertyid is not 154 or the ID setter drops the value.
        /// </summary>
        virtual public bool SetValue(CLocationID locationid, UInt32 propertyid, object value)
        {
            bool retVal = false;

            object localObj = GetLocalObject(locationid);
            if (localObj != null)
            {
               
                if (localObj is CTimedEvents)
                {
                    switch (propertyid)
                    {
                        // Convert.ToUInt32 throws on a negative or too-large number or a
                        // non-numeric string, and the exception reaches the caller because nothing
                        // here catches it.
                        case 154: this.ID = Convert.ToUInt32(value); break;
                         default: break;
                    }
                    retVal = true;
                }
                else
                {
                    if (localObj is CTimedEvent) retVal = ((CTimedEvent)localObj).SetValue(locationid, propertyid, value);
                }

            }

            return retVal;
        }

		#endregion // Public Methods


		#region Protected Methods

		/// <summary>
		/// Determines whether valid <see cref="CTimedEvents.ID"/> or not.
		/// </summary>
		/// <param name="id">The id value.</param>
        protected bool IsValidID(UInt32 id)
        {
            // Range check first, then step check; e.g. 100 passes (0 ≤ 100 ≤ 4294967040 and 100 %
            // 1 == 0) while 4294967041 fails the range check.
            bool retval = true;
            if (id < CTimedEvents.ID_Min || id > CTimedEvents.ID_Max)
            {
                retval = false;
            }
            else if ((id - CTimedEvents.ID_Min) % CTimedEvents.ID_Increment != 0 && id != CTimedEvents.ID_Max)
            {
                retval = false;
            }
            return retval;
        }

        /// <summary>
        /// Compares slots 0..other.Length-1 in order and stops at the first difference; an empty
        /// array gives true, and an array longer than 20 throws IndexOutOfRangeException if its
        /// first 20 entries all match.
        /// </summary>
        public bool TimedEventEquals(CTimedEvent[] other)
        {
            bool retval = true;

            {
                for (int index = 0; index < other.Length; ++index)
                {
                    retval = this._TimedEvent[index].Equals(other[index]);
                    if (!retval)
                    {
                        break;
                    }
                }
            }
            return retval;
        }

        /// <summary>
        /// The result is exactly CLocationID.Equals on the stored location.
        /// </summary>
        public bool LocationIDEquals(CLocationID other)
        {
            bool retval = true;

            retval = this._LocationID.Equals(other);
            return retval;
        }

        #endregion // Protected Methods

        #region Implements ITimedEvents

        #region Child Object Handling

        /// <summary>
        /// Asks each child in slot order and returns the first non-null result, or null if none
        /// matches.
        /// </summary>
        virtual protected object GetLocalObjectFromChild(CLocationID locationid)
        {
            object retObj = null;

            #region TimedEvent

            if (retObj == null)
            {
                for (int index = 0; index < this._TimedEvent.Length; ++index)
                {
                    retObj = this._TimedEvent[index].GetLocalObject(locationid);
                    if (retObj != null)
                    {
                        break;
                    }
                }
            }


            #endregion // TimedEvent

            return retObj;
        }

        /// <summary>
        /// Stops at the first child that reports success, so at most one child's SetLocalObject
        /// returns true per call.
        /// </summary>
        virtual protected bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            bool retval = false;

            #region TimedEvent

            if (!retval)
            {
                for (int index = 0; index < this._TimedEvent.Length; ++index)
                {
                    retval = this._TimedEvent[index].SetLocalObject(locationid, obj);
                    if (retval)
                    {
                        break;
                    }
                }
            }


            #endregion // TimedEvent

            return retval;
        }

        #endregion // Child Object Handling


        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #region Property Changed Event Handling

		/// <summary>
		/// Raises the <see cref="PropertyChanged"/> event.
		/// </summary>
        protected void OnPropertyChanged(string name)
        {
            // The check skips raising the event when nothing is subscribed, since invoking a null
            // delegate would throw.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion // Property Changed Event Handling

        #endregion // Implements ITimedEvents

    }
}
