using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Text;
namespace BrileNo
{
  #region CSHUTDOWN Class

  /// <summary>
  /// Provides accessors for the properties in the SHUTDOWN group of parameters.
  /// </summary>
  public class CSHUTDOWN : ISHUTDOWN, INotifyPropertyChanged
  {
    #region Definitions

    /// <summary>
    /// Holds the backing values in the same order GetPayloadData writes them: BXN, MSGL, MSG, then
    /// ID. The payload is built field by field, not by marshalling this struct.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    private struct SSHUTDOWN
    {
      public decimal SHUTDOWN_BXN;     // Box Number
      public decimal SHUTDOWN_MSGL;    // Message Length
      public string SHUTDOWN_MSG;    // Message
      public UInt32 ID;
    } // End SSHUTDOWN structure

    #endregion // End Definitions

    #region Data Members

    /// <summary>
    /// A value type, so each CSHUTDOWN owns its own copy of every field. Outside the constructor,
    /// fields are written only through the property setters, so validation and change notification
    /// always apply.
    /// </summary>
    private SSHUTDOWN _SHUTDOWN;

    #endregion // End Data Members

    #region Constructors / Destructors

    // Constructor
    public CSHUTDOWN()
    {
      // The struct's string field starts as null. Setting it here keeps the message non-null even
      // if a derived class overrides the virtual SetDefaultValues and never assigns SHUTDOWN_MSG.
      _SHUTDOWN.SHUTDOWN_MSG = string.Empty;
      // This is a virtual call made from the constructor, so an override runs before the derived
      // constructor body does.
      SetDefaultValues();
    } // End CSHUTDOWN()

    // Copy Constructor
    public CSHUTDOWN(CSHUTDOWN shutdown) : this()
    {
      // Defaults are applied first by this(). Any source value that fails validation in a setter
      // is skipped, so the default stays. A null argument throws NullReferenceException.
      SetValues(shutdown);
    } // End CSHUTDOWN(CSHUTDOWN)

    // Destructor
    ~CSHUTDOWN()
    {
    } // End ~CSHUTDOWN()

    #endregion // End Constructors / Destructors

    #region Properties

    /// <summary>
    /// Get/Set
    /// </summary>
    public decimal SHUTDOWN_BXN
    {
      get { return _SHUTDOWN.SHUTDOWN_BXN; }

      set
      {
        // An invalid value is ignored without an error: the field keeps its old value and no event
        // is raised. A valid value raises PropertyChanged even when it equals the current one.
        if (IsValidSHUTDOWN_BXN(value))
        {
          _SHUTDOWN.SHUTDOWN_BXN = value;
          OnPropertyChanged("SHUTDOWN_BXN");
        } // End if the value is valid
      } // End set
    } // End SHUTDOWN_BXN

    /// <summary>
    /// Get/Set
    /// </summary>
    public decimal SHUTDOWN_MSGL
    {
      get { return _SHUTDOWN.SHUTDOWN_MSGL; }

      set
      {
        // Same rule as SHUTDOWN_BXN: out-of-range or off-increment values are dropped without
        // notice.
        if (IsValidSHUTDOWN_MSGL(value))
        {
          _SHUTDOWN.SHUTDOWN_MSGL = value;
          OnPropertyChanged("SHUTDOWN_MSGL");
        } // End if the value is valid
      } // End set
    } // End SHUTDOWN_MSGL

    /// <summary>
    /// Get/Set
    /// </summary>
    public string SHUTDOWN_MSG
    {
      get { return _SHUTDOWN.SHUTDOWN_MSG; }

      set
      {
        // A null message, or one longer than 8192 characters, is dropped and the previous text is
        // kept.
        if (IsValidSHUTDOWN_MSG(value))
        {
          _SHUTDOWN.SHUTDOWN_MSG = value;
          OnPropertyChanged("SHUTDOWN_MSG");
        } // End if the value is valid
      } // End set
    } // End SHUTDOWN_MSG

    /// <summary>
    /// Get/Set
    /// </summary>
    public UInt32 ID
    {
      get { return _SHUTDOWN.ID; }

      set
      {
        if (IsValidID(value))
        {
          _SHUTDOWN.ID = value;
          OnPropertyChanged("ID");
        } // End if the value is valid
      } // End set
    } // End ID

