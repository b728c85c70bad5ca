/*
 * Holds a heartbeat record made of a success flag, a 32-bit ID and a text message, and converts it
 * to and from an SPacket. Each field is reached through a property setter that clamps and
 * validates the value before storing it and raising PropertyChanged. The constructors, SetValues
 * and SetPacketData all change data through those setters, so a rejected value leaves the old one
 * in place. GetPacketData writes the flag, the ID and a nested string payload in that order, and
 * SetPacketData reads them back in the same order.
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
  /// heartbeat
  /// </summary>
  /// 
#region  /**** class CHeartBeat     ****/
  public class CHeartBeat : IHeartBeat, INotifyPropertyChanged
  {
    /// <summary>
    /// Runs the default constructor first, then copies from an RmrProtocol_V2.CHeartBeat through
    /// the property setters, so a null or over-long Message is dropped and the empty default stays.
    /// </summary>
    public CHeartBeat(RmrProtocol_V2.CHeartBeat obj) : this() //ver3 class cast from ver2
    {
      this.ID = obj.ID;
      this.Message = obj.Message;
      this.SuccessStatus = obj.SuccessStatus;
    }

    /// <summary>
    /// Same copy as the constructor above, taking an RmrProtocol.CHeartBeat as its source.
    /// </summary>
    public CHeartBeat(RmrProtocol.CHeartBeat obj) : this() //ver3 class cast from ver1
    {
      this.ID = obj.ID;
      this.Message = obj.Message;
      this.SuccessStatus = obj.SuccessStatus;
    }

    #region /**** variables ****/
    #region /**** heartbeat structure ****/
    /// <summary>
    /// Backing store for the three properties. GetPacketData and SetPacketData serialize each field
    /// by hand with BitConverter, so this layout attribute does not decide the packet layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    private struct SHeartBeat
    {
      public bool   SuccessStatus;
      public UInt32  ID;
      public string Message;
    }

    private SHeartBeat _HeartBeat = new SHeartBeat();
    #endregion

    /// <summary>
    /// Gates OnPropertyChanged. While it is false, the setters still store values but raise no
    /// event.
    /// </summary>
    private bool _SendNotification = true; //to track whether notification should be sent
    #endregion
    #region /**** constructors ****/
    public CHeartBeat()
    {
      // Message is made non-null directly before SetDefaultValues runs. SetDefaultValues is
      // virtual, so a derived override runs here, before the derived constructor body.
      _HeartBeat.Message = string.Empty;
      SetDefaultValues();
    }

    public CHeartBeat(CHeartBeat heartbeat) : this()
    {
      // Any source value that fails a check is skipped by its setter, so the new object keeps the
      // default from this().
      SetValues(heartbeat);
    }
		
    ~CHeartBeat()
    {
    }
    #endregion
    #region /**** properties ****/
    public bool SuccessStatus
    {
      get
      {
        return _HeartBeat.SuccessStatus;
      }
		  
      set
      {
        var v = value;
        if (IsValidSuccessStatus(v))
        {
          _HeartBeat.SuccessStatus = v;
          OnPropertyChanged("SuccessStatus");
        }
      }
    }
    
    public UInt32 ID
    {
      get
      {
        return _HeartBeat.ID;
      }
		  
      set
      {
        var v = value;
        // Values above 4294967000 are pulled down to it, so 4294967295 is stored as 4294967000.
        // IsValidID then accepts every clamped value.
        if (v > 4294967000) v = 4294967000;
        if (v < 0) v = 0;
        if (IsValidID(v))
        {
          _HeartBeat.ID = v;
          OnPropertyChanged("ID");
        }
      }
    }
    
    public string Message
    {
      get
      {
        return _HeartBeat.Message;
      }
		  
      set
      {
        var v = value;
        // A null message, or one longer than 256 characters, fails the check and is ignored,
        // leaving the previous text and raising no event.
        if (IsValidMessage(v))
        {
          _HeartBeat.Message = v;
          OnPropertyChanged("Message");
        }
      }
    }
    #endregion
    #region /**** interfaces methods ****/
    public virtual void SetDefaultValues()
    {
      SuccessStatus    = false;
      ID             = 0;
      Message    = "";
    }
		
    public void SetValues(CHeartBeat heartbeat)
    {
      SuccessStatus    = heartbeat.SuccessStatus;
      ID             = heartbeat.ID;
      Message    = heartbeat.Message;
    }
		
    public override bool Equals(object other)
    {
      // Compares the three stored fields. Message uses string ==, so two messages match by content
      // rather than by reference.
      return other is CHeartBeat && 
        _HeartBeat.SuccessStatus   == ((CHeartBeat)other)._HeartBeat.SuccessStatus   && 
        _HeartBeat.ID            == ((CHeartBeat)other)._HeartBeat.ID            && 
        _HeartBeat.Message   == ((CHeartBeat)other)._HeartBeat.Message;
    }

    /// <summary>
    /// Since Equals is overridden then insert this...
    /// </summary>
    /// <returns></returns>
    public override int GetHashCode()
    {
      unchecked
      {
        // Combines the fields with a multiplier of 31, and a null Message counts as 0. For
        // example, false, 5 and null give 0, then 0*31+5=5, then 5*31+0=155.
        int h = _HeartBeat.SuccessStatus.GetHashCode();
        h = h * 31 + _HeartBeat.ID.GetHashCode();
        h = h * 31 + (_HeartBeat.Message == null ? 0 : _HeartBeat.Message.GetHashCode());
        return h;
      }
    }
		
    public virtual bool IsValid()
    {
      return
        IsValidSuccessStatus(_HeartBeat.SuccessStatus) ||
        IsValidID(_HeartBeat.ID) ||
        IsValidMessage(_HeartBeat.Message);
    }
    
    public virtual SPacket GetPacketData()
    {
      SPacket packet;
      InitPacket(out packet, (ushort)Constants.EPayloadType.HeartBeat, 3);
      
      // The message is wrapped as its own nested payload. Its header length is counted into the
      // buffer size and used to advance idx.
      var messageKids = CreateStringPayload(_HeartBeat.Message);
      
      UInt32 idx = 0;
      // The buffer holds 1 byte for the flag, 4 for the ID and the nested payload's full length.
      // For example, a nested length of 10 gives a 15-byte array.
      var size = (sizeof(bool) + sizeof(UInt32) + messageKids.Header.PayloadLength);
  
      packet.Payload.Payload = new byte[size];
      BitConverter.GetBytes(_HeartBeat.SuccessStatus).CopyTo(packet.Payload.Payload, idx);
      idx += sizeof(bool);
      BitConverter.GetBytes(_HeartBeat.ID).CopyTo(packet.Payload.Payload, idx);
      idx += sizeof(uint);
      PayloadToByteArray(messageKids).CopyTo(packet.Payload.Payload, idx);
      idx += messageKids.Header.PayloadLength;
      
      CalculatePacketLength(ref packet);
      
      return packet;
    }
    
    public virtual bool SetPacketData(SPacket packet)
    {
      var bRtn = true;
      // Packets of any other payload type are refused without touching the object.
      if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.HeartBeat)
      {
        try
        {
          UInt32 idx = 0;
          // Each field goes through its setter, so every accepted field raises its own
          // PropertyChanged. If a read throws part-way, the fields already set keep their new
          // values and false is returned.
          SuccessStatus = BitConverter.ToBoolean(packet.Payload.Payload, (int)idx);
          idx += sizeof(bool);
          ID = BitConverter.ToUInt32(packet.Payload.Payload, (int)idx);
          idx += sizeof(uint);
          // idx is passed by ref, and the message text is the returned nested payload's bytes
          // decoded as UTF-8.
          var messageKids = ByteArrayToPayload(packet.Payload.Payload, ref idx);
          Message = UTF8Encoding.UTF8.GetString(messageKids.Payload);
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

    protected bool IsValidMessage(string message)
    {
      var bRtn = true;
      // Null is rejected by the first test, which short-circuits before Length is read. Lengths 0
      // to 256 pass.
      if (!(message != null && message.Length >= 0) || message.Length > 256)
      {
        bRtn = false;
      }
      return bRtn;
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
