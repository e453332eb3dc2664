using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace QUAVAREL.EssentialSQL.Utils
{
    /// <summary>
    /// A RichTextBox that prints its text page by page.
    /// </summary>
    public class RichTextBoxPrintCtrl : RichTextBox
    {
        /// <summary>
        /// Prints as many whole lines from charFrom (up to charTo) as fit within the page margins,
        /// and returns the offset of the first character not printed.
        /// </summary>
        public int Print(int charFrom, int charTo, PrintPageEventArgs e)
        {
            string text = Text.Substring(charFrom, charTo - charFrom);
            int chars, lines;
            using (StringFormat format = new StringFormat(StringFormatFlags.LineLimit))
            using (Brush brush = new SolidBrush(ForeColor))
            {
                e.Graphics.MeasureString(text, Font, e.MarginBounds.Size, format, out chars, out lines);
                e.Graphics.DrawString(text.Substring(0, chars), Font, brush, e.MarginBounds, format);
            }
            return charFrom + chars;
        }
    }
}
