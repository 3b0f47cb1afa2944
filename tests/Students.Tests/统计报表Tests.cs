/*
 * Checks the 统计报表 page and 报表列表BLL by seeding Ancard and change rows, then reading back the
 * workbooks they write. Kid builds a row whose birth date, village number, class, 文化程度 and ID
 * number are derived from its arguments, and Insert saves rows one at a time. A report is produced
 * either by driving the page's private controls, reached through Field, or by calling 报表列表BLL
 * directly, often on an instance prepared by Bll. Cells opens the output with NPOI, and every
 * check compares cell texts at zero-based row and column indexes.
 */
using System.Data;
using System.Reflection;
using NPOI.XSSF.UserModel;
using StudentsDAL;
using StudentsDAL.Models;
using Xunit;

namespace Students.Tests
{
    /// <summary>统计报表 (PageIndex 1009): the 首页 choices reaching 入学率, and one report of each family through 报表列表BLL.</summary>
    public class 统计报表Tests
    {
        /// <summary>
        /// 出生日期 is 1 March of year minus age, and 村号 is 1 for 村1 and 2 for any other village. 班级 is
        /// "1" only when a grade is given, and 文化程度 is "09" without a school and "08" with one.
        /// Example: Kid(2024, "丙", 8, ...) is born 2016-03-01 with ID "丙2024", so the same child in
        /// 2023 gets a different ID.
        /// </summary>
        private static AncardModel Kid(int year, string name, int age, string sex, string 学区 = "", string 学校 = null, string 年级 = null, string 村 = "村1", string 备注 = "", string 残疾 = "", string 民族 = "汉族")
            => new AncardModel { 姓名 = name, 性别 = sex, 周岁 = age, 出生日期 = new DateTime(year - age, 3, 1), 数据库年份 = year, 是否固定户口 = "是", 户口变动情况 = "", 户口所在地 = "某镇", 落户村 = 村, 村号 = 村 == "村1" ? 1 : 2,
                学区 = 学区, 就读学校 = 学校, 年级 = 年级, 班级 = 年级 == null ? null : "1", 文化程度 = 学校 == null ? "09" : "08", 备注 = 备注, 残疾 = 残疾, 民族 = 民族, 身份证号码 = name + year };

        private static void Insert<T>(params T[] rows) where T : class, new()
        {
            var db = Sugar.Sqlite();
            foreach (var row in rows)
            {
                db.Insertable(row).ExecuteCommand();
            }
        }

        /// <summary>报表列表BLL with the lists as 统计报表 fills them on entering 入学率 (villages 村1/村2, 一小, 一中, 一幼), year 2024.</summary>
        private static 报表列表BLL Bll(string sheet)
        {
            var bll = new 报表列表BLL();
            // Only cun is tested: when it is null all four lists are created; otherwise the values
            // below are appended to the lists the instance already holds.
            if (bll.cun == null)
            {
                bll.cun = new List<string>();
                bll.A = new List<string>();
                bll.B = new List<string>();
                bll.T = new List<string>();
            }
            bll.cun.AddRange(new[] { "村1", "村2" });
            bll.A.Add("一小");
            bll.B.Add("一中");
            bll.T.Add("一幼");
            bll.nian = 2024;
            bll.xiang = "某镇";
            bll.sheetName = sheet;
            return bll;
        }

        private static Func<int, int, string> Cells(string path, string sheet)
        {
            XSSFWorkbook wb;
            // The workbook is loaded and its stream closed before returning, so the file is not
            // held open. A missing row or cell reads as "", which is how blank cells are asserted.
            using (var fs = File.OpenRead(path))
            {
                wb = new XSSFWorkbook(fs);
            }
            var sh = wb.GetSheet(sheet);
            return (r, c) => sh.GetRow(r)?.GetCell(c)?.ToString() ?? "";
        }

