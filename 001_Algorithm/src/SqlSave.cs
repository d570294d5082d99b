/*
 * Writes the evaluated data set's summed counts, micro and macro scores, the configuration's
 * "name,value" text and the report path as one new row. All values are read from DataSet fields
 * that ResultEvaluationHelper.Evaluate fills, so this runs after Evaluate. The using block closes
 * the connection even when the insert fails.
 */
using System.Configuration;
using MySqlConnector;

namespace Algorithm
{
    /// <summary>
    /// Stores one row per run in the Results table (Results.sql) of the MariaDB database that the
    /// "Results" connection string in App.config names.
    /// </summary>
    public class SqlSave
    {
        public static void SaveResults(AlgorithmConfiguration configuration, DataSet dataSet)
        {
            // A missing "Results" entry makes the indexer return null, so reading ConnectionString
            // throws.
            using (MySqlConnection connection = new MySqlConnection(
                ConfigurationManager.ConnectionStrings["Results"].ConnectionString))
            {
                connection.Open();

                // Precision is quoted because PRECISION is a reserved word in MariaDB; values go
                // in as parameters, not as SQL text.
                MySqlCommand command = new MySqlCommand(
                    "INSERT INTO Results (DataSetName, Configuration, ReportFilePath, TP, TN, FP, FN, `Precision`, Recall, MicroF, MacroF) " +
                    "VALUES (@DataSetName, @Configuration, @ReportFilePath, @TP, @TN, @FP, @FN, @Precision, @Recall, @MicroF, @MacroF)",
                    connection);
                command.Parameters.AddWithValue("@DataSetName", dataSet.DataSetName);
                command.Parameters.AddWithValue("@Configuration", configuration.ToString());
                command.Parameters.AddWithValue("@ReportFilePath", configuration.ReportFilePath);
                command.Parameters.AddWithValue("@TP", dataSet.TP);
                command.Parameters.AddWithValue("@TN", dataSet.TN);
                command.Parameters.AddWithValue("@FP", dataSet.FP);
                command.Parameters.AddWithValue("@FN", dataSet.FN);
                command.Parameters.AddWithValue("@Precision", dataSet.Precision);
                command.Parameters.AddWithValue("@Recall", dataSet.Recall);
                command.Parameters.AddWithValue("@MicroF", dataSet.MicroF);
                command.Parameters.AddWithValue("@MacroF", dataSet.MacroF);
                command.ExecuteNonQuery();
            }
        }
    }
}
