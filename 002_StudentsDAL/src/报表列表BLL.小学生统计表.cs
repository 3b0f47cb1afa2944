/*
 * Fills a primary-school statistics sheet. It copies a template sheet into a workbook at tpath and
 * loads the matching AncardModel records once. It counts those records into a 12-row grid of age
 * bands by category, then adds row and column totals and a difference column. Finally it writes
 * the grid into the sheet and saves the file. Rows 0 to 10 are age bands and row 11 holds column
 * totals, and every column pair holds an all count followed by a female-only count, which the
 * total loops rely on.
 */
using MiniExcelLibs;
using NPOI.SS.UserModel;
using NPOI.Util;
using NPOI.XSSF.UserModel;
using SqlSugar;
using StudentsDAL.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using static System.Net.Mime.MediaTypeNames;
namespace StudentsDAL
{
    public partial class 报表列表BLL
    {
        // tpath 存储路径
        public string 小学生统计表(string tpath)
        {

            // SheetCopy returns the workbook in which the sheet named by sheetName is looked up.
            // Every cell write below goes to that sheet, and nothing reaches disk until the final
            // Write.
            var workbook = ExcelHelperBase.SheetCopy(sheetName, tpath);
            DataTable dataTable = new DataTable();

            //获取表格
            var sheet = workbook.GetSheet(sheetName);
            // Twelve rows: index 0 is age 6 and under, 1 to 9 are ages 7 to 15 (row = age - 6), 10
            // is 16 and over, and 11 holds the column totals filled later. Rows are added before
            // any column exists, so every cell starts as DBNull until it is assigned.
            DataRow[] rows = new DataRow[12];
            // 对数组中的每个元素创建新DataRow，调用NewRow（）方法创建新行，并通过add（）方法将该行添加到DataTable中。
            for (int i = 0; i < rows.Length; i++)
            {
                rows[i] = dataTable.NewRow();
                dataTable.Rows.Add(rows[i]);
            }

            // 定义表头，并通过for循环将表头添加到DataTable中。
            List<string> list1 = new List<string>{
                "残疾儿童",
                "残疾儿童女",
                "从本地",
                "从本地女",
                "转村就读",
                 "转村就读女",
                "县市内",
                "县市内女",
                "其他县",
                "其他县女",
                "其他地区",
                "其他地区女",
                "总人数",
                "总人数女",
                "一年级",
                "一年级女",
                "二年级",
                "二年级女",
                "三年级",
                "三年级女",
                "四年级",
                "四年级女",
                "五年级",
                "五年级女",
                "六年级",
                "六年级女",
                "合计",
                "合计女",
            };
            int number = 0;
            foreach (var item in list1)
            {
                // The running index is appended to each header so names stay unique and can be
                // used later. For example 总人数 at index 12 becomes 总人数12 and 合计女 at index 27
                // becomes 合计女27. After the loop number is 28, which names the extra 误差 column.
                dataTable.Columns.Add(item + number, typeof(double));
                number += 1;
            }

            // Header row at sheet index 1: cell 2 gets xiang and cell 9 gets the year span built
            // from nian and nian + 1.
            var row2 = sheet.GetRow(1);
            row2.GetCell(2).SetCellValue(xiang);
            row2.GetCell(9).SetCellValue(nian + "--" + (nian + 1));

            // The database query runs only here, and all counts below are LINQ over this in-memory
            // list. A record is kept if 户口变动情况 is empty, null or contains 增加, the year is nian,
            // 就读学校 is in A, age is at most 25, and 备注 is empty or not in lkgh.
            var tableResult = db.Queryable<AncardModel>().Where(z =>
                                                          (z.户口变动情况 == null || z.户口变动情况.Contains("增加") || z.户口变动情况 == "")
                                                          && z.数据库年份 == nian && A.Contains(z.就读学校)
                                                          && z.周岁 <= 25
                                                          && (!lkgh.Contains(z.备注) || (z.备注 == null || z.备注 == ""))).ToList();


            //残疾适龄儿童情况
            dataTable.Rows[0][0] = tableResult.Where(x => (x.周岁 <= 6) && (x.学区.Contains('A')) && (x.残疾 == "c02")).Count();//残疾儿童
            dataTable.Rows[0][1] = tableResult.Where(x => (x.周岁 <= 6) && (x.性别 == "女") && (x.学区.Contains('A')) && (x.残疾 == "c02")).Count();//残疾儿童
            // Ages 7 to 15 map to rows 1 to 9. Columns 0 and 1 count only records whose 残疾 is c02
            // and whose 学区 contains the letter A, which also matches A1 to A4.
            for (int age = 7; age < 16; age++)
            {
                dataTable.Rows[age - 6][0] = tableResult.Where(x => (x.周岁 == age) && (x.学区.Contains('A')) && (x.残疾 == "c02")).Count();
                dataTable.Rows[age - 6][1] = tableResult.Where(x => (x.周岁 == age) && (x.性别 == "女") && (x.学区.Contains('A')) && (x.残疾 == "c02")).Count();
            }
            dataTable.Rows[10][0] = tableResult.Where(x => (x.周岁 >= 16) && (x.学区.Contains('A')) && (x.残疾 == "c02")).Count();//残疾儿童
            dataTable.Rows[10][1] = tableResult.Where(x => (x.周岁 >= 16) && (x.性别 == "女") && (x.学区.Contains('A')) && (x.残疾 == "c02")).Count();//残疾儿童

            //言同适龄儿童情况
            int col = 2;
            int row = 0;
            // Each value is split on the comma into the 学区 codes it accepts, and a repeat such as
            // A2,A2 just gives one code. 本地 and 转村 both take A and A1 with 是否固定户口 equal to 是 and
            // differ only on whether 落户村 is in cun. The other three keys take records whose 是否固定户口
            // is 否.
            Dictionary<string, string> dict1 = new Dictionary<string, string> {
                { "本地", "A,A1" },
                { "转村", "A,A1" },
                { "乡外县内", "A2,A2" },
                { "县外", "A3,A3" },
                { "其他地区", "A4,A4" }
             };
            foreach (KeyValuePair<string, string> item in dict1)
            {
                string[] array = item.Value.Split(",");
                // row restarts at 0 for each entry, and the same 11-row walk as the disability
                // block fills this entry's column pair. Only records with an empty or null 残疾 are
                // counted here.
                row = 0;
                // Here row is the DataTable row (age band) and col is the column.
                dataTable.Rows[row][col] = tableResult.Where(x => (x.周岁 <= 6) &&
                 array.Contains(x.学区) && (x.残疾 == "" || x.残疾 == null))
                .WhereIF(item.Key == "本地", x => (x.是否固定户口 == "是" && cun.Contains(x.落户村)))
                .WhereIF(item.Key != "本地" && item.Key != "转村", x => (x.是否固定户口 == "否"))
                .WhereIF(item.Key == "转村", x => (x.是否固定户口 == "是" && !cun.Contains(x.落户村))).Count();
                dataTable.Rows[row][col + 1] = tableResult.Where(x => (x.周岁 <= 6) && (x.性别 == "女") &&
                array.Contains(x.学区) && (x.残疾 == "" || x.残疾 == null))
                .WhereIF(item.Key == "本地", x => (x.是否固定户口 == "是" && cun.Contains(x.落户村)))
                .WhereIF(item.Key != "本地" && item.Key != "转村", x => (x.是否固定户口 == "否"))
                .WhereIF(item.Key == "转村", x => (x.是否固定户口 == "是" && !cun.Contains(x.落户村))).Count();
                row++;

                for (int age = 7; age < 16; age++)
                {
                    dataTable.Rows[row][col] = tableResult.Where(x => (x.周岁 == age) && array.Contains(x.学区) && (x.残疾 == "" || x.残疾 == null))
                        .WhereIF(item.Key == "本地", x => (x.是否固定户口 == "是" && cun.Contains(x.落户村)))
                        .WhereIF(item.Key != "本地" && item.Key != "转村", x => (x.是否固定户口 == "否"))
                        .WhereIF(item.Key == "转村", x => (x.是否固定户口 == "是" && !cun.Contains(x.落户村))).Count();
                    dataTable.Rows[row][col + 1] = tableResult.Where(x => (x.周岁 == age) && (x.性别 == "女") && array.Contains(x.学区) && (x.残疾 == "" || x.残疾 == null))
                        .WhereIF(item.Key == "本地", x => (x.是否固定户口 == "是" && cun.Contains(x.落户村)))
                        .WhereIF(item.Key != "本地" && item.Key != "转村", x => (x.是否固定户口 == "否"))
                        .WhereIF(item.Key == "转村", x => (x.是否固定户口 == "是" && !cun.Contains(x.落户村))).Count();
                    row++;
                }
                dataTable.Rows[row][col] = tableResult.Where(x => (x.周岁 >= 16) && array.Contains(x.学区) && (x.残疾 == "" || x.残疾 == null))
                    .WhereIF(item.Key == "本地", x => (x.是否固定户口 == "是" && cun.Contains(x.落户村)))
                    .WhereIF(item.Key != "本地" && item.Key != "转村", x => (x.是否固定户口 == "否"))
                    .WhereIF(item.Key == "转村", x => (x.是否固定户口 == "是" && !cun.Contains(x.落户村))).Count();
                dataTable.Rows[row][col + 1] = tableResult.Where(x => (x.周岁 >= 16) && (x.性别 == "女") && array.Contains(x.学区) && (x.残疾 == "" || x.残疾 == null))
                    .WhereIF(item.Key == "本地", x => (x.是否固定户口 == "是" && cun.Contains(x.落户村)))
                    .WhereIF(item.Key != "本地" && item.Key != "转村", x => (x.是否固定户口 == "否"))
                    .WhereIF(item.Key == "转村", x => (x.是否固定户口 == "是" && !cun.Contains(x.落户村))).Count();
                // Moving two columns per entry places the pairs at 2-3, 4-5, 6-7, 8-9 and 10-11 in
                // the order the entries are enumerated. This matches 从本地, 转村就读, 县市内, 其他县 and 其他地区
                // in the headers.
                col += 2;
            }

            //实际就读情况
            col = 14;
            // Grade counts take any 学区 in this list and do not filter on 残疾, so a disabled child
            // is counted here as well as in columns 0 and 1.
            List<string> list3 = new List<string> { "A", "A1", "A2", "A3", "A4" };

            // Grades 1 to 6 fill column pairs 14-15 up to 24-25. 年级 is compared as text, so a
            // record needs 年级 equal to "1" through "6".
            for (int grade = 1; grade < 7; grade++)
            {
                row = 0;
                dataTable.Rows[row][col] = tableResult.Where(x => (x.周岁 <= 6) && (list3.Contains(x.学区)) && (x.年级 == grade.ToString())).Count();
                dataTable.Rows[row][col + 1] = tableResult.Where(x => (x.周岁 <= 6) && (x.性别 == "女") && (list3.Contains(x.学区)) && (x.年级 == grade.ToString())).Count();
                row++;
                for (int age = 7; age < 16; age++)
                {
                    dataTable.Rows[row][col] = tableResult.Where(x => (x.周岁 == age) && (list3.Contains(x.学区)) && (x.年级 == (grade.ToString()))).Count();
                    dataTable.Rows[row][col + 1] = tableResult.Where(x => (x.周岁 == age) && (x.性别 == "女") && (list3.Contains(x.学区)) && (x.年级 == (grade.ToString()))).Count();
                    row++;
                }
                dataTable.Rows[row][col] = tableResult.Where(x => (x.周岁 >= 16) && (list3.Contains(x.学区)) && (x.年级 == (grade.ToString()))).Count();
                dataTable.Rows[row][col + 1] = tableResult.Where(x => (x.周岁 >= 16) && (x.性别 == "女") && (list3.Contains(x.学区)) && (x.年级 == (grade.ToString()))).Count();
                col += 2;
            }

            //计算总计
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                int sum1 = 0;
                // Even columns 0 to 10 are the all counts of the six categories and odd columns 1
                // to 11 their female counts. A DBNull cell is first set to 0 so the conversion
                // does not throw, which also zeroes row 11 before the column totals run.
                for (int j = 0; j < 12; j += 2)
                {
                    if (dataTable.Rows[i][j] == DBNull.Value)
                        dataTable.Rows[i][j] = 0;
                    sum1 += Convert.ToInt32(dataTable.Rows[i][j]);
                }
                dataTable.Rows[i]["总人数12"] = sum1;
                sum1 = 0;
                for (int j = 1; j < 12; j += 2)
                {
                    if (dataTable.Rows[i][j] == DBNull.Value)
                        dataTable.Rows[i][j] = 0;
                    sum1 += Convert.ToInt32(dataTable.Rows[i][j]);
                }
                dataTable.Rows[i]["总人数女13"] = sum1;
            }
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                int sum1 = 0;
                // Columns.Count is 28 at this point, so the bound of 26 stops before the 合计 pair
                // itself. Even columns 14 to 24 give 合计26 and odd columns 15 to 25 give 合计女27.
                for (int j = 14; j < dataTable.Columns.Count - 2; j += 2)
                {
                    if (dataTable.Rows[i][j] == DBNull.Value)
                        dataTable.Rows[i][j] = 0;
                    sum1 += Convert.ToInt32(dataTable.Rows[i][j]);
                }
                dataTable.Rows[i]["合计26"] = sum1;
                sum1 = 0;
                for (int j = 15; j < dataTable.Columns.Count - 2; j += 2)
                {
                    if (dataTable.Rows[i][j] == DBNull.Value)
                        dataTable.Rows[i][j] = 0;
                    sum1 += Convert.ToInt32(dataTable.Rows[i][j]);
                }
                dataTable.Rows[i]["合计女27"] = sum1;
            }

