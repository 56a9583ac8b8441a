/*
 * Holds one code's error or warning text and renders it as rows of an HTML table. appendHtml
 * writes a black separator, then a coloured heading row with code and name, then the explanation
 * and remedy paragraphs, each followed by a localised standard appendix. The rows assume a
 * surrounding two-column table, which WGA3ApplicationMessages.buildHtml opens and closes around
 * the calls.
 */
using System;
using System.Text;
using System.Windows.Forms;
using WgaApp.ui;

namespace WgaApp.structs
{
    public class MessageText
    {
        /// <summary>
        /// Red marks errors and yellow marks warnings; the same colour fills both heading cells of
        /// one entry.
        /// </summary>
        public static readonly String COLOR_ERROR = "#ff0000";
        public static readonly String COLOR_WARNING = "#ffff00";
        public bool isError;
        public int msgCode;
        public String name;
        public String erklaerung;
        public String abhilfe;
        /// <summary>
        /// Supplies the headings and appendix texts; appendHtml calls getTranslation on it four
        /// times, so it must be set.
        /// </summary>
        private Localisation loc = null;

        public MessageText(bool isError, int code, String name, String erklaerung, String abhilfe, Localisation loc)
        {
            this.isError = isError;
            this.msgCode = code;
            this.name = name;
            this.erklaerung = erklaerung;
            this.abhilfe = abhilfe;
            this.loc = loc;
        }

        /// <summary>
        /// Appends rather than returns, so several entries can be chained into one StringBuilder;
        /// every row it writes fills two columns, either as two cells or as one colspan=2 cell.
        /// </summary>
        public void appendHtml(StringBuilder s)
        {
            s.Append("<TR height=1>");
                s.Append("<TD colspan=2 height=1 bgcolor=\"#000000\"></TD>");
            s.Append("</TR>");

            s.Append("<TR>");
                if (isError)
                    s.Append("<TD bgcolor=\"" + COLOR_ERROR + "\">");
                else
                    s.Append("<TD bgcolor=\"" + COLOR_WARNING + "\">");
                    s.Append("<FONT face=\"Arial\" size=8>");
                        s.Append("<B>" + msgCode + "</B>");
                    s.Append("</FONT>");
                s.Append("</TD>");

                if (isError)
                    s.Append("<TD bgcolor=\"" + COLOR_ERROR + "\">");
                else
                    s.Append("<TD bgcolor=\"" + COLOR_WARNING + "\">");
                    s.Append("<FONT face=\"Arial\" size=8>");
                        s.Append("<B>&nbsp;" + name + "</B>");
                    s.Append("</FONT>");
                s.Append("</TD>");
            s.Append("</TR>");

            // Empty rows of 4, 16 and 6 pixels space the heading, explanation and remedy blocks;
            // the empty first cell of the text rows indents them under the code column.
            s.Append("<TR height=4>");
                s.Append("<TD colspan=2>");
                s.Append("</TD>");
            s.Append("</TR>");
            s.Append("<TR>");
                s.Append("<TD>");
                s.Append("</TD>");
                s.Append("<TD align=left>");
                    // Values are inserted as-is, so HTML in them is rendered, which the &nbsp; and
                    // <br> in the appendix texts rely on.
                    s.Append("<font face=\"Arial\"><B>" + loc.getTranslation("msgbox_explainationtitle") + ":</B><BR>"+erklaerung+"<br><br>"+loc.getTranslation("msgbox_explainationappendix")+"</font>");
                s.Append("</TD>");
            s.Append("</TR>");

            s.Append("<TR height=16>");
                s.Append("<TD colspan=2>");
                s.Append("</TD>");
            s.Append("</TR>");

            s.Append("<TR>");
                s.Append("<TD>");
                s.Append("</TD>");
                s.Append("<TD align=left>");
                    s.Append("<font face=\"Arial\"><B>" + loc.getTranslation("msgbox_remediestitle") + ":</B><BR>"+abhilfe+"<br><br>"+loc.getTranslation("msgbox_remediesappendix")+"</font><br><br>");
                s.Append("</TD>");
            s.Append("</TR>");

            s.Append("<TR height=6>");
                s.Append("<TD colspan=2>");
                s.Append("</TD>");
            s.Append("</TR>");

        }
    }
}
