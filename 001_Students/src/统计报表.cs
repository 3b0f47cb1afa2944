/*
 * Drives the report page from a SQLite database read through SqlSugar. Household records
 * (AncardModel) fill cascading filter lists on the home tab, and the other tabs turn those filters
 * into Excel exports. Picking a year refills the township list, and each township selection
 * refills the school and village checkbox trees. The enrollment-rate tab copies the checked nodes,
 * year and township into the shared 报表列表BLL instance, then dispatches a report by project name.
 * The statistics tab exports one or all items per stage and school, the disability tab writes and
 * reads back a template, and the consolidation tab builds a multi-year roster.
 */
using MiniExcelLibs;
using Sunny.UI;
using SqlSugar;
using StudentsDAL;
using StudentsDAL.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

#nullable disable


namespace Students;



public partial class 统计报表 : UIPage
{
    /// <summary>
    /// One client is shared by the queries in this class. Tp巩固率_Enter creates its own local client,
    /// but 导出花名册 uses this field.
    /// </summary>
    private readonly SqlSugarClient db = Sugar.Sqlite();

    /// <summary>
    /// Shared instance whose nian, xiang, sheetName and checked-item lists are assigned just before
    /// each report call. A report method therefore sees whatever values were assigned last.
    /// </summary>
    private readonly 报表列表BLL tjbbBLL = new();

    /// <summary>
    /// 小学字符 升级
    /// </summary>
    private readonly string[] xq本地AA1 = { "A", "A1", "a", "a1" };
    /// <summary>
    /// 初中
    /// </summary>
    private readonly string[] xq本地BB1 = { "B", "B1", "b", "b1" };
    /// <summary>
    /// 学前
    /// </summary>
    private readonly string[] xq本地TT1 = { "T", "T1", "t", "t1" };

    /// <summary>
    /// 统计报表
    /// </summary>
    public 统计报表()
    {
        // The designer wiring sets up the home-tab cascade. Changing cbo年份's text runs 乡镇,
        // clicking cbo年份 reruns this page's load handler, and a change of cbo乡镇's selected value
        // runs 学校.
        InitializeComponent();
    }

    /// <summary>
    /// Handles both the page Load event and cbo年份.Click. Each click on the year box therefore
    /// reloads the year list and reselects the newest year.
    /// </summary>
    private void 统计报表_Load(object sender, EventArgs e)
    {
        try
        {
            // Query failures are shown in a message box instead of being rethrown. The finally
            // block closes the connection on success and on failure.
            年份();
        }
        catch (Exception ex)
        {
            UIMessageBox.Show(ex.Message);
        }
        finally
        {
            Sugar.sqlclose();
        }
    }

    #region 首页

    /// <summary>
    /// 下拉框填充
    /// </summary>
    /// <param name="dt"></param>
    /// <param name="cbo"></param>
    private void AddNodesToComboBox(DataTable dt, Sunny.UI.UIComboTreeView cbo)
    {
        // An empty table returns before Clear, so the tree keeps its previous nodes. Each caller
        // clears its own tree before querying, so for them an empty result still yields an empty
        // tree.
        if (dt.Rows.Count < 1) return;
        cbo.Nodes.Clear();
        foreach (DataRow row in dt.Rows)
        {
            // Only the first column is read. A value that is not a string becomes null through
            // "as" and is skipped, as are empty strings. In CUN the first selected column is 落户村,
            // so 村号 only sets the order.
            var text = row[0] as string;
            if (!string.IsNullOrEmpty(text))
            {
                // Trimming happens after the SQL Distinct. Two stored names that differ only by
                // surrounding spaces therefore give two nodes with the same text.
                cbo.Nodes.Add(text.Trim());
            }
        }
    }

    /// <summary>
    /// 下拉框宽度
    /// </summary>
    /// <param name="text"></param>
    /// <param name="cbo"></param>
    private void UpdateComboBoxWidth(string text, Sunny.UI.UIComboTreeView cbo)
    {
        int width = text.Length * 20;
        if (width > cbo.DropDownWidth)
        {
            cbo.DropDownWidth = width;
        }
    }

    /// <summary>
    /// 乡镇查询小学
    /// </summary>
    private void 小学()
    {
        // Returns without clearing the tree when the year or township is empty. The township text
        // only decides whether the query runs; the query itself does not filter on it.
        if (string.IsNullOrEmpty(cbo年份.Text) || string.IsNullOrEmpty(cbo乡镇.Text))
            return;

        cbo小学.Nodes.Clear();
        // The year text is converted to a number here, while the other fillers call int.Parse
        // inside the query expression.
        var nian = cbo年份.Text.ObjToInt();
        // Matches any of the four 学区 spellings in xq本地AA1, fixed households only, for the chosen
        // year. Rows are made distinct, ordered by school name descending, and only the school
        // name is kept.
        var dt = db.Queryable<AncardModel>()
                   .Where(x => xq本地AA1.Contains(x.学区) && x.是否固定户口 == "是" && x.数据库年份 == nian)
                   .Distinct()
                   .OrderBy(x => x.就读学校, OrderByType.Desc)
                   .Select(x => x.就读学校)
                   .ToDataTable();

        AddNodesToComboBox(dt, cbo小学);
    }

    /// <summary>
    /// 查询乡镇村落
    /// </summary>
    private void CUN()
    {
        cbo村委会.Nodes.Clear();
        if (string.IsNullOrEmpty(cbo年份.Text))
            return;

        // A row counts only if 村号 is nonzero, the household is fixed, and 户口变动情况 is null, empty or
        // contains "增加". If the year text is not a number, int.Parse throws FormatException.
        var dt = db.Queryable<AncardModel>()
                   .Where(x => x.村号 != 0 && x.是否固定户口 == "是" && (x.户口变动情况 == null || x.户口变动情况 == "" || x.户口变动情况.Contains("增加")) && x.数据库年份 == int.Parse(cbo年份.Text))
                   .Distinct()
                   .OrderBy(x => x.村号, OrderByType.Asc)
                   .Select(x => new { 落户村 = x.落户村, 村号 = x.村号 })
                   .ToDataTable();

        AddNodesToComboBox(dt, cbo村委会);
    }

