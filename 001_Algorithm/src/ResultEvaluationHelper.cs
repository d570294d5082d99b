namespace Algorithm
{
    public class ResultEvaluationHelper
    {
        /// <summary>
        /// Counts, per category over the test documents, TP, FP, FN and TN of the SVM's choices,
        /// with Precision, Recall and F-measure; then the data set's summed counts, micro
        /// Precision, Recall and F, and the macro F as the mean of the categories' F-measures.
        /// A ratio whose denominator is 0 counts as 0.
        /// </summary>
        public static void Evaluate(AlgorithmConfiguration configuration, DataSet dataSet)
        {
            double sumOfFMeasures = 0;

            foreach (var category in dataSet.Categories)
            {
                foreach (var document in dataSet.TestDocuments)
                {
                    bool actual = document.ActualCategory.CategoryName == category.CategoryName;
                    bool classified = document.ClassifierCategory.CategoryName == category.CategoryName;

                    if (actual && classified) category.TP++;
                    else if (classified) category.FP++;
                    else if (actual) category.FN++;
                    else category.TN++;
                }

                category.Precision = Ratio(category.TPd, category.TPd + category.FPd);
                category.Recall = Ratio(category.TPd, category.TPd + category.FNd);
                category.FMeasure = FMeasure(category.Precision, category.Recall);
                sumOfFMeasures += category.FMeasure;

                dataSet.TP += category.TP;
                dataSet.FP += category.FP;
                dataSet.FN += category.FN;
                dataSet.TN += category.TN;
            }

            dataSet.Precision = Ratio(dataSet.TP, dataSet.TP + dataSet.FP);
            dataSet.Recall = Ratio(dataSet.TP, dataSet.TP + dataSet.FN);
            dataSet.MicroF = FMeasure(dataSet.Precision, dataSet.Recall);
            dataSet.MacroF = Ratio(sumOfFMeasures, dataSet.Categories.Count);
        }

        private static double FMeasure(double precision, double recall)
        {
            return Ratio(2 * precision * recall, precision + recall);
        }

        private static double Ratio(double numerator, double denominator)
        {
            return denominator == 0 ? 0 : numerator / denominator;
        }
    }
}
