/*
 * Fixed-size grid of doubles sized at construction; indexing outside it throws
 * IndexOutOfRangeException.
 */
namespace PropertyChannels.Helpers
{
    internal class FilterMatrix
    {
        private double[,] _Matrix;

        public FilterMatrix(int numRows, int numCols)
        {
            _Matrix = new double[numRows, numCols];
        }

        public double this[int Row, int Col]
        {
            get { return _Matrix[Row, Col]; }
            set { _Matrix[Row, Col] = value; }
        }
    }
}