    /// <summary>
    /// 查询学校
    /// </summary>
    private void 学校(object sender, EventArgs e)
    {
        cbo初中.Nodes.Clear();
        if (string.IsNullOrEmpty(cbo年份.Text))
            return;

        // The middle-school query uses the xq本地BB1 spellings, with no fixed-household filter, no
        // township filter and no ordering.
        var dt = db.Queryable<AncardModel>()
                   .Where(x => xq本地BB1.Contains(x.学区) && x.数据库年份 == int.Parse(cbo年份.Text))
                   .Distinct()
                   .Select(x => new { 就读学校 = x.就读学校 })
                   .ToDataTable();

        AddNodesToComboBox(dt, cbo初中);
        小学();
        幼儿园();
        CUN();
    }

    /// <summary>
    ///  查询幼儿园
    /// </summary>
    private void 幼儿园()
    {
        cbo幼儿园.Nodes.Clear();
        if (string.IsNullOrEmpty(cbo年份.Text))
            return;

        var dt = db.Queryable<AncardModel>()
                   .Where(x => xq本地TT1.Contains(x.学区) && x.是否固定户口 == "是" && x.数据库年份 == int.Parse(cbo年份.Text))
                   .Distinct()
                   .OrderBy(x => x.就读学校, OrderByType.Desc)
                   .Select(x => new { 就读学校 = x.就读学校 })
                   .ToDataTable();

        AddNodesToComboBox(dt, cbo幼儿园);
    }

    /// <summary>
    /// 查询年份
    /// </summary>
    private void 年份()
    {
        // Collects distinct years from fixed-household records only, newest first.
        var dt = db.Queryable<AncardModel>()
                   .Distinct()
                   .Where(x => x.是否固定户口 == "是")
                   .OrderBy(x => x.数据库年份, OrderByType.Desc)
                   .Select(x => x.数据库年份)
                   .ToDataTable();

        // With no rows, the year box keeps its old data source and no cascade is triggered.
        if (dt.Rows.Count < 1) return;

        cbo年份.DataSource = dt;
        cbo年份.DisplayMember = "数据库年份";
        cbo年份.ValueMember = "数据库年份";
        // Selecting index 0 changes cbo年份's text. That raises TextChanged, which runs 乡镇 and,
        // through it, the whole school and village cascade.
        cbo年份.SelectedIndex = 0;
    }

    /// <summary>
    /// 查询乡镇
    /// </summary>
    private void 乡镇(object sender, EventArgs e)
    {
        // While DataSource and DisplayMember are being assigned, the box text can briefly be the
        // row object's type name. This guard skips that value and the empty text, so int.Parse
        // below only sees a year.
        if (cbo年份.Text == "" || cbo年份.Text == "System.Data.DataRowView")
            return;

        // Townships come from every record of the year whose household change is empty or an
        // increase. Unlike the year list, this query has no fixed-household filter.
        var dt = db.Queryable<AncardModel>()
                   .Distinct()
                   .Where(x => x.数据库年份 == int.Parse(cbo年份.Text) && (x.户口变动情况 == null || x.户口变动情况 == "" || x.户口变动情况.Contains("增加")))
                   .Select(x => x.户口所在地)
                   .ToDataTable();

        // With no rows, the earlier townships and the trees filled from them stay as they were.
        if (dt.Rows.Count < 1) return;

        // Selecting index 0 raises SelectedValueChanged, which runs 学校. 学校 refills the middle
        // schools, then the primary schools, kindergartens and villages.
        cbo乡镇.DataSource = dt;
        cbo乡镇.DisplayMember = "户口所在地";
        cbo乡镇.ValueMember = "户口所在地";
        cbo乡镇.SelectedIndex = 0;
    }

    /// <summary>
    /// 重置按钮
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Button1_Click(object sender, EventArgs e)
    {
        // Clearing cbo年份's text raises TextChanged, so 乡镇 runs and stops at its empty-text guard.
        // Clearing the text does not remove tree entries, so the Nodes.Clear calls below drop the
        // options and their checked state, which TP入学率_Enter reads.
        cbo年份.Text = "";
        cbo乡镇.Text = "";
        cbo村委会.Text = "";
        cbo初中.Text = "";
        cbo幼儿园.Text = "";
        cbo小学.Text = "";

        cbo幼儿园.Nodes.Clear();
        cbo小学.Nodes.Clear();
        cbo初中.Nodes.Clear();
        cbo村委会.Nodes.Clear();
    }
    #endregion


    #region 入学率
    /// <summary>
    /// Empties both selectors on the enrollment-rate tab.
    /// </summary>
    private void Button3_Click(object sender, EventArgs e)
    {
        cbo统计项目.Items.Clear();
        cbo花名册.Items.Clear();
    }

    /// <summary>
    /// 初始化报表项目
    /// </summary>
    private void TB报表_Click(object sender, EventArgs e)
    {
        // Loads the items of the "统计报表" category into cbo统计项目 and selects the first one when any
        // exist.
        统计报表项目();
        if (cbo统计项目.Items.Count > 0)
            cbo统计项目.SelectedIndex = 0;
        Sugar.sqlclose();
    }

    /// <summary>
    /// 统计报表项目
    /// </summary>
    private void 统计报表项目()
    {
        // Each row's 统计项目 value is added without an emptiness check. A DBNull value becomes an
        // empty item through ToString.
        cbo统计项目.Items.Clear();
        var dt = db.Queryable<报表列表Model>()
                   .Where(x => x.类别 == "统计报表")
                   .Select(x => x.统计项目)
                   .ToDataTable();
        foreach (DataRow row in dt.Rows)
        {
            cbo统计项目.Items.Add(row[0].ToString());
        }
    }

