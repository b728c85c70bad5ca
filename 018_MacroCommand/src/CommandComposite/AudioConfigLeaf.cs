/*
 * Command leaf for an audio configuration. Every constructor sets its token type to AUDIOCONFIG,
 * its name is the configuration name, and the configuration and subroom ids and names are kept
 * alongside as extra data.
 */
using Common;

namespace MacroCommand.CommandComposite
{
    public class AudioConfigLeaf : BaseLeaf
    {
        // extra info attached to the contained data (name)
        private uint _audioConfigId;
        private uint _subroomId;
        private string _audioConfigName = string.Empty;
        private string _subroomName = string.Empty;

        #region construction
        public AudioConfigLeaf(string name) : base(name, CommandTokenType.AUDIOCONFIG) 
        {}
        public AudioConfigLeaf(string cfgName, uint cfgId, string sbName, uint sbId)
            : this(string.Format("{0}", cfgName))
        {
            _audioConfigName = cfgName;
            _audioConfigId = cfgId;
            _subroomName = sbName;
            _subroomId = sbId;
        }

        public AudioConfigLeaf(AudioConfigLeaf ac)
            :this(ac._name)
        {
            _audioConfigName = ac._audioConfigName;
            _audioConfigId = ac._audioConfigId;
            _subroomName = ac._subroomName;
            _subroomId = ac._subroomId;
        }
        #endregion construction

        #region public properties
        public uint AudioConfigId { get { return _audioConfigId; } }
        public string AudioConfigName { get { return _audioConfigName; } }
        public string SubroomName { get { return _subroomName; } }
        public uint SubroomId { get { return _subroomId; } }
        #endregion public properties
    }
}
