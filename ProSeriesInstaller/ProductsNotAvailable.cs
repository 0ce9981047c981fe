using System.Collections.Generic;
using System.Windows.Forms;

namespace ProSeriesInstaller
{
    /// <summary>
    /// Lists the selected products that cannot be installed now.
    /// </summary>
    public partial class ProductsNotAvailable : Form
    {
        public List<string> UavailableProducts
        {
            set { list.Items.Clear(); list.Items.AddRange(value.ToArray()); }
        }

        public ProductsNotAvailable()
        {
            InitializeComponent();
        }
    }
}
