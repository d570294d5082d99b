// Stand-in for the POS tagger library that no registry serves (see README.md, Stand-ins): a lexicon
// tagger with only the members its callers use. It gives each known word the first tag of its
// LEXICON entry and guesses the tag of an unknown word from its form.
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace POSTagger
{
    /// <summary>
    /// Turns the text lexicon, one "word TAG [TAG ...]" entry a line, into the data file that
    /// NLPLib loads.
    /// </summary>
    public class MakeLex
    {
        public static void CreateLex(string lexiconFileName, string lexFileName)
        {
            using (BinaryWriter writer = new BinaryWriter(File.Create(lexFileName)))
            {
                foreach (string line in File.ReadAllLines(lexiconFileName))
                {
                    string[] fields = line.Split(new[] { ' ', '\t' }, System.StringSplitOptions.RemoveEmptyEntries);
                    if (fields.Length < 2)
                        continue;
                    writer.Write(fields[0]);
                    writer.Write(fields[1]);
                }
            }
        }
    }

    /// <summary>
    /// Splits text into tokens and gives each a Penn Treebank tag.
    /// </summary>
    public class NLPLib
    {
        private static readonly Regex TokenPattern = new Regex(@"\w+(?:['-]\w+)*|[^\w\s]");

        private readonly Dictionary<string, string> _lexicon = new Dictionary<string, string>();

        public NLPLib(string lexFileName)
        {
            using (BinaryReader reader = new BinaryReader(File.OpenRead(lexFileName)))
            {
                while (reader.BaseStream.Position < reader.BaseStream.Length)
                {
                    string word = reader.ReadString();
                    string tag = reader.ReadString();
                    if (!_lexicon.ContainsKey(word))
                        _lexicon.Add(word, tag);
                }
            }
        }

        /// <summary>
        /// Words (with inner apostrophes or hyphens) and single punctuation marks, in text order.
        /// </summary>
        public List<string> Tokenize(string text)
        {
            List<string> tokens = new List<string>();
            foreach (Match match in TokenPattern.Matches(text))
                tokens.Add(match.Value);
            return tokens;
        }

        public List<string> Tag(List<string> tokens)
        {
            List<string> tags = new List<string>();
            foreach (string token in tokens)
            {
                string tag;
                if (_lexicon.TryGetValue(token, out tag) || _lexicon.TryGetValue(token.ToLowerInvariant(), out tag))
                    tags.Add(tag);
                else
                    tags.Add(GuessTag(token));
            }
            return tags;
        }

        private static string GuessTag(string word)
        {
            if (char.IsDigit(word[0])) return "CD";
            if (!char.IsLetterOrDigit(word[0])) return "SYM";
            if (char.IsUpper(word[0])) return "NNP";
            if (word.EndsWith("ing")) return "VBG";
            if (word.EndsWith("ed")) return "VBD";
            if (word.EndsWith("ly")) return "RB";
            if (word.EndsWith("s") && !word.EndsWith("ss")) return "NNS";
            return "NN";
        }
    }
}
