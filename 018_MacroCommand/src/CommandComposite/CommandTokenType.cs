namespace MacroCommand.CommandComposite
{
    /// <summary>
    /// Kind of a part of the command tree; decides how the part is written as XML (element name
    /// and TokenType attribute) and as command text.
    /// </summary>
    public enum CommandTokenType
    {
        NONE,
        COMMAND,
        CMDNOUN,
        GROUP,
        OBJECT,
        PROPERTY,
        ID,
        AUDIOCONFIG,
        STARTLOCATION,
        ENDLOCATION,
        ROUTETYPE,
        INTEGERVALUE,
        DECIMALVALUE,
        FLOATVALUE,
        STRINGVALUE,
        ENUMVALUE,
        MESSAGE,
        ERROR
    }
}
