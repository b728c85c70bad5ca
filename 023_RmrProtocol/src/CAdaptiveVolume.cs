using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

#if __MonoCS__
#endif
using RmrProtocol;

namespace RmrProtocol
{
  public class CAdaptiveVolume : IAdaptiveVolume, INotifyPropertyChanged
  {
    /// <summary>
    /// AdaptiveVolumeRatio will set the ratio at which the adaptive volume is applied.
    /// The Max:  Max AdaptiveVolumeRatio Value
    /// The Min:  Min AdaptiveVolumeRatio Value
    /// Default:  Default AdaptiveVolumeRatio Value
    /// Increment:  Amount to increment or decrement the value
    /// Precision:  Decimal Places of Precision
    /// Units:  N/A
    /// ArrayCount:  None
    /// </summary>
    public byte AdaptiveVolumeRatio
    {
      get { return _AdaptiveVolume.AdaptiveVolumeRatio; }
      set
      {
        if (IsValidAdaptiveVolumeRatio(value))
        {
          _AdaptiveVolume.AdaptiveVolumeRatio = value;
          OnPropertyChanged ("AdaptiveVolumeRatio");
        }
      }
    }

    /// <summary>
    /// ID is a value that will uniquely identify an object.
    /// The Max:  Maximum Value of 4294967040
    /// The Min:  Minimum Value of 0
    /// Default:  Default Value of 0
    /// Increment:  Amount to increment or decrement the value
    /// Precision:  Decimal Places of Precision
    /// Units:  none
    /// ArrayCount:  None
    /// </summary>
    public UInt32 ID
    {
      get { return _AdaptiveVolume.ID; }
      set
      {
        if (IsValidID(value))
        {
          _AdaptiveVolume.ID = value;
          OnPropertyChanged ("ID");
        }
      }
    }

    /// <summary>
    /// AdaptiveVolumeEnable will enable the adaptive volume control
    /// The Max:  Max AdaptiveVolumeEnable Value
    /// The Min:  Min AdaptiveVolumeEnable Value
    /// Default:  Default AdaptiveVolumeEnable Value
    /// Increment:  Amount to increment or decrement the value
    /// Precision:  Decimal Places of Precision
    /// Units:  N/A
    /// ArrayCount:  None
    /// </summary>
    public byte Enable
    {
      get { return _AdaptiveVolume.Enable; }
      set
      {
        if (IsValidEnable(value))
        {
          if (value == 2)
          {
            // Invert the Value, this is a toggle
            if (_AdaptiveVolume.Enable == 0)
              _AdaptiveVolume.Enable++;
            else
              _AdaptiveVolume.Enable--;
          }
          else
            _AdaptiveVolume.Enable = value;
          OnPropertyChanged ("Enable");
        }
      }
    }

    /// <summary>
    /// Gain will control the volume level of the audio within the object.
    /// The Max:  Max Gain Value
    /// The Min:  Min Gain Value
    /// Default:  Default Gain Value
    /// Increment:  Amount to increment or decrement the value
    /// Precision:  Decimal Places of Precision
    /// Units:  Decibels (dB)
    /// ArrayCount:  None
    /// </summary>
    public float Gain
    {
      get { return _AdaptiveVolume.Gain; }
      set
      {
        if (IsValidGain(value))
        {
          _AdaptiveVolume.Gain = value;
          OnPropertyChanged ("Gain");
        }
      }
    }

    /// <summary>
    /// Threshold will set the level at which the object will start processing the audio.
    /// The Max:  Max Threshold Value
    /// The Min:  Min Threshold Value
    /// Default:  Default Threshold Value
    /// Increment:  Amount to increment or decrement the value
    /// Precision:  Decimal Places of Precision
    /// Units:  Decibels (dB)
    /// ArrayCount:  None
    /// </summary>
    public float Threshold
    {
      get { return _AdaptiveVolume.Threshold; }
      set
      {
        if (IsValidThreshold(value))
        {
          _AdaptiveVolume.Threshold = value;
          OnPropertyChanged ("Threshold");
        }
      }
    }

    public CLocationID LocationID
    {
      get { return _LocationID; }
      set { _LocationID = value; }
    }

