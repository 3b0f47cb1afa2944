using NPOI.XSSF.UserModel;
using StudentsDAL;
using StudentsDAL.Models;
using Xunit;

namespace Students.Tests
{
    /// <summary>The 入学率 tables of the 7–12, 15 and 17 age bands and the disabled-children table (统计报表 → 统计表),
    /// on Ancard rows the test puts in.</summary>
    public class ReportAgeBandTests
    {
        private static AncardModel Child(int age, string sex = "男", string 学区 = "", string 文化 = "", string 学校 = "", string 残疾 = "", string 类别 = "", string 备注 = "", string 村 = "村1", string 固定 = "是")
            => new AncardModel { 姓名 = "童", 性别 = sex, 周岁 = age, 数据库年份 = 2024, 是否固定户口 = 固定, 户口变动情况 = "", 落户村 = 村, 学区 = 学区, 文化程度 = 文化, 就读学校 = 学校, 残疾 = 残疾, 残疾类别 = 类别, 备注 = 备注 };

        /// <summary>A fresh workspace holding <paramref name="rows"/>, and 报表列表BLL set up as 统计报表 does on entering 入学率.</summary>
        private static 报表列表BLL Page(params AncardModel[] rows)
        {
            Ui.Workspace();
            EmptyTopRowInTemplate();
            var db = Sugar.Sqlite();
            foreach (var row in rows)
            {
                db.Insertable(row).ExecuteCommand();
            }
            var bll = new 报表列表BLL();
            if (bll.cun == null)
            {
                bll.cun = new List<string>();
                bll.A = new List<string>();
                bll.B = new List<string>();
                bll.T = new List<string>();
            }
            bll.cun.Add("村1");
            bll.A.Add("一小");
            bll.B.Add("一中");
            bll.T.Add("一幼");
            return bll;
        }

        /// <summary>Every sheet of the workspace's template starts with an empty row: row 1 has no cells (its title cleared).</summary>
        internal static void EmptyTopRowInTemplate()
        {
            var path = Path.Combine("Resources", "模板.xlsx");
            XSSFWorkbook wb;
            using (var fs = File.OpenRead(path))
            {
                wb = new XSSFWorkbook(fs);
            }
            for (int i = 0; i < wb.NumberOfSheets; i++)
            {
                wb.GetSheetAt(i).RemoveRow(wb.GetSheetAt(i).GetRow(0));
            }
            using (var fs = File.Create(path))
            {
                wb.Write(fs);
            }
        }

        /// <summary>Runs one 统计项目 as 统计 does (nian, xiang, sheetName, then the method) and returns the written sheet's cells.</summary>
        private static Func<int, int, string> Table(报表列表BLL bll, string project, Func<string, string> method)
        {
            bll.nian = 2024;
            bll.xiang = "某镇";
            bll.sheetName = project;
            var path = method(Path.Combine(Environment.CurrentDirectory, project + ".xlsx"));
            XSSFWorkbook wb;
            using (var fs = File.OpenRead(path))
            {
                wb = new XSSFWorkbook(fs);
            }
            var sheet = wb.GetSheet(project);
            return (r, c) => sheet.GetRow(r).GetCell(c).ToString();
        }

        [Fact]
        public void SevenToTwelve_CountsEachAgeAndTheSchoolsOutside()
        {
            var bll = Page(Child(7), Child(12, "女", 学区: "A"), Child(13), Child(7, 备注: "001"),
                Child(9, "女", 学区: "A2", 学校: "外小"), Child(9, 学区: "A2", 学校: "一小"));
            // 7--12统计: boys 7 (sheet row 10), girls 12 (row 21) in 总数 and 转村就读, totals in rows 22/23; 13 and 备注 001 left out
            var t = Table(bll, "7--12统计", bll.七到十二统计);
            Assert.Equal(new[] { "1", "1", "1", "2", "2" }, new[] { t(10, 2), t(21, 2), t(21, 11), t(22, 2), t(23, 2) });
            // 7--12在外小学就读统计表: the A2 pair of age 9 counts only the child outside the page's primary schools
            t = Table(bll, "7--12在外小学就读统计表", bll.七到十二在外就读统计);
            Assert.Equal(new[] { "1", "1", "1" }, new[] { t(8, 4), t(9, 4), t(4, 4) });
        }

