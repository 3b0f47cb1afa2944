/*
 * Fills three report sheets from a template workbook: each method copies the sheet named by
 * sheetName through ExcelHelperBase.SheetCopy on tpath, writes figures into fixed row and column
 * positions, overwrites tpath with the workbook and returns that same path. ZongToExcel takes its
 * figures from a caller-supplied DataTable, then derives totals and ratios from cells already
 * written, so its steps depend on their order. The two child-count methods query AncardModel
 * records through db, filtered by the shared fields nian and cun. They count those records by age
 * into a three-row DataTable and copy it into the sheet, with xiang and the year span written in
 * the heading row.
 */
using Masuit.Tools;
using NPOI.HSSF.Util;
using NPOI.POIFS.Properties;
using NPOI.SS.Formula.Functions;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using SqlSugar;
using SqlSugar.Extensions;
using StudentsDAL.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.Contracts;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Transactions;

namespace StudentsDAL
{
    public partial class 报表列表BLL
    {
        /// <summary>
        /// Copies dtzong into the sheet, so DataTable row r, column c lands at sheet row 5 + r,
        /// column 3 + c; every such sheet row must already exist in the template. Later steps read
        /// fixed cells in rows 5 to 47 and write derived values into rows 51, 54 to 56 and 61, so
        /// the table's shape has to match that layout.
        /// </summary>
        public string ZongToExcel(DataTable dtzong, string tpath)
        {
            var workbook = ExcelHelperBase.SheetCopy(sheetName, tpath, "");
            var sheet = workbook.GetSheet(sheetName);
            int startrow = 5;
            foreach (DataRow drow in dtzong.Rows)
            {
                int column = 3;
                IRow Crow = sheet.GetRow(startrow);
                foreach (DataColumn dc in dtzong.Columns)
                {
                    // ObjToDecimal turns each field into a number; every branch below writes a
                    // numeric value, with 0 written as a number too, so the totals later can read
                    // NumericCellValue from these cells.
                    decimal value = drow[dc].ObjToDecimal();
                    ICell cell = Crow.GetCell(column);
                    // A missing cell is created with a centered 12-point style, so the template's
                    // empty positions still receive the value.
                    if (cell == null)//如果获取的单元格为空
                    {
                        ICellStyle cellstyle = ExcelHelperBase.CreateStyle(workbook, HorizontalAlignment.Center, VerticalAlignment.Center, 12, false, false);
                        if (value != 0)
                        {
                            cell = ExcelHelperBase.CreateCell(workbook, Crow, cellstyle, column, value);
                        }
                        else
                        {
                            cell = ExcelHelperBase.CreateCell(workbook, Crow, cellstyle, column, 0);
                        }
                    }
                    else if (value != 0)
                    {
                        cell.SetCellValue(value.ToDouble());
                    }
                    else
                    {
                        cell.SetCellValue(0);
                    }
                    column++;
                }
                startrow++;
            }

            // For each column 3 to 28, row 51 gets the sum of rows 6 to 39 minus row 5; e.g. rows
            // 6 to 39 summing to 120 with row 5 at 100 gives 20. The cells of rows 5 to 39 in
            // these columns are read directly, so the template must contain them.
            for (int ii = 3; ii < 29; ii++)
            {
                //总计
                double daxiaoxue;
                double zongji = 0;
                for (int jin = 6; jin < 40; jin++)
                {
                    daxiaoxue = sheet.GetRow(jin).GetCell(ii).NumericCellValue;
                    zongji += daxiaoxue;
                }
                daxiaoxue = zongji - sheet.GetRow(5).GetCell(ii).NumericCellValue;
                // Row 51 itself must exist; only its cell may be absent, and then it is created
                // with the same centered style as above.
                if (sheet.GetRow(51).GetCell(ii) == null)
                {
                    ICellStyle cellstyle = ExcelHelperBase.CreateStyle(workbook, HorizontalAlignment.Center, VerticalAlignment.Center, 12, false, false);
                    ExcelHelperBase.CreateCell(workbook, sheet.GetRow(51), cellstyle, ii, daxiaoxue);
                }
                else
                {
                    sheet.GetRow(51).GetCell(ii).SetCellValue(daxiaoxue);
                }

            }
            //统计学区
            sheet.GetRow(54).GetCell(3).SetCellValue(sheet.GetRow(23).GetCell(10).NumericCellValue);
            // Columns 3, 5, 7 and 9 of row 54 mirror columns 10, 17, 21 and 27 of row 23; rows 55
            // and 56 repeat this pattern from rows 25 and 18.
            sheet.GetRow(54).GetCell(5).SetCellValue(sheet.GetRow(23).GetCell(17).NumericCellValue);
            sheet.GetRow(54).GetCell(7).SetCellValue(sheet.GetRow(23).GetCell(21).NumericCellValue);
            sheet.GetRow(54).GetCell(9).SetCellValue(sheet.GetRow(23).GetCell(27).NumericCellValue);
            // Columns 11 to 19 of rows 54 to 56 each hold one source row summed across columns 10,
            // 17, 21 and 27: row 54 uses rows 9 and 40 to 43, row 55 uses rows 11 and 44 to 47,
            // and row 56 uses rows 7 and 18 to 21. These reads see the values written from dtzong,
            // so they must follow that loop.
            sheet.GetRow(54).GetCell(11).SetCellValue(
                sheet.GetRow(9).GetCell(10).NumericCellValue
                +sheet.GetRow(9).GetCell(17).NumericCellValue
                +sheet.GetRow(9).GetCell(21).NumericCellValue
                +sheet.GetRow(9).GetCell(27).NumericCellValue
                );
            sheet.GetRow(54).GetCell(13).SetCellValue
                (sheet.GetRow(40).GetCell(10).NumericCellValue
                +sheet.GetRow(40).GetCell(17).NumericCellValue
                + sheet.GetRow(40).GetCell(21).NumericCellValue
                + sheet.GetRow(40).GetCell(27).NumericCellValue);
            sheet.GetRow(54).GetCell(15).SetCellValue
                (sheet.GetRow(41).GetCell(10).NumericCellValue
                + sheet.GetRow(41).GetCell(17).NumericCellValue
                + sheet.GetRow(41).GetCell(21).NumericCellValue
                + sheet.GetRow(41).GetCell(27).NumericCellValue);
            sheet.GetRow(54).GetCell(17).SetCellValue
                (sheet.GetRow(42).GetCell(10).NumericCellValue
                + sheet.GetRow(42).GetCell(17).NumericCellValue
                + sheet.GetRow(42).GetCell(21).NumericCellValue
                + sheet.GetRow(42).GetCell(27).NumericCellValue);
            sheet.GetRow(54).GetCell(19).SetCellValue
                (sheet.GetRow(43).GetCell(10).NumericCellValue
                + sheet.GetRow(43).GetCell(17).NumericCellValue
                + sheet.GetRow(43).GetCell(21).NumericCellValue
                + sheet.GetRow(43).GetCell(27).NumericCellValue);
            sheet.GetRow(55).GetCell(3).SetCellValue(sheet.GetRow(25).GetCell(10).NumericCellValue);
            sheet.GetRow(55).GetCell(5).SetCellValue(sheet.GetRow(25).GetCell(17).NumericCellValue);
            sheet.GetRow(55).GetCell(7).SetCellValue(sheet.GetRow(25).GetCell(21).NumericCellValue);
            sheet.GetRow(55).GetCell(9).SetCellValue(sheet.GetRow(25).GetCell(27).NumericCellValue);
            sheet.GetRow(55).GetCell(11).SetCellValue
                (sheet.GetRow(11).GetCell(10).NumericCellValue
                + sheet.GetRow(11).GetCell(17).NumericCellValue
                + sheet.GetRow(11).GetCell(21).NumericCellValue
                + sheet.GetRow(11).GetCell(27).NumericCellValue);
            sheet.GetRow(55).GetCell(13).SetCellValue
                (sheet.GetRow(44).GetCell(10).NumericCellValue
                + sheet.GetRow(44).GetCell(17).NumericCellValue
                + sheet.GetRow(44).GetCell(21).NumericCellValue
                + sheet.GetRow(44).GetCell(27).NumericCellValue);
            sheet.GetRow(55).GetCell(15).SetCellValue
                (sheet.GetRow(45).GetCell(10).NumericCellValue
                + sheet.GetRow(45).GetCell(17).NumericCellValue
                + sheet.GetRow(45).GetCell(21).NumericCellValue
                + sheet.GetRow(45).GetCell(27).NumericCellValue);
            sheet.GetRow(55).GetCell(17).SetCellValue
                (sheet.GetRow(46).GetCell(10).NumericCellValue
                + sheet.GetRow(46).GetCell(17).NumericCellValue
                + sheet.GetRow(46).GetCell(21).NumericCellValue
                + sheet.GetRow(46).GetCell(27).NumericCellValue);
            sheet.GetRow(55).GetCell(19).SetCellValue
                (sheet.GetRow(47).GetCell(10).NumericCellValue
                + sheet.GetRow(47).GetCell(17).NumericCellValue
                + sheet.GetRow(47).GetCell(21).NumericCellValue
                + sheet.GetRow(47).GetCell(27).NumericCellValue);

            sheet.GetRow(56).GetCell(3).SetCellValue(sheet.GetRow(18).GetCell(10).NumericCellValue);
            sheet.GetRow(56).GetCell(5).SetCellValue(sheet.GetRow(18).GetCell(17).NumericCellValue);
            sheet.GetRow(56).GetCell(7).SetCellValue(sheet.GetRow(18).GetCell(21).NumericCellValue);
            sheet.GetRow(56).GetCell(9).SetCellValue(sheet.GetRow(18).GetCell(27).NumericCellValue);
            sheet.GetRow(56).GetCell(11).SetCellValue
                (sheet.GetRow(7).GetCell(10).NumericCellValue
                + sheet.GetRow(7).GetCell(17).NumericCellValue
                + sheet.GetRow(7).GetCell(21).NumericCellValue
                + sheet.GetRow(7).GetCell(27).NumericCellValue);
            sheet.GetRow(56).GetCell(13).SetCellValue
                (sheet.GetRow(18).GetCell(10).NumericCellValue
                + sheet.GetRow(18).GetCell(17).NumericCellValue
                + sheet.GetRow(18).GetCell(21).NumericCellValue
                + sheet.GetRow(18).GetCell(27).NumericCellValue);
            sheet.GetRow(56).GetCell(15).SetCellValue
                (sheet.GetRow(19).GetCell(10).NumericCellValue
                + sheet.GetRow(19).GetCell(17).NumericCellValue
                + sheet.GetRow(19).GetCell(21).NumericCellValue
                + sheet.GetRow(19).GetCell(27).NumericCellValue);
            sheet.GetRow(56).GetCell(17).SetCellValue
                (sheet.GetRow(20).GetCell(10).NumericCellValue
                + sheet.GetRow(20).GetCell(17).NumericCellValue
                + sheet.GetRow(20).GetCell(21).NumericCellValue
                + sheet.GetRow(20).GetCell(27).NumericCellValue);
            sheet.GetRow(56).GetCell(19).SetCellValue
                (sheet.GetRow(21).GetCell(10).NumericCellValue
                + sheet.GetRow(21).GetCell(17).NumericCellValue
                + sheet.GetRow(21).GetCell(21).NumericCellValue
                + sheet.GetRow(21).GetCell(27).NumericCellValue);

            // Column 21 of rows 54 to 56 totals the nine odd columns 3 to 19 of the same row, so
            // it must run after all of them are set; e.g. 2, 0, 1, 0, 3, 1, 0, 0, 1 gives 8.
            for (int i = 0; i < 3; i++)
            {
                sheet.GetRow(54 + i).GetCell(21).SetCellValue
                    (sheet.GetRow(54 + i).GetCell(3).NumericCellValue
                    + sheet.GetRow(54 + i).GetCell(5).NumericCellValue
                    + sheet.GetRow(54 + i).GetCell(7).NumericCellValue
                    + sheet.GetRow(54 + i).GetCell(9).NumericCellValue
                    + sheet.GetRow(54 + i).GetCell(11).NumericCellValue
                    + sheet.GetRow(54 + i).GetCell(13).NumericCellValue
                    + sheet.GetRow(54 + i).GetCell(15).NumericCellValue
                    + sheet.GetRow(54 + i).GetCell(17).NumericCellValue
                    + sheet.GetRow(54 + i).GetCell(19).NumericCellValue
                    );
            }

            double leixiang;

            // Column 17 feeds row 61: column 4 is row 5 minus rows 7 to 17, column 5 copies row 6,
            // column 6 copies row 23, column 7 sums rows 30 to 33, and column 8 adds row 25 to
            // rows 34 to 37.
            leixiang = 0;
            for (int zi = 7; zi < 18; zi++)
            {
                leixiang += sheet.GetRow(zi).GetCell(17).NumericCellValue;
            }
            sheet.GetRow(61).GetCell(4).SetCellValue(sheet.GetRow(5).GetCell(17).NumericCellValue - leixiang);
            sheet.GetRow(61).GetCell(5).SetCellValue(sheet.GetRow(6).GetCell(17).NumericCellValue);
            sheet.GetRow(61).GetCell(6).SetCellValue(sheet.GetRow(23).GetCell(17).NumericCellValue);
            leixiang = 0;
            for (int zi = 30; zi < 34; zi++)
            {
                leixiang += sheet.GetRow(zi).GetCell(17).NumericCellValue;
            }
            sheet.GetRow(61).GetCell(7).SetCellValue(leixiang);
            leixiang = 0;
            for (int zi = 34; zi < 38; zi++)
            {
                leixiang += sheet.GetRow(zi).GetCell(17).NumericCellValue;
            }
            sheet.GetRow(61).GetCell(8).SetCellValue(sheet.GetRow(25).GetCell(17).NumericCellValue + leixiang);
            // Column 9 is columns 5 to 8 divided by column 4, written only when column 4 is
            // non-zero; with column 4 at 40 and columns 5 to 8 at 10, 5, 3 and 2 it gets 20 / 40 =
            // 0.5. When column 4 is zero the cell keeps the template's content.
            if (sheet.GetRow(61).GetCell(4).NumericCellValue != 0)
            {
                sheet.GetRow(61).GetCell(9).SetCellValue((sheet.GetRow(61).GetCell(5).NumericCellValue
                + sheet.GetRow(61).GetCell(6).NumericCellValue
                + sheet.GetRow(61).GetCell(7).NumericCellValue
                + sheet.GetRow(61).GetCell(8).NumericCellValue) / sheet.GetRow(61).GetCell(4).NumericCellValue);
            }

            //语速学校
            leixiang = 0;
            // Column 21 follows the same layout into row 61: column 12 is row 5 minus rows 7 to
            // 17, column 13 copies row 6, column 14 copies row 25, and column 15 sums rows 34 to
            // 37.
            for (int zi = 7; zi < 18; zi++)
            {
                leixiang += sheet.GetRow(zi).GetCell(21).NumericCellValue;
            }
            sheet.GetRow(61).GetCell(12).SetCellValue(sheet.GetRow(5).GetCell(21).NumericCellValue - leixiang);
            sheet.GetRow(61).GetCell(13).SetCellValue(sheet.GetRow(6).GetCell(21).NumericCellValue);
            sheet.GetRow(61).GetCell(14).SetCellValue(sheet.GetRow(25).GetCell(21).NumericCellValue);
            leixiang = 0;
            for (int zi = 34; zi < 38; zi++)
            {
                leixiang += sheet.GetRow(zi).GetCell(21).NumericCellValue;
            }
            sheet.GetRow(61).GetCell(15).SetCellValue(leixiang);
            leixiang = 0;
            // Column 16 collects rows 38 and 39 plus rows 27 and 28 in one running sum before it
            // is written.
            for (int zi = 38; zi < 40; zi++)
            {
                leixiang += sheet.GetRow(zi).GetCell(21).NumericCellValue;
            }
            for (int zi = 27; zi < 29; zi++)
            {
                leixiang += sheet.GetRow(zi).GetCell(21).NumericCellValue;
            }
            sheet.GetRow(61).GetCell(16).SetCellValue(leixiang);
            leixiang = 0;
            // Reads back row 61 columns 13 to 16 just written, so it must stay after them. Column
            // 17 is that sum over column 12, and column 19 adds column 18 (row 25, column 27)
            // before dividing; e.g. column 12 = 50, sum 20 and column 18 = 5 give 0.4 and 0.5.
            // Both ratios are skipped when column 12 is zero.
            for (int zi = 13; zi < 17; zi++)
            {
                leixiang += sheet.GetRow(61).GetCell(zi).NumericCellValue;
            }
            if (sheet.GetRow(61).GetCell(12).NumericCellValue != 0)
            {
                sheet.GetRow(61).GetCell(17).SetCellValue(leixiang / sheet.GetRow(61).GetCell(12).NumericCellValue);
            }
            sheet.GetRow(61).GetCell(18).SetCellValue(sheet.GetRow(25).GetCell(27).NumericCellValue);
            if (sheet.GetRow(61).GetCell(12).NumericCellValue != 0)
            {
                sheet.GetRow(61).GetCell(19).SetCellValue((leixiang + sheet.GetRow(61).GetCell(18).NumericCellValue) / sheet.GetRow(61).GetCell(12).NumericCellValue);
            }

            // Runs after every total, since the sums above read NumericCellValue; each numeric
            // cell equal to 0 becomes an empty string so it shows blank. The row loop stops before
            // LastRowNum, so that row is not visited, while LastCellNum is one past the last cell
            // index, so j reaches every cell of a row.
            for (int i = 0; i < sheet.LastRowNum; i++)
            {
                IRow row = sheet.GetRow(i);
                if (row == null) continue;
                for (int j = 0; j < row.LastCellNum; j++)
                {
                    ICell cell = row.GetCell(j);
                    if (cell != null && cell.CellType == CellType.Numeric && cell.NumericCellValue == 0)
                    {
                        cell.SetCellValue("");
                    }
                }
            }
            // FileMode.Create truncates any existing file at tpath before the workbook is written
            // there, and that same path is returned.
            using (FileStream stream = new FileStream(tpath, FileMode.Create, FileAccess.Write))
            {
                workbook.Write(stream, false);
            }
            return tpath;

        }
        /// <summary>
        /// Counts records aged 7 to 15 into a three-row table, with row 2 as the column total, and
        /// writes it to sheet rows 4 to 6, columns 1 to 12. The heading row gets xiang and nian,
        /// then "--", then nian + 1.
        /// </summary>
        public string 残疾毕业儿童统计(string tpath)
        {
            XSSFWorkbook workbook = ExcelHelperBase.SheetCopy(sheetName, tpath, "");
            ISheet sheet = workbook.GetSheet(sheetName);
            sheet.GetRow(2).GetCell(0).SetCellValue(xiang);
            sheet.GetRow(2).GetCell(5).SetCellValue(nian.ToString()+"--"+(nian+1).ToString());
            // Loads once the records with fixed residence "是", a change field that is empty or
            // contains "增加", year nian, a village in cun, age 7 to 15 and 残疾 "c02". Only the four
            // fields the counts use are kept, and all counting below runs in memory on this list.
            var list = db.Queryable<AncardModel>().Where(z => z.是否固定户口 == "是" && (z.户口变动情况 == null || z.户口变动情况.Contains("增加") || z.户口变动情况 == "") && z.数据库年份 == nian && cun.Contains(z.落户村) && z.周岁 <= 15 && z.周岁 >= 7 && z.残疾 == "c02").Select(x => new { x.周岁, x.文化程度, x.学区, x.就读学校 }).ToList();
            // The three rows are added before any column exists, so every cell created by a later
            // Columns.Add starts as DBNull; the sums below therefore treat DBNull as 0.
            DataTable tableOne = new DataTable();
            tableOne.Rows.Add();
            tableOne.Rows.Add();
            tableOne.Rows.Add();

            List<string> wenhua = new List<string>(["011", "012", "013", "014"]);
            List<int> heji = new List<int>([0, 0]);
            // Ages 7 to 12 occupy columns 0 to 5 (age - 7) and "12合计" takes column 6, so ages 13
            // to 15 use age - 6 for columns 7 to 9; "15合计" is column 10 and "合计" column 11, and
            // each sheet column is one more.
            for (int age = 7; age <= 12; age++)
            {
                tableOne.Columns.Add(age.ToString());
                // Row 0 counts children of this age whose 学区 and 就读学校 are both null or empty and
                // whose 文化程度 is "010".
                tableOne.Rows[0][age - 7] = list.Where(x => { if (x.周岁 == age) { if ((x.学区 == null || x.学区 == "")) { if (x.文化程度 == "010") { if ((x.就读学校 == null || x.就读学校 == "")) { return true; } } } } return false; }).Count();
                heji[0] += (tableOne.Rows[0][age - 7] == DBNull.Value) ? 0 : tableOne.Rows[0][age - 7].ObjToInt(); //三项合计计算
                // Row two matches either a code in wenhua with a missing area or school, or an
                // area containing C, D or E with education 08 and a non-null school.
                tableOne.Rows[1][age - 7] = list.Where(x => { if (x.周岁 == age) { if ((wenhua.Contains(x.文化程度) && ((x.学区 == null || x.学区 == "") || (x.就读学校 == null || x.就读学校 == "")) || (x.学区 != null && (x.学区.Contains("C") || x.学区.Contains("D") || x.学区.Contains("E"))) && x.文化程度 == "08" && x.就读学校 != null)) { return true; } } return false; }).Count();
                heji[1] += (tableOne.Rows[1][age - 7] == DBNull.Value) ? 0 : tableOne.Rows[1][age - 7].ObjToInt();
            }
            tableOne.Columns.Add("12合计");
            tableOne.Rows[0]["12合计"] = heji[0];
            tableOne.Rows[1]["12合计"] = heji[1];

            // heji is reset so the second subtotal covers ages 13 to 15 only.
            heji = [0, 0];
            for (int age = 13; age <= 15; age++)
            {
                tableOne.Columns.Add(age.ToString());
                tableOne.Rows[0][age - 6] = list.Where(x => { if (x.周岁 == age) { if ((x.学区 == null || x.学区 == "")) { if (x.文化程度 == "010") { if ((x.就读学校 == null || x.就读学校 == "")) { return true; } } } } return false; }).Count();
                heji[0] += (tableOne.Rows[0][age - 6] == DBNull.Value) ? 0 : tableOne.Rows[0][age - 6].ObjToInt();
                tableOne.Rows[1][age - 6] = list.Where(x => { if (x.周岁 == age) { if ((wenhua.Contains(x.文化程度) && ((x.学区 == null || x.学区 == "") || (x.就读学校 == null || x.就读学校 == "")) || (x.学区 != null && (x.学区.Contains("C") || x.学区.Contains("D") || x.学区.Contains("E"))) && x.文化程度 == "08" && x.就读学校 != null)) { return true; } } return false; }).Count();
                heji[1] += (tableOne.Rows[1][age - 6] == DBNull.Value) ? 0 : tableOne.Rows[1][age - 6].ObjToInt();
            }
            tableOne.Columns.Add("15合计");
            tableOne.Rows[0]["15合计"] = heji[0];
            tableOne.Rows[1]["15合计"] = heji[1];

            tableOne.Columns.Add("合计");
            // Row 2 becomes each column's sum over all three rows; row 2 is still DBNull while
            // being summed, so it adds 0 and the result is row 0 plus row 1. Every "合计" cell is
            // still DBNull here, giving 0 until the next loop.
            for (int i = 0; i < tableOne.Columns.Count; i++)
            {
                int allsum = 0;
                for (int j = 0; j < tableOne.Rows.Count; j++)
                {
                    allsum += tableOne.Rows[j][i] == DBNull.Value ? 0 : Convert.ToInt32(tableOne.Rows[j][i]);
                }
                tableOne.Rows[2][i] = allsum;
            }
            // Sets "合计", the last column, per row to "12合计" plus "15合計"; e.g. subtotals 3 and 2
            // give 5. Row 2's subtotals are column sums, so its total matches rows 0 and 1
            // combined.
            for (int i = 0; i < tableOne.Rows.Count; i++)
            {
                tableOne.Rows[i][tableOne.Columns.Count - 1] = Convert.ToInt32(tableOne.Rows[i]["12合计"]) + Convert.ToInt32(tableOne.Rows[i]["15合计"]);
            }


            // Each zero count is set back to DBNull in the table before the cell is written to
            // sheet rows 4 to 6 through ObjToInt.
            for (int i = 0; i < tableOne.Rows.Count; i++)
            {
                for (int j = 0; j < tableOne.Columns.Count; j++)
                {
                    if (tableOne.Rows[i][j].ObjToInt() == 0)
                    {
                        tableOne.Rows[i][j] = DBNull.Value;
                    }
                    sheet.GetRow(i + 4).GetCell(j + 1).SetCellValue(tableOne.Rows[i][j].ObjToInt());
                }
            }

            using (FileStream stream = new FileStream(tpath, FileMode.Create, FileAccess.Write))
            {
                workbook.Write(stream, false);
            }
            return tpath;
        }
        /// <summary>
        /// Counts, for each age 7 to 15, records whose 学区 contains 'A' (row 0) or 'B' (row 1), adds
        /// the "12合计", "15合计" and "合计" subtotals and a column total in row 2, writes the table to
        /// sheet rows 4 to 6, columns 1 to 12, then blanks zero cells.
        /// </summary>
        public string 残疾在校就读儿童统计(string tpath)
        {
            XSSFWorkbook workbook = ExcelHelperBase.SheetCopy(sheetName, tpath, "");
            DataTable tableOne = new DataTable();

            ISheet sheet = workbook.GetSheet(sheetName);
            // The rows are created before the columns, so every cell starts as DBNull; row 2 stays
            // empty until the column sums fill it.
            DataRow[] cc = new DataRow[3];
            for (int i = 0; i < cc.Length; i++)
            {
                cc[i] = tableOne.NewRow();
                tableOne.Rows.Add(cc[i]);
            }

            // The column order fixes the sheet layout: index j goes to sheet column j + 1, so
            // "12合计" at index 6 lands in column 7 and "合计" at index 11 in column 12.
            List<string> nianji = new List<string>(["7", "8", "9", "10", "11", "12", "12合计", "13", "14", "15", "15合计", "合计"]);
            foreach (string item in nianji)
            {
                tableOne.Columns.Add(item, typeof(double));
            }
            sheet.GetRow(2).GetCell(0).SetCellValue(xiang);
            sheet.GetRow(2).GetCell(4).SetCellValue(nian.ToString() + "--" + (nian + 1).ToString());
            // Same filter as the count above, but whole records are loaded.
            var list = db.Queryable<AncardModel>().Where(z => z.是否固定户口 == "是" && (z.户口变动情况 == null || z.户口变动情况.Contains("增加") || z.户口变动情况 == "") && z.数据库年份 == nian && cun.Contains(z.落户村) && z.周岁 <= 15 && z.周岁 >= 7 && z.残疾 == "c02").ToList();
            int hejiyou = 0, hejitong = 0;
            // When age reaches 13, the running sums for ages 7 to 12 are stored in "12合计" and
            // reset, so after the loop they hold ages 13 to 15 only and go to "15合计". A record
            // with a null 学区 counts in neither row, and one whose 学区 contains both 'A' and 'B'
            // counts in both.
            for (int age = 7; age < 16; age++)
            {

                if (age == 13)
                {
                    tableOne.Rows[0]["12合计"] = hejiyou;
                    tableOne.Rows[1]["12合计"] = hejitong;
                    hejiyou = 0;
                    hejitong = 0;
                }
                tableOne.Rows[0][age.ToString()] = list.Where(x => { return x.周岁 == age && x.学区 != null && x.学区.Contains('A'); }).Count();
                hejiyou += tableOne.Rows[0][age.ToString()].ObjToInt();
                tableOne.Rows[1][age.ToString()] = list.Where(x => { return x.周岁 == age && x.学区 != null && x.学区.Contains('B'); }).Count();
                hejitong += tableOne.Rows[1][age.ToString()].ObjToInt();
            }
            tableOne.Rows[0]["15合计"] = hejiyou;
            tableOne.Rows[1]["15合计"] = hejitong;


            // Replaces each DBNull with 0 while summing each column of rows 0 to 2 into the last
            // row; row 2 adds 0 because it is still empty, so e.g. 4 and 1 give 5.
            for (int i = 0; i < tableOne.Columns.Count; i++)
            {
                int allsum = 0;
                for (int j = 0; j < tableOne.Rows.Count; j++)
                {
                    if (tableOne.Rows[j][i] == DBNull.Value)
                    {
                        tableOne.Rows[j][i] = 0;
                    }
                    allsum += Convert.ToInt32(tableOne.Rows[j][i]);
                }
                tableOne.Rows[tableOne.Rows.Count - 1][i] = allsum;
            }
            // "合计" is recomputed per row from the two subtotals, replacing the 0 the column pass
            // left in it.
            for (int i = 0; i < tableOne.Rows.Count; i++)
            {
                tableOne.Rows[i][tableOne.Columns.Count - 1] = Convert.ToInt32(tableOne.Rows[i]["12合计"]) + Convert.ToInt32(tableOne.Rows[i]["15合计"]);
            }
            for (int i = 0; i < tableOne.Rows.Count; i++)
            {
                for (int j = 0; j < tableOne.Columns.Count; j++)
                {
                    if (tableOne.Rows[i][j] == DBNull.Value)
                    {
                        tableOne.Rows[i][j] = 0;
                    }
                    sheet.GetRow(i + 4).GetCell(j + 1).SetCellValue(Convert.ToDouble(tableOne.Rows[i][j]));
                }
            }
            // After the values are written, every numeric zero in the sheet, template cells
            // included, becomes an empty string so it shows blank. The inclusive bounds visit
            // every row and one index past the last cell, where GetCell yields null and the cell
            // is skipped.
            for (int rowIndex = 0; rowIndex <= sheet.LastRowNum; rowIndex++)
            {
                IRow row = sheet.GetRow(rowIndex);
                if (row == null) continue;
                for (int cellIndex = 0; cellIndex <= row.LastCellNum; cellIndex++)
                {
                    ICell cell = row.GetCell(cellIndex);
                    if (cell != null && cell.CellType == CellType.Numeric && cell.NumericCellValue == 0)
                    {
                        cell.SetCellValue("");
                    }
                }
            }
            using (FileStream stream = new FileStream(tpath, FileMode.Create, FileAccess.Write))
            {
                workbook.Write(stream, false);
            }
            return tpath;
        }
    }
}
