using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Wizard.Controls;

namespace ProSeriesInstaller
{
    /// <summary>
    /// Lists the selected products that cannot be installed now.
    /// </summary>
    public class ProductsNotAvailable : Form
    {
        private readonly ListBox list = new ListBox { Location = new Point(12, 64), Size = new Size(330, 150) };

        public List<string> UavailableProducts
        {
            set { list.Items.Clear(); list.Items.AddRange(value.ToArray()); }
        }

        public ProductsNotAvailable()
        {
            Text = "Products not available";
            ClientSize = new Size(354, 262);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            Controls.Add(new ProSeriesLabel { Location = new Point(12, 9), Size = new Size(330, 50), Text = "These products are not available at this time. They will be installed by the next update once they are." });
            Controls.Add(list);
            var ok = new PrimaryButton { Text = "OK", Location = new Point(262, 226), DialogResult = DialogResult.OK };
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}
