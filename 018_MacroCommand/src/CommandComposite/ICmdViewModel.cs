namespace MacroCommand.CommandComposite
{
    /// <summary>
    /// An entry of the command editor's token list: a suggestion or value that takes the text the
    /// user typed as its selection.
    /// </summary>
    public interface ICmdViewModel
    {
        void SetSelected(string valString);
    }

    /// <summary>
    /// A value leaf whose editor is chosen by the CLR type of the value it holds.
    /// </summary>
    public interface ISetPropertyValue
    {
        System.Type ValueType { get; }
    }
}
