/*
 * Maps a dataset name to the retriever for that dataset. Names must match exactly, including case,
 * and any other name, null included, yields null.
 */
namespace Algorithm
{
    public class DataSetRetrieveFactory
    {
        public DataSetRetrieve GetDataSetRetrieve(string dataSetName)
        {
            switch (dataSetName)
            {
                case "Classic":
                    return new ClassicDataSetRetrieve();
                case "_20Newsgroup":
                    return new _20NewsgroupDataSetRetrieve();
                case "WebKB":
                    return new WebKBDataSetRetrieve();
                case "_7Sector":
                    return new _7SectorDataSetRetrieve();
                case "Reuters":
                    return new ReutersDataSetRetrieve();
            }

            return null;
        }
    }
}
