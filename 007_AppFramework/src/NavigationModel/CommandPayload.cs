using System;
using AppFramework.Interfaces;
using AppFramework.Enumerations;

namespace AppFramework.NavigationModel
{
    /// <summary>
    /// CommandPayload.
    /// </summary>
    public class CommandPayload : ICommandPayload
    {
        /// <summary>
        /// Navigation Command.
        /// </summary>
        private ENavigationCommand _navCommand;

        /// <summary>
        /// Payload Type.
        /// </summary>
        private EPayloadType _payloadType;

        /// <summary>
        /// Defaults to empty, so CommandString is not null unless null is passed to the second
        /// constructor.
        /// </summary>
        private string _commandString = string.Empty;

        /// <summary>
        /// Constructor for CommandPayLoad.
        /// </summary>
        /// <param name="navCommand"></param>
        public CommandPayload(ENavigationCommand navCommand)
        {
            // Carries a command to run instead of a view to open. Separators in the menus and
            // toolbar use ENavigationCommand.None.
            this._navCommand = navCommand;
        }


        /// <summary>
        /// Constructor for CommandPayLoad.
        /// </summary>
        /// <param name="navCommand"></param>
        /// <param name="commandString"></param>
        public CommandPayload(ENavigationCommand navCommand, string commandString) : this(navCommand)
        {
            this._commandString = commandString;
        }

        public ENavigationCommand NavCommand { get { return this._navCommand; } }

        public EPayloadType PayloadType { get { return this._payloadType; } }

        public string CommandString { get { return this._commandString; } }
    }
}
