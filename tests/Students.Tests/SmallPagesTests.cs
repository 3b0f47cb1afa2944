using System.Data;
using System.Reflection;
using MiniExcelLibs;
using NPOI.XSSF.UserModel;
using StudentsDAL;
using StudentsDAL.Models;
using Xunit;

namespace Students.Tests
{
    /// <summary>The smaller pages reached from FrmMain: 就读证明, 考场安排, 健康体检, 分班工具 and 修改密码.</summary>
    public class SmallPagesTests
    {
        private static void Click(Control page, string name) => Ui.Find<Button>(page, b => b.Name == name).PerformClick();

        private static T Field<T>(object page, string name) => (T)page.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page);

        private static XSSFWorkbook Book(string path)
        {
            using var fs = File.OpenRead(path);
            return new XSSFWorkbook(fs);
        }

        private static string Cell(XSSFWorkbook wb, string sheet, int r, int c) => wb.GetSheet(sheet).GetRow(r)?.GetCell(c)?.ToString();

        private static void Insert<T>(params T[] rows) where T : class, new()
        {
            var db = Sugar.Sqlite();
            foreach (var row in rows)
            {
                db.Insertable(row).ExecuteCommand();
            }
        }

        private static AncardModel Child(string name, string id, string 村, int age, string 年级, string 班级, string 变动 = null, int year = 2024)
            => new AncardModel { 姓名 = name, 身份证号码 = id, 性别 = "女", 民族 = "汉族", 出生日期 = new DateTime(2018, 3, 5), 户口所在地 = "某县" + 村, 周岁 = age, 数据库年份 = year,
                是否固定户口 = "是", 户口变动情况 = 变动, 落户村 = 村, 村号 = 村 == "甲村" ? 1 : 2, 学区 = "A", 就读学校 = "外县一小", 学籍号 = "G" + id, 年级 = 年级, 班级 = 班级 };

        private static 学生Model Pupil(string school, string 年级, string 班级, string name, string sex = "男", string 状况 = "在校")
            => new 学生Model { 学校名称 = school, 年级 = 年级, 班级 = 班级, 姓名 = name, 性别 = sex, 民族 = "汉族", 身份证号码 = "ID" + name, 学籍号 = "X" + name, 在校状况 = 状况, 住址 = "住" + name, 电话 = "1" + name, 备注 = "父" + name };

        [Fact]
        public void J1_ExportsOneCertificatePerPupil_ForTheTickedChoices()
        {
            var dir = Ui.Workspace();
            Insert(Child("甲一", "110101201803050011", "甲村", 6, "大班", "2"), Child("甲二", "110101201603050022", "甲村", 8, "3", "1", "增加"),
                Child("甲三", "110101201603050033", "甲村", 8, "3", "1", "减少"), Child("甲四", "110101201503050044", "甲村", 9, "4", "1"),
                Child("乙一", "110101201603050055", "乙村", 8, "3", "1"), Child("旧一", "110101201603050066", "甲村", 8, "3", "1", year: 2023));
            Insert(new 学校Model { 学校名称 = "外县一小", 联系人 = "王老师", 联系电话 = "0371-1234567", 标识码 = "2141000001" });
            var path = Path.Combine(dir, "就读证明.xlsx");
            var msgs = Ui.Run(() =>
            {
                var page = Ui.Page<就读证明>();
                Field<Sunny.UI.UIComboTreeView>(page, "cbo数据库").Text = "2024";
                foreach (var (combo, text) in new[] { ("cbo村委会", "甲村"), ("cbo学区", "A"), ("cbo年龄", "6"), ("cbo年龄", "8"), ("cbo学校", "外县一小") })
                {
                    Field<Sunny.UI.UIComboTreeView>(page, combo).Nodes.Cast<TreeNode>().First(n => n.Text == text).Checked = true;
                }
                Click(page, "uiButton1");
            }, Ui.File(path), Ui.No);
            Assert.Contains("已导出是否打开?", msgs);
            var wb = Book(path);
            // 减少, 9 years, 乙村 and 2023 are left out; the template sheet is gone
            Assert.Equal(new[] { "110101201803050011", "110101201603050022" }, Enumerable.Range(0, wb.NumberOfSheets).Select(wb.GetSheetName));
            Assert.Equal("甲一", Cell(wb, "110101201803050011", 1, 2));
            Assert.Equal("某县甲村", Cell(wb, "110101201803050011", 2, 3));
            Assert.Equal("王老师", Cell(wb, "110101201803050011", 6, 3));
            Assert.Equal("2141000001", Cell(wb, "110101201803050011", 7, 3));
            Assert.Equal("G110101201803050011", Cell(wb, "110101201803050011", 7, 8));
            Assert.Equal("大2班", Cell(wb, "110101201803050011", 7, 17));
            Assert.Equal("3年级1班", Cell(wb, "110101201603050022", 7, 17));
            Assert.Equal(new DateTime(2018, 3, 5), wb.GetSheet("110101201603050022").GetRow(1).GetCell(18).DateCellValue);
        }

