/*
 * Named leaf of the command tree; its two-argument constructor tags it with the CMDNOUN token
 * type.
 */
namespace MacroCommand.CommandComposite
{
    public class CmdNoun : BaseLeaf
    {
        public CmdNoun(string name)
            : base(name)
        {
            
        }
        public CmdNoun(string name, CommandTokenType tokenType)
            : base(name, CommandTokenType.CMDNOUN)
        {
        }
    }
}