    /// <summary>
    /// Gets SHUTDOWN_BXN max
    /// </summary>
    public static decimal SHUTDOWN_BXN_Max
    {
      // The validators use their own literal bounds, not these properties. Changing a Min, Max or
      // Increment here needs the same change in IsValidSHUTDOWN_BXN or IsValidSHUTDOWN_MSGL.
      get { return 9999; }
    } // End SHUTDOWN_BXN_Max

    /// <summary>
    /// Gets SHUTDOWN_BXN min
    /// </summary>
    public static decimal SHUTDOWN_BXN_Min
    {
      get { return Constants.SHUTDOWN_BXN_Min; }
    } // End SHUTDOWN_BXN_Min

    /// <summary>
    /// Gets SHUTDOWN_BXN default
    /// </summary>
    public static decimal SHUTDOWN_BXN_Default
    {
      get { return Constants.SHUTDOWN_BXN_Default; }
    } // End SHUTDOWN_BXN_Default

    /// <summary>
    /// Gets SHUTDOWN_BXN increment
    /// </summary>
    public static decimal SHUTDOWN_BXN_Increment
    {
      // Matches the validator's check: 0.01 scaled by 1000 is 10, so the scaled value must be a
      // multiple of 10.
      get { return (0.01m); }
    } // End SHUTDOWN_BXN_Increment

    /// <summary>
    /// Gets SHUTDOWN_BXN precision
    /// </summary>
    public static byte SHUTDOWN_BXN_Precision
    {
      get { return 1; }
    } // End SHUTDOWN_BXN_Precision

    /// <summary>
    /// Gets SHUTDOWN_BXN read only 
    /// </summary>
    public static bool SHUTDOWN_BXN_ReadOnly
    {
      get { return false; }
    } // End SHUTDOWN_BXN_ReadOnly

    /// <summary>
    /// Gets SHUTDOWN_BXN Array Count
    /// </summary>
    public static UInt32 SHUTDOWN_BXN_ArrayCount
    {
      get { return 0; }
    } // End SHUTDOWN_BXN_ArrayCount

    /// <summary>
    /// Gets SHUTDOWN_BXN description
    /// </summary>
    public static string SHUTDOWN_BXN_Description
    {
      get { return "Box Number"; }
    } // End SHUTDOWN_BXN_Description

    /// <summary>
    /// Gets SHUTDOWN_BXN Parameter Number
    /// </summary>
    public static UInt32 SHUTDOWN_BXN_ParameterNumber
    {
      get { return Constants.SHUTDOWN_BXN_ParameterNumber; }
    } // SHUTDOWN_BXN_ParameterNumber

    /// <summary>
    /// Gets SHUTDOWN_BXN Maximum Parameter Size
    /// </summary>
    public static UInt32 SHUTDOWN_BXN_MaxParameterSize
    {
      // A decimal is 4 bytes in the binary payload. The same 4 is the field width in the EPA command
      // text and counts toward GetEPAPayloadLength.
      get { return 4; }
    } // End SHUTDOWN_BXN_MaxParameterSize

    /// <summary>
    /// Gets SHUTDOWN_BXN Property ID
    /// </summary>
    public static UInt32 SHUTDOWN_BXN_PropertyID
    {
      get { return Constants.SHUTDOWN_BXN_PropertyID; }
    } // End SHUTDOWN_BXN_PropertyID

    /// <summary>
    /// Gets SHUTDOWN_MSGL max
    /// </summary>
    public static decimal SHUTDOWN_MSGL_Max
    {
      get { return Constants.SHUTDOWN_MSGL_Max; }
    } // End SHUTDOWN_MSGL_Max

    /// <summary>
    /// Gets SHUTDOWN_MSGL min
    /// </summary>
    public static decimal SHUTDOWN_MSGL_Min
    {
      get { return Constants.SHUTDOWN_MSGL_Min; }
    } // End SHUTDOWN_MSGL_Min

