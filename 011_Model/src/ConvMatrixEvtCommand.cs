/*
 * Pairs a command for a converge matrix event with its target device name, a local-target flag and
 * a text form of the command. When the flag is set, the constructor stores "LOCAL" in place of the
 * given target.
 */
using IxteLix;
namespace Model
{
	public class ConvMatrixEvtCommand
	{
		private bool _isLocalTarget;
		private string _targetDevice;
		private CCommand _command;
		private string _textCommand;

		public ConvMatrixEvtCommand(string targetDevice, bool isLocalTarget, string textCommand, CCommand command)
		{
            // The "LOCAL" substitution happens only here. Setting IsLocalTarget or TargetDevice
            // later changes that one field and leaves the other as it was.
            if (isLocalTarget)
            {
                _targetDevice = "LOCAL";
            }
            else
            {
                _targetDevice = targetDevice;
            }
			
			_isLocalTarget = isLocalTarget;
			_textCommand = textCommand;
			_command = command;
		}

        public string TargetDevice
		{
			get
			{
				return _targetDevice;
			}

            set
            {
                _targetDevice = value;
            }
		}

		public bool IsLocalTarget
		{
			get
			{
				return _isLocalTarget;
			}

            set
            {
                _isLocalTarget = value;
            }
		}

		public CCommand Command
		{
			get
			{
				return _command;
			}

            set
            {
                _command = value;
            }
		}

		public string TextCommand
		{
			get
			{
				return _textCommand;
			}

			set
			{
				_textCommand = value;
			}
		}
	}
}
