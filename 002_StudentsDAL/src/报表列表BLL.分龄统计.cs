/*
 * Builds per-age statistics for one band of ages and writes them into an Excel template sheet,
 * using the class's shared sheetName, db, nian and cun. 七到十二统计 and 十三到十五统计 both call 分龄统计, which
 * copies the template sheet and loads the matching records once. It then fills an in-memory
 * DataTable with a boy row and a girl row per age, plus two total rows. Each row gets counts, two
 * ratio columns and a balance column. The totals are summed by row parity and their ratios
 * recomputed, then every cell is copied into the sheet and the workbook replaces the template
 * file.
 */
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using StudentsDAL.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using static StudentsDAL.Tools;

namespace StudentsDAL
{
    public partial class 报表列表BLL
    {
        /// <summary>
        /// Thirty-one three-character codes; a record whose 备注 equals any of them is excluded by
        /// the query in 分龄统计.
        /// </summary>
        private readonly string[] lkgh10 = "001,002,003,004,005,006,007,008,009,010,011,012,013,014,015,016,017,018,019,020,021,022,023,024,025,026,027,028,029,030,031".Split(',');
        /// <summary>
        /// Ages 13 to 15 give 3 ages, so 8 table rows with the totals in rows 6 and 7. Returns the
        /// path of the overwritten template.
        /// </summary>
        public string 十三到十五统计(string tpath) => 分龄统计(tpath, 13, 15);
        /// <summary>
        /// Ages 7 to 12 give 6 ages, so 14 table rows with the totals in rows 12 and 13.
        /// </summary>
        public string 七到十二统计(string tpath) => 分龄统计(tpath, 7, 12);
        /// <summary>
        /// Same table for ages 起岁 to 止岁: two rows per age, then the boy and girl totals in the
        /// last two rows (合计行 and 合计行 + 1).
        /// </summary>
        private string 分龄统计(string tpath, int 起岁, int 止岁)
        {
            // The copied workbook is the one that is filled in and later saved over tpath.
            XSSFWorkbook output = ExcelHelperBase.SheetCopy(sheetName, tpath, "");
            DataTable dt = new DataTable();
            NPOI.SS.UserModel.ISheet sheet = output.GetSheet(sheetName);
            // Each age takes one row per sex, and one extra pair is reserved for the totals. For
            // 13 to 15 that is (15 - 13 + 2) * 2 = 8 rows.
            DataRow[] rows = new DataRow[(止岁 - 起岁 + 2) * 2];
            int 合计行 = rows.Length - 2;
            // The rows must exist before any column is added, because every cell below is
            // written by index and starts as DBNull.
            for (int r = 0; r < rows.Length; r++)
            {
                rows[r] = dt.NewRow();
                dt.Rows.Add(rows[r]);
            }
            // Every cell index used below is a position in this list (0 = 总数 up to 20 = 误差).
            // Adding, removing or reordering names therefore shifts every computed column and the
            // sheet column it lands in. Some names differ only by a leading space, which keeps
            // them distinct as DataTable column names. Because the columns are typed double, the
            // decimal ratios stored in column 19 are converted to double.
            var columns = new List<string> { "总数", " 失能", " 残疾人总数", "入学残疾", "失学人数", "残疾入学率", "正常儿童", "学前班就读", "本校初中就读", "转村 就读", "在市区 就读", "在地县 就读", " 在村 就读", " 转村 就读", " 在市区 就读", " 在地县 就读", "未入学文盲", "小学毕业", "初中毕业", "入学率", "误差" };
            foreach (string name in columns)
            {
                dt.Columns.Add(name, typeof(double));
            }
            // Only people with 是 in 是否固定户口 are kept. 户口变动情况 must be null, empty or contain 增加. 备注
            // must not be one of the lkgh10 codes. The year, the village list and an age of 起岁 to
            // 止岁 inclusive must also match. 周岁 is shifted so that 起岁 reads as 13: the per-age
            // rows below (age - 13 + m, age - 12 + m) then fit every band.
            var ancards = db.Queryable<AncardModel>().Where(x => x.是否固定户口 == "是" && (x.户口变动情况 == null || x.户口变动情况.Contains("增加") || x.户口变动情况 == "") && (!lkgh10.Contains(x.备注) || x.备注 == null || x.备注=="") && x.数据库年份 == nian && cun.Contains(x.落户村) && x.周岁 >= 起岁 && x.周岁 <= 止岁)
                .Select(x => new { x.周岁, x.性别, x.残疾, x.学区, x.就读学校, x.文化程度 });
            // Materialises the query, then shifts ages in memory. For 7 to 12, a 7-year-old
            // becomes 13 and a 12-year-old becomes 18, so the loop below runs over ages 13 to 18.
            var list = ancards.ToList().Select(x => new { 周岁 = x.周岁 - 起岁 + 13, x.性别, x.残疾, x.学区, x.就读学校, x.文化程度 }).ToList();
            // m counts the ages already done, so age - 13 + m equals 2 * (age - 13). Each age gets
            // an even row for boys and the next odd row for girls; for age 14, m is 1, giving rows
            // 2 and 3.
            int m = 0;
            for (var age = 13; age <= 止岁 - 起岁 + 13; age++)
            {
                // Column 0 counts everyone of that age and sex. The later columns narrow the same
                // group by exact string matches on 残疾, 学区, 就读学校 or 文化程度.
                dt.Rows[age - 13 + m][0] = list.Where(x => x.周岁 == age && x.性别 == "男").Count();
                dt.Rows[age - 12 + m][0] = list.Where(x => x.周岁 == age && x.性别 == "女").Count();

                dt.Rows[age - 13 + m][1] = list.Where(x => x.周岁 == age && x.性别 == "男" && x.残疾 == "是").Count();
                dt.Rows[age - 12 + m][1] = list.Where(x => x.周岁 == age && x.性别 == "女" && x.残疾 == "是").Count();

                // Column 2 counts the six named categories, while column 1 counts only the value
                // 是, so the two never overlap.
                dt.Rows[age - 13 + m][2] = list.Where(x => x.周岁 == age && x.性别 == "男" && (x.残疾 == "视力" || x.残疾 == "听力" || x.残疾 == "肢体" || x.残疾 == "智力" || x.残疾 == "精神" || x.残疾 == "多重")).Count();
                dt.Rows[age - 12 + m][2] = list.Where(x => x.周岁 == age && x.性别 == "女" && (x.残疾 == "视力" || x.残疾 == "听力" || x.残疾 == "肢体" || x.残疾 == "智力" || x.残疾 == "精神" || x.残疾 == "多重")).Count();

                dt.Rows[age - 13 + m][3] = list.Where(x => x.周岁 == age && x.性别 == "男" && x.残疾 == "视力").Count();
                dt.Rows[age - 12 + m][3] = list.Where(x => x.周岁 == age && x.性别 == "女" && x.残疾 == "视力").Count();

                dt.Rows[age - 13 + m][4] = list.Where(x => x.周岁 == age && x.性别 == "男" && x.残疾 == "听力").Count();
                dt.Rows[age - 12 + m][4] = list.Where(x => x.周岁 == age && x.性别 == "女" && x.残疾 == "听力").Count();

                // Column 5 is column 3 divided by column 2, and stays DBNull when column 2 is 0.
                // For example, 1 视力 out of 4 gives 0.25. The counts are read back from the row as
                // text.
                if (((ParseInteger.ParseInt(dt.Rows[age - 13 + m][2].ToString(), 0)) != 0))
                {
                    dt.Rows[age - 13 + m][5] = (double)ParseInteger.ParseInt(dt.Rows[age - 13 + m][3].ToString(), 0) / ParseInteger.ParseInt(dt.Rows[age - 13 + m][2].ToString(), 0);
                }
                if (((ParseInteger.ParseInt(dt.Rows[age - 12 + m][2].ToString(), 0)) != 0))
                {
                    dt.Rows[age - 12 + m][5] = (double)ParseInteger.ParseInt(dt.Rows[age - 12 + m][3].ToString(), 0) / ParseInteger.ParseInt(dt.Rows[age - 12 + m][2].ToString(), 0);
                }

                dt.Rows[age - 13 + m][6] = list.Where(x => x.周岁 == age && x.性别 == "男" && x.学区 == "正常儿童").Count();
                dt.Rows[age - 12 + m][6] = list.Where(x => x.周岁 == age && x.性别 == "女" && x.学区 == "正常儿童").Count();

                list.Where(x => x.周岁 == age && x.性别 == "男" && x.就读学校 == "A4").Count();
                dt.Rows[age - 13 + m][7] = list.Where(x => x.周岁 == age && x.性别 == "男" && x.文化程度 == "学前班").Count();
                dt.Rows[age - 12 + m][7] = list.Where(x => x.周岁 == age && x.性别 == "女" && x.文化程度 == "学前班").Count();

                // filter is reused. Columns 8 and 9 test {A, A1} against 就读学校 and 学区, and later
                // new lists replace it for columns 11 to 15.
                var filter = new List<string> { "A", "A1" };
                dt.Rows[age - 13 + m][8] = list.Where(x => x.周岁 == age && x.性别 == "男" && filter.Contains(x.就读学校)).Count();
                dt.Rows[age - 12 + m][8] = list.Where(x => x.周岁 == age && x.性别 == "女" && filter.Contains(x.就读学校)).Count();

                dt.Rows[age - 13 + m][9] = list.Where(x => x.周岁 == age && x.性别 == "男" && filter.Contains(x.学区)).Count();
                dt.Rows[age - 12 + m][9] = list.Where(x => x.周岁 == age && x.性别 == "女" && filter.Contains(x.学区)).Count();

                dt.Rows[age - 13 + m][10] = list.Where(x => x.周岁 == age && x.性别 == "男" && A.Contains(x.就读学校)).Count();
                dt.Rows[age - 12 + m][10] = list.Where(x => x.周岁 == age && x.性别 == "女" && A.Contains(x.就读学校)).Count();

                filter.Clear();
                filter = new List<string> { "A3", "A4" };
                dt.Rows[age - 13 + m][11] = list.Where(x => x.周岁 == age && x.性别 == "男" && filter.Contains(x.就读学校)).Count();
                dt.Rows[age - 12 + m][11] = list.Where(x => x.周岁 == age && x.性别 == "女" && filter.Contains(x.就读学校)).Count();

                filter.Clear();
                filter = new List<string> { "B", "B1" };
                dt.Rows[age - 13 + m][12] = list.Where(x => x.周岁 == age && x.性别 == "男" && filter.Contains(x.就读学校)).Count();
                dt.Rows[age - 12 + m][12] = list.Where(x => x.周岁 == age && x.性别 == "女" && filter.Contains(x.就读学校)).Count();

                dt.Rows[age - 13 + m][13] = list.Where(x => x.周岁 == age && x.性别 == "男" && filter.Contains(x.学区)).Count();
                dt.Rows[age - 12 + m][13] = list.Where(x => x.周岁 == age && x.性别 == "女" && filter.Contains(x.学区)).Count();

                dt.Rows[age - 13 + m][14] = list.Where(x => x.周岁 == age && x.性别 == "男" && B.Contains(x.就读学校)).Count();
                dt.Rows[age - 12 + m][14] = list.Where(x => x.周岁 == age && x.性别 == "女" && B.Contains(x.就读学校)).Count();

                filter.Clear();
                filter = new List<string> { "B3", "B4" };
                dt.Rows[age - 13 + m][15] = list.Where(x => x.周岁 == age && x.性别 == "男" && filter.Contains(x.就读学校)).Count();
                dt.Rows[age - 12 + m][15] = list.Where(x => x.周岁 == age && x.性别 == "女" && filter.Contains(x.就读学校)).Count();

                dt.Rows[age - 13 + m][16] = list.Where(x => x.周岁 == age && x.性别 == "男" && x.文化程度 == "文盲").Count();
                dt.Rows[age - 12 + m][16] = list.Where(x => x.周岁 == age && x.性别 == "女" && x.文化程度 == "文盲").Count();

                dt.Rows[age - 13 + m][17] = list.Where(x => x.周岁 == age && x.性别 == "男" && x.文化程度 == "小学").Count();
                dt.Rows[age - 12 + m][17] = list.Where(x => x.周岁 == age && x.性别 == "女" && x.文化程度 == "小学").Count();

                // Clear empties the {B3, B4} list, so column 18 matches only the four 学区 codes
                // added here.
                filter.Clear();
                filter.Add("011");
                filter.Add("012");
                filter.Add("013");
                filter.Add("014");
                dt.Rows[age - 13 + m][18] = list.Where(x => x.周岁 == age && x.性别 == "男" && filter.Contains(x.学区)).Count();
                dt.Rows[age - 12 + m][18] = list.Where(x => x.周岁 == age && x.性别 == "女" && filter.Contains(x.学区)).Count();

                // Column 19 is (columns 12 to 15 plus column 18) divided by column 6, computed as
                // decimal. It stays DBNull when column 6 is 0. Example: 2 + 1 + 0 + 1 plus 1, over
                // 10, gives 0.5.
                int dk = 0;
                int dk1 = 0;

                 for (int i = 12; i < 16; i++)
                {
                   
                    // Every cell read here was set above, so none is DBNull, which Convert.ToInt32
                    // would reject with an exception.
                    dk += Convert.ToInt32(dt.Rows[age - 13 + m][i]);
                   
                    dk1 += Convert.ToInt32(dt.Rows[age - 12 + m][i]);
                }

                 dk += ParseInteger.ParseInt(dt.Rows[age - 13 + m][18].ToString(), 0);
                if (Convert.ToInt32(dt.Rows[age - 13 + m][6]) != 0)
                {
                    dt.Rows[age - 13 + m][19] = Convert.ToDecimal(dk) / Convert.ToDecimal(dt.Rows[age - 13 + m][6]);
                }
                dk1 +=  ParseInteger.ParseInt(dt.Rows[age - 12 + m][18].ToString(), 0);
                if (Convert.ToInt32(dt.Rows[age - 12 + m][6]) != 0)
                {
                    dt.Rows[age - 12 + m][19] = Convert.ToDecimal(dk1) / Convert.ToDecimal(dt.Rows[age - 12 + m][6]);
                }
                // dk and dk1 are reset and reused for column 20, this time over the wider range of
                // columns 8 to 15.
                dk =0;
                dk1 = 0;
                for (int i = 8; i <16; i++)
                {
                    dk += Convert.ToInt32(dt.Rows[age - 13 + m][i]);

                    dk1 += Convert.ToInt32(dt.Rows[age - 12 + m][i]);
                }
                // Column 20 is column 0 minus columns 1, 2 and 18 and the sum of columns 8 to 15;
                // columns 16 and 17 are not subtracted. Example: 10 - 1 - 2 - 1 - 5 = 1.
                dt.Rows[age - 13 + m][20] = Convert.ToInt32(dt.Rows[age - 13 + m][0]) - Convert.ToInt32(dt.Rows[age - 13 + m][1]) - Convert.ToInt32(dt.Rows[age - 13 + m][2]) - Convert.ToInt32(dt.Rows[age - 13 + m][18]) - dk;
                dt.Rows[age - 12 + m][20] = Convert.ToInt32(dt.Rows[age - 12 + m][0]) - Convert.ToInt32(dt.Rows[age - 12 + m][1]) - Convert.ToInt32(dt.Rows[age - 12 + m][2]) - Convert.ToInt32(dt.Rows[age - 12 + m][18]) - dk1;
                // m must advance once per age; otherwise the next age's boy row would land on this
                // age's girl row.
                m++;
            }

            // Row parity picks the sex: even rows add into the boy total (合计行) and odd rows into
            // the girl total (合计行 + 1). Those two rows are still DBNull while their own column is
            // summed, so they add 0.
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                var sums = new List<int> { 0, 0 };
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    int n = j % 2;
                    // Per-age ratio cells in columns 5 and 19 are summed here too. They are
                    // rounded to whole numbers by Convert.ToInt32, and DBNull ratios count as 0.
                    // The ratio cells of the total rows are recomputed below only when their
                    // divisor is not 0.
                    int p = dt.Rows[j][i] == DBNull.Value ? 0 : Convert.ToInt32(dt.Rows[j][i]);
                    sums[n] += p;
                }
                dt.Rows[合计行][i] = sums[0];
                dt.Rows[合计行 + 1][i] = sums[1];
            }

