using System.ComponentModel;

namespace MacroCommand
{
    /// <summary>
    /// Keywords that open a command line written back from a binary command; the Description is
    /// the keyword. A filter command, and a filter clear, are set statements of the command
    /// language ("set Room.Mic1 FilterType none").
    /// </summary>
    public enum EAbbreviationId
    {
        [Description("set")]
        TimpCmdFilter,
        [Description("set")]
        TimpCmdClearFilter
    }
}
