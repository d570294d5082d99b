/*
 * Picks a dataset reader by the configured dataset name and returns the raw DataSet it loads from
 * the configured path.
 */
namespace Algorithm
{
    public class DataSetHelper
    {
        public static DataSet GetDataSet(AlgorithmConfiguration configuration)
        {
            DataSetRetrieveFactory dataSetRetrieveFactory = new DataSetRetrieveFactory();
            DataSetRetrieve dataSetRetrieve = dataSetRetrieveFactory.GetDataSetRetrieve(configuration.DataSetName);
            return dataSetRetrieve.GenerateRowDataSet(configuration.DataSetPath);
        }
    }
}
