/*
 * Drives the 到效率 page the way FrmMain shows it. Seed fills the database with six 一小 pupils (A to C
 * in 1班, D to F in 2班) and G of 二小. It also adds six 病假 records: A on 03-05 and 03-06, D and G on
 * 03-05, E on 03-06, and B on 03-20. Open picks 一小 and 03-01 … 03-10, which leaves out B's record
 * by date and G's by school. Tests reach the page's private controls through Field, click its
 * buttons or menu items inside Ui.Run, and pass handlers that answer each dialog in turn. They
 * then check the texts Ui.Run returns and the rows read back with Records.
 */
using System.Data;
using System.Reflection;
using MiniExcelLibs;
using NPOI.XSSF.UserModel;
using StudentsDAL;
using StudentsDAL.Models;
using Xunit;

namespace Students.Tests
{
    /// <summary>The 到效率 page (absence register) from FrmMain: six pupils of 一小 in two classes, one of 二小,
    /// absences in March 2024 on different days.</summary>
    public class 到效率Tests
    {
        /// <summary>
        /// The seven ID numbers, A to G, used as they stand by Seed and the tests.
        /// </summary>
        private const string A = "650101201501010017", B = "650101201502020022", C = "650101201503030038",
            D = "650101201504040043", E = "650101201505050059", F = "650101201506060064", G = "65010120150707007X";

        /// <summary>
        /// The days that the seeded records and the Select and Records checks use.
        /// </summary>
        private static readonly DateTime Mar5 = new DateTime(2024, 3, 5), Mar6 = new DateTime(2024, 3, 6), Mar20 = new DateTime(2024, 3, 20);

        private static void Seed()
        {
            // Every test calls Seed first, so it starts from these seven pupils and six records.
            Ui.Workspace();
            var db = Sugar.Sqlite();
            foreach (var (id, 班级, 姓名) in new[] { (A, "1班", "甲"), (B, "1班", "乙"), (C, "1班", "丙"), (D, "2班", "丁"), (E, "2班", "戊"), (F, "2班", "己") })
            {
                db.Insertable(new 学生Model { 学校名称 = "一小", 年级 = "一年级", 班级 = 班级, 姓名 = 姓名, 身份证号码 = id, 性别 = "男" }).ExecuteCommand();
            }
            // G belongs to 二小, so a page filtered to 一小 must never list it.
            db.Insertable(new 学生Model { 学校名称 = "二小", 年级 = "一年级", 班级 = "1班", 姓名 = "庚", 身份证号码 = G, 性别 = "女" }).ExecuteCommand();
            // Six records in all; the count checks in later tests (8 after import, 5 after delete,
            // 6 after a refused duplicate) start from this number.
            foreach (var (id, day) in new[] { (A, Mar5), (A, Mar6), (D, Mar5), (E, Mar6), (B, Mar20), (G, Mar5) })
            {
                db.Insertable(new 到效率Model { 身份证号码 = id, 类别 = "病假", 原因 = "发烧", 时间 = day }).ExecuteCommand();
            }
            Sugar.sqlclose();
        }

        /// <summary>
        /// GetField returns null for an unknown name, so a misspelt control name fails here with a
        /// NullReferenceException.
        /// </summary>
        private static T Field<T>(object page, string name) => (T)page.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page);

        /// <summary>Opens the page from FrmMain and sets school 一小 and 2024-03-01 … 03-10 (school "" keeps the placeholder).</summary>
        private static 到效率 Open(string school = "一小")
        {
            var page = Ui.Page<到效率>();
            // With "" the combo keeps its placeholder entry, so no school is chosen.
            if (school != "")
            {
                Field<ComboBox>(page, "Cbo学校").Text = school;
            }
            Field<DateTimePicker>(page, "DtimeStart").Value = new DateTime(2024, 3, 1);
            Field<DateTimePicker>(page, "DtimeEnd").Value = new DateTime(2024, 3, 10);
            return page;
        }

        /// <summary>
        /// The cast assumes the grid is bound straight to a DataTable; any other DataSource throws
        /// here.
        /// </summary>
        private static DataTable Grid(到效率 page) => (DataTable)Field<DataGridView>(page, "Dgv到效率").DataSource;

