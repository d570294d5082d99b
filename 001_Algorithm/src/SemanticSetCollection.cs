using System.Collections.Generic;
using System.Linq;

namespace WordNET
{
    /// <summary>
    /// The WordNet senses of one token, with the words of all of them gathered by relation.
    /// </summary>
    public class SemanticSetCollection : List<SemanticSet>
    {
        public List<string> AllSynonyms
        {
            get { return this.SelectMany(set => set.Synonyms).ToList(); }
        }

        public List<string> AllHypernyms
        {
            get { return this.SelectMany(set => set.Hypernyms).ToList(); }
        }

        public List<string> AllHyponyms
        {
            get { return this.SelectMany(set => set.Hyponyms).ToList(); }
        }

        public List<string> AllMeronyms
        {
            get { return this.SelectMany(set => set.Meronyms).ToList(); }
        }

        public List<string> AllTopics
        {
            get { return this.SelectMany(set => set.Topics).ToList(); }
        }
    }
}
