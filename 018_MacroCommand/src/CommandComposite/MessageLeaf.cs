namespace MacroCommand.CommandComposite
{
    /// <summary>
    /// A message token of the editor (MESSAGE): its text is written into the command as it is.
    /// </summary>
    public class MessageLeaf : BaseLeaf
    {
        public MessageLeaf(string message)
            : base(string.Empty, CommandTokenType.MESSAGE)
        {
            Message = message;
        }

        public string Message { get; private set; }
    }
}
