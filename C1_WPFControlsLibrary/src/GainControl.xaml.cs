using System;
using System.Windows;
using System.Windows.Controls;

namespace C1_WPFControlsLibrary
{
    /// <summary>
    /// Up/down numeric control for a gain in dB: each button press moves Value by Increment,
    /// and Value is kept between Minimum and Maximum.
    /// </summary>
    public partial class GainControl : UserControl
    {
        private double _value;

        public GainControl()
        {
            Minimum = 0.0;
            Maximum = 100.0;
            Increment = 1.0;
            InitializeComponent();
            ShowValue();
        }

        public double Minimum { get; set; }

        public double Maximum { get; set; }

        public double Increment { get; set; }

        public double Value
        {
            get { return _value; }
            set
            {
                _value = Math.Min(Maximum, Math.Max(Minimum, value));
                ShowValue();
            }
        }

        private void ShowValue()
        {
            ValueTextBox.Text = _value.ToString("0.0") + " dB";
        }

        private void UpButton_Click(object sender, RoutedEventArgs e)
        {
            Value = _value + Increment;
        }

        private void DownButton_Click(object sender, RoutedEventArgs e)
        {
            Value = _value - Increment;
        }
    }
}
