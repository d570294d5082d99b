using System;
using System.Collections.Generic;
using Common;
using POSTagger;
using WordNET;

namespace Algorithm
{
    /// <summary>
    /// Extracts each document's terms: raw words, then, when semantic features are on, tagged
    /// tokens with their WordNet senses, combined and cleaned of stop words and stemmed.
    /// </summary>
    public class GetTermsHelper
    {
        public static void GetTerms(AlgorithmConfiguration configuration, DataSet dataSet)
        {
            PreprocessingHelper.GetRowTerms(configuration, dataSet);

            if (configuration.AddSemanticFeatues)
            {
                GetTokens(dataSet);
                DisambiguationHelper.Disambiguation(configuration, dataSet);
            }

            CombineTerms.Combine(configuration, dataSet);
            PreprocessingHelper.RemoveStopWords(configuration, dataSet);
            PreprocessingHelper.Stemming(configuration, dataSet);
        }

        /// <summary>
        /// Tags every document, as the POS tagger test form does, and gives each alphabetic token
        /// the WordNet senses of its part of speech. Tokens and senses are shared across the data
        /// set, so one sense is one SemanticSet wherever it occurs.
        /// </summary>
        private static void GetTokens(DataSet dataSet)
        {
            MakeLex.CreateLex("LEXICON", "lex.dat");
            NLPLib nlpLib = new NLPLib("lex.dat");
            WordNetEngine engine = new WordNetEngine(".\\dict", false);
            Dictionary<SynSet, SemanticSet> semanticSets = new Dictionary<SynSet, SemanticSet>();

            foreach (var document in dataSet.Documents)
            {
                List<string> words = nlpLib.Tokenize(document.DocumentContent);
                List<string> tags = nlpLib.Tag(words);

                for (int i = 0; i < words.Count; i++)
                {
                    if (!words[i].IsAlphabetic())
                        continue;

                    Token newToken = new Token(words[i].ToLower(), GetPOSTagType(tags[i]));
                    Token token = dataSet.AddToTokens(newToken);

                    // The two enums name the parts of speech alike; None has no senses.
                    if (token == newToken)
                    {
                        WordNetEngine.POS pos = (WordNetEngine.POS)Enum.Parse(typeof(WordNetEngine.POS), token.POSTTag.ToString());
                        foreach (SynSet synSet in engine.GetSynSets(token.Value, pos))
                        {
                            if (!semanticSets.ContainsKey(synSet))
                                semanticSets.Add(synSet, new SemanticSet(synSet));
                            token.SemanticSetCollection.Add(semanticSets[synSet]);
                        }
                    }

                    document.Tokens.Add(new DocumentToken(token));
                }
            }
        }

        private static POSTagType GetPOSTagType(string tag)
        {
            if (tag.StartsWith("NN")) return POSTagType.Noun;
            if (tag.StartsWith("VB")) return POSTagType.Verb;
            if (tag.StartsWith("JJ")) return POSTagType.Adjective;
            if (tag.StartsWith("RB")) return POSTagType.Adverb;
            return POSTagType.None;
        }
    }
}
