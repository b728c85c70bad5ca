/*
 * Holds one set of SNMP configuration values in a private struct, checks each scalar or string
 * before storing it, and raises PropertyChanged when a stored value is accepted. GetPayloadData
 * packs every field into one SNMPSettings payload: the three byte arrays, then the ID, four nested
 * string payloads, two flag bytes, the port, a nested ManagerIP payload and the nested LocationID
 * payload. SetPayloadData reads the same layout back in the same order. The LocationID path
 * addresses this object: GetLocalObject and SetLocalObject match a requested path against it, and
 * GetValue and SetValue use that match to read or write one property chosen by its numeric
 * property ID.
 */
using System;

namespace RmrProtocol 
{
	/// <summary>
	/// The class implements INotifyPropertyChanged so that bindings can follow the validated scalar
	/// and string setters. Those setters are the only members that raise the event; the array
	/// properties and the LocationID property store without raising it.
	/// </summary>
	public class CSNMPSettings : ISNMPSettings, System.ComponentModel.INotifyPropertyChanged
	{
		#region Data Members

		/// <summary>
		/// GetPayloadData builds the wire bytes field by field, not from this struct's memory
		/// layout. The arrays and strings here are references, so Pack and CharSet affect only
		/// marshalling of the struct.
		/// </summary>
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		struct SSNMPSettings
		{
			public byte []			SNMPUserId;
			public byte []			SNMPUserAuthorizationKey;
			public byte []			SNMPPrivacyKey;
			public uint				ID;
			public string			Context;
			public string			PrivateCommunity;
			public string			PublicCommunity;
			public string			UserName;
			public byte				AuthenticationEnable;
			public byte				PrivacyEnable;
			public int				ManagerPort;
			public string			ManagerIP;
		};

		/// <summary>
		/// This is a field, not a property, so writes such as _SNMPSettings.ID = value change the
		/// stored struct in place rather than a temporary copy.
		/// </summary>
		SSNMPSettings	_SNMPSettings = new SSNMPSettings();
		/// <summary>
		/// This is replaced by a fresh copy in SetValues and by a plain reference in the LocationID
		/// setter. SetLocationNodes, GetLocalObject and SetLocalObject read and write it as this
		/// object's address.
		/// </summary>
		CLocationID		_LocationID = new CLocationID();

		#endregion

		#region Public Accessors

		/// <summary>
		/// The getter returns the live internal array, so callers that index into it (as
		/// SetDefaultValues, SetValues and SetPayloadData do) write straight into the stored user
		/// id.
		/// </summary>
		public byte [] SNMPUserId 
		{ 
			get
			{
				return _SNMPSettings.SNMPUserId;
			}
			set
			{
				// Every element is checked before anything is stored, so an out-of-range element
				// throws and leaves the current array untouched. Under IsValidSNMPUserId as
				// written, any byte passes.
				for (int i = 0; i < value.Length; ++i)
				{
					if (!IsValidSNMPUserId(value[i]))
					{
						throw new ArgumentOutOfRangeException(string.Format("value[{0}]", i), "value is out of range");
					}
				}

				// The new array takes the current stored length (12 after construction), not
				// value.Length. A 5-byte value fills indexes 0 to 4 and leaves the rest zero. A
				// 13-byte value makes CopyTo throw after the old array has already been replaced
				// by a zeroed one.
				_SNMPSettings.SNMPUserId = new byte[_SNMPSettings.SNMPUserId.Length];
				value.CopyTo(_SNMPSettings.SNMPUserId, 0);

			}
		}
		/// <summary>
		/// Valid indexes are 0 to 11, which matches SNMPUserId_ArrayCount. Anything outside that
		/// range throws instead of returning a default value.
		/// </summary>
		public byte GetSNMPUserId(int index)
		{
			if ((index < 0) || (index >= 12))
			{
				throw new ArgumentOutOfRangeException("index", "index is out of range");
			}

			return _SNMPSettings.SNMPUserId [index];
		}
		/// <summary>
		/// Unlike the getter, this reports a bad index or a rejected byte by returning false rather
		/// than throwing. A successful write raises no PropertyChanged.
		/// </summary>
		public bool SetSNMPUserId(int index, byte snmpuserid)
		{
			bool bResult = false;
			if ((index >= 0) && (index < 12) && IsValidSNMPUserId(snmpuserid))
			{
				_SNMPSettings.SNMPUserId [index] = snmpuserid;
				bResult = true;
			}
			return bResult;
		}
		/// <summary>
		/// Same pattern as SNMPUserId, for a 16-byte array. Index bounds 0 to 15 match
		/// SNMPUserAuthorizationKey_ArrayCount.
		/// </summary>
		public byte [] SNMPUserAuthorizationKey 
		{ 
			get
			{
				return _SNMPSettings.SNMPUserAuthorizationKey;
			}
			set
			{
				for (int i = 0; i < value.Length; ++i)
				{
					if (!IsValidSNMPUserAuthorizationKey(value[i]))
					{
						throw new ArgumentOutOfRangeException(string.Format("value[{0}]", i), "value is out of range");
					}
				}

				_SNMPSettings.SNMPUserAuthorizationKey = new byte[_SNMPSettings.SNMPUserAuthorizationKey.Length];
				value.CopyTo(_SNMPSettings.SNMPUserAuthorizationKey, 0);

			}
		}
		public byte GetSNMPUserAuthorizationKey(int index)
		{
			if ((index < 0) || (index >= 16))
			{
				throw new ArgumentOutOfRangeException("index", "index is out of range");
			}

			return _SNMPSettings.SNMPUserAuthorizationKey [index];
		}
		public bool SetSNMPUserAuthorizationKey(int index, byte snmpuserauthorizationkey)
		{
			bool bResult = false;
			if ((index >= 0) && (index < 16) && IsValidSNMPUserAuthorizationKey(snmpuserauthorizationkey))
			{
				_SNMPSettings.SNMPUserAuthorizationKey [index] = snmpuserauthorizationkey;
				bResult = true;
			}
			return bResult;
		}
		/// <summary>
		/// Same pattern as SNMPUserId, for a 20-byte array. Index bounds 0 to 19 match
		/// SNMPPrivacyKey_ArrayCount.
		/// </summary>
		public byte [] SNMPPrivacyKey 
		{ 
			get
			{
				return _SNMPSettings.SNMPPrivacyKey;
			}
			set
			{
				for (int i = 0; i < value.Length; ++i)
				{
					if (!IsValidSNMPPrivacyKey(value[i]))
					{
						throw new ArgumentOutOfRangeException(string.Format("value[{0}]", i), "value is out of range");
					}
				}

				_SNMPSettings.SNMPPrivacyKey = new byte[_SNMPSettings.SNMPPrivacyKey.Length];
				value.CopyTo(_SNMPSettings.SNMPPrivacyKey, 0);

			}
		}
		public byte GetSNMPPrivacyKey(int index)
		{
			if ((index < 0) || (index >= 20))
			{
				throw new ArgumentOutOfRangeException("index", "index is out of range");
			}

			return _SNMPSettings.SNMPPrivacyKey [index];
		}
		public bool SetSNMPPrivacyKey(int index, byte snmpprivacykey)
		{
			bool bResult = false;
			if ((index >= 0) && (index < 20) && IsValidSNMPPrivacyKey(snmpprivacykey))
			{
				_SNMPSettings.SNMPPrivacyKey [index] = snmpprivacykey;
				bResult = true;
			}
			return bResult;
		}
		/// <summary>
		/// A value above ID_Max is ignored without an exception. The old ID stays and no
		/// PropertyChanged is raised.
		/// </summary>
		public uint ID
		{ 
			get
			{
				return _SNMPSettings.ID;
			}
			set 
			{ 
				if (IsValidID(value))
				{
					_SNMPSettings.ID = value; 
					OnPropertyChanged("ID");
				}
			}
		}
		/// <summary>
		/// Null, empty, or longer than 32 characters is dropped silently. Assigning "" therefore
		/// keeps the previous context, which is why SetDefaultValues writes the field directly.
		/// </summary>
		public string Context
		{ 
			get
			{
				return _SNMPSettings.Context;
			}
			set 
			{ 
				if (IsValidContext(value))
				{
					_SNMPSettings.Context = value; 
					OnPropertyChanged("Context");
				}
			}
		}
		public string PrivateCommunity
		{ 
			get
			{
				return _SNMPSettings.PrivateCommunity;
			}
			set 
			{ 
				if (IsValidPrivateCommunity(value))
				{
					_SNMPSettings.PrivateCommunity = value; 
					OnPropertyChanged("PrivateCommunity");
				}
			}
		}
		public string PublicCommunity
		{ 
			get
			{
				return _SNMPSettings.PublicCommunity;
			}
			set 
			{ 
				if (IsValidPublicCommunity(value))
				{
					_SNMPSettings.PublicCommunity = value; 
					OnPropertyChanged("PublicCommunity");
				}
			}
		}
		public string UserName
		{ 
			get
			{
				return _SNMPSettings.UserName;
			}
			set 
			{ 
				if (IsValidUserName(value))
				{
					_SNMPSettings.UserName = value; 
					OnPropertyChanged("UserName");
				}
			}
		}
		/// <summary>
		/// Accepts 0, 1 or 2; anything above 2 is ignored. A value of 2 is a toggle command, not a
		/// stored state, so the stored value only ever becomes 0 or 1.
		/// </summary>
		public byte AuthenticationEnable
		{ 
			get
			{
				return _SNMPSettings.AuthenticationEnable;
			}
			set 
			{ 
				if (IsValidAuthenticationEnable(value))
				{
					// Toggle trace: stored 0 with value 2 gives 1. Stored 1 with value 2
					// decrements to 0. PropertyChanged fires in either case.
					if (value == 2)
					{
						if (_SNMPSettings.AuthenticationEnable == 0)
						{
							_SNMPSettings.AuthenticationEnable++;
						}
						else
						{
							_SNMPSettings.AuthenticationEnable--;
						}
					}
					else
					{
						_SNMPSettings.AuthenticationEnable = value; 
					}
					OnPropertyChanged("AuthenticationEnable");
				}
			}
		}
		/// <summary>
		/// Same toggle rule as AuthenticationEnable: 2 flips the stored 0/1 state, 0 and 1 are
		/// stored as given, and values above 2 are ignored.
		/// </summary>
		public byte PrivacyEnable
		{ 
			get
			{
				return _SNMPSettings.PrivacyEnable;
			}
			set 
			{ 
				if (IsValidPrivacyEnable(value))
				{
					if (value == 2)
					{
						if (_SNMPSettings.PrivacyEnable == 0)
						{
							_SNMPSettings.PrivacyEnable++;
						}
						else
						{
							_SNMPSettings.PrivacyEnable--;
						}
					}
					else
					{
						_SNMPSettings.PrivacyEnable = value; 
					}
					OnPropertyChanged("PrivacyEnable");
				}
			}
		}
		/// <summary>
		/// Accepted range is 0 to 65535. A value outside it is ignored silently and the previous
		/// port is kept.
		/// </summary>
		public int ManagerPort
		{ 
			get
			{
				return _SNMPSettings.ManagerPort;
			}
			set 
			{ 
				if (IsValidManagerPort(value))
				{
					_SNMPSettings.ManagerPort = value; 
					OnPropertyChanged("ManagerPort");
				}
			}
		}
		/// <summary>
		/// Unlike the other strings, an empty value is accepted; only null or more than 20
		/// characters is rejected. That lets SetDefaultValues reset this one through the property.
		/// </summary>
		public string ManagerIP
		{ 
			get
			{
				return _SNMPSettings.ManagerIP;
			}
			set 
			{ 
				if (IsValidManagerIP(value))
				{
					_SNMPSettings.ManagerIP = value; 
					OnPropertyChanged("ManagerIP");
				}
			}
		}
		/// <summary>
		/// Assigns the reference without copying.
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

