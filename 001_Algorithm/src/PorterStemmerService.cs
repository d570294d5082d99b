/*
 * Wraps a single Porter stemmer in a lazily created singleton. Every stemming call goes through
 * the same lock used to create it, so the one stemmer is never used by two threads at once.
 */
using Common;
using PorterStemmerAlgorithm;
using System.Collections.Generic;

namespace Algorithm
{
    public class PorterStemmerService
    {
        #region Singleton

        static object _locker = new object();

        private static PorterStemmerService _instance;
        public static PorterStemmerService Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_locker)
                    {
                        if (_instance == null)
                            _instance = new PorterStemmerService();
                    }
                }
                return _instance;
            }
        }

        #endregion

        private PorterStemmer _stemmer;

        private PorterStemmerService()
        {
            _stemmer = new PorterStemmer();
        }

        public string StemWord(string word)
        {
            lock (_locker)
            {
                return _stemmer.stemTerm(word);
            }
        }

        /// <summary>
        /// Stems each word in turn and returns a new list of the same length and order, leaving the
        /// input list unchanged.
        /// </summary>
        public List<string> StemWords(List<string> words)
        {
            List<string> stems = new List<string>();
            foreach(string word in words)
            {
                stems.Add(StemWord(word));
            }
            return stems;
        }
    }
}
