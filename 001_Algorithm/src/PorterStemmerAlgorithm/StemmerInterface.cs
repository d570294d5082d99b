/*
 * Contract for a stemmer that turns a term into its stem.
 */
using PorterStemmerAlgorithm;

namespace PorterStemmerAlgorithm
{
    public interface StemmerInterface
    {
        string stemTerm(string s);
    }
}
