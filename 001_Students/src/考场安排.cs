/*
 * Builds exam-room seating for one school in three steps that share the grid's data source. The
 * first step writes an Excel sheet with one row per class: the school, grade, class and the number
 * of students whose status is 在校 or 转入. The room columns are left blank for the user to fill in.
 * The second step reads that edited sheet back and gives every student a room and a seat, with
 * seat numbers running on across classes that share a room, then shows and exports the result. The
 * print step needs that result in the grid and writes one sheet per room.
 */
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using SqlSugar;
using StudentsDAL;
using StudentsDAL.Models;
using Sunny.UI;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using static System.Net.Mime.MediaTypeNames;
namespace Students
{
    public partial class 考场安排 : Sunny.UI.UIPage
    {
        /// <summary>
        /// One client serves every query on this page, and all of them read 学生Model.
        /// </summary>
        private readonly SqlSugarClient db = Sugar.Sqlite();
        public 考场安排()
        {
            InitializeComponent();
        }
        private void 考场安排_Initialize(object sender, EventArgs e)
        {

            // Selecting only 学校名称 with Distinct gives one row per school, and DisplayMember must
            // name that same column.
            DataTable dt = db.Queryable<学生Model>().Distinct().Select("学校名称").ToDataTable();
            cbo学校.DisplayMember = "学校名称";
            cbo学校.DataSource = dt;

        }
        private void UiButton1_Click(object sender, EventArgs e)
        {
            try
            {

                // The text is empty when nothing is selected or the school list came back empty,
                // so the check below stops the export.
                string xuexiao = cbo学校.Text;
                if (string.IsNullOrEmpty(xuexiao))
                {
                    Sunny.UI.FormEx.ShowErrorNotifier(this, "请确认信息是否完整!", false, 2000);
                    return;
                }
                // The user picks a file before any query runs, and cancelling leaves the grid
                // unchanged.
                using (SaveFileDialog saveDialog = new SaveFileDialog { Filter = "Excel(2007-2019)|*.xlsx", FilterIndex = 1, FileName = xuexiao + "考场安排准备", RestoreDirectory = true })
                {
                    if (saveDialog.ShowDialog() != DialogResult.OK)
                        return;

                    var path = saveDialog.FileName;
                    using (var dt综合 = new DataTable())
                    {
                        // The room columns are left blank here; the arrange step reads them back
                        // by these exact header names.
                        dt综合.Columns.Add("学校名称");
                        dt综合.Columns.Add("年级");
                        dt综合.Columns.Add("班级");
                        dt综合.Columns.Add("总数");
                        dt综合.Columns.Add("考场号1");
                        dt综合.Columns.Add("人数1");
                        dt综合.Columns.Add("考点位置1");
                        dt综合.Columns.Add("考场号2");
                        dt综合.Columns.Add("人数2");
                        dt综合.Columns.Add("考点位置2");

                        // Only these two statuses count. The arrange step repeats the same filter
                        // as two OR conditions, so the two must be changed together.
                        string[] ls = new string[] { "在校", "转入" };

                        // Grades come from the same filtered set, sorted by their stored value,
                        // and each grade then drives a class query and one count per class.
                        using (var dt年级 = db.Queryable<学生Model>().Distinct().Where(x => ls.Contains(x.在校状况) && x.学校名称 == xuexiao).Select("年级").OrderBy("年级").ToDataTable())
                        {
                            
                            foreach (DataRow NJRow in dt年级.Rows)
                            {
                                string nj = NJRow["年级"].ToString();

                                using (var dt班级 = db.Queryable<学生Model>().Distinct().Where(x => ls.Contains(x.在校状况) && x.学校名称 == xuexiao && x.年级 == nj).Select("班级").OrderBy("班级").ToDataTable())
                                {
                                    foreach (DataRow BJRow in dt班级.Rows)
                                    {
                                        string bj = BJRow["班级"].ToString();

                                        // Classes come from the same filter, so the count is
                                        // normally at least 1; the n > 0 check only skips a class
                                        // whose rows changed between the two queries.
                                        var n = db.Queryable<学生Model>().Where(x => ls.Contains(x.在校状况) && x.学校名称 == xuexiao && x.年级 == nj && x.班级 == bj).Count();
                                        if (n > 0)
                                        {
                                            // Only the first four columns are set, and the room
                                            // fields stay empty for the user to fill in.
                                            DataRow toinsert = dt综合.NewRow();
                                            toinsert["学校名称"] = xuexiao;
                                            toinsert["年级"] = nj;
                                            toinsert["班级"] = bj;
                                            toinsert["总数"] = n;

                                            dt综合.Rows.Add(toinsert);
                                        }
                                    }
                                }
                            }
                        }
                        dt综合.TableName = "考场安排准备";
                        uiDataGridView1.DataSource = dt综合;
                        DataSet date = new DataSet();
                        date.Tables.Add(dt综合.Copy());
                        ExcelHelperBase.ExportToExcel(date, "", path);
                    }
                    if (Sunny.UI.FormEx.ShowAskDialog(this, "文件已准备，是否打开？"))
                    {
                        ExcelHelperBase.ExcelOpen(path);
                    }
                }
            }
            catch (Exception ex)
            {
                Sunny.UI.FormEx.ShowErrorNotifier(this, ex.Message, false, 4000);

            }
        }