        [Fact]
        public void J1_WithoutArchiveOrMatches_SaysSo()
        {
            var dir = Ui.Workspace();
            var page = Ui.Get(() => Ui.Page<就读证明>());
            Assert.Contains("请检查家庭文化档案是否已导入", Ui.Run(() => Click(page, "uiButton1")));
            // imported meanwhile: the next click refills the lists, the one after exports
            Insert(Child("甲一", "110101201803050011", "甲村", 6, "大班", "2"), Child("甲一", "110101201803050011", "乙村", 6, "大班", "2"));
            Assert.Contains("请检查家庭文化档案是否已导入", Ui.Run(() => Click(page, "uiButton1")));
            // an older file of the chosen name is not taken for the export
            var old = Path.Combine(dir, "无.xlsx");
            File.WriteAllText(old, "");
            var msgs = Ui.Run(() =>
            {
                Field<Sunny.UI.UIComboTreeView>(page, "cbo数据库").Text = "2023";
                Click(page, "uiButton1");
            }, Ui.File(old), Ui.Ok, Ui.Ok);
            Assert.Contains("没有符合条件的学生!", msgs);
            // the same ID number twice cannot name two sheets: the error is shown and the wait form closes
            msgs = Ui.Run(() =>
            {
                Field<Sunny.UI.UIComboTreeView>(page, "cbo数据库").Text = "2024";
                Click(page, "uiButton1");
            }, Ui.File(Path.Combine(dir, "重.xlsx")), Ui.Ok);
            Assert.DoesNotContain("已导出是否打开?", msgs);
            Assert.Single(msgs);
            Assert.False(Ui.Get(() => Application.OpenForms.Cast<Form>().Any(f => f.Name == "UIWaitForm")));
        }

        /// <summary>三年级: class 1 has 3 pupils at school (a fourth moved away), class 2 has 2; 四年级 class 1 has 1; another school has 1.</summary>
        private static void ExamPupils() => Insert(Pupil("一中", "3", "1", "甲"), Pupil("一中", "3", "1", "乙"), Pupil("一中", "3", "1", "丙", 状况: "转入"),
            Pupil("一中", "3", "1", "丁", 状况: "转出"), Pupil("一中", "3", "2", "戊"), Pupil("一中", "3", "2", "己"), Pupil("一中", "4", "1", "庚"), Pupil("二中", "3", "1", "辛"));

        private static string Prepare(考场安排 page, string dir, string name = "准备.xlsx")
        {
            var path = Path.Combine(dir, name);
            Assert.Contains("文件已准备，是否打开？", Ui.Run(() => Click(page, "btn预备工作"), Ui.File(path), Ui.No));
            return path;
        }

