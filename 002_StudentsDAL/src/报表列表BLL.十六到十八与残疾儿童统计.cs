/*
 * Builds two Excel reports from household records: an education table for ages 16 to 18, and a
 * disability enrolment table for a chosen age band. Each report copies the template sheet named by
 * sheetName into a workbook for tpath and fills a DataTable from db queries limited by the shared
 * nian, cun and lkgh fields. It then writes the table into fixed cells of the sheet, puts xiang
 * and the year range in the header, saves to tpath and returns that path. The 16–18 report loads
 * its records into memory once and counts there, while the disability report runs a separate
 * database count for each figure.
 */
namespace StudentsDAL
{
    using NPOI.SS.UserModel;
    using StudentsDAL.Models;
    using System;
    using System.Data;
    using System.IO;
    using static StudentsDAL.Tools;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using NPOI.XSSF.UserModel;
    using SqlSugar.Extensions;

    public partial class 报表列表BLL
    {
        /// <summary>
        /// Produces eight rows of nineteen figures. For each of ages 16, 17 and 18 there is a total
        /// row and, below it, a row counting only records whose 性别 is "2". Two final rows hold the
        /// sums of all even rows and of all odd rows. Each column counts records by 文化程度 code, and
        /// some columns are split by whether 就读学校 equals 学区.
        /// </summary>
        public string 十六到十八统计(string tpath)
        {

            XSSFWorkbook workbook;
            workbook = ExcelHelperBase.SheetCopy(this.sheetName, tpath, "");

            DataTable dataTable = new DataTable();
            ISheet sheet = workbook.GetSheet(this.sheetName);

            // The eight rows are two per age for 16 to 18 plus the two summary rows filled after
            // the age loop.
            for (int i = 0; i <= 7; i++)
            {
                DataRow dataRow = dataTable.NewRow();
                dataTable.Rows.Add(dataRow);
            }
            List<string> list = new List<string>()
{
    "总数",
    " 失能",
    " 残疾人总数",
    "入学残疾",
    "失学人数",
    "正常儿童",
    "本校初中就读",
    "转村 就读",
    "在市区 就读",
    "在地县 就读",
    " 在村 就读",
    " 转村 就读",
    " 小学在外",
    "未入学文盲",
    "小学毕业",
    "初中毕业",
    "  非正规教育毕业",
    " 参加学习班脱盲人数",
    "误差"
};

            // The running index is appended to each label, for example "总数0", so every column name
            // is distinct as DataTable requires. Columns are addressed by position from here on.
            int 序号 = 0;
            foreach (string 标签 in list)
            {
                dataTable.Columns.Add(标签 + 序号.ToString(), typeof(double));
                序号++;
            }
            // Header cells are row 1 cell 0 for xiang and row 1 cell 8 for nian and nian + 1
            // joined by "--".
            sheet.GetRow(1).GetCell(0).SetCellValue(this.xiang);
            sheet.GetRow(1).GetCell(8).SetCellValue(this.nian.ToString() + "--" + (this.nian + 1).ToString());
            // ToList runs the query once, and every Count below filters this in-memory list, so
            // the age test in each count picks one age out of the 16–18 set. A record must have
            // 是否固定户口 "是", a 户口变动情况 containing 增加 or blank, a 备注 outside lkgh or blank, and a 落户村
            // in cun.
            var list2 = db.Queryable<StudentsDAL.Models.AncardModel>().Where((AncardModel x) => (x.是否固定户口 == "是" && (x.户口变动情况.Contains("增加") || x.户口变动情况 == "" || x.户口变动情况 == null) && (!lkgh.Contains(x.备注) || x.备注 == "" || x.备注 == null) && x.数据库年份 == nian && this.cun.Contains(x.落户村) && x.周岁 >= 16 && x.周岁 <= 18)).Select((AncardModel x) => new
            {
                x.文化程度,
                x.周岁,
                x.学区,
                x.就读学校,
                x.性别,
                x.残疾
            }).ToList();
            // 行偏移 starts at -16 and grows by one for each age, so age + 行偏移 is 0, 2 and 4. This
            // puts each age's total on an even row and its "2" count on the odd row below.
            int 行偏移 = -16;
            for (int age = 16; age < 19; age++)
            {
                // col advances by one after each pair of counts, so the order of the blocks below
                // is the column order. Inserting a block shifts every later column, including the
                // ones the check sums.
                int col = 0;
                dataTable.Rows[age + 行偏移][col] =list2.Count(r => r.文化程度 == "c03" && r.周岁 == age);
                dataTable.Rows[age + 行偏移 + 1][col] =list2.Count(r => r.文化程度 == "c03" && r.周岁 == age && r.性别 == "2");
                col++;
                dataTable.Rows[age + 行偏移][col] =list2.Count(r => r.文化程度 == "c04" && r.周岁 == age);
                dataTable.Rows[age + 行偏移 + 1][col] =list2.Count(r => r.文化程度 == "c04" && r.周岁 == age && r.性别 == "2");
                col++;
                dataTable.Rows[age + 行偏移][col] =list2.Count(r => r.文化程度 == "c05" && r.周岁 == age);
                dataTable.Rows[age + 行偏移 + 1][col] =list2.Count(r => r.文化程度 == "c05" && r.周岁 == age && r.性别 == "2");
                col++;
                dataTable.Rows[age + 行偏移][col] =list2.Count(r => r.文化程度 == "c06" && r.周岁 == age);
                dataTable.Rows[age + 行偏移 + 1][col] =list2.Count(r => r.文化程度 == "c06" && r.周岁 == age && r.性别 == "2");
                col++;
                dataTable.Rows[age + 行偏移][col] =list2.Count(r => r.文化程度 == "c07" && r.周岁 == age);
                dataTable.Rows[age + 行偏移 + 1][col] =list2.Count(r => r.文化程度 == "c07" && r.周岁 == age && r.性别 == "2");
                col++;
                dataTable.Rows[age + 行偏移][col] =list2.Count(r => r.文化程度 == "c08" && r.周岁 == age);
                dataTable.Rows[age + 行偏移 + 1][col] =list2.Count(r => r.文化程度 == "c08" && r.周岁 == age && r.性别 == "2");
                col++;

                // ls is later reassigned and cleared, but the lambdas capture the variable itself.
                // Results stay correct only because each Count runs at once, before ls changes.
                List<string> ls = new List<string>();
                ls.Clear();
                ls.Add("B");
                ls.Add("B1");
                // In memory, == on strings treats two nulls as equal, so a record with both 就读学校
                // and 学区 null lands in this same-school column.
                dataTable.Rows[age + 行偏移][col] =list2.Count(r => ls.Contains(r.文化程度) && r.周岁 == age && r.就读学校 == r.学区);
                dataTable.Rows[age + 行偏移 + 1][col] =list2.Count(r => ls.Contains(r.文化程度) && r.周岁 == age && r.就读学校 == r.学区 && r.性别 == "2");
                col++;
                dataTable.Rows[age + 行偏移][col] =list2.Count(r => ls.Contains(r.文化程度) && r.周岁 == age && r.就读学校 != r.学区);
                dataTable.Rows[age + 行偏移 + 1][col] =list2.Count(r => ls.Contains(r.文化程度) && r.周岁 == age && r.就读学校 != r.学区 && r.性别 == "2");
                col++;

                dataTable.Rows[age + 行偏移][col] =list2.Count(r => A.Contains(r.文化程度) && r.周岁 == age && r.就读学校 == r.学区);
                dataTable.Rows[age + 行偏移 + 1][col] =list2.Count(r => A.Contains(r.文化程度) && r.周岁 == age && r.就读学校 == r.学区 && r.性别 == "2");
                col++;
                ls = new List<string>
			{
				"B3",
				"B4"
			};
                dataTable.Rows[age + 行偏移][col] =list2.Count(r => ls.Contains(r.文化程度) && r.周岁 == age);
                dataTable.Rows[age + 行偏移 + 1][col] =list2.Count(r => ls.Contains(r.文化程度) && r.周岁 == age && r.性别 == "2");
                col++;
                ls = new List<string>
			{
				"A",
				"A1"
			};
                dataTable.Rows[age + 行偏移][col] =list2.Count(r => ls.Contains(r.文化程度) && r.周岁 == age && r.就读学校 == r.学区);
                dataTable.Rows[age + 行偏移 + 1][col] =list2.Count(r => ls.Contains(r.文化程度) && r.周岁 == age && r.就读学校 == r.学区 && r.性别 == "2");
                col++;
                dataTable.Rows[age + 行偏移][col] =list2.Count(r => ls.Contains(r.文化程度) && r.周岁 == age && r.就读学校 != r.学区);
                dataTable.Rows[age + 行偏移 + 1][col] =list2.Count(r => ls.Contains(r.文化程度) && r.周岁 == age && r.就读学校 != r.学区 && r.性别 == "2");
                ls = new List<string>
			{
				"A2",
				"A3",
				"A4"
			};
                col++;
                dataTable.Rows[age + 行偏移][col] =list2.Count(r => ls.Contains(r.文化程度) && r.周岁 == age);
                dataTable.Rows[age + 行偏移 + 1][col] =list2.Count(r => ls.Contains(r.文化程度) && r.周岁 == age && r.性别 == "2");
                col++;
                dataTable.Rows[age + 行偏移][col] =list2.Count(r => r.文化程度 == "c21" && r.周岁 == age);
                dataTable.Rows[age + 行偏移 + 1][col] =list2.Count(r => r.文化程度 == "c21" && r.周岁 == age && r.性别 == "2");
                col++;
                dataTable.Rows[age + 行偏移][col] =list2.Count(r => r.文化程度 == "c22" && r.周岁 == age);
                dataTable.Rows[age + 行偏移 + 1][col] =list2.Count(r => r.文化程度 == "c22" && r.周岁 == age && r.性别 == "2");
                // Clear empties the A2/A3/A4 list in place before it is refilled with 011 to 014.
                // The counts that used it have already run.
                ls.Clear();
                ls.Add("011");
                ls.Add("012");
                ls.Add("013");
                ls.Add("014");
                col++;
                dataTable.Rows[age + 行偏移][col] =list2.Count(r => ls.Contains(r.文化程度) && r.周岁 == age);
                dataTable.Rows[age + 行偏移 + 1][col] =list2.Count(r => ls.Contains(r.文化程度) && r.周岁 == age && r.性别 == "2");
                // The check goes to the last column, 误差; 非正规教育毕业 and 参加学习班脱盲人数 are not counted.
                col = dataTable.Columns.Count - 1;
                int sum = 0;
                // The sum reads columns 6 through 18 of the total row only. 误差 has not been set
                // yet at this point.
                for (int i5 = 6; i5 < 19; i5++)
                {
                    sum += ParseInteger.ParseInt(dataTable.Rows[age + 行偏移][i5].ToString(), 0);
                }
                // Column 0 minus columns 1 and 2 minus the sum, e.g. 20 − 1 − 2 − 15 = 2. Only the
                // total row gets this check, so the "2" row's 误差 stays empty and becomes 0 later.
                dataTable.Rows[age + 行偏移][col] = ParseInteger.ParseInt(dataTable.Rows[age + 行偏移][0].ToString(), 0) - ParseInteger.ParseInt(dataTable.Rows[age + 行偏移][1].ToString(), 0) - ParseInteger.ParseInt(dataTable.Rows[age + 行偏移][2].ToString(), 0) - sum;
                行偏移++;
            }
            // Rows 6 and 7 are still empty while this loop sums, so they add nothing. Even rows
            // (the totals) go into row 6 and odd rows into row 7; e.g. column 0 totals of 10, 12
            // and 9 give 31.
            for (int i6 = 0; i6 < dataTable.Columns.Count; i6++)
            {
                List<int> list3 = new List<int>
		{
			0,
			0
		};
                for (int i7 = 0; i7 < dataTable.Rows.Count; i7++)
                {
                    int index = i7 % 2;
                    // Unassigned cells are DBNull, which Convert.ToInt32 would reject with an
                    // exception, hence the test.
                    int value = dataTable.Rows[i7][i6] == DBNull.Value ? 0 : Convert.ToInt32(dataTable.Rows[i7][i6]);
                    list3[index] += value;
                }
                dataTable.Rows[dataTable.Rows.Count - 2][i6] = list3[0];
                dataTable.Rows[dataTable.Rows.Count - 1][i6] = list3[1];
            }
            // Empty cells become 0, and the table lands on sheet rows 11 to 18, cells 2 to 20. The
            // template must already contain those rows and cells, because GetRow and GetCell
            // return existing ones and do not create them.
            for (int i8 = 0; i8 < dataTable.Rows.Count; i8++)
            {
                for (int i9 = 0; i9 < dataTable.Columns.Count; i9++)
                {
                    if (dataTable.Rows[i8][i9] == DBNull.Value)
                    {
                        dataTable.Rows[i8][i9] = 0;
                    }
                    sheet.GetRow(i8 + 11).GetCell(i9 + 2).SetCellValue(Convert.ToDouble(dataTable.Rows[i8][i9]));
                }
            }
            // SheetCopy is given the same path.
            using (FileStream fileStream = new FileStream(tpath, FileMode.Create, FileAccess.Write))
            {
                workbook.Write(fileStream, false);
            }
            return tpath;
        }

