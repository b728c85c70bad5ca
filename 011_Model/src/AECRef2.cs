/*
 * Holds a logical component ID together with a fixed pair of output ID slots, where an ID of zero
 * marks an unused slot. The ID constructor creates both slots zeroed, while the XElement
 * constructor fills them from the OutputID children that Serialize writes, so an object
 * round-trips through XML. Slots are read and written by index, and RemoveOutputIDIfExists
 * compacts them so used IDs sit at the front.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

using Common;
using IxteLix;

namespace Model
{
    public class AECRef2 : ModelNotifyChanged, Common.Interfaces.ISerialize
    {        
        /// <summary>
        /// Slot count: both constructors use it as the list capacity, and every index check
        /// compares against it.
        /// </summary>
        private const Int32 MAX_REFS = 2;
        private uint _logicalComponentID;
        List<uint> _outputIDs;

        public AECRef2(uint logComponentID)
        {
            _logicalComponentID = logComponentID;
            _outputIDs = new List<uint>(MAX_REFS);

            // Pre-filling with zeros gives exactly MAX_REFS slots, so index 0 and 1 can be read or
            // set without adding first.
            for (int i = 0; i < MAX_REFS; i++)
            {
                _outputIDs.Add(0);
            }            
        }                        

        public AECRef2(XElement aecRefObj)
        {
            _outputIDs = new List<uint>(MAX_REFS);

            _logicalComponentID = (uint)aecRefObj.Attribute("LogicalComponentID");
                     
            // Here the slot count follows the XML: each OutputID child is appended in document
            // order.
            foreach (XElement outputID in aecRefObj.Element("OutputIDs").Elements("OutputID"))
            {
                _outputIDs.Add((uint)outputID);
            }            
        }

        public XElement Serialize()
        {
            XElement outputIDsElem = new XElement("OutputIDs");

            foreach (uint id in _outputIDs)
            {
                outputIDsElem.Add(new XElement("OutputID", id));
            }

            XElement aecRefElem = new XElement("AECRef2",
                new XAttribute("LogicalComponentID", _logicalComponentID),
                outputIDsElem
            );
            
            return aecRefElem;
        }

        public uint LogicalComponentID
        {
            get
            {
                return _logicalComponentID;
            }
        }

        public bool IsNone
        {
            get
            {
                // Only slot 0 is checked, so this relies on used IDs being kept at the front, as
                // RemoveOutputIDIfExists does.
                return !(_outputIDs[0] > 0);
            }
        }

        public uint GetOutputID(Int32 index)
        {
            // An index of MAX_REFS or more yields 0, the unused value, instead of reading past the
            // list.
            if (index < MAX_REFS)
            {
                return _outputIDs[index];
            }
            else
            {
                return 0;
            }
            
        }

        public void SetOutputID(Int32 index, uint outputID)
        {         
            if (index < MAX_REFS)
            {
                if (_outputIDs[index] != outputID)
                {
                    _outputIDs[index] = outputID;
                }
            }                            
        }

        /// <summary>
        /// Sets an OutputID to zero (DoNotUse) if it's already in the list
        /// and shifts the rest of the IDs to the left to fill the void.
        /// </summary>
        /// <param name="id"></param>
        public void RemoveOutputIDIfExists(uint id)
        {
            for (int i = 0; i < MAX_REFS; i++)
            {
                if (_outputIDs[i] == id)
                {
                    //shift elements left
                    int j = i;
                    // Example: with slots [5, 7], removing 5 matches at i = 0, copies 7 into slot
                    // 0 and zeroes slot 1, giving [7, 0]. Removing 7 from [5, 7] matches at i = 1,
                    // skips the loop and only zeroes slot 1.
                    while (j + 1 < MAX_REFS)
                    {
                        _outputIDs[j] = _outputIDs[j + 1];
                        _outputIDs[j + 1] = 0;
                        j++;
                    }
                    _outputIDs[j] = 0;
                }
            }
        }
    }
}
