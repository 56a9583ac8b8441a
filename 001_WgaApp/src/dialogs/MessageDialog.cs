/*
 * Shows one modal message whose body and title are both looked up through the Localisation object,
 * so callers pass a translation key rather than display text. The static create method builds the
 * form, blocks in ShowDialog until it closes and then disposes it; it returns nothing because OK
 * is the only choice.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using WgaApp.ui;

namespace WgaApp.dialogs {
    /// <summary>
    /// Modal dialog that shows one translated message and an OK button.
    /// </summary>
    public class MessageDialog : Form {

        private MessageDialog(string key, Localisation loc) {
            Text = loc.getTranslation("str_app");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 110);

            Label label_message = new Label();
            label_message.Name = "label_message";
            // The label is 336 wide and 40 high, so long translations wrap within that area.
            label_message.Text = loc.getTranslation(key);
            label_message.Location = new Point(12, 15);
            label_message.Size = new Size(336, 40);

            Button button_ok = new Button();
            button_ok.Name = "button_ok";
            button_ok.Text = loc.getTranslation("str_ok");
            button_ok.DialogResult = DialogResult.OK;
            button_ok.Location = new Point(135, 70);
            button_ok.Size = new Size(90, 28);

            Controls.Add(label_message);
            Controls.Add(button_ok);
            AcceptButton = button_ok;
            // OK is also the CancelButton, so Escape closes the dialog the same way as clicking
            // OK.
            CancelButton = button_ok;
        }

        public static void create(string key, Localisation loc) {
            using(MessageDialog dlg = new MessageDialog(key, loc)) {
                dlg.ShowDialog();
            }
        }
    }
}
