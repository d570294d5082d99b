using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Algorithm;
using WordNET;
using Xunit;

namespace Tests
{
    public class SemanticTests
    {
        static AlgorithmConfiguration SemanticConfiguration()
        {
            AlgorithmConfiguration configuration = Programs.ExampleConfiguration();
            configuration.AddSemanticFeatues = true;
            configuration.AddNouns = true;
            configuration.AddSynonyms = true;
            configuration.AddHypernyms = true;
            return configuration;
        }

        /// <summary>
        /// Loads the example collection in the experiment's working folder, where LEXICON and
        /// .\dict are.
        /// </summary>
        static DataSet Load(AlgorithmConfiguration configuration)
        {
            Environment.CurrentDirectory = Programs.AlgorithmFolder;
            // The stop-word list must be loaded before terms are built from the collection.
            StopWordService.Create(configuration.StopWordFilePath);
            return DataSetHelper.GetDataSet(configuration);
        }

        static DataSet GetTerms(AlgorithmConfiguration configuration)
        {
            DataSet dataSet = Load(configuration);
            GetTermsHelper.GetTerms(configuration, dataSet);
            return dataSet;
        }

        [Fact]
        public void SemanticFeaturesAddTheStemsOfWordNetWordsToTheRawTerms()
        {
            DataSet raw = GetTerms(Programs.ExampleConfiguration());
            DataSet semantic = GetTerms(SemanticConfiguration());

            for (int i = 0; i < raw.Documents.Count; i++)
            {
                // The semantic terms contain every raw term and add at least one more in each
                // document.
                Assert.Empty(raw.Documents[i].CombinedTerms.Except(semantic.Documents[i].CombinedTerms));
                Assert.True(semantic.Documents[i].CombinedTerms.Count > raw.Documents[i].CombinedTerms.Count);
            }

            Document withCar = semantic.Documents.First(d => d.RowTerms.Contains("car"));
            Assert.Contains("automobil", withCar.CombinedTerms);
            // A WordNet lemma of two words is stemmed as one string, so only its end changes.
            Assert.Contains("motor vehicl", withCar.CombinedTerms);
            Assert.Equal(POSTagType.Noun, withCar.Tokens.First(t => t.InternalToken.Value == "car").InternalToken.POSTTag);
        }

        [Fact]
        public void DisambiguationSavesSenseScoresThenReadsThemBack()
        {
            AlgorithmConfiguration configuration = SemanticConfiguration();
            configuration.ApplyDisambiguation = true;
            // The start is taken a second early so a file written within the same second still
            // counts as new.
            DateTime start = DateTime.Now.AddSeconds(-1);

            foreach (DisambiguationCriteria criteria in Enum.GetValues(typeof(DisambiguationCriteria)))
            {
                configuration.DisambiguationCriteria = criteria;
                Assert.Equal(3, Programs.RunExperiment(configuration).CategoryRows.Length);

                string folder = Path.Combine(Programs.AlgorithmFolder, "disambiguation", criteria.ToString());
                foreach (string document in Directory.GetFiles(Path.Combine(Programs.Root, "tests", "Data", "_20Newsgroup"), "*", SearchOption.AllDirectories))
                {
                    if (Path.GetFileName(document) == "categories.txt")
                        continue;
                    string saved = Path.Combine(folder, Path.GetFileName(document));
                    Assert.True(File.GetLastWriteTime(saved) >= start, saved);
                    // Each line is a sense id, which is the POS name, a colon and an eight-digit
                    // offset as the engine forms ids, followed by "$" and a score.
                    Assert.All(File.ReadAllLines(saved), line => Assert.Matches(@"^\w+:\d{8}\$[\d.]+$", line));
                }
            }

            // With DisambiguationMode set, the run reads the Hypernym scores that the loop above
            // just wrote.
            configuration.DisambiguationMode = true;
            configuration.DisambiguationCriteria = DisambiguationCriteria.Hypernym;
            Assert.Equal(3, Programs.RunExperiment(configuration).CategoryRows.Length);

            // The stored scores come back on the senses of a document's tokens, and a token keeps
            // the words of one sense only. Senses are shared, so the document is read alone.
            DataSet dataSet = Load(configuration);
            Document car = dataSet.Documents.First(d => Regex.IsMatch(d.DocumentContent, @"\bcar\b"));
            dataSet.Documents.RemoveAll(d => d != car);
            GetTermsHelper.GetTerms(configuration, dataSet);
            string[] lines = File.ReadAllLines(Path.Combine(Programs.AlgorithmFolder, "disambiguation", "Hypernym", car.DocumentName));
            int restored = 0;
            foreach (DocumentToken token in car.Tokens)
            {
                foreach (SemanticSet sense in token.InternalToken.SemanticSetCollection)
                {
                    // The trailing "$" keeps one id from matching a line whose id merely starts
                    // with it.
                    string stored = lines.FirstOrDefault(line => line.StartsWith(sense.SerializeToString() + "$"));
                    if (stored != null)
                    {
                        // A restored sense prints exactly the line it was read from.
                        Assert.Equal(stored, sense.ToString());
                        restored++;
                    }
                }
            }
            // At least one sense must come back; otherwise the loop above checks nothing.
            Assert.True(restored > 0);
            DocumentToken carToken = car.Tokens.First(t => t.InternalToken.Value == "car");
            Assert.Contains(carToken.InternalToken.SemanticSetCollection, sense => sense.Synonyms.SequenceEqual(carToken.Synonyms));
        }
    }
}
