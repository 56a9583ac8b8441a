/*
 * Shows a dialog that lists message codes as an HTML page in an embedded browser. The constructor
 * stores the localisation, builds the designer controls, translates every control text through
 * Localisation and then renders the page. buildHtml opens a two-column table and lets MessageText
 * append one entry per code, in list order. getMessageText turns each code into a MessageText
 * filled from MessageLocaliser and only decides whether the entry is an error or a warning. The
 * Close button just closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using WgaApp.ui;

namespace WgaApp.structs
{
    public class WGA3ApplicationMessages : System.Windows.Forms.Form
    {
        // --- Variables ---
        Localisation loc;
        /// <summary>
        /// Created from loc.lang in the constructor so that message names, explanations and
        /// remedies come in the same language as the UI texts.
        /// </summary>
        MessageLocaliser msgLoc;


        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// When disposing is true, releases the designer component container, then lets the base
        /// form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Codes to show, kept by reference and read by buildHtml during construction; an empty
        /// list gives a page with just the empty table.
        /// </summary>
        private List<int> messages;
        private System.Windows.Forms.Button btnClose;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnClose = new System.Windows.Forms.Button();
            this.html = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(308, 227);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "str_close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.onClose);
            // 
            // html
            // 
            this.html.AllowNavigation = false;
            this.html.AllowWebBrowserDrop = false;
            this.html.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.html.IsWebBrowserContextMenuEnabled = false;
            this.html.Location = new System.Drawing.Point(12, 12);
            this.html.MinimumSize = new System.Drawing.Size(20, 20);
            this.html.Name = "html";
            this.html.Size = new System.Drawing.Size(371, 209);
            this.html.TabIndex = 1;
            this.html.Url = new System.Uri("about:blank", System.UriKind.Absolute);
            this.html.WebBrowserShortcutsEnabled = false;
            // 
            // WGA3ApplicationMessages
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(395, 262);
            this.Controls.Add(this.html);
            this.Controls.Add(this.btnClose);
            this.Name = "WGA3ApplicationMessages";
            this.Text = "str_message";
            this.ResumeLayout(false);

        }
        private System.Windows.Forms.WebBrowser html;
        #endregion
        


        /// <summary>
        /// loc and msgLoc are assigned first, and InitializeComponent runs before translateUI and
        /// initUI, because those use the translator and the controls it creates.
        /// </summary>
        public WGA3ApplicationMessages(List<int> messages,Localisation loc)
        {
            this.loc = loc;
            this.msgLoc = new MessageLocaliser(loc.lang);
            this.messages = messages;
            InitializeComponent();
            translateUI(this);
            initUI();
        }

        /// <summary>
        /// Walks the control tree depth first, translating children before the parent. Design-time
        /// texts are dictionary keys such as str_close, which becomes Close or Schließen; texts
        /// that are not keys come back unchanged from getTranslation.
        /// </summary>
        public void translateUI(Control parent)
        {
            if (parent.HasChildren)
            {
                for (int i = 0; i < parent.Controls.Count; i++)
                {
                    translateUI(parent.Controls[i]);
                }
            }

            if (parent.Text != null)
            {
                // Any exception from the lookup is ignored, and the control keeps its key text.
                try
                {
                    parent.Text = loc.getTranslation(parent.Text);
                }
                catch
                {
                }
            }
        }

        private void initUI()
        {
            html.DocumentText = buildHtml();
        }

        /// <summary>
        /// Builds the whole page in memory; initUI assigns it to the browser in one step.
        /// </summary>
        private String buildHtml()
        {
            StringBuilder result = new StringBuilder();

            result.Append("<HTML>");
            result.Append("<BODY bgcolor=\"#FFFFFF\" text=\"#000000\">");

                result.Append("<TABLE width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">");
                    // A zero-height first row fixes the column widths: 10% for the code and 90%
                    // for the name and texts of every following entry.
                    result.Append("<TR height=\"0\">");
                        result.Append("<TD width=\"10%\">");
                        result.Append("</TD>");
                        result.Append("<TD width=\"90%\">");
                        result.Append("</TD>");
                    result.Append("</TR>");

                    MessageText mText;
                    foreach(int msgID in messages)
                    {
                        mText = getMessageText(msgID);
                        mText.appendHtml(result);
                    }
                    result.Append("</TABLE>");

            result.Append("</BODY>");
            result.Append("</HTML>");

            return result.ToString();
        }

        /// <summary>
        /// Every code gets its texts from msgLoc the same way. Only 35, 601 and 602 are built with
        /// isError false and so appear in the warning colour; all other codes, listed or not,
        /// including those reaching the default branch, become errors.
        /// </summary>
        private MessageText getMessageText(int messageID)
        {
            switch (messageID)
            {
                    #region Messages
                case 541:
                    return new MessageText(true, 541, msgLoc.getName(541), msgLoc.getExplanation(541), msgLoc.getRemedie(541),loc);
                case 540:
                    return new MessageText(true, 540, msgLoc.getName(540), msgLoc.getExplanation(540), msgLoc.getRemedie(540), loc);
                case 530: 
                    return new MessageText(true, 530, msgLoc.getName(530), msgLoc.getExplanation(530), msgLoc.getRemedie(530), loc);
                case 542: 
                    return new MessageText(true, 542, msgLoc.getName(542), msgLoc.getExplanation(542), msgLoc.getRemedie(542), loc);
                case 522: 
                    return new MessageText(true, 522, msgLoc.getName(522), msgLoc.getExplanation(522), msgLoc.getRemedie(522), loc);
                case 543: 
                    return new MessageText(true, 543, msgLoc.getName(543), msgLoc.getExplanation(543), msgLoc.getRemedie(543), loc);
                case 45: 
                    return new MessageText(true, 45, msgLoc.getName(45), msgLoc.getExplanation(45), msgLoc.getRemedie(45), loc);
                case 110: 
                    return new MessageText(true, 110, msgLoc.getName(110), msgLoc.getExplanation(110), msgLoc.getRemedie(110), loc);
                case 146: 
                    return new MessageText(true, 146, msgLoc.getName(146), msgLoc.getExplanation(146), msgLoc.getRemedie(146), loc);
                case 149: 
                    return new MessageText(true, 149, msgLoc.getName(149), msgLoc.getExplanation(149), msgLoc.getRemedie(149), loc);
                // Codes 150 to 158 share one branch that passes messageID through; for example,
                // 153 builds an error entry for 153.
                case 150:
                case 151:
                case 152:
                case 153:
                case 154:
                case 155:
                case 156:
                case 157:
                case 158: 
                    return new MessageText(true, messageID, msgLoc.getName(messageID), msgLoc.getExplanation(messageID), msgLoc.getRemedie(messageID), loc);
                case 161: 
                    return new MessageText(true, 161, msgLoc.getName(161), msgLoc.getExplanation(161), msgLoc.getRemedie(161), loc);
                case 162: 
                    return new MessageText(true, 162, msgLoc.getName(162), msgLoc.getExplanation(162), msgLoc.getRemedie(162), loc);
                case 164: 
                    return new MessageText(true, 164, msgLoc.getName(164), msgLoc.getExplanation(164), msgLoc.getRemedie(164), loc);
                case 166: 
                    return new MessageText(true, 166, msgLoc.getName(166), msgLoc.getExplanation(166), msgLoc.getRemedie(166), loc);
                case 195: 
                    return new MessageText(true, 195, msgLoc.getName(195), msgLoc.getExplanation(195), msgLoc.getRemedie(195), loc);
                case 600: 
                    return new MessageText(true, 600, msgLoc.getName(600), msgLoc.getExplanation(600), msgLoc.getRemedie(600), loc);
                case 168: 
                    return new MessageText(true, 168, msgLoc.getName(168), msgLoc.getExplanation(168), msgLoc.getRemedie(168), loc);
                // Warning codes: these three entries get the yellow heading instead of red.
                case 35: 
                    return new MessageText(false, 35, msgLoc.getName(35), msgLoc.getExplanation(35), msgLoc.getRemedie(35), loc);
                case 601: 
                    return new MessageText(false, 601, msgLoc.getName(601), msgLoc.getExplanation(601), msgLoc.getRemedie(601), loc);
                case 602: 
                    return new MessageText(false, 602, msgLoc.getName(602), msgLoc.getExplanation(602), msgLoc.getRemedie(602), loc);
                    #endregion

                default: 
                    return new MessageText(true, messageID, msgLoc.getName(messageID), msgLoc.getExplanation(messageID), msgLoc.getRemedie(messageID), loc);
            }
        }

        /// <summary>
        /// Wired to btnClose.Click in InitializeComponent.
        /// </summary>
        private void onClose(object sender, EventArgs e)
        {
            Close();
        }
    }
}
