using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Wizard.UI;

namespace ProSeriesInstaller
{
    /// <summary>
    /// The professional edition's product selection; each check box is named by its product code.
    /// </summary>
    public partial class ProductSelectionPage : InternalWizardPage
    {
        public ProductSelectionPage()
        {
            InitializeComponent();
        }

        private void ProductSelectionPage_SetActive(object sender, CancelEventArgs e)
        {
            PageTitle = "Select the products you plan to use";
            Caption = Program.context.StandardCaption;
        }

        private void ProductSelectionPage_WizardNext(object sender, WizardPageEventArgs e)
        {
            var products = new[] { "w_eng_core" + (Program.context.Debug ? "_debug" : ""), "wpfba" }
                .Concat(Controls.OfType<CheckBox>().Where(box => box.Checked).Select(box => box.Name));
            Program.context.PatchInstaller.ProductList = products.ToArray();
        }

        private void ProductSelectionPage_QueryCancel(object sender, CancelEventArgs e)
        {
            Program.context.Cancelled = true;
        }

        public override bool DisplayPage()
        {
            // Basic has its own page; FAM installs its one product.
            return !Program.context.Basic && !Program.context.Fam;
        }
    }
}