            // Recomputes column 5 for both total rows from the summed counts, replacing the summed
            // per-age ratios.
            if (((ParseInteger.ParseInt(dt.Rows[合计行][2].ToString(), 0)) != 0))
            {
                dt.Rows[合计行][5] = (double)ParseInteger.ParseInt(dt.Rows[合计行][3].ToString(), 0) / ParseInteger.ParseInt(dt.Rows[合计行][2].ToString(), 0);
            }
            if (((ParseInteger.ParseInt(dt.Rows[合计行 + 1][2].ToString(), 0)) != 0))
            {
                dt.Rows[合计行 + 1][5] = (double)ParseInteger.ParseInt(dt.Rows[合计行 + 1][3].ToString(), 0) / ParseInteger.ParseInt(dt.Rows[合计行 + 1][2].ToString(), 0);
            }
            var dk2 = 0;
            var dk3 = 0;
            // As on the per-age rows, the total rows use columns 12 to 15 plus column 18 as the
            // numerator for column 19.
            for (int i = 12; i < 16; i++)
            {
              
                dk2 += Convert.ToInt32(dt.Rows[合计行][i]);

               
                 dk3 += Convert.ToInt32(dt.Rows[合计行 + 1][i]);

            }
            // The totals loop has set every total cell, so column 18 can be read with
            // Convert.ToInt32 without a DBNull check.
            dk2 += Convert.ToInt32(dt.Rows[合计行][18]);
            dk3 += Convert.ToInt32(dt.Rows[合计行 + 1][18]);
            if (Convert.ToInt32(dt.Rows[合计行][6]) != 0)
            {
                dt.Rows[合计行][19] = Convert.ToDecimal(dk2) / Convert.ToDecimal(dt.Rows[合计行][6]);
            }
            if (Convert.ToInt32(dt.Rows[合计行 + 1][6]) != 0)
            {
                dt.Rows[合计行 + 1][19] = Convert.ToDecimal(dk3) / Convert.ToDecimal(dt.Rows[合计行 + 1][6]);
            }

            // The only cells still DBNull here are per-age ratios whose divisor was 0; they are
            // written as 0.
            for (int h = 0; h < dt.Rows.Count; h++)
            {
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    if (dt.Rows[h][j] == DBNull.Value)
                    {
                        dt.Rows[h][j] = 0;
                    }

                    // Table row h goes to sheet row h + 10 and column j to cell j + 2, both
                    // zero-based, so writing starts at row 11, column C. NPOI's GetRow and GetCell
                    // return null for rows or cells the template never created, so the template
                    // must already contain them.
                    sheet.GetRow(h + 10).GetCell(j + 2).SetCellValue(Convert.ToDouble(dt.Rows[h][j]));

                }
            }

            // The workbook built from the template is written over that same file.
            using (FileStream fs = new FileStream(tpath, FileMode.Create, FileAccess.Write))
            {
                output.Write(fs, false);
            }
            // The returned path is the same tpath that was passed in.
            return tpath;
        }

    }
}
