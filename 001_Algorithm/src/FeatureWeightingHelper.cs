using System;

namespace Algorithm
{
    public class FeatureWeightingHelper
    {
        /// <summary>
        /// Gives each term its inverse document frequency over the training documents,
        /// log(training documents / training documents containing the term); a term only test
        /// documents use gets infinity and is never written to the SVM files.
        /// </summary>
        public static void Weighting(AlgorithmConfiguration configuration, DataSet dataSet)
        {
            double noOfTrainDocuments = dataSet.TrainDocuments.Count;

            foreach (var term in dataSet.Terms.Values)
            {
                term.Idf = Math.Log(noOfTrainDocuments / dataSet.GetNoOfTrainDocumentsContainsTerm(term.TermText));
            }
        }
    }
}