		#endregion

		#region Constants

		/// <summary>
		/// The Min, Max, Default, Increment, Precision, ReadOnly, ArrayCount, Description and
		/// PropertyID static properties describe each field to callers. Only the Max bounds,
		/// ArrayCount sizes and PropertyID values are repeated as literals in the validators, index
		/// checks and GetValue/SetValue cases.
		/// </summary>
		public static byte SNMPUserId_Max {
			get
			{
				return 255;
			}
		}
		public static byte SNMPUserId_Min {
			get
			{
				return 0;
			}
		}
		public static byte SNMPUserId_Default {
			get
			{
				return 0;
			}
		}
		public static byte SNMPUserId_Increment {
			get
			{
				return 1;
			}
		}
		public static byte SNMPUserId_Precision {
			get
			{
				return 1;
			}
		}
		public static bool SNMPUserId_ReadOnly {
			get
			{
				return false;
			}
		}
		/// <summary>
		/// 12 matches the array allocated in the constructor and SetDefaultValues, the index bound
		/// in GetSNMPUserId and SetSNMPUserId, and the 12 bytes written and read by the payload
		/// methods.
		/// </summary>
		public static uint SNMPUserId_ArrayCount {
			get
			{
				return 12;
			}
		}
		public static string SNMPUserId_Description {
			get
			{
				return "SNMPUserId will set the user id for SNMP";
			}
		}
		/// <summary>
		/// This number is the case label GetValue and SetValue use for the whole SNMPUserId array.
		/// 116 and 117 play the same role for the two key arrays.
		/// </summary>
		public static uint SNMPUserId_PropertyID {
			get
			{
				return 115;
			}
		}
		public static byte SNMPUserAuthorizationKey_Max {
			get
			{
				return 255;
			}
		}
		public static byte SNMPUserAuthorizationKey_Min {
			get
			{
				return 0;
			}
		}
		public static byte SNMPUserAuthorizationKey_Default {
			get
			{
				return 0;
			}
		}
		public static byte SNMPUserAuthorizationKey_Increment {
			get
			{
				return 1;
			}
		}
		public static byte SNMPUserAuthorizationKey_Precision {
			get
			{
				return 1;
			}
		}
		public static bool SNMPUserAuthorizationKey_ReadOnly {
			get
			{
				return false;
			}
		}
		public static uint SNMPUserAuthorizationKey_ArrayCount {
			get
			{
				return 16;
			}
		}
		public static string SNMPUserAuthorizationKey_Description {
			get
			{
				return "SNMPUserAuthorizationKey will set the authorization key for the user.";
			}
		}
		public static uint SNMPUserAuthorizationKey_PropertyID {
			get
			{
				return 116;
			}
		}
		public static byte SNMPPrivacyKey_Max {
			get
			{
				return 255;
			}
		}
		public static byte SNMPPrivacyKey_Min {
			get
			{
				return 0;
			}
		}
		public static byte SNMPPrivacyKey_Default {
			get
			{
				return 0;
			}
		}
		public static byte SNMPPrivacyKey_Increment {
			get
			{
				return 1;
			}
		}
		public static byte SNMPPrivacyKey_Precision {
			get
			{
				return 1;
			}
		}
		public static bool SNMPPrivacyKey_ReadOnly {
			get
			{
				return false;
			}
		}
		public static uint SNMPPrivacyKey_ArrayCount {
			get
			{
				return 20;
			}
		}
		public static string SNMPPrivacyKey_Description {
			get
			{
				return "SNMPPrivacyKey will set the privacy key for SNMP.";
			}
		}
		public static uint SNMPPrivacyKey_PropertyID {
			get
			{
				return 117;
			}
		}
		/// <summary>
		/// Matches the upper bound in IsValidID; the ID setter ignores anything larger.
		/// </summary>
		public static uint ID_Max {
			get
			{
				return 4294967040;
			}
		}
		public static uint ID_Min {
			get
			{
				return 0;
			}
		}
		public static uint ID_Default {
			get
			{
				return 0;
			}
		}
		public static uint ID_Increment {
			get
			{
				return 1;
			}
		}
		public static byte ID_Precision {
			get
			{
				return 1;
			}
		}
		public static bool ID_ReadOnly {
			get
			{
				return false;
			}
		}
		/// <summary>
		/// An ArrayCount of 0 marks a scalar or string property, as opposed to the byte arrays with
		/// counts 12, 16 and 20.
		/// </summary>
		public static uint ID_ArrayCount {
			get
			{
				return 0;
			}
		}
		public static string ID_Description {
			get
			{
				return "ID is a value that will uniquely identify an object.";
			}
		}
		public static uint ID_PropertyID {
			get
			{
				return 154;
			}
		}
		/// <summary>
		/// For string properties, Min and Max are length limits in characters, matching the 1 to 32
		/// check in IsValidContext.
		/// </summary>
		public static uint Context_Max {
			get
			{
				return 32;
			}
		}
		public static uint Context_Min {
			get
			{
				return 1;
			}
		}
		public static uint Context_Default {
			get
			{
				return 1;
			}
		}
		public static uint Context_Increment {
			get
			{
				return 1;
			}
		}
		public static byte Context_Precision {
			get
			{
				return 1;
			}
		}
		public static bool Context_ReadOnly {
			get
			{
				return false;
			}
		}
		public static uint Context_ArrayCount {
			get
			{
				return 0;
			}
		}
		public static string Context_Description {
			get
			{
				return "Context will set the SNMP context string.";
			}
		}
		public static uint Context_PropertyID {
			get
			{
				return 65676;
			}
		}
		public static uint PrivateCommunity_Max {
			get
			{
				return 32;
			}
		}
		public static uint PrivateCommunity_Min {
			get
			{
				return 1;
			}
		}
		public static uint PrivateCommunity_Default {
			get
			{
				return 1;
			}
		}
		public static uint PrivateCommunity_Increment {
			get
			{
				return 1;
			}
		}
		public static byte PrivateCommunity_Precision {
			get
			{
				return 1;
			}
		}
		public static bool PrivateCommunity_ReadOnly {
			get
			{
				return false;
			}
		}
		public static uint PrivateCommunity_ArrayCount {
			get
			{
				return 0;
			}
		}
		public static string PrivateCommunity_Description {
			get
			{
				return "PrivateCommunity will set the write community string.";
			}
		}
		public static uint PrivateCommunity_PropertyID {
			get
			{
				return 65677;
			}
		}
		public static uint PublicCommunity_Max {
			get
			{
				return 32;
			}
		}
		public static uint PublicCommunity_Min {
			get
			{
				return 1;
			}
		}
		public static uint PublicCommunity_Default {
			get
			{
				return 1;
			}
		}
		public static uint PublicCommunity_Increment {
			get
			{
				return 1;
			}
		}
		public static byte PublicCommunity_Precision {
			get
			{
				return 1;
			}
		}
		public static bool PublicCommunity_ReadOnly {
			get
			{
				return false;
			}
		}
		public static uint PublicCommunity_ArrayCount {
			get
			{
				return 0;
			}
		}
		public static string PublicCommunity_Description {
			get
			{
				return "PublicCommunity will set the read community string.";
			}
		}
		public static uint PublicCommunity_PropertyID {
			get
			{
				return 65678;
			}
		}
		public static uint UserName_Max {
			get
			{
				return 32;
			}
		}
		public static uint UserName_Min {
			get
			{
				return 1;
			}
		}
		public static uint UserName_Default {
			get
			{
				return 1;
			}
		}
		public static uint UserName_Increment {
			get
			{
				return 1;
			}
		}
		public static byte UserName_Precision {
			get
			{
				return 1;
			}
		}
		public static bool UserName_ReadOnly {
			get
			{
				return false;
			}
		}
		public static uint UserName_ArrayCount {
			get
			{
				return 0;
			}
		}
		public static string UserName_Description {
			get
			{
				return "UserName will set the SNMP user name.";
			}
		}
		public static uint UserName_PropertyID {
			get
			{
				return 65679;
			}
		}
		/// <summary>
		/// The maximum of 2 includes the toggle command value; a stored value is only ever 0 or 1.
		/// </summary>
		public static byte AuthenticationEnable_Max {
			get
			{
				return 2;
			}
		}
		public static byte AuthenticationEnable_Min {
			get
			{
				return 0;
			}
		}
		public static byte AuthenticationEnable_Default {
			get
			{
				return 0;
			}
		}
		public static byte AuthenticationEnable_Increment {
			get
			{
				return 1;
			}
		}
		public static byte AuthenticationEnable_Precision {
			get
			{
				return 1;
			}
		}
		public static bool AuthenticationEnable_ReadOnly {
			get
			{
				return false;
			}
		}
		public static uint AuthenticationEnable_ArrayCount {
			get
			{
				return 0;
			}
		}
		public static string AuthenticationEnable_Description {
			get
			{
				return "AuthenticationEnable will turn on or off authentication. 0 = off, 1 = on, 2 = toggle (used in commands only).";
			}
		}
		public static uint AuthenticationEnable_PropertyID {
			get
			{
				return 65680;
			}
		}
		public static byte PrivacyEnable_Max {
			get
			{
				return 2;
			}
		}
		public static byte PrivacyEnable_Min {
			get
			{
				return 0;
			}
		}
		public static byte PrivacyEnable_Default {
			get
			{
				return 0;
			}
		}
		public static byte PrivacyEnable_Increment {
			get
			{
				return 1;
			}
		}
		public static byte PrivacyEnable_Precision {
			get
			{
				return 1;
			}
		}
		public static bool PrivacyEnable_ReadOnly {
			get
			{
				return false;
			}
		}
		public static uint PrivacyEnable_ArrayCount {
			get
			{
				return 0;
			}
		}
		public static string PrivacyEnable_Description {
			get
			{
				return "Privacy Enable will turn on or off SNMP privacy. 0 = off, 1 = on, 2 = toggle (used in commands only).";
			}
		}
		public static uint PrivacyEnable_PropertyID {
			get
			{
				return 65681;
			}
		}
		/// <summary>
		/// Matches the 65535 bound in IsValidManagerPort, although the payload carries the port as
		/// a 4-byte int.
		/// </summary>
		public static int ManagerPort_Max {
			get
			{
				return 65535;
			}
		}
		public static int ManagerPort_Min {
			get
			{
				return 0;
			}
		}
		public static int ManagerPort_Default {
			get
			{
				return 0;
			}
		}
		public static int ManagerPort_Increment {
			get
			{
				return 1;
			}
		}
		public static byte ManagerPort_Precision {
			get
			{
				return 1;
			}
		}
		public static bool ManagerPort_ReadOnly {
			get
			{
				return false;
			}
		}
		public static uint ManagerPort_ArrayCount {
			get
			{
				return 0;
			}
		}
		public static string ManagerPort_Description {
			get
			{
				return "ManagerPort will set the SNMP port for SNMP communication.";
			}
		}
		public static uint ManagerPort_PropertyID {
			get
			{
				return 65682;
			}
		}
		/// <summary>
		/// A length limit of 20 characters with a minimum of 0, so an empty ManagerIP passes
		/// IsValidManagerIP.
		/// </summary>
		public static uint ManagerIP_Max {
			get
			{
				return 20;
			}
		}
		public static uint ManagerIP_Min {
			get
			{
				return 0;
			}
		}
		public static uint ManagerIP_Default {
			get
			{
				return 0;
			}
		}
		public static uint ManagerIP_Increment {
			get
			{
				return 1;
			}
		}
		public static byte ManagerIP_Precision {
			get
			{
				return 1;
			}
		}
		public static bool ManagerIP_ReadOnly {
			get
			{
				return false;
			}
		}
		public static uint ManagerIP_ArrayCount {
			get
			{
				return 0;
			}
		}
		public static string ManagerIP_Description {
			get
			{
				return "This will set the manager IP address. The format will be 203.0.113.101.";
			}
		}
		public static uint ManagerIP_PropertyID {
			get
			{
				return 65683;
			}
		}

