/*
 * stemTerm passes a word through fixed steps in order, each taking the previous output: plural and
 * -ed/-ing endings, y to i, the longest Step2 and Step3 replacements, Step4 removals, then a final
 * e and ll. Nearly every step rests on Measure of the stem left, and Measure rests on IsConsonant,
 * where y depends on the letter before it. The rule tables are static and never changed here, so a
 * stemmer instance holds no state of its own.
 */
namespace PorterStemmerAlgorithm
{
    /// <summary>
    /// Porter's suffix-stripping algorithm (1980) for lower-case English words: steps 1a to 5b,
    /// each removing or replacing one suffix when the measure m of the remaining stem allows it.
    /// </summary>
    public class PorterStemmer : StemmerInterface
    {
        /// <summary>
        /// Each pair is {suffix, replacement}. Only the longest matching suffix is tried, so
        /// "relational" takes "ational" over "tional"; stem "rel" has m=1, giving "relate".
        /// </summary>
        private static readonly string[][] Step2Rules =
        {
            new[] { "ational", "ate" }, new[] { "tional", "tion" }, new[] { "enci", "ence" }, new[] { "anci", "ance" },
            new[] { "izer", "ize" }, new[] { "abli", "able" }, new[] { "alli", "al" }, new[] { "entli", "ent" },
            new[] { "eli", "e" }, new[] { "ousli", "ous" }, new[] { "ization", "ize" }, new[] { "ation", "ate" },
            new[] { "ator", "ate" }, new[] { "alism", "al" }, new[] { "iveness", "ive" }, new[] { "fulness", "ful" },
            new[] { "ousness", "ous" }, new[] { "aliti", "al" }, new[] { "iviti", "ive" }, new[] { "biliti", "ble" }
        };

        /// <summary>
        /// An empty replacement drops the suffix: "hopeful" loses "ful", and stem "hope" has m=1,
        /// so "hope" results.
        /// </summary>
        private static readonly string[][] Step3Rules =
        {
            new[] { "icate", "ic" }, new[] { "ative", "" }, new[] { "alize", "al" }, new[] { "iciti", "ic" },
            new[] { "ical", "ic" }, new[] { "ful", "" }, new[] { "ness", "" }
        };

        /// <summary>
        /// Removed outright, with no replacement, when the stem left has m above 1.
        /// </summary>
        private static readonly string[] Step4Suffixes =
        {
            "al", "ance", "ence", "er", "ic", "able", "ible", "ant", "ement", "ment", "ent", "ion", "ou",
            "ism", "ate", "iti", "ous", "ive", "ize"
        };

        /// <summary>
        /// A null word throws at the length check.
        /// </summary>
        public string stemTerm(string s)
        {
            // Words of one or two letters are left alone.
            if (s.Length <= 2)
                return s;

            string w = Step1a(s);
            w = Step1b(w);
            // "happy" becomes "happi"; "sky" stays, since "sk" has no vowel.
            if (w.EndsWith("y") && HasVowel(w.Substring(0, w.Length - 1)))
                w = w.Substring(0, w.Length - 1) + "i";
            w = ReplaceLongest(w, Step2Rules);
            w = ReplaceLongest(w, Step3Rules);
            w = Step4(w);
            return Step5(w);
        }

        /// <summary>
        /// "caresses" gives "caress", "ponies" gives "poni" and "cats" gives "cat"; a word like
        /// "caress" is kept.
        /// </summary>
        private static string Step1a(string w)
        {
            if (w.EndsWith("sses") || w.EndsWith("ies"))
                return w.Substring(0, w.Length - 2);
            if (w.EndsWith("s") && !w.EndsWith("ss"))
                return w.Substring(0, w.Length - 1);
            return w;
        }

        private static string Step1b(string w)
        {
            // "agreed": stem "agr" has m=1, so one d goes, giving "agree"; "feed" stays, as "f"
            // has m=0.
            if (w.EndsWith("eed"))
                return Measure(w.Substring(0, w.Length - 3)) > 0 ? w.Substring(0, w.Length - 1) : w;

            string stem;
            if (w.EndsWith("ed"))
                stem = w.Substring(0, w.Length - 2);
            else if (w.EndsWith("ing"))
                stem = w.Substring(0, w.Length - 3);
            else
                return w;

            // "sing" has stem "s" with no vowel, so the word comes back whole.
            if (!HasVowel(stem))
                return w;

            if (stem.EndsWith("at") || stem.EndsWith("bl") || stem.EndsWith("iz"))
                return stem + "e";
            // "hopping" leaves "hopp" and then "hop"; "falling" keeps "fall", since l is excluded.
            if (EndsWithDoubleConsonant(stem) && !(stem.EndsWith("l") || stem.EndsWith("s") || stem.EndsWith("z")))
                return stem.Substring(0, stem.Length - 1);
            // "filing" leaves "fil", with m=1 and a CVC ending, so e is restored: "file".
            if (Measure(stem) == 1 && EndsCvc(stem))
                return stem + "e";
            return stem;
        }

