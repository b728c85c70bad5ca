using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

#if __MonoCS__
#endif
using RmrProtocol;

namespace RmrProtocol
{
  public class CAECRef : IAECRef, INotifyPropertyChanged
  {
    /// <summary>
    /// ID of logical component this is tied to
    /// The Max:  Maximum Value of 4294967040
    /// The Min:  Minimum Value of 0
    /// Default:  Default Value of 0
    /// Increment:  Amount to increment or decrement the value
    /// Precision:  Decimal Places of Precision
    /// Units:  none
    /// ArrayCount:  None
    /// </summary>
    public UInt32 LogicalComponentID
    {
      get { return _AECRef.LogicalComponentID; }
      set
      {
        if (IsValidLogicalComponentID(value))
        {
          _AECRef.LogicalComponentID = value;
          OnPropertyChanged ("LogicalComponentID");
        }
      }
    }

    /// <summary>
    /// ID of first output reference object
    /// The Max:  Maximum Value of 4294967040
    /// The Min:  Minimum Value of 0
    /// Default:  Default Value of 0
    /// Increment:  Amount to increment or decrement the value
    /// Precision:  Decimal Places of Precision
    /// Units:  none
    /// ArrayCount:  None
    /// </summary>
    public UInt32 FirstOutputID
    {
      get { return _AECRef.FirstOutputID; }
      set
      {
        if (IsValidFirstOutputID(value))
        {
          _AECRef.FirstOutputID = value;
          OnPropertyChanged ("FirstOutputID");
        }
      }
    }

    /// <summary>
    /// ID of second output reference object
    /// The Max:  Maximum Value of 4294967040
    /// The Min:  Minimum Value of 0
    /// Default:  Default Value of 0
    /// Increment:  Amount to increment or decrement the value
    /// Precision:  Decimal Places of Precision
    /// Units:  none
    /// ArrayCount:  None
    /// </summary>
    public UInt32 SecondOutputID
    {
      get { return _AECRef.SecondOutputID; }
      set
      {
        if (IsValidSecondOutputID(value))
        {
          _AECRef.SecondOutputID = value;
          OnPropertyChanged ("SecondOutputID");
        }
      }

    }

    public CLocationID LocationID
    {
      get { return _LocationID; }
      set { _LocationID = value; }
    }

    public static UInt32 LogicalComponentID_Max { get { return 4294967040; } }
    public static UInt32 LogicalComponentID_Min { get { return 0; } }
    public static UInt32 LogicalComponentID_Default { get { return 0; } }
    public static UInt32 LogicalComponentID_Increment { get { return 1; } }
    public static byte LogicalComponentID_Precision { get { return 1; } }
    public static Boolean LogicalComponentID_ReadOnly { get { return false; } }
    public static UInt32 LogicalComponentID_ArrayCount { get { return 0; } }
    public static String LogicalComponentID_Description { get { return "ID of logical component this is tied to"; } }
    public static UInt32 LogicalComponentID_PropertyID { get { return 65807; } }
    public static UInt32 FirstOutputID_Max { get { return 4294967040; } }
    public static UInt32 FirstOutputID_Min { get { return 0; } }
    public static UInt32 FirstOutputID_Default { get { return 0; } }
    public static UInt32 FirstOutputID_Increment { get { return 1; } }
    public static byte FirstOutputID_Precision { get { return 1; } }
    public static Boolean FirstOutputID_ReadOnly { get { return false; } }
    public static UInt32 FirstOutputID_ArrayCount { get { return 0; } }
    public static String FirstOutputID_Description { get { return "ID of first output reference object"; } }
    public static UInt32 FirstOutputID_PropertyID { get { return 65808; } }
    public static UInt32 SecondOutputID_Max { get { return 4294967040; } }
    public static UInt32 SecondOutputID_Min { get { return 0; } }
    public static UInt32 SecondOutputID_Default { get { return 0; } }
    public static UInt32 SecondOutputID_Increment { get { return 1; } }
    public static byte SecondOutputID_Precision { get { return 1; } }
    public static Boolean SecondOutputID_ReadOnly { get { return false; } }
    public static UInt32 SecondOutputID_ArrayCount { get { return 0; } }
    public static String SecondOutputID_Description { get { return "ID of second output reference object"; } }
    public static UInt32 SecondOutputID_PropertyID { get { return 65809; } }

    public event PropertyChangedEventHandler PropertyChanged;

    public CAECRef ()
    {
      SetDefaultValues ();
    }

    public CAECRef (CAECRef aecref) : this ()
    {
      SetValues (aecref);
    }

    ~CAECRef ()
    {
    }

    public virtual void SetDefaultValues ()
    {
      LogicalComponentID = 0;
      FirstOutputID = 0;
      SecondOutputID = 0;
      LocationID.SetDefaultValues ();
    }

