using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.ComponentModel;

namespace BrileNo
{
   /// <summary>
   /// Holds one version record and checks every value on assignment. It converts the record to and
   /// from the binary payload and the EPA text formats.
   /// </summary>
   public class CVERSION: IVERSION,INotifyPropertyChanged
   {
      #region constructors and destructors
      public CVERSION() 
      {
         // The struct's string field starts out null. This gives it an empty string before any
         // setter or override of SetDefaultValues runs.
         _VERSION.VERSION_MSG = string.Empty;
         SetDefaultValues();
      }
      
      public CVERSION(CVERSION version) : this()
      {
         SetValues(version);
      }
      
      ~CVERSION() 
      {
      }
      #endregion
      #region public properties
      public decimal VERSION_BXN
      {
         get
         {
            return _VERSION.VERSION_BXN;
         }
         set
         {
            // An invalid value is ignored without an exception and without raising
            // PropertyChanged. A valid value raises it even when unchanged.
            if (IsValidVERSION_BXN(value))
            {
               _VERSION.VERSION_BXN = value;
               OnPropertyChanged("VERSION_BXN");
            }
         }
      }
      public decimal VERSION_DT
      {
         get
         {
            return _VERSION.VERSION_DT;
         }
         set
         {
            if (IsValidVERSION_DT(value))
            {
               _VERSION.VERSION_DT = value;
               OnPropertyChanged("VERSION_DT");
            }
         }
      }
      public decimal VERSION_DTN
      {
         get
         {
            return _VERSION.VERSION_DTN;
         }
         set
         {
            if (IsValidVERSION_DTN(value))
            {
               _VERSION.VERSION_DTN = value;
               OnPropertyChanged("VERSION_DTN");
            }
         }
      }
      public decimal VERSION_MSGL
      {
         get
         {
            return _VERSION.VERSION_MSGL;
         }
         set
         {
            if (IsValidVERSION_MSGL(value))
            {
               _VERSION.VERSION_MSGL = value;
               OnPropertyChanged("VERSION_MSGL");
            }
         }
      }
      public string VERSION_MSG
      {
         get
         {
            return _VERSION.VERSION_MSG;
         }
         set
         {
            if (IsValidVERSION_MSG(value))
            {
               _VERSION.VERSION_MSG = value;
               OnPropertyChanged("VERSION_MSG");
            }
         }
      }
      public uint ID
      {
         get
         {
            return _VERSION.ID;
         }
         set
         {
            if (IsValidID(value))
            {
               _VERSION.ID = value;
               OnPropertyChanged("ID");
            }
         }
      }
      #endregion
      #region public property initializers
      /// <summary>
      /// These limits repeat the numbers hard-coded in the IsValid methods. Change both together.
      /// </summary>
      public static decimal VERSION_BXN_Max
      {
         get
         {
            return Constants.VERSION_BXN_Max;
         }
      }
      public static decimal VERSION_BXN_Min
      {
         get
         {
            return Constants.VERSION_BXN_Min;
         }
      }
      public static decimal VERSION_BXN_Default
      {
         get
         { 
            return Constants.VERSION_BXN_Default;
         }
      }
      public static decimal VERSION_BXN_Increment
      {
         get
         {
            return Constants.VERSION_BXN_Increment;
         }
      }
      public static byte VERSION_BXN_Precision
      {
         get
         {
            return 1;
         }
      }
      public static bool VERSION_BXN_ReadOnly
      {
         get
         {
            return false;
         }
      }
      public static uint VERSION_BXN_ArrayCount
      {
         get
         {
            return 0;
         }
      }
      public static string VERSION_BXN_Description
      {
         get
         {
            return "Box Number";
         }
      }
      public static uint VERSION_BXN_ParameterNumber
      {
         get
         {
            return Constants.VERSION_BXN_ParameterNumber;
         }
      }
      /// <summary>
      /// The MaxParameterSize values fix the field widths in the command text and sum to
      /// GetEPAPayloadLength: 4+2+2+4+0+0 = 12.
      /// </summary>
      public static uint VERSION_BXN_MaxParameterSize
      {
         get
         {
            return Constants.VERSION_BXN_MaxParameterSize;
         }
      }
      public static uint VERSION_BXN_PropertyID
      {
         get
         {
            return Constants.VERSION_BXN_PropertyID;
         }
      }
      public static decimal VERSION_DT_Max
      {
         get
         {
            return Constants.VERSION_DT_Max;
         }
      }
      public static decimal VERSION_DT_Min
      {
         get
         {
            return Constants.VERSION_DT_Min;
         }
      }
      public static decimal VERSION_DT_Default
      {
         get
         { 
            return Constants.VERSION_DT_Default;
         }
      }
      public static decimal VERSION_DT_Increment
      {
         get
         {
            return Constants.VERSION_DT_Increment;
         }
      }
      public static byte VERSION_DT_Precision
      {
         get
         {
            return 1;
         }
      }
      public static bool VERSION_DT_ReadOnly
      {
         get
         {
            return false;
         }
      }
      public static uint VERSION_DT_ArrayCount
      {
         get
         {
            return 0;
         }
      }
      public static string VERSION_DT_Description
      {
         get
         {
            return "Device Type";
         }
      }
      public static uint VERSION_DT_ParameterNumber
      {
         get
         {
            return Constants.VERSION_DT_ParameterNumber;
         }
      }
      public static uint VERSION_DT_MaxParameterSize
      {
         get
         {
            return Constants.VERSION_DT_MaxParameterSize;
         }
      }
      public static uint VERSION_DT_PropertyID
      {
         get
         {
            return Constants.VERSION_DT_PropertyID;
         }
      }
      public static decimal VERSION_DTN_Max
      {
         get
         {
            return Constants.VERSION_DTN_Max;
         }
      }
      public static decimal VERSION_DTN_Min
      {
         get
         {
            return Constants.VERSION_DTN_Min;
         }
      }
      public static decimal VERSION_DTN_Default
      {
         get
         { 
            return Constants.VERSION_DTN_Default;
         }
      }
      public static decimal VERSION_DTN_Increment
      {
         get
         {
            return Constants.VERSION_DTN_Increment;
         }
      }
      public static byte VERSION_DTN_Precision
      {
         get
         {
            return 1;
         }
      }
      public static bool VERSION_DTN_ReadOnly
      {
         get
         {
            return false;
         }
      }
      public static uint VERSION_DTN_ArrayCount
      {
         get
         {
            return 0;
         }
      }
      public static string VERSION_DTN_Description
      {
         get
         {
            return "Device Type Number";
         }
      }
      public static uint VERSION_DTN_ParameterNumber
      {
         get
         {
            return Constants.VERSION_DTN_ParameterNumber;
         }
      }
      public static uint VERSION_DTN_MaxParameterSize
      {
         get
         {
            return Constants.VERSION_DTN_MaxParameterSize;
         }
      }
      public static uint VERSION_DTN_PropertyID
      {
         get
         {
            return Constants.VERSION_DTN_PropertyID;
         }
      }
      public static decimal VERSION_MSGL_Max
      {
         get
         {
            return Constants.VERSION_MSGL_Max;
         }
      }
      public static decimal VERSION_MSGL_Min
      {
         get
         {
            return Constants.VERSION_MSGL_Min;
         }
      }
      public static decimal VERSION_MSGL_Default
      {
         get
         { 
            return Constants.VERSION_MSGL_Default;
         }
      }
      public static decimal VERSION_MSGL_Increment
      {
         get
         {
            return Constants.VERSION_MSGL_Increment;
         }
      }
      public static byte VERSION_MSGL_Precision
      {
         get
         {
            return 1;
         }
      }
      public static bool VERSION_MSGL_ReadOnly
      {
         get
         {
            return false;
         }
      }
      public static uint VERSION_MSGL_ArrayCount
      {
         get
         {
            return 0;
         }
      }
      public static string VERSION_MSGL_Description
      {
         get
         {
            return "Version Number Length";
         }
      }
      public static uint VERSION_MSGL_ParameterNumber
      {
         get
         {
            return Constants.VERSION_MSGL_ParameterNumber;
         }
      }
      public static uint VERSION_MSGL_MaxParameterSize
      {
         get
         {
            return Constants.VERSION_MSGL_MaxParameterSize;
         }
      }
      public static uint VERSION_MSGL_PropertyID
      {
         get
         {
            return Constants.VERSION_MSGL_PropertyID;
         }
      }
      public static uint VERSION_MSG_Max
      {
         get
         {
            return Constants.VERSION_MSG_Max;
         }
      }
      public static uint VERSION_MSG_Min
      {
         get
         {
            return Constants.VERSION_MSG_Min;
         }
      }
      public static uint VERSION_MSG_Default
      {
         get
         { 
            return Constants.VERSION_MSG_Default;
         }
      }
      public static uint VERSION_MSG_Increment
      {
         get
         {
            return Constants.VERSION_MSG_Increment;
         }
      }
      public static byte VERSION_MSG_Precision
      {
         get
         {
            return 1;
         }
      }
      public static bool VERSION_MSG_ReadOnly
      {
         get
         {
            return false;
         }
      }
      public static uint VERSION_MSG_ArrayCount
      {
         get
         {
            return 0;
         }
      }
      public static string VERSION_MSG_Description
      {
         get
         {
            return "Version Number";
         }
      }
      public static uint VERSION_MSG_ParameterNumber
      {
         get
         {
            return Constants.VERSION_MSG_ParameterNumber;
         }
      }
      public static uint VERSION_MSG_MaxParameterSize
      {
         get
         {
            return Constants.VERSION_MSG_MaxParameterSize;
         }
      }
      public static uint VERSION_MSG_PropertyID
      {
         get
         {
            return Constants.VERSION_MSG_PropertyID;
         }
      }
      public static uint ID_Max
      {
         get
         {
            return Constants.ID_Max;
         }
      }
      public static uint ID_Min
      {
         get
         {
            return Constants.ID_Min;
         }
      }
      public static uint ID_Default
      {
         get
         { 
            return Constants.ID_Default;
         }
      }
      public static uint ID_Increment
      {
         get
         {
            return Constants.ID_Increment;
         }
      }
      public static byte ID_Precision
      {
         get
         {
            return 1;
         }
      }
      public static bool ID_ReadOnly
      {
         get
         {
            return false;
         }
      }
      public static uint ID_ArrayCount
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
            return "";
         }
      }
      public static uint ID_ParameterNumber
      {
         get
         {
            return Constants.ID_ParameterNumber;
         }
      }
      public static uint ID_MaxParameterSize
      {
         get
         {
            return Constants.ID_MaxParameterSize;
         }
      }
      public static uint ID_PropertyID
      {
         get
         {
            return Constants.ID_PropertyID;
         }
      }
      #endregion
      #region public methods
      public virtual void SetDefaultValues() 
      {
         this.VERSION_BXN = 0;
         this.VERSION_DT = 0;
         this.VERSION_DTN = 0;
         this.VERSION_MSGL = 0;
         this.VERSION_MSG = "";
         this.ID = 0;
      }
      
      public void SetValues(CVERSION version) 
      {
         this.VERSION_BXN = version.VERSION_BXN;
         this.VERSION_DT = version.VERSION_DT;
         this.VERSION_DTN = version.VERSION_DTN;
         this.VERSION_MSGL = version.VERSION_MSGL;
         this.VERSION_MSG = version.VERSION_MSG;
         this.ID = version.ID;
      }
      public override bool Equals(object other)
      {
         // Compares stored field values. Strings compare by content and floats by exact equality.
         return ((other is CVERSION) && this._VERSION.VERSION_BXN == ((CVERSION)other)._VERSION.VERSION_BXN && this._VERSION.VERSION_DT == ((CVERSION)other)._VERSION.VERSION_DT && this._VERSION.VERSION_DTN == ((CVERSION)other)._VERSION.VERSION_DTN && this._VERSION.VERSION_MSGL == ((CVERSION)other)._VERSION.VERSION_MSGL && this._VERSION.VERSION_MSG == ((CVERSION)other)._VERSION.VERSION_MSG && this._VERSION.ID == ((CVERSION)other)._VERSION.ID);
      }
      public override int GetHashCode()
      {
         return base.GetHashCode();
      }
      public virtual bool IsValid() 
      {
         return IsValidVERSION_BXN(this._VERSION.VERSION_BXN) 
             || IsValidVERSION_DT(this._VERSION.VERSION_DT) 
             || IsValidVERSION_DTN(this._VERSION.VERSION_DTN) 
             || IsValidVERSION_MSGL(this._VERSION.VERSION_MSGL) 
             || IsValidVERSION_MSG(this._VERSION.VERSION_MSG) 
             || IsValidID(this._VERSION.ID);
             
      }
      public virtual bool GetPayloadData(out C1Packet.SPayload payload)
      {
         bool ret_val = true;
         // Payload type 0x94 is the one SetPayloadData requires. The same value must be used on
         // both sides.
         C1Packet.InitPayload(out payload,(ushort)Constants.EDataType.VERSION,2);
         try
         {
            C1Packet.SPayload temp_VERSION_MSG = C1Packet.CreateStringPayload(_VERSION.VERSION_MSG, 0);
            uint curr_index = 0;
            // Buffer size is four 4-byte floats (16), then the serialized message block, then the
            // 4-byte ID. An empty message still adds its block, so the total is 20 plus that
            // block.
            uint length = 16 + temp_VERSION_MSG.Header.PayloadLength + 4;
            payload.Payload = new byte[length];

            // BitConverter writes in machine byte order, and SetPayloadData reads it back the same
            // way. Each decimal takes 4 bytes, the same as sizeof(int).
            BitConverter.GetBytes((float)_VERSION.VERSION_BXN).CopyTo(payload.Payload,(int)curr_index);
            curr_index += sizeof(int);
            BitConverter.GetBytes((float)_VERSION.VERSION_DT).CopyTo(payload.Payload,(int)curr_index);
            curr_index += sizeof(int);
            BitConverter.GetBytes((float)_VERSION.VERSION_DTN).CopyTo(payload.Payload,(int)curr_index);
            curr_index += sizeof(int);
            BitConverter.GetBytes((float)_VERSION.VERSION_MSGL).CopyTo(payload.Payload,(int)curr_index);
            curr_index += sizeof(int);
            C1Packet.PayloadToByteArray(temp_VERSION_MSG).CopyTo(payload.Payload,(int)curr_index);
            curr_index += temp_VERSION_MSG.Header.PayloadLength;
            BitConverter.GetBytes(_VERSION.ID).CopyTo(payload.Payload,(int)curr_index);
            curr_index += sizeof(int);
            C1Packet.CalculatePayloadLength(ref payload);
         }
         catch
         {
            ret_val = false;
         }
         return ret_val;
      }
      public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy=false)
      {
         bool ret_val = true;
         // Only payload type 0x94 is parsed. Any other type returns false and changes nothing.
         if(payload.Header.PayloadType == (ushort)Constants.EDataType.VERSION)
         {
            try
            {
               uint curr_index = 0;
               // Every value goes through a property setter. An out-of-range value is silently
               // dropped and the previous value stays, while the method still returns true.
               this.VERSION_BXN = (decimal)BitConverter.ToSingle(payload.Payload,(int)curr_index);
               curr_index += sizeof(int);
               this.VERSION_DT = (decimal)BitConverter.ToSingle(payload.Payload,(int)curr_index);
               curr_index += sizeof(int);
               this.VERSION_DTN = (decimal)BitConverter.ToSingle(payload.Payload,(int)curr_index);
               curr_index += sizeof(int);
               this.VERSION_MSGL = (decimal)BitConverter.ToSingle(payload.Payload,(int)curr_index);
               curr_index += sizeof(int);
               // ByteArrayToPayload advances curr_index past the message block, so the ID offset
               // depends on the message length.
               C1Packet.SPayload temp_VERSION_MSG = C1Packet.ByteArrayToPayload(payload.Payload, ref curr_index);
               this.VERSION_MSG = Encoding.UTF8.GetString(temp_VERSION_MSG.Payload);
               // With isCopy the receiver keeps its own ID and takes only the version fields from
               // the packet.
               if(!isCopy)
               {
                  this.ID = BitConverter.ToUInt32(payload.Payload,(int)curr_index);
               }
               // The index moves past the ID even when isCopy skips it, so it stays aligned with
               // the layout GetPayloadData writes.
               curr_index += sizeof(int);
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
      public virtual void GetEPAConfigString(ref string configString)
      {
         string configBeginning = string.Format("{0},{1},",Constants.VERSION_BlockNumber,this.ID);
         this.GetEPAConfigString(configBeginning,ref configString);
      }
      public virtual void GetEPAConfigString(string configBeginning,ref string configString)
      {
         // Appends one line per parameter without clearing configString. With ID 5 and box number
         // 12.5, the first line is "0,5,0,0,12.5\r\n". Values use current-culture formatting.
         configString += string.Format("{0}{1},{2},{3}\r\n",configBeginning,Constants.VERSION_BlockNumber,Convert.ToUInt16(0),this.VERSION_BXN);
         configString += string.Format("{0}{1},{2},{3}\r\n",configBeginning,Constants.VERSION_BlockNumber,Convert.ToUInt16(1),this.VERSION_DT);
         configString += string.Format("{0}{1},{2},{3}\r\n",configBeginning,Constants.VERSION_BlockNumber,Convert.ToUInt16(2),this.VERSION_DTN);
         configString += string.Format("{0}{1},{2},{3}\r\n",configBeginning,Constants.VERSION_BlockNumber,Convert.ToUInt16(3),this.VERSION_MSGL);
         configString += string.Format("{0}{1},{2},{3}\r\n",configBeginning,Constants.VERSION_BlockNumber,Convert.ToUInt16(4),this.VERSION_MSG);
      }
      public virtual void GetEPAGroupConfigString(ref string configString)
      {
         // Unlike GetEPAConfigString, this overwrites configString instead of appending.
         configString = string.Format("{0},{1}",Constants.VERSION_BlockNumber,this.ID);
      }
      public virtual void GetEPAMacroString(string prefix,uint subBlockNumber,uint parameterNumber,ref string macrostring)
      {
         // Only sub-block 0 and parameters 0 to 4 are handled. For anything else macrostring is
         // left as passed in.
         if(subBlockNumber == 0)
         {
            switch(parameterNumber)
            {
               case 0:
                  macrostring = string.Format("{0},{1}",prefix,this.VERSION_BXN); 
                  break;
               case 1:
                  macrostring = string.Format("{0},{1}",prefix,this.VERSION_DT); 
                  break;
               case 2:
                  macrostring = string.Format("{0},{1}",prefix,this.VERSION_DTN); 
                  break;
               case 3:
                  macrostring = string.Format("{0},{1}",prefix,this.VERSION_MSGL); 
                  break;
               case 4:
                  macrostring = string.Format("{0},{1}",prefix,this.VERSION_MSG); 
                  break;
            }
         }
      }
      public virtual void GetEPAPayloadLength(ref string payloadLength)
      {
         uint totalLength = VERSION_BXN_MaxParameterSize + VERSION_DT_MaxParameterSize + VERSION_DTN_MaxParameterSize + VERSION_MSGL_MaxParameterSize + VERSION_MSG_MaxParameterSize + ID_MaxParameterSize ;
         payloadLength = string.Format("{0}",totalLength);
      }
      public virtual void GetEPACommandPayload(ref string payload)
      {
         // Field order and widths must match SetEPACommandPayload. The message goes last because
         // it has no fixed width.
         payload += C1Packet.ConvertNumberToString((double)VERSION_BXN,VERSION_BXN_MaxParameterSize,VERSION_BXN.ToString().Length);
         payload += C1Packet.ConvertNumberToString((double)VERSION_DT,VERSION_DT_MaxParameterSize,VERSION_DT.ToString().Length);
         payload += C1Packet.ConvertNumberToString((double)VERSION_DTN,VERSION_DTN_MaxParameterSize,VERSION_DTN.ToString().Length);
         payload += C1Packet.ConvertNumberToString((double)VERSION_MSGL,VERSION_MSGL_MaxParameterSize,VERSION_MSGL.ToString().Length);
         payload += VERSION_MSG;
      }

      public virtual void SetEPACommandPayload(string payload)
      {
         int curr_index = 0;
         this.VERSION_BXN = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload,ref curr_index,VERSION_BXN_MaxParameterSize));
         this.VERSION_DT = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload,ref curr_index,VERSION_DT_MaxParameterSize));
         this.VERSION_DTN = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload,ref curr_index,VERSION_DTN_MaxParameterSize));
         this.VERSION_MSGL = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload,ref curr_index,VERSION_MSGL_MaxParameterSize));
         // Everything after the four fixed-width numbers is taken as the message. Substring throws
         // if the text is shorter than those fields.
         this.VERSION_MSG = payload.Substring(curr_index);
      }

      #endregion
      #region property verification methods
      protected bool IsValidVERSION_BXN(decimal version_bxn)
      {
         bool isValid = true;
         // The value is scaled to thousandths and rounded by Convert.ToInt64, which absorbs decimal
         // error: 12.34m*1000 may come out as 12339.9995 but rounds to 12340. Range is -999..9999.
         // NaN or infinity make Convert.ToInt64 throw OverflowException rather than return false.
         if(Convert.ToInt64(version_bxn * 1000) < Convert.ToInt64(-999000) || Convert.ToInt64(version_bxn * 1000) > Convert.ToInt64(9999000))
         {
            isValid = false;
         }
         else if(((Convert.ToInt64(version_bxn * 1000) % Convert.ToInt64(10)) != 0) && version_bxn!= 9999)
         {
            isValid = false;
         }
         return isValid;
      }
      protected bool IsValidVERSION_DT(decimal version_dt)
      {
         bool isValid = true;
         // Same scaled check as the box number, with a range of -9..99.
         if(Convert.ToInt64(version_dt * 1000) < Convert.ToInt64(-9000) || Convert.ToInt64(version_dt * 1000) > Convert.ToInt64(99000))
         {
            isValid = false;
         }
         else if(((Convert.ToInt64(version_dt * 1000) % Convert.ToInt64(10)) != 0) && version_dt!= 99)
         {
            isValid = false;
         }
         return isValid;
      }
      protected bool IsValidVERSION_DTN(decimal version_dtn)
      {
         bool isValid = true;
         if(Convert.ToInt64(version_dtn * 1000) < Convert.ToInt64(-9000) || Convert.ToInt64(version_dtn * 1000) > Convert.ToInt64(99000))
         {
            isValid = false;
         }
         else if(((Convert.ToInt64(version_dtn * 1000) % Convert.ToInt64(10)) != 0) && version_dtn!= 99)
         {
            isValid = false;
         }
         return isValid;
      }
      protected bool IsValidVERSION_MSGL(decimal version_msgl)
      {
         bool isValid = true;
         if(Convert.ToInt64(version_msgl * 1000) < Convert.ToInt64(-999000) || Convert.ToInt64(version_msgl * 1000) > Convert.ToInt64(9999000))
         {
            isValid = false;
         }
         else if(((Convert.ToInt64(version_msgl * 1000) % Convert.ToInt64(10)) != 0) && version_msgl!= 9999)
         {
            isValid = false;
         }
         return isValid;
      }
      protected bool IsValidVERSION_MSG(string version_msg)
      {
         bool isValid = true;
         // Null is rejected, so the message is never null once set through the property. The limit
         // is 8192 characters, matching VERSION_MSG_Max.
         if( version_msg == null || version_msg.Length <0 || version_msg.Length > 8192 )
         {
            isValid = false;
         }
         return isValid;
      }
      protected bool IsValidID(uint id)
      {
         bool isValid = true;
         if(id < 0 || id > 0xFFFFFF00)
         {
            isValid = false;
         }
         else if(((id - 0) % 1) != 0 && id != 0xFFFFFF00)
         {
            isValid = false;
         }
         return isValid;
      }
      #endregion
      #region protected fields
      /// <summary>
      /// Payload bytes are written field by field in GetPayloadData, not from this layout, so
      /// reordering these fields does not change the wire format.
      /// </summary>
      [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto,  Pack = 1)]
      private struct SVERSION 
      {
         public decimal VERSION_BXN; // Version_BXN
         public decimal VERSION_DT; // Version_DT
         public decimal VERSION_DTN; // Version_DTN
         public decimal VERSION_MSGL; // Version_MSGL
         public string VERSION_MSG; // Version_MSG
         public uint ID; // ID
      }
      private SVERSION _VERSION;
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
