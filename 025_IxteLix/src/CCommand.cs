/*
 * Holds a device command as a byte blob plus an ID, a command ID, a declared length and a location
 * path, and converts it to and from a nested binary payload. Property setters clamp or validate
 * each value and silently keep the old value when a check fails. Each accepted change raises
 * PropertyChanged unless a payload decode has muted notifications. The Cmd setter checks the blob
 * against the current CmdLength, so code that loads a command sets CmdLength before Cmd.
 * SetLocationNodes appends this object's own node to a parent path, and GetLocalObject,
 * SetLocalObject, GetValue and SetValue use that path to decide whether a request addresses this
 * object.
 */
using IxteLix;
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace IxteLix
{
	/// <summary>
	/// Contract for command objects: the four stored values plus payload encoding, location-path
	/// building, and path-addressed object and property access.
	/// </summary>
	public interface ICommand
	{
		uint ID { get; set; }
		byte[] Cmd { get; set; }
		ushort CmdID { get; set; }		
		uint CmdLength { get; set; }		

		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true);
		void SetLocationNodes(CIDNode[] nodes, bool addNode = true);
		object GetLocalObject(CLocationID locationid);
		bool SetLocalObject(CLocationID locationid, object obj);
		object GetValue(CLocationID locationid, uint propertyid);
		bool SetValue(CLocationID locationid, uint propertyid, object value);
	}

	public class CCommand : ICommand, INotifyPropertyChanged
	{
		/// <summary>
		/// Backing storage for the four public values; the setters write here only after their
		/// checks pass.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack=1)]
		struct SCommand
		{
            public byte[] Cmd;
            public uint ID;
            public UInt16 CmdID;
            public uint CmdLength;
		}
		/// <summary>
		/// Read directly by Equals, GetHashCode, IsValid and the payload encoder, bypassing the
		/// property setters.
		/// </summary>
		SCommand _Command = new SCommand();
        CLocationID _LocationID = new CLocationID();
		/// <summary>
		/// When false, OnPropertyChanged raises nothing; SetPayloadData clears it while decoding so
		/// that one summary notification replaces the per-field ones.
		/// </summary>
		private bool _SendNotification = true;

		/// <summary>
		/// Starts with CmdLength 0 and an empty blob, so the zero-length array that
		/// SetDefaultValues assigns to Cmd passes IsValidCmd (0 is not greater than 0).
		/// </summary>
		public CCommand()
		{
			_Command.CmdLength = 0;
			_Command.Cmd = new byte[_Command.CmdLength];
			SetDefaultValues();
		}

		/// <summary>
		/// Builds a default object first so LocationID exists, then copies every value from the
		/// source.
		/// </summary>
		public CCommand( CCommand command ) : this()
		{
			this.SetValues( command );
		}

		~CCommand()
		{
		}

        /// <summary>
        /// Command will hold a binary blob that is a command for the device or system to run.
        /// </summary>
        public byte[] Cmd
        {
            get
            {
                return _Command.Cmd;
            }
            // A blob longer than the current CmdLength or longer than 1048576 bytes is ignored
            // without error, and the previous blob stays in place.
            set
            {
                byte[] value2 = value;

                if( IsValidCmd( value2 ) )
                {
                    _Command.Cmd = value2;
                    OnPropertyChanged("Cmd");
                }
            }
        }

        /// <summary>
        /// Range : 0 to 4,294,967,000. ID is a value that will uniquely identify an object.
        /// </summary>
        public uint ID
        {
            get
            {
                return _Command.ID;
            }
            // Values above 4294967000 are clamped rather than rejected, so 4294967295 is stored as
            // 4294967000.
            set
            {
                uint value2 = value;
                if( value2 > 4294967000 ) value2 = 4294967000;
    			if( value2 < 0 ) value2 = 0;

                if( IsValidID( value2 ) )
                {
                    _Command.ID = value2;
                    OnPropertyChanged("ID");
                }
            }
        }
        /// <summary>
        /// Range : 0 to 255 . CommandID is the ID associated with the command
        /// </summary>
        public ushort CmdID
        {
            get
            {
                return _Command.CmdID;
            }
            // Values above 255 are clamped, so 300 becomes 255.
            set
            {
                ushort value2 = value;
                if( value2 > 255 ) value2 = 255;
    			if( value2 < 0 ) value2 = 0;

                if( IsValidCmdID( value2 ) )
                {
                    _Command.CmdID = value2;
                    OnPropertyChanged("CmdID");
                }
            }
        }
        /// <summary>
        /// Range : 0 to 1,048,576 bytes. CommandLength will hold the length of a command.
        /// </summary>
        public uint CmdLength
        {
            get
            {
                return _Command.CmdLength;
            }
            // Values above 1048576 are clamped to 1048576. Lowering CmdLength does not trim an
            // existing Cmd; it only limits later Cmd assignments.
            set
            {
                uint value2 = value;
                if( value2 > 1048576 ) value2 = 1048576;
    			if( value2 < 0 ) value2 = 0;

                if( IsValidCmdLength( value2 ) )
                {
                    _Command.CmdLength = value2;
                    OnPropertyChanged("CmdLength");
                }
            }
        }

        /// <summary>
        /// Returns the live instance, which SetLocationNodes and SetDefaultValues change in place.
        /// Assigning a new instance raises no PropertyChanged.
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
		/// Static metadata for each property: limits, default, step, precision, read-only flag,
		/// array count, description and a numeric property ID. The PropertyID values 113, 154,
		/// 65702 and 65703 are the same numbers that GetValue and SetValue match in hexadecimal.
		/// </summary>
		public static uint Cmd_Max
		{
			get { return 1048576; }
		}

        public static uint Cmd_Min
		{
			get { return 0; }
		}

        public static uint Cmd_Default
		{
			get { return 0; }
		}

        public static uint Cmd_Increment
		{
			get { return 1; }
		}

        public static byte Cmd_Precision
		{
			get { return 1; }
		}

        public static bool Cmd_ReadOnly
		{
			get { return false; }
		}

		public static uint Cmd_ArrayCount
		{
			get { return 0; }
		}

		public static string Cmd_Description
		{
			get { return "Command will hold a binary blob that is a command for the device or system to run."; }
		}

        public static uint Cmd_PropertyID
        {
            get { return 113; }
        }
    	public static uint ID_Max
		{
			get { return 4294967000; }
		}

        public static uint ID_Min
		{
			get { return 0; }
		}

        public static uint ID_Default
		{
			get { return 0; }
		}

        public static uint ID_Increment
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

		public static uint ID_ArrayCount
		{
			get { return 0; }
		}

		public static string ID_Description
		{
			get { return "ID is a value that will uniquely identify an object."; }
		}

        public static uint ID_PropertyID
        {
            get { return 154; }
        }
    	public static UInt16 CmdID_Max
		{
			get { return 255; }
		}

        public static UInt16 CmdID_Min
		{
			get { return 0; }
		}

        public static UInt16 CmdID_Default
		{
			get { return 0; }
		}

        public static UInt16 CmdID_Increment
		{
			get { return 1; }
		}

        public static byte CmdID_Precision
		{
			get { return 1; }
		}

        public static bool CmdID_ReadOnly
		{
			get { return false; }
		}

		public static uint CmdID_ArrayCount
		{
			get { return 0; }
		}

		public static string CmdID_Description
		{
			get { return "CommandID is the ID associated with the command"; }
		}

        public static uint CmdID_PropertyID
        {
            get { return 65702; }
        }
    	public static uint CmdLength_Max
		{
			get { return 1048576; }
		}

        public static uint CmdLength_Min
		{
			get { return 0; }
		}

        public static uint CmdLength_Default
		{
			get { return 0; }
		}

        public static uint CmdLength_Increment
		{
			get { return 1; }
		}

        public static byte CmdLength_Precision
		{
			get { return 1; }
		}

        public static bool CmdLength_ReadOnly
		{
			get { return false; }
		}

		public static uint CmdLength_ArrayCount
		{
			get { return 0; }
		}

		public static string CmdLength_Description
		{
			get { return "CommandLength will hold the length of a command."; }
		}

        public static uint CmdLength_PropertyID
        {
            get { return 65703; }
        }

		/// <summary>
		/// Cmd is assigned while CmdLength is still the constructor's 0, which is accepted only
		/// because the new array is also empty.
		/// </summary>
		public virtual void SetDefaultValues()
		{
			
            // Set any bounded properties that have no mins to their mins
            // Set any bounded properties that have no maxs to their maxs
            Cmd = new byte[0];
			ID = 0;
			CmdID = 0;
			CmdLength = 0;
			this.LocationID.SetDefaultValues();
		}

		/// <summary>
		/// Writes the blob field directly instead of going through the Cmd setter. The setter would
		/// compare the blob with this object's CmdLength, which is updated only afterwards, so a
		/// longer source blob would be dropped. The blob gets a fresh array with the bytes copied
		/// in, no "Cmd" notification is raised, and LocationID is cloned.
		/// </summary>
		public void SetValues( CCommand command )
		{
            _Command.Cmd = new byte[command.Cmd.Length];
            command.Cmd.CopyTo(this.Cmd, 0);
			this.ID = command.ID;
			this.CmdID = command.CmdID;
			this.CmdLength = command.CmdLength;
			this.LocationID = new CLocationID( command.LocationID );
		}

		/// <summary>
		/// Compares ID, CmdID, CmdLength and LocationID. The blob bytes are not compared, so two
		/// commands that differ only in Cmd content are equal.
		/// </summary>
		public override bool Equals(System.Object other)
		{
			return(other is CCommand) &&
                (_Command.ID == ((CCommand)other)._Command.ID) &&
                (_Command.CmdID == ((CCommand)other)._Command.CmdID) &&
                (_Command.CmdLength == ((CCommand)other)._Command.CmdLength) &&
                _LocationID.Equals(((CCommand)other)._LocationID );
		}

		/// <summary>
		/// Combines the numeric fields as ID*961 + CmdID*31 + CmdLength with wraparound. For
		/// example, ID 1, CmdID 2 and CmdLength 3 give 961 + 62 + 3 = 1026. LocationID is left out,
		/// which still keeps equal objects on equal hashes.
		/// </summary>
		public override int GetHashCode()
		{
			return unchecked((int)_Command.ID * 31 * 31 + _Command.CmdID * 31 + (int)_Command.CmdLength);
		}

		/// <summary>
		/// Rechecks the stored values with the same rules the setters apply.
		/// </summary>
		public virtual bool IsValid()
		{
			return IsValidCmd(_Command.Cmd) && IsValidID(_Command.ID) && IsValidCmdID(_Command.CmdID) && IsValidCmdLength(_Command.CmdLength);
		}

        // Payload operations
   		///////////////////////////////////
        /// <summary>
        /// Gets the value of member variables in a payload.
        /// </summary>
        /// <param name="payload">Payload structure and values of class variables.</param>
        /// <returns>True fo success.</returns>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
    				bool success = true;
				// The outer payload is initialized before the try block, so the out parameter
				// holds a valid value even when encoding fails and false is returned.
				C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.Command, 3);

			try
			{
                // Body layout, in order: a nested variable-length byte-array payload for Cmd, then
                // ID (4 bytes), CmdID (2 bytes) and CmdLength (4 bytes) in BitConverter's platform
                // byte order, then the nested LocationID payload.
                C1Packet.SPayload cmd_payload;
				C1Packet.InitPayload( out cmd_payload, (ushort)Constants.EPayloadType.VariableLengthByteArray, 1 );
				cmd_payload.Payload = _Command.Cmd;
				C1Packet.CalculatePayloadLength( ref cmd_payload );				

				C1Packet.SPayload locationid_payload;
				_LocationID.GetPayloadData( out locationid_payload );

				uint index = 0;
				// The fixed 10 bytes hold the three numeric fields. If the Cmd payload reports
				// PayloadLength L, then ID starts at L, CmdID at L+4, CmdLength at L+6 and the
				// LocationID payload at L+10.
				uint length = cmd_payload.Header.PayloadLength + 4 + 2 + 4 + locationid_payload.Header.PayloadLength;

				payload.Payload = new Byte[length];				

				C1Packet.PayloadToByteArray( cmd_payload ).CopyTo( payload.Payload, index );
				index += cmd_payload.Header.PayloadLength;

				BitConverter.GetBytes( _Command.ID ).CopyTo( payload.Payload, index );
				index += 4;

				BitConverter.GetBytes( _Command.CmdID ).CopyTo( payload.Payload, index );
				index += 2;

				BitConverter.GetBytes( _Command.CmdLength ).CopyTo( payload.Payload, index );
				index += 4;

				C1Packet.PayloadToByteArray( locationid_payload ).CopyTo( payload.Payload, index );
				index += locationid_payload.Header.PayloadLength;				

				C1Packet.CalculatePayloadLength( ref payload ); // IMPORTANT TO CALL THIS AFTER payload.payload IS SET
			}
			catch
			{
				// Any exception during encoding is reported only through the false result.
				success = false;
			}

			return success;
		}

        /// <summary>
        /// Sets the value of member variables from a payload.
        /// </summary>
        /// <param name="payload">Payload structure and values of class variables.</param>
        /// <returns>True fo success.</returns>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
        {
            // Decodes fields in exactly the order GetPayloadData writes them. With isCopy true, ID
            // and LocationID are skipped, but the read position still advances so that later
            // fields line up.
            bool success = true;

            // Payloads of any other type are refused without changing any state.
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.Command)
            {
                try
                {
                    // Muting happens here so the per-field setters below raise nothing; a single
                    // "Command" notification follows on success.
                    if (!sendNotifications)
                        _SendNotification = false;

                    uint index = 0;

                    C1Packet.SPayload cmd_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    // CmdLength is first set to the blob's size so that the Cmd setter's length
                    // check accepts the blob. A 12-byte blob arriving while CmdLength is 0 would
                    // otherwise be ignored. The serialized CmdLength read below then overwrites
                    // this value.
                    CmdLength = (uint)cmd_payload.Payload.Length;
                    Cmd = cmd_payload.Payload;

                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(payload.Payload, (int)index);
                    }

                    // Advances even when ID was skipped, which keeps CmdID aligned at offset L+4.
                    index += 4;

                    CmdID = BitConverter.ToUInt16(payload.Payload, (int)index);
                    index += 2;

                    // Replaces the temporary length with the value stored in the payload; a stored
                    // value above 1048576 is clamped by the setter.
                    CmdLength = BitConverter.ToUInt32(payload.Payload, (int)index);
                    index += 4;

                    C1Packet.SPayload locationid_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    if (!isCopy)
                    {
                        // The nested LocationID decode receives the same isCopy and notification
                        // flags.
                        LocationID.SetPayloadData(locationid_payload, isCopy, sendNotifications);
                    }

                    // Notifications are re-enabled before the summary event is raised, because
                    // OnPropertyChanged stays silent while the flag is false.
                    if (!sendNotifications)
                    {
                        _SendNotification = true;
                        OnPropertyChanged("Command");
                    }
                }
                catch
                {
                    // A malformed or short payload ends here with false. Fields assigned before
                    // the failure keep their new values.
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
		/// Extends the parent path by one node that identifies this command by its current ID, so
		/// ID should be set before calling. For example, a parent path of 2 nodes becomes 3, with
		/// this command last. The version is set to 1, and TotalSize is taken from the length of
		/// the re-encoded LocationID payload. With addNode false nothing changes.
		/// </summary>
		public virtual void SetLocationNodes( CIDNode[] nodes, bool addNode = true )
		{
			if( addNode )
			{
				CIDNode node = new CIDNode();
				node.ObjectID = ID;
				node.Type = (ushort)Constants.EObjects.Command;
				CIDNode[] newnode = new CIDNode[nodes.Length + 1];
				for( int i = 0; i < nodes.Length; i++ )
				{
					newnode[i] = nodes[i];
				}
				newnode[newnode.Length - 1] = node;

				LocationID.VersionNumber = 1;
				LocationID.Count = (byte)newnode.Length;
				LocationID.IDNode = newnode;
				C1Packet.SPayload payload;
				LocationID.GetPayloadData( out payload );
				LocationID.TotalSize = payload.Header.PayloadLength;
			}
		}

		/// <summary>
		/// Treats this object's path as a prefix of the requested one. With an own path of [A,B], a
		/// request for [A,B] returns this. A request for [A,B,C] goes to GetLocalObjectFromChild,
		/// which returns null in this class. A request for [A] or [A,X] returns null.
		/// </summary>
		public virtual object GetLocalObject( CLocationID locationid )
		{
			object result = null;
			CLocationID myLocationID = this.LocationID;
			if( myLocationID.Count <= locationid.Count )
			{
				bool isEqual = true;
				for( ushort i = 0; i < myLocationID.Count; i++ )
				{
					if( myLocationID.IDNode[i].Equals( locationid.IDNode[i] ) == false )
					{
						isEqual = false;
						break;
					}
				}
				if( isEqual )
				{
					if( locationid.Count > myLocationID.Count )
					{
						result = GetLocalObjectFromChild( locationid );
					}
					else
					{
						result = this;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Uses the same prefix match as GetLocalObject. On an exact path match only a CCommand is
		/// accepted, and its values are copied in through SetValues, which also replaces this
		/// object's LocationID.
		/// </summary>
		public virtual bool SetLocalObject( CLocationID locationid, object obj )
		{
			bool result = false;
			CLocationID myLocationID = this.LocationID;
			if( myLocationID.Count <= locationid.Count )
			{
				bool isEqual = true;
				for( ushort i = 0; i < myLocationID.Count; i++ )
				{
					if( !myLocationID.IDNode[i].Equals( locationid.IDNode[i] ) )
					{
						isEqual = false;
						break;
					}
				}
				if( isEqual )
				{
					if( locationid.Count > myLocationID.Count )
					{
						result = SetLocalObjectToChild( locationid, obj );
					}
					else
					{
						if( obj is CCommand )
						{
							this.SetValues( (CCommand)obj );
							result = true;
						}
					}
				}
			}

			return result;
		}

        /// <summary>
        /// Property IDs are compared in hexadecimal: 0x71 is 113, 0x9A is 154, 0x100A6 is 65702 and
        /// 0x100A7 is 65703, matching the static PropertyID values. An unknown ID or an unmatched
        /// path yields null, and the value is read from this instance.
        /// </summary>
        public virtual object GetValue( CLocationID locationid, uint propertyid )
        {
            object result = null;
            object resultObject = null;

            // first, find the object in location id
            resultObject = GetLocalObject( locationid );
            if( resultObject != null )
            {
                // then, cast to convert included property ID to return value
                if ( resultObject is CCommand )
                {
                    switch( propertyid )
                    {
                        case 0x71: // Command will hold a binary blob that is a command for the device or system to run.
                        {
                            result = this.Cmd;
                            break;
                        }
                        case 0x9A: // ID is a value that will uniquely identify an object.
                        {
                            result = this.ID;
                            break;
                        }
                        case 0x100A6: // CommandID is the ID associated with the command
                        {
                            result = this.CmdID;
                            break;
                        }
                        case 0x100A7: // CommandLength will hold the length of a command.
                        {
                            result = this.CmdLength;
                            break;
                        }
                        // no default
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns true once the path resolves to a CCommand, whether or not the property ID
        /// matched or the setter accepted the value. Convert exceptions for unconvertible or
        /// out-of-range values propagate to the caller.
        /// </summary>
        public virtual bool SetValue( CLocationID locationid, uint propertyid, object value )
        {
            bool result = false;
            object resultObject = null;

            // first, find the object in location id
            resultObject = GetLocalObject( locationid );
            if( resultObject != null )
            {
                // then, cast to convert included property ID to set value
                if ( resultObject is CCommand )
                {
                    switch( propertyid )
                    {
                        case 0x71:
                        {
                            // The array must not be longer than the current CmdLength, so set
                            // CmdLength first when enlarging the blob.
                            Cmd = (byte[])value;
                            break;
                        }
                        case 0x9A:
                        {
                            ID = Convert.ToUInt32(value);
                            break;
                        }
                        case 0x100A6:
                        {
                            CmdID = Convert.ToUInt16(value);
                            break;
                        }
                        case 0x100A7:
                        {
                            CmdLength = Convert.ToUInt32(value);
                            break;
                        }
                        // no default
                    }
                    result = true;
                }
            }

            return result;
        }

		/// <summary>
		/// A null array throws rather than returning false, because Length is read directly.
		/// </summary>
		protected bool IsValidCmd( byte[] value )
		{
			bool isValid = true;

            if ( value.Length > _Command.CmdLength ||
				 value.Length > 1048576 ) // Command
			{
				isValid = false;
			}

			return isValid;
		}

		/// <summary>
		/// With an increment of 1 the remainder is zero for every value, so the outcome depends
		/// only on the upper bound of 4294967000.
		/// </summary>
		protected bool IsValidID( uint value )
		{
			bool isValid = true;

			if( value < 0 ||
				value > 4294967000) // ID
			{
				isValid = false;
			}
			else
			{
				UInt32 minMult = (value - 0) % 1;

				if (minMult != 0 && value != 4294967000) // if it's 0, default or max
					isValid = false;
			}

			return isValid;
		}



		/// <summary>
		/// Accepts 0 to 255 inclusive.
		/// </summary>
		protected bool IsValidCmdID( UInt16 value )
		{
			bool isValid = true;

			if( value < 0 ||
				value > 255) // CmdID
			{
				isValid = false;
			}
			else
			{
				UInt16 minMult = (UInt16)((value - 0) % 1);

				if (minMult != 0 && value != 255) // if it's 0, default or max
					isValid = false;
			}

			return isValid;
		}

		/// <summary>
		/// Accepts 0 to 1048576 inclusive.
		/// </summary>
		protected bool IsValidCmdLength( uint value )
		{
			bool isValid = true;

			if( value < 0 ||
				value > 1048576) // CmdLength
			{
				isValid = false;
			}
			else
			{
				UInt32 minMult = (value - 0) % 1;

				if (minMult != 0 && value != 1048576) // if it's 0, default or max
					isValid = false;
			}

			return isValid;
		}


        /// <summary>
        /// Delegates to CLocationID.Equals on the stored path.
        /// </summary>
        public bool LocationIDEquals(CLocationID other)
        {
            bool isTrue = true;

            isTrue = _LocationID.Equals(other);

            return isTrue;
        }

		/// <summary>
		/// Hook for subclasses that have child objects; this class has none, so deeper paths
		/// resolve to null.
		/// </summary>
		protected virtual object GetLocalObjectFromChild( CLocationID locationid )
		{
			return null;
		}

		/// <summary>
		/// Hook for subclasses; returns false because this class has no children to update.
		/// </summary>
		protected virtual bool SetLocalObjectToChild( CLocationID locationid, object obj )
		{
			return false;
		}

        public virtual event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event only when there is a subscriber and a payload decode has not muted
        /// notifications.
        /// </summary>
        protected virtual void  OnPropertyChanged(string name)
        {
            if (PropertyChanged != null && _SendNotification)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Converts from the other protocol library's command type. CmdLength is set first so that
        /// a fresh array of that size passes the Cmd setter, and then the source bytes are copied
        /// into it. The source blob must not be longer than CmdLength, or Array.Copy throws.
        /// </summary>
        public CCommand(global::RmrProtocol_V2.CCommand obj)
             : this()
        {
            this.CmdLength = obj.CmdLength;
            this.Cmd = new byte[this.CmdLength];
            Array.Copy(obj.Cmd, this.Cmd, obj.Cmd.Length);
            this.CmdID = obj.CmdID;
            this.ID = obj.ID;
            this.LocationID = new CLocationID(obj.LocationID);
        }

        /// <summary>
        /// Same conversion as the previous constructor, except that ID is not copied and stays at
        /// the default 0.
        /// </summary>
        public CCommand(global::RmrProtocol.CCommand obj)
            : this()
        {
            this.CmdLength = obj.CmdLength;
            this.Cmd = new byte[this.CmdLength];
            Array.Copy(obj.Cmd, this.Cmd, obj.Cmd.Length);
            this.CmdID = obj.CmdID;
            this.LocationID = new CLocationID(obj.LocationID);
        }
   }
}
