/*
 * Drives the AncardBLL page through its own controls, reaching private fields by reflection, and
 * checks what the grid, the pager label and the database then show. Each test calls Open, which
 * prepares a workspace, bulk-inserts the fixed Rows and builds the page on the UI thread. Clicks
 * and typing go through Ui.Run, whose returned strings the tests search for the page's messages,
 * and the optional answers passed after the action fill the dialogs it opens, in order. Wait pumps
 * the message loop so the pager's work can report back before Shown reads the grid's DataTable and
 * the pager label.
 */
using System.Data;
using System.Reflection;
using MiniExcelLibs;
using StudentsDAL;
using StudentsDAL.Models;
using Xunit;

namespace Students.Tests
{
    /// <summary>The 家庭文化档案 page (AncardBLL) and its pager from FrmMain: 65 children of 2024 in 东村/西村/南村
    /// (5 of them at 职中 in 学区 C, class 9), 4 children of 2023 in 北村. Rows go in with Fastest, as 数据库管理's import does.</summary>
    public class AncardTests
    {
        /// <summary>
        /// The order matters: row i goes to Villages[i % 3], and the 村 list on the page is expected
        /// in this same order.
        /// </summary>
        private static readonly string[] Villages = ["东村", "西村", "南村"];

        /// <summary>
        /// Every column value is derived from the index i. Rows 60 to 64 are 职中 in 学区 C with class
        /// 9; below 60, even i goes to 一小 and odd i to 二小, i &lt; 30 is 一年级, and the class is i % 2
        /// + 1. For example, i = 31 gives 西村 (31 % 3 = 1), 二小, 二年级, class 2 and 户号 H031. Each ID
        /// card number is unique, because it ends in i as eight digits; for example, i = 12 ends in
        /// 00000012.
        /// </summary>
        private static readonly List<AncardModel> Rows = Enumerable.Range(0, 65).Select(i => new AncardModel
        {
            姓名 = "童" + i, 身份证号码 = "4401012015" + i.ToString("00000000"), 数据库年份 = 2024, 落户村 = Villages[i % 3], 村号 = i % 3 + 1,
            就读学校 = i >= 60 ? "职中" : i % 2 == 0 ? "一小" : "二小", 学区 = i < 60 ? "A" : "C", 年级 = i < 30 ? "一年级" : "二年级", 班级 = i < 60 ? (i % 2 + 1).ToString() : "9",
            户号 = "H" + i.ToString("000"), 门牌号 = i + "号", 家庭地址 = i < 10 ? "幸福路" : "光明路", 是否固定户口 = "是", 周岁 = 9, 出生日期 = new DateTime(2015, 1, 1)
        }).Concat(Enumerable.Range(0, 4).Select(i => new AncardModel
        {
            姓名 = "北" + i, 身份证号码 = "4401012014" + i.ToString("00000000"), 数据库年份 = 2023, 落户村 = "北村", 村号 = 4, 就读学校 = "三小", 学区 = "A",
            年级 = "三年级", 班级 = "3", 户号 = "B" + i, 门牌号 = "", 家庭地址 = "北村" + i + "号", 是否固定户口 = "是", 出生日期 = new DateTime(2014, 1, 1)
        })).ToList();

        /// <summary>
        /// The rows must be written before the page is created, because the page fills its filter
        /// lists when it opens, and A1 reads those lists without any further action.
        /// </summary>
        private static AncardBLL Open()
        {
            Ui.Workspace();
            Sugar.Sqlite().Fastest<AncardModel>().BulkCopy(Rows);
            // The Sugar connection is closed with sqlclose before the page is built, so the page
            // opens its own connection.
            Sugar.sqlclose();
            AncardBLL page = null;
            // The page is created inside Ui.Run so that its controls belong to the UI thread. The
            // local is read only after Ui.Run has returned.
            Ui.Run(() => page = Ui.Page<AncardBLL>());
            return page;
        }

        /// <summary>
        /// Reads a private instance field by its name. A wrong name makes GetField return null, and
        /// GetValue then throws a NullReferenceException; a wrong T throws an InvalidCastException.
        /// </summary>
        private static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

        private static 分页控件 Pager(AncardBLL page) => Field<分页控件>(page, "分页控件1");

        private static DataGridView Grid(AncardBLL page) => Field<DataGridView>(page, "dgvAncard");

        /// <summary>
        /// Returns the texts of the top-level tree nodes only, in their display order.
        /// </summary>
        private static string[] Nodes(AncardBLL page, string combo) => Field<Sunny.UI.UIComboTreeView>(page, combo).Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();

        /// <summary>
        /// Ticks the first node whose text matches exactly. First throws if no node matches, so a
        /// missing village fails the test at once.
        /// </summary>
        private static void Tick(AncardBLL page, string combo, string text) => Field<Sunny.UI.UIComboTreeView>(page, combo).Nodes.Cast<TreeNode>().First(n => n.Text == text).Checked = true;

