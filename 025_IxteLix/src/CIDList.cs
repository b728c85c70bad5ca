/*
 * Represents one ID entry together with the CLocationID that places it in a tree of objects, and
 * serializes both as a nested SPayload. SetLocationNodes extends a parent's node chain with this
 * entry. GetLocalObject and SetLocalObject match a target location against that chain by prefix,
 * and GetValue and SetValue use the match to read or write the ID by property number. Child lookup
 * goes through two virtual hooks that return nothing here. SetPayloadData can suspend per-property
 * events and raise one combined "IDList" change instead.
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
  /// idlist
  /// </summary>
  /// 
#region  /**** class CIDList     ****/
  public class CIDList : IIDList, INotifyPropertyChanged
  {
    /// <summary>
    /// Runs the default constructor, then copies the ID through its setter and builds a new
    /// CLocationID from the source's location.
    /// </summary>
    public CIDList(RmrProtocol_V2.CIDList obj) : this() //ver3 class cast from ver2
    {
      this.ID = obj.ID;

      LocationID = new CLocationID(obj.LocationID);
    }

    public CIDList(RmrProtocol.CIDList obj) : this() //ver3 class cast from ver1
    {
      this.ID = obj.ID;

      LocationID = new CLocationID(obj.LocationID);
    }

    #region /**** variables ****/
    #region /**** idlist structure ****/
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    private struct SIDList
    {
      public UInt32  ID;
    }

    private SIDList _IDList = new SIDList();
    #endregion
    #region /**** idlist locationid ****/
    private CLocationID _LocationID = new CLocationID();
    #endregion

    /// <summary>
    /// SetPayloadData turns this off while loading with sendNotifications false and turns it back
    /// on afterwards, also when the load throws.
    /// </summary>
    private bool _SendNotification = true; //to track whether notification should be sent
    #endregion
    #region /**** constructors ****/
    public CIDList()
    {
      SetDefaultValues();
    }

    public CIDList(CIDList idlist) : this()
    {
      SetValues(idlist);
    }
		
    ~CIDList()
    {
    }
    #endregion
    #region /**** properties ****/
    public UInt32 ID
    {
      get
      {
        return _IDList.ID;
      }
		  
      set
      {
        var v = value;
        // Values above 4294967000 are pulled down to it, so 4294967295 is stored as 4294967000.
        if (v > 4294967000) v = 4294967000;
        if (v < 0) v = 0;
        if (IsValidID(v))
        {
          _IDList.ID = v;
          OnPropertyChanged("ID");
        }
      }
    }
    /// <summary>
    /// idlist locationid
    /// </summary>
    public CLocationID LocationID
    {
      get { return _LocationID; }
      set { _LocationID = value; }
    }
    #endregion
    #region /**** constants ****/
    /// <summary>
    /// Static metadata for the ID property. ID_Max, ID_Min and ID_Increment match the setter's
    /// clamp and IsValidID, and ID_PropertyID is the key that GetValue and SetValue switch on.
    /// </summary>
    public static UInt32 ID_Max
    {
      get
      {
        return 4294967000;
      }
    }

    public static UInt32 ID_Min
    {
      get
      {
        return 0;
      }
    }

    public static UInt32 ID_Default
    {
      get
      {
        return 0;
      }
    }

    public static UInt32 ID_Increment
    {
      get
      {
        return 1;
      }
    }

    public static byte ID_Precision
    {
      get
      {
        return 1;
      }
    }

    public static Boolean ID_ReadOnly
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
        return "ID is a value that will uniquely identify an object.";
      }
    }

    public static UInt32 ID_PropertyID
    {
      get
      {
        return 154;
      }
    }
    #endregion
    #region /**** interfaces methods ****/
    public virtual void SetDefaultValues()
    {
      ID   = 0;
      // LocationID is reset in place rather than replaced.
      LocationID.SetDefaultValues();
    }
		
    public void SetValues(CIDList idlist)
    {
      ID   = idlist.ID;
      // A new CLocationID is built from the source's, so the two entries do not share one location
      // object.
      LocationID  = new CLocationID(idlist.LocationID);
    }
		
    public override bool Equals(object other)
    {
      // Equal when the IDs match and the locations match under CLocationID.Equals.
      return other is CIDList && 
        _IDList.ID   == ((CIDList)other)._IDList.ID && _LocationID.Equals(((CIDList)other)._LocationID);
    }

    /// <summary>
    /// Since Equals is overridden then insert this...
    /// </summary>
    /// <returns></returns>
    public override int GetHashCode()
    {
      return base.GetHashCode();
    }
		
    public virtual bool IsValid()
    {
      // Only the ID is checked. The location is not validated.
      return
        IsValidID(_IDList.ID);
    }
    
    public virtual bool GetPayloadData(out SPayload payload)
    {
      bool bRtn = true;
      InitPayload(out payload, (ushort)Constants.EPayloadType.IDList /* CIDList */, 3);

      try
      {
        SPayload locationidKids;
        _LocationID.GetPayloadData(out locationidKids);
        
        UInt32 idx = 0;
        // 4 bytes of ID followed by the whole nested location payload. For example, a location
        // length of 20 gives a 24-byte array.
        var size = (sizeof(UInt32) + locationidKids.Header.PayloadLength);

        payload.Payload = new byte[size];
        BitConverter.GetBytes(_IDList.ID).CopyTo(payload.Payload, idx);
        idx += sizeof(uint);
        PayloadToByteArray(locationidKids).CopyTo(payload.Payload, idx);
        idx += locationidKids.Header.PayloadLength;

        CalculatePayloadLength(ref payload);
      }
      catch
      {
        // Any exception while building reports false. payload then holds whatever was assigned
        // before the throw.
        bRtn = false;
      }
      return bRtn;
    }
		
    public virtual bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true)
    {
      bool bRtn = true;
      if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.IDList /* CIDList */)
      {
        try
        {
          // Suppresses per-property events for the whole load, so listeners see one "IDList"
          // notice at the end instead.
          if (!sendNotifications)
            _SendNotification = false;

          UInt32 idx = 0;

          // With isCopy true nothing is assigned. The offset still steps over the ID, the nested
          // location is still parsed, and the call returns true.
          if (!isCopy)
          {
            ID = BitConverter.ToUInt32(payload.Payload, (int)idx);
          }
          idx += sizeof(uint);
          var locationidKids = ByteArrayToPayload(payload.Payload, ref idx);

          if (!isCopy)
          {
            // Only reached when isCopy is false, so the location always receives false for isCopy,
            // along with the caller's notification choice.
            LocationID.SetPayloadData(locationidKids, isCopy, sendNotifications);
          }


          if (!sendNotifications)
          {
            // Events are switched back on first, because otherwise the single "IDList" notice
            // would be blocked.
            _SendNotification = true;
            OnPropertyChanged("IDList");
          }
        }
        catch
        {
          // Restores events on failure so that later setter calls notify again. No combined notice
          // is raised.
          if (!sendNotifications)
            _SendNotification = true;
          bRtn = false;
        }
      }
      else
      {
        bRtn = false;
      }
      return bRtn;
    }
		
    public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
    {
      // Does nothing when addNode is false. Otherwise the chain becomes the given nodes plus one
      // node for this entry, carrying its ID and the IDList type. For example, two parent nodes
      // give Count 3 with this entry last. Count is cast to byte.
      if (addNode)
      {
        CIDNode idNode = new CIDNode();
        idNode.ObjectID = this.ID;
        idNode.Type = ((ushort)Constants.EObjects.IDList);

        CIDNode[] newNodes = new CIDNode[nodes.Length + 1];
        for (var i = 0; i < nodes.Length; i++)
        {
          newNodes[i] = nodes[i];
        }
        newNodes[newNodes.Length - 1] = idNode;

        // TotalSize is read from a fresh serialization, so it has to follow the Count and IDNode
        // assignments.
        LocationID.VersionNumber = 1;
        LocationID.Count = (byte)newNodes.Length;
        LocationID.IDNode = newNodes;

        SPayload kids;
        LocationID.GetPayloadData(out kids);
        LocationID.TotalSize = kids.Header.PayloadLength;
      }
    }

    public virtual object GetLocalObject(CLocationID locationid)
    {
      object obj = null;
      var localLocationID = LocationID;
      // A target shorter than this entry's own chain cannot address it or its children, so null is
      // returned.
      if (localLocationID.Count <= locationid.Count)
      {
        bool bMatch = true;
        
        //check that the IDs up to idList match
        for (ushort i = 0; i < localLocationID.Count; i++)
        {
          // Every node of this entry's chain must equal the node at the same position in the
          // target. The comparison uses CIDNode.Equals.
          if (!localLocationID.IDNode[i].Equals(locationid.IDNode[i]))
          {
            bMatch = false;
            break;
          }
        }

        // A target of exactly the same length yields this object. A longer one is handed to
        // GetLocalObjectFromChild, which returns null unless overridden.
        if (bMatch)
        {
          //the local object must be a list
          if (locationid.Count > localLocationID.Count)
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

    public virtual bool SetLocalObject(CLocationID locationid, object obj)
    {
      bool bRtn = false;
      CLocationID localLocationID = LocationID;

      // Uses the same prefix match as GetLocalObject. A target shorter than this entry's chain
      // returns false.
      if (localLocationID.Count <= locationid.Count)
      {
        bool bMatch = true;
        //check that the ids up to idList match
        for (ushort i = 0; i < localLocationID.Count; i++)
        {
          if (!localLocationID.IDNode[i].Equals(locationid.IDNode[i]))
          {
            bMatch = false;
            break;
          }
        }

        if (bMatch)
        {
          //if locationid contains more nodes then drill down
          if (locationid.Count > localLocationID.Count)
          {
            bRtn = SetLocalObjectToChild(locationid, obj);
          }
          else
          {
            //this object
            if (obj is CIDList)
            {
              this.SetValues((CIDList)obj);
              bRtn = true;
            }
          }
        }
      }
      return bRtn;
    }

    public virtual object GetValue(CLocationID locationid, UInt32 propertyid)
    {
      object value = null;
      var obj = GetLocalObject(locationid);

      if (obj != null)
      {
        //this object
        if (obj is CIDList)
        {
          // 154 is the ID_PropertyID value. Any other property number leaves the result null.
          switch (propertyid)
          {
            case 154:
              value = ID;
              break;
          }
        }
      }
      return value;
    }

    public virtual bool SetValue(CLocationID locationid, UInt32 propertyid, object value)
    {
      bool bRtn = false;
      var obj = GetLocalObject(locationid);

      if (obj != null)
      {
        //this object
        if (obj is CIDList)
        {
          // Convert.ToUInt32 throws for values outside the UInt32 range or values that cannot
          // convert. The result then still goes through the ID setter's clamp.
          switch (propertyid)
          {
            case 154:
              ID = Convert.ToUInt32(value);
              break;
          }

          // Reached for any property number once a CIDList is located, so an unknown number
          // changes nothing but still reports true.
          bRtn = true;
        }
      }
      return bRtn;
    }

    protected bool IsValidID(UInt32 id)
    {
      bool bRtn = true;
      // Accepts exactly 0 through 4294967000, the same range as ID_Min and ID_Max.
      if (id < 0 || id > 4294967000)
      {
        bRtn = false;
      }
      else if ((id - 0) % 1 != 0 && id != 4294967000)
      {
        bRtn = false;
      }
      return bRtn;
    }

    public bool LocationIDEquals(CLocationID other)
    {
      bool rtn = true;
      rtn = _LocationID.Equals(other);
      return rtn;
    }

    /// <summary>
    /// Hook for a target longer than this entry's chain. Derived list types that hold children
    /// override it to continue the lookup.
    /// </summary>
    protected virtual object GetLocalObjectFromChild(CLocationID locationid)
    {
      return null;
    }

    /// <summary>
    /// Hook for writing into a child when the target is longer than this entry's chain. Here it
    /// always reports false.
    /// </summary>
    protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
    {
      return false;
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
