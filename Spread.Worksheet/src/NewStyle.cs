/*
 * Builds a fixed dialog in code that holds a style-name box and six include boxes, all checked at
 * the start, plus Format, OK and Cancel buttons. Format and OK do nothing themselves and only
 * raise events for the caller. The caller's OK handler reads StyleName and the Include properties
 * while the dialog is still open. Cancel closes the dialog directly and raises no event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Spread.Worksheet.Features
{
    /// <summary>
    /// Asks for a new cell style: its name, which parts of the format it includes, and a Format button that lets the
    /// caller edit the format. OK leaves closing to the caller, which disposes the dialog once the style is added.
    /// </summary>
    public class NewStyle : Form
    {
        private readonly TextBox styleNameTextBox = new TextBox();
        private readonly CheckBox numberCheckBox = new CheckBox { Text = "Number", Checked = true };
        private readonly CheckBox alignmentCheckBox = new CheckBox { Text = "Alignment", Checked = true };
        private readonly CheckBox fontCheckBox = new CheckBox { Text = "Font", Checked = true };
        private readonly CheckBox borderCheckBox = new CheckBox { Text = "Border", Checked = true };
        private readonly CheckBox patternsCheckBox = new CheckBox { Text = "Fill", Checked = true };
        private readonly CheckBox protectionCheckBox = new CheckBox { Text = "Protection", Checked = true };

        /// <summary>
        /// Both events pass the dialog itself as sender, so one handler can serve several dialogs.
        /// </summary>
        public event EventHandler OpenFormatDialog;
        public event EventHandler OKdialog;

        public NewStyle()
        {
            Text = "Style";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 260);

            Controls.Add(new Label { Text = "Style name:", Location = new Point(12, 15), AutoSize = true });
            styleNameTextBox.Location = new Point(90, 12);
            styleNameTextBox.Width = 198;
            Controls.Add(styleNameTextBox);

            var includes = new GroupBox { Text = "Style includes", Location = new Point(12, 44), Size = new Size(276, 130) };
            var boxes = new[] { numberCheckBox, alignmentCheckBox, fontCheckBox, borderCheckBox, patternsCheckBox, protectionCheckBox };
            for (int i = 0; i < boxes.Length; i++)
            {
                // The boxes fill two columns and three rows: i % 2 picks x 12 or 142, and i / 2
                // steps y by 32 from 22. For example, i = 3 (Border) lands at 142, 54.
                boxes[i].Location = new Point(12 + i % 2 * 130, 22 + i / 2 * 32);
                includes.Controls.Add(boxes[i]);
            }
            Controls.Add(includes);

            var formatButton = new Button { Text = "Format...", Location = new Point(12, 186), Width = 90 };
            formatButton.Click += (s, e) => OpenFormatDialog?.Invoke(this, EventArgs.Empty);
            var okButton = new Button { Text = "OK", Location = new Point(132, 224), Width = 75 };
            // The OK button has no DialogResult, so a click only raises OKdialog and leaves the
            // dialog open.
            okButton.Click += (s, e) => OKdialog?.Invoke(this, EventArgs.Empty);
            // Through its DialogResult, Cancel ends a modal dialog with Cancel and raises no
            // event.
            var cancelButton = new Button { Text = "Cancel", Location = new Point(213, 224), Width = 75, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { formatButton, okButton, cancelButton });
            // Enter clicks OK and so raises OKdialog as well; Escape acts as Cancel.
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        /// <summary>
        /// The name is returned as typed, untrimmed, and may be empty.
        /// </summary>
        public string StyleName => styleNameTextBox.Text;

        public bool IncludeNumber => numberCheckBox.Checked;
        public bool IncludeAlignment => alignmentCheckBox.Checked;
        public bool IncludeFont => fontCheckBox.Checked;
        public bool IncludeBorder => borderCheckBox.Checked;
        public bool IncludePatterns => patternsCheckBox.Checked;
        public bool IncludeProtection => protectionCheckBox.Checked;

        /// <summary>The caller disposes the dialog from its OK handler while it is shown: that ends the dialog too.</summary>
        protected override void Dispose(bool disposing)
        {
            // A result is set only when disposing from code while the dialog is shown modally. A
            // modeless dialog, or one being finalized, gets no OK.
            if (disposing && Modal) DialogResult = DialogResult.OK;
            base.Dispose(disposing);
        }
    }
}
