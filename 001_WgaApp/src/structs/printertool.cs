/*
 * Wraps a Graphics for printing text. Callers set a font and brush first, then draw strings at
 * given positions, optionally translating keys or aligning on a right edge.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using WgaApp.ui;
using System.Windows.Forms;

namespace WgaApp.structs
{
    public class PrinterTool
    {
        protected Brush currentBrush;
        protected Font currentFont;
        protected Graphics g;

        public PrinterTool(Graphics g)
        {
            this.g = g;
        }

        /// <summary>
        /// 25.4 mm make one inch of 72 points, so 10 mm gives about 28.35.
        /// </summary>
        public static float mmToPoint(float mm)
        {
            return (float)(mm / 25.4 * 72);
        }

        public void setFont(Font font)
        {
            this.currentFont = font;
        }

        public void setBrush(Brush brush)
        {
            this.currentBrush = brush;
        }

        public void drawString(String text, float x, float y)
        {
            g.DrawString(text, currentFont, currentBrush, x, y);
        }

        public void drawString(String text, Localisation l, float x, float y)
        {
            drawString(l.getTranslation(text), x, y);
        }

        /// <summary>
        /// x is the right edge: the measured width is subtracted, so text 50 units wide drawn at
        /// 200 starts at 150.
        /// </summary>
        public void drawStringRight(String text, float x, float y)
        {
            drawString(text, x - g.MeasureString(text, currentFont).Width, y);
        }

        public void drawStringRight(String text, Localisation l, float x, float y)
        {
            drawStringRight(l.getTranslation(text), x, y);
        }
    }
}
