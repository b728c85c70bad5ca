using System;
using System.Timers;
using System.Text;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;

// C1 protocol namspace
namespace IxteLix
{
  // Main class
  public class CDeleteFiles : IDeleteFiles, INotifyPropertyChanged
  {
    // Structure
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    [CLSCompliant(false)]
    private struct SDeleteFiles
    {
      /// <summary>
      /// Equals compares all of these fields, the strings by content.
      /// </summary>
      public bool SuccessStatus;
      public UInt32 ID;
      public byte CommandType;
      public string Message;
      public string FileName;
    }

    // Variable
    private SDeleteFiles _DeleteFiles = new SDeleteFiles();
    private bool _SendNotification = true;

    // Constructor
    [CLSCompliant(false)]
    public CDeleteFiles()
    {
      // Start the strings empty rather than null before SetDefaultValues runs.
      _DeleteFiles.Message = string.Empty;
      _DeleteFiles.FileName = string.Empty;

      SetDefaultValues();
    }

    // Constructor
    [CLSCompliant(false)]
    public CDeleteFiles(CDeleteFiles deletefiles)
      : this()
    {
      SetValues(deletefiles);
    }

    // Destructor
    ~CDeleteFiles()
    {

    }

    // SuccessStatus Property
    [CLSCompliant(false)]
    public bool SuccessStatus
    {
      get { return _DeleteFiles.SuccessStatus; }
      set
      {
        if (IsValidSuccessStatus(value))
        {
          _DeleteFiles.SuccessStatus = value;
          OnPropertyChanged("SuccessStatus");
        }
      }
    }

    // ID Property
    [CLSCompliant(false)]
    public uint ID
    {
      get { return _DeleteFiles.ID; }
      set
      {

        // IDs above 4294967000 are clamped to it, as in CDelay.
        if (value > 4294967000u) value = 4294967000u;
        if (value < 0u) value = 0u;

        if (IsValidID(value))
        {
          _DeleteFiles.ID = value;
          OnPropertyChanged("ID");
        }
      }
    }

    // CommandType Property
    [CLSCompliant(false)]
    public byte CommandType
    {
      get { return _DeleteFiles.CommandType; }
      set
      {

        if (value > 255) value = 255;
        if (value < 0) value = 0;

        if (IsValidCommandType(value))
        {
          _DeleteFiles.CommandType = value;
          OnPropertyChanged("CommandType");
        }
      }
    }

    // Message Property
    [CLSCompliant(false)]
    public string Message
    {
      get { return _DeleteFiles.Message; }
      set
      {
        // Null or text longer than 256 characters is dropped, keeping the old text with no event.
        if (IsValidMessage(value))
        {
          _DeleteFiles.Message = value;
          OnPropertyChanged("Message");
        }
      }
    }

    // FileName Property
    [CLSCompliant(false)]
    public string FileName
    {
      get { return _DeleteFiles.FileName; }
      set
      {
        if (IsValidFileName(value))
        {
          _DeleteFiles.FileName = value;
          OnPropertyChanged("FileName");
        }
      }
    }

    [CLSCompliant(false)]
    public virtual void SetDefaultValues()
    {
      SuccessStatus = false;
      ID = 0u;
      CommandType = 0;
      Message = "";
      FileName = "";
    }

    [CLSCompliant(false)]
    public void SetValues(CDeleteFiles deletefiles)
    {
      SuccessStatus = deletefiles.SuccessStatus;
      ID = deletefiles.ID;
      CommandType = deletefiles.CommandType;
      Message = deletefiles.Message;
      FileName = deletefiles.FileName;
    }

    [CLSCompliant(false)]
    public override bool Equals(Object other)
    {
      return other is CDeleteFiles &&
          _DeleteFiles.Equals(((CDeleteFiles)other)._DeleteFiles);
    }

    [CLSCompliant(false)]
    public override int GetHashCode()
    {
      return base.GetHashCode();
    }

    [CLSCompliant(false)]
    public virtual bool IsValid()
    {
      return IsValidSuccessStatus(_DeleteFiles.SuccessStatus) ||
          IsValidID(_DeleteFiles.ID) ||
          IsValidCommandType(_DeleteFiles.CommandType) ||
          IsValidMessage(_DeleteFiles.Message) ||
          IsValidFileName(_DeleteFiles.FileName);
    }

