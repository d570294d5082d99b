// Part of the WordNet engine stand-in (see WordNetEngine.cs): one sense, read from a data file line.
using System;
using System.Collections.Generic;
using LAIR.Collections.Generic;

namespace WordNET
{
    public class SynSet
    {
        private readonly WordNetEngine _engine;
        private readonly string _id;
        private readonly List<Tuple<WordNetEngine.SynSetRelation, WordNetEngine.POS, long>> _pointers =
            new List<Tuple<WordNetEngine.SynSetRelation, WordNetEngine.POS, long>>();

        /// <summary>
        /// Parses "offset lex_filenum ss_type w_cnt word lex_id ... p_cnt [symbol offset pos
        /// source/target]... | gloss", where w_cnt is hexadecimal and p_cnt decimal.
        /// </summary>
        internal SynSet(WordNetEngine engine, string id, string dataLine)
        {
            _engine = engine;
            _id = id;
            Words = new List<string>();
            SynSetRelations = new List<WordNetEngine.SynSetRelation>();

            string[] fields = dataLine.Split(' ');
            WordNetEngine.POS pos = WordNetEngine.ToPOS(fields[2]);
            int wordCount = System.Convert.ToInt32(fields[3], 16);
            int field = 4;
            for (int i = 0; i < wordCount; i++, field += 2)
            {
                // Adjectives may carry a syntactic marker such as "(a)" after the word.
                string word = fields[field];
                int marker = word.IndexOf('(');
                Words.Add((marker > 0 ? word.Substring(0, marker) : word).Replace('_', ' '));
            }

            int pointerCount = int.Parse(fields[field++]);
            for (int i = 0; i < pointerCount; i++, field += 4)
            {
                WordNetEngine.SynSetRelation relation = WordNetEngine.ToRelation(fields[field], pos);
                _pointers.Add(Tuple.Create(relation, WordNetEngine.ToPOS(fields[field + 2]), long.Parse(fields[field + 1])));
                if (!SynSetRelations.Contains(relation))
                    SynSetRelations.Add(relation);
            }
        }

        public List<string> Words { get; private set; }

        /// <summary>
        /// Each relation this sense has at least one pointer of, once, in the order first met.
        /// </summary>
        public List<WordNetEngine.SynSetRelation> SynSetRelations { get; private set; }

        /// <summary>
        /// The senses that the relation's pointers lead to; recursive follows the same relation on
        /// from them, to the end of the chain.
        /// </summary>
        public Set<SynSet> GetRelatedSynSets(WordNetEngine.SynSetRelation relation, bool recursive)
        {
            Set<SynSet> related = new Set<SynSet>();
            AddRelatedSynSets(relation, recursive, related);
            return related;
        }

        private void AddRelatedSynSets(WordNetEngine.SynSetRelation relation, bool recursive, Set<SynSet> related)
        {
            foreach (var pointer in _pointers)
            {
                if (pointer.Item1 != relation)
                    continue;
                SynSet synSet = _engine.GetSynSet(pointer.Item2, pointer.Item3);
                if (related.Add(synSet) && recursive)
                    synSet.AddRelatedSynSets(relation, true, related);
            }
        }

        public override bool Equals(object obj)
        {
            SynSet other = obj as SynSet;
            return other != null && other._id == _id;
        }

        public override int GetHashCode()
        {
            return _id.GetHashCode();
        }

        /// <summary>
        /// The sense's part of speech and data file offset, such as "Noun:02958343".
        /// </summary>
        public override string ToString()
        {
            return _id;
        }
    }
}
