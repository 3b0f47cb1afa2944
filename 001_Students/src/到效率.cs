/*
 * Lists, imports, adds, edits, deletes and exports absence records (到效率Model rows tied to students
 * by 身份证号码), and builds a per-class attendance-rate table. Every handler shares the one SqlSugar
 * client `db` and calls Sugar.sqlclose when done. Initialize sets the default date range, fills
 * the school filter and creates the absence table if it is missing. 查询 and Btn统计_Click both fill
 * the grid with a DataTable and set `daochu`, which export reuses. A right-click on the grid opens
 * the menu whose edit, delete and export items act on the current row or grid, and adding, editing
 * and deleting all finish by calling 查询 to refresh the list.
 */
using SqlSugar;
using SqlSugar.Extensions;
using StudentsDAL;
using StudentsDAL.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Sunny.UI;


namespace Students
{
    public partial class 到效率 : UIPage
    {
        /// <summary>
        /// Sheet and default file name for export, set by whichever of 查询 or Btn统计_Click last
        /// filled the grid, so an export is labelled after the view it holds.
        /// </summary>
        string daochu;
        readonly SqlSugarClient db = Sugar.Sqlite();
        public 到效率()
        {
            InitializeComponent();
        }
        private void Btn查询_Click(object sender, EventArgs e)
        {
            查询();
        }
        /// <summary>
        /// Fills the grid with absence rows for the chosen school and date range, or shows the
        /// error and leaves the grid empty.
        /// </summary>
        private void 查询()
        {

            Dgv到效率.DataSource = null;
            daochu = "未到校学生花名册";
            // Left join from students; the date filter below is on t2.时间, so students with no
            // absence record in the range (NULL 时间) drop out and only absence rows are listed.
            var r = db.Queryable<学生Model>().LeftJoin<到效率Model>((t1, t2) => t1.身份证号码 == t2.身份证号码);
            // The "请选择学校" placeholder row that Initialize puts at index 0 counts as no school
            // filter, so every school is listed.
            if (!string.IsNullOrEmpty(Cbo学校.Text) && Cbo学校.Text != "请选择学校")
            {
                r = r.Where(i => i.学校名称 == Cbo学校.Text);
            }
            // The returned query is not kept, but the query changes in place, so the date range
            // applies as well as the school filter.
            r.Where((t1, t2) => t2.时间.Date <= DateTime.Parse(DtimeEnd.Value.ToString()).Date && t2.时间.Date >= DateTime.Parse(DtimeStart.Value.ToString()).Date);
            try
            {
                //var data为查出的新的table表

                var data = r.Select((t1, t2) => new { t2.ID, t1.学校名称, t1.年级, t1.班级, t1.姓名, t2.身份证号码, t1.性别, t1.住址, t2.类别, t2.原因, t2.时间 }).OrderBy("时间").ToDataTable();
                // The ID column is overwritten with a 1-based row number (first row 1, second 2),
                // so the grid's ID is only a display sequence; delete and edit find records by
                // 身份证号码 and date instead.
                for (int i = 0; i < data.Rows.Count; i++)
                {
                    data.Rows[i]["ID"] = i + 1;
                }
                Dgv到效率.DataSource = data;
            }
            catch (Exception ex)
            {

                UIMessageBox.ShowError(ex.Message);
            }
            finally
            {
                Sugar.sqlclose();
            }
        }

