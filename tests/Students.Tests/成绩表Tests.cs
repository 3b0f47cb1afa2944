/*
 * Tests the 成绩表 page as FrmMain shows it. Seed adds 语文, 数学, 英语 and 合计 columns to 成绩表 and inserts
 * the seven Pupils, plus optional extra pupils of 二中 8年级3班. Each pupil's 合计 is computed as the sum
 * of their scores without −1. Tests open the page, use Search to fill the search boxes and click,
 * then wait through Ui.Pump so the pager has bound the grid before it is read. Import, export,
 * template and report-card buttons write files that are read back with MiniExcel or NPOI.
 * Statistics drives the 统计 button, which writes one analysis sheet per subject.
 */
using System.Data;
using System.Reflection;
using MiniExcelLibs;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using StudentsDAL;
using Xunit;

namespace Students.Tests
{
    /// <summary>The 成绩表 page from FrmMain: seven pupils of 一中 (7年级 1班, 2班) and 二中 (1班, 2班) with 语文, 数学, 英语;
    /// −1 marks an absent pupil (张三 语文, 李二 英语).</summary>
    public class 成绩表Tests
    {
        private static readonly string[] Subjects = { "语文", "数学", "英语" };

        /// <summary>
        /// Values are in the order of Fixed followed by Subjects: school, grade, class, name, ID,
        /// then the three scores.
        /// </summary>
        private static readonly object[][] Pupils =
        {
            new object[] { "一中", "7", "1", "张一", "110101200801010011", 90, 95, 70 },
            new object[] { "一中", "7", "1", "张二", "110101200801010022", 80, 58, 88 },
            new object[] { "一中", "7", "1", "张三", "110101200801010033", -1, 40, 66 },
            new object[] { "一中", "7", "2", "李一", "110101200801010044", 55, 75, 30 },
            new object[] { "一中", "7", "2", "李二", "110101200801010055", 20, 85, -1 },
            new object[] { "二中", "7", "1", "王一", "110101200801010066", 85, 60, 92 },
            new object[] { "二中", "7", "2", "王二", "110101200801010077", 60, 10, 45 },
        };

        private static readonly string[] Fixed = { "学校名称", "年级", "班级", "姓名", "身份证号码" };

        /// <summary>The pupils as an imported table holds them: subject columns and 合计 (scores without −1).</summary>
        private static void Seed(int extra = 0)
        {
            Ui.Workspace();
            var db = Sugar.Sqlite();
            foreach (var c in Subjects.Append("合计"))
            {
                // The column names are quoted, and the tests read the stored values back as
                // double.
                db.Ado.ExecuteCommand($"ALTER TABLE 成绩表 ADD COLUMN \"{c}\" decimal");
            }
            // Each extra pupil has 70 in every subject; the ID pads i to 8 digits, so i = 1 gives
            // 110101200700000001.
            var rows = Pupils.Concat(Enumerable.Range(1, extra).Select(i => new object[] { "二中", "8", "3", "赵" + i, "1101012007" + i.ToString("D8"), 70, 70, 70 }));
            foreach (var p in rows)
            {
                // @a to @h take the eight values in order, and @t takes the sum of the scores
                // without −1. For 张三 that is 40 + 66 = 106.
                db.Ado.ExecuteCommand("INSERT INTO 成绩表 (学校名称, 年级, 班级, 姓名, 身份证号码, 语文, 数学, 英语, 合计) VALUES (@a, @b, @c, @d, @e, @f, @g, @h, @t)",
                    Enumerable.Range(0, 8).Select(i => new SqlSugar.SugarParameter("@" + "abcdefgh"[i], p[i]))
                    .Append(new SqlSugar.SugarParameter("@t", p.Skip(5).Cast<int>().Where(x => x != -1).Sum())).ToArray());
            }
            Sugar.sqlclose();
        }

        private static T Field<T>(object page, string name) => (T)page.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page);

        private static void Click(object page, string name) => Field<Button>(page, name).PerformClick();

