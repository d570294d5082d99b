using System;
using System.IO;
using System.Globalization;

namespace Algorithm
{
    /// <summary>
    /// Derives the report path from TrainFilePath by text replacement. If neither "SVM-Light" nor
    /// "train.dat" occurs in it, "_report.csv" takes the place of its extension, so the training
    /// file is never overwritten. Numbers are written with a point, whatever the culture.
    /// </summary>
    public class ReportingHelper
    {
        public static void Report(AlgorithmConfiguration configuration, DataSet dataSet)
        {
            configuration.ReportFilePath = configuration.TrainFilePath.Replace("SVM-Light", "Reports");
            configuration.ReportFilePath = configuration.ReportFilePath.Replace("train.dat", "report.csv");
            if (configuration.ReportFilePath == configuration.TrainFilePath)
                configuration.ReportFilePath = Path.ChangeExtension(configuration.TrainFilePath, null) + "_report.csv";

            StreamWriter sw = new StreamWriter(configuration.ReportFilePath);

            sw.WriteLine(configuration.ToString());
            sw.WriteLine("");
            sw.WriteLine("");
            sw.WriteLine("Micro Avereage F," + dataSet.MicroF.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine("Macro Avereage F," + dataSet.MacroF.ToString(CultureInfo.InvariantCulture));
            sw.WriteLine("");
            sw.WriteLine("");
            sw.WriteLine("Category Results:");
            sw.WriteLine(string.Format("{0},{1},{2},{3},{4},{5},{6}", "TP", "TN",
                "FP", "FN", "Precision", "Recall", "F-Measure"));

            foreach (var category in dataSet.Categories)
            {
                // Rows carry no category name; they follow the order of Categories.
                sw.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5},{6}", category.TPd, category.TNd, category.FPd,
                    category.FNd, category.Precision, category.Recall, category.FMeasure));
            }
            
            sw.Close();

            SqlSave.SaveResults(configuration, dataSet);
        }
    }
}