        [Fact]
        public void Fifteen_CountsMiddleSchoolPupilsAndPrimaryLeavers()
        {
            var bll = Page(Child(15, "女", 学区: "B", 学校: "一中"), Child(15, 学区: "B1", 学校: "外中"), Child(15, 学区: "B", 学校: "一中", 备注: "外流人员"),
                Child(14, 学区: "B", 学校: "一中"), Child(15, 文化: "010"), Child(15, "女", 学区: "A", 文化: "010"), Child(15, 残疾: "视力"),
                Child(13, 学区: "正常儿童", 学校: "B"), Child(13, 学区: "正常儿童", 学校: "A"));
            // 15岁初中就读统计表: B in a listed school (row 6), B/B1 elsewhere (row 8), total 2 of whom 1 girl; 备注 外流人员 left out
            var t = Table(bll, "15岁初中就读统计表", bll.十五初中就读统计);
            Assert.Equal(new[] { "1", "1", "2", "1" }, new[] { t(6, 2), t(8, 2), t(4, 3), t(5, 3) });
            // 15岁小学毕业未升统计表: 010 with no 学区 counts, the girl with a 学区 does not
            t = Table(bll, "15岁小学毕业未升统计表", bll.十五小学毕业未升学统计);
            Assert.Equal(new[] { "1", "", "1" }, new[] { t(4, 1), t(5, 1), t(4, 2) });
            // 13--15统计 入学率 (column 21): 13-year-old boys (row 10) and the boys' total (row 16) both take columns 12-15 and 18 over 正常儿童
            t = Table(bll, "13--15统计", bll.十三到十五统计);
            Assert.Equal(new[] { "2", "0.5", "2", "3" }, new[] { t(10, 8), t(10, 21), t(16, 8), t(16, 21) });
            // 15岁小学就读统计表: the girl in 学区 A (转村 pair, rows 5/6) and the total (row 3)
            t = Table(bll, "15岁小学就读统计表", bll.十五小学就读统计);
            Assert.Equal(new[] { "1", "1", "1" }, new[] { t(3, 2), t(5, 2), t(6, 2) });
            // 15岁统计: the boy with 视力 counts as disabled (row 6, 残疾人总数 and 入学残疾); no 正常儿童, so no 入学率
            t = Table(bll, "15岁统计", bll.十五岁统计);
            Assert.Equal(new[] { "1", "1", "1", "0" }, new[] { t(6, 4), t(6, 5), t(6, 7), t(6, 20) });
        }

        [Fact]
        public void Seventeen_CountsDisabledAndMiddleSchoolGraduates()
        {
            var bll = Page(Child(17, "女", 残疾: "s01", 固定: "否"), Child(17, 残疾: "s01", 备注: "死亡"), Child(15, 残疾: "s01"),
                Child(17, 学区: "C", 文化: "012"), Child(17, "女", 学区: "E", 文化: "014"), Child(17, 学区: "B", 文化: "012"), Child(16, 学区: "C", 文化: "012"));
            // 17岁失能统计: s01 of 17 (all, girls, 合计); 备注 死亡 and age 15 left out
            var t = Table(bll, "17岁失能统计", bll.十七失能儿童统计);
            Assert.Equal(new[] { "1", "1", "1" }, new[] { t(2, 1), t(3, 1), t(2, 2) });
            // 17岁统计: girls (sheet row 5) and boys (row 6) of 17 in 总数, disabled boys; the girl outside a fixed household left out
            t = Table(bll, "17岁统计", bll.十七岁统计);
            Assert.Equal(new[] { "1", "3", "1" }, new[] { t(5, 2), t(6, 2), t(6, 3) });
            // 17岁初中毕业统计表: 011-014 with a C/D/E 学区
            t = Table(bll, "17岁初中毕业统计表", bll.十七初中毕业统计);
            Assert.Equal(new[] { "2", "1", "2" }, new[] { t(4, 1), t(5, 1), t(4, 2) });
            // 16-18统计表: 011-014 under 初中毕业 (column 17) for 16 (row 11), 17 (row 13) and 合计 (row 17); the check in 误差 (column 20)
            t = Table(bll, "16-18统计表", bll.十六到十八统计);
            Assert.Equal(new[] { "1", "0", "0", "-1", "3", "4" }, new[] { t(11, 17), t(11, 18), t(11, 19), t(11, 20), t(13, 17), t(17, 17) });
        }

        [Fact]
        public void ZeroToSix_CountsEnrolledOnlyWithASchool()
        {
            var bll = Page(Child(4, 学区: "T", 文化: "08", 学校: "一幼"), Child(5, 学区: "T", 文化: "08"), Child(6, 学区: "A1", 文化: "08", 学校: "一小"), Child(6, 学区: "A", 文化: "08"));
            // 0--6统计 合计 (column 10): 总人数 (row 4), 幼儿园就读 (row 8), 小学就读 (row 22); no school recorded is not enrolled
            var t = Table(bll, "0--6统计", bll.零到六岁统计);
            Assert.Equal(new[] { "4", "1", "1" }, new[] { t(4, 10), t(8, 10), t(22, 10) });
        }

        [Fact]
        public void Disabled_CountsSevenToFifteenAndTheirEnrolment()
        {
            var bll = Page(Child(7, 残疾: "c02", 类别: "视力残疾", 文化: "08"), Child(15, "女", 残疾: "c02", 类别: "听力残疾", 文化: "07"),
                Child(16, 残疾: "c02", 类别: "视力残疾"), Child(10, 残疾: "c02", 类别: "视力残疾", 备注: "kgh"), Child(10, 残疾: "s01"));
            // 残疾儿童统计表, sheet row 7: 合计入学率, 合计入学, 合计, 视力合计, 听力入学, 听力合计
            var t = Table(bll, "残疾儿童统计表", bll.残疾儿童统计表);
            Assert.Equal(new[] { "0.5", "1", "2", "1", "0", "1" }, new[] { t(7, 0), t(7, 1), t(7, 2), t(7, 5), t(7, 7), t(7, 8) });
        }
    }
}
