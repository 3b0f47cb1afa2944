/*
 * Builds two report workbooks of student counts by age and school-district group. Each method
 * copies a template sheet, fills a ten-row DataTable and writes it into the sheet. In both tables
 * the rows come in total/girls pairs: rows 2–9 hold four district groups, rows 0 and 1 then get
 * the sums of the even and odd rows, and the last column gets each row's total. Records are read
 * through db for the year nian, zero cells are blanked, and the workbook is saved over tpath,
 * whose path is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Data;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Runtime.CompilerServices;
using StudentsDAL.Models;
using System.Threading.Tasks;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using MiniExcelLibs;
using NPOI.HSSF.UserModel;
using SqlSugar;

namespace StudentsDAL
{
    public partial class 报表列表BLL
    {
        /// <summary>
        /// A record whose 备注 equals either value is left out of 初中外来就读统计表Async's query.
        /// </summary>
        readonly string[] lkgh4 = { "留控根户", "留控代理" };
        public string 初中超龄在中学就读统计(string tpath)
        {
            // The rows and cells written below must already exist in the template, because NPOI's
            // GetRow and GetCell return null for ones never created.
            var book = ExcelHelperBase.SheetCopy(sheetName, tpath, "");
            DataTable temp = new DataTable();
            var tmpsheet = book.GetSheet(sheetName);
            // Rows 0 and 1 receive the overall totals and girls; rows 2–9 take one total/girls
            // pair per district group.
            for (int i = 0; i < 10; i++)
            {
                temp.Rows.Add();
            }
            // Ages 16, 17 and 18 map to column indexes 0–2, and 合计 (index 3) holds row totals.
            foreach (var item in new List<string> { "16", "17", "18", "合计" })
            {
                temp.Columns.Add(item, typeof(double));
            }
            tmpsheet.GetRow(1).GetCell(0).SetCellValue(xiang);
            var mycell = tmpsheet.GetRow(1).GetCell(3);
            // The header shows nian and nian + 1 joined by two dashes.
            mycell.SetCellValue(nian + "--" + (nian + 1));
            // Only fixed-household records aged 16–18 for year nian, settled in one of the cun
            // villages, whose 户口变动情况 is null, empty or contains 增加.
            var ancards = db.Queryable<AncardModel>().Where(z => z.是否固定户口 == "是" && (z.户口变动情况 == null || z.户口变动情况.Contains("增加") || z.户口变动情况 == "") && z.数据库年份 == nian && cun.Contains(z.落户村) && z.周岁 <= 18 && z.周岁 >= 16).ToList();
            int q = 0, rowIndex = 2;
            // Each key is split on the comma into the 学区 codes of one group; "B2,B2" yields the
            // same code twice, which Contains treats as one.
            Dictionary<string, string> dicSchool = new Dictionary<string, string>()
            {
                { "B,B1","转村"},
                { "B2,B2","乡外县内"},
                { "B3,B3","县外"},
                { "B4,B4","其他地区"}
            };
            foreach (var key in dicSchool.Keys)
            {
                var codes = key.Split(",");
                q = 0;
                for (int age = 16; age < 19; age++)
                {
                    // q advances only on the girls line, so age 16 fills column 0 and age 18
                    // column 2; for example, group "B,B1" at age 17 writes rows 2 and 3 of column
                    // 1.
                    temp.Rows[rowIndex][q] = ancards.Where(z => z.周岁 == age && codes.Contains(z.学区)).Count();
                    temp.Rows[rowIndex + 1][q++] = ancards.Where(z => z.周岁 == age && codes.Contains(z.学区) && z.性别 == "女").Count();
                }
                // Each group takes the next pair of rows: 2–3, 4–5, 6–7, 8–9.
                rowIndex += 2;
            }
            rowIndex = 0;
            for (int column = 0; column < temp.Columns.Count; column++)
            {
                int s1 = 0, s2 = 0;
                // Even rows 0, 2, …, 8 are summed into row 0; row 0 is still DBNull and becomes 0
                // first, so it adds nothing. Group totals 3, 2, 0, 1 give 6.
                for (int row = 0; row < temp.Rows.Count; row += 2)
                {
                    if (temp.Rows[row][column] == DBNull.Value)
                    {
                        temp.Rows[row][column] = 0;
                    }
                    s1 += Convert.ToInt32(temp.Rows[row][column]);
                }
                temp.Rows[0][column] = s1;
                // Odd rows are summed into row 1 (rowIndex is 0 here), giving the girls' total for
                // the column.
                for (int row = 1; row < temp.Rows.Count; row += 2)
                {
                    if (temp.Rows[row][column] == DBNull.Value)
                    {
                        temp.Rows[row][column] = 0;
                    }
                    s2 += Convert.ToInt32(temp.Rows[row][column]);
                }
                temp.Rows[rowIndex + 1][column] = s2;
            }
            rowIndex = 0;
            // The 合计 column was set to 0 by the column pass, so summing every column including it
            // still yields only the three age columns.
            for (int i = 0; i < temp.Rows.Count; i++)
            {
                int sum = 0;
                for (int j = 0; j < temp.Columns.Count; j++)
                {
                    if (temp.Rows[i][j] == DBNull.Value)
                    {
                        temp.Rows[i][j] = 0;
                    }
                    sum += Convert.ToInt32(temp.Rows[i][j]);
                }
                temp.Rows[i][temp.Columns.Count - 1] = sum;
            }
            // Table row r lands on sheet row r + 4 and column c on cell c + 2, filling rows 4–13,
            // cells 2–5.
            rowIndex = 4;
            foreach (DataRow row in temp.Rows)
            {
                IRow excelRow = tmpsheet.GetRow(rowIndex);
                int cellIndex = 2;
                foreach (DataColumn column in temp.Columns)
                {
                    if (row[column] == DBNull.Value)
                    {
                        row[column] = 0;
                    }
                    excelRow.GetCell(cellIndex).SetCellValue(Convert.ToDouble(row[column]));
                    cellIndex++;
                }
                rowIndex++;
            }
            // Every zero numeric cell in the sheet, template cells included, becomes an empty
            // string so empty counts print blank; the index equal to LastCellNum is one past the
            // last cell, and the null check covers it.
            for (int i = 0; i <= tmpsheet.LastRowNum; i++)
            {
                IRow row = tmpsheet.GetRow(i);
                if (row == null) continue;
                for (int j = 0; j <= row.LastCellNum; j++)
                {
                    ICell cell = row.GetCell(j);
                    if (cell != null && cell.CellType == CellType.Numeric && cell.NumericCellValue == 0)
                    {
                        cell.SetCellValue("");
                    }
                }
            }
            // FileMode.Create replaces whatever is at tpath with the filled workbook.
            using (var file = new FileStream(tpath, FileMode.Create, FileAccess.Write))
            {
                book.Write(file, false);
            }
            return tpath;
        }

        /// <summary>
        /// Same pipeline as 初中超龄在中学就读统计, but for ages 10–18 and students counted as coming from
        /// outside.
        /// </summary>
        public async Task<string> 初中外来就读统计表Async(string tpath)
        {
            var wb = ExcelHelperBase.SheetCopy(sheetName, tpath, "");
            DataTable temp = new DataTable();
            var tmpsheet = wb.GetSheet(sheetName);
            for (int i = 0; i < 10; i++)
            {
                temp.Rows.Add();
            }
            // Ages 10–18 map to column indexes 0–8, and 合计 is index 9.
            foreach (var item in new List<string> { "10", "11", "12", "13", "14", "15", "16", "17", "18", "合计" })
            {
                temp.Columns.Add(item, typeof(double));
            }
            tmpsheet.GetRow(1).GetCell(0).SetCellValue(xiang);
            // Here the year label goes to cell 4 of row 1.
            var mycell = tmpsheet.GetRow(1).GetCell(4);
            mycell.SetCellValue(nian + "--" + (nian + 1));
            // Unlike the first query, no fixed-household filter: ages 10–18 for year nian, with
            // the same 户口变动情况 rule and the lkgh4 remark exclusion.
            var ancards = await db.Queryable<AncardModel>().Where(z => (z.户口变动情况 == null || z.户口变动情况.Contains("增加") || z.户口变动情况 == "") && z.数据库年份 == nian && (z.周岁 >= 10 && z.周岁 <= 18) && (!lkgh4.Contains(z.备注) || (z.备注 == null || z.备注 == "")) && B.Contains(z.就读学校)).ToListAsync();
            int rowIndex = 2, cum, girls;
            for (int i = 10; i < 19; i++)
            {
                rowIndex = 2;
                // The first group counts B or B1 students settled outside the cun villages; the
                // other three count non-fixed-household students.
                cum = ancards.Where(t => t.周岁 == i && (t.学区 == "B" || t.学区 == "B1") && !cun.Contains(t.落户村)).ToList().Count;
                girls = ancards.Where(t => t.周岁 == i && (t.学区 == "B" || t.学区 == "B1") && !cun.Contains(t.落户村) && t.性别 == "女").ToList().Count;
                temp.Rows[rowIndex][i - 10] = cum;
                // rowIndex += 1 inside the indexer uses the new value, so the eight writes go to
                // rows 2 through 9 in order; rowIndex is reset to 2 for each age.
                temp.Rows[rowIndex += 1][i - 10] = girls;
                cum = ancards.Where(t => t.周岁 == i && t.学区 == "B2" && t.是否固定户口 == "否").ToList().Count;
                girls = ancards.Where(t => t.周岁 == i && t.学区 == "B2" && t.是否固定户口 == "否" && t.性别 == "女").ToList().Count;
                temp.Rows[rowIndex += 1][i - 10] = cum;
                temp.Rows[rowIndex += 1][i - 10] = girls;
                cum = ancards.Where(t => t.周岁 == i && t.学区 == "B3" && t.是否固定户口 == "否").ToList().Count;
                girls = ancards.Where(t => t.周岁 == i && t.学区 == "B3" && t.是否固定户口 == "否" && t.性别 == "女").ToList().Count;
                temp.Rows[rowIndex += 1][i - 10] = cum;
                temp.Rows[rowIndex += 1][i - 10] = girls;
                cum = ancards.Where(t => t.周岁 == i && t.学区 == "B4" && t.是否固定户口 == "否").ToList().Count;
                girls = ancards.Where(t => t.周岁 == i && t.学区 == "B4" && t.是否固定户口 == "否" && t.性别 == "女").ToList().Count;
                temp.Rows[rowIndex += 1][i - 10] = cum;
                temp.Rows[rowIndex += 1][i - 10] = girls;
            }
            rowIndex = 0;
            for (int column = 0; column < temp.Columns.Count; column++)
            {
                // sums[0] collects even rows and sums[1] odd rows; rows 0 and 1 are still DBNull
                // and count as 0.
                List<int> sums = new List<int>() { 0, 0 };
                for (rowIndex = 0; rowIndex < temp.Rows.Count; rowIndex++)
                {
                    int rowType = rowIndex % 2;
                    int value = temp.Rows[rowIndex][column] == DBNull.Value ? 0 : Convert.ToInt32(temp.Rows[rowIndex][column]);
                    sums[rowType] += value;
                }
                temp.Rows[0][column] = sums[0];
                temp.Rows[1][column] = sums[1];
            }
            rowIndex = 0;
            while (rowIndex < temp.Rows.Count)
            {
                // Range(0, Count - 1) skips the 合计 column, so with ten columns it sums indexes
                // 0–8.
                int sum = Enumerable.Range(0, temp.Columns.Count - 1).Sum(columnIndex =>
                temp.Rows[rowIndex][columnIndex] == DBNull.Value ? 0 : Convert.ToInt32(temp.Rows[rowIndex][columnIndex]));
                temp.Rows[rowIndex][temp.Columns.Count - 1] = sum;
                rowIndex++;
            }
            // The table fills sheet rows 4–13 and cells 2–11.
            rowIndex = 4;
            foreach (DataRow row in temp.Rows)
            {
                IRow excelRow = tmpsheet.GetRow(rowIndex);
                int cellIndex = 2;
                foreach (DataColumn column in temp.Columns)
                {
                    if (row[column] == DBNull.Value)
                    {
                        row[column] = 0;
                    }
                    excelRow.GetCell(cellIndex).SetCellValue(Convert.ToDouble(row[column]));
                    cellIndex++;
                }
                rowIndex++;
            }
            // Zero numeric cells are blanked exactly as in the first report.
            for (int i = 0; i <= tmpsheet.LastRowNum; i++)
            {
                IRow row = tmpsheet.GetRow(i);
                if (row == null) continue;
                for (int j = 0; j <= row.LastCellNum; j++)
                {
                    ICell cell = row.GetCell(j);
                    if (cell != null && cell.CellType == CellType.Numeric && cell.NumericCellValue == 0)
                    {
                        cell.SetCellValue("");
                    }
                }
            }
            using (var file = new FileStream(tpath, FileMode.Create, FileAccess.Write))
            {
                wb.Write(file, false);
            }
            return tpath;
        }
    }
}
