using Common;
using IxteLix;
using System;
using System.Linq;
using System.Xml.Linq;


namespace Model
{
    using Common.Interfaces;

    //Note: This command is not the command to be sent to Firmware.
    //This command was defined for Cinefabric to store some _commandString that stores the _commandString
    //that gets sent to Firmware. It's also used to generation debounce commands that
    //need to have the IDs replaced based on user actions
    //Created to handle _commandStrings from room caster sent to model to be processed in cinefabric
    public class Command : ModelNotifyChanged, ISerialize
    {
        private string _commandString;

        public Command(String commandString)
        {
            _commandString = commandString;
        }

        /// <summary>
        /// A null command string produces an element with no CommandString attribute, since
        /// XAttribute with a null value is rejected by LINQ to XML and throws.
        /// </summary>
        public XElement Serialize()
        {
            XElement cmdElem = new XElement("Command");
            if (_commandString != null)
            {
                cmdElem.Add(new XAttribute("CommandString", _commandString));
            }
            return cmdElem;
        }

        public String CommandString
        {
            get
            {
                return _commandString;
            }
            set
            {
                if (value != this._commandString)
                {
                    this._commandString = value;
                }
            }
        }
    }
}
