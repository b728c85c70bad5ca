using System;
using System.Timers;
using System.Text;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;

using RmrProtocol_V2;

// C1 protocol namspace
namespace IxteLix
{
  // Main class
  public class CDelay : IDelay, INotifyPropertyChanged
  {
    // Structure
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    [CLSCompliant(false)]
    private struct SDelay
    {
      /// <summary>
      /// Held as decimal here, but sent on the wire as a 32-bit float inside a 16-byte slot (see
      /// GetPayloadData).
      /// </summary>
      public uint ID;
      public byte Enable;
      public decimal DelayTiming;
    }

    // Variable
    private SDelay _Delay = new SDelay();
    private CLocationID _LocationID = new CLocationID();
    /// <summary>
    /// While false, OnPropertyChanged raises nothing. SetPayloadData clears it to send one "Delay"
    /// event in place of per-field events.
    /// </summary>
    private bool _SendNotification = true;

    // Constructor
    [CLSCompliant(false)]
    public CDelay()
    {
      SetDefaultValues();
    }

    // Constructor
    [CLSCompliant(false)]
    public CDelay(CDelay delay)
      : this()
    {
      // this() has already applied defaults, so every field below is overwritten through its
      // validating setter.
      SetValues(delay);
    }

    // Destructor
    ~CDelay()
    {
    }

    // ID Property
    [CLSCompliant(false)]
    public uint ID
    {
      get { return _Delay.ID; }
      set
      {

        // Out-of-range IDs are clamped rather than rejected. For example, 4294967295 is stored as
        // 4294967000.
        if (value > CDelay.ID_Max) value = CDelay.ID_Max;
        if (value < CDelay.ID_Min) value = CDelay.ID_Min;

        if (IsValidID(value))
        {
          _Delay.ID = value;
          OnPropertyChanged("ID");
        }
      }
    }

    // Enable Property
    [CLSCompliant(false)]
    public byte Enable
    {
      get { return _Delay.Enable; }
      set
      {
        // Enable is not clamped: values above Enable_Max (2) are dropped, and the old value stays
        // with no event.
        if (IsValidEnable(value))
        {
          // 2 is a toggle command, not a state. It turns 0 into 1 and lowers anything else by one,
          // so the stored value stays 0 or 1 when it starts there.
          if (value == 2)
          {
            if (_Delay.Enable == 0x00)
            {
              _Delay.Enable++;
            }
            else
            {
              _Delay.Enable--;
            }
          }
          else
          {
            _Delay.Enable = value;
          }
          OnPropertyChanged("Enable");
        }
      }
    }

    // DelayTiming Property
    [CLSCompliant(false)]
    public decimal DelayTiming
    {
      get { return _Delay.DelayTiming; }
      set
      {

        // Clamp first, so out-of-range values saturate at 0 or 250. Only off-step values are
        // refused by IsValidDelayTiming.
        if (value > CDelay.DelayTiming_Max) value = CDelay.DelayTiming_Max;
        if (value < CDelay.DelayTiming_Min) value = CDelay.DelayTiming_Min;

        // A rejected value keeps the previous timing and raises no event. For example, 12.3 is
        // ignored while 12.5 is kept.
        if (IsValidDelayTiming(value))
        {
          _Delay.DelayTiming = value;
          OnPropertyChanged("DelayTiming");
        }
      }
    }

    // LocationID Property
    [CLSCompliant(false)]
    public CLocationID LocationID
    {
      get { return _LocationID; }
      set { _LocationID = value; }
    }

    /// <summary>
    /// The _Min, _Max, _Default and _Increment values below drive the setters and validators. The
    /// _PropertyID values must match the cases in GetValue and SetValue.
    /// </summary>
    [CLSCompliant(false)]
    public static uint ID_Max
    {
      #region defaults
      get { return 4294967000; }
      #endregion
    }

    [CLSCompliant(false)]
    public static uint ID_Min
    {
      #region defaults
      get { return 0; }
      #endregion
    }

    [CLSCompliant(false)]
    public static uint ID_Default
    {
      #region defaults
      get { return 0; }
      #endregion
    }

    [CLSCompliant(false)]
    public static uint ID_Increment
    {
      #region defaults
      get { return 1; }
      #endregion
    }

