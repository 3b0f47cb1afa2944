/*
 * Shows AncardModel records from a SQLite database (through SqlSugar) in a paged grid, with
 * filters, Excel export and single-cell editing. On load, the year picker is filled with the
 * distinct 数据库年份 values. Changing the checked years rebuilds the village, school, grade and class
 * pickers from rows of those years. A search copies the checked nodes into the shared string
 * lists, builds the query field from them and the text boxes, keeps the full result in ds for
 * export-all, and shows page 1 through the pager handler. Paging, export and editing all reuse
 * query or the grid's page table, so they reflect the last search.
 */
using SqlSugar;
using SqlSugar.Extensions;
using StudentsDAL.Models;
using StudentsDAL;
using Sunny.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using MiniExcelLibs;
using System.Windows.Forms;
using System.Data;

namespace Students
{
    /// <summary>
    /// 只看表中归属年 不管数据库年份
    /// </summary>
    public partial class AncardBLL : UIPage
    {
        /// <summary>
        /// Total page count that ToDataTablePage writes through ref; it is copied into the pager on
        /// every page change.
        /// </summary>
        private int totalPage;
        /// <summary>
        /// Client used by every query and update on this page, except for the initial value of the
        /// query field.
        /// </summary>
        private readonly SqlSugarClient db = StudentsDAL.Sugar.Sqlite();
        /// <summary>
        /// Its first table holds the full result of the last search. HandleDropdownSelections swaps
        /// in a new DataSet before each search, so Tables[0] is always the latest result when the
        /// export-all item reads it.
        /// </summary>
        System.Data.DataSet ds = new System.Data.DataSet();

        /// <summary>
        /// These five lists carry the checked picker values from HandleDropdownSelections into the
        /// Where clauses of Btn查询_Click. An empty list means that filter is skipped, except
        /// nianList, whose filter is always added.
        /// </summary>
        private readonly List<string> cantaList = new List<string>();// 创建下拉框列表
        private readonly List<string> nianjiList = new List<string>();  // 年级
        private readonly List<string> banjiList = new List<string>();   // 班级
        private readonly List<string> xuexiaoList = new List<string>();  // 学校
        private readonly List<string> nianList = new List<string>();  // 数据库年份
        /// <summary>
        /// Query that the pager reads; until the first search it covers the whole table with no
        /// filter, and Btn查询_Click replaces it.
        /// </summary>
        SqlSugar.ISugarQueryable<StudentsDAL.Models.AncardModel> query = StudentsDAL.Sugar.Sqlite().Queryable<StudentsDAL.Models.AncardModel>();

        #region 加载
        public AncardBLL()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Fills the year picker with each distinct 数据库年份, newest first, and checks the first entry
        /// so the newest year is the default search year.
        /// </summary>
        private void Ancard_Load(object sender, EventArgs e)
        {
            try
            {
                // 初始化页面数据
                var data1 = db.Queryable<AncardModel>()
                    .Distinct()
                    .OrderBy("数据库年份 DESC")
                    .Select(x => x.数据库年份)
                    .ToDataTable();
                foreach (DataRow row in data1.Rows)
                {
                    string val = row["数据库年份"].ToString();
                    if (val != null)
                    {
                        cbo年份.Nodes.Add(val);
                        // The dropdown width grows to 20 pixels per character of the longest entry
                        // and never shrinks; a 4-character year needs 80 pixels.
                        int ww = val.Length;
                        if (ww * 20 > cbo年份.DropDownWidth)
                        {
                            cbo年份.DropDownWidth = ww * 20;
                        }
                    }
                }
                // With an empty table, no year is preselected and the picker stays empty.
                if (data1.Rows.Count > 0)
                {
                    cbo年份.SelectedNode = cbo年份.Nodes[0]; // 默认选中
                    cbo年份.Nodes[0].Checked = true;
                }


            }
            catch (Exception ex)
            {
                Console.WriteLine("Ancard_Load 方法加载年份数据时发生错误: " + ex.Message);
                UIMessageBox.ShowError(ex.Message);
            }

        }
        #endregion

