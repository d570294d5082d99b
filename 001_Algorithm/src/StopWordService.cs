using System.Collections.Generic;
using Common;

namespace Algorithm
{
    /// <summary>
    /// Process-wide stop-word list; Create loads it from a file of one word a line and replaces
    /// any list loaded before.
    /// </summary>
    public class StopWordService
    {
        #region Singleton

        static object _locker = new object();

        private static StopWordService _instance;
        public static StopWordService Instance
        {
            get { return _instance; }
        }

        public static void Create(string stopWordFilePath)
        {
            lock (_locker)
            {
                _instance = new StopWordService(stopWordFilePath);
            }
        }

        #endregion

        private HashSet<string> _stopWords;

        private StopWordService(string stopWordFilePath)
        {
            _stopWords = new HashSet<string>(FileReadHelper.ReadFileLineByLine(stopWordFilePath));
        }

        /// <summary>
        /// Returns a new list in input order without the stop words.
        /// </summary>
        public List<string> RemoveStopWords(List<string> words)
        {
            return words.FindAll(word => !_stopWords.Contains(word));
        }
    }
}
