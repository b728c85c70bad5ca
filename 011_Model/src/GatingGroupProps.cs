using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Linq;
using Common;
using Common.Interfaces;
using static Common.Utahsystem;
using IxteLix;

namespace Model
{
    /// <summary>
    /// Holds one gating group's settings and member mic IDs, and converts them to XML and to the
    /// protocol object.
    /// </summary>
    public class GatingGroupProps : ModelNotifyChanged, ISerialize
    {
        private readonly uint                 _gatingGroupID;
        private long                          _lastMicPriority;
        private int                           _maxMics = 4;
        private bool                          _firstMicPriorityEnable;
        private List<uint>                    _memberMicIDs;

        #region Constructors

        public GatingGroupProps(uint gatingGroupID)
        {
            _gatingGroupID          = gatingGroupID;
            _lastMicPriority        = -2;
            _maxMics                = 4;
            _firstMicPriorityEnable = false;
            _memberMicIDs           = new List<uint>();
        }

        /// <summary>
        /// Each attribute cast throws if the attribute is missing or not parseable, so an
        /// incomplete element fails to load instead of taking defaults.
        /// </summary>
        public GatingGroupProps(XElement gatingGroupPropsElement)
        {
            // Created before the reads so members start empty when the element has no MicID
            // children.
            _memberMicIDs                = new List<uint>();
            _gatingGroupID               = (uint)gatingGroupPropsElement.Attribute("GatingGroupID");
            _lastMicPriority             = (long)gatingGroupPropsElement.Attribute("LastMicPriority");
            _maxMics                     = (int)gatingGroupPropsElement.Attribute("MaxMics");
            _firstMicPriorityEnable      = (bool)gatingGroupPropsElement.Attribute("FirstPriorityMicEnable");

            // MicID children are read in document order, so member order survives a save and
            // reload.
            foreach (var micIDElement in gatingGroupPropsElement.Elements("MicID"))
            {
                _memberMicIDs.Add((uint)micIDElement);
            }
        }

        #endregion
        #region ISerialize implementation

        /// <summary>
        /// Writes the attribute names the XElement constructor reads; renaming one here breaks
        /// loading of saved files.
        /// </summary>
        public XElement Serialize()
        {
            var element = new XElement("GatingGroupProps",
                new XAttribute("GatingGroupID", _gatingGroupID),
                new XAttribute("LastMicPriority", _lastMicPriority),
                new XAttribute("MaxMics", _maxMics),
                new XAttribute("FirstPriorityMicEnable", _firstMicPriorityEnable));

            foreach (var micId in _memberMicIDs)
            {
                element.Add(new XElement("MicID", micId));
            }

            return element;
        }

        #endregion

        #region Properties

        /// <summary>
        /// READ ONLY
        /// </summary>
        public uint GatingGroupID { get { return _gatingGroupID; } }

        public long LastMicPriority
        {
            get { return _lastMicPriority; }
            set { _lastMicPriority = value; }
        }

        public int MaxMics
        {
            get { return _maxMics; }
            set { _maxMics = value; }
        }

        public bool FirstMicPriorityEnable
        {
            get { return _firstMicPriorityEnable; }
            set { _firstMicPriorityEnable = value; }
        }

        /// <summary>
        /// IDs of the gating microphone members of this gating group.
        /// </summary>
        public List<uint> MemberMicIDs { get { return _memberMicIDs; } }

        #endregion

        /// <summary>
        /// Adds a reference to the logical Audio Mic component with the
        /// specified logicalComponentID to the group.
        /// </summary>
        /// <remarks>
        /// Calls to this method must be followed by a call to 
        /// AudioMixerProps.SetGatingGroupAttachment (unless this method
        /// gets called from there...).
        /// </remarks>
        public void AddMicrophone(uint logicalComponentID)
        {
            // No duplicate check; adding the same ID twice stores it twice, and Serialize writes
            // both.
            _memberMicIDs.Add(logicalComponentID);
        }

        /// <summary>
        /// Deletes a reference from this group to the logical Audio Mic 
        /// component with the specified logicalComponentID.
        /// </summary>
        /// <remarks>
        /// Calls to this method must be followed by a call to 
        /// AudioMixerProps.AdjustGatingGroupAttachments (unless this method
        /// gets called from there...).
        /// </remarks>
        public void DeleteMicrophoneRef(uint logicalComponentID)
        {
            // Remove takes out only the first match, so an ID added twice stays a member once.
            if (_memberMicIDs.Contains(logicalComponentID))
            {
                _memberMicIDs.Remove(logicalComponentID);
            }
        }

        private List<uint> GetMemberIDs()
        {
            // Returns a copy, so callers cannot change the group's membership through the result.
            return _memberMicIDs.ToList();
        }

        #region RMR

        /// <summary>
        /// Only the group ID goes into the protocol object; priority, maximum mics and members are
        /// not copied.
        /// </summary>
        internal CGatingGroupProps GetRmrObject()
        {
            return new CGatingGroupProps
            {
                ID = _gatingGroupID
            };
        }

        #endregion
    }
}
