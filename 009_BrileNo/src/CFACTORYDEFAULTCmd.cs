using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace BrileNo
{
  /// <summary>
  /// Wraps one CFACTORYDEFAULT as the payload of command packet type 11.
  /// </summary>
  public class CFACTORYDEFAULTCmd : IFACTORYDEFAULTCmd, INotifyPropertyChanged
  {
    private CFACTORYDEFAULT _FACTORYDEFAULT = new CFACTORYDEFAULT();

    public CFACTORYDEFAULTCmd()
    {
      SetDefaultValues();
    }

    public CFACTORYDEFAULTCmd(CFACTORYDEFAULTCmd factorydefaultcmd)
      : this()
    {
      SetValues(factorydefaultcmd);
    }
    
    ~CFACTORYDEFAULTCmd()
    {
    }

    public CFACTORYDEFAULT FACTORYDEFAULT
    {
      set
      {
          _FACTORYDEFAULT = value;
      }
      get
      {
          return _FACTORYDEFAULT;
      }
    }
    
    public virtual void SetDefaultValues()
    {
      FACTORYDEFAULT.SetDefaultValues();
      // A command defaults to ID 1, while a bare CFACTORYDEFAULT defaults to 0.
      FACTORYDEFAULT.ID = 1;
    }

    public void SetValues( CFACTORYDEFAULTCmd factorydefaultcmd )
    {
      // Assigns the reference, so both commands then share one CFACTORYDEFAULT. A change through
      // either shows in both.
      FACTORYDEFAULT = factorydefaultcmd.FACTORYDEFAULT;
    }

    override public bool Equals( object other)
    {
      return (other is CFACTORYDEFAULTCmd) && _FACTORYDEFAULT.Equals(((CFACTORYDEFAULTCmd)other)._FACTORYDEFAULT);
    }

    override public int GetHashCode()
    {
      return base.GetHashCode();
    }
        
    /// <summary>
    /// Always true; the wrapped values are not checked here.
    /// </summary>
    public virtual bool IsValid()
    {
      return true;
    }
    
    /// <summary>
    /// Packet type 11 carries the factory-default payload of type 150 as its only content.
    /// </summary>
    public virtual C1Packet.SPacket GetPacketData()
    {
      C1Packet.SPacket packet;
      C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.FACTORYDEFAULTCmd, 1);
      
      C1Packet.SPayload factorydefaultPayload;
      _FACTORYDEFAULT.GetPayloadData(out factorydefaultPayload);

      UInt32 i = 0;
      UInt32 len = factorydefaultPayload.Header.PayloadLength;

      packet.Payload.Payload = new byte[len];

      C1Packet.PayloadToByteArray(factorydefaultPayload).CopyTo(packet.Payload.Payload, i);
      i += factorydefaultPayload.Header.PayloadLength;

      C1Packet.CalculatePacketLength(ref packet);

      return packet;
    }
    
    /// <summary>
    /// Accepts only packet type 11. The inner payload is read with isCopy false, so the ID comes
    /// from the packet.
    /// </summary>
    public virtual bool SetPacketData(C1Packet.SPacket packet)
    {
      bool retValue = true;
      
      if ( packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.FACTORYDEFAULTCmd )
      {
        try
        {
            UInt32 i = 0;

            C1Packet.SPayload factorydefaultPayload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref i);
            FACTORYDEFAULT.SetPayloadData(factorydefaultPayload);
        }
        catch
        {
          retValue = false;
        }
      }
      else
      {
        retValue = false;
      }
      
      return retValue;
    }
    
    public virtual void GetEPACommandTypeString(ref string commandType)
    {
      commandType = string.Format( "{0}", 11 );
    }
    
    public virtual void GetEPACommandPayloadLength(ref string payloadLength)
    {
      _FACTORYDEFAULT.GetEPAPayloadLength(ref payloadLength);
    }
    
    /// <summary>
    /// Clears payload first, unlike the wrapped method, which appends.
    /// </summary>
    public virtual void GetEPACommandPayload( ref string payload )
    {
      payload = string.Empty;
      _FACTORYDEFAULT.GetEPACommandPayload( ref payload );
    }

    public virtual void SetEPACommandPayload( string payload )
    {
      _FACTORYDEFAULT.SetEPACommandPayload( payload );
    }
    
    public bool FACTORYDEFAULTEquals( CFACTORYDEFAULT other )
    {
      return _FACTORYDEFAULT.Equals(other);
    }
    
    public event PropertyChangedEventHandler PropertyChanged;
    
    protected void OnPropertyChanged( string name )
    {
      if ( PropertyChanged != null )
      {
        PropertyChanged( this, new PropertyChangedEventArgs( name ) );
      }
    }
  }
}
