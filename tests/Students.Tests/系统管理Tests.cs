/*
 * Drives the 系统管理 page in FrmMain and checks what its buttons leave behind. Each test starts from
 * Ui.Workspace and seeds rows through Sugar. It then calls Click, directly or through Run, which
 * hands Ui.Run the dialog answers and returns the collected messages. Results are read back from
 * the written workbook with MiniExcel, or from a database file through Schools. Schools closes
 * Sugar's connection before opening its own SqliteConnection. The static page field carries the
 * page from Click to later steps of the same test.
 */
using Microsoft.Data.Sqlite;
using MiniExcelLibs;
using StudentsDAL;
using StudentsDAL.Models;
using Xunit;

namespace Students.Tests
{
    /// <summary>数据库管理 (系统管理) from FrmMain, on a copy of the shipped database in a temporary working folder.</summary>
    public class 系统管理Tests
    {
        /// <summary>
        /// Set anew by every Click; DB8 uses it afterwards to untick a box and press one more
        /// button on the same page instance.
        /// </summary>
        private static 系统管理 page;

        /// <summary>Opens the page in FrmMain, ticks the named 花名册 items, then clicks the named buttons in order.</summary>
        private static void Click(string[] ticks, params string[] buttons)
        {
            // All ticks are applied before the first button is pressed, so btn反选 or btn导出花名册 sees
            // them. A CheckBox is matched by its Text and a Button by its Name, and each later
            // button acts on the state the earlier ones left.
            page = Ui.Page<系统管理>();
            foreach (var t in ticks)
            {
                Ui.Find<CheckBox>(page, c => c.Text == t).Checked = true;
            }
            foreach (var b in buttons)
            {
                Ui.Find<Button>(page, x => x.Name == b).PerformClick();
            }
        }

        private static List<string> Run(string[] ticks, string button, params Action<Form>[] answers) => Ui.Run(() => Click(ticks, button), answers);

        /// <summary>
        /// Resolves a name against the current directory, the same base the relative default path
        /// of Schools uses.
        /// </summary>
        private static string Temp(string name) => Path.Combine(Environment.CurrentDirectory, name);

        private static void AddSchools(params string[] names)
        {
            foreach (var n in names)
            {
                // One insert per name, so IDs follow argument order and Schools, sorted by ID,
                // returns the names in the order given.
                Sugar.Sqlite().Insertable(new 学校Model { 学校名称 = n }).ExecuteCommand();
            }
        }

        private static List<string> Schools(string db = @"Resources/StudentsDB.db3")
        {
            // Sugar's connection is closed before a separate SqliteConnection opens the file; db
            // defaults to the working database, while DB4 passes its backup file.
            Sugar.sqlclose();
            using var conn = new SqliteConnection("Data Source=" + db);
            conn.Open();
            using var cmd = new SqliteCommand("SELECT 学校名称 FROM 学校 ORDER BY ID", conn);
            using var r = cmd.ExecuteReader();
            var l = new List<string>();
            while (r.Read())
            {
                l.Add(r.GetString(0));
            }
            return l;
        }

        /// <summary>
        /// Without a header row, MiniExcel returns the first row as data keyed by column letter, so
        /// its values are the header texts in column order; blank cells become null.
        /// </summary>
        private static List<string> Header(string path, string sheet) =>
            ((IDictionary<string, object>)MiniExcel.Query(path, sheetName: sheet).First()).Values.Select(v => v?.ToString()).ToList();

        private static List<string> Names(Type t) => t.GetProperties().Select(p => p.Name).ToList();

        [Fact]
        public void DB1_Template_HasOneHeaderOnlySheetPerImportTable()
        {
            Ui.Workspace();
            AddSchools("一小");
            var path = Temp("数据库模板.xlsx");
            Assert.Contains("导出数据成功！,是否打开", Run([], "btn导出", Ui.File(path), Ui.No));
            Assert.Equal(["Ancard", "学生", "学校", "学生变动情况"], MiniExcel.GetSheetNames(path));
            Assert.Equal(Names(typeof(AncardModel)), Header(path, "Ancard"));
            Assert.Equal(Names(typeof(学生Model)), Header(path, "学生"));
            Assert.Equal(Names(typeof(学校Model)), Header(path, "学校"));
            Assert.Equal(Names(typeof(学生变动情况Model)), Header(path, "学生变动情况"));
            // The query without a header row counts the header row itself, so a single row means
            // the 一小 school added above is not written to the template.
            Assert.Single(MiniExcel.Query(path, sheetName: "学校"));
        }