    /// <summary>
    /// Gets SHUTDOWN_MSGL default
    /// </summary>
    public static decimal SHUTDOWN_MSGL_Default
    {
      get { return Constants.SHUTDOWN_MSGL_Default; }
    } // End SHUTDOWN_MSGL_Default

    /// <summary>
    /// Gets SHUTDOWN_MSGL increment
    /// </summary>
    public static decimal SHUTDOWN_MSGL_Increment
    {
      get { return Constants.SHUTDOWN_MSGL_Increment; }
    } // End SHUTDOWN_MSGL_Increment

    /// <summary>
    /// Gets SHUTDOWN_MSGL precision
    /// </summary>
    public static byte SHUTDOWN_MSGL_Precision
    {
      get { return 1; }
    } // End SHUTDOWN_MSGL_Precision

    /// <summary>
    /// Gets SHUTDOWN_MSGL read only 
    /// </summary>
    public static bool SHUTDOWN_MSGL_ReadOnly
    {
      get { return false; }
    } // End SHUTDOWN_MSGL_ReadOnly

    /// <summary>
    /// Gets SHUTDOWN_MSGL Array Count
    /// </summary>
    public static UInt32 SHUTDOWN_MSGL_ArrayCount
    {
      get { return 0; }
    } // End SHUTDOWN_MSGL_ArrayCount

    /// <summary>
    /// Gets SHUTDOWN_MSGL description
    /// </summary>
    public static string SHUTDOWN_MSGL_Description
    {
      get { return "Message Length"; }
    } // End SHUTDOWN_MSGL_Description

    /// <summary>
    /// Gets SHUTDOWN_MSGL Parameter Number
    /// </summary>
    public static UInt32 SHUTDOWN_MSGL_ParameterNumber
    {
      get { return Constants.SHUTDOWN_MSGL_ParameterNumber; }
    } // SHUTDOWN_MSGL_ParameterNumber

    /// <summary>
    /// Gets SHUTDOWN_MSGL Maximum Parameter Size
    /// </summary>
    public static UInt32 SHUTDOWN_MSGL_MaxParameterSize
    {
      get { return Constants.SHUTDOWN_MSGL_MaxParameterSize; }
    } // End SHUTDOWN_MSGL_MaxParameterSize

    /// <summary>
    /// Gets SHUTDOWN_MSGL Property ID
    /// </summary>
    public static UInt32 SHUTDOWN_MSGL_PropertyID
    {
      get { return Constants.SHUTDOWN_MSGL_PropertyID; }
    } // End SHUTDOWN_MSGL_PropertyID

    /// <summary>
    /// Gets SHUTDOWN_MSG max
    /// </summary>
    public static UInt32 SHUTDOWN_MSG_Max
    {
      // A count of UTF-16 characters (string.Length), not bytes. The UTF-8 form sent in a payload
      // can be longer.
      get { return 8192; }
    } // End SHUTDOWN_MSG_Max

    /// <summary>
    /// Gets SHUTDOWN_MSG min
    /// </summary>
    public static UInt32 SHUTDOWN_MSG_Min
    {
      get { return Constants.SHUTDOWN_MSG_Min; }
    } // End SHUTDOWN_MSG_Min

    /// <summary>
    /// Gets SHUTDOWN_MSG default
    /// </summary>
    public static UInt32 SHUTDOWN_MSG_Default
    {
      get { return Constants.SHUTDOWN_MSG_Default; }
    } // End SHUTDOWN_MSG_Default

    /// <summary>
    /// Gets SHUTDOWN_MSG increment
    /// </summary>
    public static UInt32 SHUTDOWN_MSG_Increment
    {
      get { return Constants.SHUTDOWN_MSG_Increment; }
    } // End SHUTDOWN_MSG_Increment

    /// <summary>
    /// Gets SHUTDOWN_MSG precision
    /// </summary>
    public static byte SHUTDOWN_MSG_Precision
    {
      get { return 1; }
    } // End SHUTDOWN_MSG_Precision

    /// <summary>
    /// Gets SHUTDOWN_MSG read only 
    /// </summary>
    public static bool SHUTDOWN_MSG_ReadOnly
    {
      get { return false; }
    } // End SHUTDOWN_MSG_ReadOnly

