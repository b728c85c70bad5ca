namespace IxteLix
{
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.ComponentModel;

/// <summary>
/// Result of a global port command. It is serialized as a complete packet of type 21, version 3,
/// not as a nested payload. Each setter validates its value, silently ignores a rejected one and
/// raises PropertyChanged on success.
/// </summary>
public class CDanteGlobalPortCmd: IDanteGlobalPortCmd, INotifyPropertyChanged
{
    /// <summary>
    /// GetPacketData writes the packet bytes field by field, so this struct's layout attributes do
    /// not shape the wire format.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
    private struct SDanteGlobalPortCmd
    {
        public bool SuccessStatus;

        public uint ID;

        public string Message;
    }

    private SDanteGlobalPortCmd _DanteGlobalPortCmd = default(CDanteGlobalPortCmd.SDanteGlobalPortCmd);

    private bool _SendNotification = true;

    // Summary:
    //     Initializes a new instance of the IxteLix.CDanteGlobalPortCmd
    //     class.
    public CDanteGlobalPortCmd()
    {
        // Set directly before the virtual SetDefaultValues call so Message is non-null even if an
        // override does not assign it.
        this._DanteGlobalPortCmd.Message = string.Empty;
        SetDefaultValues();
    }

    //
    // Summary:
    //     Initializes a new instance of the IxteLix.CDanteGlobalPortCmd
    //     class.
    //
    // Parameters:
    //   danteglobalportcmd:
    //     The object to copy.
    public CDanteGlobalPortCmd(CDanteGlobalPortCmd danteglobalportcmd) : this()
    {
        // Copies through the setters, so each value is validated again and raises PropertyChanged.
        SetValues(danteglobalportcmd);
    }

    //
    // Summary:
    //     Destructor for the IxteLix.CDanteGlobalPortCmd class.
    ~CDanteGlobalPortCmd()
    {
    }


    //
    /// <summary> Indicated whether the endpoint was able to successfully execute the requested command. </summary>
    public bool SuccessStatus
    {
        get
        {
            return _DanteGlobalPortCmd.SuccessStatus;
        }
        set
        {
            bool newSuccessStatus = value;
            if (IsValidSuccessStatus(newSuccessStatus))
            {
                _DanteGlobalPortCmd.SuccessStatus = newSuccessStatus;
                this.OnPropertyChanged("SuccessStatus");
            }
        }
    }

//
    /// <summary> Global port ID. </summary>
    public uint ID
    {
        get
        {
            return _DanteGlobalPortCmd.ID;
        }
        set
        {
            uint newID = value;
            // Out-of-range IDs are clamped rather than rejected: 4294967295 is stored as
            // 4294967000.
            if (newID > 4294967000)
                newID = 4294967000;
            if (newID < 0)
                newID = 0;
            if (IsValidID(newID))
            {
                _DanteGlobalPortCmd.ID = newID;
                this.OnPropertyChanged("ID");
            }
        }
    }

//
    /// <summary> Text error message. </summary>
    public string Message
    {
        get
        {
            return _DanteGlobalPortCmd.Message;
        }
        set
        {
            string newMessage = value;
            // A null message or one longer than 256 characters is ignored. The old value stays and
            // no event is raised.
            if (IsValidMessage(newMessage))
            {
                _DanteGlobalPortCmd.Message = newMessage;
                this.OnPropertyChanged("Message");
            }
        }
    }


    //
    // Summary:
    //     Sets the object's values to their default.
    public virtual void SetDefaultValues()
    {
        SuccessStatus = false;
        ID = 0;
        Message = "";
    }

    //
    // Summary:
    //     Copies the data from a Dante global port command.
    //
    // Parameters:
    //   danteglobalportcmd:
    //     Dante global port command to copy from
    public void SetValues(CDanteGlobalPortCmd danteglobalportcmd)
    {
        SuccessStatus = danteglobalportcmd.SuccessStatus;
        ID = danteglobalportcmd.ID;
        Message = danteglobalportcmd.Message;
    }

    //
    // Summary:
    //     Checks equality of the IxteLix.CDanteGlobalPortCmd class.
    //
    // Parameters:
    //   other:
    //     The object to compare against.
    //
    // Returns:
    //     True if the IxteLix.CDanteGlobalPortCmd instance equals the other
    //     object; false otherwise.
    public override bool Equals(object other)
    {
        return other is CDanteGlobalPortCmd
            && this._DanteGlobalPortCmd.SuccessStatus == ((CDanteGlobalPortCmd)other)._DanteGlobalPortCmd.SuccessStatus
            && this._DanteGlobalPortCmd.ID == ((CDanteGlobalPortCmd)other)._DanteGlobalPortCmd.ID
            && this._DanteGlobalPortCmd.Message == ((CDanteGlobalPortCmd)other)._DanteGlobalPortCmd.Message;
    }

    //
    // Summary:
    //     Calculates a hash for this instance.
    //
    // Returns:
    //     Hash for the instance.
    public override int GetHashCode()
    {
        unchecked
        {
            int hash = 17;
            hash = hash * 31 + this._DanteGlobalPortCmd.SuccessStatus.GetHashCode();
            hash = hash * 31 + this._DanteGlobalPortCmd.ID.GetHashCode();
            hash = hash * 31 + (this._DanteGlobalPortCmd.Message == null ? 0 : this._DanteGlobalPortCmd.Message.GetHashCode());
            return hash;
        }
    }


    //
    /// <summary> Returns true if the instance of this class is considered valid. </summary>
    public virtual bool IsValid()
    {
        return IsValidSuccessStatus(_DanteGlobalPortCmd.SuccessStatus)
            || IsValidID(_DanteGlobalPortCmd.ID)
            || IsValidMessage(_DanteGlobalPortCmd.Message);
    }


    //
    /// <summary> Get the packet data for this message. </summary>
    public virtual C1Packet.SPacket GetPacketData()
    {
        C1Packet.SPacket packet;
        // Type 21 here must match the type that SetPacketData accepts.
        C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.DanteGlobalPortCmd, 3);

        // Get string payload
        C1Packet.SPayload messagePayload = C1Packet.CreateStringPayload(_DanteGlobalPortCmd.Message, 0);

        uint payloadLoc = 0;

        // Setup payload
        uint userData_payload_length = 1 + 4 + messagePayload.Header.PayloadLength;
        // Layout: byte 0 is SuccessStatus, bytes 1 to 4 are ID in host byte order from
        // BitConverter, and the nested message payload starts at byte 5. A message payload of L
        // bytes gives an array of 5 + L bytes.
        packet.Payload.Payload = new byte[userData_payload_length];

        // Fill the payload data field
        BitConverter.GetBytes(_DanteGlobalPortCmd.SuccessStatus).CopyTo(packet.Payload.Payload, payloadLoc);
        payloadLoc++;
        BitConverter.GetBytes(_DanteGlobalPortCmd.ID).CopyTo(packet.Payload.Payload, payloadLoc);
        payloadLoc += 4;
        C1Packet.PayloadToByteArray(messagePayload).CopyTo(packet.Payload.Payload, payloadLoc);
        payloadLoc += messagePayload.Header.PayloadLength;


        // Calculate the current packet size
        C1Packet.CalculatePacketLength(ref packet);
                                                                                  
        return packet;
    }

    //
    /// <summary> Set the packet data for this message. </summary>
    public virtual bool SetPacketData(C1Packet.SPacket packet)
    {
        bool ret = true;
        // Any other payload type returns false and leaves every field unchanged.
        if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.DanteGlobalPortCmd)
        {
            // Fields are assigned as they are read. A read that throws part-way leaves the earlier
            // fields updated and returns false.
            try
            {
                uint payloadLoc = 0;
                // Offsets must mirror GetPacketData: 0 for the flag, 1 for ID and 5 for the
                // message payload.
                SuccessStatus = BitConverter.ToBoolean(packet.Payload.Payload, (int)payloadLoc);
                payloadLoc++;
                ID = BitConverter.ToUInt32(packet.Payload.Payload, (int)payloadLoc);
                payloadLoc += 4;
                // payloadLoc is passed by reference so the nested payload reader can advance it.
                C1Packet.SPayload messagePayload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref payloadLoc);
                // A decoded message longer than 256 characters is rejected by the setter, and the
                // previous message is kept.
                Message = Encoding.UTF8.GetString(messagePayload.Payload);
            }
            catch
            {
                ret = false;
            }
        }
        else
        {
            ret = false;
        }

        return ret;
    }


    //
    /// <summary> Tests whether successstatus is a valid value.. </summary>
    protected bool IsValidSuccessStatus(bool successstatus)
    {
        bool valid = true;

        return valid;
    }

    //
    /// <summary> Tests whether id is a valid value.. </summary>
    protected bool IsValidID(uint id)
    {
        bool valid = true;
        if (id < 0 || id > 4294967000)
        {
            valid = false;
        }
        else if ((id - 0) % 1 != 0 && id != 4294967000)
        {
            valid = false;
        }

        return valid;
    }

    //
    /// <summary> Tests whether message is a valid value.. </summary>
    protected bool IsValidMessage(string message)
    {
        bool valid = true;
        // The limit counts UTF-16 characters, not encoded bytes. An empty string is valid.
        if (message == null || message.Length < 0 || message.Length > 256)
        {
            valid = false;
        }

        return valid;
    }


    //
    // Events
    //
    // Summary:
    //     The event that gets fired when a property changes
    public virtual event PropertyChangedEventHandler PropertyChanged;


    //
    // Methods
    //
    // Summary:
    //     When a property changes, the PropertyChanged event is raised
    //
    // Parameters:
    //   name:
    //     The name of the property that has changed
    protected virtual void OnPropertyChanged(string name)
    {
        // Nothing in this class clears _SendNotification, so events fire whenever a handler is
        // attached.
        if (this.PropertyChanged != null && _SendNotification)
        {
            this.PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }



    //
    // Summary:
    //     Initializes a new instance of the IxteLix.CDanteGlobalPortCmd
    //     class from an existing RmrProtocol_V2.CDanteGlobalPortCmd.
    //
    // Parameters:
    //   obj:
    //     Existing CDanteGlobalPortCmd to create this object from.
    public CDanteGlobalPortCmd(RmrProtocol_V2.CDanteGlobalPortCmd obj) : this()
    {
        // Values pass through the V3 setters. An older ID above 4294967000 is clamped, and an
        // over-long message is dropped.
        ID = obj.ID;
        Message = obj.Message;
        SuccessStatus = obj.SuccessStatus;
    }

    //
    // Summary:
    //     Initializes a new instance of the IxteLix.CDanteGlobalPortCmd
    //     class from an existing RmrProtocol.CDanteGlobalPortCmd.
    //
    // Parameters:
    //   obj:
    //     Existing CDanteGlobalPortCmd to create this object from.
    public CDanteGlobalPortCmd(RmrProtocol.CDanteGlobalPortCmd obj) : this()
    {
        ID = obj.ID;
        Message = obj.Message;
        SuccessStatus = obj.SuccessStatus;
    }

}
}
