/*
 * Calls DAL and BLL methods directly, with no page involved, and checks the workbooks and tables
 * they produce. The tests seed the database through Sugar.Sqlite after Ui.Workspace, call one
 * method, and then read cells at fixed row and column positions. Sheet opens a saved workbook in
 * the matching NPOI format, and Cell turns a cell into text, so that the expectations can be
 * compared as string arrays.
 */
using System.Data;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using StudentsDAL;
using StudentsDAL.Models;
using Xunit;

namespace Students.Tests
{
    /// <summary>DAL calls that no page makes (issue 11): certificate, subsidy forms, Excel helpers, table compare, age tables.</summary>
    public class DalTests
    {
        private static ISheet Sheet(string path, string name)
        {
            using var fs = File.OpenRead(path);
            // The extension test ignores case, so 说明.XLS opens as an HSSF workbook. Any other
            // extension is read as XSSF.
            IWorkbook wb = path.EndsWith(".xls", StringComparison.OrdinalIgnoreCase) ? new HSSFWorkbook(fs) : new XSSFWorkbook(fs);
            // A null name selects the first sheet; this is used for files whose sheet name the
            // test does not fix.
            return name == null ? wb.GetSheetAt(0) : wb.GetSheet(name);
        }

        /// <summary>
        /// A missing row or cell yields null instead of throwing. Numeric cells come back as NPOI
        /// renders them; for example, 3 as "3".
        /// </summary>
        private static string Cell(ISheet s, int r, int c) => s.GetRow(r)?.GetCell(c)?.ToString();

        [Fact]
        public void D1_jiudumuban_FillsOnePupilsCertificate()
        {
            var dir = Ui.Workspace();
            var db = Sugar.Sqlite();
            db.Insertable(new 学生Model { 学校名称 = "一小", 年级 = "3", 班级 = "2", 姓名 = "张三", 性别 = "男", 民族 = "汉族", 身份证号码 = "320000201501010011", 出生日期 = new DateTime(2015, 1, 1), 户籍 = "某镇", 学籍号 = "G320000201501010011" }).ExecuteCommand();
            // This second pupil has a different ID card number and school, so the certificate is
            // expected to be filled only from the pupil it was asked for.
            db.Insertable(new 学生Model { 学校名称 = "二小", 姓名 = "李四", 身份证号码 = "320000201001010022" }).ExecuteCommand();
            // The school row supplies the contact person, the phone number and the 标识码 for the
            // certificate.
            db.Insertable(new 学校Model { 学校名称 = "一小", 联系人 = "王老师", 联系电话 = "0515-1", 标识码 = "2132000001" }).ExecuteCommand();

            var path = new 学生BLL().jiudumuban("320000201501010011", Path.Combine(dir, "就读证明.xlsx"));

            var sheet = Sheet(path, "就读证明");
            // The grade 3 and class 2 are written together as 3年级2班 in row 7, column 17.
            Assert.Equal(new[] { "张三", "男", "汉族", "某镇", "320000201501010011", "一小", "王老师", "0515-1", "2132000001", "G320000201501010011", "3年级2班" },
                new[] { Cell(sheet, 1, 2), Cell(sheet, 1, 8), Cell(sheet, 1, 13), Cell(sheet, 2, 3), Cell(sheet, 2, 13), Cell(sheet, 5, 3), Cell(sheet, 6, 3), Cell(sheet, 6, 14), Cell(sheet, 7, 3), Cell(sheet, 7, 8), Cell(sheet, 7, 17) });
            // DataFormatter renders the cell through its number format, so this checks that the
            // birth date is stored as a formatted date and not as text.
            Assert.Equal("2015-01-01", new DataFormatter().FormatCellValue(sheet.GetRow(1).GetCell(18)));
        }

