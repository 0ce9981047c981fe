using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Wizard.Controls;
using Wizard.UI;

namespace ProSeriesInstaller
{
    /// <summary>
    /// The professional edition's product selection; each check box is named by its product code.
    /// </summary>
    public class ProductSelectionPage : InternalWizardPage
    {
        public ProductSelectionPage()
        {
            Name = "ProductSelectionPage";
            var products = new ProductCollection();
            Controls.Add(new ProSeriesLabel { Text = Properties.Resources.ProductSelectionInstruct, Location = new Point(20, 10), AutoSize = true });
            int top = 40;
            foreach (string code in new[] { "w_form_1040", "w_form_1065" })
            {
                Controls.Add(new CheckBox { Name = code, Text = products[code], Checked = code == "w_form_1040", Location = new Point(20, top), AutoSize = true });
                top += 30;
            }
            SetActive += ProductSelectionPage_SetActive;
            WizardNext += ProductSelectionPage_WizardNext;
            QueryCancel += (sender, e) => Program.context.Cancelled = true;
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

        public override bool DisplayPage()
        {
            // Basic has its own page; FAM installs its one product.
            return !Program.context.Basic && !Program.context.Fam;
        }
    }
}
