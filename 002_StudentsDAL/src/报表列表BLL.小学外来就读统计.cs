/*
 * Builds a primary-school report of out-of-area enrolment and saves it back to tpath. It copies a
 * template sheet into the workbook at tpath, loads the filtered student records for year nian
 * once, and counts them into a 10-row, 12-column DataTable. The counts are split by group pair
 * (everyone, then girls only) and by age bucket. Column totals go into the last two rows before
 * the per-row 合计 column is computed, so the last two rows also carry grand totals. The table is
 * then copied cell by cell into the sheet.
 */
using Masuit.Tools;
using Masuit.Tools.Files;
using MiniExcelLibs;
using NPOI.SS.Formula;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using SqlSugar;
using SqlSugar.Extensions;
using StudentsDAL.Models;
using System.Data;


namespace StudentsDAL
{
    public partial class 报表列表BLL
    {
        /// <summary>
        /// Remark values that drop a record from the query: a record whose 备注 equals one of these
        /// strings is excluded, while null or empty remarks are kept.
        /// </summary>
        private readonly string[] lkgh14 = { "（离开高寿区二村）", "（离开高寿区七村）", "（已离开高寿区八村永安村组）", "（已离开高寿镇城东村建桥六组）" };

        /// <summary>
        /// Relies on instance state set before the call: sheetName, xiang, nian, A (the school
        /// names counted), cun (villages excluded from the fixed-household group) and db.
        /// </summary>
        public string 小学外来就读统计(string tpath)
        {
            XSSFWorkbook workbook = ExcelHelperBase.SheetCopy(this.sheetName, tpath, "");
            DataTable dt = new();
            ISheet Sheet = workbook.GetSheet(this.sheetName);
            // Rows are added before the columns exist, so every cell starts as DBNull until
            // filled; the total loops below turn any remaining DBNull into 0.
            DataRow[] dr = new DataRow[10];
            for (int i = 0; i < dr.Length; i++)
            {
                dr[i] = dt.NewRow();
                dt.Rows.Add(dr[i]);
            }
            // Column 0 is age 6 and under, columns 1–9 are ages 7–15, column 10 is 16 and over,
            // and column 11 is the row total.
            List<string> col = new List<string>(12) { "6岁以下", "7", "8", "9", "10", "11", "12", "13", "14", "15", "16以上", "合计" };
            foreach (string item in col)
            {
                dt.Columns.Add(item, typeof(double));
            };
            Sheet.GetRow(1).GetCell(0).SetCellValue(this.xiang);
            ICell cell = Sheet.GetRow(1).GetCell(5);
            // For nian 2023 this cell shows "2023--2024".
            cell.SetCellValue(this.nian + "--" + (this.nian + 1));
            //基本班数据
            List<AncardModel> list = db.Queryable<AncardModel>().Where(z => (z.户口变动情况 == null || z.户口变动情况.Contains("增加") || z.户口变动情况 == "") && z.数据库年份 == this.nian && z.周岁 <= 25 && this.A.Contains(z.就读学校) && (!this.lkgh14.Contains(z.备注) || (z.备注 == null || z.备注 == ""))).ToList();
            // list holds year-nian records aged 25 or under at schools in A, with a change status
            // that is empty or contains "增加". l indexes row pairs: rows 0/1 are district A2, 2/3
            // are A3 and 4/5 are A4, all three with a non-fixed household. Rows 6/7 are districts
            // A or A1 with a fixed household and a 落户村 outside cun. The even row counts everyone
            // and the odd row counts girls only; rows 8/9 are left for totals.
            int l = 0;
            //固定户口外来
            dt.Rows[l][0] = list.Where(x => x.周岁 <= 6 && x.学区 == "A2" && x.是否固定户口 == "否").Count();
            dt.Rows[l + 1][0] = list.Where(x => x.周岁 <= 6 && x.性别 == "女" && x.学区 == "A2" && x.是否固定户口 == "否").Count();

            l += 2;
            dt.Rows[l][0] = list.Where(x => x.周岁 <= 6 && x.学区 == "A3" && x.是否固定户口 == "否").Count();
            dt.Rows[l + 1][0] = list.Where(x => x.周岁 <= 6 && x.性别 == "女" && x.学区 == "A3" && x.是否固定户口 == "否").Count();

            l += 2;
            dt.Rows[l][0] = list.Where(x => x.周岁 <= 6 && x.学区 == "A4" && x.是否固定户口 == "否").Count();
            dt.Rows[l + 1][0] = list.Where(x => x.周岁 <= 6 && x.性别 == "女" && x.学区 == "A4" && x.是否固定户口 == "否").Count();

            l += 2;
            dt.Rows[l][0] = list.Where(x => x.周岁 <= 6 && (x.学区 == "A" || x.学区 == "A1") && x.是否固定户口 == "是" && !this.cun.Contains(x.落户村)).Count();
            dt.Rows[l + 1][0] = list.Where(x => x.周岁 <= 6 && x.性别 == "女" && (x.学区 == "A" || x.学区 == "A1") && x.是否固定户口 == "是" && !this.cun.Contains(x.落户村)).Count();
            // i is the exact age, and column i - 6 maps age 7 to column 1 and age 15 to column 9.
            for (int i = 7; i < 16; i++)
            {
                l = 0;
                dt.Rows[l][i - 6] = list.Where(x => x.周岁 == i && x.学区 == "A2" && x.是否固定户口 == "否").Count();
                dt.Rows[l + 1][i - 6] = list.Where(x => x.周岁 == i && x.性别 == "女" && x.学区 == "A2" && x.是否固定户口 == "否").Count();

                l += 2;
                dt.Rows[l][i - 6] = list.Where(x => x.周岁 == i && x.学区 == "A3" && x.是否固定户口 == "否").Count();
                dt.Rows[l + 1][i - 6] = list.Where(x => x.周岁 == i && x.性别 == "女" && x.学区 == "A3" && x.是否固定户口 == "否").Count();

                l += 2;
                dt.Rows[l][i - 6] = list.Where(x => x.周岁 == i && x.学区 == "A4" && x.是否固定户口 == "否").Count();
                dt.Rows[l + 1][i - 6] = list.Where(x => x.周岁 == i && x.性别 == "女" && x.学区 == "A4" && x.是否固定户口 == "否").Count();

                l += 2;
                dt.Rows[l][i - 6] = list.Where(x => x.周岁 == i && (x.学区 == "A" || x.学区 == "A1") && x.是否固定户口 == "是" && !this.cun.Contains(x.落户村)).Count();
                dt.Rows[l + 1][i - 6] = list.Where(x => x.周岁 == i && x.性别 == "女" && (x.学区 == "A" || x.学区 == "A1") && x.是否固定户口 == "是" && !this.cun.Contains(x.落户村)).Count();
            }
            l = 0;
            dt.Rows[l]["16以上"] = list.Where(x => x.周岁 >= 16 && x.学区 == "A2" && x.是否固定户口 == "否").Count();
            dt.Rows[l + 1]["16以上"] = list.Where(x => x.周岁 >= 16 && x.性别 == "女" && x.学区 == "A2" && x.是否固定户口 == "否").Count();

            l += 2;
            dt.Rows[l]["16以上"] = list.Where(x => x.周岁 >= 16 && x.学区 == "A3" && x.是否固定户口 == "否").Count();
            dt.Rows[l + 1]["16以上"] = list.Where(x => x.周岁 >= 16 && x.性别 == "女" && x.学区 == "A3" && x.是否固定户口 == "否").Count();

            l += 2;
            dt.Rows[l]["16以上"] = list.Where(x => x.周岁 >= 16 && x.学区 == "A4" && x.是否固定户口 == "否").Count();
            dt.Rows[l + 1]["16以上"] = list.Where(x => x.周岁 >= 16 && x.性别 == "女" && x.学区 == "A4" && x.是否固定户口 == "否").Count();

            l += 2;
            dt.Rows[l]["16以上"] = list.Where(x => x.周岁 >= 16 && (x.学区 == "A" || x.学区 == "A1") && x.是否固定户口 == "是" && !this.cun.Contains(x.落户村)).Count();
            dt.Rows[l + 1]["16以上"] = list.Where(x => x.周岁 >= 16 && x.性别 == "女" && (x.学区 == "A" || x.学区 == "A1") && x.是否固定户口 == "是" && !this.cun.Contains(x.落户村)).Count();
            // For each column, row 8 sums the even rows 0,2,4,6 and row 9 sums the odd rows
            // 1,3,5,7. For example, counts 4,2,1,3 give 10. The bound Count - 2 keeps the total
            // rows out of their own sums.
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                decimal d = 0;
                for (int j = 0; j < dt.Rows.Count - 2; j += 2)
                {
                    if (dt.Rows[j][i] == DBNull.Value)
                    {
                        dt.Rows[j][i] = 0;
                    }
                    d += dt.Rows[j][i].ObjToDecimal();
                }
                dt.Rows[dt.Rows.Count - 2][i] = d;
                d = 0;
                for (int j = 1; j < dt.Rows.Count - 2; j += 2)
                {
                    if (dt.Rows[j][i] == DBNull.Value)
                    {
                        dt.Rows[j][i] = 0;
                    }
                    d += dt.Rows[j][i].ObjToDecimal();
                }
                dt.Rows[dt.Rows.Count - 2 + 1][i] = d;
            }

