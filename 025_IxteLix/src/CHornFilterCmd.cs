/*
 * Holds a horn filter command and converts it to and from an SPacket. Its fields are a frequency,
 * a success flag, an ID, an enable code, a message, a group name, a group ID and a group type,
 * plus a CLocationID. The scalar and string fields sit in a private struct and are written only
 * through clamping, validating setters that raise PropertyChanged. LocationID is a plain reference
 * with no checks and no event. GetPacketData and SetPacketData walk the same field order with a
 * running offset, nesting the two strings and the location as sub-payloads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Security.Cryptography;
using System.ComponentModel;
using static RmrProtocol.C1Packet;

using IxteLix;

namespace IxteLix
{	
  /// <summary>
  /// hornfiltercmd
  /// </summary>
  /// 
#region  /**** class CHornFilterCmd     ****/
  public class CHornFilterCmd : IHornFilterCmd, INotifyPropertyChanged
  {
    /// <summary>
    /// Runs the default constructor, then copies from an RmrProtocol_V2.CHornFilterCmd through the
    /// setters, so every value is clamped and validated. Enable takes the source's Bypass member,
    /// and LocationID is built as a new CLocationID from the source's location.
    /// </summary>
    public CHornFilterCmd(RmrProtocol_V2.CHornFilterCmd obj) : this() //ver3 class cast from ver2
    {
      this.Enable = obj.Bypass;
      this.Frequency = obj.Frequency;
      this.GroupID = obj.GroupID;
      this.GroupName = obj.GroupName;
      this.GroupType = obj.GroupType;
      this.ID = obj.ID;
      this.Message = obj.Message;
      this.SuccessStatus = obj.SuccessStatus;

      LocationID = new CLocationID(obj.LocationID);
    }

    #region /**** variables ****/
    #region /**** hornfiltercmd structure ****/
    /// <summary>
    /// Backing store for the scalar and string properties. Serialization writes each field by hand,
    /// so this layout attribute does not set the packet layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    private struct SHornFilterCmd
    {
      public decimal Frequency;
      public bool   SuccessStatus;
      public UInt32  ID;
      public byte    Enable;
      public string Message;
      public string GroupName;
      public UInt32  GroupID;
      public UInt16  GroupType;
    }

    private SHornFilterCmd _HornFilterCmd = new SHornFilterCmd();
    #endregion

    /// <summary>
    /// Starts as a fresh CLocationID so that SetDefaultValues can reset it in place. The LocationID
    /// setter can replace it with any reference, null included.
    /// </summary>
    private CLocationID _LocationID = new CLocationID();
    /// <summary>
    /// Gates OnPropertyChanged. While it is false, the setters still store values but raise no
    /// event.
    /// </summary>
    private bool _SendNotification = true; //to track whether notification should be sent
    #endregion
    #region /**** constructors ****/
    public CHornFilterCmd()
    {
      // Both strings are made non-null directly before the virtual SetDefaultValues runs, since a
      // derived override runs here ahead of the derived constructor body.
      _HornFilterCmd.Message = string.Empty;
      _HornFilterCmd.GroupName = string.Empty;
      SetDefaultValues();
    }

    public CHornFilterCmd(CHornFilterCmd hornfiltercmd) : this()
    {
      SetValues(hornfiltercmd);
    }
		
    ~CHornFilterCmd()
    {
    }
    #endregion
    #region /**** properties ****/
    public decimal Frequency
    {
      get
      {
        return _HornFilterCmd.Frequency;
      }
		  
      set
      {
        var v = value;
        // The value is first clamped into 20 to 20000. IsValidFrequency also requires a whole
        // number of hundredths, so 1000.005 passes the clamp unchanged but is dropped, while
        // 1000.01 is stored.
        if (v > 20000) v = 20000;
        if (v < 20M) v = 20M;
        if (IsValidFrequency(v))
        {
          _HornFilterCmd.Frequency = v;
          OnPropertyChanged("Frequency");
        }
      }
    }
    
    public bool SuccessStatus
    {
      get
      {
        return _HornFilterCmd.SuccessStatus;
      }
		  
      set
      {
        var v = value;
        if (IsValidSuccessStatus(v))
        {
          _HornFilterCmd.SuccessStatus = v;
          OnPropertyChanged("SuccessStatus");
        }
      }
    }
    
    public UInt32 ID
    {
      get
      {
        return _HornFilterCmd.ID;
      }
		  
      set
      {
        var v = value;
        // Values above 4294967000 are pulled down to it, so 4294967295 is stored as 4294967000.
        if (v > 4294967000) v = 4294967000;
        if (v < 0) v = 0;
        if (IsValidID(v))
        {
          _HornFilterCmd.ID = v;
          OnPropertyChanged("ID");
        }
      }
    }
    
    public byte Enable
    {
      get
      {
        return _HornFilterCmd.Enable;
      }
		  
      set
      {
        var v = value;
        // Clamped to at most 2. IsValidEnable accepts 0, 1 and 2, so 7 is stored as 2.
        if (v > 2) v = 2;
        if (v < 0) v = 0;
        if (IsValidEnable(v))
        {
          _HornFilterCmd.Enable = v;
          OnPropertyChanged("Enable");
        }
      }
    }
    
    public string Message
    {
      get
      {
        return _HornFilterCmd.Message;
      }
		  
      set
      {
        var v = value;
        // A null message, or one longer than 256 characters, is ignored, leaving the previous text
        // and raising no event.
        if (IsValidMessage(v))
        {
          _HornFilterCmd.Message = v;
          OnPropertyChanged("Message");
        }
      }
    }
    
    public string GroupName
    {
      get
      {
        return _HornFilterCmd.GroupName;
      }
		  
      set
      {
        var v = value;
        // Same rule as Message: null or more than 256 characters leaves the old name in place.
        if (IsValidGroupName(v))
        {
          _HornFilterCmd.GroupName = v;
          OnPropertyChanged("GroupName");
        }
      }
    }
    
    public UInt32 GroupID
    {
      get
      {
        return _HornFilterCmd.GroupID;
      }
		  
      set
      {
        var v = value;
        if (v > 4294967000) v = 4294967000;
        if (v < 0) v = 0;
        if (IsValidGroupID(v))
        {
          _HornFilterCmd.GroupID = v;
          OnPropertyChanged("GroupID");
        }
      }
    }
    
    public UInt16 GroupType
    {
      get
      {
        return _HornFilterCmd.GroupType;
      }
		  
      set
      {
        var v = value;
        // Every UInt16 already lies inside these bounds and passes IsValidGroupType, so any value
        // is stored.
        if (v > 65535) v = 65535;
        if (v < 0) v = 0;
        if (IsValidGroupType(v))
        {
          _HornFilterCmd.GroupType = v;
          OnPropertyChanged("GroupType");
        }
      }
    }
    
    public CLocationID LocationID
    {
      get { return _LocationID; }
      // The setter replaces the reference without validation or a PropertyChanged event.
      set { _LocationID = value; }
    }
    #endregion
    #region /**** interfaces methods ****/
    public virtual void SetDefaultValues()
    {
      // 1000 is the default frequency. LocationID is reset in place rather than replaced.
      Frequency    = 1000M;
      SuccessStatus    = false;
      ID             = 0;
      Enable    = 0;
      Message    = "";
      GroupName    = "";
      GroupID    = 0;
      GroupType    = 0;
      LocationID.SetDefaultValues();
    }
		
    public void SetValues(CHornFilterCmd hornfiltercmd)
    {
      Frequency    = hornfiltercmd.Frequency;
      SuccessStatus    = hornfiltercmd.SuccessStatus;
      ID             = hornfiltercmd.ID;
      Enable    = hornfiltercmd.Enable;
      Message    = hornfiltercmd.Message;
      GroupName    = hornfiltercmd.GroupName;
      GroupID    = hornfiltercmd.GroupID;
      GroupType    = hornfiltercmd.GroupType;
      // A new CLocationID is built from the source's, so the two commands do not share one
      // location object.
      LocationID   = new CLocationID(hornfiltercmd.LocationID);
    }
		
    public override bool Equals(object other)
    {
      // Compares every struct field and then LocationID through CLocationID.Equals. Strings match
      // by content.
      return other is CHornFilterCmd && 
        _HornFilterCmd.Frequency   == ((CHornFilterCmd)other)._HornFilterCmd.Frequency   && 
        _HornFilterCmd.SuccessStatus   == ((CHornFilterCmd)other)._HornFilterCmd.SuccessStatus   && 
        _HornFilterCmd.ID            == ((CHornFilterCmd)other)._HornFilterCmd.ID            && 
        _HornFilterCmd.Enable   == ((CHornFilterCmd)other)._HornFilterCmd.Enable   && 
        _HornFilterCmd.Message   == ((CHornFilterCmd)other)._HornFilterCmd.Message   && 
        _HornFilterCmd.GroupName   == ((CHornFilterCmd)other)._HornFilterCmd.GroupName   && 
        _HornFilterCmd.GroupID   == ((CHornFilterCmd)other)._HornFilterCmd.GroupID   && 
        _HornFilterCmd.GroupType   == ((CHornFilterCmd)other)._HornFilterCmd.GroupType && _LocationID.Equals(((CHornFilterCmd)other)._LocationID);
    }

    /// <summary>
    /// Since Equals is overridden then insert this...
    /// </summary>
    /// <returns></returns>
    public override int GetHashCode()
    {
      unchecked
      {
        // Starts at 17 and folds each field in with a multiplier of 31. LocationID is left out of
        // the hash, and equal objects still hash alike because every hashed field is also compared
        // by Equals.
        int hash = 17;
        hash = hash * 31 + _HornFilterCmd.Frequency.GetHashCode();
        hash = hash * 31 + _HornFilterCmd.SuccessStatus.GetHashCode();
        hash = hash * 31 + _HornFilterCmd.ID.GetHashCode();
        hash = hash * 31 + _HornFilterCmd.Enable.GetHashCode();
        // A null string hashes the same as the empty string.
        hash = hash * 31 + (_HornFilterCmd.Message ?? string.Empty).GetHashCode();
        hash = hash * 31 + (_HornFilterCmd.GroupName ?? string.Empty).GetHashCode();
        hash = hash * 31 + _HornFilterCmd.GroupID.GetHashCode();
        hash = hash * 31 + _HornFilterCmd.GroupType.GetHashCode();
        return hash;
      }
    }
		
    public virtual bool IsValid()
    {
      return
        IsValidFrequency(_HornFilterCmd.Frequency) ||
        IsValidSuccessStatus(_HornFilterCmd.SuccessStatus) ||
        IsValidID(_HornFilterCmd.ID) ||
        IsValidEnable(_HornFilterCmd.Enable) ||
        IsValidMessage(_HornFilterCmd.Message) ||
        IsValidGroupName(_HornFilterCmd.GroupName) ||
        IsValidGroupID(_HornFilterCmd.GroupID) ||
        IsValidGroupType(_HornFilterCmd.GroupType);
    }
    
    public virtual SPacket GetPacketData()
    {
      SPacket packet;
      InitPacket(out packet, (ushort)Constants.EPayloadType.HornFilterCmd, 3);
      
      var messageKids = CreateStringPayload(_HornFilterCmd.Message);
      var groupnameKids = CreateStringPayload(_HornFilterCmd.GroupName);
      SPayload locationidKids;
      // The location is serialized before the buffer is sized, because its payload length is part
      // of the size.
      _LocationID.GetPayloadData(out locationidKids);
      
      UInt32 idx = 0;
      // The fixed fields take 16+1+4+1+4+2 = 28 bytes, and the three nested payload lengths are
      // added to that. For example, nested lengths 10, 12 and 20 give 70 bytes.
      var size = (sizeof(decimal) + sizeof(bool) + sizeof(UInt32) + sizeof(byte) + messageKids.Header.PayloadLength + groupnameKids.Header.PayloadLength + sizeof(UInt32) + sizeof(UInt16) + locationidKids.Header.PayloadLength);
  
      packet.Payload.Payload = new byte[size];
      // Frequency is written as a 4-byte float into a 16-byte slot, sizeof(decimal), so the other
      // 12 bytes stay zero. SetPacketData reads the float from the start of the slot and skips the
      // same 16 bytes.
      BitConverter.GetBytes((float)_HornFilterCmd.Frequency).CopyTo(packet.Payload.Payload, idx);
      idx += sizeof(decimal);
      BitConverter.GetBytes(_HornFilterCmd.SuccessStatus).CopyTo(packet.Payload.Payload, idx);
      idx += sizeof(bool);
      BitConverter.GetBytes(_HornFilterCmd.ID).CopyTo(packet.Payload.Payload, idx);
      idx += sizeof(uint);
      // Enable is stored as one raw byte, and the post-increment moves idx past it.
      packet.Payload.Payload[idx++] = _HornFilterCmd.Enable;
      PayloadToByteArray(messageKids).CopyTo(packet.Payload.Payload, idx);
      idx += messageKids.Header.PayloadLength;
      PayloadToByteArray(groupnameKids).CopyTo(packet.Payload.Payload, idx);
      idx += groupnameKids.Header.PayloadLength;
      BitConverter.GetBytes(_HornFilterCmd.GroupID).CopyTo(packet.Payload.Payload, idx);
      idx += sizeof(uint);
      BitConverter.GetBytes(_HornFilterCmd.GroupType).CopyTo(packet.Payload.Payload, idx);
      idx += sizeof(ushort);
      PayloadToByteArray(locationidKids).CopyTo(packet.Payload.Payload, idx);
      idx += locationidKids.Header.PayloadLength;

      CalculatePacketLength(ref packet);
      
      return packet;
    }
    
    public virtual bool SetPacketData(SPacket packet)
    {
      var bRtn = true;
      // Packets of any other payload type are refused without touching the object.
      if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.HornFilterCmd)
      {
        try
        {
          UInt32 idx = 0;
          // Fields are decoded in the order GetPacketData wrote them. Out-of-range values are
          // clamped or ignored by the setters rather than failing the call. A short or malformed
          // buffer throws, which returns false with the earlier fields already changed.
          Frequency = (decimal)BitConverter.ToSingle(packet.Payload.Payload, (int)idx);
          idx += sizeof(decimal);
          SuccessStatus = BitConverter.ToBoolean(packet.Payload.Payload, (int)idx);
          idx += sizeof(bool);
          ID = BitConverter.ToUInt32(packet.Payload.Payload, (int)idx);
          idx += sizeof(uint);
          Enable = packet.Payload.Payload[idx++];
          // idx is passed by ref, and the group name is read from the offset it holds after this
          // call.
          var messageKids = ByteArrayToPayload(packet.Payload.Payload, ref idx);
          Message = UTF8Encoding.UTF8.GetString(messageKids.Payload);
          var groupnameKids = ByteArrayToPayload(packet.Payload.Payload, ref idx);
          GroupName = UTF8Encoding.UTF8.GetString(groupnameKids.Payload);
          GroupID = BitConverter.ToUInt32(packet.Payload.Payload, (int)idx);
          idx += sizeof(uint);
          GroupType = BitConverter.ToUInt16(packet.Payload.Payload, (int)idx);
          idx += sizeof(ushort);
          var locationidKids = ByteArrayToPayload(packet.Payload.Payload, ref idx);
          // The location is updated in place through its own SetPayloadData, and that result is
          // not checked.
          LocationID.SetPayloadData(locationidKids);
        }
        catch
        {
          bRtn = false;
        }
      }
      else
      {
        bRtn = false;
      }
      return bRtn;
    }
		
    protected bool IsValidFrequency(decimal frequency)
    {
  	  var bRtn = true;
      // Works in thousandths: frequency*1000 must lie within 20000 to 20000000 and be a multiple
      // of 10. Convert.ToInt64 rounds to the nearest value with ties to even, so 1000.0004 becomes
      // 1000000 and passes, while 1000.005 becomes 1000005 and fails.
      if (Convert.ToInt64(frequency * 1000) < Convert.ToInt64(20000.00M) || Convert.ToInt64(frequency * 1000) > Convert.ToInt64(20000000.00M))
      {
        bRtn = false;
      }
      else if (((Convert.ToInt64(frequency * 1000)) % (Convert.ToInt64(10.00M))) != 0 && frequency != 20000.00M)
      {
        bRtn = false;
      }
      return bRtn;
    }

    protected bool IsValidSuccessStatus(bool successstatus)
    {
      return true;
    }

    protected bool IsValidID(UInt32 id)
    {
      var bRtn = true;
      if (id < 0 || id > 4294967000)
      {
        bRtn = false;
      }
      else if (((id - 0) % 1) != 0 && id != 4294967000)
      {
        bRtn = false;
      }
      return bRtn;
    }

    protected bool IsValidEnable(byte enable)
    {
      var bRtn = true;
      // Accepts exactly 0, 1 and 2.
      if (enable < 0 || enable > 2)
      {
        bRtn = false;
      }
      else if (((enable - 0) % 1) != 0 && enable != 2)
      {
        bRtn = false;
      }
      return bRtn;
    }

    protected bool IsValidMessage(string message)
    {
      var bRtn = true;
      if (!(message != null && message.Length >= 0) || message.Length > 256)
      {
        bRtn = false;
      }
      return bRtn;
    }

    protected bool IsValidGroupName(string groupname)
    {
      var bRtn = true;
      if (!(groupname != null && groupname.Length >= 0) || groupname.Length > 256)
      {
        bRtn = false;
      }
      return bRtn;
    }

    protected bool IsValidGroupID(UInt32 groupid)
    {
      var bRtn = true;
      if (groupid < 0 || groupid > 4294967000)
      {
        bRtn = false;
      }
      else if (((groupid - 0) % 1) != 0 && groupid != 4294967000)
      {
        bRtn = false;
      }
      return bRtn;
    }

    protected bool IsValidGroupType(UInt16 grouptype)
    {
      var bRtn = true;
      // Every UInt16 value from 0 to 65535 is accepted.
      if (grouptype < 0 || grouptype > 65535)
      {
        bRtn = false;
      }
      else if (((grouptype - 0) % 1) != 0 && grouptype != 65535)
      {
        bRtn = false;
      }
      return bRtn;
    }

    public bool LocationIDEquals(CLocationID other)
    {
      bool rtn = true;
      // Delegates to CLocationID.Equals on the stored location.
      rtn = _LocationID.Equals(other);
      return rtn;
    }
    #endregion
		
    #region /**** notification ****/
    /// <summary>
    /// Event source for notifying any property changes. Must be virtual so that derived classes can override it.
    /// Make this event public so that anyone can attach event handlers to it.
    /// </summary>
    virtual public event PropertyChangedEventHandler PropertyChanged;
		
    /// <summary>
    /// Called when a property changes so that any event handlers can be called.
    /// Must be virtual so that derived classes can override it.
    /// </summary>
    /// <param name="name"></param>
    protected virtual void OnPropertyChanged(string name)
    {
      if (PropertyChanged != null && _SendNotification == true)
      {
        PropertyChanged(this, new PropertyChangedEventArgs(name));
      }
    }
    #endregion
  }
#endregion
}
