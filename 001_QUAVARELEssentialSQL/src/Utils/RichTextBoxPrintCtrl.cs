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
            // Drawn in points (the margins are in hundredths of an inch): Mono's printer graphics
            // place text in points whatever the page unit.
            e.Graphics.PageUnit = GraphicsUnit.Point;
            RectangleF margins = new RectangleF(e.MarginBounds.X * 0.72f, e.MarginBounds.Y * 0.72f, e.MarginBounds.Width * 0.72f, e.MarginBounds.Height * 0.72f);
            // NoClip: Mono's printer graphics draw no text into a layout rectangle otherwise.
            using (StringFormat format = new StringFormat(StringFormatFlags.LineLimit | StringFormatFlags.NoClip))
            using (Brush brush = new SolidBrush(ForeColor))
            {
                e.Graphics.MeasureString(text, Font, margins.Size, format, out chars, out lines);
                e.Graphics.DrawString(text.Substring(0, chars), Font, brush, margins, format);
            }
            return charFrom + chars;
        }
    }
}
