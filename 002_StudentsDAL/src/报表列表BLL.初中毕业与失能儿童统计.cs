/*
 * Builds two Excel age-band reports from resident records for the report year: one counts
 * junior-middle-school graduates and the other counts children with a given disability value. Each
 * public method fixes an age range and calls a shared private routine. That routine copies the
 * sheet named by sheetName into a workbook for tpath, writes the header, queries db and counts
 * residents per age into a two-row DataTable whose last column is the total. The table is copied
 * into the sheet, every numeric zero on the sheet is blanked, and the workbook overwrites tpath,
 * which is returned. Both routines read the fields sheetName, xiang, nian, cun and db.
 */
using StudentsDAL.Models;
using MiniExcelLibs;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using SqlSugar;
using SqlSugar.Extensions;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace StudentsDAL
{
    public partial class 报表列表BLL
    {
        public string 十三到十五初中毕业统计(string tpath) => 初中毕业统计(tpath, 13, 15);
        public string 十五初中毕业统计(string tpath) => 初中毕业统计(tpath, 15, 15);
        public string 十七初中毕业统计(string tpath) => 初中毕业统计(tpath, 17, 17);
        /// <summary>
        /// Row 0 of the table holds all residents per age and row 1 holds girls. An age goes to
        /// column age minus 起岁, so with 13 to 15 an age of 14 lands in column 1, and the last
        /// column takes the totals. This relies on 年龄列 giving one entry per age plus one more for
        /// the total.
        /// </summary>
        private string 初中毕业统计(string tpath, int 起岁, int 止岁)
        {
            XSSFWorkbook wb = ExcelHelperBase.SheetCopy(sheetName, tpath, "");
            DataTable dt = new DataTable();
            ISheet sheet = wb.GetSheet(sheetName);

            // Both rows must exist before any cell can be set by index below.
            for (int i = 0; i < 2; i++)
            {
                DataRow dataRow = dt.NewRow(); dt.Rows.Add(dataRow);
            }
            List<string> lie = 年龄列(起岁, 止岁);
            var p = 0;
            foreach (var item in lie)
            {
                // The index suffix keeps column names unique ("130", "141", "152", "合计3"). Columns
                // 0 to 2 hold ages 13 to 15, and column 3 holds the total (for the 13 to 15 band).
                dt.Columns.Add(item + p, typeof(double));
                p++;
            }
            // Header row index 1 gets xiang in cell 0 and, in cell 2, nian followed by "--" and
            // nian plus one.
            sheet.GetRow(1).GetCell(0).SetCellValue(xiang);
            sheet.GetRow(1).GetCell(2).SetCellValue(nian + "--" + (nian + 1));

            // Once the columns exist the list is not needed for them, so it is reused to hold the
            // schooling codes the query matches against 文化程度.
            lie.Clear();
            lie.Add("011");
            lie.Add("012");
            lie.Add("013");
            lie.Add("014");
            
            // Residents counted must have a fixed household, a change entry that is empty or
            // contains 增加, the report year, a village in cun, no disability, one of the listed
            // schooling codes, a district containing C, D or E, and an age from 起岁 to 止岁.
            var ss = db.Queryable<AncardModel>().Where(z => z.是否固定户口 == "是" && ((z.户口变动情况 == null) || z.户口变动情况.Contains("增加") || (z.户口变动情况 == ("")))
                           && z.数据库年份 == nian && cun.Contains(z.落户村) && (z.残疾 == null || z.残疾 == "") && lie.Contains(z.文化程度) && (z.学区.Contains('C') || z.学区.Contains('D') || z.学区.Contains('E')) && z.周岁 >= 起岁 && z.周岁 <= 止岁).ToList();
            // 合计 sums all residents and 女合计 sums girls across the ages. For example, counts of 3, 5
            // and 2 give 10.
            var 合计 = 0; var 女合计 = 0;
            // ToList ran the query once, so each per-age count below filters the in-memory list
            // rather than querying again.
            for (int age = 起岁; age <= 止岁; age++)
            {
                {
                    dt.Rows[0][age - 起岁] = ss.Where(x => x.周岁 == age).Count();
                    合计 += (dt.Rows[0][age - 起岁]).ObjToInt();
                    dt.Rows[1][age - 起岁] = ss.Where(x => x.周岁 == age && x.性别 == "女").Count();
                    女合计 += (dt.Rows[1][age - 起岁]).ObjToInt();
                }
            }
            // Totals go in the last column, which stays to the right of the age columns whatever
            // the band width.
            dt.Rows[0][dt.Columns.Count - 1] = 合计;
            dt.Rows[1][dt.Columns.Count - 1] = 女合计;

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    if (dt.Rows[i][j] == DBNull.Value)
                    {
                        dt.Rows[i][j] = 0;
                    }
                    sheet.GetRow(i + 4).GetCell(j + 1).SetCellValue(Convert.ToDouble(dt.Rows[i][j]));
                }
            }

            //清除"0"值
            for (int i = 0; i <= sheet.LastRowNum; i++)
            {
                // Scans every row of the sheet, not only the written ones, so template cells
                // holding numeric zero are blanked too, each becoming an empty string cell. The
                // null checks skip missing rows and cells.
                IRow row = sheet.GetRow(i);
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


            // FileMode.Create truncates any existing file at tpath, so the built workbook replaces
            // it. Passing false to Write leaves the stream for the using block to close.
            using (FileStream stream = new FileStream(tpath, FileMode.Create, FileAccess.Write))
            {
                wb.Write(stream, false);
            }
            return tpath;
        }
        public string 十三到十五失能儿童统计(string tpath) => 失能儿童统计(tpath, 13, 15);
        public string 七到十二失能儿童统计(string tpath) => 失能儿童统计(tpath, 7, 12);
        /// <summary>
        /// Uses the same layout as the graduate routine, but the query has no schooling, district
        /// or disability filter. The disability value "s01" is applied in memory while counting.
        /// </summary>
        private string 失能儿童统计(string tpath, int 起岁, int 止岁)
        {
            XSSFWorkbook wb = ExcelHelperBase.SheetCopy(sheetName, tpath, "");
            DataTable dt = new DataTable();
            ISheet sheet = wb.GetSheet(sheetName);

            for (int i = 0; i < 2; i++)
            {
                DataRow dataRow = dt.NewRow(); dt.Rows.Add(dataRow);
            }
            var lie = 年龄列(起岁, 止岁);
            var p = 0;
            foreach (var item in lie)
            {
                dt.Columns.Add(item + p, typeof(double));
                p++;
            }
            sheet.GetRow(1).GetCell(0).SetCellValue(xiang);
            sheet.GetRow(1).GetCell(2).SetCellValue(nian + "--" + (nian + 1));

            var ss = db.Queryable<AncardModel>().Where(z => z.是否固定户口 == "是" && ((z.户口变动情况 == null) || z.户口变动情况.Contains("增加") || (z.户口变动情况 == ("")))
                           && z.数据库年份 == nian && z.周岁 >= 起岁 && z.周岁 <= 止岁 && cun.Contains(z.落户村)).ToList();
            var 合计 = 0; var 女合计 = 0;
            for (int age = 起岁; age <= 止岁; age++)
            {
                // Only records whose 残疾 equals "s01" count. Girls are a subset with 性别 "女", so row
                // 1 never exceeds row 0 for an age.
                dt.Rows[0][age - 起岁] = ss.Where(x => x.周岁 == age && x.残疾 == "s01").Count();
                合计 += (dt.Rows[0][age - 起岁]).ObjToInt();
                dt.Rows[1][age - 起岁] = ss.Where(x => x.周岁 == age && x.残疾 == "s01" && x.性别 == "女").Count();
                女合计 += (dt.Rows[1][age - 起岁]).ObjToInt();
            }
            dt.Rows[0][dt.Columns.Count - 1] = 合计;
            dt.Rows[1][dt.Columns.Count - 1] = 女合计;

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    if (dt.Rows[i][j] == DBNull.Value)
                    {
                        dt.Rows[i][j] = 0;
                    }
                    sheet.GetRow(i + 4).GetCell(j + 1).SetCellValue(Convert.ToDouble(dt.Rows[i][j]));
                }
            }

            //清除"0"值
            for (int i = 0; i <= sheet.LastRowNum; i++)
            {
                IRow row = sheet.GetRow(i);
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


            using (FileStream stream = new FileStream(tpath, FileMode.Create, FileAccess.Write))
            {
                wb.Write(stream, false);
            }
            return tpath;
        }
    }
}