        /// <summary>
        /// Reads a private instance field by name; with a wrong name GetField returns null and the
        /// call throws NullReferenceException.
        /// </summary>
        private static T Field<T>(object page, string name) => (T)page.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page);

        [Fact]
        public void Page_ChoosesYearTownVillagesAndSchools_ThenExportsTheChosenTable()
        {
            var dir = Ui.Workspace();
            foreach (var y in new[] { 2023, 2024 })
            {
                // d is -1 for 2023, so each child is a year younger there: 丙 is 8 in 2024 and 7 in
                // 2023.
                int d = y - 2024;
                Insert(Kid(y, "甲", 3 + d, "女", "T", "一幼", "小班"), Kid(y, "丙", 8 + d, "男", "A", "一小", "3"),
                    Kid(y, "己", 13 + d, "女", "B", "一中", "7", 村: "村2"), Kid(y, "壬", 17 + d, "男", "B3", "外中", "9"));
            }
            // 2023 only: 备注 kgh is not in this piece's list (counted), P010059 is (left out)
            Insert(Kid(2023, "乙", 4, "男", "T", "一幼", "中班", 备注: "kgh"), Kid(2023, "寅", 5, "男", "T", "一幼", "大班", 备注: "P010059"));
            var path = Path.Combine(dir, "0--6统计.xlsx");
            List<string> tip = null, lists = null;
            var msgs = Ui.Run(() =>
            {
                var page = Ui.Page<统计报表>();
                var year = Field<Sunny.UI.UIComboBox>(page, "cbo年份");
                year.SelectedIndex = year.FindStringExact("2023");
                var trees = new[] { "cbo村委会", "cbo小学", "cbo初中", "cbo幼儿园" }.Select(n => Field<Sunny.UI.UIComboTreeView>(page, n)).ToList();
                var canji = Field<Sunny.UI.UITabControl>(page, "canji");
                // Choosing Tp入学率 before any tree node is ticked leaves 首页 selected and raises the
                // 请先选择首页中的选项 tip, so tip starts with 首页.
                canji.SelectedTab = Field<TabPage>(page, "Tp入学率");
                tip = new List<string> { canji.SelectedTab.Text };
                lists = new List<string> { year.Items.Count + ":" + year.Text, Field<Sunny.UI.UIComboBox>(page, "cbo乡镇").Text };
                lists.AddRange(trees.Select(t => string.Join(",", t.Nodes.Cast<TreeNode>().Select(n => n.Text))));
                // With every node ticked, the second switch to Tp入学率 goes through, and cbo统计项目
                // then offers 44 items.
                trees.ForEach(t => t.Nodes.Cast<TreeNode>().ToList().ForEach(n => n.Checked = true));
                canji.SelectedTab = Field<TabPage>(page, "Tp入学率");
                var project = Field<Sunny.UI.UIComboBox>(page, "cbo统计项目");
                tip.Add(project.Items.Count.ToString());
                project.Text = "0--6统计";
                Ui.Find<Button>(page, b => b.Name == "uiButton4").PerformClick();
            }, Ui.File(path), Ui.No);
            // nothing ticked yet: back to 首页
            Assert.Contains("请先选择首页中的选项", msgs);
            Assert.Equal(new[] { "首页", "44" }, tip);
            // 小学 ignores 学区 B3, 初中 takes only B/B1
            Assert.Equal(new[] { "2:2023", "某镇", "村1,村2", "一小", "一中", "一幼" }, lists);
            Assert.Contains(msgs, m => m.StartsWith("【0--6统计】已统计完毕！"));
            // 2023 ages (columns 3..9, 合计 10): 总人数 row 4, 女 row 5, 本乡镇幼儿园 row 12; P010059 left out, kgh counted
            var t = Cells(path, "0--6统计");
            // Traced for 2023: column 5 (age 2) holds 甲, and column 7 (age 4) holds 乙, whose 备注 is
            // kgh. Column 8 (age 5) is blank because 寅 is left out, so 合计 is 2. Row 5 counts only
            // 甲 as a girl, and row 12 counts 甲 and 乙 at 一幼.
            Assert.Equal(new[] { "1", "1", "", "2", "1", "2" }, new[] { t(4, 5), t(4, 7), t(4, 8), t(4, 10), t(5, 5), t(12, 10) });
        }

