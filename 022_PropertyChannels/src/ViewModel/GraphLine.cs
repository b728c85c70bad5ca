/*
 * Holds one grid line of the log graph: a frequency line when Frequency is non-zero, otherwise a
 * gain line at Decibels.
 */
using ViewModelSupport;

namespace PropertyChannels.ViewModel
{
    public class GraphLine : ViewModelBase
    {
        public int Decibels;
        public int Frequency;
        public double StrokeThickness;
        public double x1, y1, x2, y2;

        /// <summary>
        /// The arguments come as x1, x2, y1, y2. A single "pointChanged" notice covers all four
        /// public fields.
        /// </summary>
        internal void SetPoints(double newX1, double newX2, double newY1, double newY2)
        {
            x1 = newX1;
            y1 = newY1;
            x2 = newX2;
            y2 = newY2;
            RaisePropertyChanged("pointChanged");
        }
    }
}
