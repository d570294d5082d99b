namespace Algorithm
{
    /// <summary>
    /// One term of the whole collection: its feature index, whether training or test documents
    /// use it, and its inverse document frequency.
    /// </summary>
    public class DataSetTerm : CategoryTerm
    {
        public int Index { get; set; }

        public bool ExistInTrainSet { get; set; }

        public bool ExistInTestSet { get; set; }

        public double Idf { get; set; }
    }
}
