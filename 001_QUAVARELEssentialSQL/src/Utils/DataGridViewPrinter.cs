using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace QUAVAREL.EssentialSQL.Utils
{
    /// <summary>
    /// Prints a grid's header and rows over as many pages as they need.
    /// </summary>
    public class DataGridViewPrinter
    {
        private DataGridView _Grid;
        private PrintDocument _Document;
        private bool _CenterOnPage;
        private bool _WithTitle;
        private string _Title;
        private Font _Font;
        private Color _Color;
        private bool _WithPaging;
        /// <summary>
        /// The next row to print and the number of pages printed so far in this job.
        /// </summary>
        private int _Row = 0;
        private int _Page = 0;

        public DataGridViewPrinter(DataGridView grid, PrintDocument document, bool centerOnPage, bool withTitle,
            string title, Font font, Color color, bool withPaging)
        {
            _Grid = grid;
            _Document = document;
            _CenterOnPage = centerOnPage;
            _WithTitle = withTitle;
            _Title = title;
            _Font = font ?? grid.Font;
            _Color = color;
            _WithPaging = withPaging;
        }

        /// <summary>
        /// Draws one page; true while rows remain for another page. After the last page the next
        /// call starts the grid again.
        /// </summary>
        public bool DrawDataGridView(Graphics g)
        {
            // The page is the document's page within its margins (hundredths of an inch), drawn in
            // points: on Mono's printer graphics the visible clip bounds are near zero, and text
            // is placed in points whatever the page unit.
            g.PageUnit = GraphicsUnit.Point;
            Rectangle page = _Document.DefaultPageSettings.Bounds;
            Margins margins = _Document.DefaultPageSettings.Margins;
            RectangleF area = new RectangleF(margins.Left * 0.72f, margins.Top * 0.72f,
                (page.Width - margins.Left - margins.Right) * 0.72f, (page.Height - margins.Top - margins.Bottom) * 0.72f);
            List<DataGridViewColumn> columns = new List<DataGridViewColumn>();
            float gridWidth = 0;
            foreach (DataGridViewColumn col in _Grid.Columns)
            {
                if (!col.Visible) continue;
                columns.Add(col);
                gridWidth += col.Width;
            }
            // Columns shrink together when the grid is wider than the page.
            float scale = gridWidth > area.Width ? area.Width / gridWidth : 1f;
            float left = area.Left + (_CenterOnPage ? (area.Width - gridWidth * scale) / 2 : 0);
            float rowHeight = _Font.GetHeight(g) + 4;
            float y = area.Top;

            using (Brush brush = new SolidBrush(_Color))
            using (Pen pen = new Pen(Color.Gray))
            using (Font bold = new Font(_Font, FontStyle.Bold))
            // NoClip: Mono's printer graphics draw no text into a layout rectangle otherwise.
            using (StringFormat format = new StringFormat { Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.NoClip, LineAlignment = StringAlignment.Center })
            {
                if (_WithTitle)
                {
                    g.DrawString(_Title, bold, brush, area.Left, y);
                    y += rowHeight * 1.5f;
                }
                y = DrawRow(g, columns, null, left, y, rowHeight, scale, bold, brush, pen, format);

                int rowCount = _Grid.AllowUserToAddRows ? _Grid.Rows.Count - 1 : _Grid.Rows.Count;
                float bottom = area.Bottom - (_WithPaging ? rowHeight : 0);
                int printed = 0;
                while (_Row < rowCount && (y + rowHeight <= bottom || printed == 0))
                {
                    y = DrawRow(g, columns, _Grid.Rows[_Row], left, y, rowHeight, scale, _Font, brush, pen, format);
                    _Row++;
                    printed++;
                }
                _Page++;
                if (_WithPaging)
                    g.DrawString("Page " + _Page, _Font, brush, area.Left, area.Bottom - rowHeight);

                if (_Row < rowCount) return true;
            }
            _Row = 0;
            _Page = 0;
            return false;
        }

        /// <summary>
        /// Draws the header when row is null, else the row's formatted cells; gives the next row's top.
        /// </summary>
        private float DrawRow(Graphics g, List<DataGridViewColumn> columns, DataGridViewRow row, float x, float y,
            float height, float scale, Font font, Brush brush, Pen pen, StringFormat format)
        {
            foreach (DataGridViewColumn col in columns)
            {
                RectangleF cell = new RectangleF(x, y, col.Width * scale, height);
                string text = row == null ? col.HeaderText : Convert.ToString(row.Cells[col.Index].FormattedValue);
                g.DrawRectangle(pen, cell.X, cell.Y, cell.Width, cell.Height);
                g.DrawString(text, font, brush, new RectangleF(cell.X + 2, cell.Y, cell.Width - 4, cell.Height), format);
                x += cell.Width;
            }
            return y + height;
        }
    }
}
