/*
 * Lays out the grid of a frequency response chart, with a log frequency axis from 20 Hz to 20 kHz
 * and a linear gain axis from -18 to +18 dB. The constructor creates the label marks and grid
 * lines. SizeChanged scales them to the chart size, and the helpers convert between frequency or
 * gain and pixel position. SizeChanged has to run before the helpers, because both scales start at
 * zero.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using ViewModelSupport;

namespace PropertyChannels.ViewModel
{
    public class LogGraphVM : ViewModelBase
    {
        #region graph properties

        ObservableCollection<GraphLine> _graphLines;
        public ObservableCollection<GraphLine> GraphLines
        {
            get
            {
                return _graphLines;
            }
        }

        ObservableCollection<GraphMark> _gainMarks;
        public ObservableCollection<GraphMark> GainMarks
        {
            get
            {
                return _gainMarks;
            }
        }
       
  
        ObservableCollection<GraphMark> _hertzMarks;
        public ObservableCollection<GraphMark> HertzMarks
        {
            get
            {
                return _hertzMarks;
            }
        }

        #endregion

        #region init variables

        /// <summary>
        /// The gain range in dB; its 36 dB span sets the vertical scale.
        /// </summary>
        int GainMax = 18;
        int GainMin = -18;
        double _vScale, _hScale;
        double logWidth;

        /// <summary>
        /// Frequencies of the vertical grid lines; the first and last entries set the ends of the
        /// axis.
        /// </summary>
        int[] HertzLines = new int[] { 20, 30, 40, 50, 60, 70, 80, 90, 100, 200, 300, 400, 500, 600, 700, 800, 900, 1000, 2000, 3000, 4000, 5000, 6000, 7000, 8000, 9000, 10000, 20000 };

        #endregion
        #region draw values

        public double chartHeight;
        public double chartWidth;

        #endregion

        public LogGraphVM()
        {
           // The number of decades across the axis: log10(20000) - log10(20) = 3.
           logWidth = Math.Log10(HertzLines[HertzLines.Length - 1]) - Math.Log10(HertzLines[0]);

            _gainMarks = new ObservableCollection<GraphMark>();
            // One label every 2 dB from -18 to 18, which makes 19 marks.
            for (int i = GainMin; i <= GainMax; i+=2)
            {
                GainMarks.Add(new GraphMark(i));
            }

            _hertzMarks = new ObservableCollection<GraphMark>();
            _hertzMarks.Add(new GraphMark(20));
            _hertzMarks.Add(new GraphMark(50));
            _hertzMarks.Add(new GraphMark(100));
            _hertzMarks.Add(new GraphMark(200));
            _hertzMarks.Add(new GraphMark(500));
            _hertzMarks.Add(new GraphMark(1000));
            _hertzMarks.Add(new GraphMark(2000));
            _hertzMarks.Add(new GraphMark(5000));
            _hertzMarks.Add(new GraphMark(10000));
            _hertzMarks.Add(new GraphMark(20000));

           _graphLines = new ObservableCollection<GraphLine>();
            // Gain lines at -17 through 17 dB, 35 in all; the 0 dB line has a stroke of 1.0 and
            // the others 0.5.
            for (int i = GainMin+1; i < GainMax; i++)
            {
                GraphLine arg = new GraphLine();
                arg.StrokeThickness = i == 0 ? 1.0 : 0.5;
                arg.Decibels = i;
                GraphLines.Add(arg);
            }

            foreach (int i in HertzLines)
            {
                GraphLine arg = new GraphLine();
                arg.StrokeThickness = 0.5;
                arg.Frequency = i;
                GraphLines.Add(arg);
            }
        }

        /// <summary>
        /// Sets pixels per dB and per decade, then places every line and mark. Example: w=300 and
        /// h=360 give _hScale=100 and _vScale=10, and the 1000 Hz line sits at (3-1.301)*100 ≈
        /// 169.9.
        /// </summary>
        internal void SizeChanged(double w, double h)
        {
            chartWidth = w;
            chartHeight = h;

            _vScale = chartHeight / (GainMax - GainMin);
            _hScale = chartWidth / logWidth;

            foreach (GraphLine line in GraphLines)
            {
                // Gain lines keep Frequency at its default of 0, which is how they are told apart
                // from frequency lines.
                if (line.Frequency != 0)
                {
                    double hline = (Math.Log10(line.Frequency) - Math.Log10(HertzLines[0])) * _hScale;
                    line.SetPoints(hline, hline, 0, chartHeight);
                }
                else
                {
                    // Measured from the top: with _vScale=10, the -17 dB line lands at 10 and the
                    // 0 dB line at 180.
                    double vline = (line.Decibels + GainMax) * _vScale;
                    line.SetPoints(0, chartWidth, vline, vline);
                }
            }

            foreach (GraphMark mark in GainMarks)
            {
                mark.SetMargin(getY(mark.mark) - 6); // -6 is a fudge to make the linelabel row up.
            }
            foreach (GraphMark mark in HertzMarks)
            {
                mark.SetMargin(getX(mark.mark) - 8); // - 8 is a fudge to make the linelabel row up.
            }

            RaisePropertyChanged("SizeChanged"); // signal to the panel that it needs to grab the line values
        }

        #region rendering helpers

        /// <summary>
        /// Distance of frequency x from the left edge; for example, with _hScale=100, 200 Hz maps
        /// to 100.
        /// </summary>
        internal double getX(double x)
        {
            return (Math.Log10(x) - Math.Log10(HertzLines[0])) * _hScale;
        }

        /// <summary>
        /// The inverse of getX: with _hScale=100, position 100 gives 10^(1.301+1) ≈ 200 Hz. Before
        /// SizeChanged, _hScale is 0 and the result is not finite.
        /// </summary>
        internal float getFrequency(double value)
        {
            return (float)Math.Pow(10, Math.Log10(HertzLines[0]) + (value / _hScale));
        }

        /// <summary>
        /// Zero gain sits at mid-height and positive gain goes upward; with h=360 and _vScale=10,
        /// +6 dB maps to 120.
        /// </summary>
        internal double getY(double gain)
        {
            return (chartHeight / 2) - (gain * _vScale);
        }

        /// <summary>
        /// The inverse of getY: for the same size, 120 maps back to 6 dB.
        /// </summary>
        internal float getGain(double value)
        {
            return (float)(((chartHeight / 2) - value) / _vScale);
        }
        #endregion
    }
}