    public static byte AdaptiveVolumeRatio_Max { get { return 3; } }
    public static byte AdaptiveVolumeRatio_Min { get { return 0; } }
    public static byte AdaptiveVolumeRatio_Default { get { return 0; } }
    public static byte AdaptiveVolumeRatio_Increment { get { return 1; } }
    public static byte AdaptiveVolumeRatio_Precision { get { return 1; } }
    public static Boolean AdaptiveVolumeRatio_ReadOnly { get { return false; } }
    public static UInt32 AdaptiveVolumeRatio_ArrayCount { get { return 0; } }
    public static String AdaptiveVolumeRatio_Description { get { return "AdaptiveVolumeRatio will set the ratio at which the adaptive volume is applied."; } }
    public static UInt32 AdaptiveVolumeRatio_PropertyID { get { return 84; } }
    public static UInt32 ID_Max { get { return 4294967040; } }
    public static UInt32 ID_Min { get { return 0; } }
    public static UInt32 ID_Default { get { return 0; } }
    public static UInt32 ID_Increment { get { return 1; } }
    public static byte ID_Precision { get { return 1; } }
    public static Boolean ID_ReadOnly { get { return false; } }
    public static UInt32 ID_ArrayCount { get { return 0; } }
    public static String ID_Description { get { return "ID is a value that will uniquely identify an object."; } }
    public static UInt32 ID_PropertyID { get { return 154; } }
    public static byte Enable_Max { get { return 2; } }
    public static byte Enable_Min { get { return 0; } }
    public static byte Enable_Default { get { return 0; } }
    public static byte Enable_Increment { get { return 1; } }
    public static byte Enable_Precision { get { return 1; } }
    public static Boolean Enable_ReadOnly { get { return false; } }
    public static UInt32 Enable_ArrayCount { get { return 0; } }
    public static String Enable_Description { get { return "AdaptiveVolumeEnable will enable the adaptive volume control"; } }
    public static UInt32 Enable_PropertyID { get { return 65612; } }
    public static float Gain_Max { get { return 20.0f; } }
    public static float Gain_Min { get { return -100.0f; } }
    public static float Gain_Default { get { return 0.0f; } }
    public static float Gain_Increment { get { return 0.5f; } }
    public static byte Gain_Precision { get { return 1; } }
    public static Boolean Gain_ReadOnly { get { return false; } }
    public static UInt32 Gain_ArrayCount { get { return 0; } }
    public static String Gain_Description { get { return "Gain will control the volume level of the audio within the object."; } }
    public static UInt32 Gain_PropertyID { get { return 65613; } }
    public static float Threshold_Max { get { return 20.0f; } }
    public static float Threshold_Min { get { return -100.0f; } }
    public static float Threshold_Default { get { return 0.0f; } }
    public static float Threshold_Increment { get { return 0.5f; } }
    public static byte Threshold_Precision { get { return 1; } }
    public static Boolean Threshold_ReadOnly { get { return false; } }
    public static UInt32 Threshold_ArrayCount { get { return 0; } }
    public static String Threshold_Description { get { return "Threshold will set the level at which the object will start processing the audio."; } }
    public static UInt32 Threshold_PropertyID { get { return 65614; } }

    public event PropertyChangedEventHandler PropertyChanged;

    public CAdaptiveVolume ()
    {
      SetDefaultValues ();
    }

    public CAdaptiveVolume (CAdaptiveVolume adaptivevolume) : this ()
    {
      SetValues (adaptivevolume);
    }

    ~CAdaptiveVolume ()
    {
    }

    public virtual void SetDefaultValues ()
    {
      AdaptiveVolumeRatio = 0;
      ID = 0;
      Enable = 0;
      Gain = 0.0f;
      Threshold = 0.0f;
      LocationID.SetDefaultValues ();
    }

    public void SetValues (CAdaptiveVolume adaptivevolume)
    {
      AdaptiveVolumeRatio = adaptivevolume.AdaptiveVolumeRatio;
      ID = adaptivevolume.ID;
      Enable = adaptivevolume.Enable;
      Gain = adaptivevolume.Gain;
      Threshold = adaptivevolume.Threshold;
      LocationID = adaptivevolume.LocationID;
    }

    public override bool Equals (Object other)
    {
      return other is CAdaptiveVolume &&
        _AdaptiveVolume.AdaptiveVolumeRatio == ((CAdaptiveVolume) other)._AdaptiveVolume.AdaptiveVolumeRatio &&
        _AdaptiveVolume.ID == ((CAdaptiveVolume) other)._AdaptiveVolume.ID &&
        _AdaptiveVolume.Enable == ((CAdaptiveVolume) other)._AdaptiveVolume.Enable &&
        _AdaptiveVolume.Gain == ((CAdaptiveVolume) other)._AdaptiveVolume.Gain &&
        _AdaptiveVolume.Threshold == ((CAdaptiveVolume) other)._AdaptiveVolume.Threshold &&
        _LocationID.Equals (((CAdaptiveVolume) other)._LocationID);
    }

    public override int GetHashCode()
    {
      return base.GetHashCode();
    }