        [Fact]
        public void D2_两表导出_WritesBothFormsPerPupil_PhotoOrNoPhotoList_AndReportsProgress()
        {
            var dir = Ui.Workspace();
            var db = Sugar.Sqlite();
            // 张三 has a photo, which is written below; 李四 has none, and 王五 belongs to 二小, so a run
            // for 一小 covers two pupils.
            db.Insertable(new 学生Model { 学校名称 = "一小", 年级 = "3", 班级 = "2", 姓名 = "张三", 性别 = "男", 民族 = "汉族", 身份证号码 = "320000201501010011", 出生日期 = new DateTime(2015, 1, 1), 住址 = "村1", 电话 = "123", 户编号 = "H1" }).ExecuteCommand();
            db.Insertable(new 学生Model { 学校名称 = "一小", 年级 = "8", 班级 = "1", 姓名 = "李四", 性别 = "女", 民族 = "汉族", 身份证号码 = "320000201001010022", 出生日期 = new DateTime(2010, 1, 1), 户编号 = "H2" }).ExecuteCommand();
            db.Insertable(new 生活补助 { 身份证号码 = "320000201501010011", 姓名 = "张三", 开户银行 = "农商行", 银行卡号 = "6222", 已领取年度 = "2023" }).ExecuteCommand();
            db.Insertable(new 生活补助 { 身份证号码 = "320000201001010022", 姓名 = "李四", 开户银行 = "农商行", 银行卡号 = "6223", 已领取年度 = "" }).ExecuteCommand();
            db.Insertable(new 学生Model { 学校名称 = "二小", 年级 = "1", 班级 = "1", 姓名 = "王五", 身份证号码 = "320000201801010033", 出生日期 = new DateTime(2018, 1, 1) }).ExecuteCommand();
            db.Insertable(new 生活补助 { 身份证号码 = "320000201801010033", 姓名 = "王五" }).ExecuteCommand();
            db.Insertable(new AncardModel { 户号 = "H1", 姓名 = "张父", 关系 = "父子", 周岁 = 40, 家庭地址 = "工厂", 数据库年份 = 2024, 身份证号码 = "3200001984" }).ExecuteCommand();
            db.Insertable(new AncardModel { 户号 = "H1", 姓名 = "张姐", 关系 = "姐弟", 周岁 = 12, 就读学校 = "一中", 数据库年份 = 2024, 身份证号码 = "3200002012" }).ExecuteCommand();
            // This row belongs to household H1 but to the year 2023, so it must not appear among
            // the family members for 2024.
            db.Insertable(new AncardModel { 户号 = "H1", 姓名 = "旧年", 关系 = "母子", 周岁 = 38, 数据库年份 = 2023, 身份证号码 = "3200001986" }).ExecuteCommand();
            Ui.Run(() =>
            {
                using var bmp = new System.Drawing.Bitmap(4, 4);
                bmp.Save(Path.Combine(dir, "320000201501010011.jpg"), System.Drawing.Imaging.ImageFormat.Jpeg);
            });
            var bll = new 生活补助BLL();
            var progress = new List<string>();
            // Each report is recorded as total/done.
            bll.ProgressChanged += (total, done) => progress.Add(total + "/" + done);

            bll.两表导出(dir, "2024-09-01", 2024, "一小");

            // Two pupils are processed: one report comes before the first pupil, and one after
            // each.
            Assert.Equal(new[] { "2/0", "2/1", "2/2" }, progress);
            // The file name carries 0--2 for the two pupils, and each pupil's sheet is named after
            // their ID card number.
            var sq = Sheet(Path.Combine(dir, "一小", "申请表", "困难学生申请表0--2.xlsx"), "320000201501010011");
            // Grade 3 is written as 三年级. The sister, who has a school, is listed as 一中(学生).
            Assert.Equal(new[] { "学校：一小", "年级：三年级  班级： 2班", "张三", "2015-01-01", "3", "张父", "40", "父子", "工厂", "张姐", "一中(学生)", "健康" },
                new[] { Cell(sq, 2, 0), Cell(sq, 2, 6), Cell(sq, 3, 2), Cell(sq, 3, 7), Cell(sq, 4, 6), Cell(sq, 8, 1), Cell(sq, 8, 2), Cell(sq, 8, 3), Cell(sq, 8, 4), Cell(sq, 9, 1), Cell(sq, 9, 4), Cell(sq, 8, 8) });
            // The single drawn shape is the JPEG written for 张三.
            Assert.Single(((XSSFDrawing)sq.CreateDrawingPatriarch()).GetShapes());
            // Each of the two pupils gets their own sheet in the application workbook.
            Assert.Equal(2, sq.Workbook.NumberOfSheets);
            var rd = Sheet(Path.Combine(dir, "一小", "认定表", "困难学生认定表0--2.xlsx"), "320000201001010022");
            // 李四's grade 8 is written as 二年级, and the bank card number is taken from the 生活补助 row.
            Assert.Equal(new[] { "学校名称：一小", "申请日期：2024-09-01", "李四", "二年级 1班", "1", "6223", "" },
                new[] { Cell(rd, 1, 0), Cell(rd, 1, 8), Cell(rd, 2, 2), Cell(rd, 3, 2), Cell(rd, 3, 6), Cell(rd, 5, 3), Cell(rd, 8, 1) });
            var none = Sheet(Path.Combine(dir, "一小", "无照片.xlsx"), null);
            Assert.Equal(new[] { "1", "李四", "320000201001010022" }, new[] { Cell(none, 1, 0), Cell(none, 1, 1), Cell(none, 1, 2) });
            // The list has one data row: 李四, numbered 1. 张三 is absent because his photo exists.
            Assert.Null(none.GetRow(2));

            // 全部 with a subsidy row whose pupil is not in 学生: the other pupils' forms and the no-photo list are still written
            db.Insertable(new 生活补助 { 身份证号码 = "320000201901010044", 姓名 = "赵六" }).ExecuteCommand();
            // 全部 covers all four 生活补助 rows, which gives the file name 0--4.
            bll.两表导出(dir, "2024-09-01", 2024, "全部");
            Assert.Equal("张三", Cell(Sheet(Path.Combine(dir, "全部", "申请表", "困难学生申请表0--4.xlsx"), "320000201501010011"), 3, 2));
            // 赵六 has no 学生 row and no photo, and he is listed in the third data row of the
            // no-photo list.
            Assert.Equal("赵六", Cell(Sheet(Path.Combine(dir, "全部", "无照片.xlsx"), null), 3, 1));
        }

