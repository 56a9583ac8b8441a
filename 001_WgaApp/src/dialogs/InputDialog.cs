/*
 * Builds a fixed-size modal form with a prompt label, one text box prefilled with the given value,
 * and translated OK and Cancel buttons. The constructor is private, so the static create method is
 * the only way to show it. create blocks in ShowDialog, returns the text box contents only when
 * the result is OK, and disposes the form afterwards. The buttons carry DialogResult values and
 * are set as AcceptButton and CancelButton, so Enter confirms and Escape cancels without any click
 * handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using WgaApp.ui;

namespace WgaApp.dialogs {
    /// <summary>
    /// Modal dialog that asks for one line of text.
    /// </summary>
    public class InputDialog : Form {

        /// <summary>
        /// Kept as a field so create can read the text after the modal loop has ended.
        /// </summary>
        private TextBox edit_value;

        private InputDialog(string title, string prompt, string value, Localisation loc) {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 110);

            Label label_prompt = new Label();
            label_prompt.Text = prompt;
            label_prompt.Location = new Point(12, 15);
            label_prompt.Size = new Size(90, 20);

            edit_value = new TextBox();
            edit_value.Name = "edit_value";
            edit_value.Text = value;
            edit_value.Location = new Point(108, 12);
            edit_value.Size = new Size(240, 20);

            Button button_ok = new Button();
            button_ok.Name = "button_ok";
            button_ok.Text = loc.getTranslation("str_ok");
            // Setting DialogResult on the button is what closes the modal form and becomes the
            // return value of ShowDialog.
            button_ok.DialogResult = DialogResult.OK;
            button_ok.Location = new Point(162, 70);
            button_ok.Size = new Size(90, 28);

            Button button_cancel = new Button();
            button_cancel.Name = "button_cancel";
            button_cancel.Text = loc.getTranslation("str_cancel");
            button_cancel.DialogResult = DialogResult.Cancel;
            button_cancel.Location = new Point(258, 70);
            button_cancel.Size = new Size(90, 28);

            Controls.Add(label_prompt);
            Controls.Add(edit_value);
            Controls.Add(button_ok);
            Controls.Add(button_cancel);
            AcceptButton = button_ok;
            CancelButton = button_cancel;
        }

        /// <summary>
        /// Returns the entered text on OK, null when the dialog is cancelled or closed.
        /// </summary>
        public static string create(string title, string prompt, string value, Localisation loc) {
            using(InputDialog dlg = new InputDialog(title, prompt, value, loc)) {
                if(DialogResult.OK==dlg.ShowDialog()) {
                    // The text is read inside the using block, before the form is disposed.
                    return dlg.edit_value.Text;
                }
                return null;
            }
        }
    }
}
