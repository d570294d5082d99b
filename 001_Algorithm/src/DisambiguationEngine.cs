/*
 * Loads disambiguation score files into memory once and shares them through a lazily created
 * singleton. Create only stores the configuration; the first read of Instance builds the engine
 * from it, and throws if Create has not been called. Scores are nested as criterion, then file
 * name, then key, then score, with one folder per criterion under the configured save path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace Algorithm
{
    public class DisambiguationEngine
    {
        #region Singleton

        static object _locker = new object();
        private static DisambiguationEngine _instance;
        private static AlgorithmConfiguration _configuration;

        /// <summary>
        /// The outer null test skips the lock once the instance exists, and the inner one keeps two
        /// threads that both saw null from each building it. Calling Create after that has no
        /// effect on the existing instance.
        /// </summary>
        public static DisambiguationEngine Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_locker)
                    {
                        if (_instance == null)
                        {
                            if (_configuration != null)
                                _instance = new DisambiguationEngine(_configuration);
                            else
                                throw new Exception("Use DisambiguationEngine.Create() method to initialize the engine!");
                        }
                    }
                }
                return _instance;
            }
        }

        public static void Create(AlgorithmConfiguration configuration)
        {
            _configuration = configuration;
        }

        #endregion

        public Dictionary<DisambiguationCriteria, Dictionary<string, Dictionary<string, double>>> Scores { get; private set; }

        private DisambiguationEngine(AlgorithmConfiguration configuration)
        {
            Scores = new Dictionary<DisambiguationCriteria, Dictionary<string, Dictionary<string, double>>>();
            Scores.Add(DisambiguationCriteria.Hypernym, ReadContent(configuration, DisambiguationCriteria.Hypernym));
            Scores.Add(DisambiguationCriteria.Topic, ReadContent(configuration, DisambiguationCriteria.Topic));
            Scores.Add(DisambiguationCriteria.All, ReadContent(configuration, DisambiguationCriteria.All));
        }

        private Dictionary<string, Dictionary<string, double>> ReadContent(
            AlgorithmConfiguration configuration, DisambiguationCriteria disambiguationCriteria)
        {
            Dictionary<string, Dictionary<string, double>> scoresByFile =
                new Dictionary<string, Dictionary<string, double>>();

            // The folder name is the criterion's enum name, so Topic reads every file in the Topic
            // subfolder of the save path.
            string[] fileNames = Directory.GetFiles(
                configuration.DisambiguationFileSavePath + "\\" + disambiguationCriteria);

            foreach (string fileName in fileNames)
            {
                Dictionary<string, double> scores = new Dictionary<string, double>();
                using (StreamReader reader = new StreamReader(fileName))
                {
                    while (!reader.EndOfStream)
                    {
                        string line = reader.ReadLine().Trim();
                        if (!string.IsNullOrEmpty(line))
                        {
                            // Splitting at the last "$" lets the key itself contain "$": "a$b$0.5"
                            // gives key "a$b" and score 0.5.
                            int indexOf = line.LastIndexOf("$");

                            string key = line.Substring(0, indexOf);
                            // When a key repeats within one file, its first score is kept and
                            // later ones are ignored.
                            if (!scores.ContainsKey(key))
                                scores.Add(key, double.Parse(line.Substring(indexOf + 1)));
                        }
                    }
                }
                // Files are keyed by bare file name, without their folder.
                scoresByFile.Add(Path.GetFileName(fileName), scores);
            }

            return scoresByFile;
        }
    }
}