    /// <summary>
    /// Gets SHUTDOWN_MSG Array Count
    /// </summary>
    public static UInt32 SHUTDOWN_MSG_ArrayCount
    {
      get { return 0; }
    } // End SHUTDOWN_MSG_ArrayCount

    /// <summary>
    /// Gets SHUTDOWN_MSG description
    /// </summary>
    public static string SHUTDOWN_MSG_Description
    {
      get { return "Message"; }
    } // End SHUTDOWN_MSG_Description

    /// <summary>
    /// Gets SHUTDOWN_MSG Parameter Number
    /// </summary>
    public static UInt32 SHUTDOWN_MSG_ParameterNumber
    {
      get { return Constants.SHUTDOWN_MSG_ParameterNumber; }
    } // SHUTDOWN_MSG_ParameterNumber

    /// <summary>
    /// Gets SHUTDOWN_MSG Maximum Parameter Size
    /// </summary>
    public static UInt32 SHUTDOWN_MSG_MaxParameterSize
    {
      // Because this is 0, the message adds nothing to GetEPAPayloadLength, whatever its actual
      // length.
      get { return 0; }
    } // End SHUTDOWN_MSG_MaxParameterSize

    /// <summary>
    /// Gets SHUTDOWN_MSG Property ID
    /// </summary>
    public static UInt32 SHUTDOWN_MSG_PropertyID
    {
      get { return Constants.SHUTDOWN_MSG_PropertyID; }
    } // End SHUTDOWN_MSG_PropertyID

    /// <summary>
    /// Gets ID max
    /// </summary>
    public static UInt32 ID_Max
    {
      // 0xffffff00 is 4294967040, the same literal IsValidID checks against.
      get { return 0xffffff00; }
    } // End ID_Max

    /// <summary>
    /// Gets ID min
    /// </summary>
    public static UInt32 ID_Min
    {
      get { return Constants.ID_Min; }
    } // End ID_Min

    /// <summary>
    /// Gets ID default
    /// </summary>
    public static UInt32 ID_Default
    {
      get { return Constants.ID_Default; }
    } // End ID_Default

    /// <summary>
    /// Gets ID increment
    /// </summary>
    public static UInt32 ID_Increment
    {
      get { return Constants.ID_Increment; }
    } // End ID_Increment

    /// <summary>
    /// Gets ID precision
    /// </summary>
    public static byte ID_Precision
    {
      get { return 1; }
    } // End ID_Precision

    /// <summary>
    /// Gets ID read only 
    /// </summary>
    public static bool ID_ReadOnly
    {
      get { return false; }
    } // End ID_ReadOnly

    /// <summary>
    /// Gets ID Array Count
    /// </summary>
    public static UInt32 ID_ArrayCount
    {
      get { return 0; }
    } // End ID_ArrayCount

    /// <summary>
    /// Gets ID description
    /// </summary>
    public static string ID_Description
    {
      get { return ""; }
    } // End ID_Description

    /// <summary>
    /// Gets ID Parameter Number
    /// </summary>
    public static UInt32 ID_ParameterNumber
    {
      get { return Constants.ID_ParameterNumber; }
    } // ID_ParameterNumber

    /// <summary>
    /// Gets ID Maximum Parameter Size
    /// </summary>
    public static UInt32 ID_MaxParameterSize
    {
      get { return Constants.ID_MaxParameterSize; }
    } // End ID_MaxParameterSize

    /// <summary>
    /// Gets ID Property ID
    /// </summary>
    public static UInt32 ID_PropertyID
    {
      get { return Constants.ID_PropertyID; }
    } // End ID_PropertyID


    #endregion // End Properties

    #region Methods

    /// <summary>
    /// Sets SHUTDOWN properties to their default values.
    /// </summary>
    public virtual void SetDefaultValues()
    {
      // Assigned through the setters, so each default is validated and raises PropertyChanged. All
      // four defaults are within range.
      SHUTDOWN_BXN = 0;
      SHUTDOWN_MSGL = 0;
      SHUTDOWN_MSG = "";
      ID = 0;
    } // End SetDefaultValues()

