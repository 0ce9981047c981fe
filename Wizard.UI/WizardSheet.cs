using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Wizard.UI
{
    /// <summary>
    /// The wizard window: a title above the current page, a status line and the Back, Next,
    /// Finish and Cancel buttons below it. Next and Back move to the nearest page in that
    /// direction whose DisplayPage() is true.
    /// </summary>
    public class WizardSheet : Form
    {
        private readonly Label titleLabel = new Label { Dock = DockStyle.Top, Height = 40, Font = new Font("Segoe UI", 14F), Padding = new Padding(10, 8, 0, 0) };
        private readonly Panel content = new Panel { Dock = DockStyle.Fill };
        private readonly Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 44 };
        private readonly Label statusLabel = new Label { AutoSize = true, Location = new Point(10, 14) };
        private readonly Button backButton = new Button { Text = "< Back", Size = new Size(90, 26) };
        private readonly Button nextButton = new Button { Text = "Next >", Size = new Size(90, 26) };
        private readonly Button finishButton = new Button { Text = "Finish", MinimumSize = new Size(90, 26), AutoSize = true, Visible = false };
        private readonly Button cancelButton = new Button { Text = "Cancel", Size = new Size(90, 26) };
        private WizardPage current;

        public WizardSheet()
        {
            // A right-to-left flow puts the first control at the right, so the buttons read Back,
            // Next, Finish, Cancel from left to right.
            var flow = new FlowLayoutPanel { Dock = DockStyle.Right, FlowDirection = FlowDirection.RightToLeft, AutoSize = true, WrapContents = false, Padding = new Padding(0, 8, 6, 0) };
            flow.Controls.AddRange(new Control[] { cancelButton, finishButton, nextButton, backButton });
            buttons.Controls.Add(flow);
            buttons.Controls.Add(statusLabel);
            Controls.Add(content);
            Controls.Add(buttons);
            Controls.Add(titleLabel);
            backButton.Click += (s, e) => Back();
            nextButton.Click += (s, e) => Next();
            finishButton.Click += (s, e) => Finish();
            cancelButton.Click += (s, e) => Cancel();
        }

        public IList<WizardPage> Pages { get; } = new List<WizardPage>();

        public string PageTitle
        {
            get { return titleLabel.Text; }
            set { titleLabel.Text = value; }
        }

        public string Status
        {
            get { return statusLabel.Text; }
            set { statusLabel.Text = value; }
        }

        public string FinishButtonText
        {
            get { return finishButton.Text; }
            set { finishButton.Text = value; }
        }

        public WizardPage CurrentPage => current;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Starts at the first displayable page from index 0; current stays null when no page
            // is displayable.
            MoveTo(0, 1);
        }

        public void SetWizardButtons(WizardButtons which)
        {
            backButton.Enabled = (which & WizardButtons.Back) != 0;
            nextButton.Enabled = (which & WizardButtons.Next) != 0;
            // Finish and Next share a place: showing Finish hides Next, and Finish is only shown
            // or hidden, never disabled here.
            finishButton.Visible = (which & WizardButtons.Finish) != 0;
            nextButton.Visible = !finishButton.Visible;
        }

        public void PressButton(WizardButtons button)
        {
            // Only a single flag acts; a combination such as Back | Next does nothing.
            if (button == WizardButtons.Back)
                Back();
            else if (button == WizardButtons.Next)
                Next();
            else if (button == WizardButtons.Finish)
                Finish();
        }

        public void EnableNextButton(bool enable)
        {
            nextButton.Enabled = enable;
        }

        public void EnableCancelButton(bool enable)
        {
            cancelButton.Enabled = enable;
        }

        public void SetNextButtonFocus()
        {
            nextButton.Focus();
        }

        public void Next()
        {
            // The page's WizardNext handler may cancel the move; the search starts at the
            // following page.
            if (current.RaiseWizardNext())
                MoveTo(Pages.IndexOf(current) + 1, 1);
        }

        public void Back()
        {
            if (current.RaiseWizardBack())
                MoveTo(Pages.IndexOf(current) - 1, -1);
        }

        /// <summary>
        /// Finish skips QueryCancel and closes with OK once WizardFinish has run.
        /// </summary>
        public void Finish()
        {
            current.RaiseWizardFinish();
            DialogResult = DialogResult.OK;
            Close();
        }

        public void Cancel()
        {
            if (current.RaiseQueryCancel())
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        /// <summary>
        /// Closes with Abort without asking the page.
        /// </summary>
        public void Abort()
        {
            DialogResult = DialogResult.Abort;
            Close();
        }

        /// <summary>
        /// Shows the first page from index on, in the direction given, whose DisplayPage() is
        /// true; nothing changes when there is none.
        /// </summary>
        private void MoveTo(int index, int direction)
        {
            // Stops at either end of Pages; with no displayable page in that direction, the
            // current page stays shown.
            for (; index >= 0 && index < Pages.Count; index += direction)
            {
                WizardPage page = Pages[index];
                if (!page.DisplayPage())
                    continue;

                if (current != null)
                {
                    // The old page's SetInactive result is ignored, so it cannot stop the move.
                    current.RaiseSetInactive();
                    current.Visible = false;
                }
                current = page;
                page.Dock = DockStyle.Fill;
                // A page joins the content panel the first time it is shown and stays there,
                // hidden, afterwards.
                if (!content.Controls.Contains(page))
                    content.Controls.Add(page);
                page.Visible = true;
                // Every move resets the buttons to Back and Next with Cancel enabled; SetActive
                // runs after this, so a page's handler can set its own buttons.
                SetWizardButtons(WizardButtons.Back | WizardButtons.Next);
                EnableCancelButton(true);
                page.RaiseSetActive();
                return;
            }
        }
    }
}
