// Stand-in for the WordNet engine that no registry serves (see README.md, Stand-ins): it reads the
// WordNet 3.0 database files (index.* and data.*) that Debian's wordnet-base installs, with only the
// members its callers use.
using System.Collections.Generic;
using System.IO;
using System.Text;
using LAIR.Collections.Generic;

namespace WordNET
{
    public class WordNetEngine
    {
        public enum POS { None, Noun, Verb, Adjective, Adverb }

        public enum SynSetRelation
        {
            None, AlsoSee, Antonym, Attribute, Cause, DerivationallyRelated, DerivedFromAdjective,
            Entailment, Hypernym, Hyponym, InstanceHypernym, InstanceHyponym, MemberHolonym,
            MemberMeronym, PartHolonym, ParticipleOfVerb, PartMeronym, Pertainym, RegionDomain,
            RegionDomainMember, SimilarTo, SubstanceHolonym, SubstanceMeronym, TopicDomain,
            TopicDomainMember, UsageDomain, UsageDomainMember, VerbGroup
        }

        private static readonly Dictionary<POS, string> FileSuffix = new Dictionary<POS, string>
        {
            { POS.Noun, "noun" }, { POS.Verb, "verb" }, { POS.Adjective, "adj" }, { POS.Adverb, "adv" }
        };

        private readonly string _dictionaryFolder;
        private readonly Dictionary<POS, Dictionary<string, string[]>> _index = new Dictionary<POS, Dictionary<string, string[]>>();
        private readonly Dictionary<string, SynSet> _synSets = new Dictionary<string, SynSet>();

        /// <summary>
        /// The index files are read here; synsets are read from the data files when first asked
        /// for, whatever inMemory says.
        /// </summary>
        public WordNetEngine(string dictionaryFolder, bool inMemory)
        {
            _dictionaryFolder = dictionaryFolder;
            foreach (KeyValuePair<POS, string> pos in FileSuffix)
            {
                Dictionary<string, string[]> index = new Dictionary<string, string[]>();
                foreach (string line in File.ReadLines(Path.Combine(dictionaryFolder, "index." + pos.Value)))
                {
                    if (line.StartsWith(" "))
                        continue;
                    // lemma pos synset_cnt p_cnt [ptr_symbol...] sense_cnt tagsense_cnt synset_offset...
                    string[] fields = line.Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
                    int synSetCount = int.Parse(fields[2]);
                    string[] offsets = new string[synSetCount];
                    System.Array.Copy(fields, fields.Length - synSetCount, offsets, 0, synSetCount);
                    index[fields[0]] = offsets;
                }
                _index.Add(pos.Key, index);
            }
        }

        /// <summary>
        /// The senses of the word in the given parts of speech, in WordNet's order; an empty or
        /// unknown word gives none.
        /// </summary>
        public Set<SynSet> GetSynSets(string word, params POS[] posList)
        {
            Set<SynSet> synSets = new Set<SynSet>();
            string lemma = word.Trim().ToLowerInvariant().Replace(' ', '_');
            foreach (POS pos in posList)
            {
                string[] offsets;
                if (_index.ContainsKey(pos) && _index[pos].TryGetValue(lemma, out offsets))
                {
                    foreach (string offset in offsets)
                        synSets.Add(GetSynSet(pos, long.Parse(offset)));
                }
            }
            return synSets;
        }

        internal SynSet GetSynSet(POS pos, long offset)
        {
            string id = pos + ":" + offset.ToString("00000000");
            SynSet synSet;
            if (!_synSets.TryGetValue(id, out synSet))
            {
                synSet = new SynSet(this, id, ReadDataLine(pos, offset));
                _synSets.Add(id, synSet);
            }
            return synSet;
        }

        private string ReadDataLine(POS pos, long offset)
        {
            using (FileStream stream = File.OpenRead(Path.Combine(_dictionaryFolder, "data." + FileSuffix[pos])))
            {
                stream.Seek(offset, SeekOrigin.Begin);
                StringBuilder line = new StringBuilder();
                int b;
                while ((b = stream.ReadByte()) != -1 && b != '\n')
                    line.Append((char)b);
                return line.ToString();
            }
        }

        internal static POS ToPOS(string symbol)
        {
            switch (symbol)
            {
                case "n": return POS.Noun;
                case "v": return POS.Verb;
                case "a":
                case "s": return POS.Adjective;
                case "r": return POS.Adverb;
            }
            return POS.None;
        }

        /// <summary>
        /// Maps a data file's pointer symbol to its relation; "\" reads as Pertainym from an
        /// adjective and as DerivedFromAdjective from an adverb.
        /// </summary>
        internal static SynSetRelation ToRelation(string symbol, POS sourcePos)
        {
            switch (symbol)
            {
                case "!": return SynSetRelation.Antonym;
                case "@": return SynSetRelation.Hypernym;
                case "@i": return SynSetRelation.InstanceHypernym;
                case "~": return SynSetRelation.Hyponym;
                case "~i": return SynSetRelation.InstanceHyponym;
                case "#m": return SynSetRelation.MemberHolonym;
                case "#s": return SynSetRelation.SubstanceHolonym;
                case "#p": return SynSetRelation.PartHolonym;
                case "%m": return SynSetRelation.MemberMeronym;
                case "%s": return SynSetRelation.SubstanceMeronym;
                case "%p": return SynSetRelation.PartMeronym;
                case "=": return SynSetRelation.Attribute;
                case "+": return SynSetRelation.DerivationallyRelated;
                case ";c": return SynSetRelation.TopicDomain;
                case "-c": return SynSetRelation.TopicDomainMember;
                case ";r": return SynSetRelation.RegionDomain;
                case "-r": return SynSetRelation.RegionDomainMember;
                case ";u": return SynSetRelation.UsageDomain;
                case "-u": return SynSetRelation.UsageDomainMember;
                case "*": return SynSetRelation.Entailment;
                case ">": return SynSetRelation.Cause;
                case "^": return SynSetRelation.AlsoSee;
                case "$": return SynSetRelation.VerbGroup;
                case "&": return SynSetRelation.SimilarTo;
                case "<": return SynSetRelation.ParticipleOfVerb;
                case "\\": return sourcePos == POS.Adverb ? SynSetRelation.DerivedFromAdjective : SynSetRelation.Pertainym;
            }
            return SynSetRelation.None;
        }
    }
}