    [CLSCompliant(false)]
    public static byte ID_Precision
    {
      #region defaults
      get { return 1; }
      #endregion
    }

    [CLSCompliant(false)]
    public static bool ID_ReadOnly
    {
      #region defaults
      get { return false; }
      #endregion
    }

    [CLSCompliant(false)]
    public static uint ID_ArrayCount
    {
      #region defaults
      get { return 0; }
      #endregion
    }

    [CLSCompliant(false)]
    public static string ID_Description
    {
      #region defaults
      get { return ("ID is a value that will uniquely identify an object."); }
      #endregion
    }

    [CLSCompliant(false)]
    public static uint ID_PropertyID
    {
      #region defaults
      get { return 154; }
      #endregion
    }

    [CLSCompliant(false)]
    public static byte Enable_Max
    {
      #region defaults
      get { return 2; }
      #endregion
    }

    [CLSCompliant(false)]
    public static byte Enable_Min
    {
      #region defaults
      get { return 0; }
      #endregion
    }

    [CLSCompliant(false)]
    public static byte Enable_Default
    {
      #region defaults
      get { return 0; }
      #endregion
    }

    [CLSCompliant(false)]
    public static byte Enable_Increment
    {
      #region defaults
      get { return 1; }
      #endregion
    }

    [CLSCompliant(false)]
    public static byte Enable_Precision
    {
      #region defaults
      get { return 1; }
      #endregion
    }

    [CLSCompliant(false)]
    public static bool Enable_ReadOnly
    {
      #region defaults
      get { return false; }
      #endregion
    }

    [CLSCompliant(false)]
    public static uint Enable_ArrayCount
    {
      #region defaults
      get { return 0; }
      #endregion
    }

    [CLSCompliant(false)]
    public static string Enable_Description
    {
      #region defaults
      get { return ("Enable will turn on or off the delay. 0 = off, 1 = on, 2 = toggle (used in commands only)."); }
      #endregion
    }

    [CLSCompliant(false)]
    public static uint Enable_PropertyID
    {
      #region defaults
      get { return 65622; }
      #endregion
    }

    [CLSCompliant(false)]
    public static decimal DelayTiming_Max
    {
      #region defaults
      get { return (decimal)250.00; }
      #endregion
    }

    [CLSCompliant(false)]
    public static decimal DelayTiming_Min
    {
      #region defaults
      get { return (decimal)0.00; }
      #endregion
    }

    [CLSCompliant(false)]
    public static decimal DelayTiming_Default
    {
      #region defaults
      get { return (decimal)0.00; }
      #endregion
    }

    [CLSCompliant(false)]
    public static decimal DelayTiming_Increment
    {
      #region defaults
      get { return (decimal)0.50; }
      #endregion
    }

    [CLSCompliant(false)]
    public static byte DelayTiming_Precision
    {
      #region defaults
      get { return 1; }
      #endregion
    }

    [CLSCompliant(false)]
    public static bool DelayTiming_ReadOnly
    {
      #region defaults
      get { return false; }
      #endregion
    }

    [CLSCompliant(false)]
    public static uint DelayTiming_ArrayCount
    {
      #region defaults
      get { return 0; }
      #endregion
    }

    [CLSCompliant(false)]
    public static string DelayTiming_Description
    {
      #region defaults
      get { return ("DelayTiming will set the amount of time in ms to delay the audio stream."); }
      #endregion
    }

    [CLSCompliant(false)]
    public static uint DelayTiming_PropertyID
    {
      #region defaults
      get { return 65891; }
      #endregion
    }

    [CLSCompliant(false)]
    public virtual void SetDefaultValues()
    {
      // Each default goes through its setter, so a PropertyChanged handler attached by then sees
      // one event per field.
      ID = CDelay.ID_Default;
      Enable = CDelay.Enable_Default;
      DelayTiming = CDelay.DelayTiming_Default;
      LocationID.SetDefaultValues();
    }

    [CLSCompliant(false)]
    public void SetValues(CDelay delay)
    {
      ID = delay.ID;
      Enable = delay.Enable;
      DelayTiming = delay.DelayTiming;
      // Builds a new CLocationID from the source's, so this object holds its own instance.
      LocationID = new CLocationID(delay.LocationID);
    }