    /// <summary>
    /// 初始化入学率报表项目
    /// </summary>
    private void TP入学率_Enter(object sender, EventArgs e)
    {
        // 清空列表并初始化
        cbo统计项目.Items.Clear();
        cbo花名册.Items.Clear();
        // The four lists are created on first entry, and only cun is tested for null. They are
        // cleared on every entry, so returning to the tab replaces the earlier selection instead
        // of appending to it.
        if (tjbbBLL.cun == null)
        {
            tjbbBLL.cun = new System.Collections.Generic.List<string>();
            tjbbBLL.A = new System.Collections.Generic.List<string>();
            tjbbBLL.B = new System.Collections.Generic.List<string>();
            tjbbBLL.T = new System.Collections.Generic.List<string>();
        }
        tjbbBLL.cun.Clear();
        tjbbBLL.A.Clear();
        tjbbBLL.B.Clear();
        tjbbBLL.T.Clear();

        // 添加选项到列表中
        AddCheckedItemsToList(cbo村委会.Nodes, tjbbBLL.cun);
        // Each tree feeds its own list: villages go to cun, primary schools to A, middle schools
        // to B and kindergartens to T.
        AddCheckedItemsToList(cbo小学.Nodes, tjbbBLL.A);
        AddCheckedItemsToList(cbo初中.Nodes, tjbbBLL.B);
        AddCheckedItemsToList(cbo幼儿园.Nodes, tjbbBLL.T);

        // 检查是否有列表为空
        if (tjbbBLL.A.Count == 0 || tjbbBLL.B.Count == 0 || tjbbBLL.T.Count == 0 || tjbbBLL.cun.Count == 0)
        {
            // Requires at least one checked node in all four trees. For example, checking schools
            // but no village still sends the user back to Home, and the selectors on this tab stay
            // empty.
            FormEx.ShowErrorTip(this, "请先选择首页中的选项", 1000, true);
            UIFormServiceHelper.HideWaitForm(this);
            canji.SelectedTab = Home;
            return;
        }

        // 加载表格列表数据
        LoadItemsToComboBox();
    }

    /// <summary>
    /// 根据数据表中查询类别是入学率的字段填充到对应下拉框
    /// </summary>
    private void LoadItemsToComboBox()
    {
        // 查询类别是入学率的字段
        var dt = db.Queryable<报表列表Model>()
                   .Where(x => x.类别 == "入学率")
                   .ToDataTable();

        // 遍历数据表并填充下拉框
        foreach (DataRow row in dt.Rows)
        {
            // 填充统计项目对应的下拉框
            if (!string.IsNullOrEmpty(row["统计项目"].ToString()))
            {
                // One 报表列表 row can fill both selectors. Empty cells are skipped per column, so the
                // two lists can differ in length.
                cbo统计项目.Items.Add(row["统计项目"].ToString());
            }

            // 填充花名册项目对应的下拉框
            if (!string.IsNullOrEmpty(row["花名册项目"].ToString()))
            {
                // Roster names are kept in table order with no de-duplication.
                cbo花名册.Items.Add(row["花名册项目"].ToString());
            }
        }
    }

    /// <summary>
    /// 复选框
    /// </summary>
    /// <param name="nodes"></param>
    /// <param name="list"></param>
    private void AddCheckedItemsToList(TreeNodeCollection nodes, List<string> list)
    {
        // Only top-level nodes are visited and children are not read. The fillers above only ever
        // add top-level nodes.
        foreach (TreeNode node in nodes)
        {
            if (node.Checked)
            {
                list.Add(node.Text);
            }
        }
    }

    /// <summary>
    /// 统计
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private async void 统计(object sender, EventArgs e)
    {
        try
        {
            // The connection is closed before the dialogs. The finally block closes it again after
            // the report.
            Sugar.sqlclose();
            Stopwatch stopwatch = new();
            List<AncardModel> ds = null;
            string out错误;
            string nian = cbo年份.Text;

            // Without a chosen project the method stops before any dialog opens.
            if (string.IsNullOrEmpty(cbo统计项目.Text))
            {
                UIMessageBox.Show("请先选择统计项目");
                return;
            }

            // The suggested file name is the project name, and the filter allows only .xlsx.
            SaveFileDialog SaveFile = new() { Filter = "Excel(2007-2019)|*.xlsx", FilterIndex = 1, FileName = cbo统计项目.Text, RestoreDirectory = true };
            if (SaveFile.ShowDialog() == DialogResult.Cancel)
                return;

            var tpath = SaveFile.FileName;
            // Shows an error dialog repeatedly until the file at tpath is no longer reported as
            // open. The user must close it elsewhere before the report can proceed.
            while (ExcelHelperBase.FileIsOpen(tpath))
            {
                FormEx.ShowErrorDialog(this, "文件已打开" + tpath);
            }

            // Timing starts after the dialogs, so the reported seconds cover only report
            // generation.
            stopwatch.Start();

            // These values form the shared state the report methods read. int.Parse throws if the
            // year box is empty, and the catch below shows the message.
            tjbbBLL.nian = int.Parse(cbo年份.Text);
            tjbbBLL.xiang = cbo乡镇.Text;
            tjbbBLL.sheetName = cbo统计项目.Text;

            UIFormServiceHelper.ShowWaitForm(this, "系统正在处理中，请稍候...");
            var propjectName = cbo统计项目.Text;
            // Returns the written file path, or null for a project name the switch does not know.
            out错误 = await GetFilePathByProJectName(propjectName, tpath);

            // This return skips the HideWaitForm call below. The finally block hides the wait form
            // instead.
            if (out错误 == null)
            {
                UIMessageBox.Show("暂未完成或无效项目");
                return;
            }

            UIFormServiceHelper.HideWaitForm(this);
            stopwatch.Stop();
            // The format pads to two integer digits and rounds to two decimals: 3.456 seconds
            // shows as "03.46", and 75.2 shows as "75.20".
            string timeTaken = stopwatch.Elapsed.TotalSeconds.ToString("00.00");

            // Opens the workbook at the returned path only when the user presses OK.
            if (UIMessageBox.Show($"【{cbo统计项目.Text}】已统计完毕！用时：{timeTaken}秒，是否打开", "提示", UIStyle.Blue, UIMessageBoxButtons.OKCancel))
            {
                ExcelHelperBase.ExcelOpen(out错误);
            }

            if (ds != null && ds.Count != 0 && UIMessageBox.ShowAsk("有误差是，否导出花名册?"))
            {
                ExportErrorReport(ds, out错误);
            }
            Program.ClearMemory();
        }
        catch (Exception ex)
        {
            UIMessageBox.Show(ex.Message);
        }
        finally
        {
            // Runs on every path, including the early returns, so the connection is closed, memory
            // cleared and the wait form hidden each time.
            Sugar.sqlclose();
            Program.ClearMemory();
            UIFormServiceHelper.HideWaitForm(this);
        }
    }

