/*
 * Builds two Excel reports for the year nian and the villages in cun. The first is a count of
 * children of one exact age whose disability code is "s01". The second breaks fifteen-year-olds
 * down by sex into totals, disability, school and school-district counts, education level, a rate
 * and a difference. Each report copies the template sheet into a workbook and fills a two-row
 * DataTable from a SqlSugar query over AncardModel, with row 1 always the female count. It then
 * replaces any DBNull with 0, copies the numbers into fixed template cells and overwrites tpath.
 * Both queries keep only people whose household change field is null, empty or contains "增加", and
 * whose remark is not in lkgh12.
 */
using Masuit.Tools;
using Masuit.Tools.Reflection;
using MiniExcelLibs;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using NPOI.XWPF.UserModel;
using SqlSugar;
using SqlSugar.Extensions;
using StudentsDAL.Models;
using System.Data;
using System.IO;
using System.Linq.Expressions;
using System.Security.Cryptography;
using DbType = System.Data.DbType;

namespace StudentsDAL
{
    public partial class 报表列表BLL
    {
        /// <summary>
        /// Remark values that drop a person from both statistics; a remark that is null, empty or
        /// not listed keeps the row. The repeated "失能" entry does not change the result of the
        /// Contains test.
        /// </summary>
        private readonly string[] lkgh12 = new string[] { "63", "64", "62", "成才院校", "119", "违法犯罪", "114", "终止学习", "115", "毕业工作", "死亡", "失踪", "违法犯罪-未收容教育", "违法犯罪-收容教育", "违法犯罪-监管", "90", "失联", "失联-建议关联成绩", "失联-未成人数", "失能", "终止学习-毕业", "终止学习-成才", "终止学习-读涉外", "终止学习-继续初中教育完成年限数", "终止学习-完成初中", "终止学习-完成小学", "终止学习-其他", "115-1", "115-2", "115-3", "115-4", "115-5", "115-6", "115-7", "115-8", "115-9", "115-10", "115-11", "115-12", "115-13", "115-14", "115-15", "115-16", "115-17", "115-18", "115-19", "115-20", "115-21", "115-22", "115-23", "115-24", "115-25", "失能" };