        /// <summary>Opens the page on its 成绩表 tab (which fills the school list).</summary>
        private static 成绩表BLL Scores()
        {
            // Selecting the 成绩表 tab is what fills the school list.
            var page = Ui.Page<成绩表BLL>();
            Field<TabControl>(page, "uiTabControl1").SelectedTab = Field<TabPage>(page, "tab成绩表");
            return page;
        }

        /// <summary>Opens the page on its 成绩表 tab and lets the first page load.</summary>
        private static 成绩表BLL Open()
        {
            var page = Ui.Get(Scores);
            // Waits so the first page is bound before the caller reads the grid.
            Ui.Pump(400);
            return page;
        }

        /// <summary>Fills the search boxes, searches and lets the pager bind the grid; returns the names listed.</summary>
        private static string[] Search(成绩表BLL page, string school = null, string grade = null, string cls = null, string name = null, string id = null)
        {
            Ui.Run(() =>
            {
                // A null school selects the placeholder, which means no school filter.
                Field<ComboBox>(page, "cboSchool").Text = school ?? "请选择学校";
                Field<TextBox>(page, "textGrade").Text = grade;
                Field<TextBox>(page, "textClass").Text = cls;
                Field<TextBox>(page, "textName").Text = name;
                Field<TextBox>(page, "textID").Text = id;
                Click(page, "SchoolFind");
            });
            // The pager binds the grid after the click, so the grid is read only after this wait.
            Ui.Pump(400);
            return Grid(page).Rows.Cast<DataRow>().Select(r => (string)r["姓名"]).ToArray();
        }

        private static string Pager(成绩表BLL page) => Ui.Get(() => Ui.Find<Label>(Field<Control>(page, "分页控件1"), l => l.Name == "uiLabel2").Text);

        private static DataTable Grid(成绩表BLL page) => Ui.Get(() => (DataTable)Field<DataGridView>(page, "dgv成绩表").DataSource);

        /// <summary>
        /// Ordering by 身份证号码 puts the seven pupils in Pupils order, so index 2 is 张三.
        /// </summary>
        private static DataTable Table() => Sugar.Sqlite().Ado.GetDataTable("SELECT * FROM 成绩表 ORDER BY 身份证号码");

        private static XSSFWorkbook Book(string path)
        {
            // The stream is closed once XSSFWorkbook has read it, so the file can be written again
            // later.
            using (var fs = File.OpenRead(path))
            {
                return new XSSFWorkbook(fs);
            }
        }

        [Fact]
        public void C1_Search_FiltersBySchoolGradeClassNameAndId()
        {
            Seed();
            var page = Open();
            Assert.Equal(new[] { "请选择学校", "一中", "二中" }, Ui.Get(() => Field<ComboBox>(page, "cboSchool").Items.Cast<DataRowView>().Select(v => (string)v["学校名称"]).ToArray()));
            // With no filter, all seven pupils fit on the first page.
            Assert.Equal(7, Grid(page).Rows.Count);
            Assert.Equal(new[] { "张一", "张二", "张三" }, Search(page, "一中", "7", "1"));
            Assert.Equal(new[] { "王二" }, Search(page, "二中", cls: "2"));
            Assert.Equal(new[] { "李一", "李二" }, Search(page, name: "李"));
            // The ID box matches a part of the number: 0066 finds only 王一.
            Assert.Equal(new[] { "王一" }, Search(page, id: "0066"));
            Assert.Empty(Search(page, grade: "99"));
            // A search with no rows makes the pager label read 无数据.
            Assert.Equal("无数据", Pager(page));
        }

        [Fact]
        public void C2_Pager_NextPageShowsTheRest()
        {
            // 7 + 30 = 37 rows, so the first page shows 30.
            Seed(30);
            var page = Open();
            Assert.Equal(30, Grid(page).Rows.Count);
            Ui.Run(() => Ui.Find<Button>(page, b => b.Name == "btnNext").PerformClick());
            Ui.Pump(800);
            // Page 2 holds IDs 31 to 37, the last seven rows inserted.
            Assert.Equal(new[] { 31L, 32L, 33L, 34L, 35L, 36L, 37L }, Grid(page).Rows.Cast<DataRow>().Select(r => (long)r["ID"]));
            Assert.Equal("    2/2   共37条", Pager(page));
            // a new search shows its first page
            Assert.Equal(new[] { "张一", "张二", "张三" }, Search(page, "一中", "7", "1"));
        }