        [Fact]
        public void D3_ExcelHelperBase_WorkbookCopyImportAndExports()
        {
            var dir = Ui.Workspace();
            var book = ExcelHelperBase.WorkBook(Path.Combine(dir, "新.xlsx"));
            // The returned sheet is the book's first sheet, renamed 复制, with 困难学生申请表 in cell A1.
            var template = ExcelHelperBase.SheetCopyToSheet(book, "困难学生申请表", Path.Combine(dir, "空.xlsx"), "复制");
            Assert.Equal("复制", book.GetSheetAt(0).SheetName);
            Assert.Same(book.GetSheetAt(0), template);
            Assert.Equal("困难学生申请表", Cell(book.GetSheet("复制"), 0, 0));

            var dt = new DataTable("名单");
            dt.Columns.Add("姓名", typeof(string));
            dt.Columns.Add("数量", typeof(int));
            dt.Columns.Add("日期", typeof(DateTime));
            dt.Columns.Add("编号", typeof(long));
            // The long 5000000000 lies outside the int range. It must still arrive as a number,
            // which is why it is read back as NumericCellValue.
            dt.Rows.Add("张三", 3, new DateTime(2024, 9, 1), 5000000000L);
            var ds = new DataSet();
            ds.Tables.Add(dt);
            ExcelHelperBase.ExportByServer(ds, "标题", Path.Combine(dir, "导出.xlsx"));
            var sheet = Sheet(Path.Combine(dir, "导出.xlsx"), "名单");
            // ExportByServer writes the title in row 0, the column names in row 1 and the data
            // from row 2 onward.
            Assert.Equal(new[] { "标题", "姓名", "张三", "3" }, new[] { Cell(sheet, 0, 0), Cell(sheet, 1, 0), Cell(sheet, 2, 0), Cell(sheet, 2, 1) });
            Assert.Equal(new DateTime(2024, 9, 1), sheet.GetRow(2).GetCell(2).DateCellValue);
            Assert.Equal(5000000000d, sheet.GetRow(2).GetCell(3).NumericCellValue);

            // One column under a title, a text of 300 bytes; then more rows than an .xls has styles, an upper-case extension.
            var one = new DataTable("说明");
            one.Columns.Add("说明", typeof(string));
            // Each 长 takes three bytes in UTF-8, so this cell holds 300 bytes.
            one.Rows.Add(new string('长', 100));
            var ds1 = new DataSet();
            ds1.Tables.Add(one);
            ExcelHelperBase.ExportByServer(ds1, "标题", Path.Combine(dir, "说明.xlsx"));
            // This loop adds 4099 short rows, which makes 4100 data rows for the .XLS export.
            for (int i = 1; i < 4100; i++)
            {
                one.Rows.Add("短");
            }
            ExcelHelperBase.ExportToExcel(ds1, "标题", Path.Combine(dir, "说明.XLS"));
            foreach (var s in new[] { Sheet(Path.Combine(dir, "说明.xlsx"), "说明"), Sheet(Path.Combine(dir, "说明.XLS"), "说明") })
            {
                // In both files, the width of the first column is 255 × 256 = 65280, in units of
                // 1/256 of a character, even though the text is longer.
                Assert.Equal(new[] { "标题", "说明", new string('长', 100), 255 * 256 + "" }, new[] { Cell(s, 0, 0), Cell(s, 1, 0), Cell(s, 2, 0), s.GetColumnWidth(0) + "" });
            }
            // the header in row 1, under the title
            var titled = ExcelHelperBase.Import(Path.Combine(dir, "说明.XLS"), 1);
            // With row 1 as the header row, the title row is skipped, and all 4100 data rows are
            // read.
            Assert.Equal(new object[] { "说明", new string('长', 100), 4100 }, new object[] { titled.Columns[0].ColumnName, titled.Rows[0][0], titled.Rows.Count });

            // A small .xls: sheet 0 has a header and rows, sheet 1 is the ExportByTemp target.
            var xls = new HSSFWorkbook();
            var s0 = xls.CreateSheet("数据");
            s0.CreateRow(0).CreateCell(0).SetCellValue("名称");
            s0.GetRow(0).CreateCell(1).SetCellValue("数");
            s0.CreateRow(1).CreateCell(0).SetCellValue("甲");
            s0.GetRow(1).CreateCell(1).SetCellValue(5);
            xls.CreateSheet("结果");
            using (var fs = File.Create(Path.Combine(dir, "模板.xls")))
            {
                xls.Write(fs);
            }
            // Without a row argument, the header is taken from row 0. The numeric cell 5 is read
            // as the string "5".
            var imported = ExcelHelperBase.Import(Path.Combine(dir, "模板.xls"));
            Assert.Equal(new object[] { "名称", "甲", "5" }, new object[] { imported.Columns[0].ColumnName, imported.Rows[0][0], imported.Rows[0][1] });

            ExcelHelperBase.ExportByTemplate(Path.Combine(dir, "模板.xls"), Path.Combine(dir, "模板导出.xls"), imported, "AccountType");
            var byTemp = Sheet(Path.Combine(dir, "模板导出.xls"), "结果");
            // ExportByTemplate writes into the template's second sheet, 结果: "5" in A1 and a single
            // space in A2.
            Assert.Equal(new[] { "5", " " }, new[] { Cell(byTemp, 0, 0), Cell(byTemp, 1, 0) });

            var node = new DataTable();
            foreach (var c in new[] { "new_nodename", "new_lastyear_total", "new_total_assign2me", "new_accountadd", "RefeAmount", "new_description" })
            {
                node.Columns.Add(c);
            }
            node.Rows.Add("节点一", "100", "200", "2", "50", "说明");
            // The rate passed is 0.7.
            ExcelHelperBase.ExportByNodeData(Path.Combine(dir, "模板.xls"), Path.Combine(dir, "节点.xls"), node, "SaleTypeExport", 0.7);
            var byNode = Sheet(Path.Combine(dir, "节点.xls"), "数据");
            // The row is numbered 1 in column 0. The asserted 140 and 60 equal 200 × 0.7 and 200 ×
            // 0.3 of new_total_assign2me.
            Assert.Equal(new[] { "名称", "1", "节点一", "200", "60", "140", "说明" },
                new[] { Cell(byNode, 0, 0), Cell(byNode, 1, 0), Cell(byNode, 1, 1), Cell(byNode, 1, 3), Cell(byNode, 1, 5), Cell(byNode, 1, 6), Cell(byNode, 1, 8) });
        }