        #region 查询
        private void Btn查询_Click(object sender, EventArgs e)
        {
            this.ShowWaitForm("系统正在处理中，请稍候...");

            try
            {
                // A new search always starts from the first page, whatever page was shown before.
                分页控件1.CurrentPage = 1;

                if (this.dgvAncard.DataSource != null)
                {
                    // Unbinds the previous page before the new query is built and run.
                    this.dgvAncard.DataSource = null;
                    Program.ClearMemory();
                }

                // Must run before the query is built, because it refills the lists that the Where
                // clauses read and resets ds.
                HandleDropdownSelections();

                // One Where is chained per non-empty filter, and SqlSugar joins them with AND; the
                // text boxes give substring matches and the pickers give exact-value matches.
                query = db.Queryable<AncardModel>()
                .Where(x => nianList.Contains(x.数据库年份.ToString()));

                if (cantaList.Count > 0)
                {
                    query = query.Where(x => cantaList.Contains(x.落户村));
                }

                if (!string.IsNullOrEmpty(txtIDCard.Text))
                {
                    query = query.Where(x => x.身份证号码.Contains(txtIDCard.Text));
                }

                if (!string.IsNullOrEmpty(txt姓名.Text))
                {
                    query = query.Where(x => x.姓名.Contains(txt姓名.Text));
                }

                if (!string.IsNullOrEmpty(txt户号.Text))
                {
                    // Only the household number is trimmed; the other text boxes are matched
                    // exactly as typed.
                    query = query.Where(x => x.户号.Contains(txt户号.Text.Trim()));
                }

                if (!string.IsNullOrEmpty(txt门牌.Text)) //导入数据时户口所在地没有导入
                {
                    // The house-number box matches either 门牌号 or 家庭地址, so one term finds records
                    // that have only one of the two filled.
                    query = query.Where(x => x.门牌号.Contains(txt门牌.Text) || x.家庭地址.Contains(txt门牌.Text));
                }


                if (xuexiaoList.Count > 0)
                {
                    query = query.Where(x => xuexiaoList.Contains(x.就读学校));
                }

                if (nianjiList.Count > 0)
                {
                    query = query.Where(x => nianjiList.Contains(x.年级));
                }
                if (banjiList.Count > 0)
                {
                    query = query.Where(x => banjiList.Contains(x.班级));
                }

                // Runs the full, unpaged query once so export-all has every matching row; the grid
                // shows only the page fetched next.
                ds.Tables.Add(query.ToDataTable()); // 导出全部用
                分页控件1_PageChanged(sender, e);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Btn查询_Click 方法中发生错误: " + ex.Message);
                UIMessageBox.ShowError(ex.Message);
            }
            // Runs after both success and failure, because the catch block does not return.
            this.HideWaitForm(); // 关闭等待窗体
        }
        //处理下拉菜单选择
        private void HandleDropdownSelections()
        {
            // Copies the checked nodes of each picker into its list and ignores unchecked ones.
            // All lists are cleared first, so values from an earlier search or from
            // Cbo年份_TextChanged do not linger.
            try
            {
                // 安全地处理下拉菜单选择
                cantaList.Clear();
                xuexiaoList.Clear();
                nianjiList.Clear();
                banjiList.Clear();
                nianList.Clear();

                ds = new DataSet();

                #region 将已选中内容保存入列表里

                foreach (TreeNode node in cbokanta.Nodes)
                {
                    if (node.Checked)
                    {
                        cantaList.Add(node.Text);
                    }

                }
                foreach (TreeNode node in cbo年份.Nodes)
                {
                    if (node.Checked)
                    {
                        nianList.Add(node.Text);
                    }
                }

                foreach (TreeNode node in cbo学校.Nodes)
                {
                    if (node.Checked)
                    {
                        xuexiaoList.Add(node.Text);
                    }
                }
                foreach (TreeNode node in cbo年级.Nodes)
                {
                    if (node.Checked)
                    {
                        nianjiList.Add(node.Text);
                    }
                }
                foreach (TreeNode node in cbo班级.Nodes)
                {
                    if (node.Checked)
                    {
                        banjiList.Add(node.Text);
                    }

                }

                #endregion

            }
            catch (Exception ex)
            {
                Console.WriteLine("处理下拉菜单选择时发生错误 方法中发生错误: " + ex.Message);
            }

        }
        #endregion

        #region 导出列表
        /// <summary>
        /// Writes the table bound to the grid, which holds only the current page, to an .xlsx file
        /// the user picks; the cast relies on the pager having bound a DataTable.
        /// </summary>
        private void 导出ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dgvAncard.RowCount < 1)
            {
                FormEx.ShowErrorTip(this, "无数据！");
                return;
            }