        [Fact]
        public void DB2_Db3File_ReplacesTheDatabase()
        {
            Ui.Workspace();
            AddSchools("一小");
            // The copy is taken with Sugar's connection closed and still holds 一小; truncating 学校
            // afterwards means only the import can bring the name back.
            Sugar.sqlclose();
            File.Copy(Temp(@"Resources/StudentsDB.db3"), Temp("旧.db3"));
            Sugar.Sqlite().DbMaintenance.TruncateTable("学校");
            Assert.Contains("数据库导入成功", Run([], "btn导入", Ui.File(Temp("旧.db3"))));
            Assert.Equal(["一小"], Schools());
        }

        [Fact]
        public void DB3_ExcelImport_ReplacesTheFourTables()
        {
            Ui.Workspace();
            AddSchools("旧校");
            // This 成绩表 row must survive, because the workbook's 成绩表 sheet is refused rather than
            // imported.
            Sugar.Sqlite().Insertable(new 成绩表Model { 姓名 = "旧生" }).ExecuteCommand();
            var path = Temp("导入.xlsx");
            var sheets = new Dictionary<string, object>
            {
                ["Ancard"] = new[] { new { 姓名 = "李四", 出生日期 = new DateTime(2015, 3, 1), 周岁 = 9, 数据库年份 = 2024, 身份证号码 = "2" } },
                ["学校"] = new[] { new { 学校名称 = "一小", 标识码 = "01" }, new { 学校名称 = "一中", 标识码 = "02" } },
                ["学生"] = new[] { new { 学校名称 = "一小", 年级 = "一年级", 姓名 = "张三", 出生日期 = new DateTime(2017, 9, 1) } },
                ["学生变动情况"] = new[] { new { 变动时间 = new DateTime(2024, 9, 1), 变动类型 = "转入", 现学校 = "一小" } },
                // a table the import does not support keeps its rows
                ["成绩表"] = new[] { new { 姓名 = "新生" } },
            };
            MiniExcel.SaveAs(path, sheets);
            // The import finishes on its own after the click (async void); its closing tip is collected while pumping.
            var msgs = new System.Collections.Concurrent.ConcurrentQueue<string>();
            Action<string> record = msgs.Enqueue;
            Sunny.UI.UIMessageBox.Shown += record;
            Run([], "btn导入", Ui.File(path), Ui.Ok);
            // Gives the asynchronous import 1.5 seconds to finish; the handler is removed
            // afterwards so later tests do not record into msgs.
            Ui.Pump(1500);
            Sunny.UI.UIMessageBox.Shown -= record;
            Assert.Equal("此操作会覆盖原数据，是否继续？", msgs.First());
            Assert.Contains("此表不支持导入【成绩表】", msgs);
            // 5 rows = Ancard 1 + 学校 2 + 学生 1 + 学生变动情况 1; the refused 成绩表 row is not counted.
            Assert.StartsWith("全部数据导入完成，共5行数据,用时:", msgs.Last());
            Assert.Equal("旧生", Assert.Single(Sugar.Sqlite().Queryable<成绩表Model>().ToList()).姓名);
            Assert.Equal(["一小", "一中"], Schools());
            var db = Sugar.Sqlite();
            var pupil = Assert.Single(db.Queryable<学生Model>().ToList());
            Assert.Equal(("张三", new DateTime(2017, 9, 1)), (pupil.姓名, pupil.出生日期.Value));
            Assert.Equal(9, Assert.Single(db.Queryable<AncardModel>().ToList()).周岁);
            Assert.Equal("转入", Assert.Single(db.Queryable<学生变动情况Model>().ToList()).变动类型);
        }

        [Fact]
        public void DB4_BackUp_CopiesTheDatabaseFile()
        {
            Ui.Workspace();
            AddSchools("一小");
            var path = Temp("备份.db3");
            // uiButton1 with a .db3 target writes a database copy; DB5 clicks the same button with
            // an .xlsx target and gets a workbook instead.
            Assert.Contains("保存成功！", Run([], "uiButton1", Ui.File(path), Ui.Ok));
            Assert.Equal(["一小"], Schools(path));
        }