        /// <summary>
        /// Only the longest rule whose suffix matches is tried; it applies when the stem left has
        /// a measure above 0.
        /// </summary>
        private static string ReplaceLongest(string w, string[][] rules)
        {
            string[] longest = null;
            foreach (string[] rule in rules)
            {
                if (w.EndsWith(rule[0]) && (longest == null || rule[0].Length > longest[0].Length))
                    longest = rule;
            }
            if (longest == null)
                return w;
            string stem = w.Substring(0, w.Length - longest[0].Length);
            return Measure(stem) > 0 ? stem + longest[1] : w;
        }

        private static string Step4(string w)
        {
            string longest = null;
            foreach (string suffix in Step4Suffixes)
            {
                if (w.EndsWith(suffix) && (longest == null || suffix.Length > longest.Length))
                    longest = suffix;
            }
            if (longest == null)
                return w;
            string stem = w.Substring(0, w.Length - longest.Length);
            // "adoption": stem "adopt" ends in t and has m=2, so "adopt" results.
            if (longest == "ion" && !(stem.EndsWith("s") || stem.EndsWith("t")))
                return w;
            // "replacement" takes "ement" over "ment" and "ent"; stem "replac" has m=2 and is
            // kept.
            return Measure(stem) > 1 ? stem : w;
        }

        private static string Step5(string w)
        {
            if (w.EndsWith("e"))
            {
                string stem = w.Substring(0, w.Length - 1);
                int m = Measure(stem);
                // "probate" gives "probat" (m=2); "rate" keeps its e, as "rat" has m=1 and ends
                // CVC; "cease" gives "ceas".
                if (m > 1 || (m == 1 && !EndsCvc(stem)))
                    w = stem;
            }
            // "controll" becomes "control".
            if (w.EndsWith("ll") && Measure(w) > 1)
                w = w.Substring(0, w.Length - 1);
            return w;
        }

        private static bool IsConsonant(string w, int i)
        {
            switch (w[i])
            {
                case 'a': case 'e': case 'i': case 'o': case 'u':
                    return false;
                case 'y':
                    // y is a consonant at the start or after a vowel, as in "toy"; after a
                    // consonant it is a vowel, as in "sky".
                    return i == 0 || !IsConsonant(w, i - 1);
                default:
                    return true;
            }
        }

        /// <summary>
        /// m in [C](VC){m}[V]: the number of vowel-consonant sequences.
        /// </summary>
        private static int Measure(string w)
        {
            // Counts each switch from vowel to consonant: "oaten" (VVCVC) switches at t and at n,
            // so m=2.
            int m = 0;
            bool previousVowel = false;
            for (int i = 0; i < w.Length; i++)
            {
                bool vowel = !IsConsonant(w, i);
                if (previousVowel && !vowel)
                    m++;
                previousVowel = vowel;
            }
            return m;
        }

        private static bool HasVowel(string w)
        {
            for (int i = 0; i < w.Length; i++)
            {
                if (!IsConsonant(w, i))
                    return true;
            }
            return false;
        }

        private static bool EndsWithDoubleConsonant(string w)
        {
            int n = w.Length;
            // True for an ending such as "hopp"; a doubled vowel such as "ee" does not count.
            return n >= 2 && w[n - 1] == w[n - 2] && IsConsonant(w, n - 1);
        }

        /// <summary>
        /// Consonant-vowel-consonant at the end, the last not w, x or y (as in "hop").
        /// </summary>
        private static bool EndsCvc(string w)
        {
            int n = w.Length;
            return n >= 3 && IsConsonant(w, n - 3) && !IsConsonant(w, n - 2) && IsConsonant(w, n - 1)
                && w[n - 1] != 'w' && w[n - 1] != 'x' && w[n - 1] != 'y';
        }
    }
}