        /// <summary>Lists, then makes the row of <paramref name="id"/> on <paramref name="day"/> current (as the right click does).</summary>
        private static void Select(到效率 page, string id, DateTime day)
        {
            // Lists first, so the grid holds the rows to pick from.
            Field<Button>(page, "Btn查询").PerformClick();
            var dgv = Field<DataGridView>(page, "Dgv到效率");
            // Matches on the bound DataRowView's 身份证号码 and 时间. First throws if the range or school
            // leaves that record out.
            var row = dgv.Rows.Cast<DataGridViewRow>().First(r => r.DataBoundItem is DataRowView v && (string)v["身份证号码"] == id && (DateTime)v["时间"] == day);
            // Setting CurrentCell makes that row current, and the 编辑, 删除 and 导出 menu items then
            // act on it.
            dgv.CurrentCell = row.Cells[0];
        }

        /// <summary>
        /// The fixed order by 时间, then 身份证号码, keeps sequence comparisons in the tests stable.
        /// </summary>
        private static List<到效率Model> Records() => Sugar.Sqlite().Queryable<到效率Model>().OrderBy("时间, 身份证号码").ToList();

        [Fact]
        public void T1_Open_SetsDatesAndSchoolList()
        {
            Seed();
            DateTime start = default;
            string[] schools = null;
            Ui.Run(() =>
            {
                var page = Ui.Page<到效率>();
                start = Field<DateTimePicker>(page, "DtimeStart").Value;
                schools = Field<ComboBox>(page, "Cbo学校").Items.Cast<DataRowView>().Select(v => (string)v["学校名称"]).ToArray();
            });
            // Without Open, the start date defaults to one month before today.
            Assert.Equal(DateTime.Today.AddMonths(-1), start);
            // The school list holds the placeholder first, then each school once.
            Assert.Equal(new[] { "请选择学校", "一小", "二小" }, schools);
        }

        [Fact]
        public void T2_List_ShowsAbsencesOfTheSchoolInTheDateRange()
        {
            Seed();
            DataTable dt = null;
            var shown = Ui.Run(() =>
            {
                var page = Open();
                Field<Button>(page, "Btn查询").PerformClick();
                dt = Grid(page);
            });
            // An empty list means listing showed no message box.
            Assert.Empty(shown);
            // B (03-20) is out of range, G is in 二小, pupils without a record are not listed
            Assert.Equal(new[] { "1 甲 2024-03-05", "2 丁 2024-03-05", "3 甲 2024-03-06", "4 戊 2024-03-06" },
                dt.Rows.Cast<DataRow>().Select(r => r["ID"] + " " + r["姓名"] + " " + ((DateTime)r["时间"]).ToString("yyyy-MM-dd")).OrderBy(s => s));
        }