        /// <summary>
        /// 十五失能儿童
        /// </summary>
        /// <param name="tpath"></param>
        /// <returns></returns>
        public string 十五失能儿童统计(string tpath) => 失能统计(tpath, 15);
        /// <summary>
        /// Same report as 十五失能儿童统计 but for children aged exactly 17; both delegate to 失能统计, so only
        /// the age filter and the first column's name differ.
        /// </summary>
        public string 十七失能儿童统计(string tpath) => 失能统计(tpath, 17);
        /// <summary>
        /// Row 0 counts everyone of the given age whose 残疾 is "s01", and row 1 counts only the
        /// females among them. The 合计 column repeats those values because only one age is counted.
        /// Unlike 十五岁统计, this query has no 是否固定户口 filter. The file at tpath is overwritten and its
        /// path returned.
        /// </summary>
        private string 失能统计(string tpath, int age)
        {
            var workbook = ExcelHelperBase.SheetCopy(sheetName, tpath, "");//创建新表工作簿
            DataTable dtresult = new DataTable();
            var sheet = workbook.GetSheet(sheetName);

            // Both rows must exist before the indexed assignments below, or Rows[0] and Rows[1]
            // would be out of range.
            var dataRow1 = dtresult.NewRow();
            dtresult.Rows.Add(dataRow1);
            var dataRow2 = dtresult.NewRow();
            dtresult.Rows.Add(dataRow2);


            List<string> list2 = [age.ToString(), "合计"];
            int scc = 0;
            foreach (var item in list2)
            {
                // Names get a running suffix, so for age 15 they are "150" and "合计1". The columns
                // are double, so the int counts are stored as doubles.
                dtresult.Columns.Add(item + scc.ToString(), typeof(double));
                scc++;
            }
            // Header row 1 gets xiang in cell 0 and, in cell 1, nian and nian + 1 joined by "--".
            // NPOI's GetRow and GetCell return null for rows or cells the template does not
            // define, so these positions must exist in the copied sheet.
            sheet.GetRow(1).GetCell(0).SetCellValue(xiang);
            sheet.GetRow(1).GetCell(1).SetCellValue(nian.ToString() + "--" + (nian + 1).ToString());

            // Rows count only if the change field is null, empty or contains "增加", and the remark
            // is empty or outside lkgh12; the age filter here is exactly age and the year must equal
            // nian.
            var list = db.Queryable<AncardModel>().Where(x => (x.户口变动情况 == null || x.户口变动情况.Contains("增加") || x.户口变动情况 == "") && x.数据库年份 == nian  && cun.Contains(x.落户村) && x.周岁 == age && (!lkgh12.Contains(x.备注) || (x.备注 == null || x.备注 == ""))).ToList();
            // The age test repeats the query filter. Row 0 counts the "s01" code for either sex,
            // while the next line adds the 性别 "女" condition.
            dtresult.Rows[0][0] = list.Where(x => x.周岁 == age && x.残疾 == "s01").Count();
            dtresult.Rows[1][0] = list.Where(x => x.周岁 == age && x.残疾 == "s01" && x.性别 == "女").Count();
            // With a single age, the total column equals column 0, copied for each row.
            dtresult.Rows[0][1] = dtresult.Rows[0][0];
            dtresult.Rows[1][1] = dtresult.Rows[1][0];

            for (int r = 0; r < dtresult.Rows.Count; r++)
            {
                for (int j = 0; j < dtresult.Columns.Count; j++)
                {
                    if (dtresult.Rows[r][j] == DBNull.Value)
                    {
                        dtresult.Rows[r][j] = 0;
                    }
                    // Table cell (r, j) goes to sheet row r + 2, cell j + 1, so the values land in
                    // zero-based template rows 2–3, cells 1–2.
                    sheet.GetRow(r + 2).GetCell(j + 1).SetCellValue(Convert.ToDouble(dtresult.Rows[r][j]));
                }
            }
            // FileMode.Create truncates tpath, so the workbook must be fully built in memory
            // before this point. The false argument to Write leaves closing the stream to the
            // using block.
            using (var fs = new FileStream(tpath, FileMode.Create, FileAccess.Write))
                workbook.Write(fs, false);
            return tpath;
        }