            for (int i = 0; i < dataTable.Columns.Count; i++)
            {
                int sum2 = 0;
                // Each column, including the 总人数 and 合计 pairs, is summed over rows 0 to 10 into
                // row 11. Rows.Count - 1 keeps the totals row out of its own sum.
                for (int j = 0; j < dataTable.Rows.Count - 1; j++)
                {
                    if (dataTable.Rows[j][i] == DBNull.Value)
                        dataTable.Rows[j][i] = 0;
                    sum2 += Convert.ToInt32(dataTable.Rows[j][i]);
                }
                dataTable.Rows[11][i] = sum2;
            }

            //误差
            dataTable.Columns.Add("误差" + number, typeof(double));
            // The 误差 column, named 误差28 because number ended at 28, is added after the totals so
            // it is never summed. Each row holds 总人数12 minus 合计26; for example, 10 children
            // counted by category and 9 by grade give 1. Row 11 gets the difference of the two
            // totals.
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                dataTable.Rows[i]["误差28"] = Convert.ToDouble(dataTable.Rows[i]["总人数12"]) - Convert.ToDouble(dataTable.Rows[i]["合计26"]);
            }

            //填入
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    if (dataTable.Rows[i][j] == DBNull.Value)
                        dataTable.Rows[i][j] = 0;
                    // Grid cell [i, j] goes to sheet row i + 4 and cell j + 1, so the 12 rows land
                    // on sheet rows 4 to 15 and the 29 columns on cells 1 to 29. The template must
                    // already contain these rows and cells.
                    sheet.GetRow(i + 4).GetCell(j + 1).SetCellValue(Convert.ToDouble(dataTable.Rows[i][j]));
                }
            }
            //0转换成空字符串
            for (int i = 0; i <= sheet.LastRowNum; i++)
            {
                // The whole sheet is swept, not just the written block, so any numeric zero in the
                // template also becomes an empty text cell. Rows that do not exist are skipped.
                IRow row1 = sheet.GetRow(i);
                if (row1 == null) continue;
                // LastCellNum is one past the last cell, so the final GetCell can return null,
                // which the null check covers.
                for (int j = 0; j <= row1.LastCellNum; j++)
                {
                    ICell cell = row1.GetCell(j);
                    if (cell != null && cell.CellType == CellType.Numeric && cell.NumericCellValue == 0)
                    {
                        cell.SetCellValue("");

                    }
                }
            }

            // FileMode.Create overwrites tpath with the filled workbook, and the stream is closed
            // when the using block ends.
            using (var fs = new FileStream(tpath, FileMode.Create, FileAccess.Write))
            {
                workbook.Write(fs, false);
            }
            // Returns the same path it was given, which now holds the written report.
            return tpath;
        }
    }
}
