/*
 * A user control that only loads its markup and adds no behaviour of its own.
 */
using System.Windows;
using System.Windows.Controls;
using Model;
using PropertyChannels.Interfaces;
using PropertyChannels.ViewModel;

namespace PropertyChannels.View
{
    /// <summary>
    /// Interaction logic for BeamFormerMicrophone.xaml
    /// </summary>
    public partial class BeamFormerMicrophone 
        : UserControl
    {
        public BeamFormerMicrophone()
        {
            InitializeComponent();
        }

    }
}
