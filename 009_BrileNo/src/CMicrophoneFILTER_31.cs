/*
 * Keeps one unsigned ID for a microphone filter block and converts it to and from a clamped
 * property, a four-byte packet payload and comma-separated EPA configuration strings. All state
 * sits in one packed struct. The ID setter is the single write path, so the constructors,
 * SetValues, SetDefaultValues and SetPayloadData all clamp the value and raise PropertyChanged for
 * "ID". GetPayloadData writes the ID at offset 0, and SetPayloadData reads it back from offset 0
 * only when the header carries this class's data type.
 */
#region
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

#endregion

namespace BrileNo
{
  public class CMicrophoneFILTER_31 : IMicrophoneFILTER_31, INotifyPropertyChanged
  {
    ////////////////////////////////////////////////////////////////////////////////////////
    //
    //   Data
    //
    ////////////////////////////////////////////////////////////////////////////////////////
    #region Data

    [StructLayoutAttribute(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    private struct SMicrophoneFILTER_31
    {
      /// <summary>
      /// With sequential layout and Pack = 1, this lone field makes the struct exactly four bytes,
      /// the same size GetPayloadData writes.
      /// </summary>
      public uint ID;
    };
    /// <summary>
    /// Equals and IsValid read this directly, without going through the setter.
    /// </summary>
    private SMicrophoneFILTER_31 _MicrophoneFILTER_31;

    #endregion // Data


    ////////////////////////////////////////////////////////////////////////////////////////
    //
    //   Constructors/Destructors
    //
    ////////////////////////////////////////////////////////////////////////////////////////
    #region Constructors/Destructors

    public CMicrophoneFILTER_31()
    {
      // SetDefaultValues is virtual, so a derived override runs before the derived constructor
      // body; no handler is attached yet, so the PropertyChanged raised here reaches nobody.
      SetDefaultValues();
    }

    public CMicrophoneFILTER_31(CMicrophoneFILTER_31 microphonefilter_31)
      : this()
    {
      // The defaults are applied first, then the source's ID is copied through the setter; a null
      // source throws NullReferenceException.
      SetValues(microphonefilter_31);
    }

    ~CMicrophoneFILTER_31()
    {
    }

    #endregion // Constructors/Destructors


    ////////////////////////////////////////////////////////////////////////////////////////
    //
    //   Public Properties
    //
    ////////////////////////////////////////////////////////////////////////////////////////
    #region Properties

    public uint ID
    {
      get { return _MicrophoneFILTER_31.ID; }
      set
      {
        uint tempValue = value;
        // Values above ID_Max are pulled down to it, so 0xFFFFFFFF is stored as 0xFFFFFF00; every
        // value leaving this clamp passes IsValidID, so each assignment is stored.
        if (tempValue > 0XFFFFFF00)
        {
          tempValue = 0XFFFFFF00;
        }
        if (tempValue < 0)
        {
          tempValue = 0;
        }

        if (IsValidID(tempValue))
        {
          _MicrophoneFILTER_31.ID = tempValue;
          // Raised on every assignment, even when the value is unchanged.
          OnPropertyChanged("ID");
        }
      }
    }  // TYPE: uint32

    #endregion // Properties


    ////////////////////////////////////////////////////////////////////////////////////////
    //
    //   Static Properties
    //
    ////////////////////////////////////////////////////////////////////////////////////////
    #region Static Properties

    public static uint ID_Max
    {
      get { return 0XFFFFFF00; }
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
      get
      {
        return 1;
      }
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
      get
      {
        return "";
      }
    }

    public static uint ID_ParameterNumber
    {
      get { return 0; }
    }
    
    public static uint ID_MaxParameterSize
    {
      get { return 0; }
    }
    
    public static uint ID_PropertyID
    {
      get { return 286; }
    }
    

    #endregion // Static Properties


    ////////////////////////////////////////////////////////////////////////////////////////
    //
    //   Public Functions
    //
    ////////////////////////////////////////////////////////////////////////////////////////
    #region Public Functions

    public virtual void SetDefaultValues()
    {
      // Uses the setter, so a reset also raises PropertyChanged.
      ID = CMicrophoneFILTER_31.ID_Default;
    }
    
    public void SetValues(CMicrophoneFILTER_31 microphonefilter_31)
    {
      ID = microphonefilter_31.ID;
    }

    public override bool Equals(object other)
    {
      bool bEquals = false;

      // The as-cast lets derived instances compare equal by ID; null or any other type gives
      // false.
      CMicrophoneFILTER_31 comparer = other as CMicrophoneFILTER_31;
      if (comparer != null)
      {
        bEquals =
          (_MicrophoneFILTER_31.ID == comparer._MicrophoneFILTER_31.ID);
      }

      return bEquals;
    }

    public override int GetHashCode()
    {
      return base.GetHashCode();
    }

    public virtual bool IsValid()
    {
      bool bValid =
        IsValidID(_MicrophoneFILTER_31.ID);
      return bValid;
    }


    // This is the packet data payload
    public virtual bool GetPayloadData(out C1Packet.SPayload payload)
    {
      bool success = true;

      // The out parameter is set before the try, so the caller gets an initialized payload even
      // when the result is false.
      C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.MicrophoneFILTER_31, 2);

      try
      {
        uint pos = 0;
        uint payloadSize = sizeof(uint);
        payload.Payload = new byte[payloadSize];

        // BitConverter follows the host byte order; on a little-endian machine, ID 0x01020304
        // becomes bytes 04 03 02 01.
        BitConverter.GetBytes(_MicrophoneFILTER_31.ID).CopyTo(payload.Payload, pos); 
        pos += sizeof(uint);
        C1Packet.CalculatePayloadLength(ref payload);
      }
      catch
      {
        // Any exception, including one from CalculatePayloadLength, is reported only through the
        // false result.
        success = false;
      }
      return success;
    }

    // This is the packet data payload
    public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
    {
      bool success = true;

      // A payload tagged with another data type is rejected and ID is left alone.
      if (payload.Header.PayloadType == (ushort)Constants.EDataType.MicrophoneFILTER_31)
      {
        try
        {
          uint pos = 0;
          // When isCopy is set, ID is not changed, but the call still returns true if the type
          // matches.
          if (!isCopy)
          {
            // Reads four bytes at offset 0; a null or shorter Payload array throws, and the catch
            // turns that into false.
            ID = BitConverter.ToUInt32(payload.Payload, (int)pos);
          }
          pos += sizeof(uint);
        }
        catch
        {
          success = false;
        }
      }
      else
      {
        success = false;
      }
      return success;
    }
    

    public virtual void GetEPAConfigString(ref string configString)
    {
      // Get the beginning part
      string configBeginning = String.Format("{0},{1},", Constants.MicrophoneFILTER_31_BlockNumber, ID);
      // The two-argument overload is empty in this class, so configString keeps its incoming value
      // unless a subclass overrides it; ID 5 gives a prefix ending in ",5,".
      GetEPAConfigString(configBeginning, ref configString);
    }

    public virtual void GetEPAConfigString(string configBeginning, ref string configString)
    {
      // need to be filled in by child classes!
    }

    public virtual void GetEPAGroupConfigString(ref string configString)
    {
      // Unlike the config prefix, this has no trailing comma and replaces configString outright.
      configString = String.Format("{0},{1}", Constants.MicrophoneFILTER_31_BlockNumber, ID);
    }

    // Macro string
    public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
    {
      string tmpEPAMacroString;
      // Prefix "P", sub-block 2 and parameter 7 format as "P,2,7,".
      tmpEPAMacroString = String.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
    }

    // This represents EPAOutputMessage payloadLength
    public virtual void GetEPAPayloadLength(ref string payloadLength)
    {
      uint payloadLengthUint = ID_MaxParameterSize;
      // ID_MaxParameterSize is 0, so payloadLength is always set to "0".
      payloadLength = String.Format("{0}", payloadLengthUint);
    }

    // This is command subblock payload
    public virtual void GetEPACommandPayload(ref string payload)
    {
      // Do nothing. This is a send only object.
    }

    public virtual void SetEPACommandPayload(string payload)
    {
      // Do nothing. This is a send only object.
    }

    #endregion // Public Functions


    ////////////////////////////////////////////////////////////////////////////////////////
    //
    //   Protected Functions
    //
    ////////////////////////////////////////////////////////////////////////////////////////
    #region Protected Functions

    protected bool IsValidID(uint id)
    {
      bool bIsValid = true;

      // Only values above 0xFFFFFF00, the same bound as ID_Max, are rejected.
      if ((id < 0 || id > 0XFFFFFF00)) bIsValid = false;
      else if ((id - 0) % 1 != 0 && id != 0XFFFFFF00) bIsValid = false;

      return bIsValid;
    }
    #endregion // Protected Functions


    ////////////////////////////////////////////////////////////////////////////////////////
    //
    //   INotifyPropertyChanged Members
    //
    ////////////////////////////////////////////////////////////////////////////////////////
    #region INotifyPropertyChanged Members

    public event PropertyChangedEventHandler PropertyChanged;

    protected void OnPropertyChanged(
      string name)
    {
      // Checks for subscribers first, because invoking a null event throws.
      if (PropertyChanged != null)
      {
        PropertyChanged(this, new PropertyChangedEventArgs(name));
      }
    }

    #endregion // INotifyPropertyChanged
  }
}