            DataTable dt = (DataTable)dgvAncard.DataSource;
            SaveFileDialog saveFileDialog1 = new SaveFileDialog
            {
                Filter = "Excel 2013-2019|*.xlsx",
                FileName = "花名册",
                RestoreDirectory = true,
            };
            //如果用户没有选择，或者点击了取消，则不执行
            if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }

            try
            {

                // The first true writes a header row and the last true overwrites an existing file
                // of the same name.
                MiniExcel.SaveAs(saveFileDialog1.FileName, dt, true, "Sheet1", ExcelType.UNKNOWN, null, true);

                if (UIMessageBox.ShowAsk("数据已导出，是否打开？"))
                {
                    ExcelHelperBase.ExcelOpen(saveFileDialog1.FileName);
                }
            }
            catch (Exception ex)
            {
                FormEx.ShowErrorDialog(this, ex.Message);
            }
        }

        /// <summary>
        /// A right-click on a data row selects that row unless it is already selected, so an
        /// existing multi-row selection survives, and then opens the export menu at the cursor;
        /// clicks on the header row (RowIndex -1) open nothing.
        /// </summary>
        private void DgvAncard_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (dgvAncard.DataSource == null)
            {
                return;
            }
            if (e.Button == MouseButtons.Right)
            {
                // 判断选中单元格行是否已经被选中，若没有被选中则先将该行选中
                if (e.RowIndex >= 0)
                {
                    if (!dgvAncard.Rows[e.RowIndex].Selected)
                    {
                        dgvAncard.ClearSelection();
                        dgvAncard.Rows[e.RowIndex].Selected = true;
                    }
                    // 只选中一行时设置活动单元格
                    if (dgvAncard.SelectedRows.Count == 1 && e.ColumnIndex >= 0)
                    {
                        dgvAncard.CurrentCell = dgvAncard.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    }
                    // 弹出操作菜单
                    uiContextMenuStrip1.Show(Control.MousePosition.X, Control.MousePosition.Y);
                }
            }

        }

        //导出所有
        private void 导出当前页ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Exports ds.Tables[0], the full unpaged result of the last search; before any search
            // ds has no tables, so the no-data tip is shown.
            if (ds.Tables.Count < 1 || ds.Tables[0].Rows.Count < 1)
            {
                FormEx.ShowErrorTip(this, "无数据！");
                return;
            }

            SaveFileDialog saveFileDialog1 = new SaveFileDialog
            {
                Filter = "Excel 2013-2019|*.xlsx",

                FileName = "花名册",
                RestoreDirectory = true,
            };
            //如果用户没有选择，或者点击了取消，则不执行
            if (saveFileDialog1.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            try
            {

                MiniExcel.SaveAs(saveFileDialog1.FileName, ds.Tables[0], true, "Sheet1", ExcelType.UNKNOWN, null, true);

                if (UIMessageBox.ShowAsk("数据已导出，是否打开？"))
                {
                    ExcelHelperBase.ExcelOpen(saveFileDialog1.FileName);
                }
            }
            catch (Exception ex)
            {
                FormEx.ShowErrorDialog(this, ex.Message);
            }
        }
        #endregion

        #region 下拉菜单
        /// <summary>
        /// Rebuilds the village, school, grade and class pickers whenever the year text changes.
        /// Only rows with 是否固定户口 equal to "是" and a 户口变动情况 that is null, empty or contains "增加"
        /// supply values.
        /// </summary>
        private void Cbo年份_TextChanged(object sender, EventArgs e)
        {
            // The multi-select text separates the checked years with ";". Every checked year is
            // kept, so the lists offer the values of all of them; none checked leaves them empty.
            var nian = cbo年份.Text.Split(';').Select(x => x.Trim()).ToList();
            try
            {
                #region 将下拉内容保存入列表里

                // Appends every current node, checked or not, to the filter lists;
                // HandleDropdownSelections clears these lists before any search reads them.
                foreach (TreeNode node in cbokanta.Nodes)
                {
                    cantaList.Add(node.Text);
                }
                foreach (TreeNode node in cbo学校.Nodes)
                {
                    xuexiaoList.Add(node.Text);
                }
                foreach (TreeNode node in cbo年级.Nodes)
                {
                    nianjiList.Add(node.Text);
                }
                foreach (TreeNode node in cbo班级.Nodes)
                {
                    banjiList.Add(node.Text);
                }

                #endregion

            }
            catch (Exception )
            {
            }
            // The lists are refilled for the years now checked, not added to the old entries.
            cbokanta.Nodes.Clear();
            cbo学校.Nodes.Clear();
            cbo年级.Nodes.Clear();
            cbo班级.Nodes.Clear();


            // Villages are ordered by 村号, so the picker follows village number rather than name.
            var cantas = db.Queryable<AncardModel>().Distinct()
            .Where(x => x.是否固定户口 == "是" &&
            (x.户口变动情况 == null || x.户口变动情况.Contains("增加") || x.户口变动情况 == "") &&
            nian.Contains(x.数据库年份.ToString()))
            .Select(x => new { 落户村 = x.落户村, 村号 = x.村号 })
            .OrderBy("村号")
            .ToDataTable();
            foreach (DataRow node in cantas.Rows)
            {
                // Blank or whitespace-only values get no node; the width rule here matches the
                // year picker, so a 6-character name widens the dropdown to 120 pixels.
                if (node["落户村"].ToString().Trim() != "")
                {
                    cbokanta.Nodes.Add(node["落户村"].ToString());
                    int w = node["落户村"].ToString().Length;
                    if (w * 20 > cbokanta.DropDownWidth)
                    {
                        cbokanta.DropDownWidth = w * 20;
                    }
                }


            };



            //学校
            var 学校表 = db.Queryable<AncardModel>().Distinct()
            .Where(x => x.是否固定户口 == "是" &&
            (x.户口变动情况 == null || x.户口变动情况.Contains("增加") || x.户口变动情况 == "") &&
            nian.Contains(x.数据库年份.ToString()))
            .Select(x => new { 学区 = x.学区, 就读学校 = x.就读学校 }).OrderBy("学区,就读学校")
            .ToDataTable();
            foreach (DataRow node in 学校表.Rows)
            {
                if (node["就读学校"].ToString().Trim() != "")
                {
                    cbo学校.Nodes.Add(node["就读学校"].ToString());
                    int w = node["就读学校"].ToString().Length;
                    if (w * 20 > cbo学校.DropDownWidth)
                    {
                        cbo学校.DropDownWidth = w * 20;
                    }
                }


            };

            //年级
            var 年级表 = db.Queryable<AncardModel>().Distinct()
            .Where(x => x.是否固定户口 == "是" &&
            (x.户口变动情况 == null || x.户口变动情况.Contains("增加") || x.户口变动情况 == "") &&
            nian.Contains(x.数据库年份.ToString()) && (x.年级 != "" || x.年级 != null))
            .Select(x => new { 年级 = x.年级 }).OrderBy("年级")
            .ToDataTable();

            foreach (DataRow node in 年级表.Rows)
            {
                if (node["年级"].ToString().Trim() != "")
                {
                    cbo年级.Nodes.Add(node["年级"].ToString());
                    int w = node["年级"].ToString().Length;
                    if (w * 20 > cbo年级.DropDownWidth)
                    {
                        cbo年级.DropDownWidth = w * 20;
                    }
                }


            };




            //班级
            var declares1 = new { LIST = new string[3] { "A", "T", "B" } };
            // Classes come only from rows whose 学区 is one of the three listed codes.
            var 班级查询 = db.Queryable<AncardModel>().Distinct()
           .Where(x => declares1.LIST.Contains(x.学区) &&
            x.是否固定户口 == "是" &&
            (x.户口变动情况 == null || x.户口变动情况.Contains("增加") || x.户口变动情况 == "") &&
            nian.Contains(x.数据库年份.ToString()) &&
            (x.班级 != "" || x.班级 != null)).Distinct();

            // Grouping by 班级 gives one row per class, and CAST(班级 AS INTEGER) sorts numerically,
            // so "2" comes before "10", which a text sort would reverse.
            var 班级表 = 班级查询
           .Select(x => new { 班级 = x.班级 })
           .GroupBy(x => new { 班级 = x.班级 })
           .OrderBy("CAST(班级 AS INTEGER)")
           .ToDataTable();

            foreach (DataRow node in 班级表.Rows)
            {
                if (node["班级"].ToString().Trim() != "")
                {
                    cbo班级.Nodes.Add(node["班级"].ToString());
                    int w = node["班级"].ToString().Length;
                    if (w * 20 > cbo班级.DropDownWidth)
                    {
                        cbo班级.DropDownWidth = w * 20;
                    }
                }


            };
        }
        #endregion

        #region 分页
        /// <summary>
        /// Fetches the pager's current page of the query field and binds it to the grid, also
        /// updating the page count and total shown by the pager.
        /// </summary>
        private void 分页控件1_PageChanged(object sender, EventArgs e)
        {
            this.ShowProcessForm(200, true);

            int totals = 0;
            // Returns only the rows of the requested page and writes the total row count and page
            // count into totals and totalPage.
            DataTable dt = query.ToDataTablePage(分页控件1.CurrentPage, 分页控件1.PageSize, ref totals, ref totalPage);

            分页控件1.TotalPages = totalPage;

            分页控件1.Count = totals;

            // recordNo is the last record number on this page, capped at the total: with page 3,
            // page size 20 and 45 rows it is 45, not 60.
            int recordNo = 分页控件1.CurrentPage * 分页控件1.PageSize;
            if (recordNo > totals) recordNo = totals;
            // Overwrites ID with running numbers across pages; in the example above, loop values
            // 40 to 44 set rows 0 to 4 of the page to IDs 41 to 45.
            if (dt.Columns.Contains("ID"))
            {
                for (int i = 分页控件1.CurrentPage * 分页控件1.PageSize - 分页控件1.PageSize; i < recordNo; i++)
                {
                    dt.Rows[i - (分页控件1.CurrentPage * 分页控件1.PageSize - 分页控件1.PageSize)]["ID"] = i + 1;
                }
            }
            分页控件1.UpdateUI(dgvAncard, dt);
            this.HideProcessForm();
        }
        #endregion

        #region 功能

        //修改表某一行信息
        private void DgvAncard_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Opens a one-field edit dialog for the double-clicked cell's column and writes the
            // new value back to every record with the same 身份证号码 and 数据库年份.
            if (dgvAncard.RowCount <= 1) return;// 判断查询返回数量  

            DataRow dr = (dgvAncard.Rows[dgvAncard.CurrentRow.Index].DataBoundItem as DataRowView).Row;// 获取到行  

            if (dr == null)
            {
                FormEx.ShowErrorTip(this, "选择无效", 1000);
                return;
            }

            var data = dr[dgvAncard.CurrentCell.ColumnIndex];
            var column = dr.Table.Columns[dgvAncard.CurrentCell.ColumnIndex];
            db.Queryable<AncardModel>().Where(x => x.身份证号码 == dr["身份证号码"].ToString() && x.数据库年份 == dr["数据库年份"].ObjToInt()).ToList();

            UIEditOption edit = new UIEditOption();
            // The editor is chosen by the column's .NET type: text, date or integer; any other
            // type falls back to a text editor.
            switch (dr.Table.Columns[dgvAncard.CurrentCell.ColumnIndex].DataType.ToString())
            {
                case "System.String":
                    edit.AddText(column.ColumnName, column.ColumnName, dr[column.ColumnName].ToString(), false, true);
                    break;
                case "System.DateTime":
                    edit.AddDate(column.ColumnName, column.ColumnName, dr[column.ColumnName].ObjToDate(), true, true);
                    break;
                case "System.Int32":
                    edit.AddInteger(column.ColumnName, column.ColumnName, dr[column.ColumnName].ObjToInt(), true, true);
                    break;
                default:
                    edit.AddText(column.ColumnName, column.ColumnName, dr[column.ColumnName].ToString(), false, true);
                    break;
            }

            UIEditForm ef = new UIEditForm(edit) { Text = "编辑" };

            ef.ShowDialog();

            if (ef.IsOK)
            {
                var val = ef[column.ColumnName];

                // Compares as strings, so an unchanged value ends here without a database write.
                if (val.ToString() == data.ToString())
                {
                    FormEx.ShowWarningTip(this, "内容未修改", 1000);
                    return;
                }


                // The column name is passed as a string to SetColumns, so it must match the
                // AncardModel column; on success the current page is reloaded to show the new
                // value.
                if (db.Updateable<AncardModel>().SetColumns(column.ColumnName, val).Where(x => x.身份证号码 == dr["身份证号码"].ToString() && x.数据库年份 == dr["数据库年份"].ObjToInt()).ExecuteCommandHasChange())
                {
                    FormEx.ShowSuccessTip(this, "修改成功", 1000);
                    分页控件1_PageChanged(sender, e);
                }

                else
                    FormEx.ShowErrorTip(this, "修改失败", 1000);
            }

        }

        #endregion


    }
}