        [Fact]
        public void AgeBand_CountsThirteenToFifteenAtTheTownsMiddleSchoolsByGrade()
        {
            var dir = Ui.Workspace();
            Insert(Kid(2024, "己", 13, "女", "B", "一中", "7"), Kid(2024, "庚", 14, "男", "B1", "一中", "8"), Kid(2024, "辛", 15, "男", "B", "一中", "9", 残疾: "c02"),
                Kid(2024, "壬", 15, "男", "B3", "外中", "9"), Kid(2024, "癸", 14, "女", "B", "一中", "8", 村: "村3"), Kid(2023, "己", 12, "女", "A", "一小", "6"));
            ReportAgeBandTests.EmptyTopRowInTemplate();
            var bll = Bll("13-15岁本乡镇中学就读儿童统计表");
            var t = Cells(bll.十三到十五本乡镇中学就读统计(Path.Combine(dir, "a.xlsx")), "13-15岁本乡镇中学就读儿童统计表");
            // disabled, B3 and a village not chosen are left out; rows 4-6 ages 13-15, row 7 合计; columns 7年级/女, 8年级/女, 9年级/女, 合计/女
            Assert.Equal(new[] { "某镇", "2024--2025", "1", "1", "1", "2", "1", "" }, new[] { t(1, 0), t(1, 3), t(4, 1), t(4, 2), t(5, 3), t(7, 7), t(7, 8), t(6, 5) });
        }

        [Fact]
        public void Roster_ListsTheChosenVillagesChildrenOfTheYear_WithoutKgh()
        {
            var dir = Ui.Workspace();
            Insert(Kid(2024, "丁", 9, "女", "A", "一小", "4"), Kid(2024, "丙", 8, "男", "A", "一小", "3"), Kid(2024, "子", 7, "男", "A", "二小", "2", 村: "村2"),
                Kid(2024, "癸", 10, "男", "A", "一小", "5", 备注: "kgh"), Kid(2024, "丑", 11, "男", "A", "一小", "5", 村: "村3"), Kid(2024, "戊", 13, "男", "B", "一中", "7"), Kid(2023, "丙", 7, "男", "A", "一小", "2"),
                Kid(2024, "辰", 14, "女", "B1", "一中", "8", 备注: "kgh"), Kid(2024, "巳", 5, "女", "T", "一幼", "大班"), Kid(2024, "午", 4, "男", "T1", "一幼", "中班", 备注: "kgh"));
            var bll = Bll("7-12岁学龄儿童花名册");
            var path = Path.Combine(dir, "r.xlsx");
            bll.花名册("7-12岁学龄儿童花名册", path);
            var t = Cells(path, "7-12岁学龄儿童花名册");
            // A1 name, I3 year, A4 count; rows from 5 ordered by 就读学校 then 周岁, 序号 renumbered
            Assert.Equal(new[] { "7-12岁学龄儿童花名册", "2024", "3" }, new[] { t(0, 0), t(2, 8), t(3, 0) });
            // 丙 (8) and 丁 (9) at 一小 come before 子 (7) at 二小. 癸 (kgh), 丑 (村3), 戊 (13) and the 2023
            // 丙 are left out, so the fourth row is empty.
            Assert.Equal(new[] { "1 丙 8", "2 丁 9", "3 子 7", "" }, Enumerable.Range(4, 4).Select(r => (t(r, 0) + " " + t(r, 1) + " " + t(r, 7)).Trim()));
            // the school rosters leave kgh out of the fixed residents too (丑 counts: these rosters take no village list)
            foreach (var (roster, names) in new[] { ("小学生花名册", "丙,丁,丑"), ("中学生花名册", "戊"), ("幼儿园学生花名册", "巳") })
            {
                // path is reassigned inside the call, so Cells reads each roster's own file.
                bll.花名册(roster, path = Path.Combine(dir, roster + ".xlsx"));
                t = Cells(path, roster);
                // 子 at 二小, 辰 and 午 (both kgh) and the 2023 丙 are absent from these rosters.
                Assert.Equal(names, string.Join(",", Enumerable.Range(4, 4).Select(r => t(r, 1)).Where(n => n != "")));
            }
        }