    /// <summary>
    /// 通过项目名称查询指定方法
    /// </summary>
    /// <param name="projectName"></param>
    /// <param name="tpath"></param>
    /// <returns></returns>
    private async Task<string> GetFilePathByProJectName(string projectName, string tpath)
    {
        // Switches on cbo统计项目.Text rather than on projectName. 统计 passes that same text, so both
        // agree. projectName is still used for the suffix test.
        switch (cbo统计项目.Text)
        {
            case "0-18汇总":
            case "0-18汇总女":
                // "0-18汇总女" ends with "女" and calls Zong("女", tpath), while "0-18汇总" calls
                // Zong("", tpath). Item1 of the returned tuple is the path.
                return tjbbBLL.Zong(projectName.EndsWith("女") ? "女" : "", tpath).Item1;
            case "残疾儿童统计表":
                // Every case except one calls a method that returns the path as a string. Those
                // calls finish before this async method returns, so they run on the UI thread.
                return tjbbBLL.残疾儿童统计表(tpath);
            case "0--6统计":
                return tjbbBLL.零到六岁统计(tpath);
            case "7-12岁本乡镇就读儿童统计表":
                return tjbbBLL.七到十二本乡镇小学就读统计(tpath);
            case "0--6小学就读统计":
                return tjbbBLL.零到六小学就读统计(tpath);
            case "7--12统计":
                return tjbbBLL.七到十二统计(tpath);
            case "13--15统计":
                return tjbbBLL.十三到十五统计(tpath);
            case "15岁统计":
                return tjbbBLL.十五岁统计(tpath);
            case "16-18统计表":
                return tjbbBLL.十六到十八统计(tpath);
            case "17岁统计":
                return tjbbBLL.十七岁统计(tpath);
            case "小学外来就读统计":
                return tjbbBLL.小学外来就读统计(tpath);
            case "7--12失能统计表":
                return tjbbBLL.七到十二失能儿童统计(tpath);
            case "7--12小学毕业未升学统计":
                return tjbbBLL.七到十二小学毕业未升学统计(tpath);
            case "7--12校外统计表":
                return tjbbBLL.七到十二小学校外统计(tpath);
            case "7--12在外小学就读统计表":
                return tjbbBLL.七到十二在外就读统计(tpath);
            case "7--12初中就读统计表":
                return tjbbBLL.七到十二初中就读统计(tpath);
            case "初中外来就读统计表":
                // The only awaited case. Its result is not used as the path, so the chosen tpath
                // is returned.
                await tjbbBLL.初中外来就读统计表Async(tpath);
                return tpath;
            case "13--15失能统计":
                return tjbbBLL.十三到十五失能儿童统计(tpath);
            case "13--15校外（文盲）统计表":
                return tjbbBLL.十三到十五小学校外统计(tpath);
            case "13-15小学就读统计表":
                return tjbbBLL.十三到十五小学就读统计(tpath);
            case "13--15未升统计":
                return tjbbBLL.十三到十五未升统计(tpath);
            case "13-15岁本乡镇中学就读儿童统计表":
                return tjbbBLL.十三到十五本乡镇中学就读统计(tpath);
            case "13--15初中毕业统计":
                return tjbbBLL.十三到十五初中毕业统计(tpath);
            case "13-15岁在外就读统计表":
                return tjbbBLL.十三到十五在外就读统计(tpath);
            case "初中超龄的在中学就读统计表":
                return tjbbBLL.初中超龄在中学就读统计(tpath);
            case "残疾在校就读儿童统计":
                return tjbbBLL.残疾在校就读儿童统计(tpath);
            case "残疾毕业儿童统计":
                return tjbbBLL.残疾毕业儿童统计(tpath);
            case "小学生统计表":
                return tjbbBLL.小学生统计表(tpath);
            case "中学生统计表":
                return tjbbBLL.中学生统计表(tpath);
            case "15岁失能统计":
                return tjbbBLL.十五失能儿童统计(tpath);
            case "15岁残疾统计":
                return tjbbBLL.十五残疾儿童统计表(tpath);
            case "15岁小学就读统计表":
                return tjbbBLL.十五小学就读统计(tpath);
            case "15岁小学毕业未升统计表":
                return tjbbBLL.十五小学毕业未升学统计(tpath);
            case "15岁初中就读统计表":
                return tjbbBLL.十五初中就读统计(tpath);
            case "15岁初中毕业统计表":
                return tjbbBLL.十五初中毕业统计(tpath);
            case "15岁未入学（文盲）统计表":
                return tjbbBLL.十五未入学文盲统计(tpath);
            case "17岁失能统计":
                return tjbbBLL.十七失能儿童统计(tpath);
            case "17岁残疾统计":
                return tjbbBLL.十七残疾儿童统计表(tpath);
            case "17岁小学就读统计表":
                return tjbbBLL.十七小学就读统计(tpath);
            case "17岁初中就读统计表":
                return tjbbBLL.十七初中就读统计(tpath);
            case "17岁初中毕业统计表":
                return tjbbBLL.十七初中毕业统计(tpath);
            case "17岁小学毕业未升统计表":
                return tjbbBLL.十七小学毕业未升学统计(tpath);
            case "17岁未入学（文盲）统计表":
                return tjbbBLL.十七未入学文盲统计(tpath);
            default:
                // Unknown names return null, which 统计 reports as "暂未完成或无效项目".
                return null;
        }
    }