        /// <summary>
        /// 十五岁
        /// </summary>
        /// <param name="tpath"></param>
        /// <returns></returns>
        public string 十五岁统计(string tpath)
        {
            // The table is two rows (0 male, 1 female) by 20 double columns. Each column is filled
            // by a pair of predicates from the list below, applied to one query result.
            var workbook = ExcelHelperBase.SheetCopy(sheetName, tpath, "");//创建新表工作簿
            DataTable dtresult = new DataTable();
            var sheet = workbook.GetSheet(sheetName);

            for (int index = 0; index < 2; index++)
            {
                var dataRow = dtresult.NewRow();
                dtresult.Rows.Add(dataRow);
            }


            // The leading spaces keep names such as " 转村 就读" and "转村 就读" distinct, because
            // Columns.Add rejects a duplicate column name. The code below addresses columns by
            // position, not by name.
            List<string> list2 = ["总数", " 失能", " 残疾人总数", "入学残疾", "失学人数", "残疾入学率", "正常儿童", "本校初中就读", "转村 就读", "在市区 就读", "在地县 就读", " 在村 就读", " 转村 就读", " 在市区 就读", " 在地县 就读", "未入学文盲", "小学毕业", "初中毕业", "入学率", "误差"];
            foreach (var item in list2)
            {
                dtresult.Columns.Add(item, typeof(double));
            }

            var anList = db.Queryable<AncardModel>().Where(x => x.是否固定户口 == "是" && (x.户口变动情况 == null || x.户口变动情况.Contains("增加") || x.户口变动情况 == "") && (!lkgh12.Contains(x.备注) || (x.备注 == null || x.备注 == ""))
                    && x.数据库年份 == nian && cun.Contains(x.落户村) && x.周岁 >= 15 && x.周岁 <= 15)
                    .Select(x => new 统计行<int, string, string, string, string, string>(x.周岁, x.性别, x.残疾, x.学区, x.就读学校, x.文化程度)).ToList();
                // The query keeps only fixed-household people aged exactly 15 (both bounds are 15)
                // and projects six fields into 统计行. The age loop runs once with hh = 0, so index
                // age - 15 + hh is row 0 (male) and age - 14 + hh is row 1 (female).
                int hh = 0;
                for (int age = 15; age <= 15; age++)
                {
                    int j = 0;
                    // Each pair of lines fills one column: the first predicate counts males into
                    // row 0, the second counts females into row 1, and j then moves on. Column 0
                    // is the total by sex.
                    dtresult.Rows[age - 15 + hh][j] = anList.Where(x => CImain(x.id, age)).Count();
                    dtresult.Rows[age - 14 + hh][j] = anList.Where(x => CIsen(x.id, age)).Count();
                    j++;
                    // Column 1 counts 残疾 equal to "是".
                    dtresult.Rows[age - 15 + hh][j] = anList.Where(x => CImaincan(x.id, age)).Count();
                    dtresult.Rows[age - 14 + hh][j] = anList.Where(x => CIsencan(x.id, age)).Count();
                    j++;
                    // Column 2 counts the six named disability types and is the divisor for column
                    // 5.
                    dtresult.Rows[age - 15 + hh][j] = anList.Where(x => CImainnocan(x.id, age)).Count();
                    dtresult.Rows[age - 14 + hh][j] = anList.Where(x => CIsennocan(x.id, age)).Count();
                    j++;
                    // Columns 3 and 4 count "视力" and "听力", which are also part of column 2's set.
                    dtresult.Rows[age - 15 + hh][j] = anList.Where(x => CImainzc(x.id, age)).Count();
                    dtresult.Rows[age - 14 + hh][j] = anList.Where(x => CIsenzc(x.id, age)).Count();
                    j++;
                    dtresult.Rows[age - 15 + hh][j] = anList.Where(x => CImainfj(x.id, age)).Count();
                    dtresult.Rows[age - 14 + hh][j] = anList.Where(x => CIsenfj(x.id, age)).Count();
                    j++;
                    // At j = 5 the ratio is column 3 over column 2, both read back from the table.
                    // The cast applies to the numerator, so the division is floating point: 2 / 4
                    // gives 0.5. When column 2 is zero the cell stays DBNull and is written as 0.
                    if (Tools.ParseInteger.ParseInt(dtresult.Rows[age - 15 + hh][j - 3].ToString(), 0) != 0)
                    {
                        dtresult.Rows[age - 15 + hh][j] = (double)Convert.ToInt32(Tools.ParseInteger.ParseInt(dtresult.Rows[age - 15 + hh][j - 2].ToString(), 0)) / Convert.ToInt32(Tools.ParseInteger.ParseInt(dtresult.Rows[age - 15 + hh][j - 3].ToString(), 0));
                    }

                    if (Tools.ParseInteger.ParseInt(dtresult.Rows[age - 14 + hh][j - 3].ToString(), 0) != 0)
                    {
                        dtresult.Rows[age - 14 + hh][j] = (double)Convert.ToInt32(Tools.ParseInteger.ParseInt(dtresult.Rows[age - 14 + hh][j - 2].ToString(), 0)) / Convert.ToInt32(Tools.ParseInteger.ParseInt(dtresult.Rows[age - 14 + hh][j - 3].ToString(), 0));
                    }
                    j++;
                    // Column 6 counts 学区 equal to "正常儿童" and is the divisor for column 18.
                    dtresult.Rows[age - 15 + hh][j] = anList.Where(x => CIiswr(x.id, age)).Count();
                    dtresult.Rows[age - 14 + hh][j] = anList.Where(x => CIiszr(x.id, age)).Count();
                    List<string> list = ["A", "A1"];
                    j++;
                    list.Clear();
                    list = ["B", "B1"];
                    // Columns 7 to 10 count 就读学校 in B/B1, 学区 in B/B1, 就读学校 in B, and 就读学校 in
                    // B3/B4. These four columns feed both the rate and the difference.
                    dtresult.Rows[age - 15 + hh][j] = anList.Where(x => CIisxx(x.id, age)).Count();
                    dtresult.Rows[age - 14 + hh][j] = anList.Where(x => CIiscxx(x.id, age)).Count();
                    j++;
                    dtresult.Rows[age - 15 + hh][j] = anList.Where(x => CIismz(x.id, age)).Count();
                    dtresult.Rows[age - 14 + hh][j] = anList.Where(x => CIiscmz(x.id, age)).Count();
                    j++;
                    dtresult.Rows[age - 15 + hh][j] = anList.Where(x => CIiszq(x.id, age)).Count();
                    dtresult.Rows[age - 14 + hh][j] = anList.Where(x => CIiscz(x.id, age)).Count();
                    list.Clear();
                    list = ["B3", "B4"];
                    j++;
                    dtresult.Rows[age - 15 + hh][j] = anList.Where(x => CIisgz(x.id, age)).Count();
                    dtresult.Rows[age - 14 + hh][j] = anList.Where(x => CIiscgz(x.id, age)).Count();
                    j++;
                    list = ["A", "A1"];
                    // Columns 11 to 14 repeat that pattern with the A codes (A/A1 school, A/A1
                    // district, A, A3/A4). They enter the difference but not the rate.
                    dtresult.Rows[age - 15 + hh][j] = anList.Where(x => CIisgx(x.id, age)).Count();
                    dtresult.Rows[age - 14 + hh][j] = anList.Where(x => CIiscgx(x.id, age)).Count();
                    j++;

                    dtresult.Rows[age - 15 + hh][j] = anList.Where(x => CIisjm(x.id, age)).Count();
                    dtresult.Rows[age - 14 + hh][j] = anList.Where(x => CIiscjm(x.id, age)).Count();
                    j++;
                    dtresult.Rows[age - 15 + hh][j] = anList.Where(x => CIissp(x.id, age)).Count();
                    dtresult.Rows[age - 14 + hh][j] = anList.Where(x => CIisxxby(x.id, age)).Count();
                    j++;
                    list.Clear();
                    list = ["A3", "A4"];
                    dtresult.Rows[age - 15 + hh][j] = anList.Where(x => CIisdz(x.id, age)).Count();
                    dtresult.Rows[age - 14 + hh][j] = anList.Where(x => CIiscdz(x.id, age)).Count();
                    j++;
                    // Columns 15 and 16 count 文化程度 equal to "文盲" and "小学"; neither is used in the
                    // rate or the difference.
                    dtresult.Rows[age - 15 + hh][j] = anList.Where(x => CImainljs(x.id, age)).Count();
                    dtresult.Rows[age - 14 + hh][j] = anList.Where(x => CIsenljs(x.id, age)).Count();
                    j++;
                    dtresult.Rows[age - 15 + hh][j] = anList.Where(x => CIismain(x.id, age)).Count();
                    dtresult.Rows[age - 14 + hh][j] = anList.Where(x => CIissen(x.id, age)).Count();
                    j++;
                    list.Clear();
                    list.Add("011");
                    list.Add("012");
                    list.Add("013");
                    list.Add("014");
                    // Column 17 counts the 学区 codes 011 to 014. It is added to the rate's
                    // numerator and subtracted in the difference.
                    dtresult.Rows[age - 15 + hh][j] = anList.Where(x => CIisdx(x.id, age)).Count();
                    dtresult.Rows[age - 14 + hh][j] = anList.Where(x => CIiscdx(x.id, age)).Count();
                    j++;
                    int yr = 0; int xr = 0;
                    // At this point j is 18, so i runs over columns 7 to 10, summing into yr for
                    // males and xr for females.
                    for (int i = j - 11; i < j - 7; i++)
                    {
                        yr += dtresult.Rows[age - 15 + hh][i].ObjToInt();
                        xr += dtresult.Rows[age - 14 + hh][i].ObjToInt();
                    }
                    // Column 18 is (columns 7–10 + column 17) / column 6. For example, 3 + 2 + 1 +
                    // 0 plus 2, over 10, gives 0.8. If column 6 is zero the cell stays DBNull and
                    // is written as 0.
                    yr += Tools.ParseInteger.ParseInt(dtresult.Rows[age - 15 + hh][17].ToString(), 0);
                    // The guard reads the divisor, column j-12 (6); the values are stored as
                    // decimal.
                    if (dtresult.Rows[age - 15 + hh][j - 12].ObjToInt() != 0)
                    {
                        decimal b = yr.ObjToDecimal() / dtresult.Rows[age - 15 + hh][j - 12].ObjToDecimal();
                        dtresult.Rows[age - 15 + hh][j] = b;
                    }
                    xr += Tools.ParseInteger.ParseInt(dtresult.Rows[age - 14 + hh][17].ToString(), 0);
                    if (dtresult.Rows[age - 14 + hh][j - 12].ObjToInt() != 0)
                    {
                        decimal b = xr.ObjToDecimal() / dtresult.Rows[age - 14 + hh][j - 12].ObjToDecimal();
                        dtresult.Rows[age - 14 + hh][j] = b;
                    }

                    // Column 19 is column 0 − column 1 − column 2 − column 17 − the sum of columns
                    // 7 to 14. For example, 50 − 1 − 3 − 2 − 40 = 4. Columns 3–6, 15, 16 and 18 do
                    // not enter it.
                    yr = 0; xr = 0;
                    j++;
                    for (int i = 7; i < 15; i++)
                    {
                        yr += dtresult.Rows[age - 15 + hh][i].ObjToInt();
                        xr += dtresult.Rows[age - 14 + hh][i].ObjToInt();
                    }
                    dtresult.Rows[age - 15 + hh][j] = dtresult.Rows[age - 15 + hh][0].ObjToInt() - dtresult.Rows[age - 15 + hh][1].ObjToInt() - dtresult.Rows[age - 15 + hh][2].ObjToInt() - dtresult.Rows[age - 15 + hh][17].ObjToInt() - yr;
                    dtresult.Rows[age - 14 + hh][j] = dtresult.Rows[age - 14 + hh][0].ObjToInt() - dtresult.Rows[age - 14 + hh][1].ObjToInt() - dtresult.Rows[age - 14 + hh][2].ObjToInt() - dtresult.Rows[age - 14 + hh][17].ObjToInt() - xr;

                    hh++;
                }
                // Stopping at Columns.Count − 1 leaves column 19 out of the sheet. The other 19
                // columns go to zero-based sheet rows 6–7, cells 2–20, which the template must
                // already contain.
                for (int r = 0; r < dtresult.Rows.Count; r++)
                {
                    for (int j = 0; j < dtresult.Columns.Count - 1; j++)
                    {
                        if (dtresult.Rows[r][j] == DBNull.Value)
                        {
                            dtresult.Rows[r][j] = 0;
                        }
                        sheet.GetRow(r + 6).GetCell(j + 2).SetCellValue(Convert.ToDouble(dtresult.Rows[r][j]));
                    }
                }
                // The workbook is written back over the same file.
                using (var fs = new FileStream(tpath, FileMode.Create, FileAccess.Write))
                    workbook.Write(fs, false);
                return tpath;
        }

