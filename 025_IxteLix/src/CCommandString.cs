/*
 * Holds a command expressed as text, together with an ID and a location path, and converts it to
 * and from a nested binary payload. Setters validate each value and silently keep the old value
 * when it is rejected. Each accepted change raises PropertyChanged unless a payload decode has
 * muted notifications. The encoded body is the 4-byte ID, a nested string payload and the nested
 * LocationID payload, and SetPayloadData reads them back in that order. SetLocationNodes appends
 * this object's node to a parent path, which GetLocalObject, SetLocalObject, GetValue and SetValue
 * use to decide whether a request addresses this object.
 */
using IxteLix;
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace IxteLix
{
	/// <summary>
	/// Contract for text commands: ID and string values plus payload encoding, location-path
	/// building, and path-addressed object and property access.
	/// </summary>
	public interface ICommandString
	{
		uint ID { get; set; }
		string CmdString { get; set; }

		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true);
		void SetLocationNodes(CIDNode[] nodes, bool addNode = true);
		object GetLocalObject(CLocationID locationid);
		bool SetLocalObject(CLocationID locationid, object obj);
		object GetValue(CLocationID locationid, uint propertyid);
		bool SetValue(CLocationID locationid, uint propertyid, object value);
	}

	public class CCommandString : ICommandString, INotifyPropertyChanged
	{
		/// <summary>
		/// Backing storage for ID and the command text, written only after the setters' checks
		/// pass.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack=1)]
		struct SCommandString
		{
            public uint ID;
            public string CmdString;
		}
		SCommandString _CommandString = new SCommandString();
        CLocationID _LocationID = new CLocationID();
		/// <summary>
		/// Cleared by SetPayloadData while decoding, so that one summary notification replaces the
		/// per-field ones.
		/// </summary>
		private bool _SendNotification = true;

		/// <summary>
		/// The string is set to empty before SetDefaultValues runs, so it starts as an empty string
		/// rather than null.
		/// </summary>
		public CCommandString()
		{
			_CommandString.CmdString = string.Empty;
			SetDefaultValues();
		}

		public CCommandString( CCommandString commandstring ) : this()
		{
			this.SetValues( commandstring );
		}

		~CCommandString()
		{
		}

        /// <summary>
        /// Range : 0 to 4,294,967,000. ID is a value that will uniquely identify an object.
        /// </summary>
        public uint ID
        {
            get
            {
                return _CommandString.ID;
            }
            // Values above 4294967000 are clamped, so 4294967295 is stored as 4294967000.
            set
            {
                uint value2 = value;
                if( value2 > 4294967000 ) value2 = 4294967000;
    			if( value2 < 0 ) value2 = 0;

                if( IsValidID( value2 ) )
                {
                    _CommandString.ID = value2;
                    OnPropertyChanged("ID");
                }
            }
        }
        public string CmdString
        {
            get
            {
                return _CommandString.CmdString;
            }
            // A null value or a string longer than 2000 characters is ignored and the previous
            // text stays; a 2001-character string changes nothing.
            set
            {
                string value2 = value;

                if( IsValidCmdString( value2 ) )
                {
                    _CommandString.CmdString = value2;
                    OnPropertyChanged("CmdString");
                }
            }
        }

        /// <summary>
        /// Returns the live instance, which SetLocationNodes and SetDefaultValues change in place.
        /// Assigning a new instance raises no notification.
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
    	/// Static metadata for each property. The PropertyID values 154 and 65814 are the numbers
    	/// that GetValue and SetValue match in hexadecimal as 0x9A and 0x10116.
    	/// </summary>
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

        public static uint CmdString_Max
		{
			get { return 2000; }
		}

        public static uint CmdString_Min
		{
			get { return 0; }
		}

        public static uint CmdString_Default
		{
			get { return 1; }
		}

        public static uint CmdString_Increment
		{
			get { return 1; }
		}

        public static byte CmdString_Precision
		{
			get { return 1; }
		}

        public static bool CmdString_ReadOnly
		{
			get { return false; }
		}

		public static uint CmdString_ArrayCount
		{
			get { return 0; }
		}

		public static string CmdString_Description
		{
			get { return "Name is the user defined name that will be given to an object."; }
		}

        public static uint CmdString_PropertyID
        {
            get { return 65814; }
        }

		public virtual void SetDefaultValues()
		{
			
            // Set any bounded properties that have no mins to their mins
            // Set any bounded properties that have no maxs to their maxs
			ID = 0;
			CmdString = "";
			this.LocationID.SetDefaultValues();
		}

		/// <summary>
		/// Copies ID and text through the validating setters, and gives this object a new
		/// CLocationID built from the source's path.
		/// </summary>
		public void SetValues( CCommandString commandstring )
		{
			this.ID = commandstring.ID;
			this.CmdString = commandstring.CmdString;

			this.LocationID = new CLocationID( commandstring.LocationID );
		}

		/// <summary>
		/// Value equality over ID, the text (compared ordinally by ==) and LocationID.
		/// </summary>
		public override bool Equals(System.Object other)
		{
			return(other is CCommandString) &&
                (_CommandString.ID == ((CCommandString)other)._CommandString.ID) &&
                (_CommandString.CmdString == ((CCommandString)other)._CommandString.CmdString) &&
                _LocationID.Equals(((CCommandString)other)._LocationID );
		}

		public override int GetHashCode()
		{
			return(base.GetHashCode()); 
		}

		public virtual bool IsValid()
		{
			return IsValidID(_CommandString.ID ) || IsValidCmdString(_CommandString.CmdString );
		}

		/////////////////
		// Payload operations
		///////////////////////////////////

		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool success = true;
			// Initialized before the try block, so the out parameter holds a valid value even when
			// encoding fails.
			C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.CommandString, 3);

			try
			{
				C1Packet.SPayload locstr = C1Packet.CreateStringPayload( _CommandString.CmdString, 0 );
                
				C1Packet.SPayload locationid_payload;
				_LocationID.GetPayloadData( out locationid_payload );

				uint index = 0;
				// Body size is the 4-byte ID plus the reported lengths of the nested string and
				// LocationID payloads. The string payload starts at offset 4, and LocationID
				// follows right after it.
				uint length = 4 + locstr.Header.PayloadLength + locationid_payload.Header.PayloadLength;

				payload.Payload = new Byte[length];
				BitConverter.GetBytes( _CommandString.ID ).CopyTo( payload.Payload, index );
				index += 4;

				C1Packet.PayloadToByteArray( locstr ).CopyTo( payload.Payload, index );
				index += locstr.Header.PayloadLength;				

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

		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
		{
			// Decodes in the order GetPayloadData writes. With isCopy true, ID and LocationID are
			// left unchanged, but the read position still moves past them so the string is read
			// from offset 4.
			bool success = true;

			if( payload.Header.PayloadType == (ushort)Constants.EPayloadType.CommandString )
			{
				try
				{
				    if (!sendNotifications)
				        _SendNotification = false;

					uint index = 0;
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(payload.Payload, (int)index);
                    }
					index += 4;

					C1Packet.SPayload locstr = C1Packet.ByteArrayToPayload( payload.Payload, ref index );
					// The string bytes are decoded as UTF-8. Text over 2000 characters is dropped
					// by the setter, and decoding continues.
					CmdString = System.Text.Encoding.UTF8.GetString( locstr.Payload );

                    C1Packet.SPayload locationid_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    if (!isCopy)
                    {
                        LocationID.SetPayloadData(locationid_payload, isCopy, sendNotifications);
                    }

                    if (!sendNotifications)
                    {
                        // Re-enabled before the summary "CommandString" event is raised, because
                        // OnPropertyChanged stays silent while muted.
                        _SendNotification = true;
                        OnPropertyChanged("CommandString");
                    }
				}
				catch
				{
					// Restores notifications when decoding fails, so the object is not left muted.
					if (!sendNotifications)
						_SendNotification = true;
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
		/// Extends the parent path by one node carrying the current ID and the CommandString object
		/// type, so ID should be set first. For example, 2 parent nodes become 3. TotalSize comes
		/// from re-encoding the new path. With addNode false the path is unchanged.
		/// </summary>
		public virtual void SetLocationNodes( CIDNode[] nodes, bool addNode = true )
		{
			if( addNode )
			{
				CIDNode node = new CIDNode();
				node.ObjectID = ID;
				node.Type = (ushort)Constants.EObjects.CommandString;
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
		/// An equal path returns this, and a longer path that starts with this object's nodes goes
		/// to GetLocalObjectFromChild, which returns null here. Anything else returns null.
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
		/// On an exact path match only a CCommandString is accepted, and it is copied in through
		/// SetValues, including its LocationID.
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
						if( obj is CCommandString )
						{
							this.SetValues( (CCommandString)obj );
							result = true;
						}
					}
				}
			}

			return result;
		}

        /// <summary>
        /// 0x9A is 154 (ID) and 0x10116 is 65814 (the text); any other ID returns null.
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
                if ( resultObject is CCommandString )
                {
                    switch( propertyid )
                    {
                        case 0x9A: // ID is a value that will uniquely identify an object.
                        {
                            result = this.ID;
                            break;
                        }
                        case 0x10116: // Name is the user defined name that will be given to an object.
                        {
                            result = this.CmdString;
                            break;
                        }
                        // no default
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns true once the path resolves, even when the property ID is unknown or the setter
        /// rejects the value. Convert exceptions propagate to the caller.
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
                if ( resultObject is CCommandString )
                {
                    switch( propertyid )
                    {
                        case 0x9A:
                        {
                            ID = Convert.ToUInt32(value);
                            break;
                        }
                        case 0x10116:
                        {
                            // Convert.ToString turns a null value into an empty string, so this
                            // case never stores null.
                            CmdString = Convert.ToString(value);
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
		/// With an increment of 1 the remainder is always zero, so only the upper bound of
		/// 4294967000 decides.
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
		/// Rejects null and anything over 2000 characters; an empty string is valid.
		/// </summary>
		protected bool IsValidCmdString( string value )
		{
			bool isValid = true;

			if( value == null ||
				value.Length < 0 ||
				value.Length > 2000) // CmdString
			{
				isValid = false;
			}

			return isValid;
		}

        public bool LocationIDEquals(CLocationID other)
        {
            bool isTrue = true;

            isTrue = _LocationID.Equals(other);

            return isTrue;
        }

		/// <summary>
		/// Hook for subclasses that have children; this class has none, so deeper paths resolve to
		/// null.
		/// </summary>
		protected virtual object GetLocalObjectFromChild( CLocationID locationid )
		{
			return null;
		}

		/// <summary>
		/// Hook for subclasses; returns false here because there are no children to update.
		/// </summary>
		protected virtual bool SetLocalObjectToChild( CLocationID locationid, object obj )
		{
			return false;
		}

        public virtual event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event only when there is a subscriber and notifications are not muted.
        /// </summary>
        protected virtual void  OnPropertyChanged(string name)
        {
            if (PropertyChanged != null && _SendNotification)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Converts from the other protocol library's type, copying the text, the ID and a new
        /// CLocationID built from the source's path.
        /// </summary>
        public CCommandString(global::RmrProtocol_V2.CCommandString obj)
            : this()
        {
            this.CmdString = obj.CmdString;
            this.ID = obj.ID;
            this.LocationID = new CLocationID(obj.LocationID);
        }

        /// <summary>
        /// Same conversion as the previous constructor, except that ID is not copied and stays at
        /// the default 0.
        /// </summary>
        public CCommandString(global::RmrProtocol.CCommandString obj)
            : this()
        {
            this.CmdString = obj.CmdString;
            this.LocationID = new CLocationID(obj.LocationID);
        }
   }
}
