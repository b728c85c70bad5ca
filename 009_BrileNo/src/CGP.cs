using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace BrileNo
{
  /// <summary>
  /// Holds the general-purpose message fields and converts them to and from a binary payload of
  /// type 153, and to text config, macro and command strings. Setters ignore values that fail
  /// validation, keeping the old value without raising a change event.
  /// </summary>
  public class CGP : IGP, INotifyPropertyChanged
  {
    [StructLayout( LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1 )]
		private struct SGP  
		{
			public decimal GP_EN;
			public decimal GP_MSGL;
			public string GP_MSG;
			public UInt32 ID;
		};
    private SGP _GP;

    public CGP()
    {
      // Keeps the message non-null even if an override of SetDefaultValues does not set it.
      _GP.GP_MSG = string.Empty;
      SetDefaultValues();
    }

    public CGP(CGP gp)
      : this()
    {
      SetValues(gp);
    }

    ~CGP()
    {
    }

    public decimal GP_EN
    {
      set
      {
        if (IsValidGP_EN(value))
        {
          _GP.GP_EN = value;
          OnPropertyChanged("GP_EN");
        }
      }
      get
      {
        return _GP.GP_EN;
      }
    }

    public decimal GP_MSGL
    {
      set
      {
        if (IsValidGP_MSGL(value))
        {
          _GP.GP_MSGL = value;
          OnPropertyChanged("GP_MSGL");
        }
      }
      get
      {
        return _GP.GP_MSGL;
      }
    }

    public string GP_MSG
    {
      set
      {
        // A null message or one longer than 8192 characters is dropped here.
        if (IsValidGP_MSG(value))
        {
          _GP.GP_MSG = value;
          OnPropertyChanged("GP_MSG");
        }
      }
      get
      {
        return _GP.GP_MSG;
      }
    }

    public UInt32 ID
    {
      set
      {
        if (IsValidID(value))
        {
          _GP.ID = value;
          OnPropertyChanged("ID");
        }
      }
      get
      {
        return _GP.ID;
      }
    }
    
    public static decimal GP_EN_Max
    {
      get
      {
        return Constants.GP_EN_Max;
      }
    }

    public static decimal GP_EN_Min
    {
      get
      {
        return Constants.GP_EN_Min;
      }
    }

    public static decimal GP_EN_Default
    {
      get
      {
        return Constants.GP_EN_Default;
      }
    }

    public static decimal GP_EN_Increment
    {
      get
      {
        return Constants.GP_EN_Increment;
      }
    }

    public static byte GP_EN_Precision
    {
      get
      {
        return 1;
      }
    }

    public static bool GP_EN_ReadOnly
    {
      get
      {
        return false;
      }
    }

    public static UInt32 GP_EN_ArrayCount
    {
      get
      {
        return 0;
      }
    }

    public static string GP_EN_Description
    {
      get
      {
        return "Event Number";
      }
    }

    public static UInt32 GP_EN_ParameterNumber
    {
      get
      {
        return Constants.GP_EN_ParameterNumber;
      }
    }

    public static UInt32 GP_EN_MaxParameterSize
    {
      get
      {
        return Constants.GP_EN_MaxParameterSize;
      }
    }

    public static UInt32 GP_EN_PropertyID
    {
      get
      {
        return Constants.GP_EN_PropertyID;
      }
    }

    public static decimal GP_MSGL_Max
    {
      get
      {
        return Constants.GP_MSGL_Max;
      }
    }

    public static decimal GP_MSGL_Min
    {
      get
      {
        return Constants.GP_MSGL_Min;
      }
    }

    public static decimal GP_MSGL_Default
    {
      get
      {
        return Constants.GP_MSGL_Default;
      }
    }

    public static decimal GP_MSGL_Increment
    {
      get
      {
        return Constants.GP_MSGL_Increment;
      }
    }

    public static byte GP_MSGL_Precision
    {
      get
      {
        return 1;
      }
    }

    public static bool GP_MSGL_ReadOnly
    {
      get
      {
        return false;
      }
    }

    public static UInt32 GP_MSGL_ArrayCount
    {
      get
      {
        return 0;
      }
    }

    public static string GP_MSGL_Description
    {
      get
      {
        return "Message Length";
      }
    }

    public static UInt32 GP_MSGL_ParameterNumber
    {
      get
      {
        return Constants.GP_MSGL_ParameterNumber;
      }
    }

    public static UInt32 GP_MSGL_MaxParameterSize
    {
      get
      {
        return Constants.GP_MSGL_MaxParameterSize;
      }
    }

    public static UInt32 GP_MSGL_PropertyID
    {
      get
      {
        return Constants.GP_MSGL_PropertyID;
      }
    }

    public static UInt32 GP_MSG_Max
    {
      get
      {
        return Constants.GP_MSG_Max;
      }
    }

    public static UInt32 GP_MSG_Min
    {
      get
      {
        return Constants.GP_MSG_Min;
      }
    }

    public static UInt32 GP_MSG_Default
    {
      get
      {
        return Constants.GP_MSG_Default;
      }
    }

    public static UInt32 GP_MSG_Increment
    {
      get
      {
        return Constants.GP_MSG_Increment;
      }
    }

    public static byte GP_MSG_Precision
    {
      get
      {
        return 1;
      }
    }

    public static bool GP_MSG_ReadOnly
    {
      get
      {
        return false;
      }
    }

    public static UInt32 GP_MSG_ArrayCount
    {
      get
      {
        return 0;
      }
    }

    public static string GP_MSG_Description
    {
      get
      {
        return "Message";
      }
    }

    public static UInt32 GP_MSG_ParameterNumber
    {
      get
      {
        return Constants.GP_MSG_ParameterNumber;
      }
    }

    public static UInt32 GP_MSG_MaxParameterSize
    {
      get
      {
        return Constants.GP_MSG_MaxParameterSize;
      }
    }

    public static UInt32 GP_MSG_PropertyID
    {
      get
      {
        return Constants.GP_MSG_PropertyID;
      }
    }

    public static UInt32 ID_Max
    {
      get
      {
        return Constants.ID_Max;
      }
    }

    public static UInt32 ID_Min
    {
      get
      {
        return Constants.ID_Min;
      }
    }

    public static UInt32 ID_Default
    {
      get
      {
        return Constants.ID_Default;
      }
    }

    public static UInt32 ID_Increment
    {
      get
      {
        return Constants.ID_Increment;
      }
    }

    public static byte ID_Precision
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
        return "";
      }
    }

    public static UInt32 ID_ParameterNumber
    {
      get
      {
        return Constants.ID_ParameterNumber;
      }
    }

    public static UInt32 ID_MaxParameterSize
    {
      get
      {
        return Constants.ID_MaxParameterSize;
      }
    }

    public static UInt32 ID_PropertyID
    {
      get
      {
        return Constants.ID_PropertyID;
      }
    }
    
    public virtual void SetDefaultValues()
    {
      GP_EN = 0;
      GP_MSGL = 0;
      GP_MSG = "";
      ID = 0;
    }

    /// <summary>
    /// Goes through the setters, so each value is validated again.
    /// </summary>
    public void SetValues( CGP gp )
    {
      GP_EN = gp.GP_EN;
      GP_MSGL = gp.GP_MSGL;
      GP_MSG = gp.GP_MSG;
      ID = gp.ID;
    }

    override public bool Equals( object other)
    {
      return (other is CGP) && _GP.GP_EN == ((CGP)other)._GP.GP_EN && _GP.GP_MSGL == ((CGP)other)._GP.GP_MSGL && _GP.GP_MSG == ((CGP)other)._GP.GP_MSG && _GP.ID == ((CGP)other)._GP.ID;
    }

    override public int GetHashCode()
    {
      return base.GetHashCode();
    }
    
    public virtual bool IsValid()
    {
      return IsValidGP_EN(_GP.GP_EN) || IsValidGP_MSGL(_GP.GP_MSGL) || IsValidGP_MSG(_GP.GP_MSG) || IsValidID(_GP.ID);
    }
    
    /// <summary>
    /// Layout mirrors SetPayloadData: 4-byte decimal event number, 4-byte decimal message length,
    /// nested string payload for the message, then a 4-byte ID, all in machine byte order. Any
    /// exception makes it return false with a partly filled payload.
    /// </summary>
    public virtual bool GetPayloadData(out C1Packet.SPayload payload)
    {
      bool retValue=true;
      
      C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.GP, 2);
      
      try
      {
        C1Packet.SPayload gp_msg =  C1Packet.CreateStringPayload(_GP.GP_MSG, 0);
        UInt32 i = 0;
        // 12 bytes of fixed fields plus the nested message length.
        UInt32 len = (4 + 4 + gp_msg.Header.PayloadLength + 4); 
         
        payload.Payload = new byte[len];

        System.BitConverter.GetBytes((float)_GP.GP_EN).CopyTo(payload.Payload, i);
        i += sizeof(float);

        System.BitConverter.GetBytes((float)_GP.GP_MSGL).CopyTo(payload.Payload, i);
        i += sizeof(float);

        C1Packet.PayloadToByteArray(gp_msg).CopyTo(payload.Payload, i);
        i += gp_msg.Header.PayloadLength;

        System.BitConverter.GetBytes(_GP.ID).CopyTo(payload.Payload, i);
        i += sizeof(UInt32);

        C1Packet.CalculatePayloadLength(ref payload);
      }
      catch
      {
        retValue = false;
      }

      return retValue;
    }
    
    /// <summary>
    /// Any type other than 153 is rejected and the object left untouched. Fields are assigned as
    /// they are read, so an exception partway leaves the earlier ones changed. Invalid values are
    /// skipped silently.
    /// </summary>
    public virtual bool SetPayloadData( C1Packet.SPayload payload, bool isCopy = false)
    {
      bool retValue = true;

      if ( payload.Header.PayloadType == (ushort)Constants.EDataType.GP )
      {
        try
        {
          UInt32 i = 0;
          
          this.GP_EN = (decimal)BitConverter.ToSingle( payload.Payload, (int)i);
          i += sizeof(float);

          this.GP_MSGL = (decimal)BitConverter.ToSingle( payload.Payload, (int)i);
          i += sizeof(float);

          C1Packet.SPayload gp_msg = C1Packet.ByteArrayToPayload(payload.Payload, ref i);
          this.GP_MSG = Encoding.UTF8.GetString(gp_msg.Payload);
          
          // A copy keeps its current ID instead of taking the one in the payload.
          if (!isCopy)
          {
            this.ID = BitConverter.ToUInt32( payload.Payload, (int)i );
            i += sizeof(UInt32);
          }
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
            
    public virtual void GetEPAConfigString(ref string configString)
    {
      string configBeginning = string.Format("{0},{1},", Constants.GP_BlockNumber, ID);
      GetEPAConfigString(configBeginning, ref configString);
    }
    
    /// <summary>
    /// Appends "prefix0,param,value\r\n" lines for parameters 0 to 2. No line is written for the
    /// ID.
    /// </summary>
    public virtual void GetEPAConfigString(string configBeginning, ref string configString)
    {
      configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.GP_BlockNumber, Constants.GP_EN_ParameterNumber, GP_EN);
      configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.GP_BlockNumber, Constants.GP_MSGL_ParameterNumber, GP_MSGL);
      configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.GP_BlockNumber, Constants.GP_MSG_ParameterNumber, GP_MSG);
    }
     
    /// <summary>
    /// Replaces configString with "0,&lt;ID&gt;".
    /// </summary>
    public virtual void GetEPAGroupConfigString(ref string configString)
    {
      configString = string.Format("{0},{1}", Constants.GP_BlockNumber, ID);
    }

    /// <summary>
    /// Sets macrostring only for sub-block 0 with parameters 0 to 2.
    /// </summary>
    public virtual void GetEPAMacroString( string prefix, UInt32 subBlockNumber, 
        UInt32 parameterNumber, ref string macrostring )
    {
      string macroName = string.Format( "{0},{1},{2},", prefix, subBlockNumber, parameterNumber );

      switch( subBlockNumber )
      {
        case 0:
          switch( parameterNumber )
          {
            case 0:
              macrostring = string.Format("{0},{1}", prefix, GP_EN);
              break;
            case 1:
              macrostring = string.Format("{0},{1}", prefix, GP_MSGL);
              break;
            case 2:
              macrostring = string.Format("{0},{1}", prefix, GP_MSG); 
              break;
            default:
              break;
          }
          break;
        default:
          break;
      }
    }

    public virtual void GetEPAPayloadLength(ref string payloadLength)
    {
      // Evaluates to 8, since only the event number and message length have a nonzero maximum
      // size.
      UInt32 epaPayloadLength = GP_EN_MaxParameterSize + GP_MSGL_MaxParameterSize + GP_MSG_MaxParameterSize + ID_MaxParameterSize;
      
      payloadLength = string.Format("{0}", epaPayloadLength);
    }
    
    public virtual void GetEPACommandPayload( ref string payload )
    {
      payload += C1Packet.ConvertNumberToString((double)GP_EN, GP_EN_MaxParameterSize, GP_EN.ToString().Length);
      payload += C1Packet.ConvertNumberToString((double)GP_MSGL, GP_MSGL_MaxParameterSize, GP_MSGL.ToString().Length);
      payload += GP_MSG;
    }
    
    /// <summary>
    /// Parses in the order GetEPACommandPayload writes. The text left after both numbers is the
    /// message.
    /// </summary>
    public virtual void SetEPACommandPayload( string payload )
    {
      int start = 0;
      
      GP_EN = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref start, GP_EN_MaxParameterSize));
      GP_MSGL = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref start, GP_MSGL_MaxParameterSize));
      GP_MSG = payload.Substring(start);
    }

    /// <summary>
    /// The value times 1000, rounded, must lie in -999000..9999000 and be divisible by 10, the 0.01
    /// step. 1.5 passes as 1500; 1.505 fails as 1505. NaN or overflow throws from Convert.ToInt64.
    /// </summary>
    protected bool IsValidGP_EN( decimal gp_en )
    {
      bool isValid = true;
      
      if( Convert.ToInt64(gp_en * 1000m) < Convert.ToInt64(-999m * 1000m) 
          || Convert.ToInt64(gp_en * 1000m) > Convert.ToInt64(9999m * 1000m) )
      {
        isValid = false;
      } 
      else if( Convert.ToInt64(gp_en * 1000m) % Convert.ToInt64(((CGP.GP_EN_Increment * 1000m))) != 0 
        && gp_en != 9999m )
      {
        isValid = false;
      }

      return isValid;
    }

    /// <summary>
    /// Same check as the event number.
    /// </summary>
    protected bool IsValidGP_MSGL( decimal gp_msgl )
    {
      bool isValid = true;
      
      if( Convert.ToInt64(gp_msgl * 1000m) < Convert.ToInt64(-999m * 1000m) 
          || Convert.ToInt64(gp_msgl * 1000m) > Convert.ToInt64(9999m * 1000m) )
      {
        isValid = false;
      } 
      else if( Convert.ToInt64(gp_msgl * 1000m) % Convert.ToInt64(((CGP.GP_MSGL_Increment * 1000m))) != 0 
        && gp_msgl != 9999m )
      {
        isValid = false;
      }

      return isValid;
    }

    /// <summary>
    /// Counts UTF-16 characters, not bytes.
    /// </summary>
    protected bool IsValidGP_MSG( string gp_msg )
    {
      bool isValid = true;
      if ( gp_msg == null 
           || gp_msg.Length < 0 
           || gp_msg.Length > 8192 )
      {
        isValid = false;
      }

      return isValid;
    }

    protected bool IsValidID( UInt32 id )
    {
      bool isValid = true;
      if( id < 0 || id > 4294967040 )
      {
        isValid = false;
      }
      else if( ( id - 0 ) % 1 != 0 && id != 4294967040 )
      {
        isValid = false;
      }

      return isValid;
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