        [Fact]
        public void K1_PreparesTheRoomSheet_WithOneRowPerClass()
        {
            var dir = Ui.Workspace();
            ExamPupils();
            var page = Ui.Get(() => Ui.Page<考场安排>());
            Ui.Run(() => Field<Sunny.UI.UIComboBox>(page, "cbo学校").Text = "一中");
            var table = ExcelHelperBase.ExcelToTable(Prepare(page, dir));
            Assert.Equal(new[] { "学校名称", "年级", "班级", "总数", "考场号1", "人数1", "考点位置1", "考场号2", "人数2", "考点位置2" }, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(new[] { "一中|3|1|3", "一中|3|2|2", "一中|4|1|1" }, table.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray.Take(4))));
        }

        /// <summary>K2 on the K1 sheet filled in: 3-1 puts 1 in room 1 and the rest in room 2, 3-2 puts 1 more in room 1
        /// and the rest in room 2, 4-1 all in room 2. Returns the page with the arranged grid.</summary>
        private static 考场安排 Arrange(string dir, out string result)
        {
            ExamPupils();
            var page = Ui.Get(() => Ui.Page<考场安排>());
            Ui.Run(() => Field<Sunny.UI.UIComboBox>(page, "cbo学校").Text = "一中");
            var sheet = Prepare(page, dir);
            var wb = Book(sheet);
            string[][] fill = [["1", "1", "东楼", "2", "西楼"], ["1", "1", "东楼", "2", "西楼"], ["1", "0", "东楼", "2", "西楼"]];
            for (int r = 0; r < 3; r++)
            {
                foreach (var (c, i) in new[] { (4, 0), (5, 1), (6, 2), (7, 3), (9, 4) })
                {
                    wb.GetSheetAt(0).GetRow(r + 1).CreateCell(c).SetCellValue(fill[r][i]);
                }
            }
            using (var fs = File.Create(sheet))
            {
                wb.Write(fs, false);
            }
            result = Path.Combine(dir, "安排.xlsx");
            Assert.Contains("考场已安排，是否打开？", Ui.Run(() => Click(page, "btn安排"), Ui.File(sheet), Ui.File(result), Ui.No));
            return page;
        }

        [Fact]
        public void K2_ArrangesSeats_NumberingEachRoomOnAcrossClasses()
        {
            var dir = Ui.Workspace();
            Arrange(dir, out var result);
            var rows = ExcelHelperBase.ExcelToTable(result, 1).Rows.Cast<DataRow>().Select(r => $"{r["年级"]}{r["班级"]}{r["姓名"]}:{r["考场号"]}-{r["座位号"]}@{r["考点位置"]}").ToList();
            // the pupils at school are seated (丁 moved away); each room numbers on from its own last seat,
            // so 戊 is room 1's second seat although room 2 already has two
            Assert.Equal(new[] { "31甲:1-1@东楼", "31乙:2-1@西楼", "31丙:2-2@西楼", "32戊:1-2@东楼", "32己:2-3@西楼", "41庚:2-4@西楼" }, rows);
            Assert.Equal("一中考场安排表", ExcelHelperBase.ExcelToTable(result).Columns[0].ColumnName);
        }

        [Fact]
        public void K3_PrintsSeatLabels_OneSheetPerRoom()
        {
            var dir = Ui.Workspace();
            var page = Arrange(dir, out _);
            var path = Path.Combine(dir, "座位表.xlsx");
            Assert.Contains("已完成，是否打开？", Ui.Run(() => Click(page, "btn打印"), Ui.File(path), Ui.No));
            var wb = Book(path);
            Assert.Equal(new[] { "1", "2" }, Enumerable.Range(0, wb.NumberOfSheets).Select(wb.GetSheetName));
            // each pupil: a caption row, then a value row (民族 left out)
            Assert.Equal("学校名称|年级|班级|姓名|考号|身份证号码|考场号|座位号|考点位置", string.Join("|", wb.GetSheet("2").GetRow(0).Cells));
            Assert.Equal("一中|3|1|乙|X乙|ID乙|2|1|西楼", string.Join("|", wb.GetSheet("2").GetRow(1).Cells));
            // a blank row between two pupils: 丙 on rows 3 and 4, the fourth pupil 庚 on rows 9 and 10
            Assert.Null(wb.GetSheet("2").GetRow(2));
            Assert.Equal("丙", wb.GetSheet("2").GetRow(4).GetCell(3).ToString());
            Assert.Equal("庚", wb.GetSheet("2").GetRow(10).GetCell(3).ToString());
            // a folder that does not exist: the error is shown at once
            Assert.Contains("Could not find a part of the path", string.Join("|", Ui.Run(() => Click(page, "btn打印"), Ui.File(Path.Combine(dir, "无", "座位表.xlsx")))));
            // after K1 the grid holds the planning sheet, which is not printed
            Prepare(page, dir, "准备2.xlsx");
            Assert.Contains("请先确认数据是否正确", Ui.Run(() => Click(page, "btn打印")));
        }

        [Fact]
        public void H1_ExportsClassLists_ForTheCheckUpAndForMyopia()
        {
            var dir = Ui.Workspace();
            Insert(Pupil("一小", "1", "1", "张三·张父"), Pupil("一小", "1", "1", "李四", "女"), Pupil("一小", "1", "2", "王五"), Pupil("一小", "2", "1", "赵六"),
                Pupil("一小", "3", "1", "孙七", 状况: "转出"), Pupil("二小", "1", "1", "周八"), Pupil("一小", "1", "1", "郑九", 状况: "转出"),
                Pupil("一小", "7", "1", "钱十"), Pupil("一小", "8", "1", "吴十一"));
            var all = Path.Combine(dir, "体检.xlsx");
            var one = Path.Combine(dir, "近视.xlsx");
            var msgs = Ui.Run(() =>
            {
                var page = Ui.Page<健康体检>();
                Field<Sunny.UI.UIComboBox>(page, "cbo学校").Text = "一小";
                Field<Sunny.UI.UIComboBox>(page, "cbo学段").Text = "小学";
                Field<Sunny.UI.UIComboBox>(page, "cbo生源").Text = "乡村";
                Field<Sunny.UI.UIComboBox>(page, "cbo年级").Text = "全部";
                Click(page, "btn导出结果");
                Field<Sunny.UI.UIComboBox>(page, "cbo年级").Text = "1";
                Field<Sunny.UI.UIRadioButton>(page, "Rb近视防控").Checked = true;
                Click(page, "btn导出结果");
            }, Ui.File(all), Ui.No, Ui.File(one), Ui.No);
            Assert.Equal(2, msgs.Count(m => m == "是否打开文件"));
            var wb = Book(all);
            // grade 3 has nobody at school, so it gets no sheet; grades 7 and 8 are outside 小学 and keep their numbers
            Assert.Equal(new[] { "小学_一年级_1", "小学_一年级_2", "小学_二年级_1", "小学_7_1", "小学_8_1" }, Enumerable.Range(0, wb.NumberOfSheets).Select(wb.GetSheetName));
            // 郑九 has left: title, header and two pupils
            Assert.Equal(3, wb.GetSheet("小学_一年级_1").LastRowNum);
            Assert.Equal("一小(小学一年级1班)", Cell(wb, "小学_一年级_1", 0, 0));
            Assert.Equal("姓名(必填)|性别(必填)|民族(必填)|身份证号码(必填)|学籍号(必填)|生源(必填)", string.Join("|", wb.GetSheet("小学_一年级_1").GetRow(1).Cells));
            Assert.Equal("李四|女|汉族|ID李四|X李四|乡村", string.Join("|", wb.GetSheet("小学_一年级_1").GetRow(3).Cells));
            wb = Book(one);
            Assert.Equal(new[] { "小学一年级_1班", "小学一年级_2班" }, Enumerable.Range(0, wb.NumberOfSheets).Select(wb.GetSheetName));
            Assert.Equal("姓名|性别|民族|身份证号码|学籍号|生源|家长姓名|联系方式|家庭住址", string.Join("|", wb.GetSheet("小学一年级_1班").GetRow(1).Cells));
            Assert.Equal("张三·张父|男|汉族|ID张三·张父|X张三·张父|乡村|张父|1张三·张父|住张三·张父", string.Join("|", wb.GetSheet("小学一年级_1班").GetRow(2).Cells));
            Assert.Equal("父李四", Cell(wb, "小学一年级_1班", 3, 6));
        }

        [Fact]
        public void F1_DownloadsTheTemplate()
        {
            var path = Path.Combine(Ui.Workspace(), "模板.xlsx");
            var page = Ui.Get(() => Ui.Page<分班工具>());
            Assert.Contains("导出成功！,是否打开", Ui.Run(() => Click(page, "btn导出模板"), Ui.File(path), Ui.No));
            // a second export into the same file writes over it once the replace is confirmed
            File.WriteAllText(path, "");
            Assert.Contains("导出成功！,是否打开", Ui.Run(() => Click(page, "btn导出模板"), Ui.File(path), Ui.Ok, Ui.No));
            Assert.Equal(new[] { "姓名", "身份证号码", "性别" }, MiniExcel.GetColumns(path, useHeaderRow: true));
        }

        /// <summary>Imports <paramref name="count"/> pupils (boys first, then girls) through the page's own import.</summary>
        private static 分班工具 Import(string dir, int boys, int girls)
        {
            var list = Path.Combine(dir, "名单.xlsx");
            MiniExcel.SaveAs(list, Enumerable.Range(1, boys + girls).Select(i => new Dictionary<string, object> { ["姓名"] = "生" + i, ["身份证号码"] = "ID" + i, ["性别"] = i <= boys ? "男" : "女" }));
            var page = Ui.Get(() => Ui.Page<分班工具>());
            Ui.Run(() => Click(page, "btn导入信息"), Ui.File(list));
            return page;
        }

        [Fact]
        public void F2_ImportsThePupilList()
        {
            var page = Import(Ui.Workspace(), 5, 4);
            Assert.Equal(9, Ui.Get(() => ((DataTable)Field<Sunny.UI.UIDataGridView>(page, "dgv分班").DataSource).Rows.Count));
            Assert.Equal("总数:9", Ui.Get(() => Field<ToolStripLabel>(page, "maxNum").Text));
        }

        /// <summary>Splits the imported list and returns pupil → class from the exported sheet, with the shown messages.</summary>
        private static Dictionary<string, string> Split(分班工具 page, string dir, int size, bool balance, out List<string> msgs)
        {
            var path = Path.Combine(dir, "分班" + balance + ".xlsx");
            msgs = Ui.Run(() =>
            {
                // the size selected in its box, as after a double click on it
                Field<Sunny.UI.UITextBox>(page, "txtStudensCount").Text = size.ToString();
                Field<Sunny.UI.UITextBox>(page, "txtStudensCount").SelectAll();
                Field<Sunny.UI.UIRadioButton>(page, balance ? "yes" : "uiRadioButton2").Checked = true;
                Click(page, "btn分班");
            }, Ui.File(path), Ui.Ok, Ui.No);
            return MiniExcel.Query(path, useHeaderRow: true, sheetName: "分班结果").Cast<IDictionary<string, object>>().ToDictionary(r => (string)r["姓名"], r => (string)r["班级"]);
        }

        [Fact]
        public void F3_SplitsIntoClasses_LeftoversOneEachFromClassOne()
        {
            var dir = Ui.Workspace();
            // 5 boys and 4 girls at 4 per class: 2 classes
            var page = Import(dir, 5, 4);
            var plain = Split(page, dir, 4, false, out var msgs);
            Assert.Contains("没法完全按计划来分配，多余的1学生平均分配至2班", msgs);
            // list order: 4 to class 1, 4 to class 2, the one left over to class 1
            Assert.Equal("1,1,1,1,2,2,2,2,1", string.Join(",", Enumerable.Range(1, 9).Select(i => plain["生" + i])));
            var balanced = Split(page, dir, 4, true, out msgs);
            Assert.Contains("没法完全按计划来分配，多余的1学生平均分配至2班", msgs);
            // boys 2+2 and the fifth to class 1; girls 2+2
            Assert.Equal("1,1,2,2,1,1,1,2,2", string.Join(",", Enumerable.Range(1, 9).Select(i => balanced["生" + i])));
            Assert.Contains(Ui.Run(() => Click(Ui.Page<分班工具>(), "btn分班"), Ui.File(Path.Combine(dir, "空.xlsx")), Ui.Ok), m => m.StartsWith("分班过程中发生错误: "));
        }

        [Fact]
        public void M1_ChangePassword_AsksForTheOldPassword_ThenTheAccountServerRefuses()
        {
            Ui.Workspace();
            var msgs = Ui.Run(() =>
            {
                // the login window sets the account server's address when it loads, as at start-up
                new FrmLogin().Show();
                var page = Ui.Page<Frm用户>();
                Field<Sunny.UI.UITextBox>(page, "user").Text = "abc";
                Field<Sunny.UI.UITextBox>(page, "passxin").Text = "new1";
                Click(page, "保存");
                Field<Sunny.UI.UITextBox>(page, "passjiu").Text = "old1";
                // as from a real click, an error in the handler goes to the program's global error box
                var handler = (ThreadExceptionEventHandler)Delegate.CreateDelegate(typeof(ThreadExceptionEventHandler),
                    typeof(FrmLogin).Assembly.GetType("Students.Program").GetMethod("Application_ThreadException", BindingFlags.Static | BindingFlags.NonPublic));
                Application.ThreadException += handler;
                try
                {
                    Click(page, "保存");
                }
                catch (Exception ex)
                {
                    Application.OnThreadException(ex);
                }
                finally
                {
                    Application.ThreadException -= handler;
                }
            }, Ui.Ok, Ui.Ok);
            Assert.Equal("请输入原密码", msgs[0]);
            Assert.StartsWith("发生未处理的异常:", msgs[1]);
        }

        [Fact]
        public void M2_ClosesThePage()
        {
            Ui.Workspace();
            Assert.True(Ui.Get(() =>
            {
                var page = Ui.Page<Frm用户>();
                Click(page, "删除");
                return page.IsDisposed;
            }));
        }
    }
}
