/*
 * Draws a totals strip along the bottom of the grid. A child panel holds the strip and is
 * repainted whenever the data, the column widths or the scroll position change. On each paint it
 * sums every visible column named in SummaryColumns over all rows and draws each total
 * right-aligned under its column.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace DRAVOTRO.API
{
    /// <summary>
    /// 带合计行的表格: a grid with a summary row along its bottom that totals the columns named
    /// (by Name or DataPropertyName) in SummaryColumns.
    /// </summary>
    public class DataGridViewSummary : KryptonDataGridView
    {
        /// <summary>
        /// A child control of the grid, so it moves with it and draws over the bottom rows.
        /// </summary>
        readonly Panel summary = new Panel { Height = 22 };
        string[] summaryColumns;

        public DataGridViewSummary()
        {
            Controls.Add(summary);
            summary.Paint += PaintSummary;
            // Each event only invalidates the panel; the totals are recomputed on the next paint.
            DataBindingComplete += (s, e) => summary.Invalidate();
            RowsAdded += (s, e) => summary.Invalidate();
            RowsRemoved += (s, e) => summary.Invalidate();
            CellValueChanged += (s, e) => summary.Invalidate();
            ColumnWidthChanged += (s, e) => summary.Invalidate();
            Scroll += (s, e) => summary.Invalidate();
        }

        public string[] SummaryColumns
        {
            get { return summaryColumns; }
            set { summaryColumns = value; summary.Invalidate(); }
        }

        public bool SummaryRowVisible
        {
            get { return summary.Visible; }
            set { summary.Visible = value; }
        }

        public string SummaryHeaderText { get; set; }
        public bool SummaryHeaderBold { get; set; }
        public int Summaryrightwidth { get; set; }
        public Color SummaryRowBackColor { get { return summary.BackColor; } set { summary.BackColor = value; } }
        public Color SummaryRowForeColor { get; set; }

        /// <summary>The summary row lies along the bottom of the grid.</summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // Laid out again on each layout pass, so the strip stays on the bottom edge when the
            // grid resizes.
            summary.SetBounds(0, ClientSize.Height - summary.Height, ClientSize.Width, summary.Height);
        }

        /// <summary>The total of a summary column over all rows.</summary>
        decimal Sum(DataGridViewColumn column)
        {
            decimal total = 0, v;
            foreach (DataGridViewRow r in Rows)
                if (!r.IsNewRow && decimal.TryParse(Convert.ToString(r.Cells[column.Index].Value), out v)) total += v;
            return total;
        }

        void PaintSummary(object sender, PaintEventArgs e)
        {
            using (Font bold = new Font(Font, FontStyle.Bold))
            using (Brush brush = new SolidBrush(SummaryRowForeColor.IsEmpty ? ForeColor : SummaryRowForeColor))
            {
                // With no summary columns nothing is drawn, not even the header, though the panel
                // still shows its background.
                if (summaryColumns == null || summaryColumns.Length == 0) return;
                e.Graphics.DrawString(SummaryHeaderText ?? "合计", SummaryHeaderBold ? bold : Font, brush, 2, 4);
                foreach (DataGridViewColumn c in Columns)
                {
                    // A column matches by Name or by DataPropertyName; hidden columns are never
                    // totalled.
                    if (!c.Visible || (Array.IndexOf(summaryColumns, c.Name) < 0 && Array.IndexOf(summaryColumns, c.DataPropertyName) < 0)) continue;
                    Rectangle r = GetColumnDisplayRectangle(c.Index, false);
                    // A column scrolled out of view has an empty display rectangle and is skipped.
                    if (r.Width == 0) continue;
                    // Summaryrightwidth trims the right edge of the text box, which moves
                    // right-aligned totals in from the column border.
                    e.Graphics.DrawString(Sum(c).ToString(), Font, brush, new RectangleF(r.X, 4, r.Width - Summaryrightwidth, 18),
                        new StringFormat { Alignment = StringAlignment.Far });
                }
            }
        }
    }
}