        /// <summary>Lets the pager's background work report back (UpdateUI binds the grid and reopens its gate after 300 ms).</summary>
        private static void Wait(int ms = 600)
        {
            // Waits for a wall-clock span rather than for a number of loops. The default of 600 ms
            // is twice the 300 ms gate.
            var end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                // DoEvents runs the queued callbacks on this thread. Without it, the pager's
                // results would never reach the grid while the test is inside Ui.Run.
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>Clicks 查询 and returns the bound page and the pager's text.</summary>
        private static (DataTable dt, string pager) Search(AncardBLL page)
        {
            // The click and the wait run in the same Ui.Run, so the message pumping happens on the
            // UI thread that owns the page.
            Ui.Run(() => { Field<Button>(page, "btn查询").PerformClick(); Wait(); });
            return Shown(page);
        }

        /// <summary>
        /// The pager text has the form page/pages and total; for example, "    1/3   共65条".
        /// </summary>
        private static (DataTable dt, string pager) Shown(AncardBLL page) => Ui.Get(() => ((DataTable)Grid(page).DataSource, Field<Label>(Pager(page), "uiLabel2").Text));

        /// <summary>Types into the pager's page box and tabs away.</summary>
        private static void Type(AncardBLL page, string text)
        {
            var box = Field<TextBox>(Pager(page), "txtPageNumber");
            box.Text = text;
            // OnLeave is protected, so it is invoked by reflection. This raises Leave as tabbing
            // away would, without needing any focus.
            typeof(Control).GetMethod("OnLeave", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, [EventArgs.Empty]);
        }

        /// <summary>
        /// Returns the messages the pager showed, which lets the bound tests assert texts such as
        /// 已经是首页了.
        /// </summary>
        private static List<string> Press(AncardBLL page, string pagerButton) =>
            Ui.Run(() => { Field<Button>(Pager(page), pagerButton).PerformClick(); Wait(); });

        [Fact]
        public void A1_FilterLists_LoadForTheNewestYear_TickedOnOpening()
        {
            var page = Open();
            // The years are listed newest first, and only 2024 is ticked when the page opens.
            Assert.Equal(["2024", "2023"], Nodes(page, "cbo年份"));
            Assert.Equal("2024", Ui.Get(() => Field<Sunny.UI.UIComboTreeView>(page, "cbo年份").Text));
            Assert.Equal(Villages, Nodes(page, "cbokanta"));
            Assert.Equal(["一小", "二小", "职中"], Nodes(page, "cbo学校"));
            Assert.Equal(["一年级", "二年级"], Nodes(page, "cbo年级"));
            // Only the classes 1 and 2 are listed, even though the 职中 rows of 2024 have class 9.
            Assert.Equal(["1", "2"], Nodes(page, "cbo班级"));
            // both years ticked: the lists hold the values of both; 2023 alone: only its own; none: empty
            Ui.Run(() => Tick(page, "cbo年份", "2023"));
            Assert.Equal([.. Villages, "北村"], Nodes(page, "cbokanta"));
            // Node 0 is 2024, so unticking it leaves 2023 alone, and the lists shrink to 北村 and
            // 三小.
            Ui.Run(() => Field<Sunny.UI.UIComboTreeView>(page, "cbo年份").Nodes[0].Checked = false);
            Assert.Equal(["北村"], Nodes(page, "cbokanta"));
            Assert.Equal(["三小"], Nodes(page, "cbo学校"));
            // Clearing the text unticks every year, and the dependent lists become empty.
            Ui.Run(() => Field<Sunny.UI.UIComboTreeView>(page, "cbo年份").Text = "");
            Assert.Empty(Nodes(page, "cbokanta"));
        }

        [Fact]
        public void A2_Search_ByEachFilter_CountsMatchingRowsOfTheTickedYear()
        {
            var page = Open();
            // With 65 rows at the default of 30 rows a page, the result spans three pages.
            Assert.Equal("    1/3   共65条", Search(page).pager);
            // Clears all four combo filters and all four text boxes before applying a single
            // filter, so the filters never add up across checks. The expected rows keep the order
            // of Rows, and the page count rounds up. For example, 东村 plus 南村 gives 22 + 21 = 43
            // rows, and (43 + 29) / 30 = 2 pages, shown as "    1/2   共43条".
            void Check(Action set, Func<AncardModel, bool> match)
            {
                Ui.Run(() =>
                {
                    foreach (var c in new[] { "cbokanta", "cbo学校", "cbo年级", "cbo班级" }) Field<Sunny.UI.UIComboTreeView>(page, c).Text = "";
                    foreach (var t in new[] { "txt姓名", "txtIDCard", "txt户号", "txt门牌" }) Field<TextBox>(page, t).Text = "";
                    set();
                });
                var expected = Rows.Where(r => r.数据库年份 == 2024).Where(match).ToList();
                var (dt, pager) = Search(page);
                Assert.Equal($"    1/{(expected.Count + 29) / 30}   共{expected.Count}条", pager);
                // The names must match in order, so the first page is expected to keep the
                // insertion order of Rows.
                Assert.Equal(expected.Take(30).Select(r => r.姓名), dt.Rows.Cast<DataRow>().Select(r => (string)r["姓名"]));
            }
            Check(() => { Tick(page, "cbokanta", "东村"); Tick(page, "cbokanta", "南村"); }, r => r.落户村 != "西村");
            Check(() => { Tick(page, "cbo学校", "二小"); Tick(page, "cbo年级", "二年级"); }, r => r.就读学校 == "二小" && r.年级 == "二年级");
            Check(() => Tick(page, "cbo班级", "2"), r => r.班级 == "2");
            // Only i = 12 contains 00000012, so this check expects a single row on one page.
            Check(() => Field<TextBox>(page, "txtIDCard").Text = "00000012", r => r.身份证号码.Contains("00000012"));
            // This matches 童6 and 童60 to 童64, which is six rows.
            Check(() => Field<TextBox>(page, "txt姓名").Text = "童6", r => r.姓名.Contains("童6"));
            // The expected rows use the trimmed H04, which gives H040 to H049, ten rows. The
            // search is therefore expected to ignore the spaces around the text.
            Check(() => Field<TextBox>(page, "txt户号").Text = " H04 ", r => r.户号.Contains("H04"));
            // This matches 5号, 15号, 25号, 35号, 45号 and 55号, which is six rows.
            Check(() => Field<TextBox>(page, "txt门牌").Text = "5号", r => r.门牌号.Contains("5号"));
            // The 门牌 box also matches 家庭地址, so 幸福 finds the ten rows with i < 10.
            Check(() => Field<TextBox>(page, "txt门牌").Text = "幸福", r => r.家庭地址.Contains("幸福"));
        }

        [Fact]
        public void A3_R1_PagesThroughResults_NumberingRowsAcrossPages()
        {
            var page = Open();
            Search(page);
            var offUiThread = new List<bool>();
            // The handler records InvokeRequired at each PageChanged. A true value would mean the
            // page changed from a worker thread.
            Ui.Run(() => Pager(page).PageChanged += (s, e) => offUiThread.Add(Pager(page).InvokeRequired));
            Press(page, "btnNext");
            var (dt, pager) = Shown(page);
            Assert.Equal("    2/3   共65条", pager);
            // The ID column numbers the rows across pages, so page 2 starts at 31, not at 1.
            Assert.Equal(Enumerable.Range(31, 30), dt.Rows.Cast<DataRow>().Select(r => (int)r["ID"]));
            Assert.Equal("童30", dt.Rows[0]["姓名"]);
            Press(page, "btnLast");
            (dt, pager) = Shown(page);
            // The last page holds 65 − 60 = 5 rows, the last of which has ID 65.
            Assert.Equal(("    3/3   共65条", 5, 65), (pager, dt.Rows.Count, (int)dt.Rows[4]["ID"]));
            Press(page, "btnPrev");
            Assert.Equal("    2/3   共65条", Shown(page).pager);
            Press(page, "btnFirst");
            Assert.Equal("童0", Shown(page).dt.Rows[0]["姓名"]);
            Assert.Equal([false, false, false, false], offUiThread); // 上一页、下一页也在界面线程上换页
            // page size 50, then jump to page 2 by the page box
            Ui.Run(() => { Field<ComboBox>(Pager(page), "cmbPageSize").SelectedIndex = 1; Wait(); });
            Assert.Equal("    1/2   共65条", Shown(page).pager);
            // Typing 2 moves to page 2. Typing abc then yields the single message 请输入整数 and leaves
            // the page unchanged.
            var msgs = Ui.Run(() => { Type(page, "2"); Wait(); Type(page, "abc"); });
            Assert.Equal("请输入整数", Assert.Single(msgs));
            (dt, pager) = Shown(page);
            Assert.Equal(("    2/2   共65条", 15), (pager, dt.Rows.Count));
        }

        [Fact]
        public void R1_Pager_StopsAtTheBounds_AndCountsPagesFromSizeAndTotal()
        {
            var page = Open();
            Search(page);
            Assert.Contains("已经是首页了", Press(page, "btnPrev"));
            Press(page, "btnLast");
            Assert.Contains("已经是最后一页了", Press(page, "btnNext"));
            Assert.Equal("    3/3   共65条", Shown(page).pager);
            // MaxLength follows the number of digits in the page count, so three pages allow one
            // digit.
            Assert.Equal(1, Ui.Get(() => Field<TextBox>(Pager(page), "txtPageNumber").MaxLength)); // 3 pages: one digit
            Assert.Contains("超出最大页数", Ui.Run(() => Type(page, "4")));
            // 全部 = 3 pages × 30 = 90 rows a page: everything on page 1
            Ui.Run(() => { Field<ComboBox>(Pager(page), "cmbPageSize").SelectedIndex = 3; Wait(); });
            var (dt, pager) = Shown(page);
            Assert.Equal(("    1/1   共65条", 65, 90), (pager, dt.Rows.Count, Pager(page).PageSize));
        }

        /// <summary>
        /// No rows are inserted and no search runs, so the pager has no total to work from.
        /// </summary>
        [Fact]
        public void R1_BeforeAnySearch_ShowAllAndLastPage_KeepSizeAndPage()
        {
            Ui.Workspace();
            var page = Ui.Get(() => Ui.Page<AncardBLL>());
            Ui.Run(() => { Field<ComboBox>(Pager(page), "cmbPageSize").SelectedIndex = 3; Wait(); });
            Press(page, "btnLast");
            // Both 全部 and 末页 leave the defaults: 30 rows a page and page 1.
            Assert.Equal((30, 1), (Pager(page).PageSize, Pager(page).CurrentPage));
        }

        [Fact]
        public void A4_EditOneField_ByDoubleClick_WritesTheDatabaseAndReloadsThePage()
        {
            var page = Open();
            Search(page);
            // Puts the current cell on row 1 of the given column and invokes the protected
            // OnCellContentDoubleClick for it. The answers fill the edit dialog and any later
            // dialogs, in order.
            List<string> Edit(string column, params Action<Form>[] answers) => Ui.Run(() =>
            {
                var dgv = Grid(page);
                dgv.CurrentCell = dgv.Rows[1].Cells[column];
                typeof(DataGridView).GetMethod("OnCellContentDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(dgv, [new DataGridViewCellEventArgs(dgv.CurrentCell.ColumnIndex, 1)]);
                Wait();
            }, answers);
            // Row 1 is 童1; the edit renames it to 童一.
            Assert.Contains("修改成功", Edit("姓名", Ui.Edit(("姓名", "童一"))));
            Assert.Contains("修改成功", Edit("周岁", Ui.Edit(("周岁", 10))));
            // Confirming the dialog with no change gives 内容未修改, not 修改成功.
            Assert.Contains("内容未修改", Edit("姓名", Ui.Ok));
            // Reads the database directly by the ID card number of Rows[1], so the check does not
            // depend on the grid.
            var row = Sugar.Sqlite().Queryable<AncardModel>().Where(x => x.身份证号码 == Rows[1].身份证号码).First();
            Assert.Equal(("童一", 10), (row.姓名, row.周岁));
            // The grid shows the new name, so the page was reloaded after the edit.
            Assert.Equal("童一", Shown(page).dt.Rows[1]["姓名"]);
        }

        [Fact]
        public void A5_ExportsThePageOnScreen()
        {
            var page = Open();
            Search(page);
            var path = Path.Combine(Environment.CurrentDirectory, "page.xlsx");
            // The answers give the save dialog its path and then decline to open the file. Only
            // the 30 rows on page 1 are expected in the file.
            var msgs = Ui.Run(() => Field<ToolStripMenuItem>(page, "导出ToolStripMenuItem").PerformClick(), Ui.File(path), Ui.No);
            Assert.Contains("数据已导出，是否打开？", msgs);
            var rows = MiniExcel.Query(path, useHeaderRow: true).Cast<IDictionary<string, object>>().ToList();
            Assert.Equal(Rows.Take(30).Select(r => r.姓名), rows.Select(r => (string)r["姓名"]));
        }

        [Fact]
        public void A6_ExportsAllMatchingRows_NotOnlyThePage()
        {
            var page = Open();
            // Before any search there is nothing to export: the message 无数据！ appears, and no file
            // dialog is answered.
            Assert.Contains("无数据！", Ui.Run(() => Field<ToolStripMenuItem>(page, "导出当前页ToolStripMenuItem").PerformClick()));
            Search(page);
            var path = Path.Combine(Environment.CurrentDirectory, "all.xlsx");
            // Despite its name, this menu item writes every 2024 row that matches the search, all
            // 65 of them, in the order of Rows.
            Ui.Run(() => Field<ToolStripMenuItem>(page, "导出当前页ToolStripMenuItem").PerformClick(), Ui.File(path), Ui.No);
            var rows = MiniExcel.Query(path, useHeaderRow: true).Cast<IDictionary<string, object>>().ToList();
            Assert.Equal(Rows.Where(r => r.数据库年份 == 2024).Select(r => r.姓名), rows.Select(r => (string)r["姓名"]));
        }
    }
}
