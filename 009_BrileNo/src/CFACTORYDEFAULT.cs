using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace BrileNo
{
  /// <summary>
  /// Holds the factory-default fields and converts them to and from a binary payload of type 150,
  /// and to text config, macro and command strings. Setters drop values that fail validation. A
  /// rejected assignment keeps the old value and raises no change event.
  /// </summary>
  public class CFACTORYDEFAULT : IFACTORYDEFAULT, INotifyPropertyChanged
  {
    [StructLayout( LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1 )]
		private struct SFACTORYDEFAULT  
		{
			public decimal FACTORYDEFAULT_BXN;
			public decimal FACTORYDEFAULT_MSGL;
			public string FACTORYDEFAULT_MSG;
			public UInt32 ID;
		};
    private SFACTORYDEFAULT _FACTORYDEFAULT;

    public CFACTORYDEFAULT()
    {
      // The struct starts with a null message. Setting it here keeps it non-null even if an
      // override of SetDefaultValues leaves the message alone.
      _FACTORYDEFAULT.FACTORYDEFAULT_MSG = string.Empty;
      SetDefaultValues();
    }

    public CFACTORYDEFAULT(CFACTORYDEFAULT factorydefault)
      : this()
    {
      SetValues(factorydefault);
    }

    ~CFACTORYDEFAULT()
    {
    }

    public decimal FACTORYDEFAULT_BXN
    {
      set
      {
        // An invalid value is ignored without an error. A valid value raises PropertyChanged even
        // when it equals the current one.
        if (IsValidFACTORYDEFAULT_BXN(value))
        {
          _FACTORYDEFAULT.FACTORYDEFAULT_BXN = value;
          OnPropertyChanged("FACTORYDEFAULT_BXN");
        }
      }
      get
      {
        return _FACTORYDEFAULT.FACTORYDEFAULT_BXN;
      }
    }

    public decimal FACTORYDEFAULT_MSGL
    {
      set
      {
        if (IsValidFACTORYDEFAULT_MSGL(value))
        {
          _FACTORYDEFAULT.FACTORYDEFAULT_MSGL = value;
          OnPropertyChanged("FACTORYDEFAULT_MSGL");
        }
      }
      get
      {
        return _FACTORYDEFAULT.FACTORYDEFAULT_MSGL;
      }
    }

    public string FACTORYDEFAULT_MSG
    {
      set
      {
        // A null message or one over 8192 characters is rejected here, so the message is never
        // null once constructed.
        if (IsValidFACTORYDEFAULT_MSG(value))
        {
          _FACTORYDEFAULT.FACTORYDEFAULT_MSG = value;
          OnPropertyChanged("FACTORYDEFAULT_MSG");
        }
      }
      get
      {
        return _FACTORYDEFAULT.FACTORYDEFAULT_MSG;
      }
    }

    public UInt32 ID
    {
      set
      {
        if (IsValidID(value))
        {
          _FACTORYDEFAULT.ID = value;
          OnPropertyChanged("ID");
        }
      }
      get
      {
        return _FACTORYDEFAULT.ID;
      }
    }
    
    public static decimal FACTORYDEFAULT_BXN_Max
    {
      get
      {
        return Constants.FACTORYDEFAULT_BXN_Max;
      }
    }

    public static decimal FACTORYDEFAULT_BXN_Min
    {
      get
      {
        return Constants.FACTORYDEFAULT_BXN_Min;
      }
    }

    public static decimal FACTORYDEFAULT_BXN_Default
    {
      get
      {
        return Constants.FACTORYDEFAULT_BXN_Default;
      }
    }

    public static decimal FACTORYDEFAULT_BXN_Increment
    {
      get
      {
        return Constants.FACTORYDEFAULT_BXN_Increment;
      }
    }

    public static byte FACTORYDEFAULT_BXN_Precision
    {
      get
      {
        return 1;
      }
    }

    public static bool FACTORYDEFAULT_BXN_ReadOnly
    {
      get
      {
        return false;
      }
    }

    public static UInt32 FACTORYDEFAULT_BXN_ArrayCount
    {
      get
      {
        return 0;
      }
    }

    public static string FACTORYDEFAULT_BXN_Description
    {
      get
      {
        return "Box Number";
      }
    }

    public static UInt32 FACTORYDEFAULT_BXN_ParameterNumber
    {
      get
      {
        return Constants.FACTORYDEFAULT_BXN_ParameterNumber;
      }
    }

    public static UInt32 FACTORYDEFAULT_BXN_MaxParameterSize
    {
      get
      {
        return Constants.FACTORYDEFAULT_BXN_MaxParameterSize;
      }
    }

    public static UInt32 FACTORYDEFAULT_BXN_PropertyID
    {
      get
      {
        return Constants.FACTORYDEFAULT_BXN_PropertyID;
      }
    }

    public static decimal FACTORYDEFAULT_MSGL_Max
    {
      get
      {
        return Constants.FACTORYDEFAULT_MSGL_Max;
      }
    }

    public static decimal FACTORYDEFAULT_MSGL_Min
    {
      get
      {
        return Constants.FACTORYDEFAULT_MSGL_Min;
      }
    }

    public static decimal FACTORYDEFAULT_MSGL_Default
    {
      get
      {
        return Constants.FACTORYDEFAULT_MSGL_Default;
      }
    }

    public static decimal FACTORYDEFAULT_MSGL_Increment
    {
      get
      {
        return Constants.FACTORYDEFAULT_MSGL_Increment;
      }
    }

    public static byte FACTORYDEFAULT_MSGL_Precision
    {
      get
      {
        return 1;
      }
    }

    public static bool FACTORYDEFAULT_MSGL_ReadOnly
    {
      get
      {
        return false;
      }
    }

    public static UInt32 FACTORYDEFAULT_MSGL_ArrayCount
    {
      get
      {
        return 0;
      }
    }

    public static string FACTORYDEFAULT_MSGL_Description
    {
      get
      {
        return "Message Length";
      }
    }

    public static UInt32 FACTORYDEFAULT_MSGL_ParameterNumber
    {
      get
      {
        return Constants.FACTORYDEFAULT_MSGL_ParameterNumber;
      }
    }

    public static UInt32 FACTORYDEFAULT_MSGL_MaxParameterSize
    {
      get
      {
        return Constants.FACTORYDEFAULT_MSGL_MaxParameterSize;
      }
    }

    public static UInt32 FACTORYDEFAULT_MSGL_PropertyID
    {
      get
      {
        return Constants.FACTORYDEFAULT_MSGL_PropertyID;
      }
    }

    public static UInt32 FACTORYDEFAULT_MSG_Max
    {
      get
      {
        return Constants.FACTORYDEFAULT_MSG_Max;
      }
    }

    public static UInt32 FACTORYDEFAULT_MSG_Min
    {
      get
      {
        return Constants.FACTORYDEFAULT_MSG_Min;
      }
    }

    public static UInt32 FACTORYDEFAULT_MSG_Default
    {
      get
      {
        return Constants.FACTORYDEFAULT_MSG_Default;
      }
    }

    public static UInt32 FACTORYDEFAULT_MSG_Increment
    {
      get
      {
        return Constants.FACTORYDEFAULT_MSG_Increment;
      }
    }

    public static byte FACTORYDEFAULT_MSG_Precision
    {
      get
      {
        return 1;
      }
    }

    public static bool FACTORYDEFAULT_MSG_ReadOnly
    {
      get
      {
        return false;
      }
    }

    public static UInt32 FACTORYDEFAULT_MSG_ArrayCount
    {
      get
      {
        return 0;
      }
    }

    public static string FACTORYDEFAULT_MSG_Description
    {
      get
      {
        return "Message";
      }
    }

    public static UInt32 FACTORYDEFAULT_MSG_ParameterNumber
    {
      get
      {
        return Constants.FACTORYDEFAULT_MSG_ParameterNumber;
      }
    }

    public static UInt32 FACTORYDEFAULT_MSG_MaxParameterSize
    {
      get
      {
        return Constants.FACTORYDEFAULT_MSG_MaxParameterSize;
      }
    }

    public static UInt32 FACTORYDEFAULT_MSG_PropertyID
    {
      get
      {
        return Constants.FACTORYDEFAULT_MSG_PropertyID;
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
      FACTORYDEFAULT_BXN = 0;
      FACTORYDEFAULT_MSGL = 0;
      FACTORYDEFAULT_MSG = "";
      ID = 0;
    }

    /// <summary>
    /// Copies through the setters, so every value passes validation again.
    /// </summary>
    public void SetValues( CFACTORYDEFAULT factorydefault )
    {
      FACTORYDEFAULT_BXN = factorydefault.FACTORYDEFAULT_BXN;
      FACTORYDEFAULT_MSGL = factorydefault.FACTORYDEFAULT_MSGL;
      FACTORYDEFAULT_MSG = factorydefault.FACTORYDEFAULT_MSG;
      ID = factorydefault.ID;
    }

    override public bool Equals( object other)
    {
      return (other is CFACTORYDEFAULT) && _FACTORYDEFAULT.FACTORYDEFAULT_BXN == ((CFACTORYDEFAULT)other)._FACTORYDEFAULT.FACTORYDEFAULT_BXN && _FACTORYDEFAULT.FACTORYDEFAULT_MSGL == ((CFACTORYDEFAULT)other)._FACTORYDEFAULT.FACTORYDEFAULT_MSGL && _FACTORYDEFAULT.FACTORYDEFAULT_MSG == ((CFACTORYDEFAULT)other)._FACTORYDEFAULT.FACTORYDEFAULT_MSG && _FACTORYDEFAULT.ID == ((CFACTORYDEFAULT)other)._FACTORYDEFAULT.ID;
    }

    override public int GetHashCode()
    {
      return base.GetHashCode();
    }
    
    public virtual bool IsValid()
    {
      return IsValidFACTORYDEFAULT_BXN(_FACTORYDEFAULT.FACTORYDEFAULT_BXN) || IsValidFACTORYDEFAULT_MSGL(_FACTORYDEFAULT.FACTORYDEFAULT_MSGL) || IsValidFACTORYDEFAULT_MSG(_FACTORYDEFAULT.FACTORYDEFAULT_MSG) || IsValidID(_FACTORYDEFAULT.ID);
    }
    
    /// <summary>
    /// Binary layout, in order: 4-byte decimal box number, 4-byte decimal message length, the message
    /// as a nested string payload, then a 4-byte ID. BitConverter uses the machine byte order.
    /// Returns false if any step throws, and the payload then holds whatever was built so far.
    /// </summary>
    public virtual bool GetPayloadData(out C1Packet.SPayload payload)
    {
      bool retValue=true;
      
      C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.FACTORYDEFAULT, 2);
      
      try
      {
        C1Packet.SPayload factorydefault_msg =  C1Packet.CreateStringPayload(_FACTORYDEFAULT.FACTORYDEFAULT_MSG, 0);
        UInt32 i = 0;
        // Three 4-byte fields plus the nested message. A nested length of 20 gives a 32-byte
        // buffer.
        UInt32 len = (4 + 4 + factorydefault_msg.Header.PayloadLength + 4); 
         
        payload.Payload = new byte[len];

        System.BitConverter.GetBytes((float)_FACTORYDEFAULT.FACTORYDEFAULT_BXN).CopyTo(payload.Payload, i);
        i += sizeof(float);

        System.BitConverter.GetBytes((float)_FACTORYDEFAULT.FACTORYDEFAULT_MSGL).CopyTo(payload.Payload, i);
        i += sizeof(float);

        C1Packet.PayloadToByteArray(factorydefault_msg).CopyTo(payload.Payload, i);
        i += factorydefault_msg.Header.PayloadLength;

        System.BitConverter.GetBytes(_FACTORYDEFAULT.ID).CopyTo(payload.Payload, i);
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
    /// Reads the fields in the same order GetPayloadData writes them, so the two must change
    /// together. Any type other than 150 returns false without touching the object. A value that
    /// fails validation is dropped silently. An exception partway leaves the earlier fields already
    /// updated.
    /// </summary>
    public virtual bool SetPayloadData( C1Packet.SPayload payload, bool isCopy = false)
    {
      bool retValue = true;

      if ( payload.Header.PayloadType == (ushort)Constants.EDataType.FACTORYDEFAULT )
      {
        try
        {
          UInt32 i = 0;
          
          this.FACTORYDEFAULT_BXN = (decimal)BitConverter.ToSingle( payload.Payload, (int)i);
          i += sizeof(float);

          this.FACTORYDEFAULT_MSGL = (decimal)BitConverter.ToSingle( payload.Payload, (int)i);
          i += sizeof(float);

          // Advances i past the nested message so the ID read starts right after it.
          C1Packet.SPayload factorydefault_msg = C1Packet.ByteArrayToPayload(payload.Payload, ref i);
          this.FACTORYDEFAULT_MSG = Encoding.UTF8.GetString(factorydefault_msg.Payload);
          
          // With isCopy set the ID is not read, so the object keeps its own ID.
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
            
    /// <summary>
    /// The default prefix is "0,&lt;ID&gt;,". With ID 5 and box number 12.5 the first line reads
    /// "0,5,0,0,12.5".
    /// </summary>
    public virtual void GetEPAConfigString(ref string configString)
    {
      string configBeginning = string.Format("{0},{1},", Constants.FACTORYDEFAULT_BlockNumber, ID);
      GetEPAConfigString(configBeginning, ref configString);
    }
    
    /// <summary>
    /// Appends one CRLF-terminated line per field: prefix, sub-block, parameter number, value. The
    /// caller must clear configString when a fresh string is wanted. Numbers are formatted with the
    /// current culture.
    /// </summary>
    public virtual void GetEPAConfigString(string configBeginning, ref string configString)
    {
      configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.FACTORYDEFAULT_BlockNumber, Constants.FACTORYDEFAULT_BXN_ParameterNumber, FACTORYDEFAULT_BXN);
      configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.FACTORYDEFAULT_BlockNumber, Constants.FACTORYDEFAULT_MSGL_ParameterNumber, FACTORYDEFAULT_MSGL);
      configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.FACTORYDEFAULT_BlockNumber, Constants.FACTORYDEFAULT_MSG_ParameterNumber, FACTORYDEFAULT_MSG);
    }
     
    /// <summary>
    /// Overwrites configString rather than appending.
    /// </summary>
    public virtual void GetEPAGroupConfigString(ref string configString)
    {
      configString = string.Format("{0},{1}", Constants.FACTORYDEFAULT_BlockNumber, ID);
    }

    /// <summary>
    /// Only sub-block 0 with parameter 0, 1 or 2 sets macrostring. Any other pair leaves it
    /// unchanged.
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
              macrostring = string.Format("{0},{1}", prefix, FACTORYDEFAULT_BXN);
              break;
            case 1:
              macrostring = string.Format("{0},{1}", prefix, FACTORYDEFAULT_MSGL);
              break;
            case 2:
              macrostring = string.Format("{0},{1}", prefix, FACTORYDEFAULT_MSG); 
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
      // Counts only the two fixed 4-byte numbers: 4 + 4 + 0 + 0 gives "8", since the message and
      // ID have a maximum size of 0.
      UInt32 epaPayloadLength = FACTORYDEFAULT_BXN_MaxParameterSize + FACTORYDEFAULT_MSGL_MaxParameterSize + FACTORYDEFAULT_MSG_MaxParameterSize + ID_MaxParameterSize;
      
      payloadLength = string.Format("{0}", epaPayloadLength);
    }
    
    /// <summary>
    /// Appends the two numbers at their maximum parameter size, then the raw message.
    /// SetEPACommandPayload reads them back in this order.
    /// </summary>
    public virtual void GetEPACommandPayload( ref string payload )
    {
      payload += C1Packet.ConvertNumberToString((double)FACTORYDEFAULT_BXN, FACTORYDEFAULT_BXN_MaxParameterSize, FACTORYDEFAULT_BXN.ToString().Length);
      payload += C1Packet.ConvertNumberToString((double)FACTORYDEFAULT_MSGL, FACTORYDEFAULT_MSGL_MaxParameterSize, FACTORYDEFAULT_MSGL.ToString().Length);
      payload += FACTORYDEFAULT_MSG;
    }
    
    public virtual void SetEPACommandPayload( string payload )
    {
      int start = 0;
      
      // start advances past each number, so whatever remains after both becomes the message.
      FACTORYDEFAULT_BXN = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref start, FACTORYDEFAULT_BXN_MaxParameterSize));
      FACTORYDEFAULT_MSGL = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref start, FACTORYDEFAULT_MSGL_MaxParameterSize));
      FACTORYDEFAULT_MSG = payload.Substring(start);
    }

    /// <summary>
    /// Compares in thousandths rounded to whole numbers. The range is -999000 to 9999000, and the
    /// value must be a multiple of 10, the 0.01 increment. 12.34 gives 12340 and passes; 0.015
    /// gives 15 and fails. NaN or a huge value makes Convert.ToInt64 throw OverflowException
    /// instead of returning false.
    /// </summary>
    protected bool IsValidFACTORYDEFAULT_BXN( decimal factorydefault_bxn )
    {
      bool isValid = true;
      
      if( Convert.ToInt64(factorydefault_bxn * 1000m) < Convert.ToInt64(-999m * 1000m) 
          || Convert.ToInt64(factorydefault_bxn * 1000m) > Convert.ToInt64(9999m * 1000m) )
      {
        isValid = false;
      } 
      else if( Convert.ToInt64(factorydefault_bxn * 1000m) % Convert.ToInt64(((CFACTORYDEFAULT.FACTORYDEFAULT_BXN_Increment * 1000m))) != 0 
        && factorydefault_bxn != 9999m )
      {
        isValid = false;
      }

      return isValid;
    }

    /// <summary>
    /// Same rule as the box number check.
    /// </summary>
    protected bool IsValidFACTORYDEFAULT_MSGL( decimal factorydefault_msgl )
    {
      bool isValid = true;
      
      if( Convert.ToInt64(factorydefault_msgl * 1000m) < Convert.ToInt64(-999m * 1000m) 
          || Convert.ToInt64(factorydefault_msgl * 1000m) > Convert.ToInt64(9999m * 1000m) )
      {
        isValid = false;
      } 
      else if( Convert.ToInt64(factorydefault_msgl * 1000m) % Convert.ToInt64(((CFACTORYDEFAULT.FACTORYDEFAULT_MSGL_Increment * 1000m))) != 0 
        && factorydefault_msgl != 9999m )
      {
        isValid = false;
      }

      return isValid;
    }

    /// <summary>
    /// Limits the length in characters, not encoded bytes.
    /// </summary>
    protected bool IsValidFACTORYDEFAULT_MSG( string factorydefault_msg )
    {
      bool isValid = true;
      if ( factorydefault_msg == null 
           || factorydefault_msg.Length < 0 
           || factorydefault_msg.Length > 8192 )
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
