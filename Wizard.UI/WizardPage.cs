using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Wizard.UI
{
    /// <summary>
    /// One page of a WizardSheet. The sheet raises SetActive when the page is shown, SetInactive
    /// when it is left, WizardNext, WizardBack and WizardFinish for its buttons, and QueryCancel
    /// before it closes on Cancel.
    /// </summary>
    public class WizardPage : UserControl
    {
        private string pageTitle = "";
        private string caption = "";

        public event CancelEventHandler SetActive;
        public event CancelEventHandler SetInactive;
        public event WizardPageEventHandler WizardNext;
        public event WizardPageEventHandler WizardBack;
        public event EventHandler WizardFinish;
        public event CancelEventHandler QueryCancel;

        /// <summary>
        /// The title shown above the page.
        /// </summary>
        [DefaultValue("")]
        public string PageTitle
        {
            get { return pageTitle; }
            set
            {
                pageTitle = value;
                if (GetWizard() != null)
                    GetWizard().PageTitle = value;
            }
        }

        /// <summary>
        /// The wizard window's caption.
        /// </summary>
        [DefaultValue("")]
        public string Caption
        {
            get { return caption; }
            set
            {
                caption = value;
                if (GetWizard() != null)
                    GetWizard().Text = value;
            }
        }

        public WizardSheet GetWizard()
        {
            return FindForm() as WizardSheet;
        }

        /// <summary>
        /// Whether the wizard shows this page when it moves past it.
        /// </summary>
        public virtual bool DisplayPage()
        {
            return true;
        }

        public void SetWizardButtons(WizardButtons buttons)
        {
            GetWizard().SetWizardButtons(buttons);
        }

        public void PressButton(WizardButtons button)
        {
            GetWizard().PressButton(button);
        }

        public void EnableNextButton(bool enable)
        {
            GetWizard().EnableNextButton(enable);
        }

        public void EnableCancelButton(bool enable)
        {
            GetWizard().EnableCancelButton(enable);
        }

        public void SetNextButtonFocus()
        {
            GetWizard().SetNextButtonFocus();
        }

        public void Abort()
        {
            GetWizard().Abort();
        }

        internal bool RaiseSetActive()
        {
            return Raise(SetActive, new CancelEventArgs());
        }

        internal bool RaiseSetInactive()
        {
            return Raise(SetInactive, new CancelEventArgs());
        }

        internal bool RaiseWizardNext()
        {
            var e = new WizardPageEventArgs();
            WizardNext?.Invoke(this, e);
            return !e.Cancel;
        }

        internal bool RaiseWizardBack()
        {
            var e = new WizardPageEventArgs();
            WizardBack?.Invoke(this, e);
            return !e.Cancel;
        }

        internal void RaiseWizardFinish()
        {
            WizardFinish?.Invoke(this, EventArgs.Empty);
        }

        internal bool RaiseQueryCancel()
        {
            return Raise(QueryCancel, new CancelEventArgs());
        }

        private bool Raise(CancelEventHandler handler, CancelEventArgs e)
        {
            handler?.Invoke(this, e);
            return !e.Cancel;
        }
    }

    /// <summary>
    /// A page of the inner steps, shown under the wizard's title.
    /// </summary>
    public class InternalWizardPage : WizardPage
    {
    }

    /// <summary>
    /// A first or last page, with a Sidebar panel on its left whose background the page sets.
    /// </summary>
    public class ExternalWizardPage : WizardPage
    {
        protected internal Panel Sidebar;

        public ExternalWizardPage()
        {
            Sidebar = new Panel { Dock = DockStyle.Left, Width = 164, BackgroundImageLayout = ImageLayout.Stretch, Name = "Sidebar" };
            Controls.Add(Sidebar);
        }
    }
}