    public virtual bool IsValid()
    {
      return IsValidAdaptiveVolumeRatio (_AdaptiveVolume.AdaptiveVolumeRatio) ||
        IsValidID (_AdaptiveVolume.ID) ||
        IsValidEnable (_AdaptiveVolume.Enable) ||
        IsValidGain (_AdaptiveVolume.Gain) ||
        IsValidThreshold (_AdaptiveVolume.Threshold);
    }

    public virtual bool GetPayloadData (out C1Packet.SPayload payload)
    {
      bool pass = true;

      C1Packet.InitPayload (out payload, 31, 1);
      try
      {
        C1Packet.SPayload locationidPayload;

        LocationID.GetPayloadData (out locationidPayload);

        uint index = 0;
        uint payloadLength = 14 + locationidPayload.Header.PayloadLength;
        payload.Payload = new byte [payloadLength];
        payload.Payload [index++] = _AdaptiveVolume.AdaptiveVolumeRatio;
        BitConverter.GetBytes (_AdaptiveVolume.ID).CopyTo (payload.Payload, index);
        index += 4;
        payload.Payload [index++] = _AdaptiveVolume.Enable;
        BitConverter.GetBytes (_AdaptiveVolume.Gain).CopyTo (payload.Payload, index);
        index += 4;
        BitConverter.GetBytes (_AdaptiveVolume.Threshold).CopyTo (payload.Payload, index);
        index += 4;
        C1Packet.PayloadToByteArray (locationidPayload).CopyTo (payload.Payload, index);
        index += locationidPayload.Header.PayloadLength;
        C1Packet.CalculatePayloadLength (ref payload);
      }
      catch
      {
        pass = false;
      }

      return pass;
    }

    public virtual bool SetPayloadData (C1Packet.SPayload payload, Boolean isCopy = false)
    {
      bool pass = true;

      if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.AdaptiveVolume)
      {
        try
        {
          uint index = 0;
          this.AdaptiveVolumeRatio = payload.Payload [index++];
          if (!isCopy)
          {
            this.ID = BitConverter.ToUInt32 (payload.Payload, (int) index);
          }
          index += 4;
          this.Enable = payload.Payload [index++];
          this.Gain = BitConverter.ToSingle (payload.Payload, (int) index);
          index += 4;
          this.Threshold = BitConverter.ToSingle (payload.Payload, (int) index);
          index += 4;
          if (!isCopy)
          {
            var locationidPayload = C1Packet.ByteArrayToPayload (payload.Payload, ref index);
            LocationID.SetPayloadData (locationidPayload, isCopy);
          }
        }
        catch
        {
          pass = false;
        }
      }
      else
      {
        pass = false;
      }

      return pass;
    }

    public virtual void SetLocationNodes (CIDNode[] nodes, Boolean addNode = true)
    {
      if (addNode)
      {
        CIDNode newNode = new CIDNode();
        newNode.ObjectID = ID;
        newNode.Type = (ushort)Constants.EObjects.AdaptiveVolume;

        CIDNode[] dest = new CIDNode[nodes.Length + 1];

        for (int i = 0; i < nodes.Length; i++)
        {
          dest[i] = nodes[i];
        }
        dest[dest.Length - 1] = newNode;

        LocationID.VersionNumber = 1;
        LocationID.Count = (Byte)dest.Length;
        LocationID.IDNode = dest;
        C1Packet.SPayload locationidPayload;
        LocationID.GetPayloadData (out locationidPayload);
        LocationID.TotalSize = locationidPayload.Header.PayloadLength;
      }
    }

    public virtual object GetLocalObject (CLocationID locationid)
    {
      object localObject = null;
      CLocationID thisLocationID = LocationID;

      if (! (thisLocationID.Count > locationid.Count))
      {
        bool match = true;
        for (UInt16 i = 0; i < thisLocationID.Count; i++)
        {
          if (! (thisLocationID.IDNode[i].Equals (locationid.IDNode[i])))
          {
            match = false;
            break;
          }
        }

        if (match)
        {
          if (locationid.Count > thisLocationID.Count)
          {
            localObject = GetLocalObjectFromChild (locationid);
          }
          else
          {
            localObject = this;
          }
        }
      }

      return localObject;
    }

    public virtual bool SetLocalObject (CLocationID locationid, object obj)
    {
      bool retVal = false;
      CLocationID thisLocationID = LocationID;

      if (! (thisLocationID.Count > locationid.Count))
      {
        bool match = true;
        for (UInt16 i = 0; i < thisLocationID.Count; i++)
        {
          if (! (thisLocationID.IDNode [i].Equals (locationid.IDNode [i])))
          {
            match = false;
            break;
          }
        }

        if (match)
        {
          if (locationid.Count > thisLocationID.Count)
          {
            retVal = SetLocalObjectToChild (locationid, obj);
          }
          else
          {
            if (obj is CAdaptiveVolume)
            {
              SetValues ((CAdaptiveVolume) obj);
              retVal = true;
            }
          }
        }
      }

      return retVal;
    }

