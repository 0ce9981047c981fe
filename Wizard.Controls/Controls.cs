using System;
using System.Drawing;
using System.Windows.Forms;

namespace Wizard.Controls
{
    public class ProSeriesLabel : Label
    {
    }

    public class ProSeriesButton : Button
    {
    }

    public class PrimaryButton : ProSeriesButton
    {
    }

    public class SecondaryButton : ProSeriesButton
    {
    }

    /// <summary>
    /// A radio button whose round mark is drawn with OuterColor, and filled with InnerColor
    /// while checked.
    /// </summary>
    public class ProSeriesRadioButton : RadioButton
    {
        public Color InnerColor { get; set; } = Color.Green;

        public Color OuterColor { get; set; } = Color.Navy;

        protected override void OnPaint(PaintEventArgs e)
        {
            // The base painting is not called, so the whole control, background included, is drawn
            // here in the parent's colour.
            e.Graphics.Clear(Parent?.BackColor ?? BackColor);
            // The mark is 14 pixels across, less when the control is short: at Height 12 it is 10,
            // drawn from y 1.
            int size = Math.Min(14, Height - 2);
            var mark = new Rectangle(1, (Height - size) / 2, size, size);
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            using (var pen = new Pen(OuterColor, 2))
                e.Graphics.DrawEllipse(pen, mark);
            if (Checked)
            {
                // Inset 4 pixels on each side, so a 14 pixel ring gets a 6 pixel dot.
                mark.Inflate(-4, -4);
                using (var brush = new SolidBrush(InnerColor))
                    e.Graphics.FillEllipse(brush, mark);
            }
            // The text starts 6 pixels to the right of the mark and takes the rest of the width.
            var text = new Rectangle(size + 6, 0, Width - size - 6, Height);
            TextRenderer.DrawText(e.Graphics, Text, Font, text, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
        }
    }

    /// <summary>
    /// A "More info" link that shows HelpContent in a small window.
    /// </summary>
    public class MoreInfo : LinkLabel
    {
        public string HelpContent { get; set; }

        public MoreInfo()
        {
            Text = "More info";
        }

        protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
        {
            base.OnLinkClicked(e);
            using (var window = new Form { Text = Text, Size = new Size(420, 300), StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false })
            {
                window.Controls.Add(new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical, Text = HelpContent ?? "" });
                // Owned by the page's form, so CenterParent centres the window over it and it
                // stays modal there.
                window.ShowDialog(FindForm());
            }
        }
    }
}
