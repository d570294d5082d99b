using System.Collections.Generic;
using System.Linq;

namespace WordNET
{
    /// <summary>
    /// One WordNet sense of a token: its own words, the words of the senses its relations lead to,
    /// and the score disambiguation gives it.
    /// </summary>
    public class SemanticSet
    {
        private readonly SynSet _synSet;

        public SemanticSet(SynSet synSet)
        {
            _synSet = synSet;
            Synonyms = new List<string>(synSet.Words);
            Hypernyms = RelatedWords(WordNetEngine.SynSetRelation.Hypernym);
            Hyponyms = RelatedWords(WordNetEngine.SynSetRelation.Hyponym);
            Meronyms = RelatedWords(WordNetEngine.SynSetRelation.MemberMeronym,
                WordNetEngine.SynSetRelation.PartMeronym, WordNetEngine.SynSetRelation.SubstanceMeronym);
            Topics = RelatedWords(WordNetEngine.SynSetRelation.TopicDomain);
        }

        public List<string> Synonyms { get; set; }

        public List<string> Hypernyms { get; set; }

        public List<string> Hyponyms { get; set; }

        public List<string> Meronyms { get; set; }

        public List<string> Topics { get; set; }

        public double Score { get; set; }

        private List<string> RelatedWords(params WordNetEngine.SynSetRelation[] relations)
        {
            return relations.SelectMany(relation => _synSet.GetRelatedSynSets(relation, false))
                .SelectMany(related => related.Words).ToList();
        }

        /// <summary>
        /// Names the sense by its part of speech and place in the WordNet database, such as
        /// "Noun:02958343".
        /// </summary>
        public string SerializeToString()
        {
            return _synSet.ToString();
        }

        public override string ToString()
        {
            return SerializeToString() + "$" + Score;
        }
    }
}
