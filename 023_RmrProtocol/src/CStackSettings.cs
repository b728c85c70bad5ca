/*
 * Holds a stack's settings (password, two network-time flags, two NTP servers, time zone, stack
 * name, user name) plus a CLocationID, and moves them to and from a C1Packet payload. Each setter
 * of the eight settings runs its IsValid… check and, only when it passes, stores the value and
 * raises PropertyChanged; a rejected value is dropped silently and the old value stays.
 * GetPayloadData writes the fields in a fixed order that SetPayloadData reads back in the same
 * order, so the two must change together. GetLocalObject and SetLocalObject match a requested
 * location path against this object's own path, and GetValue and SetValue use that match to read
 * or write one property chosen by its numeric ID.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Runtime.InteropServices;

namespace RmrProtocol
{
	/*----------------------------------------------------------------------*
	 * CStackSettings class
	 *----------------------------------------------------------------------*/
	public class CStackSettings : IStackSettings, INotifyPropertyChanged
	{
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
		private struct SStackSettings
		{
			/// <summary>
			/// Backing values for the eight public settings; the strings start as null in a new
			/// struct until the constructor assigns them.
			/// </summary>
			public string Password;
			public bool UseNetworkTime;
			public bool UseDaylightSavings;
			public string NTP_Server1;
			public string NTP_Server2;
			public string TimeZone;
			public string StackName;
			public string UserName;
		}

		/// <summary>
		/// Lives inside the class, so copying between objects goes through SetValues field by field
		/// rather than by sharing this struct.
		/// </summary>
		private SStackSettings _StackSettings = new SStackSettings();
		private CLocationID _LocationID = new CLocationID();

		public CStackSettings()
		{
			// Strings are set directly, bypassing validation, so none stays null; this matters for
			// TimeZone, whose setter rejects the empty string that SetDefaultValues passes,
			// leaving this empty value in place.
			_StackSettings.Password = string.Empty;
			_StackSettings.NTP_Server1 = string.Empty;
			_StackSettings.NTP_Server2 = string.Empty;
			_StackSettings.TimeZone = string.Empty;
			_StackSettings.StackName = string.Empty;
			_StackSettings.UserName = string.Empty;

			SetDefaultValues();
		}

		/// <summary>
		/// this() runs first, so the object holds defaults before the source's values are copied
		/// over them; any source value its setter rejects leaves the default in place.
		/// </summary>
		public CStackSettings(CStackSettings stacksettings)
			: this()
		{
			SetValues(stacksettings);
		}

		~CStackSettings()
		{
		}

		public string Password
		{
			get
			{
				return _StackSettings.Password;
			}
			// Setters of this form never throw on bad input: a null or overlong value is ignored
			// and no PropertyChanged event fires.
			set
			{
				if (IsValidPassword(value))
				{
					_StackSettings.Password = value;
			
					OnPropertyChanged("Password");
				}
			}
		}

		public bool UseNetworkTime
		{
			get
			{
				return _StackSettings.UseNetworkTime;
			}
			set
			{
				if (IsValidUseNetworkTime(value))
				{
					_StackSettings.UseNetworkTime = value;
			
					OnPropertyChanged("UseNetworkTime");
				}
			}
		}

		public bool UseDaylightSavings
		{
			get
			{
				return _StackSettings.UseDaylightSavings;
			}
			set
			{
				if (IsValidUseDaylightSavings(value))
				{
					_StackSettings.UseDaylightSavings = value;
			
					OnPropertyChanged("UseDaylightSavings");
				}
			}
		}

		public string NTP_Server1
		{
			get
			{
				return _StackSettings.NTP_Server1;
			}
			set
			{
				if (IsValidNTP_Server1(value))
				{
					_StackSettings.NTP_Server1 = value;
			
					OnPropertyChanged("NTP_Server1");
				}
			}
		}

		public string NTP_Server2
		{
			get
			{
				return _StackSettings.NTP_Server2;
			}
			set
			{
				if (IsValidNTP_Server2(value))
				{
					_StackSettings.NTP_Server2 = value;
			
					OnPropertyChanged("NTP_Server2");
				}
			}
		}

		public string TimeZone
		{
			get
			{
				return _StackSettings.TimeZone;
			}
			set
			{
				if (IsValidTimeZone(value))
				{
					_StackSettings.TimeZone = value;
			
					OnPropertyChanged("TimeZone");
				}
			}
		}

		public string StackName
		{
			get
			{
				return _StackSettings.StackName;
			}
			set
			{
				if (IsValidStackName(value))
				{
					_StackSettings.StackName = value;
			
					OnPropertyChanged("StackName");
				}
			}
		}

		public string UserName
		{
			get
			{
				return _StackSettings.UserName;
			}
			set
			{
				if (IsValidUserName(value))
				{
					_StackSettings.UserName = value;
			
					OnPropertyChanged("UserName");
				}
			}
		}

		public CLocationID LocationID
		{
			get
			{
				return _LocationID;
			}
			// Stores the given instance itself, so later changes made through either reference are
			// seen by both; no PropertyChanged event is raised.
			set
			{
				_LocationID = value;
			}
		}

		
		/// <summary>
		/// For string properties the _Max and _Min values match the length bounds the IsValid…
		/// methods check, for example 50 for Password and 1 to 1024 for TimeZone.
		/// </summary>
		public static uint Password_Max
		{
			get
			{
				return 50;
			}
		}
		public static uint Password_Min
		{
			get
			{
				return 0;
			}
		}
		public static uint Password_Default
		{
			get
			{
				return 1;
			}
		}
		public static uint Password_Increment
		{
			get
			{
				return 1;
			}
		}
		public static byte Password_Precision
		{
			get
			{
				return 1;
			}
		}
		
		public static bool Password_ReadOnly
		{
			get
			{
				bool ret = false;
				
				return ret;
			}
		}
		public static uint Password_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		public static string Password_Description
		{
			get
			{
				return "Name is the user defined name that will be given to an object.";
			}
		}
		/// <summary>
		/// Each _PropertyID value is the key that GetValue and SetValue switch on to pick this
		/// property.
		/// </summary>
		public static uint Password_PropertyID
		{
			get
			{
				return 65799;
			}
		}

		public static bool UseNetworkTime_Max
		{
			get
			{
				return true;
			}
		}
		public static bool UseNetworkTime_Min
		{
			get
			{
				return false;
			}
		}
		public static bool UseNetworkTime_Default
		{
			get
			{
				return true;
			}
		}
		public static bool UseNetworkTime_Increment
		{
			get
			{
				return true;
			}
		}
		public static byte UseNetworkTime_Precision
		{
			get
			{
				return 1;
			}
		}
		
		public static bool UseNetworkTime_ReadOnly
		{
			get
			{
				bool ret = false;
				
				return ret;
			}
		}
		public static uint UseNetworkTime_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		public static string UseNetworkTime_Description
		{
			get
			{
				return "Use network time";
			}
		}
		public static uint UseNetworkTime_PropertyID
		{
			get
			{
				return 65800;
			}
		}

		public static bool UseDaylightSavings_Max
		{
			get
			{
				return true;
			}
		}
		public static bool UseDaylightSavings_Min
		{
			get
			{
				return false;
			}
		}
		public static bool UseDaylightSavings_Default
		{
			get
			{
				return true;
			}
		}
		public static bool UseDaylightSavings_Increment
		{
			get
			{
				return true;
			}
		}
		public static byte UseDaylightSavings_Precision
		{
			get
			{
				return 1;
			}
		}
		
		public static bool UseDaylightSavings_ReadOnly
		{
			get
			{
				bool ret = false;
				
				return ret;
			}
		}
		public static uint UseDaylightSavings_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		public static string UseDaylightSavings_Description
		{
			get
			{
				return "Name is the user defined name that will be given to an object.";
			}
		}
		public static uint UseDaylightSavings_PropertyID
		{
			get
			{
				return 65801;
			}
		}

		public static uint NTP_Server1_Max
		{
			get
			{
				return 128;
			}
		}
		public static uint NTP_Server1_Min
		{
			get
			{
				return 0;
			}
		}
		public static uint NTP_Server1_Default
		{
			get
			{
				return 1;
			}
		}
		public static uint NTP_Server1_Increment
		{
			get
			{
				return 1;
			}
		}
		public static byte NTP_Server1_Precision
		{
			get
			{
				return 1;
			}
		}
		
		public static bool NTP_Server1_ReadOnly
		{
			get
			{
				bool ret = false;
				
				return ret;
			}
		}
		public static uint NTP_Server1_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		public static string NTP_Server1_Description
		{
			get
			{
				return "Network Time Protocol Server 1";
			}
		}
		public static uint NTP_Server1_PropertyID
		{
			get
			{
				return 65802;
			}
		}

		public static uint NTP_Server2_Max
		{
			get
			{
				return 128;
			}
		}
		public static uint NTP_Server2_Min
		{
			get
			{
				return 0;
			}
		}
		public static uint NTP_Server2_Default
		{
			get
			{
				return 0;
			}
		}
		public static uint NTP_Server2_Increment
		{
			get
			{
				return 1;
			}
		}
		public static byte NTP_Server2_Precision
		{
			get
			{
				return 1;
			}
		}
		
		public static bool NTP_Server2_ReadOnly
		{
			get
			{
				bool ret = false;
				
				return ret;
			}
		}
		public static uint NTP_Server2_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		public static string NTP_Server2_Description
		{
			get
			{
				return "Network Time Protocol Server 1";
			}
		}
		public static uint NTP_Server2_PropertyID
		{
			get
			{
				return 65803;
			}
		}

		public static uint TimeZone_Max
		{
			get
			{
				return 1024;
			}
		}
		public static uint TimeZone_Min
		{
			get
			{
				return Convert.ToUInt32(1);
			}
		}
		public static uint TimeZone_Default
		{
			get
			{
				return 1;
			}
		}
		public static uint TimeZone_Increment
		{
			get
			{
				return 1;
			}
		}
		public static byte TimeZone_Precision
		{
			get
			{
				return 1;
			}
		}
		
		public static bool TimeZone_ReadOnly
		{
			get
			{
				bool ret = false;
				
				return ret;
			}
		}
		public static uint TimeZone_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		public static string TimeZone_Description
		{
			get
			{
				return "Time Zone descriptor string";
			}
		}
		public static uint TimeZone_PropertyID
		{
			get
			{
				return 65804;
			}
		}

		public static uint StackName_Max
		{
			get
			{
				return 24;
			}
		}
		public static uint StackName_Min
		{
			get
			{
				return 0;
			}
		}
		public static uint StackName_Default
		{
			get
			{
				return 1;
			}
		}
		public static uint StackName_Increment
		{
			get
			{
				return 1;
			}
		}
		public static byte StackName_Precision
		{
			get
			{
				return 1;
			}
		}
		
		public static bool StackName_ReadOnly
		{
			get
			{
				bool ret = false;
				
				return ret;
			}
		}
		public static uint StackName_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		public static string StackName_Description
		{
			get
			{
				return "Stack name";
			}
		}
		public static uint StackName_PropertyID
		{
			get
			{
				return 65840;
			}
		}

		public static uint UserName_Max
		{
			get
			{
				return 100;
			}
		}
		public static uint UserName_Min
		{
			get
			{
				return 0;
			}
		}
		public static uint UserName_Default
		{
			get
			{
				return 0;
			}
		}
		public static uint UserName_Increment
		{
			get
			{
				return 0;
			}
		}
		public static byte UserName_Precision
		{
			get
			{
				return 1;
			}
		}
		
		public static bool UserName_ReadOnly
		{
			get
			{
				bool ret = false;
				
				return ret;
			}
		}
		public static uint UserName_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		public static string UserName_Description
		{
			get
			{
				return "User Name goes with password";
			}
		}
		public static uint UserName_PropertyID
		{
			get
			{
				return 65857;
			}
		}


		
		/// <summary>
		/// Goes through the validating setters, so TimeZone = "" fails IsValidTimeZone and the time
		/// zone keeps whatever value it had before this call.
		/// </summary>
		public virtual void SetDefaultValues()
		{
			Password = "";
						UseNetworkTime = true;
						UseDaylightSavings = true;
						NTP_Server1 = "";
						NTP_Server2 = "";
						TimeZone = "";
						StackName = "";
						UserName = "";
			
			// Resets the location in place rather than replacing the instance, so any outside
			// reference to LocationID keeps pointing at this object's location.
			LocationID.SetDefaultValues();
		}

		/// <summary>
		/// Strings and flags go through the setters, so each copied value must pass this object's
		/// checks or that field keeps its current value.
		/// </summary>
		public void SetValues(CStackSettings stacksettings)
		{
			Password = stacksettings.Password;
			UseNetworkTime = stacksettings.UseNetworkTime;
			UseDaylightSavings = stacksettings.UseDaylightSavings;
			NTP_Server1 = stacksettings.NTP_Server1;
			NTP_Server2 = stacksettings.NTP_Server2;
			TimeZone = stacksettings.TimeZone;
			StackName = stacksettings.StackName;
			UserName = stacksettings.UserName;
			// CLocationID is a reference type, so the location is copied through its payload and
			// each object keeps its own instance.
			C1Packet.SPayload locationIDPayload;
			// A null stacksettings makes the first property read above throw a
			// NullReferenceException before this point.
			stacksettings.LocationID.GetPayloadData(out locationIDPayload);
			LocationID.SetPayloadData(locationIDPayload, false);
		}

		/// <summary>
		/// Compares the eight values with ordinal string equality and then the locations with
		/// CLocationID.Equals; any object that is not a CStackSettings gives false.
		/// </summary>
		public override bool Equals(object other)
		{
			bool result = false;
			if (other is CStackSettings &&
	_StackSettings.Password == ((CStackSettings)other)._StackSettings.Password &&
	_StackSettings.UseNetworkTime == ((CStackSettings)other)._StackSettings.UseNetworkTime &&
	_StackSettings.UseDaylightSavings == ((CStackSettings)other)._StackSettings.UseDaylightSavings &&
	_StackSettings.NTP_Server1 == ((CStackSettings)other)._StackSettings.NTP_Server1 &&
	_StackSettings.NTP_Server2 == ((CStackSettings)other)._StackSettings.NTP_Server2 &&
	_StackSettings.TimeZone == ((CStackSettings)other)._StackSettings.TimeZone &&
	_StackSettings.StackName == ((CStackSettings)other)._StackSettings.StackName &&
	_StackSettings.UserName == ((CStackSettings)other)._StackSettings.UserName &&			_LocationID.Equals(((CStackSettings)other)._LocationID))

			{
				result = true;
			}

			return result;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public virtual bool IsValid()
		{
			bool valid = false;

			if (IsValidPassword(_StackSettings.Password) ||
				IsValidUseNetworkTime(_StackSettings.UseNetworkTime) ||
				IsValidUseDaylightSavings(_StackSettings.UseDaylightSavings) ||
				IsValidNTP_Server1(_StackSettings.NTP_Server1) ||
				IsValidNTP_Server2(_StackSettings.NTP_Server2) ||
				IsValidTimeZone(_StackSettings.TimeZone) ||
				IsValidStackName(_StackSettings.StackName) ||
				IsValidUserName(_StackSettings.UserName))
			{
				valid = true;
			}

			return valid;
		}

		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool ret = true;
			// The outer payload is tagged with the StackSettings payload type, which
			// SetPayloadData checks before decoding anything.
			C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.StackSettings, 1);

			try
			{
				C1Packet.SPayload passwordPayload = C1Packet.CreateStringPayload(_StackSettings.Password, 0);		
				C1Packet.SPayload nTP_Server1Payload = C1Packet.CreateStringPayload(_StackSettings.NTP_Server1, 0);		
				C1Packet.SPayload nTP_Server2Payload = C1Packet.CreateStringPayload(_StackSettings.NTP_Server2, 0);		
				C1Packet.SPayload timeZonePayload = C1Packet.CreateStringPayload(_StackSettings.TimeZone, 0);		
				C1Packet.SPayload stackNamePayload = C1Packet.CreateStringPayload(_StackSettings.StackName, 0);		
				C1Packet.SPayload userNamePayload = C1Packet.CreateStringPayload(_StackSettings.UserName, 0);		
				C1Packet.SPayload locationIDPayload;
				_LocationID.GetPayloadData(out locationIDPayload);		


				// nOffSet advances by each piece's length, so each piece starts where the previous
				// one ended; sizeof(bool) is 1, so each flag takes one byte.
				uint nOffSet = 0;
				// Example: if the password piece's PayloadLength is 10, UseNetworkTime goes at
				// offset 10, UseDaylightSavings at 11 and the NTP_Server1 piece starts at 12.
				uint totalLength = passwordPayload.Header.PayloadLength + sizeof(bool) + sizeof(bool) + nTP_Server1Payload.Header.PayloadLength + nTP_Server2Payload.Header.PayloadLength + timeZonePayload.Header.PayloadLength + stackNamePayload.Header.PayloadLength + userNamePayload.Header.PayloadLength + locationIDPayload.Header.PayloadLength;
				payload.Payload = new byte[totalLength];

				C1Packet.PayloadToByteArray(passwordPayload).CopyTo(payload.Payload, nOffSet);
				nOffSet += passwordPayload.Header.PayloadLength;
				BitConverter.GetBytes(_StackSettings.UseNetworkTime).CopyTo(payload.Payload, nOffSet);
				nOffSet += sizeof(bool);
				BitConverter.GetBytes(_StackSettings.UseDaylightSavings).CopyTo(payload.Payload, nOffSet);
				nOffSet += sizeof(bool);
				C1Packet.PayloadToByteArray(nTP_Server1Payload).CopyTo(payload.Payload, nOffSet);
				nOffSet += nTP_Server1Payload.Header.PayloadLength;
				C1Packet.PayloadToByteArray(nTP_Server2Payload).CopyTo(payload.Payload, nOffSet);
				nOffSet += nTP_Server2Payload.Header.PayloadLength;
				C1Packet.PayloadToByteArray(timeZonePayload).CopyTo(payload.Payload, nOffSet);
				nOffSet += timeZonePayload.Header.PayloadLength;
				C1Packet.PayloadToByteArray(stackNamePayload).CopyTo(payload.Payload, nOffSet);
				nOffSet += stackNamePayload.Header.PayloadLength;
				C1Packet.PayloadToByteArray(userNamePayload).CopyTo(payload.Payload, nOffSet);
				nOffSet += userNamePayload.Header.PayloadLength;
				C1Packet.PayloadToByteArray(locationIDPayload).CopyTo(payload.Payload, nOffSet);
				nOffSet += locationIDPayload.Header.PayloadLength;
				
				// Runs after the byte array is filled, so the outer header's length reflects the
				// final buffer.
				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
				// Any exception during building leaves ret false; the caller must check the
				// result, since payload may be partly filled.
				ret = false;
			}

			return ret;
		}

		/// <summary>
		/// Reads pieces in the exact order GetPayloadData writes them; with isCopy true the
		/// trailing location piece is not read and the current LocationID is kept.
		/// </summary>
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
		{
			bool bRet = true;
			if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.StackSettings)
			{
				try
				{
					uint nOffSet = 0;
					
					// ByteArrayToPayload advances nOffSet by ref past the piece it reads, so the
					// next field starts where this one ended.
					C1Packet.SPayload passwordPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref nOffSet);
					// Decoded text still goes through the setter, so a string longer than the
					// allowed length is dropped and the old value stays.
					Password = Encoding.UTF8.GetString(passwordPayload.Payload);
					
					// Flags are read straight from the outer buffer, so the offset is moved by
					// hand one byte per flag.
					UseNetworkTime = BitConverter.ToBoolean(payload.Payload, (int)nOffSet);
					nOffSet += sizeof(bool);
					
					UseDaylightSavings = BitConverter.ToBoolean(payload.Payload, (int)nOffSet);
					nOffSet += sizeof(bool);
					
					C1Packet.SPayload nTP_Server1Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref nOffSet);
					NTP_Server1 = Encoding.UTF8.GetString(nTP_Server1Payload.Payload);
					
					C1Packet.SPayload nTP_Server2Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref nOffSet);
					NTP_Server2 = Encoding.UTF8.GetString(nTP_Server2Payload.Payload);
					
					C1Packet.SPayload timeZonePayload = C1Packet.ByteArrayToPayload(payload.Payload, ref nOffSet);
					TimeZone = Encoding.UTF8.GetString(timeZonePayload.Payload);
					
					C1Packet.SPayload stackNamePayload = C1Packet.ByteArrayToPayload(payload.Payload, ref nOffSet);
					StackName = Encoding.UTF8.GetString(stackNamePayload.Payload);
					
					C1Packet.SPayload userNamePayload = C1Packet.ByteArrayToPayload(payload.Payload, ref nOffSet);
					UserName = Encoding.UTF8.GetString(userNamePayload.Payload);
					
					if (!isCopy)
					{
						// Decoding the location with isCopy false, as SetValues does, rebuilds it
						// from bytes instead of sharing the source's instance.
						C1Packet.SPayload locationIDPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref nOffSet);
						LocationID.SetPayloadData(locationIDPayload, isCopy);
					}
				}
				catch
				{
					// Fields decoded before the failure stay changed; there is no rollback to the
					// earlier values.
					bRet = false;
				}
			}
			else
			{
				// A payload of any other type is rejected without touching any field.
				bRet = false;
			}

			return bRet;
		}

		/// <summary>
		/// Builds this object's location as the caller's path plus one node of type StackSettings
		/// with ObjectID 1; with addNode false nothing changes.
		/// </summary>
		public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode=true)
		{
			if (addNode)
			{
				CIDNode node = new CIDNode();
				node.ObjectID = 1;
				node.Type = (ushort)Constants.EObjects.StackSettings;
				
				// Example: a parent path of 2 nodes gives 3 nodes here, with the new node last at
				// index 2; a null nodes array throws on nodes.Length.
				CIDNode[] newNodes = new CIDNode[nodes.Length + 1];
				for (int i = 0; i < nodes.Length; i++)
				{
					newNodes[i] = nodes[i];
				}
				newNodes[newNodes.Length - 1] = node;
				LocationID.VersionNumber = 1;
				// The count is cast to byte, so a path longer than 255 nodes wraps around.
				LocationID.Count = (byte)newNodes.Length;
				LocationID.IDNode = newNodes;

				C1Packet.SPayload locationIDPayload;
				// TotalSize is measured by serializing the location, so it must come after
				// VersionNumber, Count and IDNode are set.
				LocationID.GetPayloadData(out locationIDPayload);
				LocationID.TotalSize = locationIDPayload.Header.PayloadLength;
			}
		}
		/// <summary>
		/// Matches when this object's path is a prefix of locationid: equal paths return this, a
		/// longer request is passed to GetLocalObjectFromChild, and a shorter or different one
		/// returns null.
		/// </summary>
		public virtual object GetLocalObject(CLocationID locationid)
		{
			object obj = null;

			CLocationID myLocationID = LocationID;

			if (myLocationID.Count <= locationid.Count)
			{
				bool isMe = true;
				// Example: with this path A,B, a request A,B,C matches the prefix and goes to the
				// child lookup, while A,X stops at index 1 and returns null.
				for (ushort i = 0; i < myLocationID.Count; ++i)
				{
					if (!myLocationID.IDNode[i].Equals(locationid.IDNode[i]))
					{
						isMe = false;
						break;
					}
				}

				if (isMe)
				{
					if (locationid.Count > myLocationID.Count)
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
		/// Uses the same prefix match as GetLocalObject; on an exact match only a CStackSettings
		/// argument is accepted, and anything else returns false.
		/// </summary>
		public virtual bool SetLocalObject(CLocationID locationid, object obj)
		{
			bool bRet = false;

			CLocationID myLocationID = LocationID;

			if (myLocationID.Count <= locationid.Count)
			{
				bool isMe = true;
				for (ushort i = 0; i < myLocationID.Count; ++i)
				{
					if (!myLocationID.IDNode[i].Equals(locationid.IDNode[i]))
					{
						isMe = false;
						break;
					}
				}

				if (isMe)
				{
					if (locationid.Count > myLocationID.Count)
					{
						bRet = SetLocalObjectToChild(locationid, obj);
					}
					else
					{
						if (obj is CStackSettings)
						{
							// This copies every field, including the location, into
							// this object.
							SetValues((CStackSettings)obj);
							bRet = true;
						}
					}
				}
			}

			return bRet;
		}

		/// <summary>
		/// Returns the boxed value of the property whose ID matches, or null when the location does
		/// not resolve or the ID is unknown.
		/// </summary>
		public virtual object GetValue(CLocationID locationid, uint propertyid)
		{
			object obj = null;
			object childObject = GetLocalObject(locationid);

			if (childObject != null)
			{
				if (childObject is CStackSettings)
				{
					switch(propertyid)
					{
						case 65799:
							obj = Password;
							break;
						case 65800:
							obj = UseNetworkTime;
							break;
						case 65801:
							obj = UseDaylightSavings;
							break;
						case 65802:
							obj = NTP_Server1;
							break;
						case 65803:
							obj = NTP_Server2;
							break;
						case 65804:
							obj = TimeZone;
							break;
						case 65840:
							obj = StackName;
							break;
						case 65857:
							obj = UserName;
							break;
						default:
							break;
					}
				}
			}

			return obj;
		}

		/// <summary>
		/// Returns true whenever the location resolves to a CStackSettings, even when propertyid
		/// matches no case or the setter rejects the converted value.
		/// </summary>
		public virtual bool SetValue(CLocationID locationid, uint propertyid, object value)
		{
			bool bRet = false;
			object childObject = GetLocalObject(locationid);

			if (childObject != null)
			{
				if (childObject is CStackSettings)
				{
					switch(propertyid)
					{
						case 65799:
							// Convert calls can throw, for example on a string that is not a
							// boolean, and that exception is not caught here.
							Password = Convert.ToString(value);
							break;
						case 65800:
							UseNetworkTime = Convert.ToBoolean(value);
							break;
						case 65801:
							UseDaylightSavings = Convert.ToBoolean(value);
							break;
						case 65802:
							NTP_Server1 = Convert.ToString(value);
							break;
						case 65803:
							NTP_Server2 = Convert.ToString(value);
							break;
						case 65804:
							TimeZone = Convert.ToString(value);
							break;
						case 65840:
							StackName = Convert.ToString(value);
							break;
						case 65857:
							UserName = Convert.ToString(value);
							break;
						default:
							break;
					}

					bRet = true;
				}
			}
			
			return bRet;
		}

		/// <summary>
		/// Null and strings longer than 50 characters are rejected; the empty string is accepted.
		/// </summary>
		protected bool IsValidPassword(string password)
		{
			bool valid = true;

			if (password == null || password.Length < 0 || password.Length > 50)
			{
				valid = false;
			}

			return valid;
		}
		/// <summary>
		/// No rule applies to the flag, so every value passes.
		/// </summary>
		protected bool IsValidUseNetworkTime(bool usenetworktime)
		{
			bool valid = true;
			
			return valid;
		}
		protected bool IsValidUseDaylightSavings(bool usedaylightsavings)
		{
			bool valid = true;
			
			return valid;
		}
		protected bool IsValidNTP_Server1(string ntp_server1)
		{
			bool valid = true;

			if (ntp_server1 == null || ntp_server1.Length < 0 || ntp_server1.Length > 128)
			{
				valid = false;
			}

			return valid;
		}
		protected bool IsValidNTP_Server2(string ntp_server2)
		{
			bool valid = true;

			if (ntp_server2 == null || ntp_server2.Length < 0 || ntp_server2.Length > 128)
			{
				valid = false;
			}

			return valid;
		}
		/// <summary>
		/// Unlike the other string checks, this one also rejects the empty string, so a time zone
		/// must be 1 to 1024 characters long.
		/// </summary>
		protected bool IsValidTimeZone(string timezone)
		{
			bool valid = true;

			if (timezone == null || timezone.Length < 1 || timezone.Length > 1024)
			{
				valid = false;
			}

			return valid;
		}
		protected bool IsValidStackName(string stackname)
		{
			bool valid = true;

			if (stackname == null || stackname.Length < 0 || stackname.Length > 24)
			{
				valid = false;
			}

			return valid;
		}
		protected bool IsValidUserName(string username)
		{
			bool valid = true;

			if (username == null || username.Length < 0 || username.Length > 100)
			{
				valid = false;
			}

			return valid;
		}

		/// <summary>
		/// Compares only the location, delegating to CLocationID.Equals.
		/// </summary>
		public bool LocationIDEquals(CLocationID other)
		{
			bool bRet = true;
			
			bRet = _LocationID.Equals(other);

			return bRet;
		}

		/// <summary>
		/// Called by GetLocalObject when the requested path is longer than this object's; here it
		/// returns null, so such paths resolve to nothing.
		/// </summary>
		protected virtual object GetLocalObjectFromChild(CLocationID locationid)
		{
			object obj = null;

			//...Do nothing at the moment
			return obj;
		}
		
		/// <summary>
		/// Called by SetLocalObject for longer paths; here it returns false, so such writes are
		/// refused.
		/// </summary>
		protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
		{
			bool bRet = false;

			//...Do nothing at the moment
			
			return bRet;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raised by every setter that accepts a value, even when the new value equals the old one.
		/// </summary>
		protected void OnPropertyChanged(string name)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}
	}
}
