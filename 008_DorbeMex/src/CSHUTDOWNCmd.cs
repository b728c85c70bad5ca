using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
namespace DorbeMex
{
  #region CSHUTDOWNCmd Class

  /// <summary>
  /// Provides accessors for the properties in the SHUTDOWN group of parameters.
  /// </summary>
  public class CSHUTDOWNCmd : ISHUTDOWNCmd, INotifyPropertyChanged
  {

    #region Data Members

    /// <summary>
    /// Created at field initialization, before the constructor body, so SetDefaultValues can use
    /// it.
    /// </summary>
    private CSHUTDOWN _SHUTDOWN = new CSHUTDOWN();

    #endregion // End Data Members

    #region Constructors / Destructors

    // Constructor
    public CSHUTDOWNCmd()
    {
      // Leaves the wrapped ID at 1, not CSHUTDOWN's default of 0.
      SetDefaultValues();
    } // End CSHUTDOWNCmd()

    // Copy Constructor
    public CSHUTDOWNCmd(CSHUTDOWNCmd shutdowncmd) : this()
    {
      SetValues(shutdowncmd);
    } // End CSHUTDOWNCmd(CSHUTDOWNCmd)

    // Destructor
    ~CSHUTDOWNCmd()
    {
    } // End ~CSHUTDOWNCmd()

    #endregion // End Constructors / Destructors

    #region Properties

    /// <summary>
    /// Get/Set
    /// </summary>
    public CSHUTDOWN SHUTDOWN
    {
      get { return _SHUTDOWN; }
      // No validation or PropertyChanged is raised here. A null value makes later calls on this
      // command throw.
      set { _SHUTDOWN = value; }
    }// End SHUTDOWN

    #endregion // End Properties

    #region Methods

    /// <summary>
    /// Sets SHUTDOWNCmd properties to their default values.
    /// </summary>
    public virtual void SetDefaultValues()
    {
      SHUTDOWN.SetDefaultValues();
      // Must follow SetDefaultValues, which resets ID to 0.
      SHUTDOWN.ID = 1;
    } // End SetDefaultValues()

    /// <summary>
    /// Sets the properties of this instance of SHUTDOWNCmd to the value of the properties of the specified shutdowncmd.
    /// </summary>
    public void SetValues(CSHUTDOWNCmd shutdowncmd)
    {
      C1Packet.SPayload payload;
      shutdowncmd.SHUTDOWN.GetPayloadData(out payload);
      SHUTDOWN.SetPayloadData(payload, false);
    } // End SetValues(CSHUTDOWNCmd)

    /// <summary>
    /// Determines if this instance of CSHUTDOWNCmd is equal to the specified instance of CSHUTDOWNCmd.
    /// </summary>
    /// <param name="other">Specified instance of CSHUTDOWNCmd</param>
    /// <returns>True if the instances are equal, false otherwise</returns>
    public override bool Equals(object other)
    {
      // Equality is by the wrapped group's field values, not by reference.
      return
          (
          (other is CSHUTDOWNCmd) &&

          _SHUTDOWN.Equals(((CSHUTDOWNCmd)other)._SHUTDOWN)
          );
    } // End Equals(object)

    /// <summary>
    /// Gets the hash code for this object
    /// </summary>
    /// <returns>Hash code</returns>
    public override int GetHashCode()
    {
      return base.GetHashCode();
    } // End GetHashCode()

    /// <summary>
    /// Determines if the current instance of the class contains valid data.
    /// </summary>
    public virtual bool IsValid()
    {
      return true;
    } // End IsValid()

    /// <summary>
    /// Gets an SPacket for communicating a SHUTDOWNCmd packet
    /// </summary>
    /// <returns>The SHUTDOWNCmd packet</returns>
    public virtual C1Packet.SPacket GetPacketData()
    {
      // Initialize the packet
      C1Packet.SPacket packet;
      // The packet type is the command type. The group payload built below, typed hgrpShutdown, is
      // nested inside it.
      C1Packet.InitPacket(out packet, (byte)Constants.EPayloadType.SHUTDOWNCmd, 1);

      // Initialize the payload
      C1Packet.SPayload payloadCmd;
      // The whole group payload, header included, becomes the packet's payload body.
      _SHUTDOWN.GetPayloadData(out payloadCmd);

      uint prevPos = 0;
      // Sized from the group header. This assumes PayloadToByteArray yields exactly PayloadLength
      // bytes; if it yields more, CopyTo throws.
      uint payloadSize = payloadCmd.Header.PayloadLength;
      packet.Payload.Payload = new byte[payloadSize];

      C1Packet.PayloadToByteArray(payloadCmd).CopyTo(packet.Payload.Payload, prevPos);
      prevPos += payloadCmd.Header.PayloadLength;

      // Computed only after the payload bytes are in place.
      C1Packet.CalculatePacketLength(ref packet);

      return packet;
    } // End GetPacketData()

