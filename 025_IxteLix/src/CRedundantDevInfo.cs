/*
 * Wraps one CEthernetValues object and converts it to and from a C1Packet payload of type
 * RedundantDevInfo. Every constructor first runs SetDefaultValues, which gives the Ethernet values
 * ID 1. The copy constructor and the RmrProtocol_V2 constructor then replace that object with one
 * built from their source. GetPayloadData writes the nested Ethernet payload as the only body of
 * the outer payload, and SetPayloadData reads it back from offset 0. Equality compares only the
 * Ethernet values.
 */
using System;

namespace IxteLix
{
    public class CRedundantDevInfo : IRedundantDevInfo
    {
        /// <summary>
        /// Construct upgraded objecti according to old Object 
        /// </summary>
        /// <param name="obj"></param>
        public CRedundantDevInfo(RmrProtocol_V2.CRedundantDevInfo obj) : this()
        {
            // Runs after this(), so the default ID of 1 is replaced by whatever the new
            // CEthernetValues built from the old object holds.
            EthernetValues = new CEthernetValues(obj.EthernetValues);
        }

        #region fields
        /// <summary>
        /// Initialized here because field initializers run before the default constructor, and
        /// SetDefaultValues needs an existing object to act on.
        /// </summary>
        private CEthernetValues _EthernetValues = new CEthernetValues();
        #endregion fields

        #region Public Methods

        /// <summary>
        /// Default constructor
        /// </summary>
        public CRedundantDevInfo()
        {
            SetDefaultValues();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="redundantdevinfo"></param>
        public CRedundantDevInfo(CRedundantDevInfo redundantdevinfo) : this()
        {
            #region Init Code

            SetValues(redundantdevinfo);

            #endregion Init Code
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~CRedundantDevInfo()
        {
        }
        #endregion Public Methods

        #region Properties
        public CEthernetValues EthernetValues
        {
            get { return _EthernetValues; }
            set
            {
                _EthernetValues = value;
            }
        }
        #endregion Properties

        #region Public Methods

        public virtual void SetDefaultValues()
        {
            EthernetValues.SetDefaultValues();
            // Set after the nested SetDefaultValues call, so it overrides any ID that call
            // assigns.
            EthernetValues.ID = 1;
        }

        public void SetValues(CRedundantDevInfo redundantdevinfo)
        {
            // Replaces the reference instead of changing the current object, so code holding the
            // previous EthernetValues keeps its values.
            EthernetValues = new CEthernetValues(redundantdevinfo.EthernetValues);
        }

        public override bool Equals(object other)
        {
            return other is CRedundantDevInfo &&
                _EthernetValues.Equals(((CRedundantDevInfo)other)._EthernetValues);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual bool IsValid()
        {
            #region Init
            bool valid = true;
            #endregion Init

            return valid;
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            #region Init
            bool success = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.RedundantDevInfo, 3);
            #endregion Init

            try
            {
                #region EthernetValues
                C1Packet.SPayload pEthernetValues;
                _EthernetValues.GetPayloadData(out pEthernetValues);
                uint index = 0;
                // The outer body is sized from the nested header; if the array from
                // PayloadToByteArray is longer than len, CopyTo throws and the catch returns
                // false.
                uint len = pEthernetValues.Header.PayloadLength;
                payload.Payload = new byte[len];
                C1Packet.PayloadToByteArray(pEthernetValues).CopyTo(payload.Payload, index);
                index += pEthernetValues.Header.PayloadLength;
                #endregion EthernetValues

                #region cleanup
                // Recomputes the outer header length once the body is filled.
                C1Packet.CalculatePayloadLength(ref payload);
                #endregion cleanup

            }
            catch
            {
                // The payload may be left partly built when this path is taken.
                success = false;
            }

            return success;
        }

        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
        {
            #region Init
            bool success = true;
            #endregion Init

            // A payload of any other type is rejected, and the current values stay unchanged.
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.RedundantDevInfo)
            {
                try
                {
                    uint index = 0;

                    #region EthernetValues
                    // Extract next sub payload
                    C1Packet.SPayload pEthernetValues = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    // Updates the existing EthernetValues object in place, unlike SetValues, which
                    // swaps in a new one.
                    EthernetValues.SetPayloadData(pEthernetValues, isCopy, sendNotifications);
                    #endregion EthernetValues
                }
                catch
                {
                    success = false;
                }
            }
            else
            {
                success = false;
            }

            return success;
        }

        public bool EthernetValuesEquals(CEthernetValues other)
        {
            #region Init
            bool Equal = true;
            #endregion Init

            Equal = _EthernetValues.Equals(other);

            return Equal;
        }
        #endregion Public Methods

    }
}
