/*
 * Edits a wage record of x_jjgz or, through the protected constructor, of another table named by
 * thing. The fields are built from that name, and the work-process field appears only for jjgz.
 * Check validates amount and price through Amount. Saved then writes amount × price into the
 * record's money column, so the money is always derived and never typed.
 */
using System.Windows.Forms;
using DRAVOTRO.API;

namespace DRAVOTRO
{
    /// <summary>计件工资: adds (0) or edits a piece-rate record; its money is amount × unit price.</summary>
    public class JJGZFrm : EditFrm
    {
        /// <summary>
        /// The table stem, for example "jjgz" or "jsgz", from which every column name is built.
        /// </summary>
        readonly string thing;

        public JJGZFrm(int id) : this(id, "计件工资", "jjgz", "数量：") { }

        /// <summary>A wage record of x_&lt;thing&gt;: staff, (work process,) amount, price and date.</summary>
        protected JJGZFrm(int id, string title, string thing, string amount) : base(title, "x_" + thing, thing + "_id", id)
        {
            this.thing = thing;
            ChoiceField(thing + "_staff", "员工：", Items("select staff_id, staff_name from x_staff order by staff_id"));
            // A blank option with value 0 allows a record without a work process.
            if (thing == "jjgz") ChoiceField("jjgz_gx", "工序：", Items("select gx_id, gx_name from x_gx order by 1", new ListItem("0", "")));
            // The amount column is _amount for jjgz and _hours for any other table.
            TextField(thing + (thing == "jjgz" ? "_amount" : "_hours"), amount);
            TextField(thing + "_price", "单价：");
            DateField(thing + "_date", "日期：");
            Done();
        }

        decimal Amount(out bool ok)
        {
            decimal a, p;
            // The single & makes both TryParse calls run. ok also requires an amount above 0 and a
            // price of at least 0. With 12 at 2.5, the result is 30.
            ok = decimal.TryParse(Controls[thing + (thing == "jjgz" ? "_amount" : "_hours")].Text, out a) & decimal.TryParse(Controls[thing + "_price"].Text, out p) && a > 0 && p >= 0;
            return a * p;
        }

        protected override bool Check()
        {
            bool ok;
            Amount(out ok);
            if (!ok) MessageBox.Show("请填写数量和单价!");
            return ok;
        }

        protected override void Saved()
        {
            bool ok;
            // Runs after the record is stored and writes the product into its _money column.
            con.getExec("update x_" + thing + " set " + thing + "_money=@p0 where " + thing + "_id=@p1", Amount(out ok), id);
        }
    }
}