        /// <summary>
        /// Reads the edited preparation sheet and fills each class into room 1 up to 人数1 seats,
        /// then puts the rest in room 2. Seat numbers in a room carry on after seats that earlier
        /// sheet rows already used there, so rows for classes that share a room must stay in the
        /// intended order.
        /// </summary>
        private void Btn安排_Click(object sender, EventArgs e)
        {
            try
            {
                using OpenFileDialog saveDialog = new OpenFileDialog { Filter = "Excel(2007-2019)|*.xlsx", Title = "请选择考场安排表" };
                if (saveDialog.ShowDialog() != DialogResult.OK)
                    return;

                string path = saveDialog.FileName;
                // The sheet must keep the headers written by the preparation step: 学校名称, 年级, 班级,
                // 考场号1, 人数1, 考点位置1, 考场号2 and 考点位置2.
                var dt考场安排 = ExcelHelperBase.ExcelToTable(path);
                DataSet date = new DataSet();
                // The condition 1=2 matches no rows, so this only returns an empty table whose
                // columns match the per-class query below.
                DataTable dtResult = db.Queryable<学生Model>().Where("1=2").Select("学校名称,年级,班级,姓名,民族,学籍号 as 考号,身份证号码").ToDataTable();
                dtResult.Columns.Add("考场号");
                // 座位号 is typed int here so that Field<int> and Max can read it when seat numbering
                // continues.
                dtResult.Columns.Add("座位号", typeof(int));
                dtResult.Columns.Add("考点位置");
                foreach (DataRow row in dt考场安排.Rows)
                {

                    DataTable dtbj = db.Queryable<学生Model>().Where(x => x.学校名称 == row["学校名称"].ToString() && (x.在校状况 == "在校" || x.在校状况 == "转入") && x.年级 == row["年级"].ToString() && x.班级 == row["班级"].ToString()).Select(" 学校名称,年级,班级,姓名,民族,学籍号 as 考号,身份证号码").ToDataTable();

                    dtbj.Columns.Add("考场号");
                    // These columns follow the same order as in dtResult, because rows are copied
                    // by position through ItemArray. The string seat value is converted to int
                    // when the row is added.
                    dtbj.Columns.Add("座位号");
                    dtbj.Columns.Add("考点位置");

                    int 座位号1 = 1;
                    int 座位号2 = 1;
                    int maxnum = 0;
                    // Before the first class is placed, both rooms start at seat 1. After that,
                    // each room continues from the highest seat it already holds.
                    if (dtResult.Rows.Count > 0)
                    {

                        int kcs2 = row["考场号2"].ToString().ToInt();
                        int kcs1 = row["考场号1"].ToString().ToInt();
                        var rows2 = dtResult.Select($"考场号='{kcs2}'");
                        var rows1 = dtResult.Select($"考场号='{kcs1}'");
                        var tableTemp = dtResult.Clone();
                        tableTemp.Clear();
                        if (rows2.Length > 0)
                        {
                            foreach (var row1 in rows2)
                            {
                                tableTemp.ImportRow(row1);
                            }
                            // rows2 is non-empty here, so Max always has values to work on.
                            座位号2 = tableTemp.AsEnumerable().Select(t => t.Field<int>("座位号")).Max() + 1;
                        }
                        if (rows1.Length > 0)
                        {
                            tableTemp.Clear();
                            foreach (var row1 in rows1)
                            {
                                tableTemp.ImportRow(row1);
                            }
                            var max1 = tableTemp.AsEnumerable().Select(t => t.Field<int>("座位号")).Max();
                            座位号1 = max1 + 1;
                            // maxnum moves the room-1 limit by the seats already taken. For
                            // example, if room 1 already holds seats 1–20 and 人数1 is 15, this
                            // class fills seats 21–35 there.
                            maxnum = max1;
                        }


                    }
                    foreach (DataRow dr in dtbj.Rows)
                    {


                        // With 人数1 = 15 and maxnum = 20, students are placed while 座位号1 ≤ 35.
                        // Every student after that goes to room 2, from 座位号2 onward. A class
                        // smaller than 人数1 stays wholly in room 1.
                        if (座位号1 <= row["人数1"].ToString().ToInt() + maxnum)
                        {


                            dr["考场号"] = row["考场号1"];
                            dr["考点位置"] = row["考点位置1"];
                            dr["座位号"] = 座位号1;
                            dtResult.Rows.Add(dr.ItemArray);
                            座位号1++;
                        }
                        else
                        {
                            dr["考场号"] = row["考场号2"];
                            dr["考点位置"] = row["考点位置2"];
                            dr["座位号"] = 座位号2;
                            dtResult.Rows.Add(dr.ItemArray);
                            座位号2++;
                        }
                    }

                }
                uiDataGridView1.DataSource = dtResult;
                date.Tables.Add(dtResult.Copy());
                #region 导出Excel替换格式
                // The default file name comes from the first cell of the sheet's first row. An
                // empty sheet makes Rows[0] throw here, and the catch below reports it.
                SaveFileDialog saveDialog1 = new SaveFileDialog { Filter = "Excel(2007-2019)|*.xlsx", FilterIndex = 1, FileName = dt考场安排.Rows[0][0]?.ToString() + "考场安排", RestoreDirectory = true };
                if (saveDialog1.ShowDialog() != DialogResult.OK)
                    return;
                path = saveDialog1.FileName;
                // The sheet title comes from the combo box, not from the imported file.
                ExcelHelperBase.ExportToExcel(date, cbo学校.Text + "考场安排表", path);
                #endregion
                if (Sunny.UI.FormEx.ShowAskDialog(this, "考场已安排，是否打开？"))
                {
                    ExcelHelperBase.ExcelOpen(path);
                }
            }
            catch (Exception ex)
            {
                Sunny.UI.FormEx.ShowErrorNotifier(this, ex.Message, false, 4000);

            }
        }
        /// <summary>
        /// Prints seat cards only from the arrange step's result that is currently bound to the
        /// grid.
        /// </summary>
        private void Btn打印_Click(object sender, EventArgs e)
        {
            try
            {
                DataSet ds = new DataSet();

                if (uiDataGridView1.Rows.Count < 1)
                {
                    Sunny.UI.FormEx.ShowErrorNotifier(this, "无数据", false, 4000);
                    return;
                }
                // Only the arrange result has 考号, which is an alias of 学籍号, so the preparation
                // table shown after the first step is rejected here.
                if (!uiDataGridView1.Columns.Contains("考号"))
                {
                    Sunny.UI.FormEx.ShowErrorNotifier(this, "请先确认数据是否正确", false, 4000);
                    return;
                }
                DataTable dt = (DataTable)uiDataGridView1.DataSource;

                // 座位表 removes a column from the table it receives, so a copy keeps the grid-bound
                // table whole.
                ds.Tables.Add(dt.Copy());
                SaveFileDialog saveDialog = new SaveFileDialog { Filter = "Excel(2007-2013)|*.xlsx", FileName = dt.Rows[0][0].ToString() + "座位表" };
                if (saveDialog.ShowDialog() != DialogResult.OK)
                    return;

                var path = saveDialog.FileName;

                // The wait form is also hidden in the catch, so a failure while writing does not
                // leave it open.
                this.ShowWaitForm("系统正在处理中，请稍候...");
                座位表(path, ds);
                this.HideWaitForm();
                if (Sunny.UI.FormEx.ShowAskDialog(this, "已完成，是否打开？"))
                {
                    ExcelHelperBase.ExcelOpen(path);
                }
            }
            catch (Exception ex)
            {
                this.HideWaitForm();
                Sunny.UI.FormEx.ShowErrorNotifier(this, ex.Message, false, 4000);
            }
        }

      

