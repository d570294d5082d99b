/*
 * Part-of-speech categories a token can carry, with None for untagged.
 */
namespace Algorithm
{
    public enum POSTagType
    {
        Verb,
        Noun,
        Adjective,
        Adverb,
        None
    }
}