        [Fact]
        public void T3_Template_IsWrittenWithTheImportColumns()
        {
            Seed();
            var path = Path.Combine(Environment.CurrentDirectory, "到效率模板.xlsx");
            // LinkLabel has no PerformClick, so the protected OnClick is invoked by reflection.
            // Ui.File answers the save dialog with the path, and Ui.No declines opening the file.
            var shown = Ui.Run(() => typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Field<LinkLabel>(Ui.Page<到效率>(), "Lb模板"), new object[] { EventArgs.Empty }), Ui.File(path), Ui.No);
            Assert.Equal(new[] { "模板已下载，是否打开？" }, shown);
            // With the header row read as keys, the template must hold exactly one data row below
            // its header.
            var row = (IDictionary<string, object>)MiniExcel.Query(path, true, "到效率").Single();
            Assert.Equal(new[] { "姓名", "身份证号码", "类别", "原因", "时间" }, row.Keys);
        }

        [Fact]
        public void T4_Import_AddsTheTemplateRowsAndSkipsADayAlreadyRecorded()
        {
            Seed();
            var path = Path.Combine(Environment.CurrentDirectory, "到效率模板.xlsx");
            Ui.Run(() => typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Field<LinkLabel>(Ui.Page<到效率>(), "Lb模板"), new object[] { EventArgs.Empty }), Ui.File(path), Ui.No);
            XSSFWorkbook wb;
            using (var fs = File.OpenRead(path))
            {
                wb = new XSSFWorkbook(fs);
            }
            var sheet = wb.GetSheetAt(0);
            // Reuses the date style of the template's sample row, so the dates written below keep
            // its date format.
            var style = sheet.GetRow(1).GetCell(4).CellStyle;
            // Row 0 is the header, so the new rows overwrite from row 1 on.
            int n = 1;
            // C on 03-07 and F on 03-08 are new; A on 03-05 is already recorded.
            foreach (var (id, day) in new[] { (C, new DateTime(2024, 3, 7)), (A, Mar5), (F, new DateTime(2024, 3, 8)) })
            {
                var row = sheet.CreateRow(n++);
                row.CreateCell(0).SetCellValue("某");
                row.CreateCell(1).SetCellValue(id);
                row.CreateCell(2).SetCellValue("旷课");
                row.CreateCell(3).SetCellValue("未请假");
                row.CreateCell(4).SetCellValue(day);
                row.GetCell(4).CellStyle = style;
            }
            using (var fs = File.Create(path))
            {
                wb.Write(fs);
            }
            // The import reads the saved sheet, and Ui.Ok answers its message.
            var shown = Ui.Run(() => Field<Button>(Ui.Page<到效率>(), "Btn数据").PerformClick(), Ui.File(path), Ui.Ok);
            Assert.Equal(new[] { "导入完成!" }, shown);
            var added = Records().Where(r => r.类别 == "旷课").Select(r => r.身份证号码 + " " + r.时间.ToString("MM-dd"));
            // Only C and F were added; A's 03-05 row was skipped, so the count goes from 6 to 8.
            Assert.Equal(new[] { C + " 03-07", F + " 03-08" }, added);
            Assert.Equal(8, Records().Count);
            // a date that is no date: the error is shown and the page stays
            sheet.GetRow(1).GetCell(4).SetCellValue("某天");
            using (var fs = File.Create(path))
            {
                wb.Write(fs);
            }
            // Exactly one message is shown and nothing is stored, so the count stays 8.
            Assert.Single(Ui.Run(() => Field<Button>(Ui.Page<到效率>(), "Btn数据").PerformClick(), Ui.File(path), Ui.Ok));
            Assert.Equal(8, Records().Count);
        }

        [Fact]
        public void T5_Add_ChecksTheIdNumberThenAddsTheRecord()
        {
            Seed();
            // The first answer fills the whole form with an ID of 17 characters, one short of the
            // seeded numbers. The next answer changes only the ID, to one no pupil has, and the
            // last to C, who has no record yet. 类别 index 1 is stored as 请假.
            var shown = Ui.Run(() => Field<Button>(Open(), "Btn添加").PerformClick(),
                Ui.Edit(("身份证号码", "65010120150303003"), ("类别", 1), ("原因", "家中有事"), ("时间", new DateTime(2024, 3, 8))),
                Ui.Edit(("身份证号码", "650101201508080085")),
                Ui.Edit(("身份证号码", C)));
            // The returned texts start with the edit form's caption, then each message in the
            // order the three answers caused them.
            Assert.Equal(new[] { "未到校学生", "身份证号码不正确，请重新输入", "在校生中没有此身份证号码，请检查身份证好是否正确!", "添加成功!" }, shown);
            var r = Records().Single(x => x.身份证号码 == C);
            Assert.Equal(("请假", "家中有事", new DateTime(2024, 3, 8)), (r.类别, r.原因, r.时间));
        }

        [Fact]
        public void T6_Edit_ChangesCategoryReasonAndDate()
        {
            Seed();
            string[] locked = null;
            var shown = Ui.Run(() =>
            {
                var page = Open();
                Select(page, D, Mar5);
                Field<ToolStripMenuItem>(page, "编辑ToolStripMenuItem").PerformClick();
            }, f =>
            {
                // 姓名 and 身份证号码 are shown read-only; 类别, 原因 and 时间 can be changed
                locked = f.Controls.Cast<Control>().Where(c => c.Name != "" && !c.Enabled).Select(c => c.Name).ToArray();
                // Ui.Edit builds an Action<Form>, which is applied here to the same form; 类别 index
                // 0 is stored as 旷课.
                Ui.Edit(("类别", 0), ("原因", "逃学"), ("时间", new DateTime(2024, 3, 4)))(f);
            });
            Assert.Equal(new[] { "姓名", "身份证号码" }, locked);
            Assert.Equal(new[] { "编辑", "编辑成功!" }, shown);
            var r = Records().Single(x => x.身份证号码 == D);
            Assert.Equal(("旷课", "逃学", new DateTime(2024, 3, 4)), (r.类别, r.原因, r.时间));
        }

        [Fact]
        public void T7_Delete_RemovesTheRecordOfThatDay()
        {
            Seed();
            var shown = Ui.Run(() =>
            {
                var page = Open();
                Select(page, A, Mar6);
                Field<ToolStripMenuItem>(page, "删除ToolStripMenuItem").PerformClick();
            }, Ui.Ok);
            Assert.Equal(new[] { "确定要删除此信息吗？", "删除成功" }, shown);
            // Only A's 03-06 record goes; A's 03-05 stays, leaving 6 − 1 = 5 records.
            Assert.Equal(new[] { Mar5 }, Records().Where(x => x.身份证号码 == A).Select(x => x.时间));
            Assert.Equal(5, Records().Count);
        }

        [Fact]
        public void T8_Export_WritesTheListedRows()
        {
            Seed();
            var path = Path.Combine(Environment.CurrentDirectory, "未到校学生花名册.xlsx");
            var shown = Ui.Run(() =>
            {
                var page = Open();
                // The export is started from the context menu, so a row is made current first.
                Select(page, A, Mar5);
                Field<ToolStripMenuItem>(page, "导出ToolStripMenuItem").PerformClick();
            }, Ui.File(path), Ui.No);
            Assert.Equal(new[] { "导出数据成功！,是否打开" }, shown);
            XSSFWorkbook wb;
            using (var fs = File.OpenRead(path))
            {
                wb = new XSSFWorkbook(fs);
            }
            var sheet = wb.GetSheet("未到校学生花名册");
            // LastRowNum is zero-based, so 4 means a header plus the four listed rows.
            Assert.Equal(4, sheet.LastRowNum);
            // Columns 1, 4 and 10 of the header hold 学校名称, 姓名 and 时间.
            Assert.Equal(new[] { "学校名称", "姓名", "时间" }, new[] { 1, 4, 10 }.Select(c => sheet.GetRow(0).GetCell(c).ToString()));
            // Column 5 holds the ID; A appears twice, for 03-05 and 03-06.
            Assert.Equal(new[] { A, A, D, E }, Enumerable.Range(1, 4).Select(r => sheet.GetRow(r).GetCell(5).ToString()).OrderBy(x => x));
        }

        [Fact]
        public void T9_Statistics_CountsPupilsAbsentAndRatePerClass()
        {
            Seed();
            // Adds 辛 in a new class 0班 with no absence record.
            Sugar.Sqlite().Insertable(new 学生Model { 学校名称 = "一小", 年级 = "一年级", 班级 = "0班", 姓名 = "辛", 身份证号码 = "650101201508080080" }).ExecuteCommand();
            DataTable dt = null;
            var shown = Ui.Run(() =>
            {
                var page = Open();
                Field<Button>(page, "Btn统计").PerformClick();
                dt = Grid(page);
            });
            Assert.Empty(shown);
            // in 学校名称, 年级, 班级 order (0班 was added last); 1班: 甲 absent on two days counts once, 乙's 03-20 is out of range; 2班: 丁 and 戊; 二小 filtered out
            Assert.Equal(new[] { "一小 一年级 0班 1 0 100.00%", "一小 一年级 1班 3 1 66.67%", "一小 一年级 2班 3 2 33.33%" },
                dt.Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray)));
        }

        /// <summary>Mono draws a cell's text only where the whole line fits in the row less its border and a 3 px inset;
        /// the designer sets RowTemplate.Height (25) after the grid's font, and the rows must still fit a line of it.</summary>
        [Fact]
        public void Grid_RowsFitALineOfTheirFont()
        {
            Seed();
            var (heights, line) = Ui.Get(() =>
            {
                var page = Open();
                Field<Button>(page, "Btn统计").PerformClick();
                var dgv = Field<DataGridView>(page, "Dgv到效率");
                return (dgv.Rows.Cast<DataGridViewRow>().Select(r => r.Height).ToList(), TextRenderer.MeasureText("一小", dgv.DefaultCellStyle.Font).Height);
            });
            // A row passes only if its height minus 4 px for border and inset still fits one line
            // of the cell font. For example, a 25 px row fits a line of up to 21 px.
            Assert.All(heights, h => Assert.True(h - 4 >= line, $"{h} px row, {line} px line"));
        }

        [Fact]
        public void DuplicateDay_AddAndEditRefuseASecondRecordOnTheSameDay()
        {
            Seed();
            var shown = Ui.Run(() =>
            {
                var page = Open();
                // The add form is answered with D on 03-05, a day D already has, so it is refused.
                // The edit then moves A's 03-06 record to 03-05, which A already has.
                Field<Button>(page, "Btn添加").PerformClick();
                Select(page, A, Mar6);
                Field<ToolStripMenuItem>(page, "编辑ToolStripMenuItem").PerformClick();
            }, Ui.Edit(("身份证号码", D), ("原因", "发烧"), ("时间", Mar5)), Ui.Edit(("原因", "改"), ("时间", Mar5)));
            Assert.Equal(new[] { "未到校学生", "请勿重复添加!", "编辑", "无法在同一天写入两天记录" }, shown);
            // Both of A's records keep their reason and day, and the total stays at the six
            // seeded.
            Assert.Equal(new[] { "发烧 03-05", "发烧 03-06" }, Records().Where(x => x.身份证号码 == A).Select(x => x.原因 + " " + x.时间.ToString("MM-dd")));
            Assert.Equal(6, Records().Count);
        }
    }
}