        [Fact]
        public void C3_Edit_StoresTheNewScore()
        {
            Seed();
            var page = Open();
            Search(page, "一中", "7", "1");
            var shown = Ui.Run(() =>
            {
                var dgv = Field<DataGridView>(page, "dgv成绩表");
                // Row 2 of the 一中 7年级 1班 search is 张三.
                dgv.CurrentCell = dgv.Rows[2].Cells["语文"];
                // The protected OnCellDoubleClick is invoked by reflection to raise the
                // double-click that opens the edit form.
                typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(dgv, new object[] { new DataGridViewCellEventArgs(dgv.CurrentCell.ColumnIndex, 2) });
            }, Ui.Edit(("语文", "77")));
            Assert.Equal(new[] { "编辑", "修改成功" }, shown);
            Assert.Equal(77d, Table().Rows[2]["语文"]);
        }

        [Fact]
        public void C4_Import_ReplacesTheTableAndComputesTheTotal()
        {
            Seed(30);
            var path = Path.Combine(Environment.CurrentDirectory, "成绩.xlsx");
            // Builds one dictionary per pupil from the Fixed and subject columns and its values,
            // plus a 合计 of 999 that the import must not keep.
            var sheet = Pupils.Select(p => Fixed.Concat(Subjects).Select((c, i) => (c, v: p[i])).Append(("合计", 999))
                .ToDictionary(x => x.c, x => x.v));
            MiniExcel.SaveAs(path, sheet);
            // Ui.Ok answers the question whether to empty the database, then the next message.
            var shown = Ui.Run(() => Click(Ui.Page<成绩表BLL>(), "btn成绩导入"), Ui.File(path), Ui.Ok, Ui.Ok);
            Assert.Equal("是否需要清空数据库", shown[0]);
            Assert.Equal("已导入7条数据", shown[1]);
            Assert.StartsWith("【成绩表】成功导入了： 7 行数据", shown[2]);
            var dt = Table();
            // The replaced table gets an ID column first, then the sheet's columns.
            Assert.Equal(new[] { "ID", "学校名称", "年级", "班级", "姓名", "身份证号码", "语文", "数学", "英语", "合计" }, dt.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            // 张三: 语文 absent (−1) left out of 合计 = 40 + 66; the sheet's 999 is not kept
            Assert.Equal(new object[] { -1d, 40d, 66d, 106d }, new[] { "语文", "数学", "英语", "合计" }.Select(c => dt.Rows[2][c]));
            // The totals are 90+95+70 = 255, 80+58+88 = 226, 106, 55+75+30 = 160, 20+85 = 105,
            // 85+60+92 = 237 and 60+10+45 = 115. The 30 extra pupils are gone.
            Assert.Equal(new[] { 255d, 226d, 106d, 160d, 105d, 237d, 115d }, dt.Rows.Cast<DataRow>().Select(r => (double)r["合计"]));
        }

        [Fact]
        public void C5_Template_HasTheColumnsWithoutTotal()
        {
            Seed();
            var path = Path.Combine(Environment.CurrentDirectory, "成绩表模板.xlsx");
            var shown = Ui.Run(() => Click(Ui.Page<成绩表BLL>(), "btn导出模板"), Ui.File(path), Ui.No);
            Assert.Equal(new[] { "模板导出成功！,是否打开" }, shown);
            var sheet = Book(path).GetSheet("成绩表");
            // LastRowNum 0 means the template holds only its header row.
            Assert.Equal(0, sheet.LastRowNum);
            Assert.Equal(new[] { "ID", "学校名称", "年级", "班级", "姓名", "身份证号码", "语文", "数学", "英语" }, sheet.GetRow(0).Cells.Select(c => c.StringCellValue));
        }

        [Fact]
        public void C6_Export_WritesEveryRow()
        {
            Seed();
            var path = Path.Combine(Environment.CurrentDirectory, "成绩表.xlsx");
            var shown = Ui.Run(() => Click(Ui.Page<成绩表BLL>(), "btn成绩导出"), Ui.File(path), Ui.No);
            Assert.Equal(new[] { "成绩表导出成功！,是否打开" }, shown);
            var rows = MiniExcel.Query(path, true, "成绩表").Cast<IDictionary<string, object>>().ToList();
            // The exported names follow Pupils order.
            Assert.Equal(Pupils.Select(p => (string)p[3]), rows.Select(r => (string)r["姓名"]));
            // An absent score is exported as −1, and 合计 stays 106.
            Assert.Equal(-1d, rows[2]["语文"]);
            Assert.Equal(106d, rows[2]["合计"]);
        }

        [Fact]
        public void C7_ReportCards_OneCardPerSearchedPupil()
        {
            Seed();
            var page = Open();
            Search(page, "一中", "7", "1");
            var dir = Environment.CurrentDirectory;
            // The dialog is answered with 成绩单.xlsx, while the workbook is read below under the
            // name 成绩单1--3.xlsx.
            var shown = Ui.Run(() => Click(page, "btn成绩单"), Ui.File(Path.Combine(dir, "成绩单.xlsx")), Ui.No);
            Assert.StartsWith("【成绩单】导出成功： 3 条数据", shown[0]);
            Assert.Equal("导出成功！,是否打开", shown[1]);
            var sheet = Book(Path.Combine(dir, "成绩单1--3.xlsx")).GetSheet("成绩单");
            string Row(int r) => string.Join(" ", Enumerable.Range(0, 7).Select(c => sheet.GetRow(r).GetCell(c).ToString()));
            // Rows 14 and 15 hold 张三's card, the third of the three searched pupils; −1 is shown
            // as 缺考.
            Assert.Equal("年级 班级 姓名 语文 数学 英语 合计", Row(14));
            Assert.Equal("7 1 张三 缺考 40 66 106", Row(15));
            Assert.Equal("班主任和任课老师评语：", sheet.GetRow(16).GetCell(0).StringCellValue);
            Assert.Equal("家长意见、建议与签字：", sheet.GetRow(18).GetCell(0).StringCellValue);
            Assert.Equal(25f, sheet.GetRow(15).HeightInPoints);
            // the grid keeps its rows and columns: a second export works too
            Assert.Equal((3, true), Ui.Get(() => (Grid(page).Rows.Count, Grid(page).Columns.Contains("ID"))));
            Assert.StartsWith("【成绩单】导出成功： 3 条数据", Ui.Run(() => Click(page, "btn成绩单"), Ui.File(Path.Combine(dir, "成绩单2.xlsx")), Ui.No)[0]);
        }

        /// <summary>The 统计 button with the given school and subject ("" = 全部).</summary>
        private static List<string> Statistics(string school, string subject, params Action<Form>[] answers) => Ui.Run(() =>
        {
            var page = Ui.Page<成绩表BLL>();
            Field<ComboBox>(page, "cbo学校").Text = school;
            Field<ComboBox>(page, "cbo学科").Text = subject;
            Click(page, "btn统计");
        }, answers);

        private static string Cells(ISheet sheet, int r, params string[] cols)
        {
            // Finds columns by their header text, so the checks do not depend on column positions.
            var head = sheet.GetRow(0).Cells.Select(c => c.StringCellValue).ToList();
            return string.Join(" ", cols.Select(c => sheet.GetRow(r).GetCell(head.IndexOf(c)).ToString()));
        }

        [Fact]
        public void C8_FourRates_OneSchoolOneSubject()
        {
            Seed();
            var path = Path.Combine(Environment.CurrentDirectory, "一中成绩分析表.xlsx");
            var shown = Statistics("一中", "语文", Ui.File(path), Ui.No);
            Assert.Equal(new[] { "统计成功！,是否打开" }, shown);
            var sheet = Book(path).GetSheet("语文");
            // LastRowNum 3 means a header, 1班, 2班 and a total row.
            Assert.Equal(3, sheet.LastRowNum);
            var cols = new[] { "班级", "应考人数", "实考人数", "优秀人数", "优秀率", "及格人数", "及格率", "低分人数", "低分率", "最低分", "良好人数" };
            // 1班: 90, 80 and an absent pupil (−1) who is neither counted as sat nor as a low score; 80 is 良好 (75 to 85)
            Assert.Equal("1 3 2 1 50.00% 2 100.00% 0 0.00% 80 1", Cells(sheet, 1, cols));
            // 2班 sat 55 and 20: neither is excellent or a pass, 20 counts as low and 55 does not,
            // and the lowest score is 20.
            Assert.Equal("2 2 2 0 0.00% 0 0.00% 1 50.00% 20 0", Cells(sheet, 2, cols));
            // The total row has an empty 班级. Of 5 expected, 4 sat: 90 is excellent (1/4 = 25.00%),
            // 90 and 80 pass (2/4 = 50.00%), 20 is low (25.00%) and the lowest score.
            Assert.Equal(" 5 4 1 25.00% 2 50.00% 1 25.00% 20 1", Cells(sheet, 3, cols));
            // nobody of 一中 sat 语文: its sheet stays empty
            Sugar.Sqlite().Ado.ExecuteCommand("UPDATE 成绩表 SET 语文 = -1 WHERE 学校名称 = '一中'");
            path = Path.Combine(Environment.CurrentDirectory, "缺考.xlsx");
            Assert.Equal(new[] { "统计成功！,是否打开" }, Statistics("一中", "语文", Ui.File(path), Ui.No));
            // No row of 一中 sat 语文, so its 语文 sheet has no rows at all.
            Assert.Equal(0, Book(path).GetSheet("语文").PhysicalNumberOfRows);
        }

        [Fact]
        public void C8_FourRates_AllSchoolsAllSubjects_OneWorkbookPerSchool()
        {
            Seed();
            var dir = Directory.CreateDirectory(Path.Combine(Environment.CurrentDirectory, "分析")).FullName;
            // With school and subject both "", Ui.Folder picks the output folder, and Ui.Ok
            // answers the error that follows.
            var shown = Statistics("", "", Ui.Folder(dir), Ui.Ok);
            // the workbooks are written, then opening the folder with explorer.exe fails here (no Windows shell)
            Assert.Equal(new[] { "Cannot find the specified file" }, shown);
            var books = new[] { "一中", "二中" }.Select(s => Book(Path.Combine(dir, s + ".xlsx"))).ToList();
            // Each school's workbook has one sheet per subject, in Subjects order.
            Assert.All(books, b => Assert.Equal(Subjects, Enumerable.Range(0, b.NumberOfSheets).Select(b.GetSheetName)));
            // 二中 英语: 92 and 45 → one excellent, one pass, no low score
            Assert.Equal("2 1 50.00% 1 50.00% 0 0.00%", Cells(books[1].GetSheet("英语"), 3, "实考人数", "优秀人数", "优秀率", "及格人数", "及格率", "低分人数", "低分率"));
        }

        [Fact]
        public void C8_StatisticsBeforeAnyImport_AsksToCheckTheTable()
        {
            // Without Seed the subject columns were never added, so 统计 only asks to check the
            // table.
            Ui.Workspace();
            Assert.Equal(new[] { "请确认成绩表" }, Statistics("", "", Ui.Ok));
        }

        [Fact]
        public void C9_RaiseRate_IsNotAvailable()
        {
            Ui.Workspace();
            // The button only shows its message.
            Assert.Equal(new[] { "暂无此功能" }, Ui.Run(() => Click(Ui.Page<成绩表BLL>(), "btn升高率"), Ui.Ok));
        }
    }
}