    /// <summary>
    /// Sets the state and run time packet data using the provided packet input.
    /// </summary>
    /// <param name="packet">Packet to set the data from</param>
    /// <returns>True if packet OK, false otherwise</returns>
    public virtual bool SetPacketData(C1Packet.SPacket packet)
    {
      bool retVal = true;

      if (packet.Payload.Header.PayloadType == (byte)Constants.EPayloadType.SHUTDOWNCmd)
      {
        try
        {
          uint currPos = 0;
          // Reverses GetPacketData by reading the nested group payload from offset 0. Malformed
          // bytes throw, and the catch turns that into false.
          C1Packet.SPayload payload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref currPos);
          // Passing isCopy false means the ID is taken from the packet too.
          SHUTDOWN.SetPayloadData(payload, false);
        } // End try

        catch
        {
          retVal = false;
        } // End catch
      } // End if the packet is of the packet type
      else
      {
        retVal = false;
      } // End else the packet is not of the type

      return retVal;
    } // End SetPacketData(SPacket)

    /// <summary>
    /// Pass the command type as a string via the input parameter.
    /// </summary>
    /// <param name="commandType">Contains the command type after this method returns.</param>
    public virtual void GetEPACommandTypeString(ref string commandType)
    {
      // The command type byte, written as decimal text.
      commandType = ((byte)Constants.EPayloadType.SHUTDOWNCmd).ToString();
    }

    /// <summary>
    /// Pass the payload length as a string via the input parameter.
    /// </summary>
    /// <param name="payloadLength">Contains the numerical payload length after this method returns.</param>
    public virtual void GetEPACommandPayloadLength(ref string payloadLength)
    {
      // Always "8", since the length does not depend on the message.
      _SHUTDOWN.GetEPAPayloadLength(ref payloadLength);
    } // End GetEPACommandPayloadLength(ref string)

    /// <summary>
    /// Pass the command payload as a string via the input parameter.
    /// </summary>
    /// <param name="payload">Contains the numerical payload after this method returns.</param>
    public virtual void GetEPACommandPayload(ref string payload)
    {
      // Cleared first because the group method appends. Without it, the output would start with
      // the caller's old text.
      payload = string.Empty;
      _SHUTDOWN.GetEPACommandPayload(ref payload);
    } // End GetEPACommandPayload(ref string)

    /// <summary>
    /// Set the EPA command payload in the corresponding properties by parsing the input.
    /// </summary>
    /// <param name="payload">Command payload.</param>
    public virtual void SetEPACommandPayload(string payload)
    {
      _SHUTDOWN.SetEPACommandPayload(payload);
    } // End SetEPACommandPayload(string)

    /// <summary>
    /// Determines if the two objects are equal.
    /// </summary>
    /// <param name="other">Specified instance of CSHUTDOWN.</param>
    /// <returns>True if the instances are equal, false otherwise</returns>
    public bool SHUTDOWNEquals(CSHUTDOWN other)
    {
      // Same comparison as Equals, but made against a bare CSHUTDOWN.
      return _SHUTDOWN.Equals(other);
    } // End SHUTDOWNEquals(CSHUTDOWN)


    #endregion // End Methods

    #region Events

    /// <summary>
    /// Observer pattern, sources are observable, so they need some support to add and remove observers.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Detail of the "raise event" pattern.
    /// </summary>
    /// <param name="name">The name of the property that changed.</param>
    protected void OnPropertyChanged(string name)
    {
      if (PropertyChanged != null)
      {
        PropertyChanged(this, new PropertyChangedEventArgs(name));
      } // End if someone is registered to know about this event
    } // End OnPropertyChanged(string)

    #endregion // End Events

  } // End CSHUTDOWNCmd Class

  #endregion // End CSHUTDOWNCmd Class

} // End DorbeMex namespace
