namespace MacroCommand
{
    /// <summary>
    /// What a run command names; sent as the run command's CommandType, so the numbers are those
    /// of Common's RunCmdType (Macro, Preset, Configuration).
    /// </summary>
    public enum EditorExecuteCommandType
    {
        Macro = 0,
        Preset = 1,
        AudioConfig = 2
    }
}