    [CLSCompliant(false)]
    public override bool Equals(Object other)
    {
      return other is CDelay &&
          _Delay.ID == ((CDelay)other)._Delay.ID &&
          _Delay.Enable == ((CDelay)other)._Delay.Enable &&
          _Delay.DelayTiming == ((CDelay)other)._Delay.DelayTiming &&
          _LocationID.Equals(((CDelay)other)._LocationID);
    }

    [CLSCompliant(false)]
    public override int GetHashCode()
    {
      return base.GetHashCode();
    }

    [CLSCompliant(false)]
    public virtual bool IsValid()
    {
      return IsValidID(_Delay.ID) ||
          IsValidEnable(_Delay.Enable) ||
          IsValidDelayTiming(_Delay.DelayTiming);
    }

    [CLSCompliant(false)]
    public virtual bool GetPayloadData(out C1Packet.SPayload payload)
    {
      bool success = true;

      C1Packet.InitPayload(out payload, 
          (byte)Constants.EPayloadType.Delay,
          3);
      
      try
      {
        C1Packet.SPayload locationidPayload;
        _LocationID.GetPayloadData(out locationidPayload);

        // Layout is 4 bytes ID, 1 byte Enable, a 16-byte DelayTiming slot, then the serialized
        // location payload, hence 21 plus its length.
        UInt32 index = 0;

        // Calculate size of payload
        UInt32 size = 21 + locationidPayload.Header.PayloadLength;

        // Initialize payload
        payload.Payload = new byte[size];

        // Get ID data
        BitConverter.GetBytes(_Delay.ID).CopyTo(payload.Payload, index);
        index += sizeof(UInt32);

        // Get Enable data
        payload.Payload[index++] = _Delay.Enable;

        // Get DelayTiming data
        BitConverter.GetBytes((Single)_Delay.DelayTiming).CopyTo(payload.Payload, index);
        // The float fills only the first 4 bytes of the slot, and the other 12 stay zero. The
        // index still advances 16 so SetPayloadData finds the location payload at the same offset.
        // Multiples of 0.5 up to 250 are exact in a float, so valid timings survive the round
        // trip.
        index += 16;

        // Get LocationID data
        C1Packet.PayloadToByteArray(locationidPayload).CopyTo(payload.Payload, index);
        index += locationidPayload.Header.PayloadLength;
        
        // Run only after the buffer has been fully written.
        C1Packet.CalculatePayloadLength(ref payload);
      }
      catch (Exception)
      {
        // Any exception while serializing is reported as false rather than thrown.
        success = false;
      }

      return success;
    }

    [CLSCompliant(false)]
    public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
    {
      bool success = true;
      if (payload.Header.PayloadType == (byte)Constants.EPayloadType.Delay)
      {
			try
			{
				// Suppress per-field events; a single "Delay" event is raised at the end instead.
				if(!sendNotifications) _SendNotification = false;
				
				UInt32 index = 0;

				// Set ID data
      	if(!isCopy)
      	{
					ID = BitConverter.ToUInt32(payload.Payload, (int)index);
				}
				// The offset advances even when ID is skipped on a copy, keeping later fields
				// aligned.
				index += 4;

				// Set Enable data
				Enable = payload.Payload[index++];

				// Set DelayTiming data
				DelayTiming = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
				// Must stay equal to the 16 used in GetPayloadData.
				index += 16;

				// Set LocationID data
      	C1Packet.SPayload locationidPayload;
				// Parsed even on a copy, because ByteArrayToPayload moves index past the location
				// bytes.
				locationidPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
      	if(!isCopy)
      	{
					LocationID.SetPayloadData(locationidPayload, isCopy, sendNotifications);
				}
				
				// Restores and raises only when this call turned notifications off. With
				// sendNotifications true, per-field events have already fired.
				if(!sendNotifications) 
				{
					_SendNotification = true;
					OnPropertyChanged("Delay");
				}
			}
			catch(Exception)
			{
				// Fields read before the failure keep their new values.
				success = false;
				if(!sendNotifications) _SendNotification = true;
			}
      }
      else
      {
        // A payload of another type changes nothing.
        success = false;
      }

      return success;
    }

