using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace BrileNo
{
   ///<summary>
   ///This class implements the Configuration version interface IVERSIONCmd
   ///</summary>
   public class CVERSIONCmd:IVERSIONCmd,INotifyPropertyChanged
   {
      #region constructors and destructors
      ///<summary>
      ///Initializes a new instance of Class CVERSIONCmd with default values.
      ///</summary>
      public CVERSIONCmd() 
      {
         SetDefaultValues();
      }

      ///<summary>
      ///Initializes a new instance of Class CVersionCmd And copies the values of the 
      ///the passed in CVERSIONCmd object into the new object.
      ///</summary>
      ///<param name="versioncmd">The object to copy</param>
      public CVERSIONCmd(CVERSIONCmd versioncmd) : this()
      {
         SetValues(versioncmd);
      }
      
      ///<summary>
      ///Destructor for class CVersioncmd
      ///</summary>
      ~CVERSIONCmd() 
      {
      }
      #endregion
      #region public properties

      ///<summary>
      ///Gets/Sets the Class CVersionCmd's underlying Version Object
      ///</summary>
      public CVERSION VERSION
      {
         get
         {
            return _VERSION;
         }
         set
         {
            // Accepts null, but every method here dereferences VERSION, so callers must not assign
            // null.
            _VERSION = value;
         }
      }
      #endregion
      #region public methods

      ///<summary>
      ///Sets the default values of the object
      ///</summary>
      public virtual void SetDefaultValues() 
      {
         this.VERSION.SetDefaultValues();
         // This must run after SetDefaultValues, which resets ID to 0.
         this.VERSION.ID = 1;//This will always be 0x01.
      }
      
      ///<summary>
      ///Sets values of the object by copying from the passed in object.
      ///</summary>
      ///<param name="versioncmd">The object to copy from</param>
      public void SetValues(CVERSIONCmd versioncmd) 
      {
         // Shares the other command's CVERSION instance instead of copying it. A change made
         // through either command is seen by both.
         this.VERSION = versioncmd.VERSION;
      }

      ///<summary>
      ///Verifies that the underlying members of the object are equal.
      ///Overrides the default object Equals() method
      ///</summary>
      ///<param name="other">The object to compare to the caller(this) object</param>
      ///<returns>True if both objects underlying values are equal, false otherwise</returns>
      public override bool Equals(object other)
      {
         // Compares the values held by the wrapped CVERSION objects, not the references.
         return ((other is CVERSIONCmd) && this._VERSION.Equals(((CVERSIONCmd)other)._VERSION));
      }

      ///<summary>
      ///Overrides the default GetHashCode method of the object 
      ///</summary>
      public override int GetHashCode()
      {
         return base.GetHashCode();
      }

      ///<Summary>
      ///Determines if the object is in a valid state to perform its operations
      ///</Summary>
      ///<returns>True in all cases</returns>
	  public virtual bool IsValid() 
      {
         return true;      
      }

      ///<summary>
      ///This method populates an SPacket struct with the data contained by an instance
      ///of the Configuration version command object.
      ///</summary>
      ///<returns>The Configuration version command as an SPacket.  It is the caller's 
      ///job to serialize this object into a communications stream or use this as an SPacket where appropriate.
      ///</returns>
      public virtual C1Packet.SPacket GetPacketData()
      {
         C1Packet.SPacket packet;
         // Packet type 0xD is what SetPacketData checks, and it equals the EPA command type 13.
         C1Packet.InitPacket(out packet,(ushort)Constants.EPayloadType.VERSIONCmd,0x1);
         C1Packet.SPayload temp_VERSION;
         _VERSION.GetPayloadData(
            out temp_VERSION);
         uint curr_index = 0;
         uint length = temp_VERSION.Header.PayloadLength;
         // The buffer is sized from the inner payload header and holds exactly the one serialized
         // version payload.
         packet.Payload.Payload = new byte[length];

         C1Packet.PayloadToByteArray(temp_VERSION).CopyTo(packet.Payload.Payload,(int)curr_index);
         curr_index += temp_VERSION.Header.PayloadLength;
         C1Packet.CalculatePacketLength(ref packet);
         return packet;
      }
	  
      ///<summary>
      ///This method populates an instance of the Configuration version command object with the values contained in a SPacket. 
      ///</summary>
      ///<param name="packet"> This is an in parameter that represents the Configuration version command as an SPacket.  This the the caller's 
      ///job to deserialize this object from a communications stream or use this as an SPacket where appropriate.
      ///</param>
      public virtual bool SetPacketData(C1Packet.SPacket packet)
      {
         bool ret_val = true;
         // Only packet type 0xD is parsed. Any other type returns false and leaves VERSION
         // unchanged.
         if(packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.VERSIONCmd)
         {
            try
            {
               uint curr_index = 0;
               C1Packet.SPayload temp_VERSION = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref curr_index);
               // isCopy takes its default, so the ID from the packet replaces the current one. The
               // result of SetPayloadData does not change the value returned here.
               this.VERSION.SetPayloadData(temp_VERSION);
            }
            catch
            {
               ret_val = false;
            }
         }
         else
         {
            ret_val = false;
         }
         return ret_val;
      }
      
      /// <summary>
      /// Returns the Configuration version command type in string format as expected
      /// by the EPA file
      /// </summary>
      /// <param name="commandType">This is an out parameter that specifies the 
      /// Configuration version command type in string format as an identifier 
      /// in the EPA file.
      /// </param>
      public virtual void GetEPACommandTypeString(ref string commandType)
      {
         // 13 is the decimal form of packet type 0xD used in GetPacketData.
         commandType = 13.ToString();
      }

	  /// <summary>
      /// Gets the payload length required for this Configuration version command type in string format as expected by the EPA file
      /// This information is required when writing the EPA file.
      /// </summary>
      /// <param name="payloadLength"> This is an out parameter that specifies the 
      /// payload length of the Configuration version command as an identifier 
      /// in the EPA file.
      /// </param>
      public virtual void GetEPACommandPayloadLength(ref string payloadLength)
      {
         // With the current parameter sizes this yields "12". The message text is not counted.
         this._VERSION.GetEPAPayloadLength(ref payloadLength);
      }
	  
	  /// <summary>
	  /// Returns the payload for the Configuration version command as expected by the EPA file
	  /// </summary>
	  /// <param name="payload"> This is an out parameter that specifies the 
	  /// payload for the Configuration version command as an identifier 
	  /// in the EPA file.
	  /// </param>     
	  public virtual void GetEPACommandPayload(ref string payload)
	  {
		 // The inner method appends, so the string is cleared first to avoid adding text to what
		 // the caller passed in.
		 payload = string.Empty;
		 this._VERSION.GetEPACommandPayload(ref payload);
	  }
	  
      ///<summary>
      ///Sets version command data as expected by the EPA file
      ///</summary>
      ///<param name="payload"> This is an in parameter that specifies the 
	  ///payload for the version command as an identifier 
	  ///in the EPA file.
      ///</param>
	  public virtual void SetEPACommandPayload(string payload)
	  {
	     this._VERSION.SetEPACommandPayload(payload);
	  }
     #endregion
      
      /// <summary>
      /// Determines if the member data of the CVERSIONCmd object is equal to another CVERSION object
      /// </summary>
      /// <param name="other">CVERSION object to compare to</param>
      /// <returns>True if the values are equal, false otherwise</returns>
      public bool VERSIONEquals(CVERSION other)
      {
         return _VERSION.Equals(other);
      }

      #region protected fields
      private CVERSION _VERSION = new CVERSION();
      #endregion
      #region Events
      public event PropertyChangedEventHandler PropertyChanged;
      protected void OnPropertyChanged(string name)
      {
         if (PropertyChanged != null)
         {
            PropertyChanged(this, new PropertyChangedEventArgs(name));
         }
      }
   #endregion      
   }
}
