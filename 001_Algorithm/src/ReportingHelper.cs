using System;
using System.IO;

namespace Algorithm
{
    /// <summary>
    /// Derives the report path from TrainFilePath by text replacement. If neither "SVM-Light" nor
    /// "train.dat" occurs in it, the report path equals the training file path and that file is
    /// overwritten.
    /// </summary>
    public class ReportingHelper
    {
        public static void Report(AlgorithmConfiguration configuration, DataSet dataSet)
        {
            configuration.ReportFilePath = configuration.TrainFilePath.Replace("SVM-Light", "Reports");
            configuration.ReportFilePath = configuration.ReportFilePath.Replace("train.dat", "report.csv");

            StreamWriter sw = new StreamWriter(configuration.ReportFilePath);

            sw.WriteLine(configuration.ToString());
            sw.WriteLine("");
            sw.WriteLine("");
            sw.WriteLine("Micro Avereage F," + dataSet.MicroF.ToString());
            sw.WriteLine("Macro Avereage F," + dataSet.MacroF.ToString());
            sw.WriteLine("");
            sw.WriteLine("");
            sw.WriteLine("Category Results:");
            sw.WriteLine(string.Format("{0},{1},{2},{3},{4},{5},{6}", "TP", "TN",
                "FP", "FN", "Precision", "Recall", "F-Measure"));

            foreach (var category in dataSet.Categories)
            {
                // Rows carry no category name; they follow the order of Categories.
                sw.WriteLine(string.Format("{0},{1},{2},{3},{4},{5},{6}", category.TPd, category.TNd, category.FPd,
                    category.FNd, category.Precision, category.Recall, category.FMeasure));
            }
            
            sw.Close();

            SqlSave.SaveResults(configuration, dataSet);
        }
    }
}
