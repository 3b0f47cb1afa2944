/*
 * Builds a page that exports enrollment certificates to an Excel workbook, one sheet per resident.
 * When the page initializes, 初始化 fills five check-box drop-downs (village, school district, age,
 * school, data year) from residents who have fixed household registration and whose change status
 * is empty or contains 增加. The export button gathers the checked values and asks for a save path.
 * ToExcel then queries residents with the same base filter plus the chosen year, and fills a copy
 * of the template sheet for each match. The 无数据 flag links the two: when loading finds no
 * residents, the export is refused and loading is retried.
 */
using NPOI.HSSF.Record;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using SqlSugar;
using StudentsDAL;
using StudentsDAL.Models;
using System.Data;
using System.Windows.Forms;

namespace Students
{
    public partial class 就读证明 : Sunny.UI.UIPage
    {
        /// <summary>
        /// Set when the village query in 初始化 returns no rows, which stops UiButton1_Click before
        /// any dialog is shown.
        /// </summary>
        bool 无数据;
        /// <summary>
        /// Single client shared by every query on this page, both when the lists are filled and
        /// during export.
        /// </summary>
        readonly SqlSugarClient db = Sugar.Sqlite();
        public 就读证明()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Wired to the page's Initialize event in the designer, so the lists are loaded through
        /// this handler and not in the constructor.
        /// </summary>
        private void 就读证明_Initialize(object sender, EventArgs e)
        {
            初始化();
        }
        private void 初始化()
        {
            try
            {
                无数据 = false;
                // The village list is the emptiness test: if no resident passes the base filter,
                // no other list is loaded either. Villages are ordered by village number, not by
                // name.
                var dt = db.Queryable<AncardModel>().Where(x => x.是否固定户口 == "是" && (x.户口变动情况 == null || x.户口变动情况 == "" || x.户口变动情况.Contains("增加"))).Distinct().Select(x => new { x.落户村, x.村号 }).OrderBy(x => x.村号).ToDataTable();
                if (dt.Rows.Count < 1)
                {
                    Sunny.UI.UIFormServiceHelper.HideWaitForm(this);
                    // 无数据 marks that no qualifying residents exist. The export button refuses to
                    // run while it is set; each refill clears it first.
                    无数据 = true;
                    return;
                }
                // Blank names are skipped. The drop-down width is compared with the name's length
                // plus one and is only ever raised, never lowered; the same pattern repeats for
                // each list below.
                foreach (DataRow row in dt.Rows)
                {
                    if (row["落户村"].ToString().Trim() != "")
                    {
                        cbo村委会.Nodes.Add(row["落户村"].ToString());
                        int wi = row["落户村"].ToString().Length;
                        if (wi + 1 > cbo村委会.DropDownWidth)
                        {
                            cbo村委会.DropDownWidth = wi + 1;
                        }
                    }
                }
                // Districts come from the same base filter, with empty and null districts removed
                // in the query as well as by the blank check in the loop.
                dt = db.Queryable<AncardModel>().Where(x => x.是否固定户口 == "是" && (x.户口变动情况 == null || x.户口变动情况 == "" || x.户口变动情况.Contains("增加"))).Distinct().
                    Where(x => x.学区 != null && x.学区 != "").Select(x => new { x.学区 }).OrderBy(x => x.学区).ToDataTable();
                foreach (DataRow row in dt.Rows)
                {
                    if (row["学区"].ToString().Trim() != "")
                    {
                        cbo学区.Nodes.Add(row["学区"].ToString());
                        int wi = row["学区"].ToString().Length;
                        if (wi + 1 > cbo学区.DropDownWidth)
                        {
                            cbo学区.DropDownWidth = wi + 1;
                        }
                    }
                }
                // Ages are listed in ascending order and later parsed back to int for matching.
                dt = db.Queryable<AncardModel>().Where(x => x.是否固定户口 == "是" && (x.户口变动情况 == null || x.户口变动情况 == "" || x.户口变动情况.Contains("增加"))).Distinct().Select(x => new { x.周岁 }).OrderBy(x => x.周岁).ToDataTable();
                foreach (DataRow row in dt.Rows)
                {
                    if (row["周岁"].ToString().Trim() != "")
                    {
                        cbo年龄.Nodes.Add(row["周岁"].ToString());
                        int wi = row["周岁"].ToString().Length;
                        if (wi + 1 > cbo年龄.DropDownWidth)
                        {
                            cbo年龄.DropDownWidth = wi + 1;
                        }
                    }
                }
                // Only schools whose district is one of these three codes appear in the school
                // list; schools in other districts cannot be picked, though they can still be
                // exported when no school is checked.
                string[] strings = ["A", "B", "T"];
                dt = db.Queryable<AncardModel>().Where(x => x.是否固定户口 == "是" && (x.户口变动情况 == null || x.户口变动情况 == "" || x.户口变动情况.Contains("增加"))).Distinct().Select(x => new { x.就读学校, x.学区 })
                    .Where(X => strings.Contains(X.学区)).OrderBy(x => x.学区).ToDataTable();
                foreach (DataRow row in dt.Rows)
                {
                    if (row["就读学校"].ToString().Trim() != "")
                    {
                        cbo学校.Nodes.Add(row["就读学校"].ToString());
                        int wi = row["就读学校"].ToString().Length;
                        if (wi + 1 > cbo学校.DropDownWidth)
                        {
                            cbo学校.DropDownWidth = wi + 1;
                        }
                    }
                }
                // Years are listed newest first. The export matches the year box's text exactly,
                // so a year must be chosen for any row to match.
                dt = db.Queryable<AncardModel>().Where(x => x.是否固定户口 == "是" && (x.户口变动情况 == null || x.户口变动情况 == "" || x.户口变动情况.Contains("增加"))).Distinct().Select(x => new { x.数据库年份 }).OrderBy(x => x.数据库年份, OrderByType.Desc).ToDataTable();
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr["数据库年份"].ToString().Trim() != "")
                    {
                        cbo数据库.Nodes.Add(dr["数据库年份"].ToString());
                        int wi = dr["数据库年份"].ToString().Length;
                        if (wi + 1 > cbo数据库.DropDownWidth)
                        {
                            cbo数据库.DropDownWidth = wi + 1;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Rethrows unchanged, so a database error during loading reaches the caller of the
                // Initialize event.
                throw;
            }

        }


        private void UiButton1_Click(object sender, EventArgs e)
        {
            // Reaching here means the earlier load returned before adding any node, so calling 初始化
            // again fills the lists without duplicates.
            if (无数据)
            {
                this.ShowErrorTip("请检查家庭文化档案是否已导入");
                Sunny.UI.UIFormServiceHelper.HideWaitForm(this);
                初始化();
                return;
            }
            SaveFileDialog file = new();
            file.Filter = "Excel(2007-2019)|*.xlsx";
            file.FilterIndex = 1;
            file.FileName = "就读证明";
            file.RestoreDirectory = true;
            if (file.ShowDialog() == DialogResult.Cancel)
                return;
            string path = file.FileName;
            List<string> canta = new List<string>();
            List<int> nianling = new List<int>();
            List<string> xuequ = new List<string>();
            List<string> xuexiao = new List<string>();
            // The year is read from the box's displayed text rather than from a checked node,
            // because this drop-down has no check boxes.
            int nianfen = Sunny.UI.StringEx.ToInt(cbo数据库.Text);
            canta.Clear();
            xuexiao.Clear();
            nianling.Clear();
            xuequ.Clear();
            // A list with nothing checked places no filter on that column in ToExcel, so checking
            // nothing anywhere exports every resident of the chosen year.
            foreach (TreeNode item in cbo村委会.Nodes)
            {
                if (item.Checked)
                {
                    canta.Add(item.Text);
                }
            }
            foreach (TreeNode item in cbo学校.Nodes)
            {
                if (item.Checked)
                {
                    xuexiao.Add(item.Text);
                }
            }
            foreach (TreeNode item in cbo年龄.Nodes)
            {
                if (item.Checked)
                {
                    // Ages are converted to int so that Contains compares them against the numeric
                    // 周岁 column.
                    nianling.Add(Sunny.UI.StringEx.ToInt(item.Text));
                }
            }
            foreach (TreeNode item in cbo学区.Nodes)
            {
                if (item.Checked)
                {
                    xuequ.Add(item.Text);
                }
            }
            // The wait form stays up until one of the exits below hides it; each return after this
            // point calls HideWaitForm first.
            Sunny.UI.UIFormServiceHelper.ShowWaitForm(this, "系统正在处理中，请稍候...");
            bool written;
            try
            {
                written = ToExcel(path, canta, xuexiao, nianling, xuequ, nianfen);
            }
            catch (Exception ex)
            {
                this.ShowErrorDialog(ex.Message);
                Sunny.UI.UIFormServiceHelper.HideWaitForm(this);
                return;
            }
            // ToExcel writes the file only when at least one row matched and says so; a file
            // already at the path is not taken for the export.
            if (!written)
            {
                this.ShowErrorDialog("没有符合条件的学生!");
                Sunny.UI.UIFormServiceHelper.HideWaitForm(this);
                return;
            }
            if (Sunny.UI.UIMessageBox.ShowAsk("已导出是否打开?"))
            {
                ExcelHelperBase.ExcelOpen(path);
            }
            Sunny.UI.UIFormServiceHelper.HideWaitForm(this);
        }

        /// <summary>
        /// 导出Excel
        /// </summary>
        /// <param name="path"></param>
        /// <returns>false when no row matched and nothing was written</returns>
        public bool ToExcel(string path, List<string> canta, List<string> xuexiao, List<int> nianling, List<string> xuequ, int nianfen)
        {
            // Repeats the base filter used to fill the lists and adds an exact match on the data
            // year.
            var query = db.Queryable<AncardModel>().Where(x => x.数据库年份 == nianfen && x.是否固定户口 == "是" && (x.户口变动情况 == null || x.户口变动情况 == "" || x.户口变动情况.Contains("增加")));
            // SqlSugar's Where adds its condition to the query object and returns that same
            // object, so these calls narrow the query without reassigning it.
            if (canta.Count > 0)
            {
                query.Where(x => canta.Contains(x.落户村));
            }
            if (xuexiao.Count > 0)
            {
                query.Where(x => xuexiao.Contains(x.就读学校));
            }
            if (nianling.Count > 0)
            {
                query.Where(x => nianling.Contains(x.周岁));
            }
            if (xuequ.Count > 0)
            {
                query.Where(x => xuequ.Contains(x.学区));
            }
            // All matching residents are loaded into memory at once. When there are none, no
            // workbook is built and no file is written.
            var da = query.ToDataTable();
            if (da.Rows.Count > 0)
            {
                var workbook = ExcelHelperBase.SheetCopy("就读证明", path, "");
                var template = workbook.GetSheet("就读证明");
                foreach (DataRow row in da.Rows)
                {
                    // Each resident gets a copy of the template, named by ID number, and its cells
                    // are then filled by zero-based row and column index.
                    template.CopyTo(workbook, row["身份证号码"].ToString(), true, true);
                    var sheet = workbook.GetSheet(row["身份证号码"].ToString());
                    sheet.GetRow(1).GetCell(2).SetCellValue(row["姓名"].ToString());
                    sheet.GetRow(1).GetCell(8).SetCellValue(row["性别"].ToString());
                    sheet.GetRow(1).GetCell(13).SetCellValue(row["民族"].ToString());
                    // The birth date is parsed from its text form, and only the date part is
                    // stored, without a time.
                    sheet.GetRow(1).GetCell(18).SetCellValue(Convert.ToDateTime(row["出生日期"].ToString()).Date);
                    sheet.GetRow(2).GetCell(3).SetCellValue(row["户口所在地"].ToString());
                    sheet.GetRow(2).GetCell(13).SetCellValue(row["身份证号码"].ToString());
                    sheet.GetRow(5).GetCell(3).SetCellValue(row["就读学校"].ToString());
                    // School contact details come from the school table matched by name; when no
                    // school matches, those three cells keep the template's content.
                    var dt1 = db.Queryable<学校Model>().Where(x => x.学校名称 == row["就读学校"].ToString()).ToDataTable();
                    if (dt1.Rows.Count > 0)
                    {
                        sheet.GetRow(6).GetCell(3).SetCellValue(dt1.Rows[0]["联系人"].ToString());
                        sheet.GetRow(6).GetCell(14).SetCellValue(dt1.Rows[0]["联系电话"].ToString());
                        sheet.GetRow(7).GetCell(3).SetCellValue(dt1.Rows[0]["标识码"].ToString());
                    }
                    sheet.GetRow(7).GetCell(8).SetCellValue(row["学籍号"].ToString());
                    // Kindergarten grades use the grade's first character, for example 大班 with
                    // class 2 gives 大2班. Any other grade gives forms like 3年级2班.
                    if (row["年级"].ToString() == "大班" || row["年级"].ToString() == "中班" || row["年级"].ToString() == "小班")
                    {
                        sheet.GetRow(7).GetCell(17).SetCellValue(string.Concat(row["年级"].ToString().Substring(0, 1), row["班级"].ToString(), "班"));
                    }
                    else
                    {
                        sheet.GetRow(7).GetCell(17).SetCellValue(row["年级"].ToString() + "年级" + row["班级"].ToString() + "班");
                    }
                }
                // Assumes the template is the workbook's first sheet, so after this only the
                // per-resident sheets remain.
                workbook.RemoveAt(0);//删掉模板
                // FileMode.Create replaces any file already at the path chosen in the save dialog.
                using (var stream = new FileStream(path, FileMode.Create, FileAccess.Write))
                {
                    workbook.Write(stream, false);
                }
            }
            // Tells the caller whether a file was written, which decides between the "no matching
            // students" message and the prompt to open the file.
            return da.Rows.Count > 0;
        }
    }
}
