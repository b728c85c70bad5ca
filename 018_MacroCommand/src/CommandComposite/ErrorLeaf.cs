/*
 * Leaf named "Error" with the ERROR token type, which can carry a message; the parameterless
 * constructor leaves Message null.
 */
namespace MacroCommand.CommandComposite
{
    using PriveVel;

    public class ErrorLeaf : BaseLeaf
    {
        public ErrorLeaf()
            : base("Error", CommandTokenType.ERROR)
        {
        }

        public ErrorLeaf(string msg)
            : this()
        {
            _errorMessage = msg;
        }

        string _errorMessage;
        public string Message { get { return _errorMessage; } }

    }
}
