/*
 * Text steps that run before terms are counted. GetRowTerms splits raw content into lowercase
 * words. RemoveStopWords and Stemming rewrite each document's CombinedTerms through shared
 * services, so they only see words once CombineTerms has filled that list.
 */
using System;
using Common;

namespace Algorithm
{
    public class PreprocessingHelper
    {
        public static void GetRowTerms(AlgorithmConfiguration configuration, DataSet dataSet)
        {
            if (!configuration.AddRowFeatures) return;

            foreach (var document in dataSet.Documents)
            {
                // After lowercasing, any character outside a to z becomes a space, including
                // digits, apostrophes and accented letters. So "Don't stop-2x" yields don, t, stop
                // and x.
                char[] charArray = document.DocumentContent.ToLower().ToCharArray();

                for (int i = 0; i < charArray.Length; i++)
                {
                    if (!(charArray[i] >= 'a' && charArray[i] <= 'z'))
                        charArray[i] = ' ';
                }

                string mapped = new string(charArray);

                string[] terms = mapped.Split(new char[]
				{
					' '
				});

                // Consecutive spaces leave empty pieces after the split. Only non-empty pieces are
                // kept, in text order.
                for (int i = 0; i < terms.Length; i++)
                {
                    if (!string.IsNullOrEmpty(terms[i]) && !string.IsNullOrWhiteSpace(terms[i]))
                        document.RowTerms.Add(terms[i]);
                }
            }
        }

        public static void RemoveStopWords(AlgorithmConfiguration configuration, DataSet dataSet)
        {
            foreach (var document in dataSet.Documents)
            {
                // Replaces the list with the service's result instead of editing it in place.
                document.CombinedTerms = StopWordService.Instance.RemoveStopWords(document.CombinedTerms);
            }
        }

        public static void Stemming(AlgorithmConfiguration configuration, DataSet dataSet)
        {
            foreach (var document in dataSet.Documents)
            {
                document.CombinedTerms = PorterStemmerService.Instance.StemWords(document.CombinedTerms);
            }
        }
    }
}