    /// <summary>
    /// 导出误差
    /// </summary>
    /// <param name="ds"></param>
    /// <param name="fileName"></param>
    private void ExportErrorReport(List<AncardModel> ds, string fileName)
    {
        // Builds a sibling path by inserting "误差" before the extension, so "out\报表.xlsx" becomes
        // "out\报表误差.xlsx".
        string directory = Path.GetDirectoryName(fileName);
        string nameWithoutExtension = Path.GetFileNameWithoutExtension(fileName);
        string extension = Path.GetExtension(fileName);

        // GetDirectoryName returns null for a root path, and in that case nothing is exported.
        if (directory != null)
        {
            string newFileName = nameWithoutExtension + "误差" + extension;
            string newFullPath = Path.Combine(directory, newFileName);

            // Waits the same way as 统计, repeating the dialog until the target file is no longer
            // reported as open.
            while (ExcelHelperBase.FileIsOpen(newFullPath))
            {
                FormEx.ShowErrorDialog(this, "文件已打开" + newFullPath);
            }

            ExcelHelperBase.MiniExcelToExcel(newFullPath, ds);
            ExcelHelperBase.ExcelOpen(newFullPath);
        }
    }

    #endregion

    #region 导出花名册
    /// <summary>
    /// 临时方法，用于导出花名册
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Btn花名册_Click(object sender, EventArgs e)
    {
        // A roster must be chosen before the save dialog is shown.
        if (string.IsNullOrEmpty(cbo花名册.Text))
        {
            UIMessageBox.Show("请先选择花名册");
            return;
        }

        SaveFileDialog SaveFile = new() { Filter = "Excel(2007-2019)|*.xlsx", FilterIndex = 1, FileName = cbo花名册.Text, RestoreDirectory = true };
        if (SaveFile.ShowDialog() == DialogResult.Cancel)
            return;

        // Runs synchronously on the UI thread after the dialog closes.
        Process花名册(SaveFile.FileName);
    }

    /// <summary>
    ///  导出花名册
    /// </summary>
    private void Process花名册(string tpath)
    {
        // Sets the same shared BLL fields as 统计 before calling 花名册. Here int.Parse on an empty
        // year throws, and this method has no catch.
        Stopwatch stopwatch = new();
        UIFormServiceHelper.ShowWaitForm(this, "系统正在处理中，请稍候...");
        stopwatch.Start();
        tjbbBLL.sheetName = cbo花名册.Text;
        tjbbBLL.nian = int.Parse(cbo年份.Text);
        tjbbBLL.xiang = cbo乡镇.Text;
        tjbbBLL.花名册(cbo花名册.Text, tpath);
        UIFormServiceHelper.HideWaitForm(this);
        stopwatch.Stop();
        string time = stopwatch.Elapsed.TotalSeconds.ToString("00.00");
        // Opens the file only when the user confirms and the path is not empty.
        if (FormEx.ShowAskDialog(this, $"【{cbo花名册.Text}】已统计完毕！用时：{time}秒，是否打开") && !string.IsNullOrEmpty(tpath))
            ExcelHelperBase.ExcelOpen(tpath);
    }
    #endregion

    #region 统计表.升级

    private void Btn巩固率统计_Click(object sender, EventArgs e)
    {

        // Only shows a notice; no statistics run.
        FormEx.ShowInfoDialog(this, "该功能暂未完成！");
    }

    /// <summary>
    /// 临时方法用于导出误差
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Cbo导出误差_Click(object sender, EventArgs e)
    {
        try
        {
            // The suggested file name is the project name followed by "误差".
            SaveFileDialog SaveFile = new() { Filter = "Excel(2007-2019)|*.xlsx", FilterIndex = 1, FileName = cbo统计项目.Text + "误差", RestoreDirectory = true };
            if (SaveFile.ShowDialog() == DialogResult.Cancel)
                return;

            string out错误 = SaveFile.FileName;
            string nian = cbo年份.Text;
            // Assigns the shared BLL fields like the other export paths.
            tjbbBLL.sheetName = cbo统计项目.Text;
            tjbbBLL.nian = int.Parse(cbo年份.Text);
            tjbbBLL.xiang = cbo乡镇.Text;

            Stopwatch stopwatch = new();
            stopwatch.Start();

            UIFormServiceHelper.HideWaitForm(this);
            stopwatch.Stop();
            // Nothing between the dialog and this check writes to the chosen path. The open prompt
            // therefore appears only if a file with that name already exists; otherwise the info
            // message is shown.
            if (File.Exists(out错误))
            {
                string timeTaken = stopwatch.Elapsed.TotalSeconds.ToString("00.00");
                if (FormEx.ShowAskDialog(this, $"【{cbo统计项目.Text}】已导出完毕！用时：{timeTaken}秒，是否打开"))
                {
                    ExcelHelperBase.ExcelOpen(out错误);
                }
            }
            else
            {
                UIMessageBox.ShowInfo("暂时未完成此项目");
            }
        }
        catch (Exception ex)
        {
            UIMessageBox.ShowError(ex.Message);
        }
    }
    #endregion
    #region 统计报表
    /// <summary>
    /// 统计
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Btn统计报表_Click(object sender, EventArgs e)
    {
        try
        {
            // These four values are read from the statistics tab and passed on as text.
            string jieDuan = cbo阶段.Text;
            string xiang = cbo项目.Text;
            string xiaoXiao = cbo学校.Text;
            string nian = cbo数据库年份.Text;

            // "全部" exports every listed item into a chosen folder. Any other item exports a single
            // file.
            if (xiang == "全部")
            {
                ExportAllReports(jieDuan, xiaoXiao, nian);
            }
            else
            {
                ExportSingleReport(jieDuan, xiaoXiao, xiang, nian);
            }
            Program.ClearMemory();
        }
        catch (Exception ex)
        {
            // Hides the wait form so a failure partway through an export does not leave it on
            // screen.
            HandleException(ex);
        }
    }