		#endregion

		#region Constructor/Destructor

		/// <summary>
		/// Arrays and strings are given non-null values first, so the getters, Equals and
		/// GetPayloadData never see null even if a derived SetDefaultValues skips a field.
		/// </summary>
		public CSNMPSettings()
		{
			_SNMPSettings.SNMPUserId = new byte[12];
			_SNMPSettings.SNMPUserAuthorizationKey = new byte[16];
			_SNMPSettings.SNMPPrivacyKey = new byte[20];
			_SNMPSettings.Context = string.Empty;
			_SNMPSettings.PrivateCommunity = string.Empty;
			_SNMPSettings.PublicCommunity = string.Empty;
			_SNMPSettings.UserName = string.Empty;
			_SNMPSettings.ManagerIP = string.Empty;
			// SetDefaultValues is virtual, so an override in a derived class runs here before that
			// class's own constructor body.
			SetDefaultValues();
		}
		/// <summary>
		/// this() builds a fully defaulted object first. SetValues then copies values into its
		/// arrays and gives it its own CLocationID copy.
		/// </summary>
		public CSNMPSettings(CSNMPSettings snmpsettings) : this()
		{
			SetValues(snmpsettings);
		}
		~CSNMPSettings()
		{
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Reallocates the three arrays through the struct field, so arrays handed out earlier by
		/// the getters no longer alias storage. LocationID.SetDefaultValues acts on the current
		/// instance.
		/// </summary>
		public virtual void SetDefaultValues()
		{
			// Each array is replaced with a new zeroed one. The indexed writes that follow go
			// through the getter into that new array.
			_SNMPSettings.SNMPUserId = new byte[12];
			SNMPUserId[0] = 0;
			SNMPUserId[1] = 0;
			SNMPUserId[2] = 0;
			SNMPUserId[3] = 0;
			SNMPUserId[4] = 0;
			SNMPUserId[5] = 0;
			SNMPUserId[6] = 0;
			SNMPUserId[7] = 0;
			SNMPUserId[8] = 0;
			SNMPUserId[9] = 0;
			SNMPUserId[10] = 0;
			SNMPUserId[11] = 0;

			_SNMPSettings.SNMPUserAuthorizationKey = new byte[16];
			SNMPUserAuthorizationKey[0] = 0;
			SNMPUserAuthorizationKey[1] = 0;
			SNMPUserAuthorizationKey[2] = 0;
			SNMPUserAuthorizationKey[3] = 0;
			SNMPUserAuthorizationKey[4] = 0;
			SNMPUserAuthorizationKey[5] = 0;
			SNMPUserAuthorizationKey[6] = 0;
			SNMPUserAuthorizationKey[7] = 0;
			SNMPUserAuthorizationKey[8] = 0;
			SNMPUserAuthorizationKey[9] = 0;
			SNMPUserAuthorizationKey[10] = 0;
			SNMPUserAuthorizationKey[11] = 0;
			SNMPUserAuthorizationKey[12] = 0;
			SNMPUserAuthorizationKey[13] = 0;
			SNMPUserAuthorizationKey[14] = 0;
			SNMPUserAuthorizationKey[15] = 0;

			_SNMPSettings.SNMPPrivacyKey = new byte[20];
			SNMPPrivacyKey[0] = 0;
			SNMPPrivacyKey[1] = 0;
			SNMPPrivacyKey[2] = 0;
			SNMPPrivacyKey[3] = 0;
			SNMPPrivacyKey[4] = 0;
			SNMPPrivacyKey[5] = 0;
			SNMPPrivacyKey[6] = 0;
			SNMPPrivacyKey[7] = 0;
			SNMPPrivacyKey[8] = 0;
			SNMPPrivacyKey[9] = 0;
			SNMPPrivacyKey[10] = 0;
			SNMPPrivacyKey[11] = 0;
			SNMPPrivacyKey[12] = 0;
			SNMPPrivacyKey[13] = 0;
			SNMPPrivacyKey[14] = 0;
			SNMPPrivacyKey[15] = 0;
			SNMPPrivacyKey[16] = 0;
			SNMPPrivacyKey[17] = 0;
			SNMPPrivacyKey[18] = 0;
			SNMPPrivacyKey[19] = 0;
			// ID goes through its setter because 0 is within range. The write is accepted and
			// PropertyChanged fires.
			ID = 0; 
			// These four strings are written straight into the struct because IsValidContext and
			// the other three validators reject "", so assigning through the properties would keep
			// the old text. PropertyChanged is raised by hand to match.
			_SNMPSettings.Context = ""; 
			OnPropertyChanged("Context");
			_SNMPSettings.PrivateCommunity = ""; 
			OnPropertyChanged("PrivateCommunity");
			_SNMPSettings.PublicCommunity = ""; 
			OnPropertyChanged("PublicCommunity");
			_SNMPSettings.UserName = ""; 
			OnPropertyChanged("UserName");
			// 0 is a plain store, not the toggle value 2, so both flags end up off regardless of
			// their previous state.
			AuthenticationEnable = 0; 
			PrivacyEnable = 0; 
			ManagerPort = 0; 
			// ManagerIP can go through its setter because IsValidManagerIP accepts an empty
			// string.
			ManagerIP = "";
			// Resets the current CLocationID instance in place. Another CSNMPSettings that shares
			// this instance through the LocationID setter sees the reset as well.
			LocationID.SetDefaultValues();
		}
		/// <summary>
		/// snmpsettings must be non-null, and its arrays at least 12, 16 and 20 bytes long. Bytes
		/// are copied element by element into this object's own arrays, so the two objects never
		/// share array storage.
		/// </summary>
		public void SetValues(CSNMPSettings snmpsettings)
		{
			SNMPUserId[0] = snmpsettings.SNMPUserId[0];
			SNMPUserId[1] = snmpsettings.SNMPUserId[1];
			SNMPUserId[2] = snmpsettings.SNMPUserId[2];
			SNMPUserId[3] = snmpsettings.SNMPUserId[3];
			SNMPUserId[4] = snmpsettings.SNMPUserId[4];
			SNMPUserId[5] = snmpsettings.SNMPUserId[5];
			SNMPUserId[6] = snmpsettings.SNMPUserId[6];
			SNMPUserId[7] = snmpsettings.SNMPUserId[7];
			SNMPUserId[8] = snmpsettings.SNMPUserId[8];
			SNMPUserId[9] = snmpsettings.SNMPUserId[9];
			SNMPUserId[10] = snmpsettings.SNMPUserId[10];
			SNMPUserId[11] = snmpsettings.SNMPUserId[11];

			SNMPUserAuthorizationKey[0] = snmpsettings.SNMPUserAuthorizationKey[0];
			SNMPUserAuthorizationKey[1] = snmpsettings.SNMPUserAuthorizationKey[1];
			SNMPUserAuthorizationKey[2] = snmpsettings.SNMPUserAuthorizationKey[2];
			SNMPUserAuthorizationKey[3] = snmpsettings.SNMPUserAuthorizationKey[3];
			SNMPUserAuthorizationKey[4] = snmpsettings.SNMPUserAuthorizationKey[4];
			SNMPUserAuthorizationKey[5] = snmpsettings.SNMPUserAuthorizationKey[5];
			SNMPUserAuthorizationKey[6] = snmpsettings.SNMPUserAuthorizationKey[6];
			SNMPUserAuthorizationKey[7] = snmpsettings.SNMPUserAuthorizationKey[7];
			SNMPUserAuthorizationKey[8] = snmpsettings.SNMPUserAuthorizationKey[8];
			SNMPUserAuthorizationKey[9] = snmpsettings.SNMPUserAuthorizationKey[9];
			SNMPUserAuthorizationKey[10] = snmpsettings.SNMPUserAuthorizationKey[10];
			SNMPUserAuthorizationKey[11] = snmpsettings.SNMPUserAuthorizationKey[11];
			SNMPUserAuthorizationKey[12] = snmpsettings.SNMPUserAuthorizationKey[12];
			SNMPUserAuthorizationKey[13] = snmpsettings.SNMPUserAuthorizationKey[13];
			SNMPUserAuthorizationKey[14] = snmpsettings.SNMPUserAuthorizationKey[14];
			SNMPUserAuthorizationKey[15] = snmpsettings.SNMPUserAuthorizationKey[15];

			SNMPPrivacyKey[0] = snmpsettings.SNMPPrivacyKey[0];
			SNMPPrivacyKey[1] = snmpsettings.SNMPPrivacyKey[1];
			SNMPPrivacyKey[2] = snmpsettings.SNMPPrivacyKey[2];
			SNMPPrivacyKey[3] = snmpsettings.SNMPPrivacyKey[3];
			SNMPPrivacyKey[4] = snmpsettings.SNMPPrivacyKey[4];
			SNMPPrivacyKey[5] = snmpsettings.SNMPPrivacyKey[5];
			SNMPPrivacyKey[6] = snmpsettings.SNMPPrivacyKey[6];
			SNMPPrivacyKey[7] = snmpsettings.SNMPPrivacyKey[7];
			SNMPPrivacyKey[8] = snmpsettings.SNMPPrivacyKey[8];
			SNMPPrivacyKey[9] = snmpsettings.SNMPPrivacyKey[9];
			SNMPPrivacyKey[10] = snmpsettings.SNMPPrivacyKey[10];
			SNMPPrivacyKey[11] = snmpsettings.SNMPPrivacyKey[11];
			SNMPPrivacyKey[12] = snmpsettings.SNMPPrivacyKey[12];
			SNMPPrivacyKey[13] = snmpsettings.SNMPPrivacyKey[13];
			SNMPPrivacyKey[14] = snmpsettings.SNMPPrivacyKey[14];
			SNMPPrivacyKey[15] = snmpsettings.SNMPPrivacyKey[15];
			SNMPPrivacyKey[16] = snmpsettings.SNMPPrivacyKey[16];
			SNMPPrivacyKey[17] = snmpsettings.SNMPPrivacyKey[17];
			SNMPPrivacyKey[18] = snmpsettings.SNMPPrivacyKey[18];
			SNMPPrivacyKey[19] = snmpsettings.SNMPPrivacyKey[19];
			// Scalars and strings pass through the validating setters. A source string that is
			// empty, for example from a freshly defaulted source, is rejected and this object
			// keeps its current text.
			ID = snmpsettings.ID; 
			Context = snmpsettings.Context; 
			PrivateCommunity = snmpsettings.PrivateCommunity; 
			PublicCommunity = snmpsettings.PublicCommunity; 
			UserName = snmpsettings.UserName; 
			// The source flags can only hold 0 or 1, so these assignments store the value and
			// never trigger the toggle behaviour of 2.
			AuthenticationEnable = snmpsettings.AuthenticationEnable; 
			PrivacyEnable = snmpsettings.PrivacyEnable; 
			ManagerPort = snmpsettings.ManagerPort; 
			ManagerIP = snmpsettings.ManagerIP;
			// A new CLocationID is built from the source's, so the two objects do not share one.
			LocationID = new CLocationID(snmpsettings.LocationID);
		}

		public override bool Equals(object other)
		{
			// Compares each array element by element and each string by value using ==. Then
			// LocationID.Equals decides the rest. A null or non-CSNMPSettings argument fails the
			// is test and returns false.
			return other is CSNMPSettings && 
				_SNMPSettings.SNMPUserId[0] == ((CSNMPSettings)other)._SNMPSettings.SNMPUserId[0] && 
				_SNMPSettings.SNMPUserId[1] == ((CSNMPSettings)other)._SNMPSettings.SNMPUserId[1] && 
				_SNMPSettings.SNMPUserId[2] == ((CSNMPSettings)other)._SNMPSettings.SNMPUserId[2] && 
				_SNMPSettings.SNMPUserId[3] == ((CSNMPSettings)other)._SNMPSettings.SNMPUserId[3] && 
				_SNMPSettings.SNMPUserId[4] == ((CSNMPSettings)other)._SNMPSettings.SNMPUserId[4] && 
				_SNMPSettings.SNMPUserId[5] == ((CSNMPSettings)other)._SNMPSettings.SNMPUserId[5] && 
				_SNMPSettings.SNMPUserId[6] == ((CSNMPSettings)other)._SNMPSettings.SNMPUserId[6] && 
				_SNMPSettings.SNMPUserId[7] == ((CSNMPSettings)other)._SNMPSettings.SNMPUserId[7] && 
				_SNMPSettings.SNMPUserId[8] == ((CSNMPSettings)other)._SNMPSettings.SNMPUserId[8] && 
				_SNMPSettings.SNMPUserId[9] == ((CSNMPSettings)other)._SNMPSettings.SNMPUserId[9] && 
				_SNMPSettings.SNMPUserId[10] == ((CSNMPSettings)other)._SNMPSettings.SNMPUserId[10] && 
				_SNMPSettings.SNMPUserId[11] == ((CSNMPSettings)other)._SNMPSettings.SNMPUserId[11] && 
				_SNMPSettings.SNMPUserAuthorizationKey[0] == ((CSNMPSettings)other)._SNMPSettings.SNMPUserAuthorizationKey[0] && 
				_SNMPSettings.SNMPUserAuthorizationKey[1] == ((CSNMPSettings)other)._SNMPSettings.SNMPUserAuthorizationKey[1] && 
				_SNMPSettings.SNMPUserAuthorizationKey[2] == ((CSNMPSettings)other)._SNMPSettings.SNMPUserAuthorizationKey[2] && 
				_SNMPSettings.SNMPUserAuthorizationKey[3] == ((CSNMPSettings)other)._SNMPSettings.SNMPUserAuthorizationKey[3] && 
				_SNMPSettings.SNMPUserAuthorizationKey[4] == ((CSNMPSettings)other)._SNMPSettings.SNMPUserAuthorizationKey[4] && 
				_SNMPSettings.SNMPUserAuthorizationKey[5] == ((CSNMPSettings)other)._SNMPSettings.SNMPUserAuthorizationKey[5] && 
				_SNMPSettings.SNMPUserAuthorizationKey[6] == ((CSNMPSettings)other)._SNMPSettings.SNMPUserAuthorizationKey[6] && 
				_SNMPSettings.SNMPUserAuthorizationKey[7] == ((CSNMPSettings)other)._SNMPSettings.SNMPUserAuthorizationKey[7] && 
				_SNMPSettings.SNMPUserAuthorizationKey[8] == ((CSNMPSettings)other)._SNMPSettings.SNMPUserAuthorizationKey[8] && 
				_SNMPSettings.SNMPUserAuthorizationKey[9] == ((CSNMPSettings)other)._SNMPSettings.SNMPUserAuthorizationKey[9] && 
				_SNMPSettings.SNMPUserAuthorizationKey[10] == ((CSNMPSettings)other)._SNMPSettings.SNMPUserAuthorizationKey[10] && 
				_SNMPSettings.SNMPUserAuthorizationKey[11] == ((CSNMPSettings)other)._SNMPSettings.SNMPUserAuthorizationKey[11] && 
				_SNMPSettings.SNMPUserAuthorizationKey[12] == ((CSNMPSettings)other)._SNMPSettings.SNMPUserAuthorizationKey[12] && 
				_SNMPSettings.SNMPUserAuthorizationKey[13] == ((CSNMPSettings)other)._SNMPSettings.SNMPUserAuthorizationKey[13] && 
				_SNMPSettings.SNMPUserAuthorizationKey[14] == ((CSNMPSettings)other)._SNMPSettings.SNMPUserAuthorizationKey[14] && 
				_SNMPSettings.SNMPUserAuthorizationKey[15] == ((CSNMPSettings)other)._SNMPSettings.SNMPUserAuthorizationKey[15] && 
				_SNMPSettings.SNMPPrivacyKey[0] == ((CSNMPSettings)other)._SNMPSettings.SNMPPrivacyKey[0] && 
				_SNMPSettings.SNMPPrivacyKey[1] == ((CSNMPSettings)other)._SNMPSettings.SNMPPrivacyKey[1] && 
				_SNMPSettings.SNMPPrivacyKey[2] == ((CSNMPSettings)other)._SNMPSettings.SNMPPrivacyKey[2] && 
				_SNMPSettings.SNMPPrivacyKey[3] == ((CSNMPSettings)other)._SNMPSettings.SNMPPrivacyKey[3] && 
				_SNMPSettings.SNMPPrivacyKey[4] == ((CSNMPSettings)other)._SNMPSettings.SNMPPrivacyKey[4] && 
				_SNMPSettings.SNMPPrivacyKey[5] == ((CSNMPSettings)other)._SNMPSettings.SNMPPrivacyKey[5] && 
				_SNMPSettings.SNMPPrivacyKey[6] == ((CSNMPSettings)other)._SNMPSettings.SNMPPrivacyKey[6] && 
				_SNMPSettings.SNMPPrivacyKey[7] == ((CSNMPSettings)other)._SNMPSettings.SNMPPrivacyKey[7] && 
				_SNMPSettings.SNMPPrivacyKey[8] == ((CSNMPSettings)other)._SNMPSettings.SNMPPrivacyKey[8] && 
				_SNMPSettings.SNMPPrivacyKey[9] == ((CSNMPSettings)other)._SNMPSettings.SNMPPrivacyKey[9] && 
				_SNMPSettings.SNMPPrivacyKey[10] == ((CSNMPSettings)other)._SNMPSettings.SNMPPrivacyKey[10] && 
				_SNMPSettings.SNMPPrivacyKey[11] == ((CSNMPSettings)other)._SNMPSettings.SNMPPrivacyKey[11] && 
				_SNMPSettings.SNMPPrivacyKey[12] == ((CSNMPSettings)other)._SNMPSettings.SNMPPrivacyKey[12] && 
				_SNMPSettings.SNMPPrivacyKey[13] == ((CSNMPSettings)other)._SNMPSettings.SNMPPrivacyKey[13] && 
				_SNMPSettings.SNMPPrivacyKey[14] == ((CSNMPSettings)other)._SNMPSettings.SNMPPrivacyKey[14] && 
				_SNMPSettings.SNMPPrivacyKey[15] == ((CSNMPSettings)other)._SNMPSettings.SNMPPrivacyKey[15] && 
				_SNMPSettings.SNMPPrivacyKey[16] == ((CSNMPSettings)other)._SNMPSettings.SNMPPrivacyKey[16] && 
				_SNMPSettings.SNMPPrivacyKey[17] == ((CSNMPSettings)other)._SNMPSettings.SNMPPrivacyKey[17] && 
				_SNMPSettings.SNMPPrivacyKey[18] == ((CSNMPSettings)other)._SNMPSettings.SNMPPrivacyKey[18] && 
				_SNMPSettings.SNMPPrivacyKey[19] == ((CSNMPSettings)other)._SNMPSettings.SNMPPrivacyKey[19] && 
				_SNMPSettings.ID == ((CSNMPSettings)other)._SNMPSettings.ID && 
				_SNMPSettings.Context == ((CSNMPSettings)other)._SNMPSettings.Context && 
				_SNMPSettings.PrivateCommunity == ((CSNMPSettings)other)._SNMPSettings.PrivateCommunity && 
				_SNMPSettings.PublicCommunity == ((CSNMPSettings)other)._SNMPSettings.PublicCommunity && 
				_SNMPSettings.UserName == ((CSNMPSettings)other)._SNMPSettings.UserName && 
				_SNMPSettings.AuthenticationEnable == ((CSNMPSettings)other)._SNMPSettings.AuthenticationEnable && 
				_SNMPSettings.PrivacyEnable == ((CSNMPSettings)other)._SNMPSettings.PrivacyEnable && 
				_SNMPSettings.ManagerPort == ((CSNMPSettings)other)._SNMPSettings.ManagerPort && 
				_SNMPSettings.ManagerIP == ((CSNMPSettings)other)._SNMPSettings.ManagerIP &&
				_LocationID.Equals(((CSNMPSettings)other)._LocationID);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode ();
		}

		public virtual bool IsValid()
		{
			return IsValidSNMPUserId(_SNMPSettings.SNMPUserId[0]) || 
				IsValidSNMPUserId(_SNMPSettings.SNMPUserId[1]) || 
				IsValidSNMPUserId(_SNMPSettings.SNMPUserId[2]) || 
				IsValidSNMPUserId(_SNMPSettings.SNMPUserId[3]) || 
				IsValidSNMPUserId(_SNMPSettings.SNMPUserId[4]) || 
				IsValidSNMPUserId(_SNMPSettings.SNMPUserId[5]) || 
				IsValidSNMPUserId(_SNMPSettings.SNMPUserId[6]) || 
				IsValidSNMPUserId(_SNMPSettings.SNMPUserId[7]) || 
				IsValidSNMPUserId(_SNMPSettings.SNMPUserId[8]) || 
				IsValidSNMPUserId(_SNMPSettings.SNMPUserId[9]) || 
				IsValidSNMPUserId(_SNMPSettings.SNMPUserId[10]) || 
				IsValidSNMPUserId(_SNMPSettings.SNMPUserId[11]) || 
				IsValidSNMPUserAuthorizationKey(_SNMPSettings.SNMPUserAuthorizationKey[0]) || 
				IsValidSNMPUserAuthorizationKey(_SNMPSettings.SNMPUserAuthorizationKey[1]) || 
				IsValidSNMPUserAuthorizationKey(_SNMPSettings.SNMPUserAuthorizationKey[2]) || 
				IsValidSNMPUserAuthorizationKey(_SNMPSettings.SNMPUserAuthorizationKey[3]) || 
				IsValidSNMPUserAuthorizationKey(_SNMPSettings.SNMPUserAuthorizationKey[4]) || 
				IsValidSNMPUserAuthorizationKey(_SNMPSettings.SNMPUserAuthorizationKey[5]) || 
				IsValidSNMPUserAuthorizationKey(_SNMPSettings.SNMPUserAuthorizationKey[6]) || 
				IsValidSNMPUserAuthorizationKey(_SNMPSettings.SNMPUserAuthorizationKey[7]) || 
				IsValidSNMPUserAuthorizationKey(_SNMPSettings.SNMPUserAuthorizationKey[8]) || 
				IsValidSNMPUserAuthorizationKey(_SNMPSettings.SNMPUserAuthorizationKey[9]) || 
				IsValidSNMPUserAuthorizationKey(_SNMPSettings.SNMPUserAuthorizationKey[10]) || 
				IsValidSNMPUserAuthorizationKey(_SNMPSettings.SNMPUserAuthorizationKey[11]) || 
				IsValidSNMPUserAuthorizationKey(_SNMPSettings.SNMPUserAuthorizationKey[12]) || 
				IsValidSNMPUserAuthorizationKey(_SNMPSettings.SNMPUserAuthorizationKey[13]) || 
				IsValidSNMPUserAuthorizationKey(_SNMPSettings.SNMPUserAuthorizationKey[14]) || 
				IsValidSNMPUserAuthorizationKey(_SNMPSettings.SNMPUserAuthorizationKey[15]) || 
				IsValidSNMPPrivacyKey(_SNMPSettings.SNMPPrivacyKey[0]) || 
				IsValidSNMPPrivacyKey(_SNMPSettings.SNMPPrivacyKey[1]) || 
				IsValidSNMPPrivacyKey(_SNMPSettings.SNMPPrivacyKey[2]) || 
				IsValidSNMPPrivacyKey(_SNMPSettings.SNMPPrivacyKey[3]) || 
				IsValidSNMPPrivacyKey(_SNMPSettings.SNMPPrivacyKey[4]) || 
				IsValidSNMPPrivacyKey(_SNMPSettings.SNMPPrivacyKey[5]) || 
				IsValidSNMPPrivacyKey(_SNMPSettings.SNMPPrivacyKey[6]) || 
				IsValidSNMPPrivacyKey(_SNMPSettings.SNMPPrivacyKey[7]) || 
				IsValidSNMPPrivacyKey(_SNMPSettings.SNMPPrivacyKey[8]) || 
				IsValidSNMPPrivacyKey(_SNMPSettings.SNMPPrivacyKey[9]) || 
				IsValidSNMPPrivacyKey(_SNMPSettings.SNMPPrivacyKey[10]) || 
				IsValidSNMPPrivacyKey(_SNMPSettings.SNMPPrivacyKey[11]) || 
				IsValidSNMPPrivacyKey(_SNMPSettings.SNMPPrivacyKey[12]) || 
				IsValidSNMPPrivacyKey(_SNMPSettings.SNMPPrivacyKey[13]) || 
				IsValidSNMPPrivacyKey(_SNMPSettings.SNMPPrivacyKey[14]) || 
				IsValidSNMPPrivacyKey(_SNMPSettings.SNMPPrivacyKey[15]) || 
				IsValidSNMPPrivacyKey(_SNMPSettings.SNMPPrivacyKey[16]) || 
				IsValidSNMPPrivacyKey(_SNMPSettings.SNMPPrivacyKey[17]) || 
				IsValidSNMPPrivacyKey(_SNMPSettings.SNMPPrivacyKey[18]) || 
				IsValidSNMPPrivacyKey(_SNMPSettings.SNMPPrivacyKey[19]) || 
				IsValidID(_SNMPSettings.ID) || 
				IsValidContext(_SNMPSettings.Context) || 
				IsValidPrivateCommunity(_SNMPSettings.PrivateCommunity) || 
				IsValidPublicCommunity(_SNMPSettings.PublicCommunity) || 
				IsValidUserName(_SNMPSettings.UserName) || 
				IsValidAuthenticationEnable(_SNMPSettings.AuthenticationEnable) || 
				IsValidPrivacyEnable(_SNMPSettings.PrivacyEnable) || 
				IsValidManagerPort(_SNMPSettings.ManagerPort) || 
				IsValidManagerIP(_SNMPSettings.ManagerIP);
		}

		/// <summary>
		/// The body layout is 12 + 16 + 20 array bytes, a 4-byte ID, nested Context,
		/// PrivateCommunity, PublicCommunity and UserName payloads, two flag bytes, a 4-byte port,
		/// a nested ManagerIP payload and a nested LocationID payload. SetPayloadData reads it back
		/// in exactly this order.
		/// </summary>
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool isSuccess = true;

			// Called before the try so that the out parameter is definitely assigned even when the
			// catch path returns false.
			C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.SNMPSettings, 1);