    [CLSCompliant(false)]
    public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
    {
      if (addNode)
      {
        // Create delay node
        CIDNode delayNode = new CIDNode();
        // The node appended after the given path carries this object's ID, so ID must be set
        // before calling.
        delayNode.ObjectID = ID;
        delayNode.Type = (byte)Constants.EObjects.Delay;

        // Append location node
        CIDNode[] locationNodes = new CIDNode[nodes.Length + 1];
        for (int i = 0; i < nodes.Length; i++)
        {
          locationNodes[i] = nodes[i];
        }
        locationNodes[locationNodes.Length - 1] = delayNode;

        C1Packet.SPayload payload;
        LocationID.VersionNumber = 1;
        // Count is a byte, so a path longer than 255 nodes does not fit.
        LocationID.Count = (byte)locationNodes.Length;
        LocationID.IDNode = locationNodes;
        // The payload is built only to measure it for TotalSize, so this must follow the Count and
        // IDNode assignments.
        LocationID.GetPayloadData(out payload);
        LocationID.TotalSize = payload.Header.PayloadLength;
      }
    }

    [CLSCompliant(false)]
    public virtual object GetLocalObject(CLocationID locationid)
    {
      object obj = null;

      // This object's path must be a prefix of locationid. Equal length resolves to this object. A
      // longer path goes to GetLocalObjectFromChild, which returns null here. locationid.IDNode
      // needs at least myLocationID.Count entries.
      CLocationID myLocationID = LocationID;

      // Must be smaller than or equal to myLocationID
      if (myLocationID.Count <= locationid.Count)
      {
        bool isLocaldumType = true;

        // Check all myLocationID IDType to verify it is a localdum type
        for (UInt16 x = 0; x < myLocationID.Count; x++)
        {
          if (!myLocationID.IDNode[x].Equals(locationid.IDNode[x]))
          {
            isLocaldumType = false;
            break;
          }
        }

        // This object is localdum type
        if (isLocaldumType)
        {
          // More object in pointer than in my location ID (pass to child)
          if (locationid.Count > myLocationID.Count)
          {
            obj = GetLocalObjectFromChild(locationid);
          }
          // Same internal object number
          else
          {
            obj = this;
          }
        }
      }

      return obj;
    }

    // As we only set information in existing objects, this function cannot insert a new object into the list
    [CLSCompliant(false)]
    public virtual bool SetLocalObject(CLocationID locationid, object obj)
    {
      bool success = false;

      CLocationID myLocationID = LocationID;

      // Must be smaller than or equal to myLocationID
      if (myLocationID.Count <= locationid.Count)
      {
        bool islocaldumType = true;

        // Check all myLocationID IDType to verify it is a localdum type
        for (UInt16 x = 0; x < myLocationID.Count; x++)
        {
          if (!myLocationID.IDNode[x].Equals(locationid.IDNode[x]))
          {
            islocaldumType = false;
            break;
          }
        }

        // This object is localdum type
        if (islocaldumType)
        {
          // More object in pointer than in my location ID (pass to child)
          if (locationid.Count > myLocationID.Count)
          {
            success = SetLocalObjectToChild(locationid, obj);
          }
          // Same internal object number
          else
          {
            // Only a CDelay at the exact path is copied in; any other type leaves success false.
            if (obj is CDelay)
            {
              SetValues((CDelay)obj);
              success = true;
            }
          }
        }
      }

      return success;
    }

    [CLSCompliant(false)]
    public virtual object GetValue(CLocationID locationid, UInt32 propertyid)
    {
      object obj = null;
      object localObj = GetLocalObject(locationid);

      if (localObj != null)
      {
        if (localObj is CDelay)
        {
          // Cases match ID_PropertyID, Enable_PropertyID and DelayTiming_PropertyID. An unknown id
          // returns null.
          switch (propertyid)
          {
            case 154:
              obj = ID;
              break;
            case 65622:
              obj = Enable;
              break;
            case 65891:
              obj = DelayTiming;
              break;
            default:
              break;
          }
        }
        else
        {
        }
      }

      return obj;
    }

