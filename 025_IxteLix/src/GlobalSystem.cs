/*
 * Decodes a system-type packet payload into the global system's ID, location strings, SNMP
 * settings, command list and location ID. SetPayloadData walks one byte offset through the buffer,
 * and each C1Packet.ByteArrayToPayload call advances it past one nested payload, so the fields
 * must be read in exactly this order. While it loads, notifications can be held back through
 * _SendNotification and are turned back on whether the load succeeds or fails. With isCopy set,
 * the ID and location ID are left unchanged, but their bytes are still read.
 */
using System;
using System.Text;
using System.ComponentModel;

namespace IxteLix
{
    public interface IGlobalSystem
    {
        #region Properties

        uint ID { get; }
        CCommand[] CommandList { get; }
        CSNMPSettings SNMP { get; }

        string CountryString { get; }
        string StateString { get; }
        string CityString { get; }
        string CompanyString { get; }
        string BuildingString { get; }
        string RegionString { get; }

        #endregion
    }


    public partial class CGlobalSystem : IGlobalSystem, INotifyPropertyChanged
    {
        #region Functions

        /// <summary>
        /// Returns true only when the type matches and every nested read and child update
        /// completes. Any exception returns false, and fields already assigned before the failure
        /// keep their new values.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
        {
            const Byte SystemPayloadType = 43;
            // Exactly 255 command payloads are read. A CommandList shorter than that throws inside
            // the loop, and the call returns false.
            const int CommandCount = 255;

            bool returnValue = true;

            if (payload.Header.PayloadType == SystemPayloadType)
            {
                try
                {
                    // Don't send notifications while the system is being set.
                    if (sendNotifications == false)
                        _SendNotification = false;

                    // Shared read offset into payload.Payload, passed by ref so each nested read
                    // moves it forward.
                    UInt32 TrailByte = 0;

                    if (isCopy == false)
                    {
                        ID = BitConverter.ToUInt32(payload.Payload, (int)TrailByte);
                    }
                    // Moves past the 4 ID bytes even for copies, so the country payload and all
                    // later fields stay aligned.
                    TrailByte += 4;
                    // Each location string is its own nested payload whose bytes are decoded as
                    // UTF-8.
                    C1Packet.SPayload country = C1Packet.ByteArrayToPayload(payload.Payload, ref TrailByte);
                    CountryString = System.Text.Encoding.UTF8.GetString(country.Payload);

                    C1Packet.SPayload state = C1Packet.ByteArrayToPayload(payload.Payload, ref TrailByte);
                    StateString = System.Text.Encoding.UTF8.GetString(state.Payload);

                    C1Packet.SPayload city = C1Packet.ByteArrayToPayload(payload.Payload, ref TrailByte);
                    CityString = System.Text.Encoding.UTF8.GetString(city.Payload);

                    C1Packet.SPayload company = C1Packet.ByteArrayToPayload(payload.Payload, ref TrailByte);
                    CompanyString = System.Text.Encoding.UTF8.GetString(company.Payload);

                    C1Packet.SPayload building = C1Packet.ByteArrayToPayload(payload.Payload, ref TrailByte);
                    BuildingString = System.Text.Encoding.UTF8.GetString(building.Payload);

                    C1Packet.SPayload region = C1Packet.ByteArrayToPayload(payload.Payload, ref TrailByte);
                    RegionString = System.Text.Encoding.UTF8.GetString(region.Payload);

                    C1Packet.SPayload SNMPPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref TrailByte);
                    // SNMP receives the same isCopy and sendNotifications flags as this object.
                    SNMP.SetPayloadData(SNMPPayload, isCopy, sendNotifications);

                    // The system commands follow in list order.
                    for (int commandIndex = 0; commandIndex < CommandCount; commandIndex++)
                    {
                        C1Packet.SPayload commandPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref TrailByte);
                        CommandList[commandIndex].SetPayloadData(commandPayload, isCopy, sendNotifications);
                    }

                    // Read even for copies, so a malformed final entry still makes the call return
                    // false.
                    C1Packet.SPayload LocationIDPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref TrailByte);

                    if (isCopy == false)
                    {
                        LocationID.SetPayloadData(LocationIDPayload, isCopy, sendNotifications);
                    }

                    // Turn notifications back on.
                    if (sendNotifications == false)
                    {
                        _SendNotification = true;
                        // Notify the parent that they need to update.
                        OnPropertyChanged("GlobalSystem");
                    }
                }
                catch
                {
                    // Turn notifications back on.
                    if (sendNotifications == false)
                        _SendNotification = true;
                    returnValue = false;
                }

            }
            else
            {
                // A payload of any other type leaves every field untouched.
                returnValue = false;
            }
            
            return returnValue;
        }

        #endregion
    }
}