    /// <summary>
    /// 导出全部项目
    /// </summary>
    /// <param name="jieDuan"></param>
    /// <param name="xiaoXiao"></param>
    /// <param name="nian"></param>
    private void ExportAllReports(string jieDuan, string xiaoXiao, string nian)
    {
        using FolderBrowserDialog saveFile = new() { Description = "请选择文件输出目录" };
        if (saveFile.ShowDialog() != DialogResult.OK)
            return;

        // The trailing backslash lets names be appended directly. School "X小学" with item
        // "教基2106_小学" gives "X小学教基2106_小学.xlsx" in that folder.
        string fileTiltle = saveFile.SelectedPath + "\\";

        UIFormServiceHelper.ShowWaitForm(this, "系统正在处理中，请稍候...");
        // The items were added as strings in Cbo阶段_TextChanged, so the string cast holds.
        foreach (string item in cbo项目.Items)
        {
            // Skips the "全部" entry itself, so each real item is exported once.
            if (item != "全部")
            {
                UIFormServiceHelper.SetWaitFormDescription(this, "正在统计【" + xiaoXiao + item + "】，请稍候...");
                // This is a static call on 报表列表BLL. It takes all its inputs as arguments and does
                // not use the tjbbBLL fields.
                报表列表BLL.统计报表(jieDuan, xiaoXiao, item, nian, fileTiltle + xiaoXiao + item + ".xlsx");
            }
        }
        UIFormServiceHelper.HideWaitForm(this);
        // Opens the output folder in Explorer after every item has been processed.
        Process.Start("explorer.exe", fileTiltle);
    }

    /// <summary>
    /// 导出单个项目
    /// </summary>
    /// <param name="jieDuan"></param>
    /// <param name="xiaoXiao"></param>
    /// <param name="xiang"></param>
    /// <param name="nian"></param>
    private void ExportSingleReport(string jieDuan, string xiaoXiao, string xiang, string nian)
    {
        // The suggested file name is the school name followed by the item name.
        SaveFileDialog saveFile = new() { Filter = "Excel(2007-2019)|*.xlsx", FileName = xiaoXiao + xiang, RestoreDirectory = true };
        using (saveFile)
        {
            if (saveFile.ShowDialog() == DialogResult.Cancel)
                return;

            string tpath = saveFile.FileName;
            UIFormServiceHelper.ShowWaitForm(this, "系统正在处理中，请稍候...");
            UIFormServiceHelper.SetWaitFormDescription(this, "正在统计【" + xiaoXiao + xiang + "】，请稍候...");

            报表列表BLL.统计报表(jieDuan, xiaoXiao, xiang, nian, tpath);
            UIFormServiceHelper.HideWaitForm(this);

            // Offers to open the file only if the export actually created it.
            if (File.Exists(tpath) && FormEx.ShowAskDialog(this, "【" + xiang + "】已导出完毕！,是否打开？"))
            {
                ExcelHelperBase.ExcelOpen(tpath);
            }
        }
    }

    /// <summary>
    /// 统一异常
    /// </summary>
    /// <param name="ex"></param>
    private void HandleException(Exception ex)
    {
        // Shared by the statistics-tab handlers: hides any wait form, shows the error, then clears
        // memory.
        UIFormServiceHelper.HideWaitForm(this);
        UIMessageBox.ShowError(ex.Message);
        Program.ClearMemory();
    }

    /// <summary>
    /// 阶段选择事件处理
    /// </summary>
    private void Cbo阶段_TextChanged(object sender, EventArgs e)
    {
        // The item list is rebuilt on every stage change, with "全部" always first.
        cbo项目.Items.Clear();

        // 获取项目列表和区号
        var (itemsList, xq) = Get项目List(cbo阶段.Text);

        // 填充项目下拉框
        foreach (var item in itemsList)
        {
            // The school query below calls int.Parse on the year text, so an empty year box throws
            // here.
            cbo项目.Items.Add(item);
        }

        // 查询学校
        var dt = db.Queryable<AncardModel>()
                   .Where(x => x.数据库年份 == int.Parse(cbo数据库年份.Text) && xq.Contains(x.学区))
                   .Distinct()
                   .OrderBy(x => x.就读学校, OrderByType.Asc)
                   .Select(x => x.就读学校)
                   .ToDataTable();

        // 填充学校下拉框
        cbo学校.DataSource = dt;
        // The display member is set and the text cleared so that no school is preselected after
        // the refill.
        cbo学校.DisplayMember = "就读学校";
        cbo学校.Text = "";
    }

    /// <summary>
    /// 获取项目列表和区号
    /// </summary>
    private (List<string>, List<string>) Get项目List(string 阶段)
    {
        // An empty or unknown stage returns only "全部" and an empty code list. The school query
        // then matches no rows.
        var 项目List = new List<string> { "全部" };
        var 区号 = new List<string>();

        switch (阶段)
        {
            case "幼儿园":
                // Only the uppercase single-letter code is used here, unlike the four spellings
                // used by the home-tab queries.
                区号.Add("T");
                项目List.AddRange(new string[] { "教基2105_幼儿园", "教基3111_幼儿园", "教基3040_幼儿园", "教基3045_幼儿园" });
                break;

            case "小学":
                区号.Add("A");
                项目List.AddRange(new string[] { "教基2106_小学", "教基3112_小学", "教基3113_小学", "教基3114_小学", "教基3040_小学", "教基3045_小学" });
                break;

            case "初中":
                区号.Add("B");
                项目List.AddRange(new string[] { "教基2107_初级中学", "教基3115_初级中学", "教基3116_初级中学", "教基3117_初级中学", "教基3040_初级中学", "教基3045_初级中学" });
                break;

            default:
                break;
        }

        return (项目List, 区号);
    }

    /// <summary>
    /// 入口时显示
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Statistical_Enter(object sender, EventArgs e)
    {
        //数据库年份
        var dt = db.Queryable<AncardModel>()
                   .Distinct()
                   .OrderBy(x => x.数据库年份, OrderByType.Desc)
                   .Select(x => x.数据库年份)
                   .ToDataTable();

        // Years come from all records, with no fixed-household filter, newest first.
        cbo数据库年份.DataSource = dt;
        cbo数据库年份.DisplayMember = "数据库年份";
        if (cbo数据库年份.Items.Count < 1)
        {
            // With no years loaded, shows a tip and switches back to Home.
            FormEx.ShowErrorTip(this, "请先导入数据库", 1000, true);
            UIFormServiceHelper.HideWaitForm(this);
            canji.SelectedTab = Home;
        }
        else
        {
            // Selecting the newest year gives the stage handler a year to parse.
            cbo数据库年份.SelectedIndex = 0;
        }
    }

