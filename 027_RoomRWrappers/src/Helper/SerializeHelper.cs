/*
 * Converts IxteLix channel objects to and from XML by way of their binary payload.
 * ClrObjToXElementHelper picks the concrete channel class by its full type name, asks it for its
 * payload, and turns that payload's bytes into an XElement. XElementToCChannelHelper reads the
 * BinaryData child back into bytes, parses a payload from them and loads it into a new instance of
 * the named class. Both methods dispatch on the same ten type-name strings, so adding a channel
 * class means extending both switches.
 */
using IxteLix;
using System.Xml.Linq;

namespace RoomRWrappers.Helper
{
	public static class SerializeHelper
	{
		public static XElement ClrObjToXElementHelper(this CChannel inCh)
		{
			C1Packet.SPayload payload;
			payload = new C1Packet.SPayload();
			// Matches on the exact runtime type name, so subclasses of these channel types match
			// no case and keep the freshly created payload.
			switch (inCh.GetType().ToString())
			{
				case "IxteLix.CMicrophone":
					(inCh as CMicrophone).GetPayloadData(out payload);
					break;
				case "IxteLix.CBasicMicrophone":
					(inCh as CBasicMicrophone).GetPayloadData(out payload);
					break;
				case "IxteLix.CBeamFormingMicrophone":
					(inCh as CBeamFormingMicrophone).GetPayloadData(out payload);
					break;
				case "IxteLix.CInput":
					(inCh as CInput).GetPayloadData(out payload);
					break;
				case "IxteLix.COutput":
					(inCh as COutput).GetPayloadData(out payload);
					break;
				case "IxteLix.COutputGR":
					(inCh as COutputGR).GetPayloadData(out payload);
					break;
				case "IxteLix.CFader":
					(inCh as CFader).GetPayloadData(out payload);
					break;
				case "IxteLix.CSubmix":
					(inCh as CSubmix).GetPayloadData(out payload);
					break;
				case "IxteLix.CTelcoTransmit":
					(inCh as CTelcoTransmit).GetPayloadData(out payload);
					break;
				case "IxteLix.CTelcoReceive":
					(inCh as CTelcoReceive).GetPayloadData(out payload);
					break;
			}
			// A zero-length payload gives null rather than an XML element.
			if (payload.Header.PayloadLength == 0)
			{
				// there is no data
				return null;
			}

			// The whole payload, header included, is turned into bytes before the conversion to
			// XML.
			return C1Packet.BinaryToXElement(C1Packet.PayloadToByteArray(payload));
		}

		public static CChannel XElementToCChannelHelper(this XElement inElement, string objectType)
		{
			// Only the BinaryData child element is read, and the payload is parsed from the start
			// of its bytes because idx begins at zero.
			byte[] contents = C1Packet.XElementToBinary(inElement.Element("BinaryData"));
			uint idx = 0;

			C1Packet.SPayload payload = C1Packet.ByteArrayToPayload(contents, ref idx);
			switch (objectType)
			{
				case "IxteLix.CMicrophone":
					var mic = new CMicrophone();
					mic.SetPayloadData(payload, false, true);
					return mic;
				case "IxteLix.CBasicMicrophone":
                    CBasicMicrophone bMic = new CBasicMicrophone();
                    bMic.SetPayloadData(payload, false, true);
					return bMic;
				case "IxteLix.CBeamFormingMicrophone":
					CBeamFormingMicrophone bfMic = new CBeamFormingMicrophone();
					bfMic.SetPayloadData(payload, false, true);
					return bfMic;
				case "IxteLix.CInput":
					CInput inp = new CInput();
					inp.SetPayloadData(payload, false, true);
					return inp;
				case "IxteLix.COutput":
					COutput outp = new COutput();
					outp.SetPayloadData(payload, false, true);
					return outp;
				case "IxteLix.COutputGR":
					COutputGR outpGR = new COutputGR();
					outpGR.SetPayloadData(payload, false, true);
					return outpGR;
				case "IxteLix.CFader":
					CFader fad = new CFader();
					fad.SetPayloadData(payload, false, true);
					return fad;
				case "IxteLix.CSubmix":
					CSubmix sub = new CSubmix();
					sub.SetPayloadData(payload, false, true);
					return sub;
				case "IxteLix.CTelcoTransmit":
					CTelcoTransmit telTx = new CTelcoTransmit();
					telTx.SetPayloadData(payload, false, true);
					return telTx;
				case "IxteLix.CTelcoReceive":
					CTelcoReceive telRx = new CTelcoReceive();
					telRx.SetPayloadData(payload, false, true);
					return telRx;
			}
			// Type names outside the list give null, so callers must check the result.
			return null;
		}


	}
}
