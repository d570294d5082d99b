/*
 * Builds each document's CombinedTerms list, the word sequence that is later counted into
 * per-document term frequencies. Raw words from RowTerms go in first when enabled. Then, when
 * semantic features are on, each token tagged noun, verb, adjective or adverb whose class is
 * switched on adds its own value, followed by whichever WordNet-related word lists the
 * configuration asks for. Nothing is deduplicated, so a word reached by several routes counts
 * several times.
 */
namespace Algorithm
{
    public class CombineTerms
    {
        /// <summary>
        /// Appends to each document's CombinedTerms without clearing it first. RowTerms is only
        /// filled if PreprocessingHelper.GetRowTerms ran earlier with AddRowFeatures on.
        /// </summary>
        public static void Combine(AlgorithmConfiguration configuration, DataSet dataSet)
        {
            foreach (var document in dataSet.Documents)
            {
                if (configuration.AddRowFeatures)
                {
                    foreach (var rowTerm in document.RowTerms)
                    {
                        document.CombinedTerms.Add(rowTerm);
                    }
                }

                if (configuration.AddSemanticFeatues)
                {
                    foreach (var token in document.Tokens)
                    {
                        // Tokens with any other tag match no case and add nothing.
                        switch (token.InternalToken.POSTTag)
                        {
                            case POSTagType.Noun:
                                if (configuration.AddNouns)
                                {
                                    document.CombinedTerms.Add(token.InternalToken.Value);
                                    AddWordNETFeatures(configuration, document, token);
                                }
                                break;

                            case POSTagType.Verb:
                                if (configuration.AddVerbs)
                                {
                                    document.CombinedTerms.Add(token.InternalToken.Value);
                                    AddWordNETFeatures(configuration, document, token);
                                }
                                break;

                            case POSTagType.Adjective:
                                if (configuration.AddAdjectives)
                                {
                                    document.CombinedTerms.Add(token.InternalToken.Value);
                                    AddWordNETFeatures(configuration, document, token);
                                }
                                break;

                            case POSTagType.Adverb:
                                if (configuration.AddAdverbs)
                                {
                                    document.CombinedTerms.Add(token.InternalToken.Value);
                                    AddWordNETFeatures(configuration, document, token);
                                }
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends the enabled related-word lists whole, duplicates included, in a fixed order:
        /// synonyms, hypernyms, hyponyms, meronyms, topics. It is reached only for a token whose
        /// own word was just added.
        /// </summary>
        private static void AddWordNETFeatures(AlgorithmConfiguration configuration, Document document, DocumentToken token)
        {
            if (configuration.AddSynonyms)
            {
                document.CombinedTerms.AddRange(token.Synonyms);
            }

            if (configuration.AddHypernyms)
            {
                document.CombinedTerms.AddRange(token.Hypernyms);
            }

            if (configuration.AddHyponyms)
            {
                document.CombinedTerms.AddRange(token.Hyponyms);
            }

            if (configuration.AddMeronyms)
            {
                document.CombinedTerms.AddRange(token.Meronyms);
            }

            if (configuration.AddTopics)
            {
                document.CombinedTerms.AddRange(token.Topics);
            }
        }
    }
}
