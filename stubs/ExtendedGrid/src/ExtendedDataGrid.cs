// Stand-in for the third-party ExtendedGrid control: WPF's DataGrid plus the Theme property its callers set (themes are kept, not drawn).
using System.Windows.Controls;

namespace ExtendedGrid.ExtendedGridControl
{
    public class ExtendedDataGrid : DataGrid
    {
        public enum Themes
        {
            Halloween
        }

        public Themes Theme { get; set; }
    }
}
