using System.Collections.Generic;

namespace Algorithm
{
    /// <summary>
    /// One document's use of a shared Token, with the related words chosen for it in that
    /// document; the lists stay empty until disambiguation sets them.
    /// </summary>
    public class DocumentToken
    {
        public DocumentToken(Token internalToken)
        {
            InternalToken = internalToken;
            Synonyms = new List<string>();
            Hypernyms = new List<string>();
            Hyponyms = new List<string>();
            Meronyms = new List<string>();
            Topics = new List<string>();
        }

        public Token InternalToken { get; set; }

        public List<string> Synonyms { get; set; }

        public List<string> Hypernyms { get; set; }

        public List<string> Hyponyms { get; set; }

        public List<string> Meronyms { get; set; }

        public List<string> Topics { get; set; }
    }
}