			try
			{

				C1Packet.SPayload ContextDataPayload;
				C1Packet.SPayload PrivateCommunityDataPayload;
				C1Packet.SPayload PublicCommunityDataPayload;
				C1Packet.SPayload UserNameDataPayload;
				C1Packet.SPayload ManagerIPDataPayload;
				C1Packet.SPayload LocationIDDataPayload;

				ContextDataPayload = C1Packet.CreateStringPayload(_SNMPSettings.Context);
				PrivateCommunityDataPayload = C1Packet.CreateStringPayload(_SNMPSettings.PrivateCommunity);
				PublicCommunityDataPayload = C1Packet.CreateStringPayload(_SNMPSettings.PublicCommunity);
				UserNameDataPayload = C1Packet.CreateStringPayload(_SNMPSettings.UserName);
				ManagerIPDataPayload = C1Packet.CreateStringPayload(_SNMPSettings.ManagerIP);
				_LocationID.GetPayloadData(out LocationIDDataPayload);

				uint dataIndex = 0;
				// The fixed part totals 4 + 1 + 1 + 4 + 12 + 16 + 20 = 58 bytes. Each nested
				// payload adds its Header.PayloadLength, the same amount dataIndex advances by
				// below, so the buffer size and the write offsets stay in step.
				uint payloadLength = 4 + ContextDataPayload.Header.PayloadLength + PrivateCommunityDataPayload.Header.PayloadLength + PublicCommunityDataPayload.Header.PayloadLength + UserNameDataPayload.Header.PayloadLength + 1 + 1 + 4 + ManagerIPDataPayload.Header.PayloadLength + 12 + 16 + 20 + LocationIDDataPayload.Header.PayloadLength;

				payload.Payload = new byte[payloadLength];

				// Array bytes are copied straight from the struct with no validation. The byte
				// order here defines the first 48 bytes of the body.
				payload.Payload [dataIndex++] = _SNMPSettings.SNMPUserId[0];
				payload.Payload [dataIndex++] = _SNMPSettings.SNMPUserId[1];
				payload.Payload [dataIndex++] = _SNMPSettings.SNMPUserId[2];
				payload.Payload [dataIndex++] = _SNMPSettings.SNMPUserId[3];
				payload.Payload [dataIndex++] = _SNMPSettings.SNMPUserId[4];
				payload.Payload [dataIndex++] = _SNMPSettings.SNMPUserId[5];
				payload.Payload [dataIndex++] = _SNMPSettings.SNMPUserId[6];
				payload.Payload [dataIndex++] = _SNMPSettings.SNMPUserId[7];
				payload.Payload [dataIndex++] = _SNMPSettings.SNMPUserId[8];
				payload.Payload [dataIndex++] = _SNMPSettings.SNMPUserId[9];
				payload.Payload [dataIndex++] = _SNMPSettings.SNMPUserId[10];
				payload.Payload [dataIndex++] = _SNMPSettings.SNMPUserId[11];

				payload.Payload [dataIndex++] = _SNMPSettings.SNMPUserAuthorizationKey[0];
				payload.Payload [dataIndex++] = _SNMPSettings.SNMPUserAuthorizationKey[1];
				payload.Payload [dataIndex++] = _SNMPSettings.SNMPUserAuthorizationKey[2];
				payload.Payload [dataIndex++] = _SNMPSettings.SNMPUserAuthorizationKey[3];
				payload.Payload [dataIndex++] = _SNMPSettings.SNMPUserAuthorizationKey[4];
				payload.Payload [dataIndex++] = _SNMPSettings.SNMPUserAuthorizationKey[5];
				payload.Payload [dataIndex++] = _SNMPSettings.SNMPUserAuthorizationKey[6];
				payload.Payload [dataIndex++] = _SNMPSettings.SNMPUserAuthorizationKey[7];
				payload.Payload [dataIndex++] = _SNMPSettings.SNMPUserAuthorizationKey[8];
				payload.Payload [dataIndex++] = _SNMPSettings.SNMPUserAuthorizationKey[9];
				payload.Payload [dataIndex++] = _SNMPSettings.SNMPUserAuthorizationKey[10];
				payload.Payload [dataIndex++] = _SNMPSettings.SNMPUserAuthorizationKey[11];
				payload.Payload [dataIndex++] = _SNMPSettings.SNMPUserAuthorizationKey[12];
				payload.Payload [dataIndex++] = _SNMPSettings.SNMPUserAuthorizationKey[13];
				payload.Payload [dataIndex++] = _SNMPSettings.SNMPUserAuthorizationKey[14];
				payload.Payload [dataIndex++] = _SNMPSettings.SNMPUserAuthorizationKey[15];

				payload.Payload [dataIndex++] = _SNMPSettings.SNMPPrivacyKey[0];
				payload.Payload [dataIndex++] = _SNMPSettings.SNMPPrivacyKey[1];
				payload.Payload [dataIndex++] = _SNMPSettings.SNMPPrivacyKey[2];
				payload.Payload [dataIndex++] = _SNMPSettings.SNMPPrivacyKey[3];
				payload.Payload [dataIndex++] = _SNMPSettings.SNMPPrivacyKey[4];
				payload.Payload [dataIndex++] = _SNMPSettings.SNMPPrivacyKey[5];
				payload.Payload [dataIndex++] = _SNMPSettings.SNMPPrivacyKey[6];
				payload.Payload [dataIndex++] = _SNMPSettings.SNMPPrivacyKey[7];
				payload.Payload [dataIndex++] = _SNMPSettings.SNMPPrivacyKey[8];
				payload.Payload [dataIndex++] = _SNMPSettings.SNMPPrivacyKey[9];
				payload.Payload [dataIndex++] = _SNMPSettings.SNMPPrivacyKey[10];
				payload.Payload [dataIndex++] = _SNMPSettings.SNMPPrivacyKey[11];
				payload.Payload [dataIndex++] = _SNMPSettings.SNMPPrivacyKey[12];
				payload.Payload [dataIndex++] = _SNMPSettings.SNMPPrivacyKey[13];
				payload.Payload [dataIndex++] = _SNMPSettings.SNMPPrivacyKey[14];
				payload.Payload [dataIndex++] = _SNMPSettings.SNMPPrivacyKey[15];
				payload.Payload [dataIndex++] = _SNMPSettings.SNMPPrivacyKey[16];
				payload.Payload [dataIndex++] = _SNMPSettings.SNMPPrivacyKey[17];
				payload.Payload [dataIndex++] = _SNMPSettings.SNMPPrivacyKey[18];
				payload.Payload [dataIndex++] = _SNMPSettings.SNMPPrivacyKey[19];

				// BitConverter writes the ID in the host's byte order. Any reader must decode with
				// the same order, as SetPayloadData does with ToUInt32.
				BitConverter.GetBytes(_SNMPSettings.ID).CopyTo(payload.Payload, dataIndex);
				dataIndex += 4;
				// Each string travels as a complete nested payload produced by PayloadToByteArray,
				// not as raw text. This lets the reader recover its length through
				// ByteArrayToPayload.
				C1Packet.PayloadToByteArray(ContextDataPayload).CopyTo(payload.Payload, dataIndex);
				dataIndex += ContextDataPayload.Header.PayloadLength;
				C1Packet.PayloadToByteArray(PrivateCommunityDataPayload).CopyTo(payload.Payload, dataIndex);
				dataIndex += PrivateCommunityDataPayload.Header.PayloadLength;
				C1Packet.PayloadToByteArray(PublicCommunityDataPayload).CopyTo(payload.Payload, dataIndex);
				dataIndex += PublicCommunityDataPayload.Header.PayloadLength;
				C1Packet.PayloadToByteArray(UserNameDataPayload).CopyTo(payload.Payload, dataIndex);
				dataIndex += UserNameDataPayload.Header.PayloadLength;

				// The two flag bytes sit between UserName and the port, so the reader finds them
				// only after consuming all four string payloads.
				payload.Payload [dataIndex++] = _SNMPSettings.AuthenticationEnable;
				payload.Payload [dataIndex++] = _SNMPSettings.PrivacyEnable;
				// ManagerPort is an int, so it takes 4 bytes even though valid values fit in 2.
				// The 58-byte fixed total counts those 4.
				BitConverter.GetBytes(_SNMPSettings.ManagerPort).CopyTo(payload.Payload, dataIndex);
				dataIndex += 4;
				C1Packet.PayloadToByteArray(ManagerIPDataPayload).CopyTo(payload.Payload, dataIndex);
				dataIndex += ManagerIPDataPayload.Header.PayloadLength;
				C1Packet.PayloadToByteArray(LocationIDDataPayload).CopyTo(payload.Payload, dataIndex);
				dataIndex += LocationIDDataPayload.Header.PayloadLength;

				// This runs only after the whole body is written. If any earlier step throws, it
				// is skipped and the method returns false.
				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
				// Any exception, including one from a nested serializer, is swallowed. The caller
				// learns of the failure only from the false return.
				isSuccess = false;
			}
			return isSuccess;
		}
		/// <summary>
		/// Decodes the layout written by GetPayloadData. With isCopy true, the ID and LocationID
		/// are left as they are and only the settings values are taken from the payload.
		/// </summary>
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
		{
			bool isSuccess = true;
			// A payload of any other type is rejected before anything is touched, so this object
			// stays unchanged.
			if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.SNMPSettings)
			{
				try
				{

					uint dataIndex = 0;
					C1Packet.SPayload ContextDataPayload;
					C1Packet.SPayload PrivateCommunityDataPayload;
					C1Packet.SPayload PublicCommunityDataPayload;
					C1Packet.SPayload UserNameDataPayload;
					C1Packet.SPayload ManagerIPDataPayload;
					C1Packet.SPayload LocationIDDataPayload;

					// These bytes go through the getter straight into the stored arrays. There is
					// no validation and no PropertyChanged, and a short buffer throws partway
					// through.
					SNMPUserId[0] = payload.Payload [dataIndex++];
					SNMPUserId[1] = payload.Payload [dataIndex++];
					SNMPUserId[2] = payload.Payload [dataIndex++];
					SNMPUserId[3] = payload.Payload [dataIndex++];
					SNMPUserId[4] = payload.Payload [dataIndex++];
					SNMPUserId[5] = payload.Payload [dataIndex++];
					SNMPUserId[6] = payload.Payload [dataIndex++];
					SNMPUserId[7] = payload.Payload [dataIndex++];
					SNMPUserId[8] = payload.Payload [dataIndex++];
					SNMPUserId[9] = payload.Payload [dataIndex++];
					SNMPUserId[10] = payload.Payload [dataIndex++];
					SNMPUserId[11] = payload.Payload [dataIndex++];

					SNMPUserAuthorizationKey[0] = payload.Payload [dataIndex++];
					SNMPUserAuthorizationKey[1] = payload.Payload [dataIndex++];
					SNMPUserAuthorizationKey[2] = payload.Payload [dataIndex++];
					SNMPUserAuthorizationKey[3] = payload.Payload [dataIndex++];
					SNMPUserAuthorizationKey[4] = payload.Payload [dataIndex++];
					SNMPUserAuthorizationKey[5] = payload.Payload [dataIndex++];
					SNMPUserAuthorizationKey[6] = payload.Payload [dataIndex++];
					SNMPUserAuthorizationKey[7] = payload.Payload [dataIndex++];
					SNMPUserAuthorizationKey[8] = payload.Payload [dataIndex++];
					SNMPUserAuthorizationKey[9] = payload.Payload [dataIndex++];
					SNMPUserAuthorizationKey[10] = payload.Payload [dataIndex++];
					SNMPUserAuthorizationKey[11] = payload.Payload [dataIndex++];
					SNMPUserAuthorizationKey[12] = payload.Payload [dataIndex++];
					SNMPUserAuthorizationKey[13] = payload.Payload [dataIndex++];
					SNMPUserAuthorizationKey[14] = payload.Payload [dataIndex++];
					SNMPUserAuthorizationKey[15] = payload.Payload [dataIndex++];

					SNMPPrivacyKey[0] = payload.Payload [dataIndex++];
					SNMPPrivacyKey[1] = payload.Payload [dataIndex++];
					SNMPPrivacyKey[2] = payload.Payload [dataIndex++];
					SNMPPrivacyKey[3] = payload.Payload [dataIndex++];
					SNMPPrivacyKey[4] = payload.Payload [dataIndex++];
					SNMPPrivacyKey[5] = payload.Payload [dataIndex++];
					SNMPPrivacyKey[6] = payload.Payload [dataIndex++];
					SNMPPrivacyKey[7] = payload.Payload [dataIndex++];
					SNMPPrivacyKey[8] = payload.Payload [dataIndex++];
					SNMPPrivacyKey[9] = payload.Payload [dataIndex++];
					SNMPPrivacyKey[10] = payload.Payload [dataIndex++];
					SNMPPrivacyKey[11] = payload.Payload [dataIndex++];
					SNMPPrivacyKey[12] = payload.Payload [dataIndex++];
					SNMPPrivacyKey[13] = payload.Payload [dataIndex++];
					SNMPPrivacyKey[14] = payload.Payload [dataIndex++];
					SNMPPrivacyKey[15] = payload.Payload [dataIndex++];
					SNMPPrivacyKey[16] = payload.Payload [dataIndex++];
					SNMPPrivacyKey[17] = payload.Payload [dataIndex++];
					SNMPPrivacyKey[18] = payload.Payload [dataIndex++];
					SNMPPrivacyKey[19] = payload.Payload [dataIndex++];
					// When isCopy is true the ID is not applied, but dataIndex still advances by
					// 4, so every later field is read from its correct offset.
					if (!isCopy)
					{
						ID = BitConverter.ToUInt32(payload.Payload, (int)dataIndex);
					}
					dataIndex += 4;
					// ByteArrayToPayload takes dataIndex by ref and moves it past the nested
					// payload it reads, so each string is found right after the previous one.
					ContextDataPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref dataIndex);
					// The text is decoded as UTF-8 and assigned through the setter. An empty
					// string or one over 32 characters is ignored silently and the current Context
					// stays.
					Context = System.Text.Encoding.UTF8.GetString(ContextDataPayload.Payload);
					PrivateCommunityDataPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref dataIndex);
					PrivateCommunity = System.Text.Encoding.UTF8.GetString(PrivateCommunityDataPayload.Payload);
					PublicCommunityDataPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref dataIndex);
					PublicCommunity = System.Text.Encoding.UTF8.GetString(PublicCommunityDataPayload.Payload);
					UserNameDataPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref dataIndex);
					UserName = System.Text.Encoding.UTF8.GetString(UserNameDataPayload.Payload);

					// These go through the setters, so a wire value of 2 flips the current flag
					// rather than storing 2. A value above 2 is ignored.
					AuthenticationEnable = payload.Payload [dataIndex++];
					PrivacyEnable = payload.Payload [dataIndex++];
					// Read as a 4-byte int in host byte order. A value outside 0 to 65535 leaves
					// the current port unchanged.
					ManagerPort = BitConverter.ToInt32(payload.Payload, (int)dataIndex);
					dataIndex += 4;
					ManagerIPDataPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref dataIndex);
					ManagerIP = System.Text.Encoding.UTF8.GetString(ManagerIPDataPayload.Payload);
					// With isCopy true the nested LocationID bytes are not consumed, so this
					// object keeps its own address.
					if (!isCopy)
					{
						LocationIDDataPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref dataIndex);
						LocationID.SetPayloadData(LocationIDDataPayload, isCopy);
					}
				}
				catch
				{
					// There is no rollback. Fields decoded before the exception keep their new
					// values, and only the false return signals the failure.
					isSuccess = false;
				}
			}
			else
			{
				// The payload type did not match, so nothing was read.
				isSuccess = false;
			}
			return isSuccess;
		}
		/// <summary>
		/// Builds this object's address from its parent path by appending one node that carries
		/// this ID and the SNMPSettings object type. With addNode false, LocationID is left
		/// untouched. nodes must be non-null when addNode is true.
		/// </summary>
		public virtual void SetLocationNodes(CIDNode []nodes, bool addNode = true)
		{
			if (addNode)
			{
				CIDNode id = new CIDNode();
				id.ObjectID = ID;
				id.Type = (ushort)Constants.EObjects.SNMPSettings;
				// The caller's array is copied into one a slot longer, so the parent path is not
				// modified. For example, 2 parent nodes give a 3-node path with this node last.
				CIDNode []newNodes = new CIDNode[nodes.Length+1];
				for (int i = 0; i < nodes.Length; ++i)
				{
					newNodes[i] = nodes[i];
				}
				newNodes[newNodes.Length-1] = id;
				C1Packet.SPayload payload;
				LocationID.VersionNumber = 1;
				// The cast keeps only the low 8 bits, so for example 256 nodes would store a Count
				// of 0.
				LocationID.Count = (byte)newNodes.Length;
				LocationID.IDNode = newNodes;
				// The LocationID is serialized only after VersionNumber, Count and IDNode are set.
				// TotalSize then records the payload length of the finished path.
				LocationID.GetPayloadData(out payload);
				LocationID.TotalSize = payload.Header.PayloadLength;
			}
		}
		/// <summary>
		/// Matches locationid against this object's path by prefix. It returns this on an exact
		/// match, defers to GetLocalObjectFromChild when the request goes deeper, and returns null
		/// otherwise.
		/// </summary>
		public virtual object GetLocalObject(CLocationID locationid)
		{
			object result = null;
			CLocationID localLocationID = LocationID;
			// Trace with local path [A,B]: a request of [A,B] returns this; [A,B,C] goes to the
			// child hook; [A,X] returns null after the loop; [A] is shorter and returns null at
			// once.
			if (localLocationID.Count <= locationid.Count)
			{
				bool identical = true;
				for (ushort u = 0; u < localLocationID.Count; ++u)
				{
					if (!localLocationID.IDNode[u].Equals(locationid.IDNode[u]))
					{
						identical = false;
						break;
					}
				}
				if (identical)
				{
					// In this class GetLocalObjectFromChild returns null, so a deeper path
					// resolves only in a derived class that overrides the hook.
					if (locationid.Count > localLocationID.Count)
					{
						result = GetLocalObjectFromChild(locationid);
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
		/// Uses the same prefix match as GetLocalObject. On an exact match it copies values from
		/// obj into this instance rather than replacing it; a deeper path goes to
		/// SetLocalObjectToChild.
		/// </summary>
		public virtual bool SetLocalObject(CLocationID locationid, object obj)
		{
			bool success = false;
			CLocationID localLocationID = LocationID;
			if (localLocationID.Count <= locationid.Count)
			{
				bool identical = true;
				for (ushort u = 0; u < localLocationID.Count; ++u)
				{
					if (!localLocationID.IDNode[u].Equals(locationid.IDNode[u]))
					{
						identical = false;
						break;
					}
				}
				if (identical)
				{
					if (locationid.Count > localLocationID.Count)
					{
						success = SetLocalObjectToChild(locationid, obj);
					}
					else
					{
						// An obj of any other type leaves success false. A CSNMPSettings is copied
						// through SetValues, so its validation rules and the fresh LocationID copy
						// both apply.
						if (obj is CSNMPSettings)
						{
							SetValues((CSNMPSettings)obj);
							success = true;
						}
					}

				}
			}
			return success;
		}

		/// <summary>
		/// The propertyid values are the *_PropertyID constants. An unknown id, or a path that does
		/// not resolve, yields null.
		/// </summary>
		public virtual object GetValue(CLocationID locationid, uint propertyid)
		{
			object valueAsObject = null;
			object localObj = GetLocalObject(locationid);
			if (localObj != null)
			{
				if (localObj is CSNMPSettings)
				{
					switch (propertyid)
					{
						case 115:
							// The live internal array is returned, not a copy, so changes the
							// caller makes to it show up in this object.
							valueAsObject = SNMPUserId;
							break;
						case 116:
							valueAsObject = SNMPUserAuthorizationKey;
							break;
						case 117:
							valueAsObject = SNMPPrivacyKey;
							break;
						case 154:
							valueAsObject = ID;
							break;
						case 65676:
							valueAsObject = Context;
							break;
						case 65677:
							valueAsObject = PrivateCommunity;
							break;
						case 65678:
							valueAsObject = PublicCommunity;
							break;
						case 65679:
							valueAsObject = UserName;
							break;
						case 65680:
							valueAsObject = AuthenticationEnable;
							break;
						case 65681:
							valueAsObject = PrivacyEnable;
							break;
						case 65682:
							valueAsObject = ManagerPort;
							break;
						case 65683:
							valueAsObject = ManagerIP;
							break;
					}
				}
			}
			return valueAsObject;
		}
		/// <summary>
		/// Property ids map to setters, as in GetValue. Conversion errors propagate as exceptions
		/// because there is no try block.
		/// </summary>
		public virtual bool SetValue(CLocationID locationid, uint propertyid, object value)
		{
			bool success = false;
			object localObj = GetLocalObject(locationid);
			if (localObj != null)
			{
				if (localObj is CSNMPSettings)
				{
					switch (propertyid)
					{
						case 115:
							// A value that is not a byte[] throws InvalidCastException. A null
							// value reaches the setter and fails there on value.Length.
							SNMPUserId = (byte[]) value;
							break;
						case 116:
							SNMPUserAuthorizationKey = (byte[]) value;
							break;
						case 117:
							SNMPPrivacyKey = (byte[]) value;
							break;
						case 154:
							ID = Convert.ToUInt32(value);
							break;
						case 65676:
							Context = Convert.ToString(value);
							break;
						case 65677:
							PrivateCommunity = Convert.ToString(value);
							break;
						case 65678:
							PublicCommunity = Convert.ToString(value);
							break;
						case 65679:
							UserName = Convert.ToString(value);
							break;
						case 65680:
							// Convert.ToByte throws OverflowException for numbers outside 0 to
							// 255, for example 300. Values from 3 to 255 convert and are then
							// ignored by the setter.
							AuthenticationEnable = Convert.ToByte(value);
							break;
						case 65681:
							PrivacyEnable = Convert.ToByte(value);
							break;
						case 65682:
							ManagerPort = Convert.ToInt32(value);
							break;
						case 65683:
							ManagerIP = Convert.ToString(value);
							break;
					}
					// success only reports that the path resolved. It stays true for an unknown
					// propertyid and when a setter silently rejected the value.
					success = true;
				}
			}
			return success;
		}

		#endregion

		#region Protected Members

		/// <summary>
		/// A byte already lies between 0 and 255, so the range test never rejects a value. The two
		/// key validators below follow the same shape.
		/// </summary>
		protected bool IsValidSNMPUserId(byte snmpuserid)
		{
			bool isValid = true;
			if ((snmpuserid < 0) || (snmpuserid > 255))
			{
				isValid = false;
			}
			else if ((snmpuserid-0)%1 != 0)
			{
				if (snmpuserid != 255)
				{
					isValid = false;
				}
			}
			return isValid;
		}
		protected bool IsValidSNMPUserAuthorizationKey(byte snmpuserauthorizationkey)
		{
			bool isValid = true;
			if ((snmpuserauthorizationkey < 0) || (snmpuserauthorizationkey > 255))
			{
				isValid = false;
			}
			else if ((snmpuserauthorizationkey-0)%1 != 0)
			{
				if (snmpuserauthorizationkey != 255)
				{
					isValid = false;
				}
			}
			return isValid;
		}
		protected bool IsValidSNMPPrivacyKey(byte snmpprivacykey)
		{
			bool isValid = true;
			if ((snmpprivacykey < 0) || (snmpprivacykey > 255))
			{
				isValid = false;
			}
			else if ((snmpprivacykey-0)%1 != 0)
			{
				if (snmpprivacykey != 255)
				{
					isValid = false;
				}
			}
			return isValid;
		}
		/// <summary>
		/// Rejects IDs above ID_Max; a uint can never be below 0, so 0 is the lowest accepted
		/// value.
		/// </summary>
		protected bool IsValidID(uint id)
		{
			bool isValid = true;
			if ((id < 0) || (id > 4294967040))
			{
				isValid = false;
			}
			else if ((id-0)%1 != 0)
			{
				if (id != 4294967040)
				{
					isValid = false;
				}
			}
			return isValid;
		}
		/// <summary>
		/// Null, empty, and longer than 32 characters all fail. The same 1 to 32 length rule is
		/// used for PrivateCommunity, PublicCommunity and UserName below.
		/// </summary>
		protected bool IsValidContext(string context)
		{
			bool isValid = true;
			if ((context == null) || (context.Length < 1) || (context.Length > 32))
			{
				isValid = false;
			}
			return isValid;
		}
		protected bool IsValidPrivateCommunity(string privatecommunity)
		{
			bool isValid = true;
			if ((privatecommunity == null) || (privatecommunity.Length < 1) || (privatecommunity.Length > 32))
			{
				isValid = false;
			}
			return isValid;
		}
		protected bool IsValidPublicCommunity(string publiccommunity)
		{
			bool isValid = true;
			if ((publiccommunity == null) || (publiccommunity.Length < 1) || (publiccommunity.Length > 32))
			{
				isValid = false;
			}
			return isValid;
		}
		protected bool IsValidUserName(string username)
		{
			bool isValid = true;
			if ((username == null) || (username.Length < 1) || (username.Length > 32))
			{
				isValid = false;
			}
			return isValid;
		}
		/// <summary>
		/// Accepts 0, 1 and the toggle value 2; any larger byte fails.
		/// </summary>
		protected bool IsValidAuthenticationEnable(byte authenticationenable)
		{
			bool isValid = true;
			if ((authenticationenable < 0) || (authenticationenable > 2))
			{
				isValid = false;
			}
			else if ((authenticationenable-0)%1 != 0)
			{
				if (authenticationenable != 2)
				{
					isValid = false;
				}
			}
			return isValid;
		}
		protected bool IsValidPrivacyEnable(byte privacyenable)
		{
			bool isValid = true;
			if ((privacyenable < 0) || (privacyenable > 2))
			{
				isValid = false;
			}
			else if ((privacyenable-0)%1 != 0)
			{
				if (privacyenable != 2)
				{
					isValid = false;
				}
			}
			return isValid;
		}
		/// <summary>
		/// Accepts 0 to 65535 inclusive; negative values and larger ones fail.
		/// </summary>
		protected bool IsValidManagerPort(int managerport)
		{
			bool isValid = true;
			if ((managerport < 0) || (managerport > 65535))
			{
				isValid = false;
			}
			else if ((managerport-0)%1 != 0)
			{
				if (managerport != 65535)
				{
					isValid = false;
				}
			}
			return isValid;
		}
		/// <summary>
		/// Only null or a length over 20 fails, so an empty string is accepted here, unlike the
		/// other string fields.
		/// </summary>
		protected bool IsValidManagerIP(string managerip)
		{
			bool isValid = true;
			if ((managerip == null) || (managerip.Length < 0) || (managerip.Length > 20))
			{
				isValid = false;
			}
			return isValid;
		}

		/// <summary>
		/// The result comes entirely from CLocationID.Equals on this object's current LocationID.
		/// </summary>
		public bool LocationIDEquals(CLocationID other)
		{
			bool equal = true;

			equal = _LocationID.Equals(other);

			return equal;
		}
		/// <summary>
		/// Both hooks return nothing useful in this class. A derived class overrides them to
		/// resolve or assign objects below this one in the location path.
		/// </summary>
		protected virtual object GetLocalObjectFromChild(CLocationID locationid)
		{
			return null;
		}
		protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
		{
			return false;
		}

		#endregion

		#region INotifyPropertyChanged Members

		/// <summary>
		/// Raised with the property's name after an accepted scalar or string change, and by
		/// SetDefaultValues for the four strings it writes directly.
		/// </summary>
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// The null check skips raising the event when no handler is attached. Handlers run
		/// synchronously on the thread that made the change.
		/// </summary>
		protected void OnPropertyChanged(string name)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
			}
		}

		#endregion
	}
}
