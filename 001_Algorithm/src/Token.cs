/*
 * Pairs a word with its part-of-speech tag and WordNet semantic sets, from which it exposes five
 * related-word lists. DataSet.AddToTokens keys tokens by value and tag, so one instance can serve
 * every occurrence.
 */
using System.Collections.Generic;
using WordNET;

namespace Algorithm
{
    public class Token
    {
        public Token(string value, POSTagType postTag)
        {
            Value = value;
            POSTTag = postTag;
            SemanticSetCollection = new SemanticSetCollection();
        }

        public string Value { get; set; }

        public POSTagType POSTTag { get; set; }

        public SemanticSetCollection SemanticSetCollection { get; set; }

        public List<string> Synonyms
        {
            get
            {
                // When the collection is null, each read returns a fresh empty list, so callers
                // can append the result without a null check.
                return SemanticSetCollection != null ? SemanticSetCollection.AllSynonyms : new List<string>();
            }
        }

        public List<string> Hypernyms
        {
            get
            {
                return SemanticSetCollection != null ? SemanticSetCollection.AllHypernyms : new List<string>();
            }
        }

        public List<string> Hyponyms
        {
            get
            {
                return SemanticSetCollection != null ? SemanticSetCollection.AllHyponyms : new List<string>();
            }
        }

        public List<string> Meronyms
        {
            get
            {
                return SemanticSetCollection != null ? SemanticSetCollection.AllMeronyms : new List<string>();
            }
        }

        public List<string> Topics
        {
            get
            {
                return SemanticSetCollection != null ? SemanticSetCollection.AllTopics : new List<string>();
            }
        }
    }
}