    /// <summary>
    /// Sets the properties of this instance of SHUTDOWN to the value of the properties of the specified shutdown.
    /// </summary>
    public void SetValues(CSHUTDOWN shutdown)
    {
      // Copies through the setters, so values are revalidated and listeners are notified. The
      // message string is shared, which is harmless because strings are immutable.
      SHUTDOWN_BXN = shutdown.SHUTDOWN_BXN;
      SHUTDOWN_MSGL = shutdown.SHUTDOWN_MSGL;
      SHUTDOWN_MSG = shutdown.SHUTDOWN_MSG;
      ID = shutdown.ID;
    } // End SetValues(CSHUTDOWN)

    /// <summary>
    /// Determines if this instance of CSHUTDOWN is equal to the specified instance of CSHUTDOWN.
    /// </summary>
    /// <param name="other">Specified instance of CSHUTDOWN</param>
    /// <returns>True if the instances are equal, false otherwise</returns>
    public override bool Equals(object other)
    {
      // Compares backing fields directly. The message uses string ==, an ordinal content
      // comparison.
      return
          (
          (other is CSHUTDOWN) &&

          (_SHUTDOWN.SHUTDOWN_BXN == ((CSHUTDOWN)other)._SHUTDOWN.SHUTDOWN_BXN) &&
          (_SHUTDOWN.SHUTDOWN_MSGL == ((CSHUTDOWN)other)._SHUTDOWN.SHUTDOWN_MSGL) &&
          (_SHUTDOWN.SHUTDOWN_MSG == ((CSHUTDOWN)other)._SHUTDOWN.SHUTDOWN_MSG) &&
          (_SHUTDOWN.ID == ((CSHUTDOWN)other)._SHUTDOWN.ID)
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
      return
        (
          IsValidSHUTDOWN_BXN(_SHUTDOWN.SHUTDOWN_BXN)    ||
          IsValidSHUTDOWN_MSGL(_SHUTDOWN.SHUTDOWN_MSGL)    ||
          IsValidSHUTDOWN_MSG(_SHUTDOWN.SHUTDOWN_MSG)    ||
          IsValidID(_SHUTDOWN.ID)
        );
    } // End IsValid()

    /// <summary>
    /// Creates the payload for the SHUTDOWN group. The specified payload is set to the payload of the SHUTDOWN group.
    /// </summary>
    /// <param name="payload">Where the payload is contained after this method returns</param>
    /// <returns>False if not successful, true otherwise</returns>
    public virtual bool GetPayloadData(out C1Packet.SPayload payload)
    {
      bool retVal = true;

      // Initialize payload
      C1Packet.InitPayload(out payload, (byte)Constants.EDataType.SHUTDOWN, 2);

      try
      {
        // Create the payload for the string parameter
        C1Packet.SPayload SHUTDOWN_MSG_Payload = C1Packet.CreateStringPayload(_SHUTDOWN.SHUTDOWN_MSG, 0);

        uint prevPos = 0;
        // Layout is 4 bytes BXN + 4 bytes MSGL + nested message payload + 4 bytes ID. For a nested
        // payload length of 20, the buffer is 32 bytes. This assumes PayloadToByteArray returns
        // exactly Header.PayloadLength bytes; a longer array makes CopyTo throw, which ends in a
        // false return.
        uint payloadSize = sizeof(UInt32) + sizeof(UInt32) + SHUTDOWN_MSG_Payload.Header.PayloadLength + sizeof(UInt32);
        payload.Payload = new byte[payloadSize];

        // SHUTDOWN_BXN (4 bytes)
        BitConverter.GetBytes((float)_SHUTDOWN.SHUTDOWN_BXN).CopyTo(payload.Payload, prevPos);
        // sizeof(UInt32) stands in for the decimal's width; both are 4 bytes.
        prevPos += sizeof(UInt32);
              
        // SHUTDOWN_MSGL (4 bytes)
        BitConverter.GetBytes((float)_SHUTDOWN.SHUTDOWN_MSGL).CopyTo(payload.Payload, prevPos);
        prevPos += sizeof(UInt32);

        // SHUTDOWN_MSG (variable bytes)
        C1Packet.PayloadToByteArray(SHUTDOWN_MSG_Payload).CopyTo(payload.Payload, prevPos);
        prevPos += SHUTDOWN_MSG_Payload.Header.PayloadLength;
        // ID (4 bytes)
        BitConverter.GetBytes(_SHUTDOWN.ID).CopyTo(payload.Payload, prevPos);
        prevPos += sizeof(UInt32);
        // Runs only after the buffer is fully written, so the header reflects the finished
        // payload.
        C1Packet.CalculatePayloadLength(ref payload);

      } // End try

      catch
      {
        // Any exception is swallowed. The caller only sees false, and payload may be partly
        // filled.
        retVal = false;
      } // End catch

      return retVal;
    } // End GetPayloadData(out SPayload)

    /// <summary>
    /// Parses the specified payload and (if valid) sets the payload of the SHUTDOWN group to the specified payload.
    /// </summary>
    /// <param name="payload">Where the payload is contained before this method is called</param>
    /// <returns>False if payload is not SHUTDOWN group</returns>
    public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
    {
      bool retVal = true;
      // Any payload type other than the SHUTDOWN group is rejected before a byte is read.
      if (payload.Header.PayloadType == (byte)Constants.EDataType.SHUTDOWN)
      {
        try
        {
          // Offsets must mirror GetPayloadData exactly. Reordering either method breaks the other.
          uint currPos = 0;

          // SHUTDOWN_BXN (4 bytes)
          SHUTDOWN_BXN = (decimal)System.BitConverter.ToSingle(payload.Payload, (int)currPos);
          currPos += sizeof(UInt32);
                    
          // SHUTDOWN_MSGL (4 bytes)
          SHUTDOWN_MSGL = (decimal)System.BitConverter.ToSingle(payload.Payload, (int)currPos);
          currPos += sizeof(UInt32);

          // SHUTDOWN_MSG (variable bytes)
          C1Packet.SPayload SHUTDOWN_MSG_Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref currPos);
          // Decoded as UTF-8. A result over 8192 characters is refused by the setter, and the old
          // message stays.
          SHUTDOWN_MSG = System.Text.Encoding.UTF8.GetString(SHUTDOWN_MSG_Payload.Payload);
          // With isCopy true, this instance keeps its own ID and takes every other field from the
          // payload.
          if(!isCopy)
          {
            // ID (4 bytes)
            ID = System.BitConverter.ToUInt32(payload.Payload, (int)currPos);
          }
          currPos += sizeof(UInt32);
        } // End try

        catch
        {
          retVal = false;
        } // End catch
      } // End if the payload is of the SHUTDOWN type
      else
      {
        retVal = false;
      } // End else the payload is not of the SHUTDOWN type

      return retVal;
    } // End SetPayloadData(SPayload)