        [Fact]
        public void D4_CompareDt_SplitsAddedAndRemovedRows()
        {
            DataTable Table(params string[] ids)
            {
                var t = new DataTable();
                t.Columns.Add("身份证号码");
                t.Columns.Add("姓名");
                foreach (var id in ids)
                {
                    t.Rows.Add(id, "名" + id);
                }
                return t;
            }
            // The first table holds 320004 and the second does not, which lands in 增加. The second
            // table holds 320003 and the first does not, which lands in 减少. The shared IDs appear
            // in neither table.
            var ds = Tools.CompareDt(Table("320001", "320002", "320004"), Table("320003", "320001", "320002"), "身份证号码", "身份证号码");

            Assert.Equal("320003", ds.Tables["减少"].Rows.Cast<DataRow>().Single()["身份证号码"]);
            Assert.Equal("名320004", ds.Tables["增加"].Rows.Cast<DataRow>().Single()["姓名"]);

            // numeric keys and keys differing only by letter case match in the order Select sorts them
            DataTable Keys(params object[] ids)
            {
                var t = new DataTable();
                t.Columns.Add("号", ids[0].GetType());
                foreach (var id in ids)
                {
                    t.Rows.Add(id);
                }
                return t;
            }
            // The integer key 9 exists only in the first table, so it is the only row in 增加.
            ds = Tools.CompareDt(Keys(9, 10), Keys(10), "号", "号");
            Assert.Equal(new object[] { 9 }, ds.Tables["增加"].Rows.Cast<DataRow>().Select(r => r["号"]));
            Assert.Empty(ds.Tables["减少"].Rows);
            ds = Tools.CompareDt(Keys("A", "b"), Keys("a", "B"), "号", "号");
            Assert.Empty(ds.Tables["增加"].Rows);
            Assert.Empty(ds.Tables["减少"].Rows);
        }

