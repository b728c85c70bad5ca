/*
 * Wraps one CDEFAULTCMD as a command and frames it as a packet: GetPacketData nests the inner
 * object's binary payload inside a packet typed DEFAULTCMDCmd, and SetPacketData unpacks it back.
 * The EPA text methods delegate straight to the inner object, and the defaults reset the inner
 * object and then give it ID 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace BrileNo
{
	
	public class CDEFAULTCMDCmd : IDEFAULTCMDCmd, INotifyPropertyChanged
	{
		#region attribute
		/// <summary>
		/// A field initializer runs before the constructor body, so the inner object already exists
		/// when SetDefaultValues uses it.
		/// </summary>
		private CDEFAULTCMD _DEFAULTCMD = new CDEFAULTCMD();
		#endregion

		#region Constractor & Destructor
		public CDEFAULTCMDCmd()
		{
			SetDefaultValues();
		}
		
		public CDEFAULTCMDCmd(CDEFAULTCMDCmd defaultcmdcmd)
			: this()
		{
			SetValues(defaultcmdcmd);
		}
		~CDEFAULTCMDCmd()
		{

		}
		#endregion

		#region attribute access method
		
		#region DEFAULTCMD access methods
		public CDEFAULTCMD DEFAULTCMD
		{
		    get { return _DEFAULTCMD; }
		    // The reference is stored as given, with no copy, so the caller and this command share
		    // the same object.
		    set { _DEFAULTCMD = value;}
		}
		#endregion
		

		#endregion
		
		#region Public Methods
		
		/// <summary>
		/// Resets all of the attributes to defauls values
		/// </summary>
		public virtual void SetDefaultValues()
		{
			DEFAULTCMD.SetDefaultValues();
			// This must follow the inner reset, because that reset sets the ID back to 0.
			DEFAULTCMD.ID = 1;
		}
		/// <summary>
		/// Copy the values of the defaultcmdcmd into this defaultcmdcmd
		/// </summary>
		/// <param name="defaultcmdcmd">Source of values to copy</param>
		public void SetValues(CDEFAULTCMDCmd defaultcmdcmd)
		{
			// Making a new copy keeps later changes to the source from reaching this command, and
			// the source's ID replaces the 1 set by the constructor.
			this.DEFAULTCMD = new CDEFAULTCMD(defaultcmdcmd.DEFAULTCMD);
		}
		
		public override bool Equals(object other)
		{
		    return (other is CDEFAULTCMDCmd) && _DEFAULTCMD.Equals(((CDEFAULTCMDCmd)other)._DEFAULTCMD) ;
		}
		
		public override int GetHashCode()
		{
		    return base.GetHashCode();
		}
		
		public virtual bool IsValid()
		{
			return true;
		}
		
	
		public virtual C1Packet.SPacket GetPacketData()
		{
		    C1Packet.SPacket packet;
		    C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.DEFAULTCMDCmd, 1);
		
		    C1Packet.SPayload defaultcmdPayload;
		    _DEFAULTCMD.GetPayloadData(out defaultcmdPayload);
		    uint index = 0;
		    // The buffer is exactly the inner payload's length, and that payload is the packet's
		    // only content, starting at offset 0.
		    uint bufferSize = defaultcmdPayload.Header.PayloadLength;
		
		    packet.Payload.Payload = new byte[bufferSize];
		    C1Packet.PayloadToByteArray(defaultcmdPayload).CopyTo(packet.Payload.Payload, index);
		    index += defaultcmdPayload.Header.PayloadLength;
		
		    C1Packet.CalculatePacketLength(ref packet);
		
		    return packet;
		}
		
		public virtual bool SetPacketData(C1Packet.SPacket packet)
		{
		    bool ret = true;
		    if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.DEFAULTCMDCmd)
		    {
		        try
		        {
		            uint index = 0;
		
		            // The nested payload is parsed from offset 0, and SetPayloadData is called
		            // with isCopy false, so the inner ID is taken from the data.
		            C1Packet.SPayload defaultcmdPayload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index);
		            DEFAULTCMD.SetPayloadData(defaultcmdPayload);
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

		public virtual void GetEPACommandTypeString(ref string commandType)
		{
		    commandType = ((uint)Constants.EPayloadType.DEFAULTCMDCmd).ToString();
		}
		
		public virtual void GetEPACommandPayloadLength(ref string payloadLength)
		{
		    _DEFAULTCMD.GetEPAPayloadLength(ref payloadLength);
		}

		public virtual void GetEPACommandPayload(ref string payload)
		{
			// The string is cleared first because the inner method appends, so the result holds
			// only this command's text.
			payload = string.Empty;
			_DEFAULTCMD.GetEPACommandPayload(ref payload);
		}
		
		public virtual void SetEPACommandPayload(string payload)
		{
			_DEFAULTCMD.SetEPACommandPayload(payload);
		}
		#endregion

		#region Protected Methods
		#endregion
		
		#region Object Methods
		
		
		
		
		public bool DEFAULTCMDEquals(CDEFAULTCMD other)
		{
		    // This relies on CDEFAULTCMD.Equals, so a null argument gives false.
		    return _DEFAULTCMD.Equals(other);
		}	
		
		#endregion
		
		
		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged(string name)
		{
		    if (PropertyChanged != null)
		        PropertyChanged(this, new PropertyChangedEventArgs(name));
		}

		#endregion
 	}
}
