/*
 * Handles user actions on a sales bill form. These cover removing grid lines, opening the stock
 * and customer lookups, placing floating editors over the clicked grid cell, keyboard shortcuts
 * and whole-bill discounts. Edits to the lines grid dv_grid are followed by getsum (or getsum2) so
 * the totals match the lines. A click on the product code cell opens the product list dv_pro,
 * which the form's KeyDown then drives through BrowseDataGridViewRowData, and the chosen row goes
 * to getproinfo. Choosing a customer stores its id in ddlkcorp.Tag, which the quote and
 * sales-order reference commands require before they open.
 */
using System; 
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Collections;
using DRAVOTRO.API;
using ComponentFactory.Krypton.Toolkit;
namespace DRAVOTRO
{
	public partial class SaleFrm : API.BillFrm
	{
		void sm_del_Click(object sender, EventArgs e)
		{
			if (dv_grid.CurrentCell == null) return;
			// A null pro_id counts as "0", so a line with no product (such as the blank entry row)
			// is never removed.
			string strid = dv_grid.Rows[dv_grid.CurrentCell.RowIndex].Cells["pro_id"].Value == null ? "0" : dv_grid.Rows[dv_grid.CurrentCell.RowIndex].Cells["pro_id"].Value.ToString();
			if (strid == "0" || dv_grid.CurrentCell == null) return;
			dv_grid.Rows.Remove(dv_grid.Rows[dv_grid.CurrentCell.RowIndex]);
			// Totals are recomputed after the line is gone, so they no longer include it.
			getsum();
		}
		void sm_delall_Click(object sender, EventArgs e)
		{
			// The loop runs once for each row present at the start, and each pass removes whatever
			// row is last at that moment.
			for (int i = dv_grid.Rows.Count; i > 0; i--)
			{
				dv_grid.Rows.Remove(dv_grid.Rows[dv_grid.Rows.Count - 1]);
			}
			// One blank row is added back so entry can continue, and then the totals are refreshed
			// to match the emptied grid.
			dv_grid.Rows.Add();
			getsum();
		}
        
        void ddlstock_DropDownClosed(object sender, EventArgs e)
		{
			if (ddlstock.SelectedIndex < 0) return;
			// A selected value of "0" opens a new-stock dialog instead of choosing a stock; it
			// needs Login.s_stock to be "1".
			if (ddlstock.SelectedValue.ToString() == "0")
			{
				if (Login.s_stock != "1") { MessageBox.Show("无相关操作权限!"); return; }
				try
				{
					StockFrm fm = new StockFrm(0);
					DialogResult dr = fm.ShowDialog();
					if (dr == DialogResult.OK)
					{
						Bandstock();
						// After rebinding, the item at Count - 2 is selected, one before the last;
						// with 6 items, index 4 is chosen.
						ddlstock.SelectedIndex = ddlstock.Items.Count - 2;
					}
				}
				catch { MessageBox.Show("操作出现错误!"); }
			}
		}
		
		/// <summary>
		/// 最后作业时间
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void txttermtime_Click(object sender, EventArgs e)
		{
			txttermtime.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			if (txttermtime.Value.ToString() == "")
			{
				// The format string has no date specifiers, so it yields the literal text
				// 1980-01-01, which is then parsed back into that date.
				txttermtime.Value = Convert.ToDateTime(DateTime.Now.ToString("1980-01-01"));
			}
		}
		
