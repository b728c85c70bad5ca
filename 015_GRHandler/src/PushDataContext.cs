/*
 * Tracks the progress of a push sequence on top of a file data context. It records which steps
 * have been entered, which file types had delete requests and how many replies came back for each,
 * and which run commands have finished.
 */
namespace GRHandler
{
    using static QuaneTia.ObveBexCommon;
    using IxteLix;
    using System.Collections.Generic;
    using System.Linq;

    internal class PushDataContext : FileDataContext
    {
        #region Constructors

        public PushDataContext(string cstr, string dname, string solutionName, string csvarchive)
            : base(cstr, dname)
        {
            CsvArchiveName = csvarchive;
            SolutionName = solutionName;
            DeleteCmdCount = 0;
            CurrentStep = 0;
            _deleteCounts = new Dictionary<EUploadDownloadFileTypes, int>();
            _matchRunCmds = new Dictionary<string, bool>()
            {
              { "Audio_Config_1_Run", false },
              { DeviceName, false }
            };
        }

        #endregion Constructors

        #region Properties

        public string CsvArchiveName { get; protected set; }

        public string SolutionName { get; protected set; }

        public int DeleteCmdCount { get; set; }

        public int CurrentStep { get; set; }

        #endregion Properties

        /// <summary>
        /// Returns true only the first time a higher step arrives, and moves the private marker to
        /// it. From 0, step 1 gives true, a second step 1 gives false, and step 0 gives false.
        /// </summary>
        public bool HaveNotEntered(int step)
        {
            if (_currentStep < step)
            {
                _currentStep = step;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Names not in the match set are ignored. The result is true once both the audio config
        /// command and the device name have been reported.
        /// </summary>
        public bool FinisedRunningActiviation(string cmdName)
        {
            if (_matchRunCmds.ContainsKey(cmdName))
            {
                _matchRunCmds[cmdName] = true;
            }
            // check all true
            return _matchRunCmds.All(kvp => kvp.Value == true);
        }

        public void AddDeleteReplyCount(EUploadDownloadFileTypes ft)
        {
            // Replies for types that had no request are dropped.
            if(_deleteCounts.ContainsKey(ft))
                _deleteCounts[ft] += 1;
        }

        public void AddDeleteRequest(EUploadDownloadFileTypes ft)
        {
            // A repeated request keeps the existing count.
            if (!_deleteCounts.ContainsKey(ft))
                _deleteCounts.Add(ft, 0);
        }

        public bool DirectoriesClean()
        {
            // If no delete requests were recorded, this is true.
            return _deleteCounts.All(k => k.Value > 0);
        }

        public CSetSystemFileCmd SetSysCmdReply { get; set; }

        #region Fields

        private Dictionary<string, bool> _matchRunCmds;
        private int _currentStep;

        Dictionary<EUploadDownloadFileTypes, int> _deleteCounts;
        #endregion Fields
    }
}
