/*
 * Enriches each document token with synonyms, hypernyms, hyponyms, meronyms and topics, but only
 * when at least one of those additions is switched on. Disambiguation creates the
 * DisambiguationEngine once, then for each document either copies the internal token's relation
 * lists straight across or picks senses. Picking senses has two routes. In live scoring, all
 * distinct semantic sets of a document are scored against each other, the positive scores are
 * written to a file, and a rate-based threshold is applied. In stored mode, scores are read from
 * DisambiguationEngine.Instance.Scores under the same criteria and document name, and the same
 * threshold rule is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WordNET;
using Common;
using System.IO;

namespace Algorithm
{
    public class DisambiguationHelper
    {
        public static void Disambiguation(AlgorithmConfiguration configuration, DataSet dataSet)
        {
            if (configuration.AddSynonyms || configuration.AddHypernyms
                || configuration.AddHyponyms || configuration.AddMeronyms || configuration.AddTopics)
            {
                DisambiguationEngine.Create(configuration);
                // The engine is created before this loop because the stored-score path reads
                // DisambiguationEngine.Instance for every document.
                foreach (Document document in dataSet.Documents)
                {
                    if (configuration.ApplyDisambiguation)
                    {
                        DisambiguationForSingleDocument(document, configuration);
                    }
                    else
                    {
                        foreach (DocumentToken token in document.Tokens)
                        {
                            // With disambiguation off, no sense is chosen, and the token takes the
                            // lists held on its internal token unchanged.
                            token.Synonyms = token.InternalToken.Synonyms;
                            token.Hypernyms = token.InternalToken.Hypernyms;
                            token.Hyponyms = token.InternalToken.Hyponyms;
                            token.Meronyms = token.InternalToken.Meronyms;
                            token.Topics = token.InternalToken.Topics;
                        }
                    }
                }
            }
        }

        private static void DisambiguationForSingleDocument(Document document, AlgorithmConfiguration configuration)
        {
            if (!configuration.DisambiguationMode)
            {
                // Every set reachable from the document's tokens is gathered, so each one is
                // compared with the senses of the whole document.
                List<SemanticSet> allSemanticSets = new List<SemanticSet>();
                foreach (DocumentToken documentToken in document.Tokens)
                {
                    foreach (SemanticSet semanticSet in documentToken.InternalToken.SemanticSetCollection)
                    {
                        // Contains uses Equals, so a set shared by several tokens is scored only
                        // once in this document.
                        if (!allSemanticSets.Contains(semanticSet))
                            allSemanticSets.Add(semanticSet);
                    }
                }
                // CalculateScores adds with +=, so any Score left from an earlier run would
                // otherwise be added into this one.
                allSemanticSets.ForEach(a => a.Score = 0);
                CalculateScores(allSemanticSets, configuration);
                SelectSemanticSets(allSemanticSets, document, configuration);
            }
            else
            {
                SelectSemanticSetsFromFileStorage(document, configuration);
            }
        }

        /// <summary>
        /// Compares every ordered pair, including a set with itself. The self-pair adds the full
        /// length of the compared list, so any set with at least one entry ends with a positive
        /// score.
        /// </summary>
        private static void CalculateScores(List<SemanticSet> allSemanticSets, AlgorithmConfiguration configuration)
        {
            foreach (SemanticSet firstSet in allSemanticSets)
            {
                foreach (SemanticSet secondSet in allSemanticSets)
                {
                    firstSet.Score += Similarity(firstSet, secondSet, configuration);
                }
            }
        }


        /// <summary>
        /// Counts the entries of set1 that appear, ignoring case, as a substring of some entry of
        /// set2. The count is directional: set1 ["dog"] against set2 ["hot dog"] gives 1, but the
        /// reverse gives 0. Repeated entries in set1 are each counted.
        /// </summary>
        private static double Similarity(SemanticSet set1, SemanticSet set2, AlgorithmConfiguration configuration)
        {
            List<string> set1List = null;
            List<string> set2List = null;
            if (configuration.DisambiguationCriteria == DisambiguationCriteria.Hypernym)
            {
                set1List = set1.Hypernyms;
                set2List = set2.Hypernyms;
            }
            else if (configuration.DisambiguationCriteria == DisambiguationCriteria.Topic)
            {
                set1List = set1.Topics;
                set2List = set2.Topics;
            }
            else if (configuration.DisambiguationCriteria == DisambiguationCriteria.All)
            {
                // The lists are copied before AddRange so the sets' own Hypernyms lists are not
                // lengthened by topics.
                set1List = new List<string>(set1.Hypernyms);
                set2List = new List<string>(set2.Hypernyms);
                set1List.AddRange(set1.Topics);
                set2List.AddRange(set2.Topics);
            }
            double totalSimilarity = 0;
            foreach (string item in set1List)
            {
                if (set2List.Find(a => a.ToLowerInvariant().Contains(item.ToLowerInvariant())) != null)
                    totalSimilarity++;
            }
            return totalSimilarity;
        }


        private static void SelectSemanticSets(List<SemanticSet> allSemanticSets, Document document, AlgorithmConfiguration configuration)
        {
            // Only positive scores take part, sorted ascending, so larger scores sit at the end of
            // the list.
            List<SemanticSet> list = allSemanticSets.FindAll(a => a.Score > 0);
            list.Sort(delegate(SemanticSet a, SemanticSet b)
            {
                return a.Score.CompareTo(b.Score);
            });
            // The file is written from the full positive list, before any threshold is applied.
            SaveIntoTheFile(list, document, configuration);
            // DisambiguationRate is a percentage of the sorted list kept above the cut. For
            // example, rate 50 with 10 scores gives (50/100)*10 = 5, so the threshold is list[4],
            // the fifth smallest. Rate 100 gives index 0 and nothing is assigned. Rate 0 makes the
            // threshold the largest score, which no set exceeds.
            int index = (int)((((double)100 - configuration.DisambiguationRate) / 100) * list.Count);

            if (index > 0 && list.Count > 0)
            {
                double threshold = list[index - 1].Score;
                foreach (DocumentToken documentToken in document.Tokens)
                {
                    foreach (SemanticSet semanticSet in documentToken.InternalToken.SemanticSetCollection)
                    {
                        // If several senses of one token pass the threshold, each overwrites the
                        // last, so the later one in SemanticSetCollection wins. A token with no
                        // passing sense keeps its earlier lists.
                        if (semanticSet.Score > threshold)
                        {
                            documentToken.Synonyms = semanticSet.Synonyms;
                            documentToken.Hypernyms = semanticSet.Hypernyms;
                            documentToken.Hyponyms = semanticSet.Hyponyms;
                            documentToken.Meronyms = semanticSet.Meronyms;
                            documentToken.Topics = semanticSet.Topics;
                        }
                    }
                }
            }
        }

        private static void SaveIntoTheFile(List<SemanticSet> SemanticSets, Document document, AlgorithmConfiguration configuration)
        {
            // Builds DisambiguationFileSavePath\<criteria name>\<DocumentName>. The criteria
            // folder must already exist for StreamWriter to open it, and an existing file is
            // overwritten.
            StreamWriter streamWriter = new StreamWriter(configuration.DisambiguationFileSavePath
                + "\\" + configuration.DisambiguationCriteria.ToString() + "\\" + document.DocumentName);
            foreach (SemanticSet semanticSet in SemanticSets)
            {
                if (semanticSet.Score > 0)
                    streamWriter.WriteLine(semanticSet.ToString());
            }
            streamWriter.Close();
        }

        private static void SelectSemanticSetsFromFileStorage(Document document, AlgorithmConfiguration configuration)
        {
            foreach (DocumentToken documentToken in document.Tokens)
            {
                foreach (SemanticSet semanticSet in documentToken.InternalToken.SemanticSetCollection)
                {
                    // Stored scores are keyed by the set's SerializeToString form. Sets with no
                    // stored entry keep whatever Score they already hold.
                    string semanticSetString = semanticSet.SerializeToString();
                    if (DisambiguationEngine.Instance.Scores[configuration.DisambiguationCriteria][document.DocumentName].ContainsKey(semanticSetString))
                    {
                        semanticSet.Score = DisambiguationEngine.Instance.Scores[configuration.DisambiguationCriteria][document.DocumentName][semanticSetString];
                    }
                }
            }


            List<double> list = new List<double>();
            // The threshold comes from every stored score for this document, whether or not it
            // matched a set found in the tokens above.
            foreach (KeyValuePair<string, double> pair in DisambiguationEngine.Instance.Scores[configuration.DisambiguationCriteria][document.DocumentName])
            {
                list.Add(pair.Value);
            }

            list.Sort(delegate(double a, double b)
            {
                return a.CompareTo(b);
            });

            // Uses the same rate-to-index rule as SelectSemanticSets, applied to the stored
            // values.
            int index = (int)((((double)100 - configuration.DisambiguationRate) / 100) * list.Count);

            if (index > 0 && list.Count > 0)
            {
                double threshold = list[index - 1];
                foreach (DocumentToken documentToken in document.Tokens)
                {
                    foreach (SemanticSet semanticSet in documentToken.InternalToken.SemanticSetCollection)
                    {
                        if (semanticSet.Score > threshold)
                        {
                            documentToken.Synonyms = semanticSet.Synonyms;
                            documentToken.Hypernyms = semanticSet.Hypernyms;
                            documentToken.Hyponyms = semanticSet.Hyponyms;
                            documentToken.Meronyms = semanticSet.Meronyms;
                            documentToken.Topics = semanticSet.Topics;
                        }
                    }
                }
            }
        }
    }
}