		void txttermtime_ValueChanged(object sender, EventArgs e)
		{
			// The value is formatted as yyyy-MM-dd before the reg2 test; on a mismatch only a
			// message is shown and the value stays as it is.
			if (!reg2.IsMatch(txttermtime.Value.ToString("yyyy-MM-dd")))
			{
				MessageBox.Show("时间格式错误，请重新填写");
			}
		}
		void dv_grid_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			try
			{
				if (e.RowIndex < 0) return;
				Rectangle rectangle;
				// Each column name shows its own editor over the clicked cell and hides it for any
				// other column, so at most one editor set is visible after a click.
				if (dv_grid.Columns[e.ColumnIndex].Name == "pro_code")
				{
					rectangle = dv_grid.GetCellDisplayRectangle(dv_grid.CurrentCell.ColumnIndex, dv_grid.CurrentCell.RowIndex, false);
					// GetCellDisplayRectangle is relative to the grid, so the grid's Location is
					// added to place txtpro in the grid's parent.
					txtpro.Left = dv_grid.Location.X + rectangle.Left - 1;
					txtpro.Top = dv_grid.Location.Y + rectangle.Top - 1;
					// The box is 20 pixels narrower than the cell, which leaves room for the
					// 20-pixel button placed at Left + Width - 21.
					txtpro.Width = rectangle.Width - 20;
					txtpro.Height = rectangle.Height;
					this.btnpro.Left = rectangle.Left + rectangle.Width - 21;
					this.btnpro.Top = rectangle.Top;
					this.btnpro.Width = 20;
                    this.btnpro.Height = 23;
					this.btnpro.Visible = true;
					
					txtpro.Visible = true;
					dv_pro.Left = dv_grid.Location.X + rectangle.Left - 1;
					// The product list opens 22 pixels below the cell top, just under the text
					// box, at a fixed 350 by 160 size.
					dv_pro.Top = dv_grid.Location.Y + rectangle.Top + 22;
					dv_pro.Width = 350;
					dv_pro.Height = 160;
					dv_pro.Visible = true;
					txtpro.Focus();
				}
				else { txtpro.Visible = false; dv_pro.Visible = false; }
				if (dv_grid.Columns[e.ColumnIndex].Name == "item_unit")
				{
					rectangle = dv_grid.GetCellDisplayRectangle(dv_grid.CurrentCell.ColumnIndex, dv_grid.CurrentCell.RowIndex, false);
					ddlunit.Left = rectangle.Left;
					ddlunit.Top = rectangle.Top;
					ddlunit.Width = rectangle.Width;
					ddlunit.Height = rectangle.Height;
					ddlunit.Visible = true;
					ddlunit.Focus();
				}
				else { ddlunit.Visible = false; }
				//批次号
				if (dv_grid.Columns[e.ColumnIndex].Name == "item_pcode")
				{
					rectangle = dv_grid.GetCellDisplayRectangle(dv_grid.CurrentCell.ColumnIndex, dv_grid.CurrentCell.RowIndex, false);
					txtpcode.Left = dv_grid.Location.X + rectangle.Left - 1;
					txtpcode.Top = dv_grid.Location.Y + rectangle.Top - 1;
					txtpcode.Width = rectangle.Width - 20;
					txtpcode.Height = rectangle.Height;
					this.btnpcode.Left = rectangle.Left + rectangle.Width - 21;
					this.btnpcode.Top = rectangle.Top;
					this.btnpcode.Width = 20;
                    this.btnpcode.Height = 23;
					this.btnpcode.Visible = true;
					txtpcode.Visible = true;
				}
				else
				{
					txtpcode.Visible = false; btnpcode.Visible = false;
				}
				//批次日开始日
				if (dv_grid.Columns[e.ColumnIndex].Name == "item_begintime")
				{
					rectangle = dv_grid.GetCellDisplayRectangle(dv_grid.CurrentCell.ColumnIndex, dv_grid.CurrentCell.RowIndex, false);
					txtbegintime.Left = rectangle.Left;
					txtbegintime.Top = rectangle.Top;
					txtbegintime.Width = rectangle.Width;
					txtbegintime.Height = rectangle.Height;
					txtbegintime.Visible = true;
					txtbegintime.Focus();
					// Every click on this column overwrites the cell with today's date as
					// yyyy-MM-dd, and the next line scrolls so this row is the first one shown.
					dv_grid.Rows[dv_grid.CurrentCell.RowIndex].Cells["item_begintime"].Value = System.DateTime.Now.ToString("yyyy-MM-dd");
					dv_grid.FirstDisplayedScrollingRowIndex = dv_grid.Rows[dv_grid.CurrentCell.RowIndex].Index;
				}
				else { txtbegintime.Visible = false; }
				//批次日结束日
				if (dv_grid.Columns[e.ColumnIndex].Name == "item_endtime")
				{
					rectangle = dv_grid.GetCellDisplayRectangle(dv_grid.CurrentCell.ColumnIndex, dv_grid.CurrentCell.RowIndex, false);
					txtendtime.Left = rectangle.Left;
					txtendtime.Top = rectangle.Top;
					txtendtime.Width = rectangle.Width;
					txtendtime.Height = rectangle.Height;
					txtendtime.Visible = true;
					txtendtime.Focus();
					// As for the begin date, each click resets the end date cell to today.
					dv_grid.Rows[dv_grid.CurrentCell.RowIndex].Cells["item_endtime"].Value = System.DateTime.Now.ToString("yyyy-MM-dd");
					dv_grid.FirstDisplayedScrollingRowIndex = dv_grid.Rows[dv_grid.CurrentCell.RowIndex].Index;
				}
				else { txtendtime.Visible = false; }
			}
			catch { }
		}
		void btn_selectcorp_Click(object sender, System.EventArgs e)
		{
			// After OK, name and id are copied only when the returned id isn't "0", but address,
			// contact and mobile are always copied.
			Kcorp_selectFrm fm = new Kcorp_selectFrm(1);
			DialogResult dr = fm.ShowDialog();
			if (dr == DialogResult.OK)
			{
				if (fm.id != "0") { ddlkcorp.Text = fm.name.ToString(); ddlkcorp.Tag = fm.id.ToString(); }

				this.txtadd.Text = fm.add.ToString();
				this.txtlinkman.Text = fm.linkman.ToString();
				this.txtmobile.Text = fm.mobile.ToString();
			}
		}
		void ddlkcorp_DropDownClosed(object sender, EventArgs e)
		{
			if (ddlkcorp.SelectedIndex < 0) return;
			// Each list item is a DictionaryEntry whose Value is the customer id, and it is kept
			// in Tag for later lookups.
			string strid = ((DictionaryEntry)ddlkcorp.SelectedItem).Value.ToString();
			ddlkcorp.Tag = strid;
			// This puts the caret at the end of the text with nothing selected.
			ddlkcorp.Select(ddlkcorp.Text.Length, 0);
			// Single quotes are doubled before the id is put into the SQL text.
			strsql = "select kcorp_add,kcorp_mobile,kcorp_linkman from x_kcorp where kcorp_id='" + strid.Replace("'", "''") + "'";
			DataTable ldt = con.getDT(strsql);
			if (ldt.Rows.Count > 0)
			{
				// When the saved bill under the current code already has this customer, its stored
				// address and contacts win over the customer's defaults.
				sql = "select sale_kcorp,sale_linkman,sale_mobile,sale_add from x_sale where sale_code='" + (code ?? "").Replace("'", "''") + "'";
				dt = con.getDT(sql);
				if (dt.Rows.Count > 0)
				{
					if (dt.Rows[0]["sale_kcorp"].ToString() == strid)
					{
						txtadd.Text = dt.Rows[0]["sale_add"].ToString();
						txtmobile.Text = dt.Rows[0]["sale_mobile"].ToString();
						txtlinkman.Text = dt.Rows[0]["sale_linkman"].ToString();
						return;
					}
				}
				// Reached when there is no saved bill or it names another customer, so the
				// customer record supplies the fields.
				txtadd.Text = ldt.Rows[0]["kcorp_add"].ToString();
				txtmobile.Text = ldt.Rows[0]["kcorp_mobile"].ToString();
				txtlinkman.Text = ldt.Rows[0]["kcorp_linkman"].ToString();
			}
		}
		void dv_pro_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			// The first column of the current row holds the product id. The event arguments are
			// never read, which lets BrowseDataGridViewRowData call this with nulls.
			string sid = Convert.ToString(dv_pro.CurrentRow.Cells[0].Value);
			getproinfo(sid, "");
			txtpro.Visible = false;
			btnpro.Visible = false;
			ddlunit.Visible = false;
			dv_pro.Visible = false;
			// All popups are hidden before focus returns, so the next click or key starts from a
			// closed list.
			txtpro.Focus();
		}
		private void saleFrm_KeyDown(object sender, KeyEventArgs e)
		{
			// The arrow and Return keys browse the product list only while it is open and has rows;
			// the shortcuts below run at any time.
			if (dv_pro.Visible && dv_pro.Rows.Count > 0)
			{
				// When nothing is selected, the first row is selected, so the arrow keys always
				// have a starting row.
				if (dv_pro.SelectedRows.Count == 0)
				{
					dv_pro.Rows[0].Selected = true;
				}
				BrowseDataGridViewRowData(e.KeyCode);
			}
			if (e.Control && e.KeyCode == Keys.Y)
			{
				tm_yy_Click(null, null);
			}
			else if (e.Control && e.KeyCode == Keys.Q)
			{
				tm_yy1_Click(null, null);
			}
			else if (e.Control && e.KeyCode == Keys.R)
			{
				tm_allrebate_Click(null, null);
			}
			else if (e.Control && e.KeyCode == Keys.L)
			{
				tm_coset_Click(null, null);
			}
			else if (e.Control && e.KeyCode == Keys.K)
			{
				tm_cc1_Click(null, null);
			}
            else if (e.Control && e.KeyCode == Keys.U)
            {
                tm_cc2_Click(null, null);
            }
			else if (e.Control && e.KeyCode == Keys.T)
			{
				tm_tally_Click(null, null);
			}
			else if (e.Control && e.KeyCode == Keys.F)
			{
				tm_notally_Click(null, null);
			}
			else if (e.Control && e.KeyCode == Keys.P)
			{
				tm_print_Click(null, null);
			}
			else if (e.Control && e.KeyCode == Keys.Z)
			{
				tm_print1_Click(null, null);
			}
			else if (e.Control && e.KeyCode == Keys.V)
			{
				tm_print2_Click(null, null);
			}
			else if (e.Control && e.KeyCode == Keys.Back)
			{
				// Only the displayed customer text is cleared; ddlkcorp.Tag keeps whatever id it
				// held.
				ddlkcorp.Text = "";
			}
		}
		private void BrowseDataGridViewRowData(Keys flag)
		{
			if (!dv_pro.Visible) return;
			if (dv_pro.SelectedRows.Count == 0)
			{
				dv_pro.Rows[0].Selected = true;
			}
			// Movement starts from the first selected row's index and stops at either end of the
			// list without wrapping.
			int i = dv_pro.SelectedRows[0].Index;
			//下移
			if (flag == Keys.Down)
			{
				if (i < dv_pro.Rows.Count - 1)
				{
					foreach (DataGridViewRow dr in dv_pro.SelectedRows)
					{
						dr.Selected = false;
					}
					dv_pro.Rows[i + 1].Selected = true;
					// Setting CurrentCell moves the grid's focus to the new row, so it scrolls
					// into view.
					dv_pro.CurrentCell = dv_pro.Rows[i + 1].Cells[2];
				}
			}
			//上移
			if (flag == Keys.Up)
			{
				if (i > 0)
				{
					foreach (DataGridViewRow dr in dv_pro.SelectedRows)
					{
						dr.Selected = false;
					}
					dv_pro.Rows[i - 1].Selected = true;
					dv_pro.CurrentCell = dv_pro.Rows[i - 1].Cells[2];
				}
			}
			if (flag == Keys.Return)
			{
				// Return commits the selected row exactly as a mouse click would.
				dv_pro_CellClick(null, null);
			}
		}
		void dv_grid_SizeChanged(object sender, EventArgs e)
		{
			// A resize moves the cells, so the floating editors are hidden rather than left at
			// stale positions.
			txtpro.Visible = false;
			ddlunit.Visible = false;
			btnpro.Visible = false;
			dv_pro.Visible = false;
		}
		/// <summary>
		/// 引用订单
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void tm_yy_Click(object sender, System.EventArgs e)
		{
			tm_yy.ShowDropDown();
		}
		
		void tm_yy1_Click(object sender, EventArgs e)
		{
			if (ddlkcorp.Tag == null) { MessageBox.Show("请选择客户!"); return; }
			// The selection form opens non-modally in "quote" mode for the chosen customer id, and
			// MainForm gives it a reference to this form.
			Chittyitem_selectFrm fm = new Chittyitem_selectFrm("salefrm", "", "quote", "",ddlkcorp.Tag.ToString());
			fm.MainForm = this;
			fm.Show();
		}
		
		void tm_yy2_Click(object sender, EventArgs e)
		{
			if (ddlkcorp.Tag == null) { MessageBox.Show("请选择客户!"); return; }
            // Same as the quote reference, but in "saleorder" mode.
            Chittyitem_selectFrm fm = new Chittyitem_selectFrm("salefrm", "", "saleorder", "",ddlkcorp.Tag.ToString());
			fm.MainForm = this;
			fm.Show();
		}
		
		void tm_cc2_Click(object sender, EventArgs e)
		{
			
		}
		
		void tm_allrebate_Click(object sender, EventArgs e)
		{
			if (dv_grid.CurrentCell == null) return;
			RebateFrm fm = new RebateFrm();
			DialogResult dr = fm.ShowDialog();
			if (dr == DialogResult.OK)
			{
				// With rebatesort "1", fm.rebate is a percentage applied to every line except the
				// last grid row. For example, rebate 90, yprice 100, taxrate 13 and amount 2 give
				// zprice 90, zmoney 180, price 101.7, taxmoney 23.4 and money 203.4.
				if (fm.rebatesort == "1")
				{
					decimal orebate = decimal.Parse(fm.rebate);
					string srebate = orebate.ToString("N4");
					for (int i = 0; i < this.dv_grid.Rows.Count - 1; i++)
					{
						this.dv_grid.Rows[i].Cells["item_rebate"].Value = srebate;
						this.dv_grid.Rows[i].Cells["item_remark"].Value = "惠:整单打" + srebate + "折";
						// N formats insert group separators, so commas are stripped before each
						// value is parsed again.
						string rebate = dv_grid.Rows[i].Cells["item_rebate"].Value == null ? "0" : dv_grid.Rows[i].Cells["item_rebate"].Value.ToString().Replace(",", "");
						string yprice = dv_grid.Rows[i].Cells["item_yprice"].Value == null ? "0" : dv_grid.Rows[i].Cells["item_yprice"].Value.ToString().Replace(",", "");
						string taxrate = dv_grid.Rows[i].Cells["item_taxrate"].Value == null ? "0" : dv_grid.Rows[i].Cells["item_taxrate"].Value.ToString().Replace(",", "");
						string amount = dv_grid.Rows[i].Cells["item_amount"].Value == null ? "0" : dv_grid.Rows[i].Cells["item_amount"].Value.ToString().Replace(",", "");
						// Every amount is rounded to Login.s_pricexsw decimals when formatted.
						this.dv_grid.Rows[i].Cells["item_zprice"].Value = (decimal.Parse(yprice) * decimal.Parse(rebate) * decimal.Parse("0.01")).ToString("N" + Login.s_pricexsw);
						this.dv_grid.Rows[i].Cells["item_zmoney"].Value = (decimal.Parse(yprice) * decimal.Parse(rebate) * decimal.Parse("0.01") * decimal.Parse(amount)).ToString("N" + Login.s_pricexsw);
						this.dv_grid.Rows[i].Cells["item_price"].Value = (decimal.Parse(yprice) * decimal.Parse(rebate) * decimal.Parse("0.01") * (decimal.Parse(taxrate) * decimal.Parse("0.01") + 1)).ToString("N" + Login.s_pricexsw);
						this.dv_grid.Rows[i].Cells["item_taxmoney"].Value = (decimal.Parse(yprice) * decimal.Parse(rebate) * decimal.Parse("0.01") * (decimal.Parse(taxrate) * decimal.Parse("0.01")) * decimal.Parse(amount)).ToString("N" + Login.s_pricexsw);
						this.dv_grid.Rows[i].Cells["item_money"].Value = (decimal.Parse(yprice) * decimal.Parse(rebate) * decimal.Parse("0.01") * (decimal.Parse(taxrate) * decimal.Parse("0.01") + 1) * decimal.Parse(amount)).ToString("N" + Login.s_pricexsw);
					}
					getsum();
				}
				else
				{
					 // In the other mode, fm.money is a target total. getsum2 runs first, and
					 // txtmoney is then read as the current total.
					 getsum2();
					for (int i = 0; i < this.dv_grid.Rows.Count - 1; i++)
					{
						decimal orebate;
						// An empty or zero total would divide by zero. The ratio is then set to
						// 1, which leaves every price unchanged.
						if (txtmoney.Text.Trim() != "" && decimal.Parse(txtmoney.Text.Trim()).ToString("N4") != "0.0000")
						{
							// The ratio is target over current total; 900 against 1000 gives 0.9,
							// so item_rebate becomes 90 and a yprice of 100 becomes a zprice of
							// 90.
							orebate = decimal.Parse(fm.money) / decimal.Parse(this.txtmoney.Text.Trim().Replace(",", ""));
						}
						else
						{
							orebate = decimal.Parse("1");
						}
						string yprice = dv_grid.Rows[i].Cells["item_yprice"].Value == null ? "0" : dv_grid.Rows[i].Cells["item_yprice"].Value.ToString().Replace(",", "");
						string taxrate = dv_grid.Rows[i].Cells["item_taxrate"].Value == null ? "0" : dv_grid.Rows[i].Cells["item_taxrate"].Value.ToString().Replace(",", "");
						string amount = dv_grid.Rows[i].Cells["item_amount"].Value == null ? "0" : dv_grid.Rows[i].Cells["item_amount"].Value.ToString().Replace(",", "");
						// A ratio of zero or below returns at the first row, before anything
						// changes. A line with a zero amount keeps its price, and the rows after
						// it are still repriced.
						if (orebate <= 0)
						{
							return;
						}
						if (decimal.Parse(amount) == 0)
						{
							continue;
						}
						this.dv_grid.Rows[i].Cells["item_rebate"].Value = (orebate * decimal.Parse("100")).ToString("N" + Login.s_pricexsw);
						this.dv_grid.Rows[i].Cells["item_zprice"].Value = (decimal.Parse(yprice) * orebate).ToString("N" + Login.s_pricexsw);
						this.dv_grid.Rows[i].Cells["item_zmoney"].Value = (decimal.Parse(yprice) * orebate * decimal.Parse(amount)).ToString("N" + Login.s_pricexsw);
						this.dv_grid.Rows[i].Cells["item_price"].Value = (decimal.Parse(yprice) * orebate * (decimal.Parse(taxrate) * decimal.Parse("0.01") + 1)).ToString("N" + Login.s_pricexsw);
						this.dv_grid.Rows[i].Cells["item_taxmoney"].Value = (decimal.Parse(yprice) * orebate * (decimal.Parse(taxrate) * decimal.Parse("0.01")) * decimal.Parse(amount)).ToString("N" + Login.s_pricexsw);
						this.dv_grid.Rows[i].Cells["item_money"].Value = (decimal.Parse(yprice) * orebate * (decimal.Parse(taxrate) * decimal.Parse("0.01") + 1) * decimal.Parse(amount)).ToString("N" + Login.s_pricexsw);
					}
					// The total box is then set to the requested amount rather than being
					// recomputed from the lines.
					txtmoney.Text = fm.money.ToString();
				}
			}
		}
		
		void tm_cc1_Click(object sender, EventArgs e)
		{
			// The collection dialog opens modally for the bill code in lbcode, in "sale" mode.
			CollectionFrm fm = new CollectionFrm("", "sale", lbcode.Text);
			
			fm.ShowDialog();
		}
		
		/// <summary>
		/// 打印
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void tm_print_Click(object sender, System.EventArgs e)
		{
			tm_print.ShowDropDown();
		}
		
		void tm_print1_Click(object sender, EventArgs e)
		{
			// These two menu items select print layout 1 or 2 through the inherited print method.
			print(1);
		}
		
		void tm_print2_Click(object sender, EventArgs e)
		{
			print(2);
		}
	}
}
