/*
 * Fills one statistical report sheet in an Excel workbook with head counts taken from a SQLite
 * database through SqlSugar, choosing the sheet by the report name xm. Each branch gets a workbook
 * from ExcelHelperBase.SheetCopy and builds a DataTable of numbers in memory. It then copies that
 * table into a fixed block of rows and columns of the sheet named xm and writes the whole workbook
 * over tpath. Counts come from Ancard, filtered by school (xuexiao) and database year (nf, or nf1
 * for the year before); the 3040 reports also count 学生变动情况 rows in a date window. Most branches
 * hand their queries to GetCount with one shared parameter object; two build their tables through
 * Banshuqingkuang.
 */
using Masuit.Tools;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using SqlSugar;
using StudentsDAL;
using System;
using System.Data;
using System.IO;

namespace StudentsDAL
{
    /// <summary>
    /// 统计报表
    /// </summary>
    public partial class 报表列表BLL
    {
        /// <summary>
        /// jd is only checked for null and is not read otherwise. xuexiao and nf end up as SQL
        /// parameters, xm picks the branch and names the sheet, and tpath is both given to
        /// SheetCopy and overwritten with the finished workbook. Nothing is returned; the result is
        /// the file at tpath.
        /// </summary>
        public static void 统计报表(string jd, string xuexiao, string xm, string nf, string tpath)
        {
            // A null jd goes to the else branch and throws ArgumentNullException before any
            // database or file work starts.
            if (jd != null)
            {
                string sql;
                // This client is used directly only by the 教基2105_幼儿园 branch; every other branch
                // passes SQL text and pars to GetCount or Banshuqingkuang.
                SqlSugarClient db = Sugar.Sqlite();
                // One anonymous object serves as the parameter set for every GetCount call, so
                // each query may use @xx, @nf and @nf1 in any mix. A null school becomes an empty
                // string. nf1 is the year before, e.g. nf "2024" gives nf1 = 2023, used for
                // prior-year figures such as the previous top grade.
                var pars = new { xx = xuexiao ?? "", nf = nf ?? "", nf1 = nf.ToInt32() - 1 };
                // When xm is null nothing happens: no workbook is read and tpath is not touched.
                if (xm != null)
                {
                    // Each case label is also the sheet name looked up in the workbook. A name
                    // that matches no case falls through with no query and no write.
                    switch (xm)
                    {
                        case "教基2105_幼儿园":
                            // The workbook comes from SheetCopy, called with the report name, the
                            // output path and an empty string. The same book and sh variables are
                            // reassigned by every later branch.
                            XSSFWorkbook book = ExcelHelperBase.SheetCopy(xm, tpath, "");//取表
                            // NPOI returns null when no sheet has this name, and the write loop
                            // below would then throw on GetRow.
                            ISheet sh = book.GetSheet(xm);
                            // The column names double as 年级 values in the SQL below, so they must
                            // match the grade text stored in Ancard. 合计 holds the row total.
                            DataTable dt4 = new DataTable();
                            foreach (string s in new string[] { "合计", "托班", "小班", "中班", "大班", "混合班" })
                            {
                                dt4.Columns.Add(s);
                            }
                            // Eight rows: row 0 counts distinct classes per grade, and rows 1–7
                            // count classes by size band (see the band checks below).
                            for (int i = 0; i < 8; i++)
                            {
                                dt4.Rows.Add();
                            }
                            // New DataRow cells are DBNull, and Convert.ToInt32 on DBNull throws.
                            // Setting every cell to 0 first lets the increment and sum steps read
                            // them safely.
                            foreach (DataRow row in dt4.Rows)
                            {
                                foreach (DataColumn column in dt4.Columns)
                                {
                                    row[column] = 0;
                                }
                            }
                            // The loop also visits column 0, so 合计 is queried as if it were a
                            // grade. Whatever lands in column 0 is replaced by the row sums
                            // computed afterwards.
                            for (int i = 0; i < dt4.Columns.Count; i++)
                            {
                                // Lists the distinct class names of one grade for the school and
                                // year. Each name then gets its own head count.
                                sql = "select DISTINCT 班级 From Ancard where 年级=@nj and 就读学校=@xx and 数据库年份=@nf";
                                DataTable dtbj = db.Ado.GetDataTable(sql, new SugarParameter("@nj", dt4.Columns[i].ColumnName), new SugarParameter("@xx", xuexiao ?? ""), new SugarParameter("@nf", nf ?? ""));
                                if (dtbj != null || dtbj.Rows.Count < 1)
                                {
                                    // Row 0 of this grade's column gets the number of distinct
                                    // classes found.
                                    dt4.Rows[0][i] = dtbj.Rows.Count;
                                    foreach (DataRow row in dtbj.Rows)
                                    {
                                        // Counts the students of one class. The grade, class,
                                        // school and year all come from bound SugarParameters.
                                        sql = "select  count(1) From Ancard where 年级=@nj and 班级=@bj and 就读学校=@xx and 数据库年份=@nf ";
                                        int count = db.Ado.GetInt(sql, new SugarParameter("@nj", dt4.Columns[i].ColumnName), new SugarParameter("@bj", row[0].ToString()), new SugarParameter("@xx", xuexiao ?? ""), new SugarParameter("@nf", nf ?? ""));
                                        // Each class lands in exactly one band by head count: 1–20
                                        // → row 1, 21–25 → row 2, 26–30 → row 3, 31–35 → row 4,
                                        // 36–40 → row 5, 41–45 → row 6, over 45 → row 7. A count
                                        // of 0 matches no band. For example, a class of 28
                                        // satisfies 25 < 28 ≤ 30 and adds 1 to row 3, while a
                                        // class of exactly 20 goes to row 1.
                                        if (count <= 20 && 0 < count) dt4.Rows[1][i] = Convert.ToInt32(dt4.Rows[1][i]) + 1;
                                        if (count <= 25 && 20 < count) dt4.Rows[2][i] = Convert.ToInt32(dt4.Rows[2][i]) + 1;
                                        if (count <= 30 && 25 < count) dt4.Rows[3][i] = Convert.ToInt32(dt4.Rows[3][i]) + 1;
                                        if (count <= 35 && 30 < count) dt4.Rows[4][i] = Convert.ToInt32(dt4.Rows[4][i].ToString()) + 1;
                                        if (count <= 40 && 35 < count) dt4.Rows[5][i] = Convert.ToInt32(dt4.Rows[5][i]) + 1;
                                        if (count <= 45 && 40 < count) dt4.Rows[6][i] = Convert.ToInt32(dt4.Rows[6][i]) + 1;
                                        if (count > 45) dt4.Rows[7][i] = Convert.ToInt32(dt4.Rows[7][i]) + 1;
                                    }
                                }
                            }
                            // Column 0 of each row becomes the sum of columns 1 onward. For
                            // example, row 0 with 托班 2, 小班 3, 中班 3, 大班 4 and 混合班 0 gets 合计 = 12.
                            for (int i = 0; i < dt4.Rows.Count; i++)
                            {
                                int sum = 0;
                                for (int j = 1; j < dt4.Columns.Count; j++)
                                {
                                    sum += Convert.ToInt32(dt4.Rows[i][j]);
                                }
                                dt4.Rows[i][0] = sum;
                            }
                            //写数据到Row行(设置方位置)
                            for (int i = 0; i < dt4.Rows.Count; i++)
                            {
                                for (int j = 0; j < dt4.Columns.Count; j++)
                                {
                                    // Table cell [i][j] goes to zero-based sheet row i+4 and
                                    // column j+2, so the 8×6 table fills rows 4–11 and columns
                                    // 2–7. The template must already contain those rows and cells,
                                    // because GetRow and GetCell return null for missing ones.
                                    sh.GetRow(i + 4).GetCell(j + 2).SetCellValue(Convert.ToDouble(dt4.Rows[i][j]));
                                }
                            }
                            // FileMode.Create truncates tpath, so the file is replaced by the
                            // whole workbook, including any sheets this method did not touch.
                            using (FileStream stream = new FileStream(tpath, FileMode.Create, FileAccess.Write))
                            {
                                book.Write(stream, false);
                            }

                            break;


                        // The rows are the nine filters in sqltj5: all, female, non-Han, 备注
                        // containing 残疾, and age bands ≤2, 3, 4, 5 and ≥6. The 14 columns are
                        // filled by the GetCount calls below.
                        case "教基3111_幼儿园":
                            book = ExcelHelperBase.SheetCopy(xm, tpath, "");//取表
                            sh = book.GetSheet(xm);
                            // The trailing space here keeps the SQL valid when the following
                            // fragments start directly with "and".
                            sql = "select  count(1) From Ancard where 就读学校=@xx ";
                            // One table row is created per entry of this array, so the conditions
                            // and the rows stay in step by index. The first entry adds no filter.
                            string[] sqltj5 = ["  ", " and 性别='女'", " and 民族<>'汉族'", " and 备注 like '%残疾%'", " and 周岁<=2 ", " and 周岁=3"
                                ," and 周岁=4"," and 周岁=5"," and 周岁>=6"];

                            // Columns are named "0" to "13". The integer passed to each GetCount
                            // call below falls in that range.
                            DataTable dt5 = new DataTable();
                            for (int i = 0; i < 14; i++)
                            {
                                dt5.Columns.Add(i.ToString());
                            }
                            for (int i = 0; i < sqltj5.Length; i++)
                            {
                                dt5.Rows.Add();
                            }


                            // Columns 0 and 2 get the same current-year 小班 query. Columns 1, 3, 4
                            // and 5 are not passed to any call in this branch.
                            dt5 = GetCount(sql + "and 数据库年份=@nf and 年级='小班'", dt5, sqltj5, 0, "", pars);
                            dt5 = GetCount(sql + "and 数据库年份=@nf and 年级='小班' ", dt5, sqltj5, 2, "", pars);
                            // Column 6 has no grade filter: it counts the whole school for the
                            // year.
                            dt5 = GetCount(sql + "and 数据库年份=@nf", dt5, sqltj5, 6, "", pars);
                            // Column 7 already filters 性别='女' in its base query and also passes
                            // the same condition as the extra string argument.
                            dt5 = GetCount(sql + "and 数据库年份=@nf and 性别='女'", dt5, sqltj5, 7, " and 性别='女'", pars);
                            // Columns 8–12 take one grade each: 托班, 小班, 中班, 大班, 混合班.
                            dt5 = GetCount(sql + "and 数据库年份=@nf and 年级='托班'", dt5, sqltj5, 8, "", pars);
                            dt5 = GetCount(sql + "and 数据库年份=@nf and 年级='小班'", dt5, sqltj5, 9, "", pars);
                            dt5 = GetCount(sql + "and 数据库年份=@nf and 年级='中班'", dt5, sqltj5, 10, "", pars);
                            dt5 = GetCount(sql + "and 数据库年份=@nf and 年级='大班'", dt5, sqltj5, 11, "", pars);
                            dt5 = GetCount(sql + "and 数据库年份=@nf and 年级='混合班'", dt5, sqltj5, 12, "", pars);
                            // Column 13 uses @nf1, so it counts the prior year's 大班.
                            dt5 = GetCount(sql + "and 数据库年份=@nf1 and 年级='大班'", dt5, sqltj5, 13, "", pars);
                            // Data rows start at sheet row 5 here, one row lower than in the 2105
                            // layout.
                            for (int i = 0; i < dt5.Rows.Count; i++)
                            {
                                for (int j = 0; j < dt5.Columns.Count; j++)
                                {
                                    sh.GetRow(i + 5).GetCell(j + 2).SetCellValue(dt5.Rows[i][j].ToString().ToDouble());
                                }
                            }
                            // After the data is written, the cell at row index 4, column index 6
                            // (one row above the data block) is set to the fixed value 7.
                            sh.GetRow(4).GetCell(6).SetCellValue(7);
                            using (FileStream stream = new FileStream(tpath, FileMode.Create, FileAccess.Write))
                            {
                                book.Write(stream, false);
                            }
                            break;


                        // The rows are all, female and non-Han. There are 17 columns: 0, 2, 8 and
                        // 16 come from Ancard, 3–6 and 10–15 come from 学生变动情况, and 1 and 7 are
                        // computed as subtotals.
                        case "教基3040_幼儿园":
                            book = ExcelHelperBase.SheetCopy(xm, tpath, "");//取表
                            sh = book.GetSheet(xm);
                            sql = "select  count(1) From Ancard where 就读学校=@xx";
                            string[] sqltj1 = [" ", " and 性别='女' ", " and 民族<>'汉族' "];

                            DataTable dt = new DataTable();
                            for (int i = 0; i < 17; i++)
                            {
                                dt.Columns.Add(i.ToString());
                            }
                            for (int i = 0; i < sqltj1.Length; i++)
                            {
                                dt.Rows.Add();
                            }
                            // Column 0 counts the whole school in the prior year. Column 16 below
                            // counts the current year.
                            dt = GetCount(sql + " and 数据库年份=@nf1", dt, sqltj1, 0, "", pars);
                            // Column 2 counts current-year 小班, and column 8 counts prior-year 大班.
                            dt = GetCount(sql + " and 数据库年份=@nf and 年级='小班' ", dt, sqltj1, 2, "", pars);
                            dt = GetCount(sql + " and 数据库年份=@nf1 and 年级='大班' ", dt, sqltj1, 8, "", pars);
                            dt = GetCount(sql + " and 数据库年份=@nf ", dt, sqltj1, 16, "", pars);
                            // The window runs from 1 October of the prior year to 30 September of
                            // nf. For nf "2024": ksrq "2023-10-1" and jzrq "2024-9-30" are parsed
                            // and reformatted as 2023-10-01 and 2024-09-30. Here both bounds are
                            // strict (> and <), while the 小学 and 初级中学 3040 branches use >= and <=.
                            int nfh = nf.ToInt32()-1;
                            string ksrq = $"{nfh}" + "-10-1";
                            string jzrq = $"{nf}" + "-9-30";
                            // The dates are written into the SQL text, so this sql string replaces
                            // the Ancard base query for the calls that follow.
                            sql = $"select count(1) From 学生变动情况 where 变动时间>'{DateTime.Parse(ksrq):yyyy-MM-dd}' and 变动时间<'{DateTime.Parse(jzrq):yyyy-MM-dd}'";
                            // Incoming kinds (复学, 转入, 其他) match on 现学校 and fill columns 3, 4 and
                            // 6.
                            dt = GetCount(sql + " and 变动类型 like '%复学%' and 现学校=@xx ", dt, sqltj1, 3, "", pars);
                            dt = GetCount(sql + " and 变动类型 like '%转入%' and 现学校=@xx ", dt, sqltj1, 4, "", pars);
                            dt = GetCount(sql + " and 变动类型 like '%其他%' and 现学校=@xx ", dt, sqltj1, 6, "", pars);
                            // Outgoing kinds (休学, 退学, 死亡, 转出, 其他) match on 原学校 and fill columns
                            // 10–13 and 15.
                            dt = GetCount(sql + " and 变动类型 like '%休学%' and 原学校=@xx ", dt, sqltj1, 10, "", pars);
                            dt = GetCount(sql + " and 变动类型 like '%退学%' and 原学校=@xx", dt, sqltj1, 11, "", pars);
                            dt = GetCount(sql + " and 变动类型 like '%死亡%' and 原学校=@xx ", dt, sqltj1, 12, "", pars);
                            dt = GetCount(sql + " and 变动类型 like '%转出%' and 原学校=@xx", dt, sqltj1, 13, "", pars);
                            dt = GetCount(sql + " and 变动类型 like '%其他%' and 原学校=@xx", dt, sqltj1, 15, "", pars);
                            // For each row, column 1 = sum of columns 2–6 and column 7 = sum of
                            // columns 8–15. The inner loop stops before column 16 and skips 7.
                            // Cells no call filled, here columns 5, 9 and 14, parse with the
                            // default 0. For example, cells 2–6 holding 30, 1, 2, empty and 1 give
                            // column 1 = 34.
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                int zrzb = 0;
                                int tcsw = 0;
                                for (int j = 2; j < dt.Columns.Count - 1; j++)
                                {
                                    if (j < 7)
                                        zrzb += dt.Rows[i][j].ToString().ToInt32(0);
                                    else if (j > 7)
                                        tcsw += dt.Rows[i][j].ToString().ToInt32(0);
                                }
                                dt.Rows[i][1] = zrzb;
                                dt.Rows[i][7] = tcsw;
                            }
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                for (int j = 0; j < dt.Columns.Count; j++)
                                {
                                    // Data starts at sheet row 6 for the 3040 layout. The 17
                                    // columns land in columns 2–18.
                                    sh.GetRow(i + 6).GetCell(j + 2).SetCellValue(dt.Rows[i][j].ToString().ToDouble(0));
                                }
                            }    
                            using (FileStream stream = new FileStream(tpath, FileMode.Create, FileAccess.Write))
                            {
                                book.Write(stream, false);
                            }
                            
                            break;
                        case "教基3045_幼儿园":
                            book = ExcelHelperBase.SheetCopy(xm, tpath, "");//取表
                            sh = book.GetSheet(xm);
                            sql = "select  count(1) From Ancard where 就读学校=@xx and 数据库年份=@nf";
                            string[] sqltj2 = [" ", " and 性别='女' "];
                            DataTable dt1 = new DataTable();
                            for (int i = 0; i < 9; i++)
                            {
                                dt1.Columns.Add(i.ToString());
                            }
                            for (int i = 0; i < sqltj2.Length; i++)
                            {
                                dt1.Rows.Add();
                            }
                            // Column 7 counts the school for the current year, and column 8 counts
                            // the same students whose 备注 contains 残疾.
                            dt1 = GetCount(sql, dt1, sqltj2, 7, "", pars);
                            dt1 = GetCount(sql + " and 备注 like '%残疾%' ", dt1, sqltj2, 8, "", pars);
                            for (int i = 0; i < dt1.Rows.Count; i++)
                            {
                                for (int j = 0; j < dt1.Columns.Count; j++)
                                {
                                    sh.GetRow(i + 4).GetCell(j + 2).SetCellValue(dt1.Rows[i][j].ToString().ToDouble(0));
                                }
                            }
                            using (FileStream stream = new FileStream(tpath, FileMode.Create, FileAccess.Write))
                            {
                                book.Write(stream, false);
                            }
                            break;


                        // Same layout idea as the 2105 table, but with grades 1–6 plus 混合班, and
                        // eleven zero-filled rows. The table is handed to Banshuqingkuang and
                        // replaced by what it returns.
                        case "教基2106_小学":
                            book = ExcelHelperBase.SheetCopy(xm, tpath, "");//取表
                            sh = book.GetSheet(xm);
                            dt4 = new DataTable();
                            foreach (string s in new string[] { "合计", "1", "2", "3", "4", "5", "6", "混合班" })
                            {
                                dt4.Columns.Add(s);
                            }
                            for (int i = 0; i < 11; i++)
                            {
                                dt4.Rows.Add();
                            }
                            foreach (DataRow row in dt4.Rows)
                            {
                                foreach (DataColumn column in dt4.Columns)
                                {
                                    row[column] = 0;
                                }
                            }
                            // The raw xuexiao is passed here, not the empty-string fallback used
                            // in pars.
                            dt4 = Banshuqingkuang(xuexiao, nf, dt4);

                            // Written from sheet row 4 and column 2, like the 2105 layout.
                            for (int i = 0; i < dt4.Rows.Count; i++)
                            {
                                for (int j = 0; j < dt4.Columns.Count; j++)
                                {
                                    sh.GetRow(i + 4).GetCell(j + 2).SetCellValue(dt4.Rows[i][j].ToString().ToDouble(0));
                                }
                            }
                            using (FileStream stream = new FileStream(tpath, FileMode.Create, FileAccess.Write))
                            {
                                book.Write(stream, false);
                            }
                            break;


                        // Twelve rows from sqltj6 and 15 columns. The 学区 codes A5, A3 and A4 are
                        // compared as literal text.
                        case "教基3112_小学":
                            book = ExcelHelperBase.SheetCopy(xm, tpath, "");//取表
                            sh = book.GetSheet(xm);
                            sql = "select  count(1) From Ancard where 就读学校=@xx ";
                            // Row 3's condition " and 1=2" is never true, so any count built from
                            // it is 0.
                            string[] sqltj6 = [" ", " and 性别='女'", " and 民族<>'汉族'", " and 1=2", " and 是否寄宿生='是'", " and 是否随迁子女='是'"
                                , " and 学区='A5' and 是否随迁子女='是'", " and 学区 in ('A3','A4') and 是否随迁子女='是'", " and 是否进城务工随迁子女='是'"
                                , " and 学区='A5' and 是否进城务工随迁子女='是'", " and 学区 in ('A3','A4') and 是否进城务工随迁子女='是'", " and 是否留守儿童='是'"];

                            DataTable dt6 = new DataTable();
                            for (int i = 0; i < 15; i++)
                            {
                                dt6.Columns.Add(i.ToString());
                            }
                            for (int i = 0; i < sqltj6.Length; i++)
                            {
                                dt6.Rows.Add();
                            }

                            // Column 0 counts prior-year grade 6 and also passes " and 1=2" as the
                            // extra string argument.
                            dt6 = GetCount(sql + "and 数据库年份=@nf1 and 年级='6'", dt6, sqltj6, 0, " and 1=2", pars);
                            // Columns 1 and 5 get the same current-year grade 1 query. Grade is
                            // compared as number 1 here and as text '1' further down.
                            dt6 = GetCount(sql + "and 数据库年份=@nf and 年级=1", dt6, sqltj6, 1, "", pars);
                            dt6 = GetCount(sql + "and 数据库年份=@nf and 年级=1 ", dt6, sqltj6, 5,"", pars);
                            // Column 6 is the whole school for the year. Column 7 is female only,
                            // with the female condition also passed as the extra argument.
                            dt6 = GetCount(sql + "and 数据库年份=@nf", dt6, sqltj6, 6, "", pars);
                            dt6 = GetCount(sql + "and 数据库年份=@nf and 性别='女'", dt6, sqltj6, 7, " and 性别='女'", pars);
                            // Columns 8–13 take grades 1 to 6 in order. Column 14 repeats the
                            // grade 6 query.
                            dt6 = GetCount(sql + "and 数据库年份=@nf and 年级='1'", dt6, sqltj6, 8, "", pars);
                            dt6 = GetCount(sql + "and 数据库年份=@nf and 年级='2'", dt6, sqltj6, 9, "", pars);
                            dt6 = GetCount(sql + "and 数据库年份=@nf and 年级='3'", dt6, sqltj6, 10, "", pars);
                            dt6 = GetCount(sql + "and 数据库年份=@nf and 年级='4'", dt6, sqltj6, 11, "", pars);
                            dt6 = GetCount(sql + "and 数据库年份=@nf and 年级='5'", dt6, sqltj6, 12, "", pars);
                            dt6 = GetCount(sql + "and 数据库年份=@nf and 年级='6'", dt6, sqltj6, 13, "", pars);
                            dt6 = GetCount(sql + "and 数据库年份=@nf and 年级='6'", dt6, sqltj6, 14, "", pars);
                            

                            for (int i = 0; i < dt6.Rows.Count; i++)
                            {
                                for (int j = 0; j < dt6.Columns.Count; j++)
                                {
                                    // Written from sheet row 5 and column 2. The sheet needs 12
                                    // rows and 15 columns of cells in place.
                                    sh.GetRow(i + 5).GetCell(j + 2).SetCellValue(dt6.Rows[i][j].ToString().ToDouble(0));
                                }
                            }
                            using (FileStream stream = new FileStream(tpath, FileMode.Create, FileAccess.Write))
                            {
                                book.Write(stream, false);
                            }
                            break;
                        // The rows are age bands: all, under 6, each age 6–14, and 15 and over (12
                        // entries). There are nine columns.
                        case "教基3113_小学":
                            book = ExcelHelperBase.SheetCopy(xm, tpath, "");//取表
                            sh = book.GetSheet(xm);
                            sql = "select  count(1) From Ancard where 就读学校=@xx and 数据库年份=@nf";
                            string[] sqltj7 = [" ", " and 周岁<6 ", " AND 周岁=6 ", " AND 周岁=7 ", " AND 周岁=8 ", " AND 周岁=9 "
                                , " AND 周岁=10 "," AND 周岁=11 ", " AND 周岁=12 ", " AND 周岁=13 ", " AND 周岁=14 ", " AND 周岁>=15 "];

                            DataTable dt7 = new DataTable();
                            for (int i = 0; i < 9; i++)
                            {
                                dt7.Columns.Add(i.ToString());
                            }
                            for (int i = 0; i < sqltj7.Length; i++)
                            {
                                dt7.Rows.Add();
                            }
                            // Column 0 is grade 1, column 1 is the whole school and column 2 is
                            // female only, all for the current year.
                            dt7 = GetCount(sql + $" AND 年级=1", dt7, sqltj7, 0, "", pars);
                            dt7 = GetCount(sql, dt7, sqltj7, 1, "", pars);
                            dt7 = GetCount(sql + " AND 性别='女' ", dt7, sqltj7, 2, "", pars);
                            // Columns 3–8 map to grades i−2: i = 3 gives 年级=1 and i = 8 gives
                            // 年级=6.
                            for (int i = 3; i < 9; i++)
                            {
                                dt7 = GetCount(sql + $" AND 年级={i-2} ", dt7, sqltj7, i, "", pars);
                            }
                            for (int i = 0; i < dt7.Rows.Count; i++)
                            {
                                for (int j = 0; j < dt7.Columns.Count; j++)
                                {
                                    sh.GetRow(i + 5).GetCell(j + 2).SetCellValue(dt7.Rows[i][j].ToString().ToDouble(0));
                                }
                            }
                            using (FileStream stream = new FileStream(tpath, FileMode.Create, FileAccess.Write))
                            {
                                book.Write(stream, false);
                            }
                            break;
                        // Every query starts from students whose 备注 contains 残疾, so each count in
                        // this report is limited to them. The first filter adds nothing and the
                        // second repeats the base filter.
                        case "教基3114_小学":
                            book = ExcelHelperBase.SheetCopy(xm, tpath, "");//取表
                            sh = book.GetSheet(xm);
                            sql = "select  count(1) From Ancard where 就读学校=@xx  and 备注 like '%残疾%'";                           
                            // The later entries narrow to female, non-Han, boarding, and each 备注
                            // text for a kind of 残疾, giving 12 rows.
                            string[] sqltj8 = [ "",  " and 备注 like '%残疾%'", " and 性别='女' " ," and 民族<>'汉族' ", " and 是否寄宿生='是' ", " and 备注 like '%视力残疾%' "
                                , " and 备注 like '%听力残疾%' ", " and 备注 like '%言语残疾%' ", " and 备注 like '%肢体残疾%' ", " and 备注 like '%智力残疾%' ", " and 备注 like '%精神残疾%' "," and 备注 like '%多重残疾%' "];

                            DataTable dt8 = new DataTable();
                            for (int i = 0; i < 10; i++)
                            {
                                dt8.Columns.Add(i.ToString());
                            }
                            for (int i = 0; i < sqltj8.Length; i++)
                            {
                                dt8.Rows.Add();
                            }
                            // Column 0 is prior-year grade 6, column 1 current grade 1, column 2
                            // the whole current year, and column 3 current-year females.
                            dt8 = GetCount(sql + "and 数据库年份=@nf1 and 年级='6'", dt8, sqltj8, 0, "", pars);
                            dt8 = GetCount(sql + "and 数据库年份=@nf and 年级=1", dt8, sqltj8, 1, "", pars);
                            dt8 = GetCount(sql + "and 数据库年份=@nf", dt8, sqltj8, 2, "", pars);
                            dt8 = GetCount(sql + "and 数据库年份=@nf and 性别='女' ", dt8, sqltj8, 3,"", pars);

                            // Columns 4–9 map to grades i−3: i = 4 gives grade 1 and i = 9 gives
                            // grade 6.
                            for (int i = 4; i < 10; i++)
                            {
                                dt8 = GetCount(sql + $"and 数据库年份=@nf and 年级={i - 3} ", dt8, sqltj8, i, "", pars);
                            }
                            for (int i = 0; i < dt8.Rows.Count; i++)
                            {
                                for (int j = 0; j < dt8.Columns.Count; j++)
                                {
                                    sh.GetRow(i + 5).GetCell(j + 2).SetCellValue(dt8.Rows[i][j].ToString().ToDouble(0));
                                }
                            }
                            using (FileStream stream = new FileStream(tpath, FileMode.Create, FileAccess.Write))
                            {
                                book.Write(stream, false);
                            }
                            break;
                        // Same 17-column layout and subtotal steps as the kindergarten 3040
                        // branch. Grade 1 gives the current intake and prior-year grade 6 the
                        // leavers.
                        case "教基3040_小学":

                            book = ExcelHelperBase.SheetCopy(xm, tpath, "");//取表
                            sh = book.GetSheet(xm);
                            sql = "select  count(1) From Ancard where 就读学校=@xx";
                            string[] sqltj9 = [" ", " and 性别='女' ", " and 民族<>'汉族' "];

                            DataTable dt9 = new DataTable();
                            for (int i = 0; i < 17; i++)
                            {
                                dt9.Columns.Add(i.ToString());
                            }
                            for (int i = 0; i < sqltj9.Length; i++)
                            {
                                dt9.Rows.Add();
                            }
                            dt9 = GetCount(sql + " and 数据库年份=@nf1", dt9, sqltj9, 0, "", pars);
                            dt9 = GetCount(sql + " and 数据库年份=@nf and 年级='1' ", dt9, sqltj9, 2, "", pars);
                            dt9 = GetCount(sql + " and 数据库年份=@nf1 and 年级='6' ", dt9, sqltj9, 8, "", pars);
                            dt9 = GetCount(sql + " and 数据库年份=@nf ", dt9, sqltj9, 16, "", pars);

                            // These reuse the variables declared in the kindergarten 3040 case.
                            // The window is rebuilt from nf before use.
                            nfh = nf.ToInt32() - 1;
                            ksrq = $"{nfh}" + "-10-1";
                            jzrq = $"{nf}" + "-9-30";
                            // Here both bounds are inclusive (>= and <=), so records dated exactly
                            // 1 October or 30 September are counted.
                            sql = $"select count(1) From 学生变动情况 where 变动时间>='{DateTime.Parse(ksrq):yyyy-MM-dd}' and 变动时间<='{DateTime.Parse(jzrq):yyyy-MM-dd}'";
                            dt9 = GetCount(sql + " and 变动类型 like '%复学%' and 现学校=@xx ", dt9, sqltj9, 3, "", pars);
                            dt9 = GetCount(sql + " and 变动类型 like '%转入%' and 现学校=@xx ", dt9, sqltj9, 4, "", pars);
                            dt9 = GetCount(sql + " and 变动类型 like '%其他%' and 现学校=@xx ", dt9, sqltj9, 6, "", pars);
                            dt9 = GetCount(sql + " and 变动类型 like '%休学%' and 原学校=@xx ", dt9, sqltj9, 10, "", pars);
                            dt9 = GetCount(sql + " and 变动类型 like '%退学%' and 原学校=@xx", dt9, sqltj9, 11, "", pars);
                            dt9 = GetCount(sql + " and 变动类型 like '%死亡%' and 原学校=@xx ", dt9, sqltj9, 12, "", pars);
                            dt9 = GetCount(sql + " and 变动类型 like '%转出%' and 原学校=@xx", dt9, sqltj9, 13, "", pars);
                            dt9 = GetCount(sql + " and 变动类型 like '%其他%' and 原学校=@xx", dt9, sqltj9, 15, "", pars);


                            // Column 1 = columns 2–6 and column 7 = columns 8–15, with unset cells
                            // parsing to 0. The same rule applies as in the kindergarten 3040
                            // branch.
                            for (int i = 0; i < dt9.Rows.Count; i++)
                            {
                                int zrzb = 0;
                                int tcsw = 0;
                                for (int j = 2; j < dt9.Columns.Count - 1; j++)
                                {
                                    if (j < 7)
                                        zrzb += dt9.Rows[i][j].ToString().ToInt32(0);
                                    else if (j > 7)
                                        tcsw += dt9.Rows[i][j].ToString().ToInt32(0);
                                }
                                dt9.Rows[i][1] = zrzb;
                                dt9.Rows[i][7] = tcsw;
                            }

                            for (int i = 0; i < dt9.Rows.Count; i++)
                            {
                                for (int j = 0; j < dt9.Columns.Count; j++)
                                {
                                    sh.GetRow(i + 6).GetCell(j + 2).SetCellValue(dt9.Rows[i][j].ToString().ToDouble(0));
                                }
                            }
                            using (FileStream stream = new FileStream(tpath, FileMode.Create, FileAccess.Write))
                            {
                                book.Write(stream, false);
                            }
                            break;
                        // Same as the kindergarten 3045 branch: columns 7 and 8 filled, written
                        // from sheet row 4.
                        case "教基3045_小学":
                            book = ExcelHelperBase.SheetCopy(xm, tpath, "");//取表
                            sh = book.GetSheet(xm);
                            sql = "select  count(1) From Ancard where 就读学校=@xx and 数据库年份=@nf";
                            string[] sqltj10 = [" ", " and 性别='女' "];
                            DataTable dt10 = new DataTable();
                            for (int i = 0; i < 9; i++)
                            {
                                dt10.Columns.Add(i.ToString());
                            }
                            for (int i = 0; i < sqltj10.Length; i++)
                            {
                                dt10.Rows.Add();
                            }
                            dt10 = GetCount(sql, dt10, sqltj10, 7, "", pars);
                            dt10 = GetCount(sql + " and 备注 like '%残疾%' ", dt10, sqltj10, 8, "", pars);

                            for (int i = 0; i < dt10.Rows.Count; i++)
                            {
                                for (int j = 0; j < dt10.Columns.Count; j++)
                                {
                                    sh.GetRow(i + 4).GetCell(j + 2).SetCellValue(dt10.Rows[i][j].ToString().ToDouble(0));
                                }
                            }
                            using (FileStream stream = new FileStream(tpath, FileMode.Create, FileAccess.Write))
                            {
                                book.Write(stream, false);
                            }
                            break;

                        // Class-size table for grades 7 to 10 plus 合计. The eleven rows are
                        // zero-filled before Banshuqingkuang receives it.
                        case "教基2107_初级中学":
                            book = ExcelHelperBase.SheetCopy(xm, tpath, "");//取表
                            sh = book.GetSheet(xm);
                            dt4 = new DataTable();
                            foreach (string s in new string[] { "合计", "7", "8", "9", "10" })
                            {
                                dt4.Columns.Add(s);
                            }
                            for (int i = 0; i < 11; i++)
                            {
                                dt4.Rows.Add();
                            }
                            foreach (DataRow row in dt4.Rows)
                            {
                                foreach (DataColumn column in dt4.Columns)
                                {
                                    row[column] = 0;
                                }
                            }
                            // As in the 2106 branch, the raw xuexiao is passed and the returned
                            // table replaces dt4.
                            dt4 = Banshuqingkuang(xuexiao, nf, dt4);
                            for (int i = 0; i < dt4.Rows.Count; i++)
                            {
                                for (int j = 0; j < dt4.Columns.Count; j++)
                                {
                                    sh.GetRow(i + 4).GetCell(j + 2).SetCellValue(dt4.Rows[i][j].ToString().ToDouble(0));
                                }
                            }
                            using (FileStream stream = new FileStream(tpath, FileMode.Create, FileAccess.Write))
                            {
                                book.Write(stream, false);
                            }
                            break;
                        // Eleven rows from sqltj11 and nine columns. The 学区 codes B5, B3 and B4
                        // are compared as literal text.
                        case "教基3115_初级中学":
                            book = ExcelHelperBase.SheetCopy(xm, tpath, "");//取表
                            sh = book.GetSheet(xm);
                            sql = "select  count(1) From Ancard where 就读学校=@xx ";
                            string[] sqltj11 = [" ", " and 性别='女'", " and 民族<>'汉族'", " and 是否寄宿生='是'", " and 是否随迁子女='是'"
                                , " and 学区='B5' and 是否随迁子女='是'", " and 学区 in ('B3','B4') and 是否随迁子女='是'", " and 是否进城务工随迁子女='是'"
                                , " and 学区='B5' and 是否进城务工随迁子女='是'", " and 学区 in ('B3','B4') and 是否进城务工随迁子女='是'", " and 是否留守儿童='是'"];

                            DataTable dt11 = new DataTable();
                            for (int i = 0; i < 9; i++)
                            {
                                dt11.Columns.Add(i.ToString());
                            }
                            for (int i = 0; i < sqltj11.Length; i++)
                            {
                                dt11.Rows.Add();
                            }

                            // Column 0 counts prior-year grade 9 and also passes " and 1=2" as the
                            // extra string argument.
                            dt11 = GetCount(sql + "and 数据库年份=@nf1 and 年级='9'", dt11, sqltj11, 0, " and 1=2", pars);
                            // Column 1 is current grade 7, column 2 the whole current year, and
                            // column 3 female only.
                            dt11 = GetCount(sql + "and 数据库年份=@nf and 年级=7", dt11, sqltj11, 1, "", pars);
                            dt11 = GetCount(sql + "and 数据库年份=@nf", dt11, sqltj11, 2, "", pars);
                            dt11 = GetCount(sql + "and 数据库年份=@nf and 性别='女'", dt11, sqltj11, 3, " and 性别='女'", pars);
                            // Columns 4–7 take grades 7 to 10. Column 8 repeats the grade 9 query.
                            dt11 = GetCount(sql + "and 数据库年份=@nf and 年级='7'", dt11, sqltj11, 4, "", pars);
                            dt11 = GetCount(sql + "and 数据库年份=@nf and 年级='8'", dt11, sqltj11, 5, "", pars);
                            dt11 = GetCount(sql + "and 数据库年份=@nf and 年级='9'", dt11, sqltj11, 6, "", pars);
                            dt11 = GetCount(sql + "and 数据库年份=@nf and 年级='10'", dt11, sqltj11, 7, "", pars);
                            dt11 = GetCount(sql + "and 数据库年份=@nf and 年级='9'", dt11, sqltj11, 8, "", pars);
                            for (int i = 0; i < dt11.Rows.Count; i++)
                            {
                                for (int j = 0; j < dt11.Columns.Count; j++)
                                {
                                    sh.GetRow(i + 5).GetCell(j + 2).SetCellValue(dt11.Rows[i][j].ToString().ToDouble(0));
                                }
                            }
                            using (FileStream stream = new FileStream(tpath, FileMode.Create, FileAccess.Write))
                            {
                                book.Write(stream, false);
                            }
                            break;
                        // The rows are age bands: all, under 11, each age 11–17, and 18 and over
                        // (10 entries). There are seven columns.
                        case "教基3116_初级中学":
                            book = ExcelHelperBase.SheetCopy(xm, tpath, "");//取表
                            sh = book.GetSheet(xm);
                            sql = "select  count(1) From Ancard where 就读学校=@xx and 数据库年份=@nf";
                            string[] sqltj12 = [" ", " and 周岁<11 ", " AND 周岁=11 ", " AND 周岁=12 ", " AND 周岁=13 ", " AND 周岁=14 "
                                , " AND 周岁=15 ", " AND 周岁=16 ", " AND 周岁=17 ", " AND 周岁>=18 "];

                            DataTable dt12 = new DataTable();
                            for (int i = 0; i < 7; i++)
                            {
                                dt12.Columns.Add(i.ToString());
                            }
                            for (int i = 0; i < sqltj12.Length; i++)
                            {
                                dt12.Rows.Add();
                            }
                            // Column 0 is grade 7, column 1 the whole school and column 2 female
                            // only, for the current year.
                            dt12 = GetCount(sql + $" AND 年级=7", dt12, sqltj12, 0, "", pars);
                            dt12 = GetCount(sql, dt12, sqltj12, 1, "", pars);
                            dt12 = GetCount(sql + " AND 性别='女' ", dt12, sqltj12, 2, "", pars);
                            // Columns 3–6 map to grades i+4: i = 3 gives grade 7 and i = 6 gives
                            // grade 10.
                            for (int i = 3; i < 7; i++)
                            {
                                dt12 = GetCount(sql + $" AND 年级={i+4} ", dt12, sqltj12, i, "", pars);
                            }
                            for (int i = 0; i < dt12.Rows.Count; i++)
                            {
                                for (int j = 0; j < dt12.Columns.Count; j++)
                                {
                                    sh.GetRow(i + 5).GetCell(j + 2).SetCellValue(dt12.Rows[i][j].ToString().ToDouble(0));
                                }
                            }
                            using (FileStream stream = new FileStream(tpath, FileMode.Create, FileAccess.Write))
                            {
                                book.Write(stream, false);
                            }
                            break;
                        // Like the 3114 report, every query is limited to students whose 备注
                        // contains 残疾. There are 12 condition rows and eight columns.
                        case "教基3117_初级中学":
                            book = ExcelHelperBase.SheetCopy(xm, tpath, "");//取表
                            sh = book.GetSheet(xm);
                            sql = "select  count(1) From Ancard where 就读学校=@xx and 备注 like '%残疾%'  ";
                            string[] sqltj13 = ["",   " and  备注 like '%残疾%'", " and 性别='女' ", " and 民族<>'汉族' ", " and 是否寄宿生='是' ", " and 备注 like '%视力残疾%' "
                                , " and 备注 like '%听力残疾%' ", " and 备注 like '%言语残疾%' ", " and 备注 like '%肢体残疾%' ", " and 备注 like '%智力残疾%' ", " and 备注 like '%精神残疾%' "
                                , " and 备注 like '%多重残疾%' "];

                            DataTable dt13 = new DataTable();
                            for (int i = 0; i < 8; i++)
                            {
                                dt13.Columns.Add(i.ToString());
                            }
                            for (int i = 0; i < sqltj13.Length; i++)
                            {
                                dt13.Rows.Add();
                            }
                            // Column 0 counts prior-year grade 9. Its year filter is placed after
                            // the grade filter, which gives the same result.
                            dt13 = GetCount(sql + " and 年级='9' and 数据库年份=@nf1", dt13, sqltj13, 0, "", pars);
                            dt13 = GetCount(sql + "and 数据库年份=@nf and 年级=7", dt13, sqltj13, 1, "", pars);
                            dt13 = GetCount(sql + "and 数据库年份=@nf", dt13, sqltj13, 2, "", pars);
                            dt13 = GetCount(sql + "and 数据库年份=@nf and 性别='女' ", dt13, sqltj13, 3, "", pars);

                            // Columns 4–7 map to grades i+3: i = 4 gives grade 7 and i = 7 gives
                            // grade 10.
                            for (int i = 4; i < 8; i++)
                            {
                                dt13 = GetCount(sql + $"and 数据库年份=@nf and 年级={i + 3} ", dt13, sqltj13, i, "", pars);
                            }
                            for (int i = 0; i < dt13.Rows.Count; i++)
                            {
                                for (int j = 0; j < dt13.Columns.Count; j++)
                                {
                                    sh.GetRow(i + 5).GetCell(j + 2).SetCellValue(dt13.Rows[i][j].ToString().ToDouble(0));
                                }
                            }
                            using (FileStream stream = new FileStream(tpath, FileMode.Create, FileAccess.Write))
                            {
                                book.Write(stream, false);
                            }
                            break;
                        // Same 17-column layout as the other 3040 branches. Grade 7 gives the
                        // current intake and prior-year grade 9 the leavers.
                        case "教基3040_初级中学":
                            book = ExcelHelperBase.SheetCopy(xm, tpath, "");//取表
                            sh = book.GetSheet(xm);
                            sql = "select  count(1) From Ancard where 就读学校=@xx";
                            string[] sqltj14 = [" ", " and 性别='女' ", " and 民族<>'汉族' "];

                            DataTable dt14 = new DataTable();
                            for (int i = 0; i < 17; i++)
                            {
                                dt14.Columns.Add(i.ToString());
                            }
                            for (int i = 0; i < sqltj14.Length; i++)
                            {
                                dt14.Rows.Add();
                            }
                            dt14 = GetCount(sql + " and 数据库年份=@nf1", dt14, sqltj14, 0, "", pars);
                            dt14 = GetCount(sql + " and 数据库年份=@nf and 年级='7' ", dt14, sqltj14, 2, "", pars);
                            dt14 = GetCount(sql + " and 数据库年份=@nf1 and 年级='9' ", dt14, sqltj14, 8, "", pars);
                            dt14 = GetCount(sql + " and 数据库年份=@nf ", dt14, sqltj14, 16, "", pars);

                            nfh = nf.ToInt32() - 1;
                            ksrq = $"{nfh}" + "-10-1";
                            jzrq = $"{nf}" + "-9-30";
                            // The inclusive date window is wrapped in parentheses, so the
                            // fragments appended with "and" apply to the whole pair of bounds.
                            sql = $"select count(1) From 学生变动情况 where (变动时间>='{DateTime.Parse(ksrq):yyyy-MM-dd}' and 变动时间<='{DateTime.Parse(jzrq):yyyy-MM-dd}') ";
                            dt14 = GetCount(sql + " and 变动类型 like '%复学%' and 现学校=@xx ", dt14, sqltj14, 3, "", pars);
                            dt14 = GetCount(sql + " and 变动类型 like '%转入%' and 现学校=@xx ", dt14, sqltj14, 4, "", pars);
                            dt14 = GetCount(sql + " and 变动类型 like '%其他%' and 现学校=@xx ", dt14, sqltj14, 6, "", pars);
                            dt14 = GetCount(sql + " and 变动类型 like '%休学%' and 原学校=@xx ", dt14, sqltj14, 10, "", pars);
                            dt14 = GetCount(sql + " and 变动类型 like '%退学%' and 原学校=@xx", dt14, sqltj14, 11, "", pars);
                            dt14 = GetCount(sql + " and 变动类型 like '%死亡%' and 原学校=@xx ", dt14, sqltj14, 12, "", pars);
                            dt14 = GetCount(sql + " and 变动类型 like '%转出%' and 原学校=@xx", dt14, sqltj14, 13, "", pars);
                            dt14 = GetCount(sql + " and 变动类型 like '%其他%' and 原学校=@xx", dt14, sqltj14, 15, "", pars);

                            // Column 1 gets the incoming subtotal (columns 2–6) and column 7 the
                            // outgoing subtotal (columns 8–15), as in the other 3040 branches.
                            for (int i = 0; i < dt14.Rows.Count; i++)
                            {
                                int zrzb = 0;
                                int tcsw = 0;
                                for (int j = 2; j < dt14.Columns.Count - 1; j++)
                                {
                                    if (j < 7)
                                        zrzb += dt14.Rows[i][j].ToString().ToInt32(0);
                                    else if (j > 7)
                                        tcsw += dt14.Rows[i][j].ToString().ToInt32(0);
                                }
                                dt14.Rows[i][1] = zrzb;
                                dt14.Rows[i][7] = tcsw;
                            }
                            for (int i = 0; i < dt14.Rows.Count; i++)
                            {
                                for (int j = 0; j < dt14.Columns.Count; j++)
                                {
                                    sh.GetRow(i + 6).GetCell(j + 2).SetCellValue(dt14.Rows[i][j].ToString().ToDouble(0));
                                }
                            }
                            using (FileStream stream = new FileStream(tpath, FileMode.Create, FileAccess.Write))
                            {
                                book.Write(stream, false);
                            }
                            break;
                        // Same as the other 3045 branches: the current-year total goes in column 7
                        // and the 残疾 subset in column 8, for all students and for females.
                        case "教基3045_初级中学":
                            book = ExcelHelperBase.SheetCopy(xm, tpath, "");//取表
                            sh = book.GetSheet(xm);
                            sql = "select  count(1) From Ancard where 就读学校=@xx and 数据库年份=@nf";
                            string[] sqltj15 = [" ", " and 性别='女' "];
                            DataTable dt15 = new DataTable();
                            for (int i = 0; i < 9; i++)
                            {
                                dt15.Columns.Add(i.ToString());
                            }
                            for (int i = 0; i < sqltj15.Length; i++)
                            {
                                dt15.Rows.Add();
                            }
                            dt15 = GetCount(sql, dt15, sqltj15, 7, "", pars);
                            dt15 = GetCount(sql + " and 备注 like '%残疾%' ", dt15, sqltj15, 8, "", pars);

                            for (int i = 0; i < dt15.Rows.Count; i++)
                            {
                                for (int j = 0; j < dt15.Columns.Count; j++)
                                {
                                    sh.GetRow(i + 4).GetCell(j + 2).SetCellValue(dt15.Rows[i][j].ToString().ToDouble(0));
                                }
                            }
                            using (FileStream stream = new FileStream(tpath, FileMode.Create, FileAccess.Write))
                            {
                                book.Write(stream, false);
                            }
                            break;
                        // Two rows (all and female) and four columns. Column 0 is prior-year grade
                        // 6, column 2 current grade 1 and column 3 the whole current year; column
                        // 1 is not passed to any call.
                        case "教基3046_小学":
                            book = ExcelHelperBase.SheetCopy(xm, tpath, "");//取表
                            sh = book.GetSheet(xm);
                            sql = "select  count(1) From Ancard where 就读学校=@xx ";
                            string[] sqltj16 = [" ", " and 性别='女' "];

                            DataTable dt16 = new DataTable();
                            for (int i = 0; i < 4; i++)
                            {
                                dt16.Columns.Add(i.ToString());
                            }
                            for (int i = 0; i < sqltj16.Length; i++)
                            {
                                dt16.Rows.Add();
                            }
                            dt16 = GetCount(sql + "and 数据库年份=@nf1 and 年级='6'", dt16, sqltj16, 0, "", pars);
                            dt16 = GetCount(sql + "and 数据库年份=@nf and 年级='1'", dt16, sqltj16, 2, "", pars);
                            dt16 = GetCount(sql + "and 数据库年份=@nf", dt16, sqltj16, 3, "", pars);

                            for (int i = 0; i < dt16.Rows.Count; i++)
                            {
                                for (int j = 0; j < dt16.Columns.Count; j++)
                                {
                                    // This layout starts at column index 3 instead of 2, so the
                                    // four table columns land in sheet columns 3–6.
                                    sh.GetRow(i + 4).GetCell(j + 3).SetCellValue(dt16.Rows[i][j].ToString().ToDouble(0));
                                }
                            }
                            using (FileStream stream = new FileStream(tpath, FileMode.Create, FileAccess.Write))
                            {
                                book.Write(stream, false);
                            }
                            break;
                        // Same layout as the 3046 primary branch, with grade 9 for the prior year
                        // and grade 7 for the current intake.
                        case "教基3046_初级中学":
                            book = ExcelHelperBase.SheetCopy(xm, tpath, "");//取表
                            sh = book.GetSheet(xm);
                            sql = "select  count(1) From Ancard where 就读学校=@xx ";
                            string[] sqltj17 = [" ", " and 性别='女' "];

                            DataTable dt17 = new DataTable();
                            for (int i = 0; i < 4; i++)
                            {
                                dt17.Columns.Add(i.ToString());
                            }
                            for (int i = 0; i < sqltj17.Length; i++)
                            {
                                dt17.Rows.Add();
                            }
                            dt17 = GetCount(sql + "and 数据库年份=@nf1 and 年级='9'", dt17, sqltj17, 0, "", pars);
                            dt17 = GetCount(sql + "and 数据库年份=@nf and 年级='7'", dt17, sqltj17, 2, "", pars);
                            dt17 = GetCount(sql + "and 数据库年份=@nf", dt17, sqltj17, 3, "", pars);

                            for (int i = 0; i < dt17.Rows.Count; i++)
                            {
                                for (int j = 0; j < dt17.Columns.Count; j++)
                                {
                                    // Like the 3046 primary branch, writing starts at sheet column
                                    // 3.
                                    sh.GetRow(i + 4).GetCell(j + 3).SetCellValue(dt17.Rows[i][j].ToString().ToDouble(0));
                                }
                            }
                            using (FileStream stream = new FileStream(tpath, FileMode.Create, FileAccess.Write))
                            {
                                book.Write(stream, false);
                            }
                            break;
                    }
                }
            }
            else
            {
                // Reached only when jd is null. No database or file work has started at this
                // point.
                throw new ArgumentNullException(nameof(jd));
            }

        }
    }
}
