/*
 * Visits a Combined1 parse tree to produce ICmdViewModel sequences. It keeps the room resources,
 * an error reporter and the capabilities derived from the platform and editor. The code here
 * covers only its construction.
 */
namespace MacroCommand
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using Antlr4.Runtime.Misc;
    using Antlr4.Runtime.Tree;
    using Antlr4.Runtime;

    using PriveVel;
    using Model.Interfaces;
    using MacroCommand.CommandComposite;

    public class SuggestionVisitor : Combined1BaseVisitor<IEnumerable<ICmdViewModel>>
    {
        private IRoomResources _roomModel;
        private IErrorReporter _errorReporter;
        protected string _locationStr;
        private PlatformEditorCmdCapability _editorCapabilities;
        private UtahPlatforms _platform;
        private CmdEditorSupported _editor;

        /// <summary>
        /// Sets empty defaults with None/None capabilities, and the full constructor chains to it
        /// first, so every field starts here before being overwritten.
        /// </summary>
        public SuggestionVisitor() : base()
        {
            this._roomModel = null;
            this._errorReporter = null;
            this._locationStr = String.Empty;
            _editorCapabilities = new PlatformEditorCmdCapability(UtahPlatforms.None, CmdEditorSupported.None);
        }

        public SuggestionVisitor(IRoomResources roomModel, IErrorReporter errReporter = null, UtahPlatforms platform = UtahPlatforms.None, CmdEditorSupported editor = CmdEditorSupported.None)
            : this()
        {
            this._roomModel = roomModel;
            // A null reporter becomes a NullErrorReporter, so after this constructor
            // _errorReporter is never null; the parameterless constructor alone leaves it null.
            if (errReporter == null)
            {
                _errorReporter = new NullErrorReporter();
            }
            else
            {
                _errorReporter = errReporter;
            }

            // Replaces the None/None capabilities object created by the chained constructor with
            // one built from the given platform and editor.
            _editorCapabilities = new PlatformEditorCmdCapability(platform, editor);

            this._platform = platform;
            this._editor = editor;
        }
    }
}
