/*
 * Holds one command record of flags, an ID, a message, and input and output group names, IDs and
 * types in a private packed struct, plus a crosspoint object and a location ID object it owns.
 * Each scalar property setter clamps or checks its value, and only when the check passes does it
 * store the value and raise PropertyChanged. A rejected value is dropped silently and the old one
 * stays. GetPacketData writes the fields into a MatrixCmd packet payload in a fixed order, and
 * SetPacketData reads them back in that same order through the setters, so the two layouts must
 * change together.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using static RmrProtocol.C1Packet;

namespace IxteLix
{
	/// <summary>
	/// Covers only the scalar fields; Crosspoint and LocationID are reachable through the class
	/// alone.
	/// </summary>
	public interface IMatrixCmd
	{
		bool SuccessStatus { get; set; }
		UInt32 ID { get; set; }
		bool Query { get; set; }
		bool UseAttenuation { get; set; }
		string Message { get; set; }
		string InputGroupName { get; set; }
		string OutputGroupName { get; set; }
		UInt32 InputGroupID { get; set; }
		UInt16 InputGroupType { get; set; }
		UInt32 OutputGroupID { get; set; }
		UInt16 OutputGroupType { get; set; }
	}

	public class CMatrixCmd: IMatrixCmd, System.ComponentModel.INotifyPropertyChanged
	{
		/// <summary>
		/// Byte-packed storage for the scalar fields. Equals, GetHashCode and GetPacketData read it
		/// directly, and the setters' checks apply only when values come in through the properties.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
		private struct SMatrixCmd {
			public bool SuccessStatus;
			public UInt32 ID;
			public bool Query;
			public bool UseAttenuation;
			public string Message;
			public string InputGroupName;
			public string OutputGroupName;
			public UInt32 InputGroupID;
			public UInt16 InputGroupType;
			public UInt32 OutputGroupID;
			public UInt16 OutputGroupType;
		}

		private SMatrixCmd _MatrixCmd = new SMatrixCmd();
		/// <summary>
		/// Owned sub-objects; constructors and SetValues replace them with fresh copies rather than
		/// sharing the source's instances.
		/// </summary>
		private CCrosspoint _Crosspoint = new CCrosspoint();
		private CLocationID _LocationID = new CLocationID();

		/// <summary>
		/// Gates OnPropertyChanged; it starts true.
		/// </summary>
		private bool _SendNotification = true;

		public CMatrixCmd()
		{
			// Gives the three strings a non-null value before the virtual SetDefaultValues runs,
			// so the getters never return null.
			_MatrixCmd.Message = string.Empty;
			_MatrixCmd.InputGroupName = string.Empty;
			_MatrixCmd.OutputGroupName = string.Empty;
			this.SetDefaultValues();
		}

		/// <summary>
		/// The chained default constructor runs first, then every field is copied from the source,
		/// with Crosspoint and LocationID cloned.
		/// </summary>
		public CMatrixCmd( CMatrixCmd matrixcmd ): this()
		{
			this.SetValues( matrixcmd );
		}

		/// <summary>
		/// Converts a protocol V2 object, cloning its crosspoint and location ID and routing each
		/// scalar through the validating setters.
		/// </summary>
		public CMatrixCmd( RmrProtocol_V2.CMatrixCmd obj ): this()
		{
			this.Crosspoint = new CCrosspoint( obj.Crosspoint );
			this.LocationID = new CLocationID( obj.LocationID );
			this.ID = obj.ID;
			this.InputGroupID = obj.InputGroupID;
			this.InputGroupName = obj.InputGroupName;
			this.InputGroupType = obj.InputGroupType;
			this.Message = obj.Message;
			this.OutputGroupID = obj.OutputGroupID;
			this.OutputGroupName = obj.OutputGroupName;
			this.OutputGroupType = obj.OutputGroupType;
			this.Query = obj.Query;
			this.SuccessStatus = obj.SuccessStatus;
			this.UseAttenuation = obj.UseAttenuation;
		}

		/// <summary>
		/// Same conversion as the V2 overload except that ID is not copied, so it keeps the 0 set
		/// by SetDefaultValues.
		/// </summary>
		public CMatrixCmd( RmrProtocol.CMatrixCmd obj ): this()
		{
			this.Crosspoint = new CCrosspoint( obj.Crosspoint );
			this.LocationID = new CLocationID( obj.LocationID );
			this.InputGroupID = obj.InputGroupID;
			this.InputGroupName = obj.InputGroupName;
			this.InputGroupType = obj.InputGroupType;
			this.Message = obj.Message;
			this.OutputGroupID = obj.OutputGroupID;
			this.OutputGroupName = obj.OutputGroupName;
			this.OutputGroupType = obj.OutputGroupType;
			this.Query = obj.Query;
			this.SuccessStatus = obj.SuccessStatus;
			this.UseAttenuation = obj.UseAttenuation;
		}

		~CMatrixCmd()
		{
		}

		public bool SuccessStatus
		{
			get
			{
				return _MatrixCmd.SuccessStatus;
			}
			set
			{
				bool succcessstatus = value;
				// IsValidSuccessStatus accepts both values, so this always stores and notifies.
				if (IsValidSuccessStatus(succcessstatus))
				{
					_MatrixCmd.SuccessStatus = succcessstatus;
					OnPropertyChanged( "SuccessStatus" );
				}
			}
		}

		public UInt32 ID
		{
			get
			{
				return _MatrixCmd.ID;
			}
			set
			{
				UInt32 id = value;
				// Clamps to the upper bound that IsValidID enforces, so the check below always
				// passes; e.g. 4294967295 is stored as 4294967000.
				if( id > 4294967000 )
				{
					id = 4294967000;
				}
				if( id < 0 )
				{
					id = 0;
				}
				if (IsValidID(id))
				{
					_MatrixCmd.ID = id;
					OnPropertyChanged("ID");
				}
			}
		}

		public bool Query
		{
			get
			{
				return _MatrixCmd.Query;
			}
			set
			{
				bool query = value;
				if (IsValidQuery(query))
				{
					_MatrixCmd.Query = query;
					OnPropertyChanged( "Query" );
				}
			}
		}

		public bool UseAttenuation
		{
			get
			{
				return _MatrixCmd.UseAttenuation;
			}
			set
			{
				bool useattenuation = value;
				if (IsValidUseAttenuation(useattenuation))
				{
					_MatrixCmd.UseAttenuation = useattenuation;
					OnPropertyChanged( "UseAttenuation" );
				}
			}
		}

		public string Message
		{
			get
			{
				return _MatrixCmd.Message;
			}
			set
			{
				string message = value;
				// Null, or a string longer than 256 characters, is ignored with no event.
				if (IsValidMessage(message))
				{
					_MatrixCmd.Message = message;
					OnPropertyChanged( "Message" );
				}
			}
		}

		public string InputGroupName
		{
			get
			{
				return _MatrixCmd.InputGroupName;
			}
			set
			{
				string inputgroupname = value;
				if (IsValidInputGroupName(inputgroupname))
				{
					_MatrixCmd.InputGroupName = inputgroupname;
					OnPropertyChanged("InputGroupName");
				}
			}
		}

		public string OutputGroupName
		{
			get
			{
				return _MatrixCmd.OutputGroupName;
			}
			set
			{
				string outputgroupname = value;
				if (IsValidOutputGroupName(outputgroupname))
				{
					_MatrixCmd.OutputGroupName = outputgroupname;
					OnPropertyChanged("OutputGroupName");
				}
			}
		}

		public UInt32 InputGroupID
		{
			get
			{
				return _MatrixCmd.InputGroupID;
			}
			set
			{
				UInt32 inputgroupid = value;
				// Same clamp as ID; e.g. 4294967100 becomes 4294967000.
				if( inputgroupid > 4294967000 )
				{
					inputgroupid = 4294967000;
				}
				if( inputgroupid < 0 )
				{
					inputgroupid = 0;
				}
				if (IsValidInputGroupID(inputgroupid))
				{
					_MatrixCmd.InputGroupID = inputgroupid;
					OnPropertyChanged("InputGroupID");
				}
			}
		}

		public UInt16 InputGroupType
		{
			get
			{
				return _MatrixCmd.InputGroupType;
			}
			set
			{
				UInt16 inputgrouptype = value;
				// Every UInt16 already lies in 0..65535, so any type value reaches the store.
				if( inputgrouptype > 65535 )
				{
					inputgrouptype = 65535;
				}
				if( inputgrouptype < 0 )
				{
					inputgrouptype = 0;
				}
				if (IsValidInputGroupType(inputgrouptype))
				{
					_MatrixCmd.InputGroupType = inputgrouptype;
					OnPropertyChanged("InputGroupType");
				}
			}
		}

		public UInt32 OutputGroupID
		{
			get
			{
				return _MatrixCmd.OutputGroupID;
			}
			set
			{
				UInt32 outputgroupid = value;
				if( outputgroupid > 4294967000 )
				{
					outputgroupid = 4294967000;
				}
				if( outputgroupid < 0 )
				{
					outputgroupid = 0;
				}
				if (IsValidOutputGroupID(outputgroupid))
				{
					_MatrixCmd.OutputGroupID = outputgroupid;
					OnPropertyChanged("OutputGroupID");
				}
			}
		}

		public UInt16 OutputGroupType
		{
			get
			{
				return _MatrixCmd.OutputGroupType;
			}
			set
			{
				UInt16 outputgrouptype = value;
				if( outputgrouptype > 65535 )
				{
					outputgrouptype = 65535;
				}
				if( outputgrouptype < 0 )
				{
					outputgrouptype = 0;
				}
				if (IsValidOutputGroupType(outputgrouptype))
				{
					_MatrixCmd.OutputGroupType = outputgrouptype;
					OnPropertyChanged("OutputGroupType");
				}
			}
		}

		public CCrosspoint Crosspoint
		{
			get
			{
				return _Crosspoint;
			}
			// Stores the given reference as is, with no check and no PropertyChanged event.
			set
			{
				_Crosspoint = value;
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
				_LocationID = value;
			}
		}

		/// <summary>
		/// Assigns through the setters, so each default raises PropertyChanged if handlers are
		/// attached. Crosspoint.ID is forced to 1 after the crosspoint's own reset.
		/// </summary>
		public virtual void SetDefaultValues()
		{
			SuccessStatus = false;
			ID = 0;
			Query = false;
			UseAttenuation = true;
			Message = "";
			InputGroupName = "";
			OutputGroupName = "";
			InputGroupID = 0;
			InputGroupType = 0;
			OutputGroupID = 0;
			OutputGroupType = 0;
			Crosspoint.SetDefaultValues();
			Crosspoint.ID = 1;
			LocationID.SetDefaultValues();
		}

		/// <summary>
		/// Copies field by field through the setters. Crosspoint and LocationID are cloned, so
		/// later changes to the source do not reach this object.
		/// </summary>
		public void SetValues( CMatrixCmd matrixcmd )
		{
			SuccessStatus = matrixcmd.SuccessStatus;
			ID = matrixcmd.ID;
			Query = matrixcmd.Query;
			UseAttenuation = matrixcmd.UseAttenuation;
			Message = matrixcmd.Message;
			InputGroupName = matrixcmd.InputGroupName;
			OutputGroupName = matrixcmd.OutputGroupName;
			InputGroupID = matrixcmd.InputGroupID;
			InputGroupType = matrixcmd.InputGroupType;
			OutputGroupID = matrixcmd.OutputGroupID;
			OutputGroupType = matrixcmd.OutputGroupType;
			Crosspoint = new CCrosspoint( matrixcmd.Crosspoint );
			LocationID = new CLocationID( matrixcmd.LocationID );
		}

		public override bool Equals( object other )
		{
			// Compares the raw struct fields plus Crosspoint and LocationID through their Equals.
			// Returns false for null or any other type because of the is test.
			bool returnvalue = ( other is CMatrixCmd) &&
				this._MatrixCmd.SuccessStatus == ((CMatrixCmd)other)._MatrixCmd.SuccessStatus &&
				this._MatrixCmd.ID == ((CMatrixCmd)other)._MatrixCmd.ID &&
				this._MatrixCmd.Query == ((CMatrixCmd)other)._MatrixCmd.Query &&
				this._MatrixCmd.UseAttenuation == ((CMatrixCmd)other)._MatrixCmd.UseAttenuation &&
				this._MatrixCmd.Message == ((CMatrixCmd)other)._MatrixCmd.Message &&
				this._MatrixCmd.InputGroupName == ((CMatrixCmd)other)._MatrixCmd.InputGroupName &&
				this._MatrixCmd.OutputGroupName == ((CMatrixCmd)other)._MatrixCmd.OutputGroupName &&
				this._MatrixCmd.InputGroupID == ((CMatrixCmd)other)._MatrixCmd.InputGroupID &&
				this._MatrixCmd.InputGroupType == ((CMatrixCmd)other)._MatrixCmd.InputGroupType &&
				this._MatrixCmd.OutputGroupID == ((CMatrixCmd)other)._MatrixCmd.OutputGroupID &&
				this._MatrixCmd.OutputGroupType == ((CMatrixCmd)other)._MatrixCmd.OutputGroupType &&
				this._Crosspoint.Equals (((CMatrixCmd)other)._Crosspoint )&&
				this._LocationID.Equals (((CMatrixCmd)other)._LocationID );
			return returnvalue;
		}

		public override int GetHashCode()
		{
			// Wraps on overflow instead of throwing. Null strings contribute 0. Crosspoint and
			// LocationID are left out, which still keeps equal objects hashing alike because
			// Equals checks a superset of these fields.
			unchecked
			{
				int hash = 17;
				hash = hash * 31 + _MatrixCmd.SuccessStatus.GetHashCode();
				hash = hash * 31 + _MatrixCmd.ID.GetHashCode();
				hash = hash * 31 + _MatrixCmd.Query.GetHashCode();
				hash = hash * 31 + _MatrixCmd.UseAttenuation.GetHashCode();
				hash = hash * 31 + ( _MatrixCmd.Message == null ? 0 : _MatrixCmd.Message.GetHashCode() );
				hash = hash * 31 + ( _MatrixCmd.InputGroupName == null ? 0 : _MatrixCmd.InputGroupName.GetHashCode() );
				hash = hash * 31 + ( _MatrixCmd.OutputGroupName == null ? 0 : _MatrixCmd.OutputGroupName.GetHashCode() );
				hash = hash * 31 + _MatrixCmd.InputGroupID.GetHashCode();
				hash = hash * 31 + _MatrixCmd.InputGroupType.GetHashCode();
				hash = hash * 31 + _MatrixCmd.OutputGroupID.GetHashCode();
				hash = hash * 31 + _MatrixCmd.OutputGroupType.GetHashCode();
				return hash;
			}
		}

		public virtual bool IsValid()
		{
			// Joins the per-field checks with ||, so the result is true as soon as one field
			// passes, and IsValidSuccessStatus always returns true.
			bool returnvalue = ((IsValidSuccessStatus( _MatrixCmd.SuccessStatus ) ||
				IsValidID( _MatrixCmd.ID ) ||
				IsValidQuery( _MatrixCmd.Query ) ||
				IsValidUseAttenuation( _MatrixCmd.UseAttenuation ) ||
				IsValidMessage( _MatrixCmd.Message ) ||
				IsValidInputGroupName( _MatrixCmd.InputGroupName ) ||
				IsValidOutputGroupName( _MatrixCmd.OutputGroupName ) ||
				IsValidInputGroupID( _MatrixCmd.InputGroupID ) ||
				IsValidInputGroupType( _MatrixCmd.InputGroupType ) ||
				IsValidOutputGroupID( _MatrixCmd.OutputGroupID ) ||
				IsValidOutputGroupType( _MatrixCmd.OutputGroupType )));
			return returnvalue;
		}

		public virtual SPacket GetPacketData()
		{
			SPacket packet;
			// Starts a MatrixCmd packet; the three strings, the crosspoint and the location ID are
			// each first turned into nested payloads whose lengths size the buffer.
			InitPacket( out packet, (ushort)Constants.EPayloadType.MatrixCmd, 3 );
			SPayload messagepayload = CreateStringPayload( _MatrixCmd.Message, 0 );
			SPayload inputgroupnamepayload = CreateStringPayload( _MatrixCmd.InputGroupName, 0 );
			SPayload outputgroupnamepayload = CreateStringPayload( _MatrixCmd.OutputGroupName, 0 );
			SPayload crosspointpayload;
			_Crosspoint.GetPayloadData( out crosspointpayload );
			SPayload locationidpayload;
			_LocationID.GetPayloadData( out locationidpayload );
			uint listsize = 0;
			// The fixed-width fields total 19 bytes: 1+4+1+1 for the flags and ID, then 4+2+4+2
			// for the group IDs and types. The five nested payload lengths are added to that.
			uint packetsize = 1 + 4 + 1 + 1 +
				messagepayload.Header.PayloadLength +
				inputgroupnamepayload.Header.PayloadLength +
				outputgroupnamepayload.Header.PayloadLength +
				4 +
				2 +
				4 +
				2 +
				crosspointpayload.Header.PayloadLength +
				locationidpayload.Header.PayloadLength;
			packet.Payload.Payload = new byte[packetsize];
			// listsize is the write offset; each step advances it by exactly the width just
			// written, in the machine's byte order for the numbers.
			BitConverter.GetBytes( _MatrixCmd.SuccessStatus ).CopyTo( packet.Payload.Payload, listsize );
			listsize += 1;
			BitConverter.GetBytes( _MatrixCmd.ID ).CopyTo( packet.Payload.Payload, listsize );
			listsize += 4;
			BitConverter.GetBytes( _MatrixCmd.Query ).CopyTo( packet.Payload.Payload, listsize );
			listsize += 1;
			BitConverter.GetBytes( _MatrixCmd.UseAttenuation ).CopyTo( packet.Payload.Payload, listsize );
			listsize += 1;
			PayloadToByteArray( messagepayload ).CopyTo( packet.Payload.Payload, listsize );
			listsize += messagepayload.Header.PayloadLength;
			PayloadToByteArray( inputgroupnamepayload ).CopyTo( packet.Payload.Payload, listsize );
			listsize += inputgroupnamepayload.Header.PayloadLength;
			PayloadToByteArray( outputgroupnamepayload ).CopyTo( packet.Payload.Payload, listsize );
			listsize += outputgroupnamepayload.Header.PayloadLength;
			BitConverter.GetBytes( _MatrixCmd.InputGroupID ).CopyTo( packet.Payload.Payload, listsize );
			listsize += 4;
			BitConverter.GetBytes( _MatrixCmd.InputGroupType ).CopyTo( packet.Payload.Payload, listsize );
			listsize += 2;
			BitConverter.GetBytes( _MatrixCmd.OutputGroupID ).CopyTo( packet.Payload.Payload, listsize );
			listsize += 4;
			BitConverter.GetBytes( _MatrixCmd.OutputGroupType ).CopyTo( packet.Payload.Payload, listsize );
			listsize += 2;
			PayloadToByteArray( crosspointpayload ).CopyTo( packet.Payload.Payload, listsize );
			listsize += crosspointpayload.Header.PayloadLength;
			PayloadToByteArray( locationidpayload ).CopyTo( packet.Payload.Payload, listsize );
			listsize += locationidpayload.Header.PayloadLength;
			// Runs after the payload buffer is filled, so the computed length covers every byte
			// written above.
			CalculatePacketLength( ref packet );
			return packet;
		}

		/// <summary>
		/// Returns false without touching any field when the payload type is not MatrixCmd.
		/// </summary>
		public virtual bool SetPacketData( SPacket packet )
		{
			bool returnvalue = true;
			if( packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.MatrixCmd )
			{
				try
				{
					uint listsize = 0;
					// Reads go through the setters, so the clamps apply and PropertyChanged fires
					// for each field; e.g. an ID of 4294967295 on the wire is stored as
					// 4294967000.
					SuccessStatus = BitConverter.ToBoolean( packet.Payload.Payload, (int)listsize );
					listsize += 1;
					ID = BitConverter.ToUInt32( packet.Payload.Payload, (int)listsize );
					listsize += 4;
					Query = BitConverter.ToBoolean( packet.Payload.Payload, (int)listsize );
					listsize += 1;
					UseAttenuation = BitConverter.ToBoolean( packet.Payload.Payload, (int)listsize );
					listsize += 1;
					// ByteArrayToPayload advances listsize by ref past each nested payload,
					// keeping the following fixed-width reads aligned.
					SPayload messagepayload = ByteArrayToPayload( packet.Payload.Payload, ref listsize );
					Message = System.Text.Encoding.UTF8.GetString( messagepayload.Payload );
					SPayload inputgroupnamepayload = ByteArrayToPayload( packet.Payload.Payload, ref listsize );
					InputGroupName = System.Text.Encoding.UTF8.GetString( inputgroupnamepayload.Payload );
					SPayload outputgroupnamepayload = ByteArrayToPayload( packet.Payload.Payload, ref listsize );
					OutputGroupName = System.Text.Encoding.UTF8.GetString( outputgroupnamepayload.Payload );
					InputGroupID = BitConverter.ToUInt32( packet.Payload.Payload, (int)listsize );
					listsize += 4;
					InputGroupType = BitConverter.ToUInt16( packet.Payload.Payload, (int)listsize );
					listsize += 2;
					OutputGroupID = BitConverter.ToUInt32( packet.Payload.Payload, (int)listsize );
					listsize += 4;
					OutputGroupType = BitConverter.ToUInt16( packet.Payload.Payload, (int)listsize );
					listsize += 2;
					SPayload crosspointpayload = ByteArrayToPayload( packet.Payload.Payload, ref listsize );
					Crosspoint.SetPayloadData( crosspointpayload, false, true );
					SPayload locationidpayload = ByteArrayToPayload( packet.Payload.Payload, ref listsize );
					LocationID.SetPayloadData( locationidpayload, false, true );
				}
				catch
				{
					// Any exception, such as reading past the end of a short buffer, ends parsing
					// with false. Fields assigned before the failure keep their new values.
					returnvalue = false;
				}
			}
			else
			{
				returnvalue = false;
			}
			return returnvalue;
		}

		protected bool IsValidSuccessStatus( bool successstatus )
		{
			return true;
		}

		/// <summary>
		/// Accepts 0 through 4294967000 inclusive, the same bound the ID setter clamps to.
		/// </summary>
		protected bool IsValidID( System.UInt32 id )
		{
			bool idvalue = true;
			if( id < 0 || id > 4294967000 )
			{
				idvalue = false;
			}
			else if (((id - 0) % 1 != 0) && (id != 4294967000))
			{
				idvalue = false;
			}
			return idvalue;
		}

		protected bool IsValidQuery( bool query )
		{
			return true;
		}

		protected bool IsValidUseAttenuation( bool useattenuation )
		{
			return true;
		}

		/// <summary>
		/// A string is valid when it is non-null and has at most 256 characters, so an empty string
		/// passes.
		/// </summary>
		protected bool IsValidMessage( System.String message )
		{
			bool messagevalue = true;
			if (message == null || message.Length < 0 || message.Length > 256)
			{
				messagevalue = false;
			}
			return messagevalue;
		}

		protected bool IsValidInputGroupName( System.String inputgroupname )
		{
			bool inputgroupnamevalue = true;
			if (inputgroupname == null || inputgroupname.Length < 0 || inputgroupname.Length > 256)
			{
				inputgroupnamevalue = false;
			}
			return inputgroupnamevalue;
		}

		protected bool IsValidOutputGroupName( System.String outputgroupname )
		{
			bool outputgroupnamevalue = true;
			if (outputgroupname == null || outputgroupname.Length < 0 || outputgroupname.Length > 256)
			{
				outputgroupnamevalue = false;
			}
			return outputgroupnamevalue;
		}

		protected bool IsValidInputGroupID( System.UInt32 inputgroupid )
		{
			bool inputgroupidvalue = true;
			if( inputgroupid < 0 || inputgroupid > 4294967000 )
			{
				inputgroupidvalue = false;
			}
			else if (((inputgroupid - 0) % 1 != 0) && (inputgroupid != 4294967000))
			{
				inputgroupidvalue = false;
			}
			return inputgroupidvalue;
		}

		/// <summary>
		/// Accepts the whole UInt16 range.
		/// </summary>
		protected bool IsValidInputGroupType( System.UInt16 inputgrouptype )
		{
			bool inputgrouptypevalue = true;
			if( inputgrouptype < 0 || inputgrouptype > 65535 )
			{
				inputgrouptypevalue = false;
			}
			else if (((inputgrouptype - 0) % 1 != 0) && (inputgrouptype != 65535))
			{
				inputgrouptypevalue = false;
			}
			return inputgrouptypevalue;
		}

		protected bool IsValidOutputGroupID( System.UInt32 outputgroupid )
		{
			bool outputgroupidvalue = true;
			if( outputgroupid < 0 || outputgroupid > 4294967000 )
			{
				outputgroupidvalue = false;
			}
			else if (((outputgroupid - 0) % 1 != 0) && (outputgroupid != 4294967000))
			{
				outputgroupidvalue = false;
			}
			return outputgroupidvalue;
		}

		protected bool IsValidOutputGroupType( System.UInt16 outputgrouptype )
		{
			bool outputgrouptypevalue = true;
			if( outputgrouptype < 0 || outputgrouptype > 65535 )
			{
				outputgrouptypevalue = false;
			}
			else if (((outputgrouptype - 0) % 1 != 0) && (outputgrouptype != 65535))
			{
				outputgrouptypevalue = false;
			}
			return outputgrouptypevalue;
		}

		/// <summary>
		/// Delegates to the crosspoint's Equals.
		/// </summary>
		public bool CrosspointEquals( CCrosspoint other )
		{
			bool returnvalue = true;
			returnvalue = _Crosspoint.Equals( other );
			return returnvalue;
		}

		public bool LocationIDEquals( CLocationID other )
		{
			bool returnvalue = true;
			returnvalue = _LocationID.Equals( other );
			return returnvalue;
		}

		#region Property Changed Support

		public virtual event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Raises the event only when at least one handler is attached and _SendNotification is
		/// true.
		/// </summary>
		protected virtual void OnPropertyChanged( string name )
		{
			if (PropertyChanged != null && _SendNotification)
			{
				PropertyChanged( this, new PropertyChangedEventArgs( name ) );
			}
		}

		#endregion
	}
}