    [CLSCompliant(false)]
    public virtual bool SetValue(CLocationID locationid, UInt32 propertyid, object value)
    {
      bool success = false;
      object localObj = GetLocalObject(locationid);

      if (localObj != null)
      {
        if (localObj is CDelay)
        {
          switch (propertyid)
          {
            case 154:
              // Convert throws if value cannot become the target type, and the exception reaches
              // the caller.
              ID = Convert.ToUInt32(value);
              break;
            case 65622:
              // The setter rules still apply: 2 toggles, and anything above 2 is dropped.
              Enable = Convert.ToByte(value);
              break;
            case 65891:
              DelayTiming = Convert.ToDecimal(value);
              break;
            default:
              break;
          }
          success = true;
        }
        else
        {
        }
      }

      return success;
    }

    // Check id is valid
    [CLSCompliant(false)]
    protected Boolean IsValidID(UInt32 id)
    {
      bool isValid = true;

      // Verify in is within range
      if ((id < CDelay.ID_Min) || (id > CDelay.ID_Max))
      {
        // Not in range
        isValid = false;
      }
      else
      {
        // Not on increment
        if (((id - CDelay.ID_Min) % CDelay.ID_Increment != 0)
          && (id != CDelay.ID_Max))
        {
          isValid = false;
        }
      }

      return isValid;
    }

    // Check enable is valid
    [CLSCompliant(false)]
    protected Boolean IsValidEnable(byte enable)
    {
      bool isValid = true;

      // Verify in is within range
      if ((enable < CDelay.Enable_Min) || (enable > CDelay.Enable_Max))
      {
        // Not in range
        isValid = false;
      }
      else
      {
        // Not on increment
        if (((enable - CDelay.Enable_Min) % CDelay.Enable_Increment != 0)
          && (enable != CDelay.Enable_Max))
        {
          isValid = false;
        }
      }

      return isValid;
    }

    // Check delaytiming is valid
    [CLSCompliant(false)]
    protected Boolean IsValidDelayTiming(decimal delaytiming)
    {
      // Compared in thousandths as integers so the step test works on whole numbers. 12.5 gives
      // 12500, a multiple of 500 (0.5 ms); 12.3 gives 12300 and fails. The maximum is accepted
      // even when off-step.
      bool isValid = true;

      // Verify in is within range
      if ((Convert.ToInt64(delaytiming * 1000) < Convert.ToInt64(CDelay.DelayTiming_Min * 1000))
        || (Convert.ToInt64(delaytiming * 1000) > Convert.ToInt64(CDelay.DelayTiming_Max * 1000)))
      {
        // Not in range
        isValid = false;
      }
      else
      {
        // Not on increment
        if ( (Convert.ToInt64(delaytiming * 1000) % Convert.ToInt64(CDelay.DelayTiming_Increment * 1000) != 0)
          && (delaytiming != CDelay.DelayTiming_Max) )
        {
          isValid = false;
        }
      }

      return isValid;
    }

    // Verify the input location ID is identical to the location ID in this class
    [CLSCompliant(false)]
    public bool LocationIDEquals(CLocationID other)
    {
      bool success = true;
      success = _LocationID.Equals(other);
      return success;
    }

    [CLSCompliant(false)]
    protected virtual object GetLocalObjectFromChild(CLocationID locationid)
    {
      object obj = null;

      return obj;
    }

    [CLSCompliant(false)]
    protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
    {
      bool success = false;

      return success;
    }

    #region INotifyPropertyChanged Members

    [CLSCompliant(false)]
    public virtual event PropertyChangedEventHandler PropertyChanged;

    [CLSCompliant(false)]
    protected virtual void OnPropertyChanged(String name)
    {
      if (PropertyChanged != null && _SendNotification)
      {
        PropertyChanged(this, new PropertyChangedEventArgs(name));
      }
    }

    #endregion

    // Compatibility constructor
    [CLSCompliant(false)]
    public CDelay(RmrProtocol_V2.CDelay obj)
      : this()
    {
      // Goes through the setters, so the V2 values are clamped and validated like any other input.
      DelayTiming = obj.DelayTiming;
      Enable = obj.Enable;
      ID = obj.ID;
      LocationID = new CLocationID(obj.LocationID);
    }
	
	  // Compatibility constructor
		public CDelay(RmrProtocol.CDelay obj)
			: this()
		{
			// An off-step DelayTime is rejected and the default 0 remains. An Enable of 2 toggles
			// the default 0 to 1.
			DelayTiming = obj.DelayTime;
			Enable = obj.Enable;
			ID = obj.ID;
			LocationID = new CLocationID(obj.LocationID);
		}
  }
}
