/*
 * Sends a DataGridView either to a print preview through DGVPrinter or to an XML Spreadsheet file
 * picked in a save dialog. ExportTOExcel asks for the path and hands it to SaveExcel. SaveExcel
 * collects the visible columns in display order and writes a title row, a header row and one row
 * per data row. Each row goes through Row, which types every cell as Number or String.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace DRAVOTRO.API
{
    /// <summary>导出: writes a grid as an Excel workbook (XML Spreadsheet 2003, which Excel opens).</summary>
    public class Export
    {
        /// <summary>打印: the grid in a print preview under its title, or 没有找到打印机! where there is no printer.</summary>
        public static void PrintGrid(string title, DataGridView grid)
        {
            // With no printer installed, only the message is shown and no preview opens.
            if (System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count <= 0)
            {
                MessageBox.Show("没有找到打印机!");
                return;
            }
            new DGVPrinter { Title = title, PageNumbers = true, ShowTotalPageNumber = true, PorportionalColumns = true, HeaderCellAlignment = System.Drawing.StringAlignment.Near }.PrintPreviewDataGridView(grid);
        }

        public static void ExportTOExcel(string title, DataGridView grid)
        {
            using (SaveFileDialog dlg = new SaveFileDialog { Filter = "Excel文件(*.xls)|*.xls", FileName = title + ".xls" })
            {
                // Cancelling returns before any file is written, so no success message appears.
                if (dlg.ShowDialog() != DialogResult.OK) return;
                SaveExcel(dlg.FileName, title, grid);
            }
            MessageBox.Show("导出成功!");
        }

        /// <summary>The grid's visible columns, in display order, and its rows under a title row.</summary>
        public static void SaveExcel(string path, string title, DataGridView grid)
        {
            List<DataGridViewColumn> cols = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn c in grid.Columns) if (c.Visible) cols.Add(c);
            // Grid.Columns enumerates in collection order, so sorting by DisplayIndex makes
            // columns the user dragged come out in the order shown on screen.
            cols.Sort((a, b) => a.DisplayIndex.CompareTo(b.DisplayIndex));
            const string ss = "urn:schemas-microsoft-com:office:spreadsheet";
            using (XmlWriter w = XmlWriter.Create(path, new XmlWriterSettings { Indent = true }))
            {
                w.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                w.WriteStartElement("Workbook", ss);
                w.WriteStartElement("Worksheet", ss);
                w.WriteAttributeString("Name", ss, title);
                w.WriteStartElement("Table", ss);
                // The title is a single cell in the first row, above the headers.
                Row(w, new object[] { title });
                Row(w, cols.ConvertAll(c => (object)c.HeaderText).ToArray());
                foreach (DataGridViewRow r in grid.Rows)
                    if (!r.IsNewRow) Row(w, cols.ConvertAll(c => r.Cells[c.Index].Value).ToArray());
                // Ending the document closes the still-open Table, Worksheet and Workbook
                // elements.
                w.WriteEndDocument();
            }
        }

        static void Row(XmlWriter w, object[] values)
        {
            const string ss = "urn:schemas-microsoft-com:office:spreadsheet";
            w.WriteStartElement("Row", ss);
            foreach (object v in values)
            {
                // Only these numeric types become Number cells. A null, a date, a byte or a string
                // of digits is written as String; a null gives an empty cell.
                bool number = v is decimal || v is int || v is long || v is double || v is float || v is short;
                w.WriteStartElement("Cell", ss);
                w.WriteStartElement("Data", ss);
                w.WriteAttributeString("Type", ss, number ? "Number" : "String");
                // Numbers use the invariant culture, so decimal 12.5 is written as "12.5" even
                // where the local decimal separator is a comma.
                w.WriteString(number ? Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture) : Convert.ToString(v));
                w.WriteEndElement();
                w.WriteEndElement();
            }
            w.WriteEndElement();
        }
    }
}