    private void UiButton5_Click(object sender, EventArgs e)
    {
        // Clearing the stage text raises Cbo阶段_TextChanged when the text actually changes. That
        // leaves only "全部" in the item list.
        cbo阶段.Text = "";
        cbo项目.Text = "";
        cbo学校.Text = "";

    }
    #endregion

    #region 残疾儿童
    /// <summary>
    /// 导出模板
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Btn模板导出_Click(object sender, EventArgs e)
    {
        // Builds a one-table workbook whose 21 headers are the columns UiButton6_Click later reads
        // back from the first sheet.
        DataTable dt = new();
        // 定义列名数组
        string[] columns = new string[] {
            "序号", "姓名", "性别", "族别", "身份证号码", "就读送教学校", "就读年级班级", "学籍号码",
            "教育年龄", "残疾证号", "残疾类别", "残疾等级", "残疾详情", "户口所在乡镇", "家庭住址",
            "第一监护人姓名", "第一监护人与学生关系", "第一监护人联系电话", "第二监护人姓名",
            "第二监护人与学生关系", "第二监护人联系电话"
        };

        // 循环添加列
        foreach (var column in columns)
        {
            dt.Columns.Add(column);
        }
        dt.TableName = "残疾儿童";
        // Adds one blank row below the headers.
        dt.Rows.Add();
        DataSet ds = new();
        ds.Tables.Add(dt);
        SaveFileDialog SaveFile = new() { Filter = "Excel(2007-2019)|*.xlsx", FilterIndex = 1, FileName = "残疾儿童模板", RestoreDirectory = true };
        if (SaveFile.ShowDialog() == DialogResult.Cancel)
            return;
        var path = SaveFile.FileName;
        ExcelHelperBase.ExportToExcel(ds, "", path);
        if (FormEx.ShowAskDialog(this, "模板已导出，是否打开？"))
            ExcelHelperBase.ExcelOpen(path);

    }

    /// <summary>
    /// 导出残疾申请和档案
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void UiButton6_Click(object sender, EventArgs e)
    {
        // Reads the first sheet of the chosen workbook into a table before asking for the photo
        // folder.
        OpenFileDialog openFile = new() { Filter = "Excel|*.xlsx", FilterIndex = 1, Title = "请打开残疾儿童模板" };
        if (openFile.ShowDialog() == DialogResult.Cancel)
            return;
        var dt = ExcelHelperBase.ExcelToTable(openFile.FileName, 0);
        FolderBrowserDialog saveFile = new() { Description = "请选择照片所在地" };
        if (saveFile.ShowDialog() == DialogResult.Cancel)
            return;
        // The trailing backslash lets the BLL methods append file names to this folder path.
        var path = saveFile.SelectedPath + "\\";

        // 使用方法 报表列表BLL.cs
        报表列表BLL.残疾档案(path, dt);
        报表列表BLL.申请(path, dt);
        Process.Start("explorer.exe", path);
    }
    #endregion

    #region 普及
    private void UiButton1_Click(object sender, EventArgs e)
    {
        // Only shows a tip; no statistics run.
        FormEx.ShowErrorTip(this, "暂时不支持此项目", 1000, true);
    }
    #endregion

    private void TabPage1_Enter(object sender, EventArgs e)
    {

    }

    private void Yey年份_TextChanged(object sender, EventArgs e)
    {

    }

    private void Yey乡镇_TextChanged(object sender, EventArgs e)
    {

    }

    private void Btn巩固率花名册_Click(object sender, EventArgs e)
    {
        try
        {
            if (StringEx.IsNullOrEmpty(Cbo巩固学校.Text))
            {
                FormEx.ShowErrorTip(this, "请选择学校", 1000, true);
            }
            SaveFileDialog SaveFile = new() { Filter = "Excel 2013-2019|*.xlsx", FileName = Cbo巩固学校.Text + Cbo巩固项目.Text };
            if (SaveFile.ShowDialog() == DialogResult.Cancel)
                return;

            // Each project maps to a year span n and a final grade nn: 六年学生花名册 gives (6, 6) and
            // 三年学生花名册 gives (3, 9). Any other text does nothing after the dialog.
            switch (Cbo巩固项目.Text)
            {
                case "六年学生花名册":
                    导出花名册(SaveFile, 6, 6);
                    break;
                case "三年学生花名册":
                    导出花名册(SaveFile, 3, 9);
                    break;

                default: break;
            }
        }
        catch (Exception ex)
        {
            FormEx.ShowErrorTip(this, ex.Message, 1000, true);
        }
    }

    //保存原始值
    private string string巩固阶段;

    /// <summary>
    /// Saves the text when the list opens, so DropDownClosed can tell whether the selection
    /// changed.
    /// </summary>
    private void Cbo巩固阶段_DropDown(object sender, EventArgs e)
    {
        //保存原始值
        string巩固阶段 = Cbo巩固阶段.Text;
    }

    private void Cbo巩固阶段_DropDownClosed(object sender, EventArgs e)
    {
        try
        {
            //检查前后的值是否不同
            var str = Cbo巩固阶段.Text;
            // An unchanged stage keeps the project list and the current project choice.
            if (str == string巩固阶段)
            {
                return;
            }

            // Each stage offers exactly one project, and its name must match a case in
            // Btn巩固率花名册_Click.
            Cbo巩固项目.Items.Clear();
            switch (str)
            {
                case "小学":
                    Cbo巩固项目.Items.Add("六年学生花名册");
                    break;
                case "初中":
                    Cbo巩固项目.Items.Add("三年学生花名册");
                    break;
                default:
                    break;
            }
        }
        catch (Exception ex)
        {
            FormEx.ShowErrorTip(this, ex.Message, 1000, true);
        }
    }