        [Fact]
        public void 教基3040_CountsLastAndThisYearAndTheSchoolYearsChanges()
        {
            var dir = Ui.Workspace();
            Insert(Kid(2023, "丙", 7, "男", "A", "一小", "2"), Kid(2023, "丁", 8, "女", "A", "一小", "3", 民族: "回族"), Kid(2023, "戊", 12, "男", "A", "一小", "6"), Kid(2023, "子", 9, "男", "A", "二小", "4"),
                Kid(2024, "丙", 8, "男", "A", "一小", "3"), Kid(2024, "丁", 9, "女", "A", "一小", "4", 民族: "回族"), Kid(2024, "寅", 6, "女", "A", "一小", "1"));
            Insert(new 学生变动情况Model { 变动时间 = new DateTime(2024, 3, 1), 变动类型 = "转入", 现学校 = "一小", 原学校 = "外小", 性别 = "女", 民族 = "汉族" },
                new 学生变动情况Model { 变动时间 = new DateTime(2023, 11, 5), 变动类型 = "转出", 现学校 = "外小", 原学校 = "一小", 性别 = "男", 民族 = "汉族" },
                new 学生变动情况Model { 变动时间 = new DateTime(2022, 5, 1), 变动类型 = "转入", 现学校 = "一小", 原学校 = "外小", 性别 = "男", 民族 = "汉族" });
            var path = Path.Combine(dir, "一小教基3040_小学.xlsx");
            报表列表BLL.统计报表("小学", "一小", "教基3040_小学", "2024", path);
            var t = Cells(path, "教基3040_小学");
            // rows 6 合计, 7 女, 8 少数民族; columns 2 上学年初, 3 增加合计, 4 招生, 6 转入, 9 减少合计, 10 毕业, 15 转出, 18 本学年初
            Assert.Equal(new[] { "3", "2", "1", "1", "2", "1", "1", "3" }, new[] { t(6, 2), t(6, 3), t(6, 4), t(6, 6), t(6, 9), t(6, 10), t(6, 15), t(6, 18) });
            // Girls: 丁 last year; 寅 and the incoming girl as increases; 丁 and 寅 this year.
            // Minorities: 丁 last year and no new pupil.
            Assert.Equal(new[] { "1", "2", "1", "2", "1", "0" }, new[] { t(7, 2), t(7, 3), t(7, 6), t(7, 18), t(8, 2), t(8, 4) });
        }

        [Fact]
        public void 教基3111_CountsAKindergartenWhoseNameHasAnApostrophe_TwoYearOldsIn2岁以下()
        {
            var dir = Ui.Workspace();
            Insert(Kid(2024, "甲", 2, "女", "T", "Mary's幼儿园", "托班"), Kid(2024, "乙", 3, "男", "T", "Mary's幼儿园", "小班"), Kid(2024, "丙", 2, "男", "T", "一幼", "托班"));
            var path = Path.Combine(dir, "教基3111_幼儿园.xlsx");
            报表列表BLL.统计报表("幼儿园", "Mary's幼儿园", "教基3111_幼儿园", "2024", path);
            var t = Cells(path, "教基3111_幼儿园");
            // column 8 在园合计: rows 5 合计, 6 女, 9 2岁以下 (two included), 10 3岁
            Assert.Equal(new[] { "2", "1", "1", "1" }, new[] { t(5, 8), t(6, 8), t(9, 8), t(10, 8) });
        }

