/*
 * Holds an event ID, a description and the list of ConvMatrixEvtCommand entries that belong to the
 * event.
 */
using System.Collections.Generic;
using Common;

namespace Model
{
	public class ConvergeMatrixEvent : ModelNotifyChanged
	{
		private uint _eventID;
		private string _description;
		private List<ConvMatrixEvtCommand> _commandList;

		public ConvergeMatrixEvent(uint eventID, string description)
		{
			_eventID = eventID;
			_description = description;
			_commandList = new List<ConvMatrixEvtCommand>();
		}

		public uint EventID
		{
			get
			{
				return _eventID;
			}

            set
            {
                // Values outside 1 to 255 are ignored without error; setting 0 or 300 leaves the
                // old ID. The constructor does not apply this range check.
                if (value < 1 || value > 255)
                {
                    return;
                }

                if (_eventID != value)
                {
                    _eventID = value;
                }
                
            }
		}

		public string Description
		{
			get
			{
				return _description;
			}

			set
			{
				_description = value;
			}
		}

		public List<ConvMatrixEvtCommand> CommandList
		{
			get
			{
				// If the list was set to null, it is recreated on read, so this getter never
				// returns null.
				if (_commandList == null)
				{
					_commandList = new List<ConvMatrixEvtCommand>();
				}
				return _commandList;
			}

            set
            {
                _commandList = value;
            }
		}
	}
}