    private void Cbo巩固阶段_SelectedValueChanged(object sender, EventArgs e)
    {

    }

    private void Cbo巩固阶段_TextChanged(object sender, EventArgs e)
    {

    }

    private void Cbo巩固项目_DropDownClosed(object sender, EventArgs e)
    {

    }


    private void Tp巩固率_Enter(object sender, EventArgs e)
    {
        // This local client hides the db field inside this method.
        var db = Sugar.Sqlite();
        //小学
        var dt = db.Queryable<学校Model>()
                   .Select(x => x.学校名称)
                   .ToDataTable();

        // Schools come from the 学校Model table, not from household records. If there are none, the
        // user is sent back to Home and the years are not loaded.
        if (dt.Rows.Count < 1)
        {
            FormEx.ShowErrorTip(this, "请检查学校数据是否已导入", 1000, true);
            UIFormServiceHelper.HideWaitForm(this);
            canji.SelectedTab = Home;
        }
        else
        {
            Cbo巩固学校.DataSource = dt;
            Cbo巩固学校.DisplayMember = "学校名称";
            Cbo巩固学校.ValueMember = "学校名称";
            Cbo巩固学校.SelectedIndex = 0;

            var dt1 = db.Queryable<AncardModel>()
                     .Distinct()
                     .OrderBy(x => x.数据库年份, OrderByType.Desc)
                     .Select(x => x.数据库年份)
                     .ToDataTable();
            // The year list is only filled after schools were found. Without years the user is
            // again returned to Home.
            if (dt1.Rows.Count < 1)
            {
                FormEx.ShowErrorTip(this, "请检查家庭文化档案是否已导入", 1000, true);
                UIFormServiceHelper.HideWaitForm(this);
                canji.SelectedTab = Home;
            }
            else
            {
                Cbo巩固年份.DataSource = dt1;
                Cbo巩固年份.DisplayMember = "数据库年份";
                Cbo巩固年份.ValueMember = "数据库年份";
                Cbo巩固年份.SelectedIndex = 0;
            }

        }
    }

    private void 导出花名册(SaveFileDialog saveFile, int n, int nn)
    {
        //判断文件是否存在
        var flag = true;
        // Deletes any existing file at the chosen path. If Delete throws, for example because the
        // file is in use, an error dialog is shown and the loop tries again until deletion
        // succeeds.
        while (flag)
        {
            try
            {
                if (File.Exists(saveFile.FileName))
                {
                    File.Delete(saveFile.FileName);
                    flag = false;
                    break;
                }
                else
                {
                    flag = false;
                }
            }
            catch (Exception ex)
            {
                FormEx.ShowErrorDialog(this, $"{ex.Message}");
            }

        }

        // These nine columns line up by position with the nine fields of the projection below.
        // Rows are copied through ItemArray, so both orders must stay the same.
        DataSet ds = new();
        ds.Tables.Add();
        ds.Tables[0].Columns.Add(new DataColumn("序号", typeof(int)));
        ds.Tables[0].Columns.Add(new DataColumn("姓名"));
        ds.Tables[0].Columns.Add(new DataColumn("身份证号码"));
        ds.Tables[0].Columns.Add(new DataColumn("学校名称"));
        ds.Tables[0].Columns.Add(new DataColumn("年级", typeof(int)));
        ds.Tables[0].Columns.Add(new DataColumn("班级", typeof(int)));
        ds.Tables[0].Columns.Add(new DataColumn("户号"));
        ds.Tables[0].Columns.Add(new DataColumn("家庭地址"));
        ds.Tables[0].Columns.Add(new DataColumn("数据库年份", typeof(int)));
        ds.Tables[0].TableName = "花名册";
        int nian = Cbo巩固年份.Text.ToInt();

        // The loop runs n + 1 times, from the chosen year down to n years earlier.
        UIFormServiceHelper.ShowStatusForm(this, n, "系统正在处理中，请稍候...", 1);
        // The grade compared for year i is i - nian + nn, written as text. With n = 3 and nn = 9,
        // year Y checks grade "9", Y-1 grade "8", Y-2 grade "7" and Y-3 grade "6".
        for (int i = nian; i >= (nian - n); i--)
        {
            var ds1 = db.Queryable<AncardModel>()
                     .Where(x => x.数据库年份 == i && x.就读学校 == Cbo巩固学校.Text && x.年级 == (i - nian + nn).ToString())
                     .OrderBy(x => x.班级, OrderByType.Asc)
                     .OrderBy(x => new { x.年级, x.数据库年份 }, OrderByType.Desc);

            var dt1 = ds1.Select(x => new
            {
                x.ID,
                x.姓名,
                x.身份证号码,
                学校名称 = x.就读学校,
                x.年级,
                x.班级,
                x.户号,
                x.家庭地址,
                x.数据库年份
            }).ToDataTable();

            // The serial number restarts at 1 for each year's block. It overwrites ID before the
            // row is copied, so the ID lands in the 序号 column.
            int ll = 1;
            foreach (DataRow item in dt1.Rows)
            {
                item["ID"] = ll++;
                ds.Tables[0].Rows.Add(item.ItemArray);
            }
            UIFormServiceHelper.SetStatusFormStepIt(this, 1);
        }

        // With no rows, no workbook is written. Any earlier file at the path was already deleted
        // by the loop above.
        if (ds.Tables[0].Rows.Count < 1)
        {
            UIFormServiceHelper.HideStatusForm(this);
            FormEx.ShowWarningDialog(this, "没有数据,请注意学校是否为义务阶段");
            return;
        }
        // The project name is passed along with the data set and target path.
        ExcelHelperBase.ExportToExcel(ds, Cbo巩固项目.Text, saveFile.FileName);

        UIFormServiceHelper.HideStatusForm(this);
        if (FormEx.ShowAskDialog(this, "已导出是否打开"))
        {
            ExcelHelperBase.ExcelOpen(saveFile.FileName);
        }


    }
}
