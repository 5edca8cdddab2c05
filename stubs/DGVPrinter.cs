// Stand-in for DGVPrinter, a third-party DataGridView printing helper that can't be had here.
// PrintPreviewDataGridView lays the grid's title, column headers and rows out on a PrintDocument,
// page by page, and shows it in a PrintPreviewDialog.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

public class DGVPrinter
{
    public string Title { get; set; }
    /// <summary>
    /// SubTitle and SubTitleFormatFlags are never printed in this stub, whereas DGVPrinter prints
    /// the subtitle under the title.
    /// </summary>
    public string SubTitle { get; set; }
    public StringFormatFlags SubTitleFormatFlags { get; set; }
    public bool PageNumbers { get; set; }
    /// <summary>
    /// ShowTotalPageNumber, PageNumberInHeader and PageSeparator are ignored here: the page number
    /// only goes in the footer, as PageText followed by the number. DGVPrinter can put it in the
    /// header and print it as page of total pages.
    /// </summary>
    public bool ShowTotalPageNumber { get; set; }
    public bool PageNumberInHeader { get; set; }
    public bool PorportionalColumns { get; set; }
    public StringAlignment HeaderCellAlignment { get; set; }
    public string Footer { get; set; }
    public float FooterSpacing { get; set; }
    public string PageSeparator { get; set; }
    public string PageText { get; set; }

    public void PrintPreviewDataGridView(DataGridView grid)
    {
        using (PrintDocument doc = CreateDocument(grid))
        using (PrintPreviewDialog dlg = new PrintPreviewDialog { Document = doc })
        {
            dlg.ShowDialog();
        }
    }

    /// <summary>The document that prints the visible columns and rows of the grid.</summary>
    PrintDocument CreateDocument(DataGridView grid)
    {
        List<DataGridViewColumn> cols = new List<DataGridViewColumn>();
        foreach (DataGridViewColumn c in grid.Columns) if (c.Visible) cols.Add(c);
        cols.Sort((a, b) => a.DisplayIndex.CompareTo(b.DisplayIndex));
        PrintDocument doc = new PrintDocument { DocumentName = Title };
        int row = 0, page = 0;
        doc.BeginPrint += (s, e) => { row = 0; page = 0; };
        doc.PrintPage += (s, e) =>
        {
            page++;
            Rectangle m = e.MarginBounds;
            float y = m.Top;
            using (Font titleFont = new Font(grid.Font.FontFamily, 14, FontStyle.Bold))
            using (Font headFont = new Font(grid.Font, FontStyle.Bold))
            {
                if (page == 1 && !string.IsNullOrEmpty(Title))
                {
                    e.Graphics.DrawString(Title, titleFont, Brushes.Black, m.Left, y);
                    y += titleFont.GetHeight(e.Graphics) + 4;
                }
                float total = 0;
                foreach (DataGridViewColumn c in cols) total += c.Width;
                float[] widths = new float[cols.Count];
                for (int i = 0; i < cols.Count; i++)
                    widths[i] = PorportionalColumns && total > 0 ? m.Width * cols[i].Width / total : cols[i].Width;
                float h = headFont.GetHeight(e.Graphics) + 6;
                DrawRow(e.Graphics, headFont, m.Left, y, h, widths, cols.ConvertAll(c => c.HeaderText));
                y += h;
                for (; row < grid.Rows.Count && y + h <= m.Bottom - FooterSpacing; row++, y += h)
                {
                    if (grid.Rows[row].IsNewRow) continue;
                    List<string> cells = cols.ConvertAll(c => Convert.ToString(grid.Rows[row].Cells[c.Index].FormattedValue));
                    DrawRow(e.Graphics, grid.Font, m.Left, y, h, widths, cells);
                }
                string foot = (Footer ?? "") + (PageNumbers ? (PageText ?? "") + page : "");
                e.Graphics.DrawString(foot, grid.Font, Brushes.Black, m.Left, m.Bottom);
            }
            e.HasMorePages = row < grid.Rows.Count;
        };
        return doc;
    }

    void DrawRow(Graphics g, Font font, float x, float y, float h, float[] widths, List<string> texts)
    {
        StringFormat fmt = new StringFormat { Alignment = HeaderCellAlignment, LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter };
        for (int i = 0; i < widths.Length; i++)
        {
            RectangleF r = new RectangleF(x, y, widths[i], h);
            g.DrawRectangle(Pens.Gray, r.X, r.Y, r.Width, r.Height);
            g.DrawString(texts[i], font, Brushes.Black, r, fmt);
            x += widths[i];
        }
    }
}
