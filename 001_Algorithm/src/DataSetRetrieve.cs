/*
 * Contract for readers that load a collection from a path into a DataSet.
 */
using Common;

namespace Algorithm
{
    public abstract class DataSetRetrieve
    {
        public abstract DataSet GenerateRowDataSet(string dataPath);
    }
}
