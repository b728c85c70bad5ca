/*
 * Decodes an incoming packet and, when it is a set-value aimed at a Dante input or output channel,
 * renames the matching physical component in the given room. The decoder's result is switched on
 * payload type, then the location ID nodes are scanned to pick out the channel's kind, index and
 * new name. The room then resolves that channel to a component ID, and the rename is applied
 * there.
 */
using Common.Helpers;
using static Common.Utahsystem;
using Model.Interfaces;
using Model;

using IxteLix;
using IxteLix.Constants;

using System;

namespace ModelWrappers
{
    internal class Utilities
    {
        #region Constructor
        public Utilities()
            : base()
        {
        }

        #endregion

        #region Helper methods
        /// <summary>
        /// When ignoreSuccessStatus is true, the name is applied even if the packet reports
        /// SuccessStatus false.
        /// </summary>
        internal void IncomingDanteNameHandler (C1Packet.SPacket sPacket, PhysicalRoom systemRoom, bool ignoreSuccessStatus = false)
        {
            System.Tuple<EPayloadType, object> result = Decoder.CommandDecoder(sPacket);

            // A packet the decoder cannot interpret yields null and is dropped without any change.
            if (result == null)
                return;

            EPayloadType payType = result.Item1;
            // Only SetValue payloads are acted on; every other payload type leaves the room
            // unchanged.
            switch (payType)
            {
                case EPayloadType.SetValue:
                    CSetValue r = result.Item2 as CSetValue;
                    if (r != null && (r.SuccessStatus || ignoreSuccessStatus))
                    {
                        uint componentID = 0U;
                        string newName = string.Empty;
                        PhysicalComponentType fromType = PhysicalComponentType.None;
                        int objID = -1;
                        EObjects type = EObjects.ExpDanteInput;
                        bool found = false;

                        // The loop never stops early, so if several nodes are Dante channels, the
                        // last one sets the type, name and index.
                        foreach (CIDNode ID in r.LocationID.IDNode)
                        {
                            switch ((EObjects)ID.Type)
                            {
                                case EObjects.ExpDanteInput:
                                case EObjects.DanteInput:
                                    type = (EObjects)ID.Type;
                                    newName = (string)C1Packet.BytesToObject(r.PropertyTypeID, r.ValueArray);
                                    fromType = PhysicalComponentType.DanteLineInput;
                                    // objID is the node's ObjectID plus one, so ObjectID 0 gives
                                    // channel 1.
                                    objID = (int)ID.ObjectID + 1;
                                    found = true;
                                    continue;

                                case EObjects.DanteOutput:
                                case EObjects.ExpDanteOutput:
                                    type = (EObjects)ID.Type;
                                    fromType = PhysicalComponentType.DanteOutput;
                                    newName = (string)C1Packet.BytesToObject(r.PropertyTypeID, r.ValueArray);
                                    objID = (int)ID.ObjectID + 1;
                                    found = true;
                                    continue;

                                default:
                                    continue;
                            }
                        }

                        // A set-value whose location holds no Dante channel node changes nothing.
                        if (!found)
                            return;

                        // The device's own Dante channels pass true and the card's (Exp) false for
                        // the direction flag; inputs map to Dante line inputs and outputs to Dante
                        // outputs, the types the room's Dante channels are made with.
                        componentID = systemRoom.GetDanteChannelPhysicalComponentID(type != EObjects.ExpDanteInput && type != EObjects.ExpDanteOutput, fromType, objID);

                        systemRoom.RenamePhysicalComponent(componentID, newName, true);
                    }

                break;
            }
        }
        #endregion
    }
}