        /// <summary>
        /// Reads an .xlsx file into 到效率Model objects, with MiniExcel mapping the sheet's header row
        /// to properties, then inserts each row that is not already present.
        /// </summary>
        private void Btn数据_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog fileDialog = new OpenFileDialog()
                {
                    Filter = "Excel(2007-2019)|*.xlsx"
                };
                if (fileDialog.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }
                List<到效率Model> studentModels = MiniExcelLibs.MiniExcel.Query<到效率Model>(fileDialog.FileName).ToList();
                foreach (到效率Model dr in studentModels)
                {
                    // A row is skipped when a record for the same ID card exists on the same
                    // calendar day. The check runs after earlier inserts, so if the file has two
                    // rows for one pupil on one day, the first is inserted and the second is
                    // skipped.
                    if (db.Queryable<到效率Model>().Where(x => x.时间.Date == dr.时间.Date && x.身份证号码 == dr.身份证号码).Count() < 1)
                    {
                        db.Insertable(dr).ExecuteCommand();
                    }
                }
                UIMessageBox.ShowSuccess("导入完成!");
            }
            catch (Exception err)
            {
                // Rows inserted before the failure remain.
                UIMessageBox.ShowError(err.Message);
            }
            finally
            {
                Sugar.sqlclose();
            }

        }
        /// <summary>
        /// Writes a one-row sample workbook whose headers are the columns the import reads, then
        /// offers to open it.
        /// </summary>
        private void Lb模板_Click(object sender, EventArgs e)
        {
            SaveFileDialog fileDialog = new SaveFileDialog
            {
                Filter = "Excel 2013-2019|*.xlsx",
                FileName = "到效率模板"
            };
            if (fileDialog.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            string localFilePath = fileDialog.FileName;
            List<Dictionary<string, object>> list = new List<Dictionary<string, object>>
            {
                new Dictionary<string, object>
                {
                   { "姓名","XXXXXX" },
                    {  "身份证号码", "65XXXXXX" },
                    {  "类别", "请假、旷课、病假等等" },
                    {  "原因", "具体原因" },
                    {  "时间", DateTime.Today }
                }
            };
            // The sample row is only an example of each column; the 时间 cell holds today's date.
            ExcelHelperBase.MiniExcelToExcel(localFilePath, list, true, "到效率");
            if (UIMessageBox.ShowAsk("模板已下载，是否打开？"))
            {
                ExcelHelperBase.ExcelOpen(localFilePath);
            }


        }

        /// <summary>
        /// Exports the DataTable currently shown in the grid, absence list or statistics, to an
        /// .xlsx file named after `daochu`.
        /// </summary>
        private void 导出ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Dgv到效率.DataSource == null)
            {
                return;
            }
            // Export needs more than one grid row and a current row bound to data; otherwise a
            // notice is shown and nothing is written.
            if (Dgv到效率.Rows.Count <= 1 || Dgv到效率.CurrentRow == null || Dgv到效率.Rows[Dgv到效率.CurrentRow.Index].DataBoundItem == null)
            {

                UIMessageBox.Show("无数据可以导出！", "提示", UIStyle.Blue);
                return;
            }
            SaveFileDialog fileDialog = new SaveFileDialog
            {
                Filter = "Excel(2007-2019)|*.xlsx",
                FileName = daochu
            };
            if (fileDialog.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            string localFilePath = fileDialog.FileName;
            try
            {
                DataSet ds = new DataSet();
                DataTable dt = (DataTable)Dgv到效率.DataSource;
                dt.TableName = daochu;
                // A copy goes into the DataSet because a DataTable can belong to only one DataSet;
                // adding the bound table itself would make a second export of the same table fail.
                ds.Tables.Add(dt.Copy());
                ExcelHelperBase.ExportByServer(ds, "", localFilePath);
                if (UIMessageBox.Show("导出数据成功！,是否打开", "提示", UIStyle.Blue, UIMessageBoxButtons.OKCancel))
                {
                    // UseShellExecute opens the saved file with whatever program the system
                    // associates with .xlsx.
                    Process process = new Process();
                    process.StartInfo.UseShellExecute = true;
                    process.StartInfo.FileName = localFilePath;
                    process.Start();
                }
            }
            catch (Exception ex)
            {
                UIMessageBox.Show(ex.Message);

            }
            Sugar.sqlclose();
        }

        /// <summary>
        /// Builds the attendance-rate table per school, grade and class over the chosen date range.
        /// </summary>
        private void Btn统计_Click(object sender, EventArgs e)
        {
            Dgv到效率.DataSource = null;
            daochu = "到校率统计";
            var r = db.Queryable<学生Model>();
            if (!string.IsNullOrEmpty(Cbo学校.Text) && Cbo学校.Text != "请选择学校")
            {
                r = r.Where(i => i.学校名称 == Cbo学校.Text);
            }
            try
            {
                // A pupil with records on several days in the range counts once as absent.
                var absent = db.Queryable<到效率Model>().Where(x => x.时间.Date <= DtimeEnd.Value.Date && x.时间.Date >= DtimeStart.Value.Date).Select(x => x.身份证号码).ToList();
                DataTable data = new DataTable();
                data.Columns.Add("学校名称");
                data.Columns.Add("年级");
                data.Columns.Add("班级");
                data.Columns.Add("学生人数", typeof(int));
                data.Columns.Add("未到校人数", typeof(int));
                data.Columns.Add("到校率");
                // Students are loaded into memory, grouped by school, grade and class, and the
                // groups sorted in that key order.
                foreach (var g in r.ToList().GroupBy(x => new { x.学校名称, x.年级, x.班级 }).OrderBy(g => g.Key.学校名称).ThenBy(g => g.Key.年级).ThenBy(g => g.Key.班级))
                {
                    // Each group has at least one student, so count is never zero and the division
                    // below is safe.
                    int count = g.Count();
                    int miss = g.Count(x => absent.Contains(x.身份证号码));
                    // Rate = (students − absent) × 100 / students, two decimals plus "%"; for
                    // example 40 students with 3 absent gives 37 × 100.0 / 40 = "92.50%".
                    data.Rows.Add(g.Key.学校名称, g.Key.年级, g.Key.班级, count, miss, ((count - miss) * 100.0 / count).ToString("0.00") + "%");
                }
                Dgv到效率.DataSource = data;
            }
            catch (Exception ex)
            {
                UIMessageBox.ShowError(ex.Message);
            }
            finally
            {
                Sugar.sqlclose();
            }
        }

        /// <summary>
        /// Runs when the page initializes: sets the date range, loads the school list and ensures
        /// the absence table exists.
        /// </summary>
        private void 到效率_Initialize(object sender, EventArgs e)
        {
            // Default range is one calendar month back from today through today.
            DtimeStart.Value = DateTime.Today.AddMonths(-1);
            DtimeEnd.Value = DateTime.Today;
            // Distinct school names from the student table; the placeholder row is inserted at
            // index 0 and selected so the page starts unfiltered.
            var dt = db.Queryable<学生Model>().Distinct().Select(x => new { x.学校名称 }).ToDataTable();
            // With no students the combo gets no data source and stays empty.
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.NewRow();
                dr["学校名称"] = "请选择学校";
                dt.Rows.InsertAt(dr, 0);
                Cbo学校.DataSource = dt;
                Cbo学校.DisplayMember = "学校名称";
                Cbo学校.ValueMember = "学校名称";
                Cbo学校.SelectedIndex = 0;
            }
            try
            {
                // Creates the 到效率 table from the model when it is missing, so the later queries
                // and inserts have a table to use.
                if (!db.DbMaintenance.IsAnyTable("到效率", false))
                {
                    _ = db.CodeFirst.InitTables(typeof(到效率Model));
                }
            }
            catch (Exception ex)
            {
                UIMessageBox.ShowError(ex.Message);
            }
            Sugar.sqlclose();
        }

        /// <summary>
        /// On a right-click over a data row, makes that row the target of the context menu and
        /// shows the menu at the cursor; header clicks (row index −1) and left clicks do nothing.
        /// </summary>
        private void Dgv到效率_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (Dgv到效率.DataSource == null)
            {
                return;
            }
            if (e.Button == MouseButtons.Right)
            {
                if (e.RowIndex >= 0)
                {
                    // An unselected row replaces the current selection; an already selected row
                    // keeps a multi-row selection intact.
                    if (!Dgv到效率.Rows[e.RowIndex].Selected)
                    {
                        Dgv到效率.ClearSelection();
                        Dgv到效率.Rows[e.RowIndex].Selected = true;
                    }
                    // The current cell moves only with a single selection, and the edit and delete
                    // items act on the current row.
                    if (Dgv到效率.SelectedRows.Count == 1)
                    {
                        Dgv到效率.CurrentCell = Dgv到效率.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    }
                    右键.Show(Control.MousePosition.X, Control.MousePosition.Y);
                }
            }

        }

        /// <summary>
        /// Shows an input form for ID card, category, reason and date, and inserts one absence
        /// record when the form is confirmed.
        /// </summary>
        private void Btn添加_Click(object sender, EventArgs e)
        {
            try
            {
                var edit = new UIEditOption()
                {
                    AutoLabelWidth = true,
                    Text = "未到校学生"
                };
                edit.AddText("身份证号码", "身份证号码", null, true);
                string[] list = { "旷课", "请假", "病假", "临时病假", "长期病假", "其他" };
                edit.AddCombobox("类别", "类别", list);
                edit.AddText("原因", "原因", null, true);
                edit.AddDate("时间", "时间", DateTime.Today.Date);
               
                UIEditForm frm = new UIEditForm(edit);
                frm.Render();


                // Frm_CheckedData is attached as the form's data check, so ID-card validation runs
                // before the form's input is accepted.
                frm.CheckedData += Frm_CheckedData;
                _ = frm.ShowDialog();
                到效率Model info = new 到效率Model();
                if (frm.IsOK)
                {
                    // The category combobox returns an index into `list`.
                    string name = list[(int)frm["类别"]];

                    // For "其他" the user types a custom category; if that dialog is cancelled, the
                    // category stays "其他".
                    if (name == "其他")
                    {
                        if (UIInputDialog.ShowInputStringDialog(ref name, UIStyle.Blue, false, "请输入类别", true, 1000))
                        {
                            name = name.Trim();
                        }
                    }
                    info.身份证号码 = frm["身份证号码"].ToString();
                    info.类别 = name;
                    info.原因 = frm["原因"].ToString();
                    info.时间 = frm["时间"].ObjToDate();
                    // Inserts only when no record has the same ID card and exactly the same 时间
                    // value.
                    if (db.Queryable<到效率Model>().Where(x => x.时间 == info.时间 && x.身份证号码 == info.身份证号码).Count() < 1)
                    {
                        if (db.Insertable(info).ExecuteCommand() > 0)
                        {
                            FormEx.ShowSuccessTip(this, "添加成功!", 1000, true);
                        }
                        else
                        {
                            FormEx.ShowSuccessTip(this, "添加失败!", 1000, true);
                        }
                    }
                    else
                    {
                        FormEx.ShowErrorTip(this, "请勿重复添加!", 1000, true);
                    }
                }
                // The list is refreshed whether the form was confirmed or cancelled.
                查询();
                frm.Dispose();
            }
            catch (Exception ex)
            {
                UIMessageBox.ShowError(ex.Message);

            }
            
        }

        /// <summary>
        /// Accepts the form only when the ID card passes Tools.IdCard and matches an existing
        /// student; otherwise it focuses or warns and returns false. Used by both add and edit.
        /// </summary>
        private bool Frm_CheckedData(object sender, UIEditForm.EditFormEventArgs e)
        {
            string idCard = e.Form["身份证号码"].ToString().Trim();
            if (!Tools.IdCard(idCard))
            {
                e.Form.SetEditorFocus("身份证号码");
                FormEx.ShowWarningTip(this, "身份证号码不正确，请重新输入", 1000, true);
                return false;
            }
            if (!db.Queryable<学生Model>().Where(x => x.身份证号码 == idCard).Any())
            {
                FormEx.ShowErrorTip(this, "在校生中没有此身份证号码，请检查身份证好是否正确!", 1000, true);
                return false;
            }
            return true;
        }

        /// <summary>
        /// After confirmation, deletes every record of the current row's pupil on that row's
        /// calendar day, then refreshes the list.
        /// </summary>
        private void 删除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (Dgv到效率.DataSource == null)
                {
                    return;
                }
                if (Dgv到效率.Rows[Dgv到效率.CurrentRow.Index].DataBoundItem == null)
                {

                    UIMessageBox.Show("选择无效，请重新选择", "提示", UIStyle.Blue);
                    return;
                }
                if (Dgv到效率.Rows.Count <= 1 || Dgv到效率.CurrentRow == null)
                {
                    UIMessageBox.Show("请选择学生");
                    return;
                }

                if (UIMessageBox.Show("确定要删除此信息吗？", "删除提示", UIStyle.Blue, UIMessageBoxButtons.OKCancel, true))
                {
                    // The grid is bound to a DataTable, so each row's DataBoundItem is a
                    // DataRowView and its Row gives the underlying values.
                    DataRow dr = ((DataRowView)Dgv到效率.Rows[Dgv到效率.CurrentRow.Index].DataBoundItem).Row;
                    string cardid = dr["身份证号码"].ToString();
                    DateTime time = dr["时间"].ObjToDate();
                    // Matching is by ID card plus calendar day because the grid's ID column is
                    // only a row number.
                    var list = db.Queryable<到效率Model>().Where(x => x.身份证号码 == cardid && x.时间.Date == time.Date).ToList();

                    if (db.Deleteable(list).ExecuteCommandHasChange())
                    {
                        FormEx.ShowSuccessTip(this, "删除成功", 1000, true);
                    }
                    else
                    {
                        FormEx.ShowErrorTip(this, "删除失败!", 1000, true);
                    }

                }
                查询();
            }
            catch (Exception ex)
            {
                FormEx.ShowErrorTip(this, ex.Message, 1000, true);

            }

        }

        /// <summary>
        /// Loads the record for the current row's ID card and day, shows it in an edit form with
        /// the category preselected, and saves the changes to the first matching record.
        /// </summary>
        private void 编辑ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (Dgv到效率.DataSource == null)
                {
                    return;
                }
                if (Dgv到效率.Rows[Dgv到效率.CurrentRow.Index].DataBoundItem == null)
                {

                    UIMessageBox.Show("选择无效，请重新选择", "提示", UIStyle.Blue);
                    return;
                }
                if (Dgv到效率.Rows.Count <= 1 || Dgv到效率.CurrentRow == null)
                {
                    UIMessageBox.Show("请选择学生");
                    return;
                }
                DataRow dr = ((DataRowView)Dgv到效率.Rows[Dgv到效率.CurrentRow.Index].DataBoundItem).Row;
                // list[0] is the record that gets edited; the lookup uses the same ID-card-and-day
                // key as delete.
                List<到效率Model> list = db.Queryable<到效率Model>().Where(x => x.身份证号码 == dr["身份证号码"].ObjToString() && x.时间.Date == dr["时间"].ObjToDate().Date).ToList();
                var uiEdit = new UIEditOption() { AutoLabelWidth = true, Text = "编辑" };
                uiEdit.AddText("姓名", "姓名", dr["姓名"].ToString(), true, false);
                uiEdit.AddText("身份证号码", "身份证号码", list[0].身份证号码, true, false);
                string[] 类别列表 = { "旷课", "请假", "病假", "临时病假", "长期病假", "其他" };
                int 类别序号 = -1;
                // 类别序号 ends at the matching index; if the stored category is not in the list (a
                // custom "其他" value), the loop runs to the end and 类别序号 becomes the last index,
                // which is "其他".
                foreach (string item in 类别列表)
                {
                    类别序号++;
                    if (item == list[0].类别)
                    {
                        break;
                    }
                }
                uiEdit.AddCombobox("类别", "类别", 类别列表, 类别序号, true);
                uiEdit.AddText("原因", "原因", list[0].原因, true);
                uiEdit.AddDate("时间", "时间", list[0].时间, true, false);

                UIEditForm frm = new UIEditForm(uiEdit);
                frm.Render();
                //检查数据
                frm.CheckedData += Frm_CheckedData;
                _ = frm.ShowDialog();
                if (frm.IsOK)
                {
                    // The combobox index maps back into 类别列表, and "其他" again prompts for custom
                    // text.
                    string name = 类别列表[(int)frm["类别"]];
                    if (name == "其他")
                    {
                        if (UIInputDialog.ShowInputStringDialog(ref name, UIStyle.Blue, false, "请输入类别", true, 1000))
                        {
                            name = name.Trim();
                        }
                    }
                    // The same-day duplicate check runs only when the date changes, since with an
                    // unchanged date it would find the record being edited.
                    if (list[0].时间.Date != frm["时间"].ObjToDate().Date)
                    {
                        string newCard = frm["身份证号码"].ToString();
                        DateTime newTime = frm["时间"].ObjToDate();
                        if (db.Queryable<到效率Model>().Where(x => x.身份证号码 == newCard && x.时间.Date == newTime.Date).Any())
                        {
                            FormEx.ShowErrorTip(frm, "无法在同一天写入两天记录", 2000, true);
                            return;
                        }
                    }


                    // Changes are written to list[0], and the whole list is passed to Updateable.
                    list[0].身份证号码 = frm["身份证号码"].ToString();
                    list[0].类别 = name;
                    list[0].原因 = frm["原因"].ToString();
                    list[0].时间 = frm["时间"].ObjToDate();
                    if (db.Updateable(list).ExecuteCommandHasChange())
                    {
                        FormEx.ShowSuccessTip(this, "编辑成功!", 1000, true);
                    }
                    else
                    {
                        FormEx.ShowErrorTip(this, "编辑失败!", 1000, true);
                    }

                }
                frm.Dispose();
                // Refreshes the absence list after the form closes, whether or not anything
                // changed.
                查询();
            }

            catch (Exception ex)
            {
                FormEx.ShowErrorTip(this, ex.Message, 1000, true);

            }

        }
    }
}