        [Fact]
        public void D5_AgeTables_CountTheChildrenHandedIn()
        {
            // Builds a child with only the fields the age tables read. Every other field keeps its
            // default value.
            AncardModel Child(int age, string sex, string 残疾, string 学区, string 学校, string 文化) => new AncardModel { 周岁 = age, 性别 = sex, 残疾 = 残疾, 学区 = 学区, 就读学校 = 学校, 文化程度 = 文化 };
            // A and B are the school lists the tables split by; zhuce holds the children who were
            // handed in.
            var bll = new 报表列表BLL
            {
                A = new List<string> { "一小" },
                B = new List<string> { "一中" },
                zhuce = new List<AncardModel>
                {
                    Child(7, "男", "s01", "B2", "", ""), Child(7, "女", "c02", "B2", "", "07"),
                    Child(7, "男", "", "B2", "外校", "10"), Child(7, "女", null, "A2", "一中", "07"),
                    Child(7, "女", "", "A2", "一小", "07"), Child(7, "女", "", "C", "", ""), Child(8, "男", "", "B2", "外校", "10"),
                },
            };

            // The one child aged 8 is expected to be left out of a count for age 7.
            var zs = bll.周岁法(7);
            // The lookup maps each category, kept in 就读学校, to its counts, kept in 性别. First and
            // Last pick a category's rows in the order they are returned.
            var sl = bll.周岁法四类(7, new List<string> { "A2" }).ToLookup(x => x.就读学校, x => x.性别);
            var xn = bll.虚拟数据();

            // 周岁法: disability codes (智残 and 目残 both all s01), then 普通 (no code), 小学 (普通 in B2 outside B), 在读 (07), 学龄儿童 (10); node-2 rows carry "女"
            var z1 = zs.Where(x => x.节点 == "1").ToDictionary(x => x.就读学校, x => x.性别);
            // Node 1 rows are turned into a map from category to count. For example, 普通 counts the
            // 4 children of age 7 with no disability code: a null code counts as none.
            Assert.Equal(new[] { "1", "1", "1", "0", "1", "4", "1", "2", "1" }, new[] { "智残", "目残", "齿残", "齿残_文盲", "齿残_在读", "普通", "小学", "小学_在读", "学龄儿童" }.Select(k => z1[k]));
            // The table always has 36 rows, whatever the input.
            Assert.Equal(36, zs.Length);
            Assert.All(zs.Where(x => x.节点 == "2"), x => Assert.Equal("女", x.性别));
            // 周岁法四类 over district A2: B/A school splits, 学龄儿童 = A2 and city-south (学区 C), 小学 = totals - 板仓 - city-south, female alike
            Assert.Equal(new[] { "2", "3", "0", "0", "1", "1", "1", "1", "0", "1" },
                new[] { sl["小学_在读"].First(), sl["学龄儿童"].First(), sl["小学"].First(), sl["小学"].Last(), sl["小学_良庄"].First(), sl["小学_良庄"].Last(), sl["梁楼小学"].Last(), sl["小学_板仓_f"].First(), sl["开发区"].First(), sl["开发区"].Last() });
            Assert.Equal(36, xn.Length);
            // 虚拟数据 returns 36 rows, each with 周岁 3 and 性别 "0".
            Assert.All(xn, x => Assert.Equal("3 0", x.周岁 + " " + x.性别));
        }
    }
}