        /// <summary>
        /// Splits the table by room into one sheet per room, sizes the columns once per sheet, and
        /// writes each student as a caption row followed by a value row.
        /// </summary>
        public static void 座位表(string Savepath, DataSet date)
        {

            // This throws if 民族 is missing. Removing it leaves nine columns for the arrange
            // result.
            date.Tables[0].Columns.Remove("民族");

            // Distinct 考场号 values give one sheet per room, named after the room value.
            DataView dataView = new DataView(date.Tables[0]);
            //筛选
            DataTable tableClassNames = dataView.ToTable(true, "考场号");


            XSSFWorkbook workbook = new XSSFWorkbook();
            for (int k = 0; k < tableClassNames.Rows.Count; k++)
            {
                object kcs = tableClassNames.Rows[k][0];
                // Single quotes are doubled so that a room value with a quote still forms a valid
                // filter literal.
                DataRow[] drs = date.Tables[0].Select($"考场号='{kcs?.ToString().Replace("'", "''")}'");
                DataTable dt = date.Tables[0].Clone();
                if (drs.Length > 0)
                {
                    foreach (DataRow dr in drs)
                    {
                        dt.Rows.Add(dr.ItemArray);
                    }
                }
                var sheet = (XSSFSheet)workbook.CreateSheet($"{kcs}");
                var headStyle = ExcelHelperBase.CreateStyle(workbook, NPOI.SS.UserModel.HorizontalAlignment.Center, NPOI.SS.UserModel.VerticalAlignment.Center, 12, true);

                int num = 0;
                bool bd = true;
                int[] arrColWidth = new int[dt.Columns.Count]; //创建出一个DataTable列个数的数组，以便用来存储每列最大的字节数
                //循环所有列，取得以UTF-8编码时每列标题的字节数并存入数组

                foreach (DataColumn col in dt.Columns)
                {
                    // Widths are counted in bytes, so a multibyte character counts wider than an
                    // ASCII one.
                    arrColWidth[col.Ordinal] = Encoding.Default.GetBytes(col.ColumnName.ToString()).Length;
                }

                for (int i = 0, dtRowsCount = dt.Rows.Count; i < dtRowsCount; i++)
                {
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        //获取该列值的字节数
                        int intTemp = Encoding.Default.GetBytes(dt.Rows[i][j].ToString()).Length;

                        //如果数组存储的该列长度小于此列值的字节数，则将该列值的字节数赋给该列数组存储的长度
                        if (intTemp > arrColWidth[j])
                        {
                            arrColWidth[j] = intTemp;
                        }
                    }
                }
                for (int t = 3; t < arrColWidth.Length; t++)
                {
                    // Columns from the fourth onward share what remains of 93 units after the
                    // first three, divided by the column count minus one. With nine columns and
                    // first widths 12, 6 and 6, each gets (93 − 24) / 8 = 8.
                    int c = ((93 - arrColWidth[0] - arrColWidth[1] - arrColWidth[2]) / (arrColWidth.Length - 1));
                    arrColWidth[t] = c;
                }

                // Each student takes two sheet rows, the column captions and then the values.
                // Student i ends up on rows 3i and 3i+1, so an empty row follows each student.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    IRow header2 = ExcelHelperBase.CreateRow(sheet, i + num, 25);

                    DataRow dr = dt.Rows[i];
                    for (int j = 0; j < dr.ItemArray.Length; j++)
                    {
                        DataColumn dc = dt.Columns[j];

                        ExcelHelperBase.CreateCell(workbook, header2, headStyle, j, dc.Caption);
                        if (bd)
                        {
                            // SetColumnWidth takes 1/256 of a character width. Widths are set only
                            // on the first student of each sheet, because bd is cleared after that
                            // pass.
                            sheet.SetColumnWidth(dc.Ordinal, (arrColWidth[dc.Ordinal] + 1) * 256);
                        }
                    }
                    bd = false;
                    num++;
                    IRow header3 = ExcelHelperBase.CreateRow(sheet, i + num, 25);
                    for (int j1 = 0; j1 < dr.ItemArray.Length; j1++)
                    {
                        ExcelHelperBase.CreateCell(workbook, header3, headStyle, j1, dt.Rows[i][j1]);
                    }
                    num++;
                }
            }
            // The loop keeps retrying while the file is in use. Each time it shows a warning
            // and waits for the user to close the file; any other failure goes to the caller.
            while (true)
            {
                try
                {
                    using (FileStream fileStream = File.Create(Savepath))
                    {
                        workbook.Write(fileStream, false);
                    }

                }
                catch (IOException) when (ExcelHelperBase.FileIsOpen(Savepath))
                {
                    // MessageBox blocks until the user clicks OK, and then the write is tried
                    // again. Any IOException for which FileIsOpen is false reaches Btn打印_Click's
                    // catch.
                    MessageBox.Show($"文件被占用，请先关闭{Savepath}文件", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
                    continue;
                }
                break;
            }
        }
    }
}
