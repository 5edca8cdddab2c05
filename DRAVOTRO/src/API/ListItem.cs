using System;
using System.Data;
using System.Linq;

namespace DRAVOTRO.API
{
    /// <summary>An item of a combo box: Value is stored, Text is shown.</summary>
    public class ListItem
    {
        public ListItem(string value, string text)
        {
            Value = value;
            Text = text;
        }

        /// <summary>The given items, then one for each row of a query's first two columns (value, text).</summary>
        public static ListItem[] From(DataTable rows, params ListItem[] first)
        {
            return first.Concat(rows.Rows.Cast<DataRow>().Select(r => new ListItem(Convert.ToString(r[0]), Convert.ToString(r[1])))).ToArray();
        }

        public string Value { get; set; }
        public string Text { get; set; }
    }
}
