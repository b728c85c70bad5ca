/*
 * Holds one axis label value and the offset LogGraphVM assigns to it. It exposes the offset as a
 * left or top margin and the value as text for the frequency, gain or degree axis.
 */
using ViewModelSupport;
using System.Windows;

namespace PropertyChannels.ViewModel
{
    public class GraphMark : ViewModelBase
    {
        public int mark;
        double offset;

       public Thickness HertzMargin
        {
            get
            {
                return new Thickness(offset, 0, 0, 0);
            }
        }

       public Thickness deg_GainMargin
        {
            get
            {
                return new Thickness(0, offset, 0, 0);
            }
        }

       /// <summary>
       /// Ten times the mark; for example, -18 gives "-180".
       /// </summary>
       public string Degree
       {
           get
           {               return (mark * 10).ToString();
           }
       }

       public string GainMark
       {
           get
           {
               return (mark).ToString();
           }
       }

       /// <summary>
       /// Values of 1000 and above use integer thousands plus " K": 2000 gives "2 K", and 1500
       /// would also give "1 K".
       /// </summary>
       public string Hertz
       {
           get
           {
               if (mark >= 1000)
               {
                   return (mark/1000).ToString() + " K";
               }
               else
               {
                   return mark.ToString();
               }
           }
       }

        public GraphMark(int i)
        {
            mark = i;
        }

        /// <summary>
        /// Raises both margins, since each one depends on this single offset.
        /// </summary>
        internal void SetMargin(double offset)
        {
            this.offset = offset;
            RaisePropertyChanged("deg_GainMargin");
            RaisePropertyChanged("HertzMargin");
        }
    }
}