        /// <summary>
        /// The same disability report restricted to age 17 alone.
        /// </summary>
        public string 十七残疾儿童统计表(string tpath) => 残疾统计表(tpath, 17, 17);
        // Ages 7 to 15, the band of the 7-15周岁残疾儿童花名册 roster.
        public string 残疾儿童统计表(string tpath) => 残疾统计表(tpath, 7, 15);
        /// <summary>
        /// Fills one row of thirteen figures for records aged 起岁 to 止岁 inclusive and writes it to
        /// the sheet. The figures are the total and the count whose 文化程度 is in sdr, given overall
        /// and for 残疾类别 视力残疾, 听力残疾 and 智力残疾, each with its ratio, plus a check column.
        /// </summary>
        private string 残疾统计表(string tpath, int 起岁, int 止岁)
        {
            var workbook = ExcelHelperBase.SheetCopy(sheetName, tpath, "");
            var dt = new DataTable();
            var sheet = workbook.GetSheet(sheetName);

            // Unlike the 16–18 report, this filter does not require a fixed household. It keeps
            // only ages 起岁 to 止岁 whose 残疾 field is "c02".
            var sql = db.Queryable<StudentsDAL.Models.AncardModel>().Where(x => (x.户口变动情况.Contains("增加") || x.户口变动情况 == "" || x.户口变动情况 == null) && x.数据库年份 == nian && cun.Contains(x.落户村) && x.周岁 >= 起岁 && x.周岁 <= 止岁 && (!lkgh.Contains(x.备注) || x.备注 == "" || x.备注 == null) && x.残疾 == "c02");
            for (int i = 0; i < 1; i++)
            {
                var dataRow = dt.NewRow();
                dt.Rows.Add(dataRow);
            }

            // The column order is the sheet's cell order from cell 0, and each group runs rate,
            // enrolled, total.
            var columnName = new List<string>()
            {
                "合计入学率",
                "合计入学",
                "合计",
                "视力入学率",
                "视力入学",
                "视力合计",
                "听力入学率",
                "听力入学",
                "听力合计",
                "智力入学率",
                "智力入学",
                "智力合计",
                "误差"
            };
            foreach (string item in columnName)
            {
                dt.Columns.Add(item, typeof(double));
            }
            // The header goes in row 2: xiang in cell 0, and the nian-to-nian + 1 range in cell 5.
            sheet.GetRow(2).GetCell(0).SetCellValue(xiang);
            sheet.GetRow(2).GetCell(5).SetCellValue(nian.ToString() + "--" + (nian + 1).ToString());
            var sdr = new string[]
            {
                    "08",
                    "010",
                     "011",
                      "012",
                       "013",
                        "014"
            };

            // Clone gives each count its own copy of the base query, so a category filter added
            // for one count does not carry into the next. Each line is a separate database round
            // trip.
            dt.Rows[0]["合计"] = sql.Clone().Count();
            dt.Rows[0]["合计入学"] = sql.Clone().Where(x => sdr.Contains(x.文化程度)).Count();
            dt.Rows[0]["视力合计"] = sql.Clone().Where(x => x.残疾类别 == "视力残疾").Count();
            dt.Rows[0]["视力入学"] = sql.Clone().Where(x => sdr.Contains(x.文化程度) && x.残疾类别 == "视力残疾").Count();
            dt.Rows[0]["听力合计"] = sql.Clone().Where(x => x.残疾类别 == "听力残疾").Count();
            dt.Rows[0]["听力入学"] = sql.Clone().Where(x => sdr.Contains(x.文化程度) && x.残疾类别 == "听力残疾").Count();
            dt.Rows[0]["智力合计"] = sql.Clone().Where(x => x.残疾类别 == "智力残疾").Count();
            dt.Rows[0]["智力入学"] = sql.Clone().Where(x => sdr.Contains(x.文化程度) && x.残疾类别 == "智力残疾").Count();
            // Every column still empty is set to 0 here, which is the value a rate keeps when its
            // total is 0.
            for (int i2 = 0; i2 < dt.Columns.Count; i2++)
            {
                if (dt.Rows[0][i2] == DBNull.Value)
                {
                    dt.Rows[0][i2] = 0;
                }
            }

            // A rate is computed only for a non-zero total, which avoids dividing by zero; e.g. 合计
            // 8 and 合计入学 6 give 0.75.
            if (dt.Rows[0]["合计"].ObjToDecimal() != 0m)
            {
                dt.Rows[0]["合计入学率"] = dt.Rows[0]["合计入学"].ObjToDecimal() / dt.Rows[0]["合计"].ObjToDecimal();
            }
            if (dt.Rows[0]["视力合计"].ObjToDecimal() != 0m)
            {
                dt.Rows[0]["视力入学率"] = dt.Rows[0]["视力入学"].ObjToDecimal() / dt.Rows[0]["视力合计"].ObjToDecimal();
            }
            if (dt.Rows[0]["听力合计"].ObjToDecimal() != 0m)
            {
                dt.Rows[0]["听力入学率"] = dt.Rows[0]["听力入学"].ObjToDecimal() / dt.Rows[0]["听力合计"].ObjToDecimal();
            }
            if (dt.Rows[0]["智力合计"].ObjToDecimal() != 0m)
            {
                dt.Rows[0]["智力入学率"] = dt.Rows[0]["智力入学"].ObjToDecimal() / dt.Rows[0]["智力合计"].ObjToDecimal();
            }
            // 误差 is what remains after the three category totals, e.g. 10 − 3 − 2 − 4 = 1. It
            // counts records whose 残疾类别 is another value or empty.
            dt.Rows[0]["误差"] = Convert.ToDouble(dt.Rows[0]["合计"]) - Convert.ToDouble(dt.Rows[0]["视力合计"]) - Convert.ToDouble(dt.Rows[0]["听力合计"]) - Convert.ToDouble(dt.Rows[0]["智力合计"]);

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    if (dt.Rows[i][j] == DBNull.Value)
                    {
                        dt.Rows[i][j] = 0;
                    }

                    // Row 0 goes to sheet row 7, cells 0 to 12, with the rates written as
                    // fractions.
                    sheet.GetRow(i + 7).GetCell(j).SetCellValue(Convert.ToDouble(dt.Rows[i][j]));
                }
            }

            // FileMode.Create replaces any file at tpath with the filled workbook.
            using (FileStream fileStream = new FileStream(tpath, FileMode.Create, FileAccess.Write))
            {
                workbook.Write(fileStream, false);
            }
            return tpath;
        }
    }
}
