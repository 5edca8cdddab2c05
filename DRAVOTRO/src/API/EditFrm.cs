using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DRAVOTRO.API
{
    /// <summary>
    /// A dialog that adds (id 0) or edits one row of a table: each field is a column with its
    /// control. Saving inserts or updates the row, raises refreshData and closes with OK.
    /// </summary>
    public class EditFrm : Form
    {
        protected readonly DataBaseConn con = new DataBaseConn();
        public event EventHandler refreshData;
        protected readonly string table, key;
        protected int id;
        /// <summary>The row being edited, or null for a new one.</summary>
        protected DataRow row;
        readonly List<KeyValuePair<string, Control>> fields = new List<KeyValuePair<string, Control>>();
        /// <summary>Values written with a new row only, such as its owner.</summary>
        protected readonly Dictionary<string, object> onInsert = new Dictionary<string, object>();
        protected readonly Button btn_save = new Button { Text = "保存(S)", Width = 80 };
        int y = 15;

        public EditFrm(string title, string table, string key, int id)
        {
            this.table = table;
            this.key = key;
            this.id = id;
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            btn_save.Click += (s, e) => Save();
            if (id != 0) row = con.getDT("select * from " + table + " where " + key + "=@p0", id).Rows[0];
        }

        protected T Field<T>(string column, string label, T control, int height = 23) where T : Control
        {
            Place(label, control, height).Name = column;
            if (row != null && control is TextBox) control.Text = Convert.ToString(row[column]);
            fields.Add(new KeyValuePair<string, Control>(column, control));
            return control;
        }

        /// <summary>Places a control under the fields that is no column of the row, such as a grid of its lines.</summary>
        protected T Place<T>(string label, T control, int height = 23) where T : Control
        {
            control.SetBounds(100, y, 320, height);
            Controls.Add(new Label { Text = label, Location = new Point(15, y + 4), AutoSize = true });
            Controls.Add(control);
            y += height + 12;
            return control;
        }

        /// <summary>Combo items from a query's first two columns (value, text), after the given ones.</summary>
        protected ListItem[] Items(string sql, params ListItem[] first)
        {
            return ListItem.From(con.getDT(sql), first);
        }

        protected TextBox TextField(string column, string label, bool multiline = false)
        {
            return Field(column, label, new TextBox { Multiline = multiline, ScrollBars = multiline ? ScrollBars.Vertical : ScrollBars.None }, multiline ? 110 : 23);
        }

        /// <summary>A date field stored as yyyy-MM-dd text.</summary>
        protected DateTimePicker DateField(string column, string label)
        {
            DateTimePicker d = Field(column, label, new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd" });
            DateTime v;
            if (row != null && DateTime.TryParse(Convert.ToString(row[column]), out v)) d.Value = v;
            return d;
        }

        /// <summary>A choice among items, stored as the chosen item's Value.</summary>
        protected ComboBox ChoiceField(string column, string label, params ListItem[] items)
        {
            ComboBox c = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Text", ValueMember = "Value" };
            Field(column, label, c);
            c.DataSource = items;
            if (row != null) c.SelectedValue = Convert.ToString(row[column]);
            return c;
        }

        /// <summary>Places the buttons under the fields; a read-only dialog shows no save button.</summary>
        protected void Done(bool readOnly = false)
        {
            Button btn_close = new Button { Text = "关闭(C)", Width = 80, Location = new Point(340, y), DialogResult = DialogResult.Cancel };
            btn_save.Location = new Point(250, y);
            btn_save.Visible = !readOnly;
            foreach (KeyValuePair<string, Control> f in fields) f.Value.Enabled = !readOnly;
            Controls.Add(btn_save);
            Controls.Add(btn_close);
            CancelButton = btn_close;
            ClientSize = new Size(440, y + 40);
        }

        /// <summary>Checks the fields before saving; false keeps the dialog open.</summary>
        protected virtual bool Check()
        {
            return true;
        }

        /// <summary>Runs after the row is written, with id set: saves what belongs to it.</summary>
        protected virtual void Saved()
        {
        }

        protected static object Value(Control c)
        {
            if (c is DateTimePicker) return ((DateTimePicker)c).Value.ToString("yyyy-MM-dd");
            return c is ComboBox ? ((ComboBox)c).SelectedValue : c.Text.Trim();
        }

        protected void Save()
        {
            if (!Check()) return;
            List<string> cols = fields.Select(f => f.Key).ToList();
            List<object> values = fields.Select(f => Value(f.Value)).ToList();
            if (id == 0)
            {
                cols.AddRange(onInsert.Keys);
                values.AddRange(onInsert.Values);
                id = Convert.ToInt32(con.getDT("insert into " + table + " (" + string.Join(",", cols) + ") values ("
                    + string.Join(",", cols.Select((c, i) => "@p" + i)) + ") returning " + key, values.ToArray()).Rows[0][0]);
            }
            else
            {
                values.Add(id);
                con.getExec("update " + table + " set " + string.Join(",", cols.Select((c, i) => c + "=@p" + i)) + " where " + key + "=@p" + cols.Count, values.ToArray());
            }
            Saved();
            MessageBox.Show("保存数据成功!");
            if (refreshData != null) refreshData(this, EventArgs.Empty);
            DialogResult = DialogResult.OK;
        }
    }
}
