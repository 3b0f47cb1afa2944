/*
 * Fills a secondary-school student statistics sheet: it copies a template sheet, filters one
 * year's student records into memory, and counts them by age band and sex into a 10-row DataTable.
 * Columns come in pairs, all students then girls: disabled children, five residence categories,
 * their total, three grades, the grade total, and finally a difference column. The total columns
 * and the last row are derived from the counted cells, so every counting pass must finish before
 * the summing passes run. The table is then copied into the sheet starting at the fifth row and
 * second column, numeric zeros are blanked, and the workbook overwrites tpath.
 */
using MiniExcelLibs;
using MiniExcelLibs.Attributes;
using NPOI.HSSF.Util;
using NPOI.HSSF.UserModel;
using NPOI.POIFS.FileSystem;
using NPOI.SS.Formula.Functions;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using SqlSugar;
using StudentsDAL.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace StudentsDAL
{
    public partial class 报表列表BLL
    {
        /// <summary>
        /// Remarks that mark a student as having left; the query below drops records whose remark
        /// is one of these, while an empty or null remark is kept.
        /// </summary>
        readonly string[] lkgh15 = { "转出", "转村", "休学", "入异地教育学校开学", "迁出", "外出上学", "侨户", "失踪", "死亡", "离校未复学" };

        /// <summary>
        /// Builds the report into the workbook and writes it back to tpath, replacing the file,
        /// then returns that same path.
        /// </summary>
        public string 中学生统计表(string tpath)
        {
            // The sheet is written out at the end over tpath, so whatever this call reads from
            // tpath is replaced by the filled copy.
            XSSFWorkbook wk = ExcelHelperBase.SheetCopy(sheetName, tpath);
            // Cells start as DBNull; every summing pass below turns DBNull into 0 before adding.
            DataTable dt = new DataTable();

            ISheet sheet = wk.GetSheet(sheetName);
            #region 生成表格
            // Row layout: row 0 is age 10 and under, rows 1–7 are ages 11–17, row 8 is 18 and
            // over, and row 9 holds the column totals.
            for (int i = 0; i < 10; i++)
            {
                DataRow dr = dt.NewRow();
                dt.Rows.Add(dr);
            }
            // Each name is one column, paired as all students then girls; the index appended below
            // makes names unique and gives the literal names used later.
            List<string> lie = new List<string>
            {
                   "残疾儿童",  "残疾儿童女",   "从本地",   "从本地女",   "转村就读",   "转村就读女",  "县市内",   "县市内女",
                 "其他县",   "其他县女",    "其他地区",    "其他地区女",   "总人数",   "总人数女",   "一年级",   "一年级女",
                  "二年级",    "二年级女",   "三年级",    "三年级女",  "合计",   "合计女" 
            };

            // After the loop b is 22, so the names read "残疾儿童0" … "总人数12", "总人数女13", "合计20",
            // "合计女21", and the extra column added later becomes "误差22".
            int b = 0;
            foreach (string item in lie)
            {
                dt.Columns.Add(item + b, typeof(double));
                b++;
            }
            #endregion


            // Title row: the cell at index 0 gets xiang and the cell at index 9 gets the
            // school-year range built from nian and nian + 1.
            sheet.GetRow(1).GetCell(0).SetCellValue(xiang);
            sheet.GetRow(1).GetCell(9).SetCellValue(nian + "--" + (nian + 1));



            // Only records whose household change is empty or an increase, from the chosen year
            // and schools, aged 25 or under, and whose remark is not a leave reason from lkgh15 are
            // counted. Everything below works on this in-memory list.
            List<AncardModel> ancards= db.Queryable<AncardModel>()
                .Where(z => (z.户口变动情况 == null || z.户口变动情况.Contains("增加") || z.户口变动情况 == "")
                       && z.数据库年份 == nian && B.Contains(z.就读学校) && z.周岁 <= 25 && (!lkgh15.Contains(z.备注) || (z.备注==null || z.备注=="")
                       
                       
                       )).ToList();

            // Disabled-children columns 0/1 count records whose district contains the letter B and
            // whose disability code is "c02".
            dt.Rows[0][0] = ancards.Where(x => x.周岁 <= 10 && x.学区.Contains('B') && x.残疾 == "c02").Count();

            dt.Rows[0][1] = ancards.Where(x => x.周岁 <= 10 && x.性别 == "女" && x.学区.Contains('B') && x.残疾 == "c02").Count();
            // 只生成第11-17岁的，然后剩余的18岁以上的单独生成，免得修改的地方太多
            for (int age = 11; age < 18; age++)
            {
                // Age 11 lands in row 1, age 17 in row 7.
                dt.Rows[age - 10][0] = ancards.Where(x => x.周岁 == age && x.学区.Contains('B') && x.残疾 == "c02").Count();
                dt.Rows[age - 10][1] = ancards.Where(x => x.周岁 == age && x.性别 == "女" && x.学区.Contains('B') && x.残疾 == "c02").Count();
            }
            // 第18岁及以上的下载
            dt.Rows[8][0] = ancards.Where(x => x.周岁 >= 18 && x.学区.Contains('B') && x.残疾 == "c02").Count();
            // The query keeps only ages up to 25, so row 8 covers ages 18–25.
            dt.Rows[8][1] = ancards.Where(x => x.周岁 >= 18 && x.性别 == "女" && x.学区.Contains('B') && x.残疾 == "c02").Count();

            //这是本乡村的统计
            int d = 2;
            int c = 0;
            // Maps each residence category to its district codes; each entry the loop visits takes
            // the next column pair from 2 upward, so the entry sequence decides whether it lands
            // in 2/3, 4/5, 6/7, 8/9 or 10/11.
            var dic = new Dictionary<string, string>();
            dic["本地"] = "B,B1";
            dic["转村"] = "B,B1";
            dic["乡外县内"] = "B2,B2";
            dic["县外"] = "B3,B3";
            dic["其他地区"] = "B4,B4";

            // Only records with no disability code are counted here. "本地" needs a fixed household
            // in one of the cun villages, "转村" a fixed household outside them, and every other
            // category a non-fixed household.
            foreach (var item in dic)
            {
                // "B,B1" gives {"B","B1"}; "B2,B2" gives a repeated code, which does not change
                // what Contains matches.
                string[] t = item.Value.Split(",");
                c = 0;
                dt.Rows[c][d] = ancards.Where(x => x.周岁 <= 10 && t.Contains(x.学区) && (x.残疾 == "" || x.残疾 == null))
                    .WhereIF(item.Key == "本地", x => x.是否固定户口 == "是" && cun.Contains(x.落户村))
                    .WhereIF(item.Key != "本地" && item.Key != "转村", x => x.是否固定户口 == "否")
                    .WhereIF(item.Key == "转村", x => x.是否固定户口 == "是" && !cun.Contains(x.落户村)).ToList()
                    .Count;
                dt.Rows[c][d + 1] = ancards.Where(x => x.周岁 <= 10 && x.性别 == "女" && t.Contains(x.学区) && (x.残疾 == "" || x.残疾 == null))
                    .WhereIF(item.Key == "本地", x => x.是否固定户口 == "是" && cun.Contains(x.落户村))
                    .WhereIF(item.Key != "本地" && item.Key != "转村", x => x.是否固定户口 == "否")
                    .WhereIF(item.Key == "转村", x => x.是否固定户口 == "是" && !cun.Contains(x.落户村)).ToList().Count;
                // c moves to row 1 for age 11; after the loop it is 8 for the 18-and-over row.
                c++;
                for (int age = 11; age < 18; age++)
                {
                    dt.Rows[c][d] = ancards.Where(x => x.周岁 == age && t.Contains(x.学区) && (x.残疾 == "" || x.残疾 == null))
                         .WhereIF(item.Key == "本地", x => x.是否固定户口 == "是" && cun.Contains(x.落户村))
                         .WhereIF(item.Key != "本地" && item.Key != "转村", x => x.是否固定户口 == "否")
                         .WhereIF(item.Key == "转村", x => x.是否固定户口 == "是" && !cun.Contains(x.落户村)).ToList().Count;
                    dt.Rows[c][d + 1] = ancards.Where(x => x.周岁 == age && x.性别 == "女" && t.Contains(x.学区) && (x.残疾 == "" || x.残疾 == null))
                         .WhereIF(item.Key == "本地", x => x.是否固定户口 == "是" && cun.Contains(x.落户村))
                         .WhereIF(item.Key != "本地" && item.Key != "转村", x => x.是否固定户口 == "否")
                         .WhereIF(item.Key == "转村", x => x.是否固定户口 == "是" && !cun.Contains(x.落户村)).ToList().Count;
                    c++;
                }
                dt.Rows[c][d] = ancards.Where(x => x.周岁 >= 18 && t.Contains(x.学区) && (x.残疾 == "" || x.残疾 == null))
                                    .WhereIF(item.Key == "本地", x => x.是否固定户口 == "是" && cun.Contains(x.落户村))
                                .WhereIF(item.Key != "本地" && item.Key != "转村", x => x.是否固定户口 == "否")
                                .WhereIF(item.Key == "转村", x => x.是否固定户口 == "是" && !cun.Contains(x.落户村)).ToList().Count;
                dt.Rows[c][d + 1] = ancards.Where(x => x.周岁 >= 18 && x.性别 == "女" && t.Contains(x.学区) && (x.残疾 == "" || x.残疾 == null))
                                    .WhereIF(item.Key == "本地", x => x.是否固定户口 == "是" && cun.Contains(x.落户村))
                                .WhereIF(item.Key != "本地" && item.Key != "转村", x => x.是否固定户口 == "否")
                                .WhereIF(item.Key == "转村", x => x.是否固定户口 == "是" && !cun.Contains(x.落户村)).ToList().Count;

                // Moves to the next category's column pair.
                d = d + 2;
            }

            // Grade columns start at 14: grade "7" fills 14/15, "8" fills 16/17, "9" fills 18/19.
            d = 14;
            List<string> lie2 = new List<string>()
            {
                "B","B1","B2","B3","B4"
            };
            // Unlike the residence counts, these do not filter on disability, and they take all
            // five district codes.
            for (int i = 7; i < 10; i++)
            {
                c = 0;
                dt.Rows[c][d] = ancards.Where(x => x.周岁 <= 10 && lie2.Contains(x.学区) && x.年级 == i.ToString()).ToList().Count;
                dt.Rows[c][d + 1] = ancards.Where(x => x.周岁 <= 10 && x.性别 == "女" && lie2.Contains(x.学区) && x.年级 == i.ToString()).ToList().Count;
                c++;
                for (int age = 11; age < 18; age++)
                {
                    dt.Rows[c][d] = ancards.Where(x => x.周岁 == age && lie2.Contains(x.学区) && x.年级 == i.ToString()).ToList().Count;
                    dt.Rows[c][d + 1] = ancards.Where(x => x.周岁 == age && x.性别 == "女" && lie2.Contains(x.学区) && x.年级 == i.ToString()).ToList().Count;
                    c++;
                }
                dt.Rows[c][d] = ancards.Where(x => x.周岁 >= 18 && lie2.Contains(x.学区) && x.年级 == i.ToString()).ToList().Count;
                dt.Rows[c][d + 1] = ancards.Where(x => x.周岁 >= 18 && x.性别 == "女" && lie2.Contains(x.学区) && x.年级 == i.ToString()).ToList().Count;
                d = d + 2;
            }

            // 总人数12 sums the even columns 0–10 and 总人数女13 the odd columns 1–11, so the total
            // includes the disabled-children columns.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                int k = 0;
                for (int j = 0; j < 12; j = j + 2)
                {
                    if (dt.Rows[i][j] == DBNull.Value)
                    {
                        dt.Rows[i][j] = 0;
                    }
                    k = k + Convert.ToInt32(dt.Rows[i][j]);
                }
                dt.Rows[i]["总人数12"] = k;
                k = 0;
                for (int j = 1; j < 12; j = j + 2)
                {
                    if (dt.Rows[i][j] == DBNull.Value)
                    {
                        dt.Rows[i][j] = 0;
                    }
                    k = k + Convert.ToInt32(dt.Rows[i][j]);
                }
                dt.Rows[i]["总人数女13"] = k;
            }

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                int k = 0;
                // With 22 columns the bound is 20, so 合计20 sums columns 14, 16 and 18 and 合计女21
                // sums 15, 17 and 19.
                for (int j = 14; j < dt.Columns.Count - 2; j = j + 2)
                {
                    if (dt.Rows[i][j] == DBNull.Value)
                    {
                        dt.Rows[i][j] = 0;
                    }
                    k = k + Convert.ToInt32(dt.Rows[i][j]);
                }
                dt.Rows[i]["合计20"] = k;
                k = 0;
                for (int j = 15; j < dt.Columns.Count - 2; j = j + 2)
                {
                    if (dt.Rows[i][j] == DBNull.Value)
                    {
                        dt.Rows[i][j] = 0;
                    }
                    k = k + Convert.ToInt32(dt.Rows[i][j]);
                }
                dt.Rows[i]["合计女21"] = k;

            }
            //这是每一列的总和
            for (int i = 0; i < dt.Columns.Count; i++)
            {

                // Sums rows 0–8 into row 9 for every column, overwriting the row 9 totals computed
                // above.
                int n = 0;
                for (int j = 0; j < dt.Rows.Count - 1; j++)
                {
                    if (dt.Rows[j][i] == DBNull.Value)
                    {
                        dt.Rows[j][i] = 0;
                    }
                    n = n + Convert.ToInt32(dt.Rows[j][i]);
                }
                dt.Rows[9][i] = n;
            }

            // b is 22 here, which is why the next loop uses the name "误差22".
            dt.Columns.Add("误差" + b, typeof(double));
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Category total minus grade total; a non-zero value shows the two breakdowns
                // disagree for that row.
                dt.Rows[i]["误差22"] = Convert.ToDouble(dt.Rows[i]["总人数12"]) - Convert.ToDouble(dt.Rows[i]["合计20"]);
            }


            //此处把值写入表格
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    if (dt.Rows[i][j] == DBNull.Value)
                    {
                        dt.Rows[i][j] = 0;
                    }
                    // Table row i goes to sheet row i + 4 and column j to cell j + 1; GetRow and
                    // GetCell return null for rows or cells the template lacks, so they must
                    // already exist there.
                    sheet.GetRow(i + 4).GetCell(j + 1).SetCellValue(Convert.ToDouble(dt.Rows[i][j]));
                }
            }
            #region 把空格设置为空
            // Any numeric zero anywhere on the sheet, including template cells, is replaced by an
            // empty string, so zero counts show as blank.
            for (int i = 0; i <= sheet.LastRowNum; i++)
            {
                IRow rowss = sheet.GetRow(i);
                if (rowss == null) continue;
                for (int j = 0; j <= rowss.LastCellNum; j++)
                {
                    ICell cell = rowss.GetCell(j);
                    if (cell != null)
                    {
                        if (cell.CellType == CellType.Numeric)
                        {
                            if (cell.NumericCellValue == 0)
                            {
                                cell.SetCellValue("");
                            }
                        }
                    }
                }
            }
            #endregion


            // FileMode.Create truncates an existing file at tpath before the workbook is written.
            using (FileStream fs = new FileStream(tpath, FileMode.Create, FileAccess.Write))
            {
                wk.Write(fs, false);
            }
            // The returned path is the one passed in, now holding the filled report.
            return tpath;
        }
    }
}
