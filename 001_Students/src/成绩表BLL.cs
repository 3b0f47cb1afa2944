/*
 * A Sunny.UI page that keeps a 成绩表 table in a SQLite database through SqlSugar. It imports scores
 * from an Excel sheet, adding one decimal column per subject, and rebuilds each row's 合计. It can
 * also export a template or the whole table, browse the table page by page with filters, write
 * per-class statistics workbooks and produce NPOI report cards. The shared `query` field is built
 * by the search button and run by the pager handler. The first six stored columns are fixed
 * fields, so subject columns start at index 6. 计算合计 and the home tab's subject list both depend on
 * that layout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using MiniExcelLibs;
using NPOI.SS.UserModel;
using SqlSugar.Extensions;
using Sunny.UI;

namespace Students
{
    /// <summary>
    /// 成绩表查看类
    /// </summary>
    public class 成绩表BLL : UIPage
    {

        #region  参数


        /// <summary>
        /// Value of a grid cell when editing starts. CellEndEdit compares the edited value with it
        /// to ignore unchanged edits, and writes it back when the user declines the change.
        /// </summary>
        private object cellTempvalue;
        /// <summary>
        /// Filled by reference from ToDataTablePage on every page load, then pushed to the pager as
        /// its page count.
        /// </summary>
        int totalPage;

        #endregion
        /// <summary>
        /// The query the pager runs on each page change. The initializer gives an unfiltered query
        /// over 成绩表, and SchoolFind_Click replaces it with a filtered one. Every page after that
        /// comes from whatever query was set last.
        /// </summary>
        SqlSugar.ISugarQueryable<dynamic> query = StudentsDAL.Sugar.Sqlite().Queryable<dynamic>().AS("成绩表");

        public 成绩表BLL()
        {
            InitializeComponent();
        }

        #region  成绩表事件
        /// <summary>
        /// Builds the 成绩表 tab at run time as a one-column, three-row layout: search box on top,
        /// grid in the middle, pager at the bottom. It then loads the first page.
        /// </summary>
        private void 成绩表_Load(object sender, EventArgs e)
        {
            TableLayoutPanel tableLayout = new TableLayoutPanel();
            tableLayout.SuspendLayout();
            tableLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayout.ColumnCount = 1;
            tableLayout.RowCount = 3;
            // Percent rows share the height in proportion to their values, here 20:100:8 out of
            // 128. The grid gets about 100/128 ≈ 78% and the pager about 6%.
            tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8F));

            //控件填充
            groupBox1.Dock = DockStyle.Fill;
            // Adding a control to another Controls collection takes it out of its old parent, so
            // groupBox1 leaves the tab page and goes into the layout.
            tableLayout.Controls.Add(groupBox1, 0, 0);
            dgv成绩表.Dock = DockStyle.Fill;
            tableLayout.Controls.Add(dgv成绩表, 0, 1);
            // The pager was docked on the page itself in InitializeComponent. This moves it into
            // the layout's bottom row, under the tab.
            分页控件1.Dock = DockStyle.Fill;//分页控件底层
            tableLayout.Controls.Add(分页控件1, 0, 2);
            tableLayout.ResumeLayout();
            this.tab成绩表.Controls.Add(tableLayout);

            // The school, grade, class ordering is requested on the shared query before the first
            // page is read.
            query.OrderBy("学校名称,年级,班级");
            // Calls the pager handler directly to show page 1 with the default query.
            分页控件1_PageChanged(sender, e);

        }

        /// <summary>
        /// 导入成绩
        /// </summary>
        private void Btn导入成绩_Click(object sender, EventArgs e)
        {
            // The stopwatch starts only after the file is free, so the time shown covers reading
            // the sheet, the column work and the bulk copy.
            Stopwatch sw = new Stopwatch();
            using (var exSugar = StudentsDAL.Sugar.Sqlite())
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = "Excel(2007-2019)|*.xlsx";
                // Cancelling the file dialog leaves the database untouched.
                if (openFileDialog.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }
                // Declining this prompt stops the whole import, not only the clearing. The import
                // only runs against a freshly rebuilt table.
                if (!UIMessageBox.Show("是否需要清空数据库", "提示", UIStyle.Blue, UIMessageBoxButtons.OKCancel))
                {
                    return;
                }
                else
                {
                    // Dropping and recreating from 成绩表Model leaves only the model's columns.
                    // Subject columns from a previous import disappear, and the sheet's own
                    // columns are added back below.
                    if (exSugar.DbMaintenance.IsAnyTable("成绩表"))
                    {
                        exSugar.DbMaintenance.DropTable("成绩表");
                    }
                    exSugar.CodeFirst.InitTables<StudentsDAL.Models.成绩表Model>();
                }
                UIFormServiceHelper.ShowWaitForm(this, "正在导入【成绩表】,请稍候...");
                // Loops while the file is locked. Each pass shows an error dialog, so the user
                // closes the file in the other program and then dismisses the dialog to retry.
                while (StudentsDAL.ExcelHelperBase.FileIsOpen(openFileDialog.FileName))
                {
                    FormEx.ShowErrorDialog(this, "文件已被其它程序锁定：" + openFileDialog.FileName);//弹窗等候，关闭文件
                }
                sw.Start();
                DataTable dt = StudentsDAL.ExcelHelperBase.ExcelToTable(openFileDialog.FileName);

                //数据修改
                foreach (DataColumn item in dt.Columns)
                {
                    // Blank or whitespace-only cells become DBNull so they are stored as NULL, and
                    // string cells are trimmed. For example, "  张三 " becomes "张三" and "   "
                    // becomes NULL. Values that are not strings are left as they are.
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (dr[item].ToString().Trim() == "")
                        {
                            dr[item] = DBNull.Value;
                        }
                        else
                        {
                            if (dr[item].GetType() == typeof(string))
                            {
                                dr[item] = dr[item].ToString().Trim();
                            }
                        }

                    }
                    // Each sheet column other than 合计 that the table lacks is added as a decimal
                    // column. A sheet with 语文 and 数学 after the fixed fields therefore gains two
                    // subject columns. This runs once per column, after that column's cells are
                    // cleaned.
                    if (item.ColumnName != "合计")
                    {
                        if (!exSugar.DbMaintenance.IsAnyColumn("成绩表", item.ColumnName))
                        {
                            var addinfo = new SqlSugar.DbColumnInfo() { DbColumnName = item.ColumnName, DataType = "decimal" };
                            exSugar.DbMaintenance.AddColumn("成绩表", addinfo);//明细字段添加进去
                        }
                    }
                }
                try
                {
                    if (dt.Columns.Contains("合计"))
                    {
                        // The sheet's own 合计 is dropped before the bulk copy. The total is rebuilt
                        // from the stored scores by 计算合计, so a hand-edited total in the sheet
                        // is never kept.
                        dt.Columns.Remove("合计");
                    }
                    // rows is the count the bulk copy reports, and the success message shows it.
                    int rows = exSugar.Fastest<DataTable>().AS("成绩表").BulkCopy(dt);
                    // Adds 合计 back if it is missing and rewrites every row with its total, so this
                    // must follow the bulk copy.
                    计算合计();
                    UIFormServiceHelper.HideWaitForm(this);
                    FormEx.ShowSuccessDialog(this, "提示", $"【成绩表】成功导入了： {rows} 行数据,用时：{sw.Elapsed.TotalSeconds:0.00}秒。");
                    // Refreshes the home tab's subject and school lists so the newly added subject
                    // columns and schools can be picked for statistics.
                    Tb首页_Enter(sender, e);
                }
                catch (Exception ex)
                {
                    // On failure the message is shown and the method returns, but the finally
                    // block still runs.
                    FormEx.ShowErrorDialog(this, "导入失败" + ex.Message);
                    return;
                }
                finally
                {
                    // Runs on success and on failure: the table is released, the connection closed
                    // and the wait form hidden either way.
                    dt.Dispose();
                    exSugar.Dispose();
                    exSugar.Close();
                    UIFormServiceHelper.HideWaitForm(this);
                    Program.ClearMemory();
                }

            }
        }
        /// <summary>
        /// 下载模板
        /// </summary>

        private void 导出模板_Click(object sender, EventArgs e)
        {
            using (var exSugar = StudentsDAL.Sugar.Sqlite())
            {

                // Removing 合计 from the stored table keeps it out of the template. The column stays
                // absent until 计算合计 runs again, at the next import or cell edit.
                if (exSugar.DbMaintenance.IsAnyColumn("成绩表", "合计"))//如果基本信息有合计，删除
                {
                    exSugar.DbMaintenance.DropColumn("成绩表", "合计");
                }
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "Excel(2007-2013)|*.xlsx";
                saveFileDialog.FileName = "成绩表模板";

                System.Windows.Forms.DialogResult dr = saveFileDialog.ShowDialog();
                if (dr == DialogResult.Cancel)
                {
                    return;
                }
                string newpath = saveFileDialog.FileName;
                // The condition 1=3 is never true, so the result has every column of 成绩表 and no
                // rows. That gives a header-only sheet.
                DataTable dt = exSugar.Queryable<dynamic>().AS("成绩表").Where("1=3").ToDataTable();
                // Writes with a header row on a sheet named 成绩表. The file type comes from the
                // extension, and the last argument allows an existing file to be overwritten.
                MiniExcel.SaveAs(newpath, dt, true, "成绩表", ExcelType.UNKNOWN, null, true);
                if (UIMessageBox.Show("模板导出成功！,是否打开", "提示", UIStyle.Blue, UIMessageBoxButtons.OKCancel))
                {
                    // With shell execute the file opens in whatever program is registered for
                    // .xlsx.
                    Process ps = new Process();
                    ps.StartInfo.UseShellExecute = true;
                    ps.StartInfo.FileName = newpath;
                    ps.Start();
                }

            }
        }

        /// <summary>
        /// 成绩表-合计
        /// </summary>

        private void 计算合计()
        {
            using (var exSugar = StudentsDAL.Sugar.Sqlite())
            {
                // Creates 合计 as a decimal column on first use, so the total has somewhere to go
                // after a fresh import.
                if (!exSugar.DbMaintenance.IsAnyColumn("成绩表", "合计"))
                {
                    var addcountCol = new SqlSugar.DbColumnInfo() { DbColumnName = "合计", DataType = "decimal" };
                    exSugar.DbMaintenance.AddColumn("成绩表", addcountCol);//添加新的"合计"列
                }
                // Reads the whole table into memory. Totals are computed here and the table is
                // written back as a whole, not updated row by row.
                var dt = exSugar.Queryable<dynamic>().AS("成绩表").ToDataTable();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    decimal total = 0;
                    // Column 6 is the first subject column. NULL cells, the 合计 column itself and
                    // -1 are skipped; the report card prints -1 as 缺考. For example, 语文 90, 数学 -1
                    // and 英语 NULL give 合计 90.
                    for (int col = 6; col < dt.Columns.Count; col++)
                    {
                        var dtcolname = dt.Columns[col].ColumnName.ToString();
                        if (dt.Rows[i][col] != DBNull.Value && dtcolname != "合计"
                            && dt.Rows[i][col].ObjToDecimal() != -1)
                        {
                            total += dt.Rows[i][col].ObjToDecimal();
                        }
                    }
                    dt.Rows[i]["合计"] = total;
                }
                // An empty table returns before the truncate, so nothing is rewritten and no tip
                // appears.
                if (dt.Rows.Count < 1)
                {
                    return;
                }
                // Every row is deleted and the in-memory table, now carrying totals, is bulk
                // copied back in one pass.
                exSugar.DbMaintenance.TruncateTable("成绩表");
                var rows = exSugar.Fastest<DataTable>().AS("成绩表").BulkCopy(dt);
                if (rows < 0)
                {
                    UIMessageBox.ShowError("导入失败！");
                }
                FormEx.ShowSuccessTip(this, $"已导入{rows}条数据");
            }
        }

        /// <summary>
        /// 成绩表
        /// </summary>
        private static void 成绩导出()
        {
            using (var exSugar = StudentsDAL.Sugar.Sqlite())
            {
                // The table is read before the save dialog opens, so even a cancelled export has
                // loaded every row.
                var dt = exSugar.Queryable<dynamic>().AS("成绩表").ToDataTable();
                #region  导出文件

                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "Excel(2007-2019)|*.xlsx";
                System.Windows.Forms.DialogResult dr = saveFileDialog.ShowDialog();
                if (dr == DialogResult.Cancel)
                {
                    return;
                }
                string newpath = saveFileDialog.FileName;
                // Exports every stored column, 合计 included, with a header row, overwriting an
                // existing file.
                MiniExcel.SaveAs(newpath, dt, true, "成绩表", ExcelType.UNKNOWN, null, true);
                if (UIMessageBox.Show("成绩表导出成功！,是否打开", "提示", UIStyle.Blue, UIMessageBoxButtons.OKCancel))
                {
                    Process ps = new Process();
                    ps.StartInfo.UseShellExecute = true;
                    ps.StartInfo.FileName = newpath;
                    ps.Start();
                }
                #endregion
                exSugar.Close();
                exSugar.Dispose();
            }
        }

        /// <summary>
        /// 本地成绩表导出
        /// </summary>
        private void Btn成绩导出_Click(object sender, EventArgs e)
        {
            成绩导出();
        }


        /// <summary>
        /// 成绩表“成绩表”项
        /// </summary>
        /// 
        private void Tab成绩表_Click(object sender, EventArgs e)
        {
            // Bound to the tab's Enter event. It refills the school combo with the distinct 学校名称
            // values each time the tab is entered.
            using (var exSugar = StudentsDAL.Sugar.Sqlite())
            {
                DataTable dt = exSugar.Queryable<StudentsDAL.Models.成绩表Model>().Distinct().Select(x => x.学校名称).ToDataTable();
                // A placeholder row at index 0 reads 请选择学校. SchoolFind_Click treats it as no
                // school filter, and 重置 returns to it.
                DataRow row = dt.NewRow();
                row["学校名称"] = "请选择学校";
                dt.Rows.InsertAt(row, 0);
                cboSchool.DataSource = dt;
                cboSchool.DisplayMember = "学校名称";
                cboSchool.ValueMember = "学校名称";
                cboSchool.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        private void SchoolFind_Click(object sender, EventArgs e)
        {
            // Builds a new query from the search boxes, joining every non-empty box with AND, then
            // reloads from page 1.
            try
            {

                string xuexiao = cboSchool.Text; //学校名称
                string grade = textGrade.Text;//年级
                string banji = textClass.Text;
                string name = textName.Text;//学生姓名
                string sfz = textID.Text;//身份证号
                // A new search starts at page 1, as the page of an earlier result may not exist.
                分页控件1.CurrentPage = 1;
                // A fresh query replaces the old one, so filters from an earlier search never pile
                // up.
                query = StudentsDAL.Sugar.Sqlite().Queryable<dynamic>().AS("成绩表");
                #region
                if (!string.IsNullOrEmpty(xuexiao) && xuexiao != "请选择学校")
                {
                    // School, grade and class must match exactly. The values are bound as
                    // parameters, not spliced into the SQL.
                    query = query.Where("学校名称= @school", new { school = xuexiao });
                }
                if (!string.IsNullOrEmpty(grade))
                {
                    query = query.Where("年级= @grade", new { grade = grade });
                }
                if (!string.IsNullOrEmpty(banji))
                {
                    query = query.Where("班级= @banji", new { banji = banji });
                }
                if (!string.IsNullOrEmpty(name))
                {
                    // Name and ID number match anywhere in the text. Searching 张 finds every name
                    // that contains 张.
                    query = query.Where("姓名 like @name", new { name = "%" + name + "%" });
                }
                if (!string.IsNullOrEmpty(sfz))
                {
                    query = query.Where("身份证号码 like @sfz", new { sfz = "%" + sfz + "%" });
                }
                query.OrderBy("学校名称,年级,班级");
            #endregion
                分页控件1_PageChanged(sender, e);


            }
            catch (Exception ex)
            {
                // Any failure is shown in a message box. ClearMemory runs after the try either
                // way.
                UIMessageBox.Show(ex.Message);
            }
            Program.ClearMemory();
        }
        #endregion



        #region  首页
        /// <summary>
        /// 统计分析
        /// </summary>
        private void Btn统计_Click(object sender, EventArgs e)
        {
            // Works out the schools and subjects from the two combos, then writes one statistics
            // workbook per school with one table per subject.
            try
            {
                string 学校 = cbo学校.Text;
                string 学科 = cbo学科.Text;
                string saveName = "";
                List<string> schoolName = new List<string>();
                List<string> tableName = new List<string>();
                // An empty choice is shown as 全部 and handled as all items from then on. The
                // branches below read the combo text, not the local variables.
                if (学科 == null || 学科 == "")
                {
                    cbo学科.TextBox.Text = "全部";
                }
                if (学校 == null || 学校 == "")
                {
                    cbo学校.TextBox.Text = "全部";
                }
                // 全部 expands to every school item except 全部 itself. The list comes from
                // Tb首页_Enter, so it reflects the last refresh.
                if (cbo学校.TextBox.Text == "全部")
                {
                    for (int i = 0; i < cbo学校.Items.Count; i++)
                    {
                        if (cbo学校.Items[i].ToString() != "全部")
                        {
                            schoolName.Add(cbo学校.Items[i].ToString());
                        }
                    }
                }
                else
                {
                    schoolName.Add(学校);
                }
                if (cbo学科.TextBox.Text == "全部")
                {
                    for (int i = 0; i < cbo学科.Items.Count; i++)
                    {
                        if (cbo学科.Items[i].ToString() != "全部")
                        {
                            tableName.Add(cbo学科.Items[i].ToString());
                        }
                    }
                }
                else
                {
                    tableName.Add(学科);
                }
                // Both lists are empty when the home tab was filled from a table with no data.
                if (schoolName.Count < 1 || tableName.Count < 1)
                {
                    UIMessageBox.ShowError("请确认成绩表");
                    return;
                }
                // More than one school means a folder is chosen and each school's file is named
                // "<school>.xlsx" there. A single school gets a save dialog instead.
                if (schoolName.Count > 1)
                {
                    FolderBrowserDialog folder = new FolderBrowserDialog() { Description = "请选择文件输出目录" };
                    if (folder.ShowDialog() == DialogResult.OK)
                    {
                        // The wait form appears only after a folder is chosen, so cancelling
                        // leaves nothing to hide.
                        UIFormServiceHelper.ShowWaitForm(this, "系统正在处理中，请稍候...");
                        saveName = folder.SelectedPath + "\\";
                    }
                    else
                    {
                        return;
                    }

                    foreach (string item in schoolName)
                    {
                        var data = 统计过程(item, tableName);
                        var savepath = saveName + item.ToString() + ".xlsx";
                        var isbool = true;
                        // Deletes an existing output file first. If the delete throws because the
                        // file is open elsewhere, a dialog is shown and the delete is retried
                        // until it succeeds. A missing file ends the loop at once.
                        while (isbool)
                        {
                            try
                            {
                                if (File.Exists(savepath))
                                {
                                    File.Delete(savepath);
                                    isbool = false;
                                    break;
                                }
                                else
                                {
                                    break;
                                }
                            }
                            catch
                            {
                                FormEx.ShowErrorDialog(this, savepath + "\n\n\n文件被占用，请先关闭");
                            }
                        }

                        StudentsDAL.ExcelHelperBase.ExportToExcel(data, "", savepath);
                    }
                    UIFormServiceHelper.HideWaitForm(this);
                    // Opens the output folder in Explorer once every school is written.
                    Process.Start("explorer.exe", saveName);
                }
                else
                {

                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.Filter = "Excel(2007-2013)|*.xlsx|Excel(97-2007)|*.xls";
                    saveFileDialog.FileName = schoolName[0] + "成绩分析表";
                    System.Windows.Forms.DialogResult dr = saveFileDialog.ShowDialog();
                    if (dr == DialogResult.Cancel)
                    {
                        return;
                    }
                    saveName = saveFileDialog.FileName;
                    var isbool = true;
                    while (isbool)
                    {
                        try
                        {
                            if (File.Exists(saveName))
                            {
                                File.Delete(saveName);
                                isbool = false;
                                break;
                            }
                            else
                            {
                                break;
                            }
                        }
                        catch
                        {
                            FormEx.ShowErrorDialog(this, saveName + "\n\n\n文件被占用，请先关闭");
                        }
                    }
                    #region  统计

                    StudentsDAL.ExcelHelperBase.ExportToExcel(统计过程(schoolName[0], tableName), "", saveName);
                    UIFormServiceHelper.HideWaitForm(this);
                    if (UIMessageBox.Show("统计成功！,是否打开", "提示", UIStyle.Blue, UIMessageBoxButtons.OKCancel))
                    {
                        // ExcelOpen returns a message only when opening fails, and that message is
                        // shown as a warning.
                        string s = StudentsDAL.ExcelHelperBase.ExcelOpen(saveName);
                        if (s != null)
                        {
                            UIMessageBox.ShowWarning(s);
                        }
                    }

                    #endregion
                }
                UIFormServiceHelper.HideWaitForm(this);

            }
            catch (Exception ex)
            {
                // Any failure shows its message and hides the wait form, which may still be up
                // from the multi-school branch.
                UIMessageBox.ShowError(ex.Message);
                UIFormServiceHelper.HideWaitForm(this);
            }
        }

        /// <summary>
        /// Builds one DataSet for a school, with one table per subject in list order, each named
        /// after its subject. A DataSet does not accept two tables with the same name, so each
        /// subject may appear only once in the list.
        /// </summary>
        private DataSet 统计过程(string xuexiao, List<string> xueke)
        {
            DataSet ds = new DataSet();
            foreach (var item in xueke)
            {
                ds.Tables.Add(获得数据(xuexiao, item).Copy());//循环每科
            }
            return ds;
        }

        /// <summary>
        /// 根据学科获得初次统计表，添加学科列
        /// </summary>
        /// <param name="xk">学科</param>
        /// <returns></returns>
        private DataTable 获得数据(string xuexia, string xk)
        {

            #region
            using (var exSugar = StudentsDAL.Sugar.Sqlite())
            {
                // The four thresholds are read from the score-line boxes on every call, so edits
                // apply to the next statistics run.
                int 优秀线 = Sunny.UI.StringEx.ToInt(txt优秀.Text);
                int 合格线 = Sunny.UI.StringEx.ToInt(txt合格.Text);
                int 低分线 = Sunny.UI.StringEx.ToInt(txt低分.Text);
                int 良好线 = Sunny.UI.StringEx.ToInt(txt良好.Text);
                SqlSugar.SugarParameter[] parameters = new SqlSugar.SugarParameter[] {
                new SqlSugar.SugarParameter("@SchoolName", xuexia),
                new SqlSugar.SugarParameter("@yx", 优秀线),
                new SqlSugar.SugarParameter("@hg", 合格线),
                new SqlSugar.SugarParameter("@df", 低分线),
                new SqlSugar.SugarParameter("@lh", 良好线),
                new SqlSugar.SugarParameter("@xk", xk)
                };

                // The subject is a column name, so it cannot be bound as a parameter. It is
                // wrapped in double quotes with inner quotes doubled. For example, 语"文 becomes
                // "语""文". The school and thresholds are bound as parameters.
                string 列名 = "\"" + xk.Replace("\"", "\"\"") + "\"";

                // 应考人数 counts every row of the class through the subquery, while the outer WHERE
                // keeps only rows with a real score, so a class where nobody sat this subject
                // gives no row at all. Each rate is count × 100.0 / 实考人数, rounded to two places;
                // the 100.0 forces real division. Example: 12 excellent out of 40 gives 30.00. 良好
                // is [良好线, 优秀线) and 待进 is [低分线, 合格线), so with the defaults 85/75/60/30 a score of
                // 75 counts as 良好 and one of 85 as excellent, not as 良好.
                string sql = $@"
SELECT 学校名称, CAST(年级 AS TEXT) as 年级,
       CAST(班级 AS TEXT) as 班级,
       @xk as 学科,
       (SELECT COUNT(*) FROM 成绩表 WHERE 学校名称 = @SchoolName AND 班级 = T.班级 AND 年级 = T.年级) as 应考人数,
       COUNT(CASE WHEN {列名} <> -1 AND {列名} IS NOT NULL THEN 1 END) as 实考人数,
       SUM(CASE WHEN {列名} <> -1 AND {列名} IS NOT NULL THEN {列名} ELSE 0 END) as 总分,
       ROUND(AVG(CASE WHEN {列名} <> -1 AND {列名} IS NOT NULL THEN {列名} END), 2) as 平均分,
       COUNT(CASE WHEN {列名} >= @yx AND {列名} <> -1 AND {列名} IS NOT NULL THEN 1 END) as 优秀人数,
       ROUND((COUNT(CASE WHEN {列名} >= @yx AND {列名} <> -1 AND {列名} IS NOT NULL THEN 1 END) * 100.0 / COUNT(CASE WHEN {列名} <> -1 AND {列名} IS NOT NULL THEN 1 END)), 2) as 优秀率,
       COUNT(CASE WHEN {列名} >= @hg AND {列名} <> -1 AND {列名} IS NOT NULL THEN 1 END) as 及格人数,
       ROUND((COUNT(CASE WHEN {列名} >= @hg AND {列名} <> -1 AND {列名} IS NOT NULL THEN 1 END) * 100.0 / COUNT(CASE WHEN {列名} <> -1 AND {列名} IS NOT NULL THEN 1 END)), 2) as 及格率,
       COUNT(CASE WHEN {列名} < @df AND {列名} <> -1 AND {列名} IS NOT NULL THEN 1 END) as 低分人数,
       ROUND((COUNT(CASE WHEN {列名} < @df AND {列名} <> -1 AND {列名} IS NOT NULL THEN 1 END) * 100.0 / COUNT(CASE WHEN {列名} <> -1 AND {列名} IS NOT NULL THEN 1 END)), 2) as 低分率,
       MAX({列名}) as 最高分,
      MIN(CASE WHEN {列名} <> -1 AND {列名} IS NOT NULL THEN {列名} END) as 最低分,
       COUNT(CASE WHEN {列名} = 0 AND {列名} <> -1 AND {列名} IS NOT NULL THEN 1 END) as 零分人数,
       ROUND((COUNT(CASE WHEN {列名} = 0 AND {列名} <> -1 AND {列名} IS NOT NULL THEN 1 END) * 100.0 / COUNT(CASE WHEN {列名} <> -1 AND {列名} IS NOT NULL THEN 1 END)), 2) as 零分率,
       COUNT(CASE WHEN {列名} BETWEEN 0 AND 9 AND {列名} <> -1 AND {列名} IS NOT NULL THEN 1 END) as 十分以下人数,
       ROUND((COUNT(CASE WHEN {列名} BETWEEN 0 AND 9 AND {列名} <> -1 AND {列名} IS NOT NULL THEN 1 END) * 100.0 / COUNT(CASE WHEN {列名} <> -1 AND {列名} IS NOT NULL THEN 1 END)), 2) as 十分以下率,
       COUNT(CASE WHEN {列名} >= @lh AND {列名} < @yx AND {列名} <> -1 AND {列名} IS NOT NULL THEN 1 END) as 良好人数,
       ROUND((COUNT(CASE WHEN {列名} >= @lh AND {列名} < @yx AND {列名} <> -1 AND {列名} IS NOT NULL THEN 1 END) * 100.0 / COUNT(CASE WHEN {列名} <> -1 AND {列名} IS NOT NULL THEN 1 END)), 2) as 良好率,
       COUNT(CASE WHEN {列名} >= @df AND {列名} < @hg AND {列名} <> -1 AND {列名} IS NOT NULL THEN 1 END) as 待进人数,
       ROUND((COUNT(CASE WHEN {列名} >= @df AND {列名} < @hg AND {列名} <> -1 AND {列名} IS NOT NULL THEN 1 END) * 100.0 / COUNT(CASE WHEN {列名} <> -1 AND {列名} IS NOT NULL THEN 1 END)), 2) as 待进率
FROM 成绩表 AS T
WHERE T.学校名称 = @SchoolName and ({列名} <> -1 AND {列名} IS NOT NULL)
GROUP BY 学校名称, 年级, 班级";

                // Gives one row per grade and class of the school. The bands use these bounds: 低分
                // is strictly below 低分线, so with 30 a score of 30 is not low; 十分以下 is BETWEEN 0
                // AND 9 inclusive, so 9 counts and 9.5 does not.
                DataTable table = exSugar.Ado.GetDataTable(sql, parameters);
                // The subject becomes the table name, and 统计过程 relies on it when adding to the
                // DataSet.
                table.TableName = xk;//表名修改成学科
                // No class has a real score in this subject: there is nothing to total, and the
                // subject's sheet stays empty.
                if (table.Rows.Count < 1)
                {
                    return table;
                }

                //计算分值
                decimal maxScore = Convert.ToDecimal(table.Compute("MAX([最高分])", null), CultureInfo.InvariantCulture);
                decimal minScore = Convert.ToDecimal(table.Compute("MIN([最低分])", null), CultureInfo.InvariantCulture);
                //添加合计行
                DataRow totalRow = table.NewRow();
                foreach (DataColumn col in table.Columns)
                {
                    // The total row writes 合计 in the 学校名称 column as its label.
                    if (col.ColumnName == "学校名称")//第一行写合计
                    {
                        totalRow[col] = "合计";
                    }
                    else if (col.ColumnName.EndsWith("人数"))
                    {
                        decimal 人数 = 0;
                        foreach (DataRow row in table.Rows)
                        {
                            人数 += Convert.ToDecimal(row[col], CultureInfo.InvariantCulture);
                        }
                        totalRow[col] = 人数;
                    }
                    else if (col.ColumnName == "最高分")
                    {
                        totalRow[col] = maxScore;
                    }
                    else if (col.ColumnName == "最低分")
                    {
                        totalRow[col] = minScore;
                    }
                    else if (col.ColumnName == "平均分")
                    {
                        // This is the plain mean of class averages, not weighted by class size. A
                        // class averaging 80 with 10 students and one averaging 60 with 30 give
                        // 70.
                        decimal 平均分 = Convert.ToDecimal(table.Compute("AVG(平均分)", ""));
                        totalRow["平均分"] = Math.Round(平均分, 2); // 保留两位小数
                    }
                    else if (col.ColumnName.EndsWith("率"))
                    {
                        // Rates are rebuilt from the summed counts. For example, 12 of 40 and 6 of
                        // 20 give 18 of 60, which is 30.00. A zero 实考 total gives 0.
                        decimal 实考合计 = Convert.ToDecimal(table.Compute("SUM(实考人数)", ""));
                        string 人数列 = col.ColumnName.Replace("率", "人数");
                        decimal 人数合计 = Convert.ToDecimal(table.Compute("SUM([" + 人数列 + "])", ""));
                        totalRow[col] = 实考合计 > 0 ? Math.Round(人数合计 / 实考合计 * 100, 2) : 0m; // 保留两位小数
                    }
                    else if (col.DataType.IsValueType && (col.DataType == typeof(int) || col.DataType == typeof(double) || col.DataType == typeof(decimal) || col.DataType == typeof(long) || col.DataType == typeof(short) || col.DataType == typeof(byte) || col.DataType == typeof(sbyte) || col.DataType == typeof(ushort) || col.DataType == typeof(uint) || col.DataType == typeof(ulong) || col.DataType == typeof(float)))
                    {
                        totalRow[col] = table.Compute("SUM(" + col.ColumnName + ")", "");
                    }
                    else
                    {
                        totalRow[col] = DBNull.Value;
                    }
                }
                table.Rows.Add(totalRow);




                // Same columns as the statistics table, except every rate column becomes a string
                // so it can carry a percent sign.
                DataTable table1 = new DataTable();
                table1.Columns.AddRange(table.Columns.Cast<DataColumn>().Select(col => new DataColumn(col.ColumnName, col.ColumnName.EndsWith("率") ? typeof(string) : col.DataType)).ToArray());


                foreach (DataRow row in table.Rows)
                {
                    DataRow newRow = table1.NewRow();
                    foreach (DataColumn col in table.Columns)
                    {
                        if (col.ColumnName.EndsWith("率"))
                        {
                            decimal 比率 = Convert.ToDecimal(row[col]);
                            // A rate of 30 becomes "30.00%", including in the total row.
                            newRow[col.ColumnName] = $"{比率:0.00}%"; // 直接将数值转换为带%的字符串
                        }
                        else
                        {
                            newRow[col.ColumnName] = row[col]; // 对于非'率'字段，直接复制原始值
                        }
                    }
                    table1.Rows.Add(newRow);
                    // The copy keeps the subject as its table name for 统计过程.
                    table1.TableName = table.TableName;
                }
                return table1;
            }
            #endregion
        }

        /// <summary>
        /// 统计 重置
        /// </summary>
        private void 重置_Click(object sender, EventArgs e)
        {
            // Clears the search boxes and returns the school combo to its placeholder. The grid
            // keeps its current result until 查询 is pressed again.
            textClass.Text = null; ;
            textGrade.Text = null;
            textID.Text = null;
            textName.Text = null;
            cboSchool.SelectedIndex = 0;

        }

        #endregion

        private void DgvStudent_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Records the value before editing so CellEndEdit can spot an unchanged cell and
            // restore a rejected one.
            cellTempvalue = dgv成绩表.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;

        }

        private void DgvStudent_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // A grid with one row or fewer, or a value equal to the saved one (compared with
            // object.Equals, so boxed 90m equals 90m), ends without any prompt.
            if (dgv成绩表.RowCount <= 1)
            {
                return;
            }
            else if (object.Equals(cellTempvalue, dgv成绩表.Rows[e.RowIndex].Cells[e.ColumnIndex].Value))
            {
                return;
            }
            // Red marks the cell while the user confirms. Cancelling writes the earlier value back
            // and leaves the red in place.
            dgv成绩表.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = Color.Red;
            if (!UIMessageBox.Show("是否修改？", "提示", UIStyle.Blue, UIMessageBoxButtons.OKCancel))
            {
                dgv成绩表.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = cellTempvalue;
                return;
            }
            var columnname = this.dgv成绩表.Columns[e.ColumnIndex].DataPropertyName;
            var newValue = dgv成绩表.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            string colWhere = $"身份证号码='{dgv成绩表.Rows[e.RowIndex].Cells["身份证号码"].Value}'";
            try
            {
                var count0 = StudentsDAL.Sugar.Sqlite().Updateable<StudentsDAL.Models.成绩表Model>()
                    .SetColumns(colWhere, newValue)
                    .Where(x => x.身份证号码 == colWhere);
                // After the update call the cell turns green-yellow, and 计算合计 rebuilds 合计 for
                // every stored row.
                dgv成绩表.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = Color.GreenYellow;
                计算合计();
            }
            catch (Exception ex)
            {
                UIMessageBox.Show(ex.Message, "提示", UIStyle.Blue, UIMessageBoxButtons.OK);
            }
        }


        #region  统计

        private void Tb首页_Enter(object sender, EventArgs e)
        {
            // Refills the statistics combos each time the home tab is entered, and also after an
            // import.
            cbo学科.Items.Clear();
            // Loads the whole table only to read its column names.
            DataTable bian = StudentsDAL.Sugar.Sqlite().Queryable<dynamic>().AS("成绩表").ToDataTable();
            // Tables with fewer than six columns have no subject list, so the method returns
            // before the school list is refreshed.
            if (bian.Columns.Count < 6)
            {
                return;
            }
            cbo学科.Items.Add("全部");
            // Subject columns start at index 6. 合计 is left out because it is a computed total.
            for (int i = 6; i < bian.Columns.Count; i++)
            {
                if (bian.Columns[i].ColumnName != "合计")
                {
                    cbo学科.Items.Add(bian.Columns[i].ColumnName);
                }
            }


            cbo学校.Items.Clear();
            // Distinct school names, listed after a 全部 entry that Btn统计_Click expands to every
            // school.
            bian = StudentsDAL.Sugar.Sqlite().Queryable<StudentsDAL.Models.成绩表Model>().Distinct().Select(x => x.学校名称).ToDataTable();
            if (bian.Columns.Count < 1)
            {
                return;
            }
            cbo学校.Items.Add("全部");
            for (int i = 0; i < bian.Rows.Count; i++)
            {
                cbo学校.Items.Add(bian.Rows[i]["学校名称"]);
            }
            uiTabControl1.RemovePage(1004);

            uiTabControl1.SelectedTab = tb首页;
        }

        private void Tb首页_Click(object sender, EventArgs e)
        {
        }


        private void Btn成绩单_Click(object sender, EventArgs e)
        {

            #region   判断数据来源
            DataTable table1;
            // A count of one or less is treated as no data, and the user is told to search first.
            if (dgv成绩表.Rows.Count > 1)
            {
                // A copy lets the columns below be removed without touching the grid's bound
                // table.
                table1 = ((DataTable)dgv成绩表.DataSource).Copy();
            }
            else
            {
                UIMessageBox.ShowWarning("无数据，请先查询需要导出的学生信息");
                return;
            }
            #endregion

            #region  导出文件
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Excel(2007-2013)|*.xlsx";
            saveFileDialog.FileName = "成绩单";
            System.Windows.Forms.DialogResult dr = saveFileDialog.ShowDialog();
            if (dr == DialogResult.Cancel)
            {
                return;
            }
            string 保存路径 = saveFileDialog.FileName;
            string directoryName = Path.GetDirectoryName(保存路径);
            string name = Path.GetFileNameWithoutExtension(保存路径);
            string extension = Path.GetExtension(保存路径);
            // The report card leaves out the row number, the school and the ID number.
            table1.Columns.Remove("ID");
            table1.Columns.Remove("学校名称");
            table1.Columns.Remove("身份证号码");
            #endregion
            Stopwatch sw = new Stopwatch();
            sw.Start();
            // Splits the rows into workbooks of 1000. With 2500 rows and 成绩单.xlsx the files are
            // 成绩单1--1000.xlsx, 成绩单1001--2000.xlsx and 成绩单2001--2500.xlsx.
            for (int i = 0; i < table1.Rows.Count; i += 1000)
            {
                var ss = new DataSet();
                // Clone copies only the columns, and ImportRow then copies each row of this chunk
                // into it.
                ss.Tables.Add(table1.Clone());
                var endIndex = Math.Min(i + 1000, table1.Rows.Count);
                for (int index = i; index < endIndex; index++)
                {
                    //循环要导出的行数
                    var row = table1.Rows[index];
                    ss.Tables[0].ImportRow(row);
                }
                成绩单(directoryName + $"\\{name + (i + 1).ToString()}--{endIndex.ToString() + extension}", ss, "成绩单");
            }
            sw.Stop();
            // Formatted with two integer digits: 3.456 seconds shows as 03.46.
            string couputime = sw.Elapsed.TotalSeconds.ToString("00.00");

            Sunny.UI.UINotifierHelper.ShowNotifier($"【成绩单】导出成功： {table1.Rows.Count} 条数据,用时：{couputime}秒。");
            if (UIMessageBox.Show("导出成功！,是否打开", "提示", UIStyle.Blue, UIMessageBoxButtons.OKCancel))
            {
                // Opens the folder holding all the chunk files.
                Process.Start("explorer.exe", directoryName);
            }
            table1.Clear();
            Program.ClearMemory();
        }


        /// <summary>
        /// 制作成绩单
        /// date是指  查询出来的数据集
        /// title是指工作表名称
        /// </summary>
        public void 成绩单(string Savepath, DataSet date, string title)
        {
            // Every student gets a block of six rows: a header row, a data row, two merged rows
            // for teacher comments and two merged rows for the parent. One row is left empty
            // between blocks.
            var book = new NPOI.XSSF.UserModel.XSSFWorkbook();
            var sheet = book.CreateSheet(title) as NPOI.XSSF.UserModel.XSSFSheet;
            // One centered, bordered style is shared by every cell in the workbook.
            var style = StudentsDAL.ExcelHelperBase.CreateStyle(book, NPOI.SS.UserModel.HorizontalAlignment.Center, NPOI.SS.UserModel.VerticalAlignment.Center, 12, true, true, true, true, true, false);
            int number = 0;
            bool cebnweizhi = true;
            int[] arrColWidth = new int[date.Tables[0].Columns.Count];
            foreach (DataColumn item in date.Tables[0].Columns)
            {
                // Starting widths are the byte length of each column name under Encoding.Default,
                // so a multi-byte character counts by its bytes.
                arrColWidth[item.Ordinal] = Encoding.Default.GetBytes(item.ColumnName.ToString()).Length;

            }
            for (int i = 0; i < date.Tables[0].Rows.Count; i++)
            {
                for (int j = 0; j < date.Tables[0].Columns.Count; j++)
                {
                    int intTemp = Encoding.Default.GetBytes(date.Tables[0].Rows[i][j].ToString()).Length;
                    // Cell text is capped at 15000 bytes when measuring a width.
                    intTemp = intTemp > 15000 ? 15000 : intTemp;
                    if (intTemp > arrColWidth[j])
                    {
                        arrColWidth[j] = intTemp;
                    }
                }
            }
            // From column 3 on, every width is replaced by one equal share. With 8 columns and
            // first widths 6, 4 and 4, the share is (93 − 14) / 7 = 11 by integer division.
            for (int i = 3; i < arrColWidth.Length; i++)
            {
                var 分数列长度 = (93 - arrColWidth[0] - arrColWidth[1] - arrColWidth[2]) / (arrColWidth.Length - 1);
                arrColWidth[i] = 分数列长度;
            }
            UIFormServiceHelper.ShowStatusForm(this, date.Tables[0].Rows.Count, "系统正在处理中，请稍候...");
            for (int i = 0; i < date.Tables[0].Rows.Count; i++)
            {
                #region  表头
                // At the start of student i, number is 6·i, so the header goes on row 7·i and the
                // block fills rows 7·i to 7·i+5. Student 0 uses rows 0 to 5, row 6 stays empty and
                // student 1 starts at row 7.
                var rowhang = StudentsDAL.ExcelHelperBase.CreateRow(sheet, i + number);//首行

                //循环添加表头
                DataRow row = date.Tables[0].Rows[i];
                for (int index = 0; index < row.ItemArray.Length; index++)
                {
                    var col = date.Tables[0].Columns[index];
                    // The header cells use each column's Caption, which for these tables is the
                    // column name.
                    var cell1 = StudentsDAL.ExcelHelperBase.CreateCell(book, rowhang, style, index, col.Caption);

                    // Widths are set once, while the first student is written. NPOI measures width
                    // in 1/256 of a character, so a width of 11 becomes 12 × 256.
                    if (cebnweizhi)
                    {
                        sheet.SetColumnWidth(col.Ordinal, (arrColWidth[col.Ordinal] + 1) * 256);
                    }
                }
                cebnweizhi = false;


                number++;
                #endregion
                #region 添加数据
                IRow row1 = StudentsDAL.ExcelHelperBase.CreateRow(sheet, i + number);//第二行
                for (int index = 0; index < row.ItemArray.Length; index++)
                {
                    Type type = date.Tables[0].Rows[i][index].GetType();
                    // A numeric -1 is printed as 缺考 in a subject column and left blank in 合计.
                    // Other values are written as they are.
                    if (type == typeof(decimal) || type == typeof(double) || type == typeof(int) || type == typeof(float))
                    {
                        if (Convert.ToDouble(date.Tables[0].Rows[i][index]) == -1 && date.Tables[0].Columns[index].ColumnName != "合计")
                        {
                            var cellnumber1 = StudentsDAL.ExcelHelperBase.CreateCell(book, row1, style, index, "缺考");
                        }
                        else if (Convert.ToDouble(date.Tables[0].Rows[i][index]) == -1 && date.Tables[0].Columns[index].ColumnName == "合计")
                        {
                            var cellnumber1 = StudentsDAL.ExcelHelperBase.CreateCell(book, row1, style, index, "");
                        }
                        else
                        {
                            var cellnumber1 = StudentsDAL.ExcelHelperBase.CreateCell(book, row1, style, index, date.Tables[0].Rows[i][index]);
                        }

                    }
                    else
                    {
                        var cellnumber1 = StudentsDAL.ExcelHelperBase.CreateCell(book, row1, style, index, date.Tables[0].Rows[i][index]);
                    }
                }
                number++;
                #endregion

                #region 分隔

                // Column 0 is merged over the two comment rows to hold the label, and columns 1 to
                // the last are merged into one comment area.
                sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(i + number, i + number + 1, 0, 0));
                sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(i + number, i + number + 1, 1, row.ItemArray.Length - 1));
                for (int ii = 0; ii < 2; ii++)
                {
                    ICell cell1;
                    // Both rows get styled empty cells in every column so the borders show across
                    // the merged area.
                    rowhang = StudentsDAL.ExcelHelperBase.CreateRow(sheet, i + number + ii);
                    for (int index = 0; index < row.ItemArray.Length; index++)
                    {
                        cell1 = StudentsDAL.ExcelHelperBase.CreateCell(book, rowhang, style, index, "");
                    }

                }
                #endregion
                #region   页脚  班主任评语
                // The label goes into column 0 of the first comment row, which is 7·i+2 for
                // student i.
                IRow row2 = StudentsDAL.ExcelHelperBase.CreateRow(sheet, i + number);
                ICell cell = StudentsDAL.ExcelHelperBase.CreateCell(book, row2, style, 0, "班主任和任课老师评语：");
                for (int index = 1; index < row.ItemArray.Length; index++)
                {
                    cell = StudentsDAL.ExcelHelperBase.CreateCell(book, row2, style, index, "");
                }
                #endregion
                number += 2;
                #region 分隔

                // The parent block repeats the same merge on rows 7·i+4 and 7·i+5.
                sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(i + number, i + number + 1, 0, 0));
                sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(i + number, i + number + 1, 1, row.ItemArray.Length - 1));
                for (int ii = 0; ii < 2; ii++)
                {
                    var rowhang4 = StudentsDAL.ExcelHelperBase.CreateRow(sheet, i + number + ii);
                    for (int index = 0; index < row.ItemArray.Length; index++)
                    {
                        var cell4 = StudentsDAL.ExcelHelperBase.CreateCell(book, rowhang4, style, index, "");
                    }
                }

                #endregion
                IRow row3 = StudentsDAL.ExcelHelperBase.CreateRow(sheet, i + number);
                ICell cell2 = StudentsDAL.ExcelHelperBase.CreateCell(book, row3, style, 0, "家长意见、建议与签字：");
                for (int index = 1; index < row.ItemArray.Length; index++)
                {
                    cell2 = StudentsDAL.ExcelHelperBase.CreateCell(book, row3, style, index, "");
                }
                // The status form advances one step per student, counted against the total set
                // when it opened.
                UIFormServiceHelper.SetStatusFormDescription(this, $"系统正在处理第【{i + 1}】条数据，请稍候...");
                UIFormServiceHelper.SetStatusFormStepIt(this, 1);
                number += 2;

            }
            UIFormServiceHelper.HideStatusForm(this);

            // Retries until the file can be created. Each failure shows a message box and loops
            // again, so closing the file in the other program is the only way forward.
            while (true)
            {

                try
                {
                    using (FileStream stm = File.Create(Savepath))
                    {
                        book.Write(stm);
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show($"文件被占用，请先关闭{Savepath}文件", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
                    continue;
                }
                break;
            }
        }
        private void Btn升高率_Click(object sender, EventArgs e)
        {
            // The button only reports that the feature is not available.
            UIMessageBox.ShowInfo("暂无此功能");

        }

        private void 分页控件1_PageChanged(object sender, EventArgs e)
        {
            // Runs the shared query for the pager's current page. Through the ref arguments it
            // also gets the total row count and page count.
            UIFormServiceHelper.ShowProcessForm(this, 200, true);
            int count = 0;
            var PageIndex = 分页控件1.CurrentPage;
            var PageSize = 分页控件1.PageSize;
            DataTable dt = query.ToDataTablePage(PageIndex, PageSize, ref count, ref totalPage);
            分页控件1.TotalPages = totalPage;
            分页控件1.Count = count;
            // star is the index one past the last row shown, capped at the total.
            int star = (PageIndex) * PageSize;
            if (star > count) { star = count; }
            if (dt.Columns.Contains("ID") && dt.Rows.Count > 0)
            {
                // The ID column is rewritten with running numbers across pages. With size 20 on
                // page 3 and 45 rows, start is 40 and star is 45, so the five rows show IDs 41 to
                // 45.
                for (int i = 分页控件1.CurrentPage * 分页控件1.PageSize - 分页控件1.PageSize; i < star; i++)
                {
                    dt.Rows[i - (分页控件1.CurrentPage * 分页控件1.PageSize - 分页控件1.PageSize)]["ID"] = i + 1;
                }
            }
            分页控件1.UpdateUI(dgv成绩表, dt);

            StudentsDAL.Sugar.sqlclose();
            UIFormServiceHelper.HideProcessForm(this);

        }

        private void Dgv成绩表_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgv成绩表.RowCount <= 1)
            {
                return;
            }
            // The clicked row is read from the bound DataRowView, so edits work from the
            // underlying DataRow.
            DataRow row = (dgv成绩表.Rows[dgv成绩表.CurrentRow.Index].DataBoundItem as DataRowView).Row;
            if (row == null)
            {
                FormEx.ShowErrorTip(this, "选择无效");
                return;
            }
            var 数据源 = row[dgv成绩表.CurrentCell.ColumnIndex];
            DataColumn col = row.Table.Columns[dgv成绩表.CurrentCell.ColumnIndex];
            SqlSugar.SqlSugarClient sugarClient = StudentsDAL.Sugar.Sqlite();
            sugarClient.Queryable<StudentsDAL.Models.成绩表Model>().Where(x => x.身份证号码 == row["身份证号码"].ToString()).ToList();
            var option = new UIEditOption();
            // The editor field depends on the column's type: DateTime gets a date field, Int32 an
            // integer field, and strings and every other type, decimal scores included, get a text
            // field.
            switch (row.Table.Columns[dgv成绩表.CurrentCell.ColumnIndex].DataType.ToString())
            {
                case "System.String":
                    option.AddText(col.ColumnName, col.ColumnName, row[col.ColumnName].ToString(), false, true);
                    break;
                case "System.DateTime":
                    option.AddDate(col.ColumnName, col.ColumnName, row[col.ColumnName].ObjToDate(), true, true);
                    break;
                case "System.Int32":
                    option.AddInteger(col.ColumnName, col.ColumnName, row[col.ColumnName].ObjToInt(), true, true);
                    break;

                default:
                    option.AddText(col.ColumnName, col.ColumnName, row[col.ColumnName].ToString(), false, true);
                    break;
            }
            var frmEdit = new UIEditForm(option);
            frmEdit.Text = "编辑";
            frmEdit.ShowDialog();
            if (frmEdit.IsOK)
            {
                object value = frmEdit[col.ColumnName];

                // Writes only the chosen column, for every row with this row's 身份证号码.
                // ExecuteCommandHasChange is true when at least one row changed. 合计 is not
                // recomputed here.
                bool success = sugarClient.Updateable<StudentsDAL.Models.成绩表Model>()
                    .SetColumns(col.ColumnName, value)
                    .Where(x => x.身份证号码 == row["身份证号码"].ToString())
                    .ExecuteCommandHasChange();
                if (success)
                {
                    FormEx.ShowSuccessTip(this, "修改成功");
                    // Reloads the current page so the grid shows the stored value.
                    分页控件1_PageChanged(sender, e);
                }
                else
                {

                    FormEx.ShowErrorTip(this, "修改失败");
                }
            }

        }

        #endregion

        #region  控件

        private System.ComponentModel.IContainer components = null;
        private UIDataGridView dgv成绩表;
        private UITabControl uiTabControl1;
        private TabPage tb首页;
        private UIGroupBox uiGroupBox1;
        private UILabel uiLabel2;
        private UITextBox txt优秀;
        private TabPage tab成绩表;
        private UILabel uiLabel6;
        private UITextBox txt低分;
        private UILabel uiLabel4;
        private UITextBox txt合格;
        private UIGroupBox uiGroupBox2;
        private UIButton btn导出模板;
        private UIButton btn成绩导出;
        private UIButton btn成绩导入;
        private UIGroupBox groupBox1;
        private UIButton 重置;
        private UITextBox textClass;
        private UILabel label5;
        private UITextBox textGrade;
        private UILabel label4;
        private UIButton SchoolFind;
        private UIComboBox cboSchool;
        private UILabel label3;
        private UITextBox textID;
        private UILabel label2;
        private UITextBox textName;
        private UILabel label1;
        private UIButton btn升高率;
        private UIGroupBox uiGroupBox3;
        private UIComboBox cbo学科;
        private UIButton btn统计;
        private UILabel uiLabel7;
        private UIComboBox cbo学校;
        private UILabel uiLabel1;
        private UIButton btn成绩单;
        private UILabel uiLabel3;
        private UITextBox txt良好;
        private 分页控件 分页控件1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout of both tabs and the pager. It wires the events: 首页 Enter refreshes the
        /// statistics combos, the 成绩表 tab's Enter refills the school filter, and the pager raises
        /// PageChanged. The score lines default to 85, 75, 60 and 30. The pager is placed on the
        /// page here and moved under the tab by 成绩表_Load.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            this.dgv成绩表 = new UIDataGridView();
            this.uiTabControl1 = new UITabControl();
            this.tb首页 = new TabPage();
            this.uiGroupBox3 = new UIGroupBox();
            this.cbo学校 = new UIComboBox();
            this.cbo学科 = new UIComboBox();
            this.btn升高率 = new UIButton();
            this.btn统计 = new UIButton();
            this.uiLabel1 = new UILabel();
            this.uiLabel7 = new UILabel();
            this.uiGroupBox2 = new UIGroupBox();
            this.btn导出模板 = new UIButton();
            this.btn成绩导出 = new UIButton();
            this.btn成绩导入 = new UIButton();
            this.uiGroupBox1 = new UIGroupBox();
            this.uiLabel6 = new UILabel();
            this.txt低分 = new UITextBox();
            this.uiLabel3 = new UILabel();
            this.txt良好 = new UITextBox();
            this.uiLabel4 = new UILabel();
            this.txt合格 = new UITextBox();
            this.uiLabel2 = new UILabel();
            this.txt优秀 = new UITextBox();
            this.tab成绩表 = new TabPage();
            this.groupBox1 = new UIGroupBox();
            this.重置 = new UIButton();
            this.textClass = new UITextBox();
            this.label5 = new UILabel();
            this.textGrade = new UITextBox();
            this.label4 = new UILabel();
            this.btn成绩单 = new UIButton();
            this.SchoolFind = new UIButton();
            this.cboSchool = new UIComboBox();
            this.label3 = new UILabel();
            this.textID = new UITextBox();
            this.label2 = new UILabel();
            this.textName = new UITextBox();
            this.label1 = new UILabel();
            this.分页控件1 = new 分页控件();
            ((System.ComponentModel.ISupportInitialize)this.dgv成绩表).BeginInit();
            this.uiTabControl1.SuspendLayout();
            this.tb首页.SuspendLayout();
            this.uiGroupBox3.SuspendLayout();
            this.uiGroupBox2.SuspendLayout();
            this.uiGroupBox1.SuspendLayout();
            this.tab成绩表.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgv成绩表
            // 
            dataGridViewCellStyle1.BackColor = Color.FromArgb(235, 243, 255);
            this.dgv成绩表.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgv成绩表.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgv成绩表.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dgv成绩表.BackgroundColor = Color.White;
            this.dgv成绩表.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(80, 160, 255);
            dataGridViewCellStyle2.Font = new Font("微软雅黑", 12F);
            dataGridViewCellStyle2.ForeColor = Color.White;
            dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(80, 160, 255);
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.dgv成绩表.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgv成绩表.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Window;
            dataGridViewCellStyle3.Font = new Font("微软雅黑", 12F);
            dataGridViewCellStyle3.ForeColor = Color.FromArgb(48, 48, 48);
            dataGridViewCellStyle3.SelectionBackColor = Color.FromArgb(155, 200, 255);
            dataGridViewCellStyle3.SelectionForeColor = Color.FromArgb(48, 48, 48);
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            this.dgv成绩表.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgv成绩表.Dock = DockStyle.Fill;
            this.dgv成绩表.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.dgv成绩表.EnableHeadersVisualStyles = false;
            this.dgv成绩表.Font = new Font("微软雅黑", 12F);
            this.dgv成绩表.GridColor = Color.FromArgb(80, 160, 255);
            this.dgv成绩表.Location = new Point(0, 0);
            this.dgv成绩表.Name = "dgv成绩表";
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = Color.FromArgb(235, 243, 255);
            dataGridViewCellStyle4.Font = new Font("微软雅黑", 12F);
            dataGridViewCellStyle4.ForeColor = Color.FromArgb(48, 48, 48);
            dataGridViewCellStyle4.SelectionBackColor = Color.FromArgb(80, 160, 255);
            dataGridViewCellStyle4.SelectionForeColor = Color.White;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
            this.dgv成绩表.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgv成绩表.RowHeadersWidth = 51;
            dataGridViewCellStyle5.BackColor = Color.White;
            this.dgv成绩表.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dgv成绩表.RowTemplate.Height = 23;
            this.dgv成绩表.SelectedIndex = -1;
            this.dgv成绩表.Size = new Size(1236, 703);
            this.dgv成绩表.StripeOddColor = Color.FromArgb(235, 243, 255);
            this.dgv成绩表.Style = UIStyle.Custom;
            this.dgv成绩表.TabIndex = 0;
            this.dgv成绩表.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.DgvStudent_CellBeginEdit);
            this.dgv成绩表.CellDoubleClick += new DataGridViewCellEventHandler(this.Dgv成绩表_CellDoubleClick);
            this.dgv成绩表.CellEndEdit += new DataGridViewCellEventHandler(this.DgvStudent_CellEndEdit);
            // 
            // uiTabControl1
            // 
            this.uiTabControl1.Controls.Add(this.tb首页);
            this.uiTabControl1.Controls.Add(this.tab成绩表);
            this.uiTabControl1.Dock = DockStyle.Fill;
            this.uiTabControl1.DrawMode = TabDrawMode.OwnerDrawFixed;
            this.uiTabControl1.Font = new Font("微软雅黑", 12F);
            this.uiTabControl1.ItemSize = new Size(150, 40);
            this.uiTabControl1.Location = new Point(2, 0);
            this.uiTabControl1.MainPage = "";
            this.uiTabControl1.Name = "uiTabControl1";
            this.uiTabControl1.SelectedIndex = 0;
            this.uiTabControl1.Size = new Size(1236, 743);
            this.uiTabControl1.SizeMode = TabSizeMode.Fixed;
            this.uiTabControl1.TabIndex = 6;
            this.uiTabControl1.TabUnSelectedForeColor = Color.FromArgb(240, 240, 240);
            this.uiTabControl1.TipsFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            // 
            // tb首页
            // 
            this.tb首页.Controls.Add(this.uiGroupBox3);
            this.tb首页.Controls.Add(this.uiGroupBox2);
            this.tb首页.Controls.Add(this.uiGroupBox1);
            this.tb首页.Location = new Point(0, 40);
            this.tb首页.Name = "tb首页";
            this.tb首页.Size = new Size(1236, 703);
            this.tb首页.TabIndex = 1;
            this.tb首页.Text = "首页";
            this.tb首页.UseVisualStyleBackColor = true;
            this.tb首页.Click += new EventHandler(this.Tb首页_Click);
            this.tb首页.Enter += new EventHandler(this.Tb首页_Enter);
            // 
            // uiGroupBox3
            // 
            this.uiGroupBox3.Controls.Add(this.cbo学校);
            this.uiGroupBox3.Controls.Add(this.cbo学科);
            this.uiGroupBox3.Controls.Add(this.btn升高率);
            this.uiGroupBox3.Controls.Add(this.btn统计);
            this.uiGroupBox3.Controls.Add(this.uiLabel1);
            this.uiGroupBox3.Controls.Add(this.uiLabel7);
            this.uiGroupBox3.Font = new Font("微软雅黑", 12F);
            this.uiGroupBox3.Location = new Point(179, 301);
            this.uiGroupBox3.Margin = new Padding(4, 5, 4, 5);
            this.uiGroupBox3.MinimumSize = new Size(1, 1);
            this.uiGroupBox3.Name = "uiGroupBox3";
            this.uiGroupBox3.Padding = new Padding(0, 32, 0, 0);
            this.uiGroupBox3.Size = new Size(551, 170);
            this.uiGroupBox3.TabIndex = 0;
            this.uiGroupBox3.Text = "四率一分";
            this.uiGroupBox3.TextAlignment = ContentAlignment.MiddleCenter;
            // 
            // cbo学校
            // 
            this.cbo学校.DataSource = null;
            this.cbo学校.DropDownAutoWidth = true;
            this.cbo学校.DropDownStyle = UIDropDownStyle.DropDownList;
            this.cbo学校.FillColor = Color.White;
            this.cbo学校.Font = new Font("微软雅黑", 12F);
            this.cbo学校.ItemHoverColor = Color.FromArgb(155, 200, 255);
            this.cbo学校.ItemSelectForeColor = Color.FromArgb(235, 243, 255);
            this.cbo学校.Location = new Point(120, 35);
            this.cbo学校.Margin = new Padding(4, 5, 4, 5);
            this.cbo学校.MinimumSize = new Size(63, 0);
            this.cbo学校.Name = "cbo学校";
            this.cbo学校.Padding = new Padding(0, 0, 30, 2);
            this.cbo学校.Size = new Size(165, 35);
            this.cbo学校.SymbolSize = 24;
            this.cbo学校.TabIndex = 7;
            this.cbo学校.TextAlignment = ContentAlignment.MiddleCenter;
            this.cbo学校.Watermark = "请选择学校";
            // 
            // cbo学科
            // 
            this.cbo学科.DataSource = null;
            this.cbo学科.DropDownAutoWidth = true;
            this.cbo学科.DropDownStyle = UIDropDownStyle.DropDownList;
            this.cbo学科.FillColor = Color.White;
            this.cbo学科.Font = new Font("微软雅黑", 12F);
            this.cbo学科.ItemHoverColor = Color.FromArgb(155, 200, 255);
            this.cbo学科.ItemSelectForeColor = Color.FromArgb(235, 243, 255);
            this.cbo学科.Location = new Point(120, 95);
            this.cbo学科.Margin = new Padding(4, 5, 4, 5);
            this.cbo学科.MinimumSize = new Size(63, 0);
            this.cbo学科.Name = "cbo学科";
            this.cbo学科.Padding = new Padding(0, 0, 30, 2);
            this.cbo学科.Size = new Size(165, 35);
            this.cbo学科.SymbolSize = 24;
            this.cbo学科.TabIndex = 7;
            this.cbo学科.TextAlignment = ContentAlignment.MiddleCenter;
            this.cbo学科.Watermark = "请选择学科";
            // 
            // btn升高率
            // 
            this.btn升高率.Cursor = Cursors.Hand;
            this.btn升高率.Font = new Font("微软雅黑", 12F);
            this.btn升高率.Location = new Point(436, 95);
            this.btn升高率.MinimumSize = new Size(1, 1);
            this.btn升高率.Name = "btn升高率";
            this.btn升高率.Size = new Size(100, 35);
            this.btn升高率.TabIndex = 9;
            this.btn升高率.Text = "升高率";
            this.btn升高率.TipsFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btn升高率.Click += new EventHandler(this.Btn升高率_Click);
            // 
            // btn统计
            // 
            this.btn统计.Cursor = Cursors.Hand;
            this.btn统计.Font = new Font("微软雅黑", 12F);
            this.btn统计.Location = new Point(436, 35);
            this.btn统计.MinimumSize = new Size(1, 1);
            this.btn统计.Name = "btn统计";
            this.btn统计.Size = new Size(100, 35);
            this.btn统计.TabIndex = 8;
            this.btn统计.Text = "统计";
            this.btn统计.TipsFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btn统计.Click += new EventHandler(this.Btn统计_Click);
            // 
            // uiLabel1
            // 
            this.uiLabel1.Font = new Font("微软雅黑", 12F);
            this.uiLabel1.ForeColor = Color.FromArgb(48, 48, 48);
            this.uiLabel1.Location = new Point(27, 35);
            this.uiLabel1.Name = "uiLabel1";
            this.uiLabel1.Size = new Size(79, 35);
            this.uiLabel1.TabIndex = 0;
            this.uiLabel1.Text = "学校名称";
            this.uiLabel1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // uiLabel7
            // 
            this.uiLabel7.Font = new Font("微软雅黑", 12F);
            this.uiLabel7.ForeColor = Color.FromArgb(48, 48, 48);
            this.uiLabel7.Location = new Point(27, 95);
            this.uiLabel7.Name = "uiLabel7";
            this.uiLabel7.Size = new Size(79, 35);
            this.uiLabel7.TabIndex = 0;
            this.uiLabel7.Text = "学科";
            this.uiLabel7.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // uiGroupBox2
            // 
            this.uiGroupBox2.Controls.Add(this.btn导出模板);
            this.uiGroupBox2.Controls.Add(this.btn成绩导出);
            this.uiGroupBox2.Controls.Add(this.btn成绩导入);
            this.uiGroupBox2.Font = new Font("微软雅黑", 12F);
            this.uiGroupBox2.Location = new Point(179, 19);
            this.uiGroupBox2.Margin = new Padding(4, 5, 4, 5);
            this.uiGroupBox2.MinimumSize = new Size(1, 1);
            this.uiGroupBox2.Name = "uiGroupBox2";
            this.uiGroupBox2.Padding = new Padding(0, 32, 0, 0);
            this.uiGroupBox2.Size = new Size(270, 234);
            this.uiGroupBox2.TabIndex = 0;
            this.uiGroupBox2.Text = "成绩表";
            this.uiGroupBox2.TextAlignment = ContentAlignment.MiddleCenter;
            // 
            // btn导出模板
            // 
            this.btn导出模板.Cursor = Cursors.Hand;
            this.btn导出模板.Font = new Font("微软雅黑", 12F);
            this.btn导出模板.Location = new Point(31, 72);
            this.btn导出模板.MinimumSize = new Size(1, 1);
            this.btn导出模板.Name = "btn导出模板";
            this.btn导出模板.Size = new Size(100, 35);
            this.btn导出模板.TabIndex = 0;
            this.btn导出模板.Text = "导出模板";
            this.btn导出模板.TipsFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btn导出模板.Click += new EventHandler(this.导出模板_Click);
            // 
            // btn成绩导出
            // 
            this.btn成绩导出.Cursor = Cursors.Hand;
            this.btn成绩导出.Font = new Font("微软雅黑", 12F);
            this.btn成绩导出.Location = new Point(31, 150);
            this.btn成绩导出.MinimumSize = new Size(1, 1);
            this.btn成绩导出.Name = "btn成绩导出";
            this.btn成绩导出.Size = new Size(100, 35);
            this.btn成绩导出.TabIndex = 2;
            this.btn成绩导出.Text = "成绩导出";
            this.btn成绩导出.TipsFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btn成绩导出.Click += new EventHandler(this.Btn成绩导出_Click);
            // 
            // btn成绩导入
            // 
            this.btn成绩导入.Cursor = Cursors.Hand;
            this.btn成绩导入.Font = new Font("微软雅黑", 12F);
            this.btn成绩导入.Location = new Point(143, 72);
            this.btn成绩导入.MinimumSize = new Size(1, 1);
            this.btn成绩导入.Name = "btn成绩导入";
            this.btn成绩导入.Size = new Size(100, 35);
            this.btn成绩导入.TabIndex = 1;
            this.btn成绩导入.Text = "导入成绩";
            this.btn成绩导入.TipsFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btn成绩导入.Click += new EventHandler(this.Btn导入成绩_Click);
            // 
            // uiGroupBox1
            // 
            this.uiGroupBox1.Controls.Add(this.uiLabel6);
            this.uiGroupBox1.Controls.Add(this.txt低分);
            this.uiGroupBox1.Controls.Add(this.uiLabel3);
            this.uiGroupBox1.Controls.Add(this.txt良好);
            this.uiGroupBox1.Controls.Add(this.uiLabel4);
            this.uiGroupBox1.Controls.Add(this.txt合格);
            this.uiGroupBox1.Controls.Add(this.uiLabel2);
            this.uiGroupBox1.Controls.Add(this.txt优秀);
            this.uiGroupBox1.Font = new Font("微软雅黑", 12F);
            this.uiGroupBox1.Location = new Point(460, 19);
            this.uiGroupBox1.Margin = new Padding(4, 5, 4, 5);
            this.uiGroupBox1.MinimumSize = new Size(1, 1);
            this.uiGroupBox1.Name = "uiGroupBox1";
            this.uiGroupBox1.Padding = new Padding(0, 32, 0, 0);
            this.uiGroupBox1.Size = new Size(270, 234);
            this.uiGroupBox1.TabIndex = 0;
            this.uiGroupBox1.Text = "分数线设置";
            this.uiGroupBox1.TextAlignment = ContentAlignment.MiddleCenter;
            // 
            // uiLabel6
            // 
            this.uiLabel6.Font = new Font("微软雅黑", 12F);
            this.uiLabel6.ForeColor = Color.FromArgb(48, 48, 48);
            this.uiLabel6.Location = new Point(48, 180);
            this.uiLabel6.Name = "uiLabel6";
            this.uiLabel6.Size = new Size(100, 23);
            this.uiLabel6.TabIndex = 1;
            this.uiLabel6.Text = "低分线";
            this.uiLabel6.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txt低分
            // 
            this.txt低分.ButtonSymbol = 61761;
            this.txt低分.ButtonSymbolOffset = new Point(0, 0);
            this.txt低分.Cursor = Cursors.IBeam;
            this.txt低分.DoubleValue = 30D;
            this.txt低分.Font = new Font("微软雅黑", 12F);
            this.txt低分.IntValue = 30;
            this.txt低分.Location = new Point(155, 180);
            this.txt低分.Margin = new Padding(4, 5, 4, 5);
            this.txt低分.MinimumSize = new Size(1, 16);
            this.txt低分.Name = "txt低分";
            this.txt低分.Padding = new Padding(5);
            this.txt低分.ShowText = false;
            this.txt低分.Size = new Size(67, 31);
            this.txt低分.TabIndex = 6;
            this.txt低分.Text = "30";
            this.txt低分.TextAlignment = ContentAlignment.MiddleLeft;
            this.txt低分.Watermark = "";
            // 
            // uiLabel3
            // 
            this.uiLabel3.Font = new Font("微软雅黑", 12F);
            this.uiLabel3.ForeColor = Color.FromArgb(48, 48, 48);
            this.uiLabel3.Location = new Point(48, 84);
            this.uiLabel3.Name = "uiLabel3";
            this.uiLabel3.Size = new Size(100, 23);
            this.uiLabel3.TabIndex = 1;
            this.uiLabel3.Text = "良好线";
            this.uiLabel3.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txt良好
            // 
            this.txt良好.ButtonSymbol = 61761;
            this.txt良好.ButtonSymbolOffset = new Point(0, 0);
            this.txt良好.Cursor = Cursors.IBeam;
            this.txt良好.DoubleValue = 75D;
            this.txt良好.Font = new Font("微软雅黑", 12F);
            this.txt良好.IntValue = 75;
            this.txt良好.Location = new Point(155, 84);
            this.txt良好.Margin = new Padding(4, 5, 4, 5);
            this.txt良好.MinimumSize = new Size(1, 16);
            this.txt良好.Name = "txt良好";
            this.txt良好.Padding = new Padding(5);
            this.txt良好.ShowText = false;
            this.txt良好.Size = new Size(67, 31);
            this.txt良好.TabIndex = 5;
            this.txt良好.Text = "75";
            this.txt良好.TextAlignment = ContentAlignment.MiddleLeft;
            this.txt良好.Watermark = "";
            // 
            // uiLabel4
            // 
            this.uiLabel4.Font = new Font("微软雅黑", 12F);
            this.uiLabel4.ForeColor = Color.FromArgb(48, 48, 48);
            this.uiLabel4.Location = new Point(48, 132);
            this.uiLabel4.Name = "uiLabel4";
            this.uiLabel4.Size = new Size(100, 23);
            this.uiLabel4.TabIndex = 1;
            this.uiLabel4.Text = "合格线";
            this.uiLabel4.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txt合格
            // 
            this.txt合格.ButtonSymbol = 61761;
            this.txt合格.ButtonSymbolOffset = new Point(0, 0);
            this.txt合格.Cursor = Cursors.IBeam;
            this.txt合格.DoubleValue = 60D;
            this.txt合格.Font = new Font("微软雅黑", 12F);
            this.txt合格.IntValue = 60;
            this.txt合格.Location = new Point(155, 132);
            this.txt合格.Margin = new Padding(4, 5, 4, 5);
            this.txt合格.MinimumSize = new Size(1, 16);
            this.txt合格.Name = "txt合格";
            this.txt合格.Padding = new Padding(5);
            this.txt合格.ShowText = false;
            this.txt合格.Size = new Size(67, 31);
            this.txt合格.TabIndex = 5;
            this.txt合格.Text = "60";
            this.txt合格.TextAlignment = ContentAlignment.MiddleLeft;
            this.txt合格.Watermark = "";
            // 
            // uiLabel2
            // 
            this.uiLabel2.Font = new Font("微软雅黑", 12F);
            this.uiLabel2.ForeColor = Color.FromArgb(48, 48, 48);
            this.uiLabel2.Location = new Point(48, 36);
            this.uiLabel2.Name = "uiLabel2";
            this.uiLabel2.Size = new Size(100, 23);
            this.uiLabel2.TabIndex = 0;
            this.uiLabel2.Text = "优秀线";
            this.uiLabel2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txt优秀
            // 
            this.txt优秀.ButtonSymbol = 61761;
            this.txt优秀.ButtonSymbolOffset = new Point(0, 0);
            this.txt优秀.Cursor = Cursors.IBeam;
            this.txt优秀.DoubleValue = 85D;
            this.txt优秀.Font = new Font("微软雅黑", 12F);
            this.txt优秀.IntValue = 85;
            this.txt优秀.Location = new Point(155, 36);
            this.txt优秀.Margin = new Padding(4, 5, 4, 5);
            this.txt优秀.MinimumSize = new Size(1, 16);
            this.txt优秀.Name = "txt优秀";
            this.txt优秀.Padding = new Padding(5);
            this.txt优秀.ShowText = false;
            this.txt优秀.Size = new Size(67, 31);
            this.txt优秀.TabIndex = 4;
            this.txt优秀.Text = "85";
            this.txt优秀.TextAlignment = ContentAlignment.MiddleLeft;
            this.txt优秀.Watermark = "";
            // 
            // tab成绩表
            // 
            this.tab成绩表.Controls.Add(this.groupBox1);
            this.tab成绩表.Controls.Add(this.dgv成绩表);
            this.tab成绩表.Location = new Point(0, 40);
            this.tab成绩表.Name = "tab成绩表";
            this.tab成绩表.Size = new Size(1236, 703);
            this.tab成绩表.TabIndex = 0;
            this.tab成绩表.Text = "成绩表";
            this.tab成绩表.UseVisualStyleBackColor = true;
            this.tab成绩表.Enter += new EventHandler(this.Tab成绩表_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.重置);
            this.groupBox1.Controls.Add(this.textClass);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.textGrade);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.btn成绩单);
            this.groupBox1.Controls.Add(this.SchoolFind);
            this.groupBox1.Controls.Add(this.cboSchool);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.textID);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.textName);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Dock = DockStyle.Top;
            this.groupBox1.FillColor2 = Color.FromArgb(235, 243, 255);
            this.groupBox1.Font = new Font("微软雅黑", 12F);
            this.groupBox1.Location = new Point(0, 0);
            this.groupBox1.Margin = new Padding(4, 5, 4, 5);
            this.groupBox1.MinimumSize = new Size(1, 1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new Padding(0, 32, 0, 0);
            this.groupBox1.Size = new Size(1236, 124);
            this.groupBox1.Style = UIStyle.Custom;
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "查询";
            this.groupBox1.TextAlignment = ContentAlignment.MiddleCenter;
            // 
            // 重置
            // 
            this.重置.Cursor = Cursors.Hand;
            this.重置.Font = new Font("微软雅黑", 12F);
            this.重置.Location = new Point(731, 75);
            this.重置.MinimumSize = new Size(1, 1);
            this.重置.Name = "重置";
            this.重置.Size = new Size(143, 27);
            this.重置.Style = UIStyle.Custom;
            this.重置.TabIndex = 7;
            this.重置.Text = "重置";
            this.重置.TipsFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.重置.Click += new EventHandler(this.重置_Click);
            // 
            // textClass
            // 
            this.textClass.ButtonSymbol = 61761;
            this.textClass.ButtonSymbolOffset = new Point(0, 0);
            this.textClass.Cursor = Cursors.IBeam;
            this.textClass.Font = new Font("微软雅黑", 12F);
            this.textClass.Location = new Point(594, 77);
            this.textClass.Margin = new Padding(4, 5, 4, 5);
            this.textClass.MaxLength = 18;
            this.textClass.MinimumSize = new Size(1, 16);
            this.textClass.Name = "textClass";
            this.textClass.Padding = new Padding(5);
            this.textClass.ShowText = false;
            this.textClass.Size = new Size(96, 31);
            this.textClass.Style = UIStyle.Custom;
            this.textClass.TabIndex = 5;
            this.textClass.TextAlignment = ContentAlignment.MiddleLeft;
            this.textClass.Watermark = "";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("微软雅黑", 12F);
            this.label5.ForeColor = Color.FromArgb(48, 48, 48);
            this.label5.Location = new Point(529, 81);
            this.label5.Name = "label5";
            this.label5.Size = new Size(58, 21);
            this.label5.Style = UIStyle.Custom;
            this.label5.TabIndex = 7;
            this.label5.Text = "班级：";
            this.label5.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textGrade
            // 
            this.textGrade.ButtonSymbol = 61761;
            this.textGrade.ButtonSymbolOffset = new Point(0, 0);
            this.textGrade.Cursor = Cursors.IBeam;
            this.textGrade.Font = new Font("微软雅黑", 12F);
            this.textGrade.Location = new Point(430, 77);
            this.textGrade.Margin = new Padding(4, 5, 4, 5);
            this.textGrade.MaxLength = 18;
            this.textGrade.MinimumSize = new Size(1, 16);
            this.textGrade.Name = "textGrade";
            this.textGrade.Padding = new Padding(5);
            this.textGrade.ShowText = false;
            this.textGrade.Size = new Size(92, 31);
            this.textGrade.Style = UIStyle.Custom;
            this.textGrade.TabIndex = 4;
            this.textGrade.TextAlignment = ContentAlignment.MiddleLeft;
            this.textGrade.Watermark = "";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("微软雅黑", 12F);
            this.label4.ForeColor = Color.FromArgb(48, 48, 48);
            this.label4.Location = new Point(365, 81);
            this.label4.Name = "label4";
            this.label4.Size = new Size(58, 21);
            this.label4.Style = UIStyle.Custom;
            this.label4.TabIndex = 5;
            this.label4.Text = "年级：";
            this.label4.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btn成绩单
            // 
            this.btn成绩单.Cursor = Cursors.Hand;
            this.btn成绩单.Font = new Font("微软雅黑", 12F);
            this.btn成绩单.Location = new Point(889, 29);
            this.btn成绩单.MinimumSize = new Size(1, 1);
            this.btn成绩单.Name = "btn成绩单";
            this.btn成绩单.Size = new Size(143, 28);
            this.btn成绩单.Style = UIStyle.Custom;
            this.btn成绩单.TabIndex = 6;
            this.btn成绩单.Text = "成绩单";
            this.btn成绩单.TipsFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btn成绩单.TipsText = "只导出查询出来的学生成绩单";
            this.btn成绩单.Click += new EventHandler(this.Btn成绩单_Click);
            // 
            // SchoolFind
            // 
            this.SchoolFind.Cursor = Cursors.Hand;
            this.SchoolFind.Font = new Font("微软雅黑", 12F);
            this.SchoolFind.Location = new Point(731, 29);
            this.SchoolFind.MinimumSize = new Size(1, 1);
            this.SchoolFind.Name = "SchoolFind";
            this.SchoolFind.Size = new Size(143, 28);
            this.SchoolFind.Style = UIStyle.Custom;
            this.SchoolFind.TabIndex = 6;
            this.SchoolFind.Text = "查询";
            this.SchoolFind.TipsFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.SchoolFind.Click += new EventHandler(this.SchoolFind_Click);
            // 
            // cboSchool
            // 
            this.cboSchool.DataSource = null;
            this.cboSchool.DropDownAutoWidth = true;
            this.cboSchool.DropDownStyle = UIDropDownStyle.DropDownList;
            this.cboSchool.FillColor = Color.White;
            this.cboSchool.Font = new Font("微软雅黑", 12F);
            this.cboSchool.ItemHoverColor = Color.FromArgb(155, 200, 255);
            this.cboSchool.ItemSelectForeColor = Color.FromArgb(235, 243, 255);
            this.cboSchool.Location = new Point(430, 28);
            this.cboSchool.Margin = new Padding(4, 5, 4, 5);
            this.cboSchool.MinimumSize = new Size(63, 0);
            this.cboSchool.Name = "cboSchool";
            this.cboSchool.Padding = new Padding(0, 0, 30, 2);
            this.cboSchool.Size = new Size(260, 31);
            this.cboSchool.Style = UIStyle.Custom;
            this.cboSchool.SymbolSize = 24;
            this.cboSchool.TabIndex = 3;
            this.cboSchool.TextAlignment = ContentAlignment.MiddleLeft;
            this.cboSchool.Watermark = "";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("微软雅黑", 12F);
            this.label3.ForeColor = Color.FromArgb(48, 48, 48);
            this.label3.Location = new Point(333, 32);
            this.label3.Name = "label3";
            this.label3.Size = new Size(90, 21);
            this.label3.Style = UIStyle.Custom;
            this.label3.TabIndex = 2;
            this.label3.Text = "学校名称：";
            this.label3.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textID
            // 
            this.textID.ButtonSymbol = 61761;
            this.textID.ButtonSymbolOffset = new Point(0, 0);
            this.textID.Cursor = Cursors.IBeam;
            this.textID.Font = new Font("微软雅黑", 12F);
            this.textID.ImeMode = ImeMode.Off;
            this.textID.Location = new Point(120, 77);
            this.textID.Margin = new Padding(4, 5, 4, 5);
            this.textID.MaxLength = 18;
            this.textID.MinimumSize = new Size(1, 16);
            this.textID.Name = "textID";
            this.textID.Padding = new Padding(5);
            this.textID.ShowText = false;
            this.textID.Size = new Size(176, 31);
            this.textID.Style = UIStyle.Custom;
            this.textID.TabIndex = 2;
            this.textID.TextAlignment = ContentAlignment.MiddleLeft;
            this.textID.Watermark = "";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("微软雅黑", 12F);
            this.label2.ForeColor = Color.FromArgb(48, 48, 48);
            this.label2.Location = new Point(23, 81);
            this.label2.Name = "label2";
            this.label2.Size = new Size(90, 21);
            this.label2.Style = UIStyle.Custom;
            this.label2.TabIndex = 0;
            this.label2.Text = "身份证号：";
            this.label2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textName
            // 
            this.textName.ButtonSymbol = 61761;
            this.textName.ButtonSymbolOffset = new Point(0, 0);
            this.textName.Cursor = Cursors.IBeam;
            this.textName.Font = new Font("微软雅黑", 12F);
            this.textName.Location = new Point(120, 28);
            this.textName.Margin = new Padding(4, 5, 4, 5);
            this.textName.MinimumSize = new Size(1, 16);
            this.textName.Name = "textName";
            this.textName.Padding = new Padding(5);
            this.textName.ShowText = false;
            this.textName.Size = new Size(176, 31);
            this.textName.Style = UIStyle.Custom;
            this.textName.TabIndex = 1;
            this.textName.TextAlignment = ContentAlignment.MiddleLeft;
            this.textName.Watermark = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("微软雅黑", 12F);
            this.label1.ForeColor = Color.FromArgb(48, 48, 48);
            this.label1.Location = new Point(23, 32);
            this.label1.Name = "label1";
            this.label1.Size = new Size(90, 21);
            this.label1.Style = UIStyle.Custom;
            this.label1.TabIndex = 0;
            this.label1.Text = "学生姓名：";
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // 分页控件1
            // 
            this.分页控件1.Count = 0;
            this.分页控件1.Dock = DockStyle.Bottom;
            this.分页控件1.Location = new Point(2, 695);
            this.分页控件1.Name = "分页控件1";
            this.分页控件1.Size = new Size(1236, 48);
            this.分页控件1.TabIndex = 7;
            this.分页控件1.TotalPages = 0;
            this.分页控件1.PageChanged += new EventHandler(this.分页控件1_PageChanged);
            // 
            // 成绩表BLL
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(1240, 745);
            this.Controls.Add(this.分页控件1);
            this.Controls.Add(this.uiTabControl1);
            this.Name = "成绩表BLL";
            this.Padding = new Padding(2, 0, 2, 2);
            this.PageIndex = 1008;
            this.Text = "成绩表";
            this.TitleHeight = 19;
            this.Load += new EventHandler(this.成绩表_Load);
            ((System.ComponentModel.ISupportInitialize)this.dgv成绩表).EndInit();
            this.uiTabControl1.ResumeLayout(false);
            this.tb首页.ResumeLayout(false);
            this.uiGroupBox3.ResumeLayout(false);
            this.uiGroupBox2.ResumeLayout(false);
            this.uiGroupBox1.ResumeLayout(false);
            this.tab成绩表.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }

}