        [Fact]
        public void DB5_ExcelBackUp_WritesEveryTableButTheReportList()
        {
            Ui.Workspace();
            AddSchools("一小", "一中");
            var path = Temp("数据库备份.xlsx");
            Assert.Contains("导出数据成功！,是否打开", Run([], "uiButton1", Ui.File(path), Ui.No));
            Assert.Equal(["Ancard", "学生", "学校", "学生变动情况", "成绩表", "照片", "生活补助", "到效率"], MiniExcel.GetSheetNames(path));
            Assert.Equal(["一小", "一中"], MiniExcel.Query<学校Model>(path, sheetName: "学校").Select(s => s.学校名称));
        }

        [Fact]
        public void DB6_Initialise_RecreatesEmptyTablesAndKeepsTheReportList()
        {
            Ui.Workspace();
            AddSchools("一小");
            var db = Sugar.Sqlite();
            // An extra column on 成绩表: afterwards the columns match 成绩表Model again, which shows the
            // table was recreated and not only emptied.
            db.Ado.ExecuteCommand("ALTER TABLE 成绩表 ADD COLUMN 语文 REAL");
            // The 报表列表 row count is taken before initialising and must be the same afterwards,
            // while 学校 ends up empty.
            var reports = db.Queryable<报表列表Model>().Count();
            Assert.Contains("数据库初始化成功！", Run([], "Btn初始化", Ui.Ok, Ui.Ok));
            Assert.Empty(Schools());
            Assert.Equal(Names(typeof(成绩表Model)), db.Ado.GetDataTable("select * from 成绩表").Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(["报表列表", "Ancard", "到效率", "学校", "学生", "照片", "生活补助", "学生变动情况", "成绩表"], db.DbMaintenance.GetTableInfoList().Select(t => t.Name));
            Assert.Equal(reports, db.Queryable<报表列表Model>().Count());
        }

        [Fact]
        public void DB7_ExportTicked_AfterReverseSelection()
        {
            Ui.Workspace();
            AddSchools("一小");
            var path = Temp("花名册.xlsx");
            // Ticking 成绩表, Ancard, 学生变动情况 and 学籍 and then pressing btn反选 leaves 学校 and 学生 ticked.
            // The export shows one message per table name before its success tip and writes just
            // those two sheets.
            var msgs = Ui.Run(() => Click(["成绩表", "Ancard", "学生变动情况", "学籍"], "btn反选", "btn导出花名册"), Ui.File(path), Ui.No);
            Assert.Equal(["学校", "学生", "导出数据成功！,是否打开"], msgs);
            Assert.Equal(["学校", "学生"], MiniExcel.GetSheetNames(path));
            Assert.Equal("一小", MiniExcel.Query<学校Model>(path, sheetName: "学校").Single().学校名称);
        }

        [Fact]
        public void DB8_EmptyTicked_AfterSelectAll()
        {
            Ui.Workspace();
            AddSchools("一小");
            Sugar.Sqlite().Insertable(new 学生Model { 姓名 = "张三" }).ExecuteCommand();
            var msgs = Ui.Run(() =>
            {
                // btn全选 ticks every box, and 学籍 is then unticked before 清空; this empties both 学校
                // and the seeded 学生 row.
                Click([], "btn全选");
                Ui.Find<CheckBox>(page, c => c.Text == "学籍").Checked = false;
                Ui.Find<Button>(page, b => b.Name == "cbo清空").PerformClick();
            }, Ui.Ok);
            Assert.Contains("清空成功", msgs);
            Assert.Empty(Schools());
            Assert.Equal(0, Sugar.Sqlite().Queryable<学生Model>().Count());
            // a table that cannot be emptied: its error is shown and the wait window closed
            Sugar.Sqlite().Ado.ExecuteCommand("DROP TABLE 学生变动情况");
            Assert.Contains("no such table", string.Join("|", Run(["学生变动情况"], "cbo清空", Ui.Ok)));
            Assert.DoesNotContain(Ui.Get(() => Application.OpenForms.Cast<Form>().ToList()), f => f.Visible && f.Name == "UIWaitForm");
        }

        [Fact]
        public void ExportAndEmpty_WithNothingTicked_AskForATick()
        {
            Ui.Workspace();
            AddSchools("一小");
            // With no box ticked both buttons only prompt, and 学校 still holds 一小 afterwards.
            Assert.Contains("请选择需导出的花名册", Run([], "btn导出花名册", Ui.Ok));
            Assert.Contains("请选择需清空的表", Run([], "cbo清空", Ui.Ok));
            Assert.Equal(["一小"], Schools());
        }
    }
}