    [CLSCompliant(false)]
    public virtual C1Packet.SPacket GetPacketData()
    {
      C1Packet.SPacket packet;
      C1Packet.InitPacket(out packet, 
          (byte)Constants.EPayloadType.DeleteFiles, 
          3);

      C1Packet.SPayload messagePayload, filenamePayload;
      messagePayload = C1Packet.CreateStringPayload(_DeleteFiles.Message, 0);
      filenamePayload = C1Packet.CreateStringPayload(_DeleteFiles.FileName, 0);

      // Layout is 1 byte SuccessStatus, 4 bytes ID, 1 byte CommandType, then the Message and
      // FileName string payloads, hence 6 plus both lengths.
      UInt32 index = 0;

      // Calculate size of payload
      UInt32 size = ((6) + messagePayload.Header.PayloadLength + filenamePayload.Header.PayloadLength);

      // Initialize payload
      packet.Payload.Payload = new byte[size];

      // Set SuccessStatus data
      BitConverter.GetBytes(_DeleteFiles.SuccessStatus).CopyTo(packet.Payload.Payload, index);
      // BitConverter writes a bool as one byte.
      index++;

      // Set ID data
      BitConverter.GetBytes(_DeleteFiles.ID).CopyTo(packet.Payload.Payload, index);
      index += 4;

      // Set CommandType data
      packet.Payload.Payload[index++] = _DeleteFiles.CommandType;

      // Set Message data
      C1Packet.PayloadToByteArray(messagePayload).CopyTo(packet.Payload.Payload, index);
      // Message must come before FileName, because SetPacketData reads them in this order.
      index += messagePayload.Header.PayloadLength;

      // Set FileName data
      C1Packet.PayloadToByteArray(filenamePayload).CopyTo(packet.Payload.Payload, index);
      index += filenamePayload.Header.PayloadLength;

      // Unlike CDelay.GetPayloadData, exceptions here are not caught.
      C1Packet.CalculatePacketLength(ref packet);

      return packet;
    }

    [CLSCompliant(false)]
    public virtual bool SetPacketData(C1Packet.SPacket packet)
    {
      bool success = true;
      if (packet.Payload.Header.PayloadType == (byte)Constants.EPayloadType.DeleteFiles)
      {
        try
        {
          // Offsets mirror GetPacketData: 1, 4 and 1 bytes, then two embedded payloads.
          UInt32 index = 0;

          // Set SuccessStatus data
          SuccessStatus = BitConverter.ToBoolean(packet.Payload.Payload, (int)index);
          index++;

          // Set ID data
          ID = BitConverter.ToUInt32(packet.Payload.Payload, (int)index);
          index += 4;

          // Set CommandType data
          CommandType = packet.Payload.Payload[index++];

          // Set Message data
          C1Packet.SPayload messagePayload;
          messagePayload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index);
          // Decoded as UTF-8. Text over 256 characters is dropped by the setter, and success stays
          // true.
          Message = Encoding.UTF8.GetString(messagePayload.Payload);

          // Set FileName data
          C1Packet.SPayload filenamePayload;
          filenamePayload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index);
          FileName = Encoding.UTF8.GetString(filenamePayload.Payload);}
        catch (Exception)
        {
          // Fields read before the failure keep their new values.
          success = false;
        }
      }
      else
      {
        // A packet whose payload type is not FileDelete changes nothing.
        success = false;
      }

      return success;
    }

    // Check successstatus is valid
    [CLSCompliant(false)]
    protected Boolean IsValidSuccessStatus(bool successstatus)
    {
      bool isValid = true;

      return isValid;
    }

    // Check id is valid
    [CLSCompliant(false)]
    protected Boolean IsValidID(UInt32 id)
    {
      bool isValid = true;

      // Verify in is within range
      if ((id < 0u) || (id > 4294967000u))
      {
        // Not in range
        isValid = false;
      }
      else
      {
        // Not on increment
        if (((id - 0u) % 1u != 0)
          && (id != 4294967000u))
        {
          isValid = false;
        }
      }

      return isValid;
    }

    // Check commandtype is valid
    [CLSCompliant(false)]
    protected Boolean IsValidCommandType(byte commandtype)
    {
      bool isValid = true;

      // Verify in is within range
      if ((commandtype < 0) || (commandtype > 255))
      {
        // Not in range
        isValid = false;
      }
      else
      {
        // Not on increment
        if (((commandtype - 0) % 1 != 0)
          && (commandtype != 255))
        {
          isValid = false;
        }
      }

      return isValid;
    }

    // Check message is valid
    [CLSCompliant(false)]
    protected Boolean IsValidMessage(string message)
    {
      bool isValid = true;

      if ((message == null) || (message.Length < 0) || (message.Length > 256))
      {
        isValid = false;
      }

      return isValid;
    }

    // Check filename is valid
    [CLSCompliant(false)]
    protected Boolean IsValidFileName(string filename)
    {
      bool isValid = true;

      if ((filename == null) || (filename.Length < 0) || (filename.Length > 256))
      {
        isValid = false;
      }

      return isValid;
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

		public CDeleteFiles(RmrProtocol_V2.CDeleteFiles obj)
			: this()
		{
			// Values go through the setters, so a null or over-long string from the source leaves
			// the empty default.
			CommandType = obj.CommandType;
			FileName = obj.FileName;
			ID = obj.ID;
			Message = obj.Message;
			SuccessStatus = obj.SuccessStatus;
		}
		
		public CDeleteFiles(RmrProtocol.CDeleteFiles obj)
			: this()
		{
			CommandType = obj.CommandType;
			FileName = obj.FileName;
			ID = obj.ID;
			Message = obj.Message;
			SuccessStatus = obj.SuccessStatus;
		}
  }
}
