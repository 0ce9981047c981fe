/*
 * A wizard page of product checkboxes. Each activation sets the title and caption and pre-checks
 * saved or default selections, which happens once per run. Clicking Next turns the fixed base
 * entries plus the names of checked boxes into an array, checks connectivity and product
 * availability unless the install is a mock, and stores the array on
 * Program.context.PatchInstaller. Program.context carries the state this page shares with the rest
 * of the wizard. CheckedChanged handlers link two pairs of boxes.
 */
using System.Windows.Forms;
using Wizard.UI;

namespace ProSeriesInstaller
{
   public partial class ProductSelectionPageBasic : InternalWizardPage
   {
      public ProductSelectionPageBasic()
      {
         InitializeComponent();
         // Cancelling from this page only sets the shared Cancelled flag.
         this.QueryCancel += ProductSelectionPageBasic_QueryCancel;
      }

      private void ProductSelectionPageBasic_QueryCancel(object sender,
                                              System.ComponentModel.CancelEventArgs e)
      {
         Program.context.Cancelled = true;
      }

      private void ProductSelectionPageBasic_SetActive(object sender,
                                             System.ComponentModel.CancelEventArgs e)
      {
         PageTitle = "Select the products you plan to use";
         Caption = Program.context.StandardCaption;
         // Runs on every activation, but does its work only until SelectionsRead is set.
         AddSelections();
      }

      protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
      {
         if (keyData == (Keys.Alt | Keys.S)) //  alt - S == Select all products.
         {
            ChangeAllCheckboxes(true);
         }
         else if (keyData == (Keys.Alt | Keys.C))    //  alt - C == Clear all products.
         {
            ChangeAllCheckboxes(false);
         }
         // The base handler still runs after Alt+S or Alt+C, so the keystroke keeps its normal
         // processing.
         return base.ProcessCmdKey(ref msg, keyData);
      }

      private void ChangeAllCheckboxes(bool on)
      {
         foreach (Control control in Controls)
         {
            const string CHECK_BOX = "CheckBox";
            // The type name must be exactly "CheckBox", so the label and any CheckBox subclass are
            // skipped. Setting Checked fires the pair handlers below.
            if (control.GetType().Name == CHECK_BOX) control.As<CheckBox>().Checked = on;
         }
      }

      private void AddSelections()
      {
         if (!Program.context.SelectionsRead)
         {
            string[] selections = Utilities.GetListOfSelectedProducts(
                                                                   Program.context.Installed);
            // This default list is used only when no saved list exists and the install is an
            // evaluation.
            if (selections is null && Program.context.Eval)
            {
               selections = new[] { "wpcai", "wpmni", "wpnci","wpnyi", "wpohi", "wppai" };
            }
            // With no list, SelectionsRead stays false, so the lookup is repeated on the next
            // activation.
            if (selections is null) return;
            foreach (Control control in Controls)
            {
               const string CHECK_BOX = "CheckBox";
               // Names are matched exactly and case-sensitively against each control's Name.
               if (control.GetType().Name == CHECK_BOX &&
                   System.Array.Find(selections, s => s.Equals(
                             control.As<CheckBox>().Name)) != null)
               {
                  control.As<CheckBox>().Checked = true;
               }
            }
            Program.context.SelectionsRead = true;
         }

      }

      private void ProductSelectionPage_WizardNext(object sender, WizardPageEventArgs e)
      {
         var products = new System.Text.StringBuilder();

         // The Debug flag picks the debug variant of the base entry.
         products.Append("w_eng_basic" + 
                (Program.context.Debug ? "_debug" : "") + ";");

         products.Append("w_form_1040;");
         products.Append("wpfba;");
         foreach (Control control in Controls)
         {
            if (control.GetType().Name == "CheckBox" &&
               control.As<CheckBox>().Checked)
               products.Append(control.As<CheckBox>().Name + ";");
         }
         // For example, "a;b;" becomes "a;b" and splits into ["a","b"]. With no boxes checked, the
         // result holds only the three fixed entries.
         if (products.ToString().EndsWith(";"))
            products.Remove(products.Length - 1, 1);
         const string PATTERN = ";";
         var result = products.ToString().
            Replace(PATTERN + PATTERN, PATTERN).Split(PATTERN.ToCharArray());

         // A mock install skips both checks but still stores the list.
         if (!Program.context.MockInstall)
         {
            if (!UpdateInstaller.Utilities.CheckInternet.CheckInternetProSeries())
            {
               ErrorHandling.ErrorDetailDialog.Show("A problem occurred during installation.",
                     UpdateInstaller.Utilities.CheckInternet.GetHelpLink(), "", System.IntPtr.Zero);

               e.Cancel = true;
            }
            else
            {
               using (var productsAvail = new CheckingProductAvailability(ParentForm, result))
               {
                  var notAvailable = productsAvail.CheckProducts();
                  // Unavailable products are only reported in a dialog; Next still proceeds.
                  if (notAvailable is true)
                  {
                     using var dlg = new ProductsNotAvailable
                     {
                        UavailableProducts = productsAvail.ProductList
                     };
                     dlg.ShowDialog();
                  }
               }
            }
         }

         Program.context.PatchInstaller.ProductList = result;
      }

      private void wpmno_CheckedChanged(object sender, System.EventArgs e)
      {
         // Only checking propagates. Unchecking leaves the partner as it is. Setting an
         // already-checked box raises no event, so the pair does not loop.
         if (sender.As<CheckBox>().Checked) wpmni.Checked = true;
      }

      private void wpmni_CheckedChanged(object sender, System.EventArgs e)
      {
         if (sender.As<CheckBox>().Checked) wpmno.Checked = true;
      }

      /// <summary>
      /// The page is shown only in Basic mode when Fam is off.
      /// </summary>
      public override bool DisplayPage()
        => Program.context.Basic && !Program.context.Fam;

      private void wpnyi_CheckedChanged(object sender, System.EventArgs e)
      {
         // Both checking and unchecking are mirrored, except while saved selections of an existing
         // install are being applied, so their saved wpyci state is kept.
         if (Program.context.Installed is false &&
             Program.context.SelectionsRead is false)
         {
            wpyci.Checked = sender.As<CheckBox>().Checked;
         }
         else if (Program.context.SelectionsRead)
         {
            wpyci.Checked = sender.As<CheckBox>().Checked;
         }
      }

      private void wpyci_CheckedChanged(object sender, System.EventArgs e)
      {
         // Checking wpyci forces wpnyi on; unchecking it has no effect on wpnyi.
         if (sender.As<CheckBox>().Checked)
         {
            wpnyi.Checked = true;
         }
      }
   }
}