    public virtual object GetValue (CLocationID locationid, uint propertyid)
    {
      object retVal = null;

      object localObject = GetLocalObject (locationid);

      if (localObject != null)
      {
        if (localObject is CAdaptiveVolume)
        {
          switch (propertyid)
          {
            case 84: // AdaptiveVolumeRatio
              retVal = this.AdaptiveVolumeRatio;
              break;

            case 154: // ID
              retVal = this.ID;
              break;

            case 65612: // Enable
              retVal = this.Enable;
              break;

            case 65613: // Gain
              retVal = this.Gain;
              break;

            case 65614: // Threshold
              retVal = this.Threshold;
              break;
          }
        }
      }

      return retVal;
    }

    public virtual bool SetValue (CLocationID locationid, uint propertyid, object value)
    {
      bool retVal = false;

      object localObject = GetLocalObject (locationid);

      if (localObject != null)
      {
        if (localObject is CAdaptiveVolume)
        {
          switch (propertyid)
          {
            case 84: // AdaptiveVolumeRatio
              this.AdaptiveVolumeRatio = Convert.ToByte (value);
              break;

            case 154: // ID
              this.ID = Convert.ToUInt32 (value);
              break;

            case 65612: // Enable
              this.Enable = Convert.ToByte (value);
              break;

            case 65613: // Gain
              this.Gain = Convert.ToSingle (value);
              break;

            case 65614: // Threshold
              this.Threshold = Convert.ToSingle (value);
              break;
          }
          retVal = true;
        }
      }

      return retVal;
    }

    protected Boolean IsValidAdaptiveVolumeRatio (byte adaptivevolumeratio)
    {
      bool valid = true;

      if (adaptivevolumeratio < 0 || adaptivevolumeratio > 3)
      {
        valid = false;
      }
      else if ((adaptivevolumeratio - 0) % 1 != 0 && adaptivevolumeratio != 3)
      {
        valid = false;
      }

      return valid;
    }

    protected Boolean IsValidID (uint id)
    {
      bool valid = true;

      if (id < 0 || id > 4294967040)
      {
        valid = false;
      }
      else if ((id - 0) % 1 != 0 && id != 4294967040)
      {
        valid = false;
      }

      return valid;
    }

    protected Boolean IsValidEnable (byte enable)
    {
      bool valid = true;

      if (enable < 0 || enable > 2)
      {
        valid = false;
      }
      else if ((enable - 0) % 1 != 0 && enable != 2)
      {
        valid = false;
      }

      return valid;
    }

    protected Boolean IsValidGain (float gain)
    {
      bool valid = true;

      if (Convert.ToInt64 (gain * 1000.0f) < Convert.ToInt64 (-100000.0f) ||
        Convert.ToInt64 (gain * 1000.0f) > Convert.ToInt64 (20000.0f))
      {
        valid = false;
      }
      else if (Convert.ToInt64 (gain * 1000.0f) % Convert.ToInt64 (500.0f) != 0 && gain != 20.0f)
      {
        valid = false;
      }

      return valid;
    }

    protected Boolean IsValidThreshold (float threshold)
    {
      bool valid = true;

      if (Convert.ToInt64 (threshold * 1000.0f) < Convert.ToInt64 (-100000.0f) ||
        Convert.ToInt64 (threshold * 1000.0f) > Convert.ToInt64 (20000.0f))
      {
        valid = false;
      }
      else if (Convert.ToInt64 (threshold * 1000.0f) % Convert.ToInt64 (500.0f) != 0 && threshold != 20.0f)
      {
        valid = false;
      }

      return valid;
    }

    public Boolean LocationIDEquals (CLocationID other)
    {
      bool retVal = true;
      retVal = _LocationID.Equals (other);
      return retVal;
    }

    protected virtual object GetLocalObjectFromChild (CLocationID locationid)
    {
      object localObject = null;

      return localObject;
    }

    protected virtual Boolean SetLocalObjectToChild (CLocationID locationid, object obj)
    {
      bool retVal = false;

      return retVal;
    }

    protected void OnPropertyChanged (string name)
    {
      PropertyChangedEventHandler handler = PropertyChanged;
      if (handler != null)
      {
        handler (this, new PropertyChangedEventArgs(name));
      }
    }

    [StructLayout (LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    private struct SAdaptiveVolume
    {
      public byte AdaptiveVolumeRatio;
      public UInt32 ID;
      public byte Enable;
      public float Gain;
      public float Threshold;
    }

    private SAdaptiveVolume _AdaptiveVolume = new SAdaptiveVolume();
    private CLocationID _LocationID = new CLocationID ();
  }
}
