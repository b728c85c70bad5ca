/*
 * Holds what a Combined1BaseListener subclass needs: a room model, an error reporter, a platform
 * and editor capability, and a map from names to ValueData.
 */
using MacroCommand.Utils;
using Model.Interfaces;
using System.Collections.Generic;
using PriveVel;

namespace MacroCommand
{
	public class TextToBinaryListener : Combined1BaseListener
	{
		private Dictionary<string, ValueData> _propertyNameValue;
		private IRoomResources _roomModel;
		private IErrorReporter _errorReporter;
		private PlatformEditorCmdCapability _cmdCap;
		private string _locationStr = string.Empty;

		private TextToBinaryListener()
		{
			_propertyNameValue = new Dictionary<string, ValueData>();
		}

		private TextToBinaryListener(IRoomResources roomModel)
			: this()
		{
			_roomModel = roomModel;
		}

		/// <summary>
		/// Chains through both private constructors, so the map exists and the room model is set
		/// before the capability and reporter.
		/// </summary>
		public TextToBinaryListener(IRoomResources roomModel, IErrorReporter errorReporter, UtahPlatforms platform, CmdEditorSupported editor)
			: this(roomModel)
		{
			_cmdCap = new PlatformEditorCmdCapability(platform, editor);
			// A null reporter is replaced by a NullErrorReporter, so _errorReporter is never null
			// after this constructor.
			if (errorReporter == null)
			{
				_errorReporter = new NullErrorReporter();
			}
			else
			{
				_errorReporter = errorReporter;
			}
		}
	}
}
