namespace MacroCommand.CommandComposite
{
    /// <summary>
    /// An unsigned integer value leaf; the editor shows it as an integer.
    /// </summary>
    public class UIntValueLeaf : ValueLeaf
    {
        public UIntValueLeaf(string name) : base(name)
        {
            _tokenType = CommandTokenType.INTEGERVALUE;
        }
    }
}