    /// <summary>
    /// Concatenates the EPA configuration specification onto the input string.
    /// </summary>
    /// <param name="configString">Contains the specification after this method returns.</param>
    public virtual void GetEPAConfigString(ref string configString)
    {
      // Produces a prefix of the form "block,ID,". Each line below then repeats the block number
      // before its sub-block number.
      string configBeginning = string.Format("{0},{1},", Constants.SHUTDOWN_BlockNumber, ID);
      GetEPAConfigString(configBeginning, ref configString);
    }

    /// <summary>
    /// Concatenates the EPA configuration specification onto the input string.
    /// </summary>
    /// <param name="configBeginning">Beginning of the EPA configuration.</param>
    /// <param name="configString">Contains the specification after this method returns.</param>
    public virtual void GetEPAConfigString(string configBeginning, ref string configString)
    {
      // Each line reads prefix, block, sub-block, value, ending in CRLF. Floats are formatted with
      // the current culture.
      configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.SHUTDOWN_BlockNumber, Constants.SHUTDOWN_BXN_ParameterNumber, SHUTDOWN_BXN);
      configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.SHUTDOWN_BlockNumber, Constants.SHUTDOWN_MSGL_ParameterNumber, SHUTDOWN_MSGL);
      configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.SHUTDOWN_BlockNumber, Constants.SHUTDOWN_MSG_ParameterNumber, SHUTDOWN_MSG);
    } // End GetEPAConfigString(string, ref string)

    /// <summary>
    /// Sets the input string to the EPA group configuration specification.
    /// </summary>
    /// <param name="configString">Contains the specification after this method returns.</param>
    public virtual void GetEPAGroupConfigString(ref string configString)
    {
      // Replaces configString; GetEPAConfigString appends to it instead.
      configString = string.Format("{0},{1}", Constants.SHUTDOWN_BlockNumber, ID);
    } // End GetEPAGroupConfigString(ref string)

    /// <summary>
    /// Sets the input string to the EPA configuration macro.
    /// </summary>
    /// <param name="prefix">Prefix to make the macro unique for this instance of CSHUTDOWN.</param>
    /// <param name="subBlockNumber">Sub block number of the property.</param>
    /// <param name="parameterNumber">Parameter number of the property.</param>
    /// <param name="macrostring">Contains the macro definition after this method returns.</param>
    public virtual void GetEPAMacroString(string prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref string macrostring)
    {
      string retString = string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
      // macrostring is written only for the BXN sub-block with one of the three parameter numbers.
      // Any other combination leaves the caller's string unchanged.
      if (subBlockNumber == Constants.SHUTDOWN_BlockNumber)
      {
        switch (parameterNumber)
        {
          case Constants.SHUTDOWN_BXN_ParameterNumber:
            // Output has the form "prefix,value".
            macrostring = string.Format("{0},{1}", prefix, SHUTDOWN_BXN);
            break;
                              
          case Constants.SHUTDOWN_MSGL_ParameterNumber:
            macrostring = string.Format("{0},{1}", prefix, SHUTDOWN_MSGL);
            break;
                              
          case Constants.SHUTDOWN_MSG_ParameterNumber:
            macrostring = string.Format("{0},{1}", prefix, SHUTDOWN_MSG);
            break;
        } // End switch on property type
      } // End if the SHUTDOWN sub block is set
    } // End GetEPAMacroString(string, UInt32, UInt32, ref string)

    /// <summary>
    /// Sets the input string to the EPA payload length encompassing all of the parameters in the group.
    /// </summary>
    /// <param name="payloadLength">Contains the payload length after this method returns.</param>
    public virtual void GetEPAPayloadLength(ref string payloadLength)
    {
      // 4 + 4 + 0 + 0 = 8, so the reported length is 8 whatever the message holds.
      UInt32 size = SHUTDOWN_BXN_MaxParameterSize + SHUTDOWN_MSGL_MaxParameterSize + SHUTDOWN_MSG_MaxParameterSize + ID_MaxParameterSize;
      payloadLength = string.Format("{0}", size);
    } // End GetEPAPayloadLength(ref string)

    /// <summary>
    /// Concatenates the EPA command packet payload of the group onto the input string.
    /// </summary>
    /// <param name="payload">Contains the payload after this method returns.</param>
    public virtual void GetEPACommandPayload(ref string payload)
    {
      // Each number is passed with a field width of 4 and the length of its own text.
      payload += C1Packet.ConvertNumberToString((double)SHUTDOWN_BXN, SHUTDOWN_BXN_MaxParameterSize, SHUTDOWN_BXN.ToString().Length);
      payload += C1Packet.ConvertNumberToString((double)SHUTDOWN_MSGL, SHUTDOWN_MSGL_MaxParameterSize, SHUTDOWN_MSGL.ToString().Length);
      // The message carries no length or delimiter. It must stay last, because
      // SetEPACommandPayload takes the rest of the string as the message.
      payload += SHUTDOWN_MSG;
    } // End GetEPACommandPayload(ref string)

    /// <summary>
    /// Sets the current object properties with the input EPA command packet payload.
    /// </summary>
    /// <param name="payload">EPA command packet payload.</param>
    public virtual void SetEPACommandPayload(string payload)
    {
      int startPos = 0;

      // Relies on ConvertStringToNumber advancing startPos past each numeric field. Values go
      // through the setters, so invalid ones are ignored.
      SHUTDOWN_BXN = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref startPos, SHUTDOWN_BXN_MaxParameterSize));
      SHUTDOWN_MSGL = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref startPos, SHUTDOWN_MSGL_MaxParameterSize));
      // Everything after the two numeric fields becomes the message.
      SHUTDOWN_MSG = payload.Substring(startPos);
    } // End SetEPACommandPayload(string)

    /// <summary>
    /// This method checks the input value for validity.
    /// </summary>
    /// <param name="shutdown_bxn">The value to be checked.</param>
    /// <returns>true if the input value is valid, false otherwise.</returns>
    protected bool IsValidSHUTDOWN_BXN(decimal shutdown_bxn)
    {
      bool retVal = true;

      // Compares in thousandths as Int64 instead of comparing floats. The range -999..9999 becomes
      // -999000..9999000. Convert.ToInt64 rounds to nearest, half to even. NaN, infinity, or a
      // scaled value beyond long range throws OverflowException instead of returning false.
      if (Convert.ToInt64((shutdown_bxn * 1000)) < Convert.ToInt64(-999000) ||
          Convert.ToInt64((shutdown_bxn * 1000)) > Convert.ToInt64(9999000))
      {
        retVal = false;
      } // End if the value is out of range
      else if ((Convert.ToInt64(shutdown_bxn * 1000) % Convert.ToInt64(10)) != 0 && shutdown_bxn != 9999)
      {
        retVal = false;
      } // End if the value is not an increment of the resolution

      return retVal;
    } // End IsValidSHUTDOWN_BXN(decimal)

    /// <summary>
    /// This method checks the input value for validity.
    /// </summary>
    /// <param name="shutdown_msgl">The value to be checked.</param>
    /// <returns>true if the input value is valid, false otherwise.</returns>
    protected bool IsValidSHUTDOWN_MSGL(decimal shutdown_msgl)
    {
      bool retVal = true;

      // Same scaling, bounds and overflow behavior as IsValidSHUTDOWN_BXN.
      if (Convert.ToInt64((shutdown_msgl * 1000)) < Convert.ToInt64(-999000) ||
          Convert.ToInt64((shutdown_msgl * 1000)) > Convert.ToInt64(9999000))
      {
        retVal = false;
      } // End if the value is out of range
      else if ((Convert.ToInt64(shutdown_msgl * 1000) % Convert.ToInt64(10)) != 0 && shutdown_msgl != 9999)
      {
        retVal = false;
      } // End if the value is not an increment of the resolution

      return retVal;
    } // End IsValidSHUTDOWN_MSGL(decimal)

    /// <summary>
    /// This method checks the input string for validity.
    /// </summary>
    /// <param name="shutdown_msg">The string to be checked.</param>
    /// <returns>true if the input string is valid, false otherwise.</returns>
    protected bool IsValidSHUTDOWN_MSG(string shutdown_msg)
    {
      bool retVal = true;

      // Null is rejected and an empty string is valid. Length counts UTF-16 characters.
      if (shutdown_msg == null || shutdown_msg.Length < 0 || shutdown_msg.Length > 8192)
      {
        retVal = false;
      } // End if the value is out of range

      return retVal;
    } // End IsValidSHUTDOWN_MSG(string)

    /// <summary>
    /// This method checks the input value for validity.
    /// </summary>
    /// <param name="id">The value to be checked.</param>
    /// <returns>true if the input value is valid, false otherwise.</returns>
    protected bool IsValidID(UInt32 id)
    {
      bool retVal = true;

      // Rejects the top 255 values above 4294967040.
      if (id < 0 || id > 0xffffff00)
      {
        retVal = false;
      } // End if the value is out of range
      else if (((id - 0) % 1) != 0 && id != 0xffffff00)
      {
        retVal = false;
      } // End if the value is not an increment of the resolution

      return retVal;
    } // End IsValidID(UInt32)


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
      // Raised after the field is updated, so handlers read the new value.
      if (PropertyChanged != null)
      {
        PropertyChanged(this, new PropertyChangedEventArgs(name));
      } // End if someone is registered to know about this event
    } // End OnPropertyChanged(string)

    #endregion // End Events

  } // End CSHUTDOWN Class

  #endregion // End CSHUTDOWN Class

} // End BrileNo namespace
