/*
 * Holds the SIP TLS settings of one VoipTLS object: a private-key certificate name, a local
 * certificate name, five CA certificate names, a CA count, an object ID, and a block of zipped
 * certificate bytes with its length, plus a CLocationID path that places the object in a tree.
 * Public setters check each value against the limits that the static attribute accessors publish,
 * and they raise PropertyChanged only when they accept a value. GetPayloadData serializes the
 * fields into a VoipTLS payload and SetPayloadData reads them back in the same order, so the two
 * must change together. GetValue, SetValue, GetLocalObject and SetLocalObject first match a
 * caller's location path against LocationID, which SetLocationNodes builds from the parent's
 * nodes, and then address a property by its numeric property ID.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Reflection;
using System.Linq;
using System.Text;

namespace RmrProtocol
{
	//--------------------------------------------------------------------------
	//
	// CVoipTLS
	//
	// Module Description:
    //  This class defines an VoipTLS object.  It includes methods to
    //  retrieve property element ranges and individual property attributes.
    //  In addition, methods are available to retrieve and set data element
    //  values contained in the VoipTLS object.
    // 
	//--------------------------------------------------------------------------

	public class CVoipTLS : IVoipTLS, INotifyPropertyChanged
	{
		//********************************************************************

		//
		//
		// Constructors
		//
		//
		//********************************************************************
		public CVoipTLS()
		{
			// Fields are set directly here, bypassing validation, so the struct has non-null
			// strings and a five-slot array before SetDefaultValues runs its setters.
			_VoipTLS.SipPrivateCert = string.Empty;
			_VoipTLS.SipLocalCert = string.Empty;
			_VoipTLS.SipCACerts = new string[SipCACerts_ArrayCount];
			_VoipTLS.SipCACerts[0] = string.Empty;
			_VoipTLS.SipCACerts[1] = string.Empty;
			_VoipTLS.SipCACerts[2] = string.Empty;
			_VoipTLS.SipCACerts[3] = string.Empty;
			_VoipTLS.SipCACerts[4] = string.Empty;
			// ZippedCertsLength is zeroed before the array is sized from it, which gives a
			// zero-length array that IsValidZippedCerts can read later.
			_VoipTLS.ZippedCertsLength = 0;
			_VoipTLS.ZippedCerts = new byte[_VoipTLS.ZippedCertsLength];

			// Runs after the direct initialization above; because SetDefaultValues is virtual, a
			// derived override runs here too.
			SetDefaultValues();
		}

		/// <summary>
		/// Chaining to the default constructor allocates the five-slot CA array first, and
		/// SetValues then fills that array element by element.
		/// </summary>
		public CVoipTLS(CVoipTLS voiptls) : this()
		{
			SetValues(voiptls);
		}

		//********************************************************************

		//
		//
		// Destructors
		//
		//
		//********************************************************************
		~CVoipTLS()
		{

		}

		//********************************************************************

		//
		//
		// Set/Get accessors
		//
		//
		//********************************************************************

		public string SipPrivateCert
		{
			get
			{
				return _VoipTLS.SipPrivateCert;
			}
			set
			{
				// An invalid value (null, or longer than 64 characters) is ignored without an
				// exception and without a change notification, so the old value stays in place.
				if (IsValidSipPrivateCert(value))
				{
					_VoipTLS.SipPrivateCert = value;
					OnPropertyChanged("SipPrivateCert");
				}
			}
		}


		public string SipLocalCert
		{
			get
			{
				return _VoipTLS.SipLocalCert;
			}
			set
			{
				// Same rule as SipPrivateCert: null or over 64 characters leaves the current value
				// and raises no event.
				if (IsValidSipLocalCert(value))
				{
					_VoipTLS.SipLocalCert = value;
					OnPropertyChanged("SipLocalCert");
				}
			}
		}


		public string[] SipCACerts
		{
			get
			{
				// Returns the stored array itself, so element writes through it, as in
				// SetDefaultValues and SetValues, change the stored names directly without
				// validation.
				return _VoipTLS.SipCACerts;
			}
			set
			{
                // Every element is checked before anything is stored, so one bad name throws
                // ArgumentOutOfRangeException naming its index and leaves the old array untouched.
                for (int i = 0; i < value.Length; i++)
                {
                    if (IsValidSipCACerts(value[i]) == false)
                    {
                        throw new ArgumentOutOfRangeException(string.Format("value[{0}]", i), "value is out of range");
                    }
                }
                // The new array keeps the current length (five after construction), not the
                // incoming one; CopyTo throws for a longer value, and a shorter one leaves the
                // trailing slots null, which IsValid rejects. No PropertyChanged event is raised
                // here.
                _VoipTLS.SipCACerts = new string[_VoipTLS.SipCACerts.Length];
                value.CopyTo(_VoipTLS.SipCACerts, 0);
			}
		}
		
		public string GetSipCACerts(int index)
		{
            // Bounds come from SipCACerts_ArrayCount, so valid indexes are 0 to 4; any other index
            // throws, whereas SetSipCACerts reports failure by returning false.
            if ((index < 0) || (index >= SipCACerts_ArrayCount))
            {
                throw new ArgumentOutOfRangeException("index", "index is out of range");
            }

			return _VoipTLS.SipCACerts[index];
		}

        public bool SetSipCACerts(int index, string sipcacerts)
        {
            bool result = false;

            // A bad index and an invalid name (null or over 64 characters) both give false and
            // store nothing; a successful store raises no PropertyChanged event.
            if ((index >= 0) && (index < SipCACerts_ArrayCount) &&
                (IsValidSipCACerts(sipcacerts) == true))
            {
                _VoipTLS.SipCACerts[index] = sipcacerts;

                result = true;
            }

            return result;
        }
	
	
		public byte NumCACerts
		{
			get
			{
				return _VoipTLS.NumCACerts;
			}
			set
			{
				// Accepts 0 through 5 and ignores any larger byte. The count is stored separately
				// and is not derived from how many of the five SipCACerts slots hold names.
				if (IsValidNumCACerts(value) == true)
				{
					_VoipTLS.NumCACerts = value;
					OnPropertyChanged("NumCACerts");
				}
			}
		}
	
	
		public uint ID
		{
			get
			{
				return _VoipTLS.ID;
			}
			set
			{
				// Values above ID_Max are dropped without notice; ID is also the ObjectID that
				// SetLocationNodes writes into this object's location node.
				if (IsValidID(value) == true)
				{
					_VoipTLS.ID = value;
					OnPropertyChanged("ID");
				}
			}
		}
	
	
		public uint ZippedCertsLength
		{
			get
			{
				return _VoipTLS.ZippedCertsLength;
			}
			set
			{
				// This length caps the ZippedCerts setter, because IsValidZippedCerts rejects any
				// array longer than the length stored here, so set this before ZippedCerts.
				if (IsValidZippedCertsLength(value) == true)
				{
					_VoipTLS.ZippedCertsLength = value;
					OnPropertyChanged("ZippedCertsLength");
				}
			}
		}
	
	
		public byte[] ZippedCerts
		{
			get
			{
				return _VoipTLS.ZippedCerts;
			}
			set
			{
				// Accepted only when the array is no longer than the current ZippedCertsLength and
				// the 20971520-byte maximum; for example, with ZippedCertsLength 100 a 120-byte
				// array is ignored, while a 40-byte array is stored as the same reference.
				if (IsValidZippedCerts(value))
				{
					_VoipTLS.ZippedCerts = value;
					OnPropertyChanged("ZippedCerts");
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
				// Assigned without validation or change notification; GetLocalObject,
				// SetLocalObject and GetPayloadData all read whatever path is set here.
				_LocationID = value;
			}
		}


        //********************************************************************
        //
        // Property Attribute Get Accessors
        //
        //********************************************************************
        public static uint SipPrivateCert_Max { get { return 64; } }
        /// <summary>
        /// These static accessors publish each property's limits and metadata for generic callers;
        /// the _Max values equal the limits that the IsValid methods test, and each _PropertyID is
        /// the key that GetValue and SetValue switch on.
        /// </summary>
        public static uint SipPrivateCert_Min { get { return 0; } }
        public static uint SipPrivateCert_Default { get { return 0; } }
        public static uint SipPrivateCert_Increment { get { return 1; } }
        public static byte SipPrivateCert_Precision { get { return 1; } }
        public static bool SipPrivateCert_ReadOnly { get { return false; } }
        public static uint SipPrivateCert_ArrayCount { get { return 0; } }
        public static string SipPrivateCert_Description
        {
            get
            {
                return "SipPrivateCert will return the name of the SIP TLS private key certificate.";
            }
        }
        /// <summary>
        /// The seven property IDs are 59, 60, 61, 62, 154, 65686 and 65687; GetValue and SetValue
        /// use them as literal case labels, so changing one here means changing those cases too.
        /// </summary>
        public static uint SipPrivateCert_PropertyID { get { return 59; } }

        public static uint SipLocalCert_Max { get { return 64; } }
        public static uint SipLocalCert_Min { get { return 0; } }
        public static uint SipLocalCert_Default { get { return 0; } }
        public static uint SipLocalCert_Increment { get { return 1; } }
        public static byte SipLocalCert_Precision { get { return 1; } }
        public static bool SipLocalCert_ReadOnly { get { return false; } }
        public static uint SipLocalCert_ArrayCount { get { return 0; } }
        public static string SipLocalCert_Description
        {
            get
            {
                return "SipLocalCert will return the name of the SIP TLS local certificate.";
            }
        }
        public static uint SipLocalCert_PropertyID { get { return 60; } }

        public static uint SipCACerts_Max { get { return 64; } }
        public static uint SipCACerts_Min { get { return 0; } }
        public static uint SipCACerts_Default { get { return 0; } }
        public static uint SipCACerts_Increment { get { return 1; } }
        public static byte SipCACerts_Precision { get { return 1; } }
        public static bool SipCACerts_ReadOnly { get { return false; } }
        /// <summary>
        /// Five slots: this count sizes the array and bounds GetSipCACerts and SetSipCACerts, while
        /// Equals, IsValid, SetValues and both payload methods handle indexes 0 to 4 one by one.
        /// </summary>
        public static uint SipCACerts_ArrayCount { get { return 5; } }
        public static string SipCACerts_Description
        {
            get
            {
                return "SipCACerts will return the names of the CA certificates.";
            }
        }
        public static uint SipCACerts_PropertyID { get { return 61; } }

        /// <summary>
        /// The maximum of 5 matches the number of CA slots; the ReadOnly flag below is only
        /// reported, and the NumCACerts setter does not consult it.
        /// </summary>
        public static byte NumCACerts_Max { get { return 5; } }
        public static byte NumCACerts_Min { get { return 0; } }
        public static byte NumCACerts_Default { get { return 0; } }
        public static byte NumCACerts_Increment { get { return 1; } }
        public static byte NumCACerts_Precision { get { return 1; } }
        public static bool NumCACerts_ReadOnly { get { return true; } }
        public static uint NumCACerts_ArrayCount { get { return 0; } }
        public static string NumCACerts_Description
        {
            get
            {
                return "NumCACerts will return the number of CA certificates assigned to the proxy.";
            }
        }
        public static uint NumCACerts_PropertyID { get { return 62; } }

        public static uint ID_Max { get { return 4294967040; } }
        public static uint ID_Min { get { return 0; } }
        public static uint ID_Default { get { return 0; } }
        public static uint ID_Increment { get { return 1; } }
        public static byte ID_Precision { get { return 1; } }
        public static bool ID_ReadOnly { get { return false; } }
        public static uint ID_ArrayCount { get { return 0; } }
        public static string ID_Description
        {
            get
            {
                return "ID is a value that will uniquely identify an object.";
            }
        }
        public static uint ID_PropertyID { get { return 154; } }

        /// <summary>
        /// The length and the zipped bytes share the same 20971520 maximum, which
        /// IsValidZippedCertsLength and IsValidZippedCerts test directly.
        /// </summary>
        public static uint ZippedCertsLength_Max { get { return 20971520; } }
        public static uint ZippedCertsLength_Min { get { return 0; } }
        public static uint ZippedCertsLength_Default { get { return 0; } }
        public static uint ZippedCertsLength_Increment { get { return 1; } }
        public static byte ZippedCertsLength_Precision { get { return 1; } }
        public static bool ZippedCertsLength_ReadOnly { get { return false; } }
        public static uint ZippedCertsLength_ArrayCount { get { return 0; } }
        public static string ZippedCertsLength_Description
        {
            get
            {
                return "ZippedCertsLength will hold the length of the zipped certs.";
            }
        }
        public static uint ZippedCertsLength_PropertyID { get { return 65686; } }

        public static uint ZippedCerts_Max { get { return 20971520; } }
        public static uint ZippedCerts_Min { get { return 0; } }
        public static uint ZippedCerts_Default { get { return 0; } }
        public static uint ZippedCerts_Increment { get { return 1; } }
        public static byte ZippedCerts_Precision { get { return 1; } }
        public static bool ZippedCerts_ReadOnly { get { return false; } }
        public static uint ZippedCerts_ArrayCount { get { return 0; } }
        public static string ZippedCerts_Description
        {
            get
            {
                return "ZippedCerts is a zipped collection of the cert files listed in the VoipTLS object.";
            }
        }
        public static uint ZippedCerts_PropertyID { get { return 65687; } }



        //********************************************************************
        //
        // SetDefaultValues
        //
        //********************************************************************
        public virtual void SetDefaultValues()
        {
			// Goes through the public setters, so each assignment is validated and raises
			// PropertyChanged for any subscriber.
			SipPrivateCert = "";
			SipLocalCert = "";
			// Assigned to the field directly, which gives a fresh five-slot array; the empty names
			// are then written through the getter into that array without validation.
			_VoipTLS.SipCACerts = new string[SipCACerts_ArrayCount];
			SipCACerts[0] = "";
			SipCACerts[1] = "";
			SipCACerts[2] = "";
			SipCACerts[3] = "";
			SipCACerts[4] = "";
			NumCACerts = 0;
			ID = 0;
			// ZippedCertsLength is zeroed before ZippedCerts so that the empty array passes
			// IsValidZippedCerts; ZippedCerts_Default of 0 gives a zero-length array.
			ZippedCertsLength = 0;
			ZippedCerts = new byte[ZippedCerts_Default];

			// The location path is reset along with the data fields.
			_LocationID.SetDefaultValues();
        }

		/// <summary>
		/// Copies field by field through the setters, so a source value this object would reject is
		/// skipped and the old value kept; CA names are written into this object's own array.
		/// </summary>
		public void SetValues(CVoipTLS voiptls)
		{
			SipPrivateCert = voiptls.SipPrivateCert; 
			SipLocalCert = voiptls.SipLocalCert; 
			SipCACerts[0] = voiptls.SipCACerts[0];
			SipCACerts[1] = voiptls.SipCACerts[1];
			SipCACerts[2] = voiptls.SipCACerts[2];
			SipCACerts[3] = voiptls.SipCACerts[3];
			SipCACerts[4] = voiptls.SipCACerts[4];
			NumCACerts = voiptls.NumCACerts; 
			ID = voiptls.ID; 
			ZippedCertsLength = voiptls.ZippedCertsLength; 
			// ZippedCertsLength is taken before the bytes; the bytes then go into a fresh array of
			// the source's size, assigned to the field directly, so no IsValidZippedCerts check or
			// event occurs.
			_VoipTLS.ZippedCerts = new byte[voiptls.ZippedCerts.Length];
			voiptls.ZippedCerts.CopyTo(ZippedCerts, 0);
			LocationID = voiptls.LocationID;
		}

		/// <summary>
		/// Compares all data fields and the location path, but for the zipped block it compares
		/// only ZippedCertsLength, not the bytes; an argument that is not a CVoipTLS, including
		/// null, yields false.
		/// </summary>
		public override bool Equals(Object other)
		{
			return ((other is CVoipTLS) && 
					(this._VoipTLS.SipPrivateCert == ((CVoipTLS)other)._VoipTLS.SipPrivateCert) &&
					(this._VoipTLS.SipLocalCert == ((CVoipTLS)other)._VoipTLS.SipLocalCert) &&
					(this._VoipTLS.SipCACerts[0] == ((CVoipTLS)other)._VoipTLS.SipCACerts[0]) &&
					(this._VoipTLS.SipCACerts[1] == ((CVoipTLS)other)._VoipTLS.SipCACerts[1]) &&
					(this._VoipTLS.SipCACerts[2] == ((CVoipTLS)other)._VoipTLS.SipCACerts[2]) &&
					(this._VoipTLS.SipCACerts[3] == ((CVoipTLS)other)._VoipTLS.SipCACerts[3]) &&
					(this._VoipTLS.SipCACerts[4] == ((CVoipTLS)other)._VoipTLS.SipCACerts[4]) &&
					(this._VoipTLS.NumCACerts == ((CVoipTLS)other)._VoipTLS.NumCACerts) &&
					(this._VoipTLS.ID == ((CVoipTLS)other)._VoipTLS.ID) &&
					(this._VoipTLS.ZippedCertsLength == ((CVoipTLS)other)._VoipTLS.ZippedCertsLength) &&
					(this._LocationID.Equals(((CVoipTLS)other)._LocationID)));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Rechecks the stored fields against the same rules the setters apply; it can fail after
		/// writes that skip those setters, such as direct writes into the SipCACerts array or a
		/// shorter array given to the SipCACerts setter.
		/// </summary>
		public virtual bool IsValid()
		{
			return ((IsValidSipPrivateCert(_VoipTLS.SipPrivateCert) == true) &&
				  (IsValidSipLocalCert(_VoipTLS.SipLocalCert) == true) &&
					(IsValidSipCACerts(_VoipTLS.SipCACerts[0]) == true) &&
					(IsValidSipCACerts(_VoipTLS.SipCACerts[1]) == true) &&
					(IsValidSipCACerts(_VoipTLS.SipCACerts[2]) == true) &&
					(IsValidSipCACerts(_VoipTLS.SipCACerts[3]) == true) &&
					(IsValidSipCACerts(_VoipTLS.SipCACerts[4]) == true) &&
				  (IsValidNumCACerts(_VoipTLS.NumCACerts) == true) &&
				  (IsValidID(_VoipTLS.ID) == true) &&
				  (IsValidZippedCertsLength(_VoipTLS.ZippedCertsLength) == true) &&
				  (IsValidZippedCerts(_VoipTLS.ZippedCerts) == true));
		}

		//--------------------------------------------------------------------
		//
		// GetPayloadData
		//
		//--------------------------------------------------------------------
		// Description:
		//  GetPayloadData will return a payload that contains the 
		//  VoipTLS information.
		// 
		// Parameters:
		//  out C1Packet.SPayload payload : Payload to be populated with 
		//                                  the VoipTLS information.
		//
		// Return Value:
		//  bool                         : Returns true if the GetPayloadData
		//                                 is successful.
		// 
		//--------------------------------------------------------------------
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
            bool                        bResult;
            C1Packet.SPayload           sipprivatecert;
            C1Packet.SPayload           siplocalcert;
            // One entry per SipCACerts slot.
            C1Packet.SPayload[]         sipcacerts = new C1Packet.SPayload[5];
            C1Packet.SPayload           zippedcerts;
            C1Packet.SPayload           locid;

            uint                        uiPayloadSize;

            bResult = true;
            // Initialized before the try block so that the out parameter is assigned even when
            // serialization fails and false is returned.
            C1Packet.InitPayload(out payload, (uint)Constants.EPayloadType.VoipTLS, (byte)C1Packet.PacketVersion);

            try
            {
                // Each string travels as its own nested payload, which is how SetPayloadData finds
                // where each one ends by using ByteArrayToPayload.
                sipprivatecert = C1Packet.CreateStringPayload(_VoipTLS.SipPrivateCert, 0);
                siplocalcert = C1Packet.CreateStringPayload(_VoipTLS.SipLocalCert, 0);

                sipcacerts[0] = C1Packet.CreateStringPayload(_VoipTLS.SipCACerts[0], 0);
                sipcacerts[1] = C1Packet.CreateStringPayload(_VoipTLS.SipCACerts[1], 0);
                sipcacerts[2] = C1Packet.CreateStringPayload(_VoipTLS.SipCACerts[2], 0);
                sipcacerts[3] = C1Packet.CreateStringPayload(_VoipTLS.SipCACerts[3], 0);
                sipcacerts[4] = C1Packet.CreateStringPayload(_VoipTLS.SipCACerts[4], 0);

                // The zipped bytes are wrapped as a variable-length byte-array payload, and
                // CalculatePayloadLength fills in its header length so the size sum below can use
                // it.
                C1Packet.InitPayload(out zippedcerts, (uint)Constants.EPayloadType.VariableLengthByteArray, (byte)C1Packet.PacketVersion);
                zippedcerts.Payload = _VoipTLS.ZippedCerts;
                C1Packet.CalculatePayloadLength(ref zippedcerts);

                // The location path is serialized last; SetPayloadData skips reading it when
                // isCopy is true.
                _LocationID.GetPayloadData(out locid);

                // The buffer size is the sum of the nested payload lengths plus 9 bytes for the
                // three fixed-width fields; the code treats each Header.PayloadLength as the byte
                // count PayloadToByteArray produces, so these sizes and the offsets below agree.
                uiPayloadSize = sipprivatecert.Header.PayloadLength +
                                siplocalcert.Header.PayloadLength +
                                sipcacerts[0].Header.PayloadLength +
                                sipcacerts[1].Header.PayloadLength +
                                sipcacerts[2].Header.PayloadLength +
                                sipcacerts[3].Header.PayloadLength +
                                sipcacerts[4].Header.PayloadLength +
                                1 + // NumCACerts
                                4 + // ID
                                4 + // ZippedCertsLength
                                zippedcerts.Header.PayloadLength +
                                locid.Header.PayloadLength;
                payload.Payload = new byte[uiPayloadSize];

                // uiTemp is the write offset. If the seven string payloads take L1 to L7 bytes,
                // NumCACerts lands at S = L1+...+L7, ID at S+1, ZippedCertsLength at S+5 and the
                // zipped block at S+9; SetPayloadData reads in this exact order.
                uint uiTemp = 0;

                C1Packet.PayloadToByteArray(sipprivatecert).CopyTo(payload.Payload, uiTemp);
                uiTemp += sipprivatecert.Header.PayloadLength;
                C1Packet.PayloadToByteArray(siplocalcert).CopyTo(payload.Payload, uiTemp);
                uiTemp += siplocalcert.Header.PayloadLength;
                C1Packet.PayloadToByteArray(sipcacerts[0]).CopyTo(payload.Payload, uiTemp);
                uiTemp += sipcacerts[0].Header.PayloadLength;
                C1Packet.PayloadToByteArray(sipcacerts[1]).CopyTo(payload.Payload, uiTemp);
                uiTemp += sipcacerts[1].Header.PayloadLength;
                C1Packet.PayloadToByteArray(sipcacerts[2]).CopyTo(payload.Payload, uiTemp);
                uiTemp += sipcacerts[2].Header.PayloadLength;
                C1Packet.PayloadToByteArray(sipcacerts[3]).CopyTo(payload.Payload, uiTemp);
                uiTemp += sipcacerts[3].Header.PayloadLength;
                C1Packet.PayloadToByteArray(sipcacerts[4]).CopyTo(payload.Payload, uiTemp);
                uiTemp += sipcacerts[4].Header.PayloadLength;
                payload.Payload[uiTemp++] = _VoipTLS.NumCACerts; // NumCACerts
                // BitConverter writes the four ID bytes in the machine's byte order, and
                // SetPayloadData reads them back with BitConverter.ToUInt32.
                BitConverter.GetBytes(_VoipTLS.ID).CopyTo(payload.Payload, uiTemp);
                uiTemp += 4;
                BitConverter.GetBytes(_VoipTLS.ZippedCertsLength).CopyTo(payload.Payload, uiTemp);
                uiTemp += 4;
                C1Packet.PayloadToByteArray(zippedcerts).CopyTo(payload.Payload, uiTemp);
                uiTemp += zippedcerts.Header.PayloadLength;
                C1Packet.PayloadToByteArray(locid).CopyTo(payload.Payload, uiTemp);
                uiTemp += locid.Header.PayloadLength;
                // Runs after the buffer is filled so that the outer header reflects the final
                // content.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any exception from the helpers or from writing past the buffer ends in false;
                // payload keeps its header and whatever bytes were already written.
                bResult = false;
            }

            return bResult;
        }


		//--------------------------------------------------------------------
		//
		// SetPayloadData
		//
		//--------------------------------------------------------------------
		// Description:
		//  SetPayloadData will parse the payload parameter to set the
		//  VoipTLS member variables.
		// 
		// Parameters:
        //  C1Packet.SPayload payload : Packet containing payload information.
        //  bool isCopy               : For copy operations.
		//
		// Return Value:
		//  bool    : Returns true if the SetPayloadData is successful.
		// 
		//--------------------------------------------------------------------
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
		{
            bool                        bResult;

            bResult = true;
            // Only a payload tagged VoipTLS is parsed; any other type returns false without
            // touching the object.
            if (payload.Header.PayloadType == (uint)Constants.EPayloadType.VoipTLS)
            {
                try
                {
                    // uiTemp is the read offset; ByteArrayToPayload takes it by ref and moves it
                    // past each nested payload, so the reads must follow the order in which
                    // GetPayloadData wrote.
                    uint              uiTemp = 0;
                    C1Packet.SPayload sipprivatecert = C1Packet.ByteArrayToPayload(payload.Payload, ref uiTemp);
                    // Decoded as UTF-8 and assigned through the setter, so a name over 64
                    // characters is dropped, the previous value is kept and parsing continues.
                    SipPrivateCert = Encoding.UTF8.GetString(sipprivatecert.Payload);
                    C1Packet.SPayload siplocalcert = C1Packet.ByteArrayToPayload(payload.Payload, ref uiTemp);
                    SipLocalCert = Encoding.UTF8.GetString(siplocalcert.Payload);

                    C1Packet.SPayload sipcacerts = C1Packet.ByteArrayToPayload(payload.Payload, ref uiTemp);
                    // CA names are written through the getter straight into the stored array,
                    // without the 64-character check that the setters apply.
                    SipCACerts[0] = Encoding.UTF8.GetString(sipcacerts.Payload);
                    sipcacerts = C1Packet.ByteArrayToPayload(payload.Payload, ref uiTemp);
                    SipCACerts[1] = Encoding.UTF8.GetString(sipcacerts.Payload);
                    sipcacerts = C1Packet.ByteArrayToPayload(payload.Payload, ref uiTemp);
                    SipCACerts[2] = Encoding.UTF8.GetString(sipcacerts.Payload);
                    sipcacerts = C1Packet.ByteArrayToPayload(payload.Payload, ref uiTemp);
                    SipCACerts[3] = Encoding.UTF8.GetString(sipcacerts.Payload);
                    sipcacerts = C1Packet.ByteArrayToPayload(payload.Payload, ref uiTemp);
                    SipCACerts[4] = Encoding.UTF8.GetString(sipcacerts.Payload);

                    // NumCACerts goes through its setter, so a byte above 5 is ignored.
                    NumCACerts = payload.Payload[uiTemp++];
                    // When isCopy is true the ID bytes are skipped, but the offset still moves by
                    // 4, which keeps this object's own ID and the position of the later fields.
                    if (isCopy == false)
                    {
                        ID = BitConverter.ToUInt32(payload.Payload, (int)uiTemp);
                    }
                    uiTemp += 4;
                    // The transmitted length is stored here and then replaced below by the decoded
                    // array's size.
                    ZippedCertsLength = BitConverter.ToUInt32(payload.Payload, (int)uiTemp);
                    uiTemp += 4;
                    C1Packet.SPayload zippedcerts = C1Packet.ByteArrayToPayload(payload.Payload, ref uiTemp);
                    // Replaced with the decoded size before ZippedCerts is assigned, so the array
                    // passes IsValidZippedCerts whatever length was sent; for example, a 300-byte
                    // block sets ZippedCertsLength to 300, and then the 300-byte array is
                    // accepted. A block above 20971520 bytes fails both checks and leaves the old
                    // length and bytes.
                    ZippedCertsLength = (uint)zippedcerts.Payload.Length;
                    ZippedCerts = zippedcerts.Payload;

                    // On copy the location path is also left alone, so a copied object keeps its
                    // own place in the tree.
                    if (isCopy == false)
                    {
                        C1Packet.SPayload locid = C1Packet.ByteArrayToPayload(payload.Payload, ref uiTemp);
                        _LocationID.SetPayloadData(locid, isCopy);
                    }
                }
                catch
                {
                    // A truncated or malformed buffer ends parsing here with false; fields
                    // assigned before the failure keep their new values.
                    bResult = false;
                }
            }
            else
            {
                bResult = false;
            }

            return bResult;
        }


        //--------------------------------------------------------------------
        //
        // SetLocationNodes
        //
        //--------------------------------------------------------------------
        // Description:
        //  SetLocationNodes will add an entry for this object with
        //  the closest parent target to store information for this object.
        // 
        // Parameters:
        //  CIDNode[] nodes  : LocationID of the parent object.
        //  bool AddNode     : Whether to add a node for this object.
        // 
        //--------------------------------------------------------------------
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // When addNode is false the call does nothing and LocationID stays as it was.
            if (addNode == true)
            {
                CIDNode node = new CIDNode();
                // Uses the current ID, so set ID before this call if the node is to identify this
                // object.
                node.ObjectID = ID;
                node.Type = (ushort)Constants.EObjects.VoipTLS;

                // Builds a new array instead of changing nodes, so the caller's array is left as
                // it was. For example, a parent path of 2 nodes gives 3 nodes, and the last one
                // holds this object's ID and the VoipTLS object type.
                CIDNode[] newNodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    newNodes[i] = nodes[i];
                }
                // Insert this node as the last node in the list
                newNodes[(newNodes.Length - 1)] = node;

                // Fill in the rest of the Location ID structure
                LocationID.VersionNumber = 1;
                LocationID.Count = (byte)newNodes.Length;
                LocationID.IDNode = newNodes;

                // TotalSize comes from serializing the finished location ID, so this step must
                // come after Count and IDNode are set.
                C1Packet.SPayload lidPayload;
                LocationID.GetPayloadData(out lidPayload);
                LocationID.TotalSize = lidPayload.Header.PayloadLength;
            }
        }


        //--------------------------------------------------------------------
        //
        // GetLocalObject
        //
        //--------------------------------------------------------------------
        // Description:
        //  GetLocalObject will find the object within this class based
        //  on the LocationID structure sent to the function.
        // 
        // Parameters:
        //  CLocationID locationid    : The location of the object.
        // 
        // Return Value:
        //  object                    : Returns the object that is
        //                              based on the LocationID parameter;
        //                              Returns null if not found.
        // 
        //--------------------------------------------------------------------
        public virtual object GetLocalObject(CLocationID locationid)
        {
            object returnObj = null;

            // Check all the entries that are in the local locationid list

            CLocationID thisLocationId = this.LocationID;
            // A requested path shorter than this object's own path cannot refer to it or to
            // anything beneath it, so null is returned.
            if (thisLocationId.Count <= locationid.Count)
            {
                bool found = true;
                // This object's path must be a prefix of the requested one, compared node by node
                // with IDNode.Equals.
                for (ushort i = 0; i < thisLocationId.Count; i++)
                {
                    if (thisLocationId.IDNode[i].Equals(locationid.IDNode[i]) == false)
                    {
                        found = false;
                        break;
                    }
                }

                if (found == true)
                {
                    // For example, with a local path [A, B], a request for [A, B] returns this
                    // object, [A, B, C] goes to GetLocalObjectFromChild, which returns null in
                    // this class, and [A] or [A, X] returns null.
                    if (locationid.Count > thisLocationId.Count)
                    {
                        // The parameter location ID is larger than the local one
                        // call GetLocalObjectFromChild with the parameter locationid.
                        returnObj = this.GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        returnObj = this;
                    }
                }
            }

            return returnObj;
        }


        //--------------------------------------------------------------------
        //
        // SetLocalObject
        //
        //--------------------------------------------------------------------
        // Description:
        //  SetLocalObject will find the object within this class based
        //  on the LocationID structure sent to the function and set the
        //  object passed to the function into that class.
        // 
        // Parameters:
        //  CLocationID locationid    : The location of the object.
        //  object obj                : The object to set.
        // 
        // Return Value:
        //  bool                      : Returns true if successful, otherwise
        //                              returns false.
        // 
        //--------------------------------------------------------------------
        public virtual bool SetLocalObject(CLocationID locationid, object obj)
        {
            bool result = false;

            // Check all the entries that are in the local locationid list

            CLocationID thisLocationId = this.LocationID;
            // Uses the same prefix match as GetLocalObject.
            if (thisLocationId.Count <= locationid.Count)
            {
                bool found = true;
                for (ushort i = 0; i < thisLocationId.Count; i++)
                {
                    if (thisLocationId.IDNode[i].Equals(locationid.IDNode[i]) == false)
                    {
                        found = false;
                        break;
                    }
                }

                if (found == true)
                {
                    if (locationid.Count > thisLocationId.Count)
                    {
                        // The parameter location ID is larger than the local one
                        // call SetLocalObjectToChild with the parameter locationid.
                        result = SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        // On an exact match the object must be a CVoipTLS; its values are copied
                        // in with SetValues and this instance stays in place. Any other object
                        // type gives false.
                        if (obj is CVoipTLS)
                        {
                            this.SetValues((CVoipTLS)obj);
                            result = true;
                        }
                    }
                }
            }

            return result;
        }


        //--------------------------------------------------------------------
        //
        // GetValue
        //
        //--------------------------------------------------------------------
        // Description:
        //  GetValue will retrieve the value that corresponds to the locationid
        //  and the propertyid passed as parameters.  If the locationid
        //  does not match, then null is returned.
        // 
        // Parameters:
        //  CLocationID locationid : Array of locationids.
        //  uint propertyid        : The integer value representing a property
        //                           attribute.
        // 
        // Return Value:
        //  object                 : Returns the value object.  May be null
        //                           if not found.
        // 
        //--------------------------------------------------------------------
        public virtual object GetValue(CLocationID locationid, uint propertyid)
        {
            object result = null;
            // Resolves the location first; because GetLocalObjectFromChild returns null in this
            // class, only an exact match of this object's path reaches the switch.
            object localObj = this.GetLocalObject(locationid);
            if (localObj != null)
            {
                if (localObj is CVoipTLS)
                {
                    // The cases are the literal _PropertyID values; an unknown ID leaves the
                    // result null, the same as a location mismatch. For 61 the stored array itself
                    // is returned.
                    switch (propertyid)
                    {
                        case 59: result = SipPrivateCert; break;
                        case 60: result = SipLocalCert; break;
                        case 61: result = SipCACerts; break;
                        case 62: result = NumCACerts; break;
                        case 154: result = ID; break;
                        case 65686: result = ZippedCertsLength; break;
                        case 65687: result = ZippedCerts; break;
                    }
                }
            }

            return result;
        }


        //--------------------------------------------------------------------
        //
        // SetValue
        //
        //--------------------------------------------------------------------
        // Description:
        //  SetValue will set the value for the corresponding propertyid.
        // 
        // Parameters:
        //  CLocationID locationid : Array of locationids.
        //  uint propertyid        : The integer value representing a property
        //                           attribute.
        //  object value           : The value to set.
        // 
        // Return Value:
        //  bool                   : Returns true if the value has been set.
        // 
        //--------------------------------------------------------------------
        public virtual bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool result = false;

            object localObj = GetLocalObject(locationid);
            if (localObj != null)
            {
                if (localObj is CVoipTLS)
                {
                    // Convert.ToByte and Convert.ToUInt32 throw for values that are out of range
                    // or cannot be converted, and the array casts throw for other types; these
                    // exceptions reach the caller.
                    switch (propertyid)
                    {
                        case 59: SipPrivateCert = Convert.ToString(value); break;
                        case 60: SipLocalCert = Convert.ToString(value); break;
                        case 61: SipCACerts = (string[])value; break;
                        case 62: NumCACerts = Convert.ToByte(value); break;
                        case 154: ID = Convert.ToUInt32(value); break;
                        case 65686: ZippedCertsLength = Convert.ToUInt32(value); break;
                        case 65687: ZippedCerts = (byte[])value; break;
                    }
                    // True is returned once the location matches, even for an unknown property ID
                    // or a value that the setter ignored as invalid.
                    result = true;
                }
            }

            return result;
        }

		//********************************************************************

		//
		//
		// IVoipTLS Members
		//
		//
		//********************************************************************
		protected bool IsValidSipPrivateCert(string sipprivatecert)
		{
			bool bResult = true;

			// Null fails; otherwise the limit is 64 characters, the same as SipPrivateCert_Max.
			if ((sipprivatecert == null) ||
				(sipprivatecert.Length < 0) ||
				(sipprivatecert.Length > 64))
			{
				bResult = false;
			}

			return bResult;
		}
	
	
		protected bool IsValidSipLocalCert(string siplocalcert)
		{
			bool bResult = true;

			// Same 64-character limit, matching SipLocalCert_Max.
			if ((siplocalcert == null) ||
				(siplocalcert.Length < 0) ||
				(siplocalcert.Length > 64))
			{
				bResult = false;
			}

			return bResult;
		}
	
	
		protected bool IsValidSipCACerts(string sipcacerts)
		{
			bool bResult = true;

			// Applied to each CA slot separately; the limit matches SipCACerts_Max.
			if ((sipcacerts == null) ||
				(sipcacerts.Length < 0) ||
				(sipcacerts.Length > 64))
			{
				bResult = false;
			}

			return bResult;
		}
	
	
		protected bool IsValidNumCACerts(byte numcacerts)
		{
			bool bResult = true;

			// The range 0 to 5 follows NumCACerts_Min and NumCACerts_Max, and the step test below
			// uses the increment of 1 from the minimum.
			if ((numcacerts < 0) ||
				(numcacerts > 5))
			{
				bResult = false;
			}
			else
			{
				if (((numcacerts - 0) % 1 != 0) &&
					(numcacerts != 5))
				{
					bResult = false;
				}
			}

			return bResult;
		}
	
	
		protected bool IsValidID(uint id)
		{
			bool bResult = true;

			// The range runs from 0 to ID_Max, so any uint above 4294967040 is rejected.
			if ((id < 0) ||
				(id > 4294967040))
			{
				bResult = false;
			}
			else
			{
				if (((id - 0) % 1 != 0) &&
					(id != 4294967040))
				{
					bResult = false;
				}
			}

			return bResult;
		}
	
	
		protected bool IsValidZippedCertsLength(uint zippedcertslength)
		{
			bool bResult = true;

			// The range runs from 0 to ZippedCertsLength_Max.
			if ((zippedcertslength < 0) ||
				(zippedcertslength > 20971520))
			{
				bResult = false;
			}
			else
			{
				if (((zippedcertslength - 0) % 1 != 0) &&
					(zippedcertslength != 20971520))
				{
					bResult = false;
				}
			}

			return bResult;
		}
	
	
		protected bool IsValidZippedCerts(byte[] zippedcerts)
		{
			bool bResult = true;

            // Compared with the length currently stored, not one passed in, so the result depends
            // on the order in which ZippedCertsLength and ZippedCerts are set.
            if ((zippedcerts.Length > _VoipTLS.ZippedCertsLength) ||
			    (zippedcerts.Length > 20971520))
			{
				bResult = false;
			}

			return bResult;
		}

        public bool LocationIDEquals(CLocationID other)
        {
            bool result = true;

            // Compares only the location path, not the data fields that Equals also checks.
            result = _LocationID.Equals(other);

            return result;
        }


        //--------------------------------------------------------------------
        //
        // GetLocalObjectFromChild
        //
        //--------------------------------------------------------------------
        // Description:
        //  GetLocalObjectFromChild will find the object within this class's
        //  child object based on the LocationID structure sent to the function.
        // 
        // Parameters:
        //  CLocationID locationid    : The location of the object.
        // 
        // Return Value:
        //  object                    : Returns the object that is
        //                              based on the LocationID parameter;
        //                              Returns null if not found.
        // 
        //--------------------------------------------------------------------
        protected virtual object GetLocalObjectFromChild(CLocationID locationid)
        {
            // This class holds no child objects, so any deeper path resolves to null unless a
            // derived class overrides this method.
            object result = null;

            return result;
        }


        //--------------------------------------------------------------------
        //
        // SetLocalObjectToChild
        //
        //--------------------------------------------------------------------
        // Description:
        //  SetLocalObjectToChild will find the object within the child class 
        //  based on the LocationID structure sent to the function and set 
        //  the object passed to the function into that child class.
        // 
        // Parameters:
        //  CLocationID locationid    : The location of the object.
        //  object obj                : The object to set.
        // 
        // Return Value:
        //  bool                      : Returns true if successful, otherwise
        //                              returns false.
        // 
        //--------------------------------------------------------------------
        protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            // Likewise, storing into a deeper path reports false unless a derived class overrides
            // this method.
            bool result = false;

            return result;
        }


		//********************************************************************

		//
		//
		// SVoipTLS Structure
		//
		//
		//********************************************************************
		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto, Pack=1)]
		private struct SVoipTLS
		{
			/// <summary>
			/// Backing storage for all data properties; GetPayloadData builds the wire layout field
			/// by field, not from this struct's memory layout.
			/// </summary>
			public string SipPrivateCert;
			public string SipLocalCert;
			public string[] SipCACerts;
			public byte NumCACerts;
			public uint ID;
			public uint ZippedCertsLength;
			public byte[] ZippedCerts;
		}


		//********************************************************************
		//
		//
		// INotifyPropertyChanged Members
		//
		//
		//********************************************************************
		public event PropertyChangedEventHandler PropertyChanged;


		//________________________________________________________________________
		//
		// OnPropertyChanged
		//________________________________________________________________________
		protected void OnPropertyChanged(string name)
		{
			// The event is null when nothing is subscribed, so it is raised only while at least
			// one handler is attached.
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}

		//********************************************************************

		//
		//
		// Data
		//
		//
		//********************************************************************

		private SVoipTLS	_VoipTLS;

        /// <summary>
        /// Initialized at declaration so that it exists before the constructor body and
        /// SetDefaultValues call _LocationID.SetDefaultValues.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();
	}
}
