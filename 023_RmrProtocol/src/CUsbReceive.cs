/*
 * Holds one USB receive object's settings (ID, name, mute, gain and a gain range), together with a
 * child automatic gain control and a location chain. Every property setter runs a range check,
 * silently ignores rejected values and raises PropertyChanged only for accepted ones.
 * GetPayloadData and SetPayloadData turn the state into a typed byte payload and back, with nested
 * payloads for the name, the AGC and the location. SetLocationNodes must run before location-based
 * access works. GetLocalObject, SetLocalObject, GetValue and SetValue then send a request either
 * to this object or to its AGC child by comparing location chains.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

using RmrProtocol;

namespace RmrProtocol
{
  public class CUsbReceive : IUsbReceive, INotifyPropertyChanged 
  {
    /// <summary>
    /// Backing storage for the scalar properties; the packed sequential layout only has an effect
    /// if the struct is marshalled, since the properties read and write its fields directly.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    struct SUsbReceive
    {
      public UInt32 ID;
      public string Name;
      public Byte Mute;
      public Single Gain;
      public Single GainMax;
      public Single GainMin;
    }   
    SUsbReceive _UsbReceive = new SUsbReceive();
    /// <summary>
    /// Child object that gets its own location node (SetLocationNodes) and takes requests whose
    /// location chain is longer than this object's.
    /// </summary>
    CAutomaticGainControl _AGC = new CAutomaticGainControl();
    /// <summary>
    /// Chain of ID nodes that addresses this object; empty until SetLocationNodes fills it.
    /// </summary>
    CLocationID _LocationID = new CLocationID();
    public CUsbReceive()
    {
      _UsbReceive.Name = String.Empty; // set to empty string to avoid null exceptions
      // The Name setter rejects an empty string, so the Name = "" inside SetDefaultValues has no
      // effect and the direct assignment above is what leaves Name empty rather than null.
      SetDefaultValues();
    }
    
    /// <summary>
    /// Starts from defaults through this() and then copies every field that passes validation; a
    /// rejected source value leaves the default in place.
    /// </summary>
    public CUsbReceive(CUsbReceive usbreceive) : this()
    {
      SetValues(usbreceive);
    }

    ~CUsbReceive()
    {
    }
    public UInt32 ID
    {
      get { return _UsbReceive.ID; }
      // A value outside the valid range is dropped without an exception or a change event, and the
      // same holds for the other validated setters.
      set { if (IsValidID(value)) { _UsbReceive.ID = value; OnPropertyChanged("ID"); } }
    }
    public string Name
    {
      get { return _UsbReceive.Name; }
      set { if (IsValidName(value)) { _UsbReceive.Name = value; OnPropertyChanged("Name"); } }
    }
    public Byte Mute
    {
      get { return _UsbReceive.Mute; }
      // A value of 2 toggles instead of being stored: a current 0 becomes 1 and any other current
      // value is decremented, so 1 becomes 0.
      set { if (IsValidMute(value)) { if (value==2) { if (_UsbReceive.Mute == 0) { _UsbReceive.Mute++; } else { _UsbReceive.Mute--; } } else { _UsbReceive.Mute = value; } OnPropertyChanged("Mute"); } }
    }
    public Single Gain
    {
      get { return _UsbReceive.Gain; }
      set { if (IsValidGain(value)) { _UsbReceive.Gain = value; OnPropertyChanged("Gain"); } }
    }
    public Single GainMax
    {
      get { return _UsbReceive.GainMax; }
      set { if (IsValidGainMax(value)) { _UsbReceive.GainMax = value; OnPropertyChanged("GainMax"); } }
    }
    public Single GainMin
    {
      get { return _UsbReceive.GainMin; }
      set { if (IsValidGainMin(value)) { _UsbReceive.GainMin = value; OnPropertyChanged("GainMin"); } }
    }
    public CAutomaticGainControl AGC
    {
      get { return _AGC; }
      set { _AGC = value; }
    }
    public CLocationID LocationID
    {
      get { return _LocationID; }
      set { _LocationID = value; }
    }
    /// <summary>
    /// Static metadata for each property (limits, default, step, description, wire property ID);
    /// the PropertyID values match the switch cases in GetValue and SetValue.
    /// </summary>
    public static UInt32 ID_Max{get{return 4294967040;}}
    public static UInt32 ID_Min { get { return 0; } }
    public static UInt32 ID_Default { get { return 0; } }
    public static UInt32 ID_Increment { get { return 1; } }
    public static Byte ID_Precision { get { return 1; } }
    public static bool ID_ReadOnly { get { return false; } }
    public static UInt32 ID_ArrayCount { get { return 0; } }
    public static string ID_Description { get { return "ID is a value that will uniquely identify an object."; } }
    public static UInt32 ID_PropertyID {get{return 154;}}
    public static UInt32 Name_Max{get{return 64;}}
    public static UInt32 Name_Min { get { return 1; } }
    public static UInt32 Name_Default { get { return 0; } }
    public static UInt32 Name_Increment { get { return 1; } }
    public static Byte Name_Precision { get { return 1; } }
    public static bool Name_ReadOnly { get { return false; } }
    public static UInt32 Name_ArrayCount { get { return 0; } }
    public static string Name_Description { get { return "Name is the user defined name that will be given to an object."; } }
    public static UInt32 Name_PropertyID {get{return 65582;}}
    public static Byte Mute_Max{get{return 2;}}
    public static Byte Mute_Min { get { return 0; } }
    public static Byte Mute_Default { get { return 0; } }
    public static Byte Mute_Increment { get { return 1; } }
    public static Byte Mute_Precision { get { return 1; } }
    public static bool Mute_ReadOnly { get { return false; } }
    public static UInt32 Mute_ArrayCount { get { return 0; } }
    public static string Mute_Description { get { return "Mute is used to halt the audio flow within the object. 0 = off, 1 = on, 2 = toggle (used in commands only)."; } }
    public static UInt32 Mute_PropertyID {get{return 65583;}}
    public static Single Gain_Max{get{return 12.0F;}}
    public static Single Gain_Min { get { return (-12.0F); } }
    public static Single Gain_Default { get { return 12.0F; } }
    public static Single Gain_Increment { get { return (0.5F); } }
    public static Byte Gain_Precision { get { return 2; } }
    public static bool Gain_ReadOnly { get { return false; } }
    public static UInt32 Gain_ArrayCount { get { return 0; } }
    public static string Gain_Description { get { return "GainMax will limit the maximum level of gain within the object to a new value. The value of this property cannot be lower than the minimum gain level or the value of GainMin."; } }
    public static UInt32 Gain_PropertyID {get{return 65584;}}
    public static Single GainMax_Max{get{return 12.0F;}}
    public static Single GainMax_Min { get { return (-12.0F); } }
    public static Single GainMax_Default { get { return 12.0F; } }
    public static Single GainMax_Increment { get { return (0.5F); } }
    public static Byte GainMax_Precision { get { return 2; } }
    public static bool GainMax_ReadOnly { get { return false; } }
    public static UInt32 GainMax_ArrayCount { get { return 0; } }
    public static string GainMax_Description { get { return "GainMax will limit the maximum level of gain within the object to a new value. The value of this property cannot be lower than the minimum gain level or the value of GainMin."; } }
    public static UInt32 GainMax_PropertyID {get{return 65585;}}
    public static Single GainMin_Max{get{return 12.0F;}}
    public static Single GainMin_Min { get { return (-12.0F); } }
    public static Single GainMin_Default { get { return (-12.0F); } }
    public static Single GainMin_Increment { get { return (0.5F); } }
    public static Byte GainMin_Precision { get { return 2; } }
    public static bool GainMin_ReadOnly { get { return false; } }
    public static UInt32 GainMin_ArrayCount { get { return 0; } }
    public static string GainMin_Description { get { return "GainMin will limit the minimum level of gain within the objet to a new value. The value of this property cannot be higher than the maximum gain level or the value of GainMax."; } }
    public static UInt32 GainMin_PropertyID {get{return 65586;}}
    
    public virtual void SetDefaultValues()
    {
      this.ID = 0;
      this.Name = "";
      this.Mute = 0;
      // Gain starts at the top of its range (12.0), while GainMin starts at the bottom (-12.0).
      this.Gain = 12.0F;
      this.GainMax = 12.0F;
      this.GainMin = -12.0F;
      this.AGC.SetDefaultValues();
      // The child's ID is assigned after its own defaults have been applied.
      this.AGC.ID = 1;
      this.LocationID.SetDefaultValues();
    }
    /// <summary>
    /// The scalars go through the validating setters, so rejected source values leave this object's
    /// current values in place; the children are copied through a payload round trip with isCopy
    /// false, which includes their IDs and location data.
    /// </summary>
    public void SetValues(CUsbReceive usbreceive)
    {
      this.ID = usbreceive.ID;
      this.Name = usbreceive.Name;
      this.Mute = usbreceive.Mute;
      this.Gain = usbreceive.Gain;
      this.GainMax = usbreceive.GainMax;
      this.GainMin = usbreceive.GainMin;
      // AGC and LocationID are copied into this object's own children through their payloads.
      C1Packet.SPayload agcpayload;
      usbreceive.AGC.GetPayloadData(out agcpayload);
      this.AGC.SetPayloadData(agcpayload, false);
      C1Packet.SPayload locationidpayload;
      usbreceive.LocationID.GetPayloadData(out locationidpayload);
      this.LocationID.SetPayloadData(locationidpayload, false);
    }

    /// <summary>
    /// Equal only when all six scalar fields match and both children report equality; the float
    /// gains are compared exactly.
    /// </summary>
    public override bool Equals(object other)
    {
      return (other is CUsbReceive && _UsbReceive.ID == ((CUsbReceive)other)._UsbReceive.ID && _UsbReceive.Name == ((CUsbReceive)other)._UsbReceive.Name && _UsbReceive.Mute == ((CUsbReceive)other)._UsbReceive.Mute && _UsbReceive.Gain == ((CUsbReceive)other)._UsbReceive.Gain && _UsbReceive.GainMax == ((CUsbReceive)other)._UsbReceive.GainMax && _UsbReceive.GainMin == ((CUsbReceive)other)._UsbReceive.GainMin && _AGC.Equals(((CUsbReceive)other)._AGC) && _LocationID.Equals(((CUsbReceive)other)._LocationID));
    }

    public override int GetHashCode()
    {
      return base.GetHashCode();
    }

    /// <summary>
    /// Checks only the scalar fields; neither child is validated.
    /// </summary>
    public virtual bool IsValid()
    {
      return IsValidID(_UsbReceive.ID) && IsValidName(_UsbReceive.Name) && IsValidMute(_UsbReceive.Mute) && IsValidGain(_UsbReceive.Gain) && IsValidGainMax(_UsbReceive.GainMax) && IsValidGainMin(_UsbReceive.GainMin);
    }         
    /// <summary>
    /// Builds a UsbReceive payload in a fixed order: 4-byte ID, name sub-payload, 1-byte mute,
    /// three 4-byte floats (Gain, GainMax, GainMin), then the AGC and LocationID sub-payloads.
    /// SetPayloadData reads the same order. Any exception yields false, with the payload possibly
    /// only partly filled.
    /// </summary>
    public virtual bool GetPayloadData(out C1Packet.SPayload payload)
    {
      bool valid = true;
      C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.UsbReceive, 1);
      try
      {
        C1Packet.SPayload name = C1Packet.CreateStringPayload(_UsbReceive.Name, 0);
        C1Packet.SPayload agcpayload;
        _AGC.GetPayloadData(out agcpayload);
        C1Packet.SPayload locationidpayload;
        _LocationID.GetPayloadData(out locationidpayload);
        uint i = 0;
        // Fixed fields take 4 + 1 + 3 × 4 = 17 bytes, to which the three sub-payload lengths are
        // added; the write offsets below advance by the same Header.PayloadLength values, so the
        // buffer ends exactly at the last byte.
        uint totalpayloadlength = (sizeof(UInt32) + name.Header.PayloadLength + sizeof(Byte) + sizeof(Single) + sizeof(Single) + sizeof(Single) + agcpayload.Header.PayloadLength + locationidpayload.Header.PayloadLength);
        payload.Payload = new byte[totalpayloadlength];
        {
          BitConverter.GetBytes(_UsbReceive.ID).CopyTo(payload.Payload, i);
          i += sizeof(UInt32);
          C1Packet.PayloadToByteArray(name).CopyTo(payload.Payload, i);
          i += name.Header.PayloadLength;
          payload.Payload[i++] = _UsbReceive.Mute;
          BitConverter.GetBytes(_UsbReceive.Gain).CopyTo(payload.Payload, i);
          i += sizeof(Single);
          BitConverter.GetBytes(_UsbReceive.GainMax).CopyTo(payload.Payload, i);
          i += sizeof(Single);
          BitConverter.GetBytes(_UsbReceive.GainMin).CopyTo(payload.Payload, i);
          i += sizeof(Single);
          C1Packet.PayloadToByteArray(agcpayload).CopyTo(payload.Payload, i);
          i += agcpayload.Header.PayloadLength;
          C1Packet.PayloadToByteArray(locationidpayload).CopyTo(payload.Payload, i);
          i += locationidpayload.Header.PayloadLength;
        }
        // Updates the outer header's length to cover the byte array just built.
        C1Packet.CalculatePayloadLength(ref payload);
      }
      catch
      {
        valid = false;
      }
      return valid;
    }

    /// <summary>
    /// Parses a payload laid out as GetPayloadData writes it, and returns false for a different
    /// payload type or when reading fails. Each value goes through its validating setter, so an
    /// out-of-range value is ignored rather than reported. With isCopy true, ID, Name and
    /// LocationID are kept, but the offset still moves past the ID and the name so later fields
    /// line up.
    /// </summary>
    public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
    {
      bool valid = true;
      if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.UsbReceive)
      {
        try
        {
          uint i = 0;
          if (!isCopy)
            ID = BitConverter.ToUInt32(payload.Payload, (int)i);
          i += sizeof(UInt32);
          C1Packet.SPayload namepayload = C1Packet.ByteArrayToPayload(payload.Payload, ref i);
          if (!isCopy)
            Name = System.Text.Encoding.UTF8.GetString(namepayload.Payload);
          // A wire value of 2 reaches the Mute setter and toggles the current state instead of
          // being stored.
          Mute = payload.Payload[i++];
          Gain = BitConverter.ToSingle(payload.Payload, (int)i);
          i += sizeof(Single);
          GainMax = BitConverter.ToSingle(payload.Payload, (int)i);
          i += sizeof(Single);
          GainMin = BitConverter.ToSingle(payload.Payload, (int)i);
          i += sizeof(Single);
          C1Packet.SPayload agcpayload = C1Packet.ByteArrayToPayload(payload.Payload, ref i);
          AGC.SetPayloadData(agcpayload, isCopy);
          // The location sub-payload comes last, so skipping it on a copy does not shift any other
          // field.
          if (!isCopy)
          {
            C1Packet.SPayload locationidpayload = C1Packet.ByteArrayToPayload(payload.Payload, ref i);
            LocationID.SetPayloadData(locationidpayload, isCopy);
          }            
        }
        catch
        {
          // Fields parsed before the failure keep their new values.
          valid = false;
        }
      }
      else
      {
        valid = false;
      }
      return valid;
    }
    
    /// <summary>
    /// With addNode true, makes this object's location the parent chain plus one node carrying this
    /// ID and the UsbReceive type; a parent chain of 2 nodes gives Count 3. The resulting chain is
    /// then passed to the AGC so it can extend it for itself. With addNode false, the existing
    /// chain is only forwarded to the AGC.
    /// </summary>
    public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
    {
      if (addNode)
      {
        CIDNode newnode = new CIDNode();
        newnode.ObjectID = this.ID;
        newnode.Type = (ushort)Constants.EObjects.UsbReceive;
        CIDNode[] newnodes = new CIDNode[nodes.Length + 1];
        for (int i = 0; i < nodes.Length; i++)
          newnodes[i] = nodes[i];
        newnodes[newnodes.Length - 1] = newnode;
        C1Packet.SPayload payload;
        LocationID.VersionNumber = 0x01;
        LocationID.Count = (byte)(newnodes.Length);
        LocationID.IDNode = newnodes;
        LocationID.GetPayloadData(out payload);
        // TotalSize is taken from the serialized length of the chain just stored, so it is set
        // after Count and IDNode.
        LocationID.TotalSize = payload.Header.PayloadLength;
      }
      this._AGC.SetLocationNodes(this.LocationID.IDNode, true);
    }
    
    /// <summary>
    /// Returns this object when the target chain equals this chain, and asks the AGC child when the
    /// target is longer and starts with this chain; otherwise returns null. Example: this chain
    /// [A,B] with target [A,B] gives this, target [A,B,C] goes to the AGC, and target [A,X] gives
    /// null.
    /// </summary>
    public virtual object GetLocalObject(CLocationID locationid)
    {
      object obj = null;
      CLocationID thislocationid = LocationID;
      if (thislocationid.Count <= locationid.Count)
      {
        bool match = true;
        for (ushort i = 0; i < thislocationid.Count; i++)
        {
          if (!(thislocationid.IDNode[i].Equals(locationid.IDNode[i])))
          {
            match = false;
            break;
          }
        }
        if (match)
        {
          if (locationid.Count > thislocationid.Count)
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
    /// Uses the same prefix match as GetLocalObject; on an exact match it copies the fields from
    /// obj through SetValues, but only when obj is a CUsbReceive. A longer target is handed to the
    /// AGC child.
    /// </summary>
    public virtual bool SetLocalObject(CLocationID locationid, object obj)
    {
      bool success = false;
      CLocationID thislocationid = LocationID;
      if (thislocationid.Count <= locationid.Count)
      {
        bool match = true;
        for (ushort i = 0; i < thislocationid.Count; i++)
        {
          if (!(thislocationid.IDNode[i].Equals(locationid.IDNode[i])))
          {
            match = false;
            break;
          }
        }
        if (match )
        {
          if(locationid.Count > thislocationid.Count)
          {
            success = SetLocalObjectToChild(locationid, obj);
          }
          else
          {
            if (obj is CUsbReceive)
            {
              this.SetValues((CUsbReceive)obj);
              success = true;
            }
          }
        }
      }
      return success;
    }
    
    /// <summary>
    /// An unknown property ID, or a location that matches nothing, gives null. When the location
    /// resolves to the AGC, the full location and property ID are passed on to it.
    /// </summary>
    public virtual object GetValue(CLocationID locationid, uint propertyid)
    {
      object value = null;
      object obj = this.GetLocalObject(locationid);
      if (obj != null)
      {
        // GetLocalObject only returns this or the AGC's result, so the CUsbReceive branch reads
        // this object's own fields.
        if (obj is CUsbReceive)
        {
          switch (propertyid)
          {
            case 154:// CRMR_Common.PropertyID.ID_ID
              value = this.ID;
              break;
            case 65582:// CRMR_Common.PropertyID.ID_NAME
              value = this.Name;
              break;
            case 65583:// CRMR_Common.PropertyID.ID_MUTE
              value = this.Mute;
              break;
            case 65584:// CRMR_Common.PropertyID.ID_GAIN
              value = this.Gain;
              break;
            case 65585:// CRMR_Common.PropertyID.ID_GAIN_MAX
              value = this.GainMax;
              break;
            case 65586:// CRMR_Common.PropertyID.ID_GAIN_MIN
              value = this.GainMin;
              break;
          }
        }
        else if(obj is CAutomaticGainControl)
        {
          value = ((CAutomaticGainControl)obj).GetValue(locationid, propertyid);
        }
      }
      return value;
    }
    
    public virtual bool SetValue(CLocationID locationid, uint propertyid, object value)
    {
      bool success = false;
      object obj = this.GetLocalObject(locationid);
      if (obj != null)
      {
        if (obj is CUsbReceive)
        {
          switch (propertyid)
          {
            case 154:// CRMR_Common.PropertyID.ID_ID
               // Conversion errors from Convert are not caught in this method and reach the
               // caller.
               this.ID = Convert.ToUInt32(value);
              break;
            case 65582:// CRMR_Common.PropertyID.ID_NAME
               this.Name = Convert.ToString(value);
              break;
            case 65583:// CRMR_Common.PropertyID.ID_MUTE
               this.Mute = Convert.ToByte(value);
              break;
            case 65584:// CRMR_Common.PropertyID.ID_GAIN
               this.Gain = Convert.ToSingle(value);
              break;
            case 65585:// CRMR_Common.PropertyID.ID_GAIN_MAX
              this.GainMax = Convert.ToSingle(value);
              break;
            case 65586:// CRMR_Common.PropertyID.ID_GAIN_MIN
               this.GainMin = Convert.ToSingle(value);
              break;
          }
          // True whenever the location resolves here, even for an unknown property ID or a value
          // that the setter rejected.
          success = true;
        }
        else if(obj is CAutomaticGainControl)
        {
          success = ((CAutomaticGainControl)obj).SetValue(locationid, propertyid, value);
        }
      }
      return success;
    }

    /// <summary>
    /// For an unsigned value only the upper bound can reject, so the accepted range is 0 through
    /// 0xFFFFFF00, which equals ID_Max.
    /// </summary>
    protected bool IsValidID(UInt32 id)
    {
      bool valid = true;
      if (id < 0 || id > 0xFFFFFF00 || ((id - 0) % 1) != 0 && id != 0xFFFFFF00)
        valid = false;
      return valid;
    }
    protected bool IsValidName(string name)
    {
      bool valid = true;
      // Accepts 1 to 64 characters, so null and the empty string are both rejected.
      if (name == null || name.Length < 1 || name.Length > 64)
        valid = false;
      return valid;
    }
    protected bool IsValidMute(Byte mute)
    {
      bool valid = true;
      // Only 0, 1 and 2 pass; 2 is accepted here so that the Mute setter can treat it as a toggle.
      if (mute < 0 || mute > 2 || ((mute - 0) % 1) != 0 && mute != 2)
        valid = false;
      return valid;
    }
    protected bool IsValidGain(Single gain)
    {
      bool valid = true;
      // Scales by 1000 and rounds to an integer, then requires a value in -12000..12000 that is a
      // multiple of 500 (0.5 steps). For example, 3.5 gives 3500 and passes, 3.3 gives 3300 with
      // remainder 300 and fails, and -12.5 gives -12500 and fails.
      if (Convert.ToInt64(gain*1000) < Convert.ToInt64(-12000) || Convert.ToInt64(gain*1000) > Convert.ToInt64(12000) || ((Convert.ToInt64(gain*1000) - Convert.ToInt64(0)) % Convert.ToInt64(500)) != 0 && gain != 12)
        valid = false;
      return valid;
    }
    protected bool IsValidGainMax(Single gainmax)
    {
      bool valid = true;
      // Uses the same range and step rule as Gain; GainMax is not compared with GainMin or Gain.
      if (Convert.ToInt64(gainmax*1000) < Convert.ToInt64(-12000) || Convert.ToInt64(gainmax*1000) > Convert.ToInt64(12000) || ((Convert.ToInt64(gainmax*1000) - Convert.ToInt64(0)) % Convert.ToInt64(500)) != 0 && gainmax != 12)
        valid = false;
      return valid;
    }
    protected bool IsValidGainMin(Single gainmin)
    {
      bool valid = true;
      // Uses the same range and step rule as Gain; GainMin is not compared with GainMax or Gain.
      if (Convert.ToInt64(gainmin*1000) < Convert.ToInt64(-12000) || Convert.ToInt64(gainmin*1000) > Convert.ToInt64(12000) || ((Convert.ToInt64(gainmin*1000) - Convert.ToInt64(0)) % Convert.ToInt64(500)) != 0 && gainmin != 12)
        valid = false;
      return valid;
    }        
    
    public bool AGCEquals(CAutomaticGainControl other)
    {
      bool equal = true;
      equal = _AGC.Equals(other);
      return equal;
    }
    
    public bool LocationIDEquals(CLocationID other)
    {
      bool equal = true;
      equal = _LocationID.Equals(other);
      return equal;
    }

    /// <summary>
    /// The AGC is the only child searched for a location deeper than this object's.
    /// </summary>
    protected virtual object GetLocalObjectFromChild(CLocationID locationid)
    {
      object obj = null;
      if (obj == null)
        obj = this._AGC.GetLocalObject(locationid);
      return obj;
    }
    /// <summary>
    /// Like GetLocalObjectFromChild, this hands the set to the AGC only.
    /// </summary>
    protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
    {
      bool success = false;
      if (success == false)
        success = this._AGC.SetLocalObject(locationid, obj);
      return success;
    }
    public event PropertyChangedEventHandler PropertyChanged;
    /// <summary>
    /// Called by the setters only after a value passes validation, even when the new value equals
    /// the old one.
    /// </summary>
    protected void OnPropertyChanged(string name)
    {
      if (PropertyChanged != null)
        PropertyChanged(this, new PropertyChangedEventArgs(name));
    }
  }
}