            // Runs after the column totals, so rows 8 and 9 also get a 合计, giving the grand
            // totals. The column-11 values written by the previous loop are replaced here.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                decimal d = 0;
                for (int j = 0; j < dt.Columns.Count - 1; j++)
                {
                    if (dt.Rows[i][j] == DBNull.Value)
                    {
                        dt.Rows[i][j] = 0;
                    }
                    d += dt.Rows[i][j].ObjToDecimal();
                }
                dt.Rows[i][dt.Columns.Count - 1] = d;
            }
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    if (dt.Rows[i][j] == DBNull.Value)
                    {
                        dt.Rows[i][j] = 0;
                    }
                    // Table row i lands on sheet row i + 3 and column j on sheet column j + 2, so
                    // the template needs rows 3–12 with cells 2–13 already present.
                    Sheet.GetRow(i + 3).GetCell(j + 2).SetCellValue(double.Parse(dt.Rows[i][j].ToString()));
                }
            }

            // FileMode.Create truncates tpath, so the finished workbook replaces the file it was
            // built from. The returned path is the one passed in.
            using (FileStream transferFileStream = new FileStream(tpath, FileMode.Create, FileAccess.Write))
            {
                workbook.Write(transferFileStream, false);
            }
            return tpath;

        }
    }
}