        [Fact]
        public void 一人一案_AndParentApplication_OneSheetPerChild_PhotoOnlyWhereItsJpgIs()
        {
            // dir ends with a separator because every path below is built by string concatenation.
            var dir = Ui.Workspace() + Path.DirectorySeparatorChar;
            // the 残疾儿童 template filled in, read back as 申请书/登记表 reads it
            string[] columns = { "序号", "姓名", "性别", "族别", "身份证号码", "就读送教学校", "就读年级班级", "学籍号码", "教育年龄", "残疾证号", "残疾类别", "残疾等级", "残疾详情", "户口所在乡镇", "家庭住址", "第一监护人姓名", "第一监护人与学生关系", "第一监护人联系电话", "第二监护人姓名", "第二监护人与学生关系", "第二监护人联系电话" };
            var dt = new DataTable("残疾儿童");
            foreach (var c in columns)
            {
                dt.Columns.Add(c);
            }
            dt.Rows.Add("1", "小明", "男", "汉族", "110101201001010011", "一小", "三年级1班", "G1", "8", "C1", "肢体", "二级", "左腿", "某镇", "村1组", "大明", "父子", "13800000000", "小红", "母子", "13900000000");
            dt.Rows.Add("2", "小兰", "女", "回族", "110101201101010022", "一中", "七年级2班", "G2", "13", "C2", "视力", "一级", "", "某镇", "村2组", "大兰", "母女", "13700000000", "", "", "");
            var ds = new DataSet();
            ds.Tables.Add(dt);
            ExcelHelperBase.ExportToExcel(ds, "", dir + "残疾儿童模板.xlsx");
            Ui.Run(() =>
            {
                // A 20×30 JPEG named by 小明's ID number only; 小兰 has none, so only her sheets
                // should lack a picture.
                using var bmp = new System.Drawing.Bitmap(20, 30);
                bmp.Save(dir + "110101201001010011.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
            });
            var table = ExcelHelperBase.ExcelToTable(dir + "残疾儿童模板.xlsx", 0);
            // Both write into dir, 残疾档案 to 一人一案.xlsx and 申请 to 家长申请.xlsx, which the loop below
            // opens.
            报表列表BLL.残疾档案(dir, table);
            报表列表BLL.申请(dir, table);

            // For each workbook, the zero-based cells holding name and ID: (3,2) and (4,2) in
            // 一人一案, (1,2) and (3,2) in 家长申请.
            foreach (var (file, name, id) in new[] { ("一人一案", (3, 2), (4, 2)), ("家长申请", (1, 2), (3, 2)) })
            {
                XSSFWorkbook wb;
                using (var fs = File.OpenRead(dir + file + ".xlsx"))
                {
                    wb = new XSSFWorkbook(fs);
                }
                // One sheet per child, named by ID number in table row order.
                Assert.Equal(new[] { "110101201001010011", "110101201101010022" }, Enumerable.Range(0, wb.NumberOfSheets).Select(wb.GetSheetName));
                var sheets = new[] { wb.GetSheetAt(0), wb.GetSheetAt(1) };
                Assert.Equal(new[] { "小明", "小兰" }, sheets.Select(s => s.GetRow(name.Item1).GetCell(name.Item2).ToString()));
                Assert.Equal(new[] { "110101201001010011", "110101201101010022" }, sheets.Select(s => s.GetRow(id.Item1).GetCell(id.Item2).ToString()));
                // Counts the shapes on each sheet's drawing, and a sheet without a drawing counts
                // 0, so only 小明's sheet has the photo.
                Assert.Equal(new[] { 1, 0 }, sheets.Select(s => ((XSSFSheet)s).GetDrawingPatriarch()?.GetShapes().Count ?? 0));
            }
            // 小兰's 族别 appears at row 3, column 7 of her 一人一案 sheet.
            Assert.Equal("回族", Cells(dir + "一人一案.xlsx", "110101201101010022")(3, 7));
        }
    }
}