    public void SetValues (CAECRef aecref)
    {
      LogicalComponentID = aecref.LogicalComponentID;
      FirstOutputID = aecref.FirstOutputID;
      SecondOutputID = aecref.SecondOutputID;
      C1Packet.SPayload locationidPayload;
      aecref.LocationID.GetPayloadData (out locationidPayload);
      LocationID.SetPayloadData (locationidPayload, false);
    }

    public override bool Equals (Object other)
    {
      return other is CAECRef &&
        _AECRef.LogicalComponentID == ((CAECRef) other)._AECRef.LogicalComponentID &&
        _AECRef.FirstOutputID == ((CAECRef) other)._AECRef.FirstOutputID &&
        _AECRef.SecondOutputID == ((CAECRef) other)._AECRef.SecondOutputID &&
        _LocationID.Equals (((CAECRef) other)._LocationID);
    }

    public override int GetHashCode()
    {
      unchecked
      {
        int hash = 17;
        hash = hash * 31 + _AECRef.LogicalComponentID.GetHashCode ();
        hash = hash * 31 + _AECRef.FirstOutputID.GetHashCode ();
        hash = hash * 31 + _AECRef.SecondOutputID.GetHashCode ();
        return hash;
      }
    }

    public virtual bool IsValid()
    {
      return IsValidLogicalComponentID (_AECRef.LogicalComponentID) ||
        IsValidFirstOutputID (_AECRef.FirstOutputID) ||
        IsValidSecondOutputID (_AECRef.SecondOutputID);
    }

    public virtual bool GetPayloadData (out C1Packet.SPayload payload)
    {
      bool pass = true;

      C1Packet.InitPayload (out payload, 93, 1);
      try
      {
        C1Packet.SPayload locationidPayload;

        LocationID.GetPayloadData (out locationidPayload);

        uint index = 0;
        uint payloadLength = 12 + locationidPayload.Header.PayloadLength;
        payload.Payload = new byte [payloadLength];
        BitConverter.GetBytes (_AECRef.LogicalComponentID).CopyTo (payload.Payload, index);
        index += 4;
        BitConverter.GetBytes (_AECRef.FirstOutputID).CopyTo (payload.Payload, index);
        index += 4;
        BitConverter.GetBytes (_AECRef.SecondOutputID).CopyTo (payload.Payload, index);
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

      if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.AECRef)
      {
        try
        {
          uint index = 0;
          this.LogicalComponentID = BitConverter.ToUInt32 (payload.Payload, (int) index);
          index += 4;
          this.FirstOutputID = BitConverter.ToUInt32 (payload.Payload, (int) index);
          index += 4;
          this.SecondOutputID = BitConverter.ToUInt32 (payload.Payload, (int) index);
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
        newNode.ObjectID = SecondOutputID;
        newNode.Type = (ushort)Constants.EObjects.AECRef;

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
            if (obj is CAECRef)
            {
              SetValues ((CAECRef) obj);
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
        if (localObject is CAECRef)
        {
          switch (propertyid)
          {
            case 65807: // LogicalComponentID
              retVal = this.LogicalComponentID;
              break;

            case 65808: // FirstOutputID
              retVal = this.FirstOutputID;
              break;

            case 65809: // SecondOutputID
              retVal = this.SecondOutputID;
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
        if (localObject is CAECRef)
        {
          switch (propertyid)
          {
            case 65807: // LogicalComponentID
              this.LogicalComponentID = Convert.ToUInt32 (value);
              break;

            case 65808: // FirstOutputID
              this.FirstOutputID = Convert.ToUInt32 (value);
              break;

            case 65809: // SecondOutputID
              this.SecondOutputID = Convert.ToUInt32 (value);
              break;
          }
          retVal = true;
        }
      }

      return retVal;
    }

    protected Boolean IsValidLogicalComponentID (uint logicalcomponentid)
    {
      bool valid = true;

      if (logicalcomponentid < 0 || logicalcomponentid > 4294967040)
      {
        valid = false;
      }
      else if ((logicalcomponentid - 0) % 1 != 0 && logicalcomponentid != 4294967040)
      {
        valid = false;
      }

      return valid;
    }

    protected Boolean IsValidFirstOutputID (uint firstoutputid)
    {
      bool valid = true;

      if (firstoutputid < 0 || firstoutputid > 4294967040)
      {
        valid = false;
      }
      else if ((firstoutputid - 0) % 1 != 0 && firstoutputid != 4294967040)
      {
        valid = false;
      }

      return valid;
    }

    protected Boolean IsValidSecondOutputID (uint secondoutputid)
    {
      bool valid = true;

      if (secondoutputid < 0 || secondoutputid > 4294967040)
      {
        valid = false;
      }
      else if ((secondoutputid - 0) % 1 != 0 && secondoutputid != 4294967040)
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
    private struct SAECRef
    {
      public UInt32 LogicalComponentID;
      public UInt32 FirstOutputID;
      public UInt32 SecondOutputID;
    }

    private SAECRef _AECRef = new SAECRef();
    private CLocationID _LocationID = new CLocationID ();
  }
}