        // 十五岁统计的判断函数，每对对应十三到十五统计（报表列表BLL.分龄统计.cs）里同样条件的一列：前一个数男，后一个数女。
        // 第7到10列是初中（B），第11到14列是小学（A），与上面 list 的取值和入学率所加的第7到10列一致。
        private bool CImain(统计行<int, string, string, string, string, string> x, int age) => x.周岁 == age && x.性别 == "男";
        /// <summary>
        /// In each predicate the 周岁 test repeats the query's age filter, 性别 selects the row, and
        /// the last condition selects the column. All comparisons are exact string matches, so null
        /// or differently written values are not counted.
        /// </summary>
        private bool CIsen(统计行<int, string, string, string, string, string> x, int age) => x.周岁 == age && x.性别 == "女";
        private bool CImaincan(统计行<int, string, string, string, string, string> x, int age) => x.周岁 == age && x.性别 == "男" && x.残疾 == "是";
        private bool CIsencan(统计行<int, string, string, string, string, string> x, int age) => x.周岁 == age && x.性别 == "女" && x.残疾 == "是";
        /// <summary>
        /// A person whose 残疾 is "视力" or "听力" is counted both here and in the 视力 or 听力 predicates.
        /// </summary>
        private bool CImainnocan(统计行<int, string, string, string, string, string> x, int age) => x.周岁 == age && x.性别 == "男" && (x.残疾 == "视力" || x.残疾 == "听力" || x.残疾 == "肢体" || x.残疾 == "智力" || x.残疾 == "精神" || x.残疾 == "多重");
        private bool CIsennocan(统计行<int, string, string, string, string, string> x, int age) => x.周岁 == age && x.性别 == "女" && (x.残疾 == "视力" || x.残疾 == "听力" || x.残疾 == "肢体" || x.残疾 == "智力" || x.残疾 == "精神" || x.残疾 == "多重");
        private bool CImainzc(统计行<int, string, string, string, string, string> x, int age) => x.周岁 == age && x.性别 == "男" && x.残疾 == "视力";
        private bool CIsenzc(统计行<int, string, string, string, string, string> x, int age) => x.周岁 == age && x.性别 == "女" && x.残疾 == "视力";
        private bool CImainfj(统计行<int, string, string, string, string, string> x, int age) => x.周岁 == age && x.性别 == "男" && x.残疾 == "听力";
        private bool CIsenfj(统计行<int, string, string, string, string, string> x, int age) => x.周岁 == age && x.性别 == "女" && x.残疾 == "听力";
        private bool CIiswr(统计行<int, string, string, string, string, string> x, int age) => x.周岁 == age && x.性别 == "男" && x.学区 == "正常儿童";
        private bool CIiszr(统计行<int, string, string, string, string, string> x, int age) => x.周岁 == age && x.性别 == "女" && x.学区 == "正常儿童";
        /// <summary>
        /// Each call builds a new list for the Contains test, and a null 就读学校 or 学区 matches none of
        /// the codes.
        /// </summary>
        private bool CIisxx(统计行<int, string, string, string, string, string> x, int age) => x.周岁 == age && x.性别 == "男" && new List<string> { "B", "B1" }.Contains(x.就读学校);
        private bool CIiscxx(统计行<int, string, string, string, string, string> x, int age) => x.周岁 == age && x.性别 == "女" && new List<string> { "B", "B1" }.Contains(x.就读学校);
        private bool CIismz(统计行<int, string, string, string, string, string> x, int age) => x.周岁 == age && x.性别 == "男" && new List<string> { "B", "B1" }.Contains(x.学区);
        private bool CIiscmz(统计行<int, string, string, string, string, string> x, int age) => x.周岁 == age && x.性别 == "女" && new List<string> { "B", "B1" }.Contains(x.学区);
        /// <summary>
        /// Columns 9 and 13 test membership in B and A rather than in a fixed list, so those fields
        /// decide what the columns count.
        /// </summary>
        private bool CIiszq(统计行<int, string, string, string, string, string> x, int age) => x.周岁 == age && x.性别 == "男" && B.Contains(x.就读学校);
        private bool CIiscz(统计行<int, string, string, string, string, string> x, int age) => x.周岁 == age && x.性别 == "女" && B.Contains(x.就读学校);
        private bool CIisgz(统计行<int, string, string, string, string, string> x, int age) => x.周岁 == age && x.性别 == "男" && new List<string> { "B3", "B4" }.Contains(x.就读学校);
        private bool CIiscgz(统计行<int, string, string, string, string, string> x, int age) => x.周岁 == age && x.性别 == "女" && new List<string> { "B3", "B4" }.Contains(x.就读学校);
        private bool CIisgx(统计行<int, string, string, string, string, string> x, int age) => x.周岁 == age && x.性别 == "男" && new List<string> { "A", "A1" }.Contains(x.就读学校);
        private bool CIiscgx(统计行<int, string, string, string, string, string> x, int age) => x.周岁 == age && x.性别 == "女" && new List<string> { "A", "A1" }.Contains(x.就读学校);
        private bool CIisjm(统计行<int, string, string, string, string, string> x, int age) => x.周岁 == age && x.性别 == "男" && new List<string> { "A", "A1" }.Contains(x.学区);
        private bool CIiscjm(统计行<int, string, string, string, string, string> x, int age) => x.周岁 == age && x.性别 == "女" && new List<string> { "A", "A1" }.Contains(x.学区);
        private bool CIissp(统计行<int, string, string, string, string, string> x, int age) => x.周岁 == age && x.性别 == "男" && A.Contains(x.就读学校);
        private bool CIisxxby(统计行<int, string, string, string, string, string> x, int age) => x.周岁 == age && x.性别 == "女" && A.Contains(x.就读学校);
        private bool CIisdz(统计行<int, string, string, string, string, string> x, int age) => x.周岁 == age && x.性别 == "男" && new List<string> { "A3", "A4" }.Contains(x.就读学校);
        private bool CIiscdz(统计行<int, string, string, string, string, string> x, int age) => x.周岁 == age && x.性别 == "女" && new List<string> { "A3", "A4" }.Contains(x.就读学校);
        /// <summary>
        /// 文化程度 must equal "文盲" or "小学" exactly; other education levels fall into neither column.
        /// </summary>
        private bool CImainljs(统计行<int, string, string, string, string, string> x, int age) => x.周岁 == age && x.性别 == "男" && x.文化程度 == "文盲";
        private bool CIsenljs(统计行<int, string, string, string, string, string> x, int age) => x.周岁 == age && x.性别 == "女" && x.文化程度 == "文盲";
        private bool CIismain(统计行<int, string, string, string, string, string> x, int age) => x.周岁 == age && x.性别 == "男" && x.文化程度 == "小学";
        private bool CIissen(统计行<int, string, string, string, string, string> x, int age) => x.周岁 == age && x.性别 == "女" && x.文化程度 == "小学";
        /// <summary>
        /// Unlike the other 学区 tests, this one compares with four numeric codes, and 就读学校 is not
        /// consulted.
        /// </summary>
        private bool CIisdx(统计行<int, string, string, string, string, string> x, int age) => x.周岁 == age && x.性别 == "男" && new List<string> { "011", "012", "013", "014" }.Contains(x.学区);
        private bool CIiscdx(统计行<int, string, string, string, string, string> x, int age) => x.周岁 == age && x.性别 == "女" && new List<string> { "011", "012", "013", "014" }.Contains(x.学区);


    }
}
