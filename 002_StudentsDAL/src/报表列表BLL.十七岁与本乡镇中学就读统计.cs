/*
 * Fills two Excel report sheets with head counts taken from AncardModel records through the
 * SqlSugar db client. Each method copies the sheet named by sheetName out of the workbook at tpath
 * and builds its figures in an in-memory DataTable. It then copies that table into fixed cell
 * offsets of the sheet and overwrites tpath with the result. Both queries share the same base
 * filter, including the remark list lkgh8, and limit results to the instance's year nian and
 * village list cun. The two methods share no state between calls, so either can run first.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Data;
using System.IO;
using System.Linq;
using StudentsDAL.Models;
using System.Security.Cryptography.X509Certificates;
using Masuit.Tools;
using System.Runtime.CompilerServices;
using NPOI.HSSF.Util;
using SqlSugar.Extensions;

namespace StudentsDAL
{
    public partial class 报表列表BLL
    {      
       /// <summary>
       /// Remark codes that take a record out of both queries: a record is kept when its 备注 is
       /// null, empty or matches none of these entries.
       /// </summary>
       private readonly string[] lkgh8 = new string[] { "XX720", "XX1100", "XX2000", "XX2001", "XX2200", "XX2800", "XX2900", "XX2901", "XX4000", "XX5000", "XX5001", "XX5100", "XX6000", "XX6100", "XX6300", "XX7500" };
       /// <summary>
       /// Builds one female row and one male row of 22 columns for residents aged exactly 17. It
       /// writes them into the sheet starting at row 5, cell 2, saves over tpath and returns that
       /// same path.
       /// </summary>
       public string 十七岁统计(string tpath) 
        {
            //读取原excel表格，删除多余的sheet，并制作新的excel表格
            var file = ExcelHelperBase.SheetCopy(sheetName, tpath, "");    //传入原excel表的路径，返回新excel表的路径
            //创建表格，因为返回的年龄从17-1
            DataTable myDT = new DataTable();
            var sheet = file.GetSheet(sheetName); //新的excel的第一个表格


            // Rows are created before the 22 columns exist, and columns added later give every
            // existing row DBNull cells. The final write loop turns any column left unset into 0.
            var data = new DataRow[2];
            for(int s = 0; s < data.Length; s++)
            {
                data[s] = myDT.NewRow();
                myDT.Rows.Add(data[s]);
            }
            int k = 0;
            for(int i=0; i<22; i++)
            {
                myDT.Columns.Add(i.ToString());
            }

            // Keeps only fixed-household records whose change status is empty, null or contains
            // "增加", for the chosen year and villages, aged exactly 17, and drops remarks listed in
            // lkgh8.
            var res = db.Queryable<AncardModel>().Where(x => x.是否固定户口 == "是" && (x.户口变动情况 == null || x.户口变动情况.Contains("增加") || x.户口变动情况 == "") && (!lkgh8.Contains(x.备注) || (x.备注 == null || x.备注 == "")) && x.数据库年份 == nian && cun.Contains(x.落户村) && x.周岁 == 17)
                .Select(x => new
                {
                    x.周岁,
                    x.性别,
                    x.残疾,
                    x.学区,
                    x.就读学校,
                    x.文化程度
                }).ToList();
            // With k = -17, age + k is 0 for age 17, so row 0 holds the female figures and row 1
            // the male figures; the loop body runs once.
            k = -17;//每排第一个数的索引
            for (int age = 17; age <= 17; age++)//每周岁数
            {
                int col = 0;   //列索引

                // Only columns 0 and 1 split by gender; from column 2 on, both rows get the same
                // count with no gender filter.
                myDT.Rows[age + k][col] = res.Where(x => x.周岁 == age && x.性别 == "女").Count();
                myDT.Rows[(age + k) + 1][col] = res.Where(x => x.周岁 == age && x.性别 == "男").Count();

                col++;
                myDT.Rows[age + k][col] = res.Where(x => x.周岁 == age && (x.性别 == "女" && (x.残疾 != null && x.残疾 != ""))).Count();
                myDT.Rows[(age + k) + 1][col] = res.Where(x => x.周岁 == age && (x.性别 == "男" && (x.残疾 != null && x.残疾 != ""))).Count();
                col++;
                // Column 2 counts records with any non-empty 学区 and is the divisor for the ratio
                // in column 5.
                myDT.Rows[age + k][col] = res.Where(x => x.周岁 == age && x.学区 != null && x.学区 != "").Count();
                myDT.Rows[(age + k) + 1][col] = res.Where(x => x.周岁 == age && x.学区 != null && x.学区 != "").Count();
                col++;
                myDT.Rows[age + k][col] = res.Where(x => x.周岁 == age && x.学区 == "175").Count();
                myDT.Rows[(age + k) + 1][col] = res.Where(x => x.周岁 == age && x.学区 == "175").Count();
                col++;
                myDT.Rows[age + k][col] = res.Where(x => x.周岁 == age && x.学区 == "106").Count();
                myDT.Rows[(age + k) + 1][col] = res.Where(x => x.周岁 == age && x.学区 == "106").Count();
                col++;
                // Column 5 is column 3 divided by column 2 as a double, e.g. 6 / 24 = 0.25. When
                // column 2 is 0 the cell stays DBNull and is written as 0, so no division by zero
                // happens.
                if (Tools.ParseInteger.ParseInt(myDT.Rows[age + k][col - 3].ToString(), 0) != 0)
                    myDT.Rows[age + k][col] = (double)Tools.ParseInteger.ParseInt(myDT.Rows[age + k][col - 2].ToString(), 0) / Tools.ParseInteger.ParseInt(myDT.Rows[age + k][col - 3].ToString(), 0);
                if (Tools.ParseInteger.ParseInt(myDT.Rows[age + k + 1][col - 3].ToString(), 0) != 0)
                    myDT.Rows[age + k + 1][col] = (double)Tools.ParseInteger.ParseInt(myDT.Rows[age + k + 1][col - 2].ToString(), 0) / Tools.ParseInteger.ParseInt(myDT.Rows[age + k + 1][col - 3].ToString(), 0);
                col++;
                myDT.Rows[age + k][col] = res.Where(x => x.周岁 == age && x.学区 == "73").Count();
                myDT.Rows[(age + k) + 1][col] = res.Where(x => x.周岁 == age && x.学区 == "73").Count();

                List<string> list = new List<string> { "A", "A1" };
                col++;
                list.Clear();
                list = new List<string> { "B", "B1" };
                // Columns 7 and 8 use 学区 B or B1, with column 8 narrowed to one school; the A/A1
                // list built just above is replaced before it is read.
                myDT.Rows[age + k][col] = res.Where(x => x.周岁 == age && list.Contains(x.学区)).Count();
                myDT.Rows[(age + k) + 1][col] = res.Where(x => x.周岁 == age && list.Contains(x.学区)).Count();
                col++;
                myDT.Rows[age + k][col] = res.Where(x => x.周岁 == age && list.Contains(x.学区) && x.就读学校 == "XX935").Count();
                myDT.Rows[(age + k) + 1][col] = res.Where(x => x.周岁 == age && list.Contains(x.学区) && x.就读学校 == "XX935").Count();
                col++;
                myDT.Rows[age + k][col] = res.Where(x => x.周岁 == age && x.学区 == "107").Count();
                myDT.Rows[(age + k) + 1][col] = res.Where(x => x.周岁 == age && x.学区 == "107").Count();

                list.Clear();
                list = new List<string> { "B3", "B4" };
                col++;
                myDT.Rows[age + k][col] = res.Where(x => x.周岁 == age && list.Contains(x.学区)).Count();
                myDT.Rows[(age + k) + 1][col] = res.Where(x => x.周岁 == age && list.Contains(x.学区)).Count();
                col++;
                // Advancing twice leaves column 11 unset, so it is written as 0 and adds nothing
                // to the column 21 sum.
                col++;
                // Columns 12 and 13 use 学区 A or A1, with column 13 narrowed to one school; column
                // 14 then uses A2 to A4.
                list = new List<string> { "A", "A1" };
                myDT.Rows[age + k][col] = res.Where(x => x.周岁 == age && list.Contains(x.学区)).Count();
                myDT.Rows[(age + k) + 1][col] = res.Where(x => x.周岁 == age && list.Contains(x.学区)).Count();
                col++;
                myDT.Rows[age + k][col] = res.Where(x => x.周岁 == age && list.Contains(x.学区) && x.就读学校 == "XX942").Count();
                myDT.Rows[(age + k) + 1][col] = res.Where(x => x.周岁 == age && list.Contains(x.学区) && x.就读学校 == "XX942").Count();
                col++;
                list.Clear();
                list = new List<string> { "A2", "A3", "A4" };
                myDT.Rows[age + k][col] = res.Where(x => x.周岁 == age && list.Contains(x.学区)).Count();
                myDT.Rows[(age + k) + 1][col] = res.Where(x => x.周岁 == age && list.Contains(x.学区)).Count();
                col++;
                myDT.Rows[age + k][col] = res.Where(x => x.周岁 == age && x.学区 == "62" && (x.就读学校 == "XX709" || x.就读学校 == "XX747")).Count();
                myDT.Rows[(age + k) + 1][col] = res.Where(x => x.周岁 == age && x.学区 == "62" && (x.就读学校 == "XX709" || x.就读学校 == "XX747")).Count();
                col++;
                myDT.Rows[age + k][col] = res.Where(x => x.周岁 == age && (x.学区 == "96" || x.学区 == "97")).Count();
                myDT.Rows[(age + k) + 1][col] = res.Where(x => x.周岁 == age && (x.学区 == "96" || x.学区 == "97")).Count();
                col++;
                list.Clear();
                list.Add("011");
                list.Add("012");
                list.Add("013");
                list.Add("014");
                // Column 17 matches 就读学校 rather than 学区, and its count feeds both the ratio in
                // column 20 and the subtraction in column 21.
                myDT.Rows[age + k][col] = res.Where(x => x.周岁 == age && list.Contains(x.就读学校)).Count();
                myDT.Rows[(age + k) + 1][col] = res.Where(x => x.周岁 == age && list.Contains(x.就读学校)).Count();
                col++;
                // Columns 18 and 19 are always written as 0.
                myDT.Rows[age + k][col] = 0;                          //民汉兼授
                myDT.Rows[(age + k) + 1][col] = 0;
                col++;
                myDT.Rows[age + k][col] = 0;                           //民族语言受学班
                myDT.Rows[(age + k) + 1][col] = 0;
                col++;
                // With col at 20, the loop sums columns 7 to 10, then adds column 17 and divides
                // the total by column 6 (col - 14) into column 20. For example, 3+1+2+0 plus 2 is
                // 8, and 8 / 16 = 0.5. A zero in column 6 leaves column 20 unset, so it is written
                // as 0.
                int day = 0;
                int dayer = 0;
                for (int f = col - 13; f < col - 9; f++)  //前-4到-1  的三年义务教育人数
                {
                    day = day + (myDT.Rows[age + k][f]).ObjToInt();
                    dayer = dayer + (myDT.Rows[(age + k) + 1][f]).ObjToInt();
                }
                day = day + Tools.ParseInteger.ParseInt(myDT.Rows[age + k][17].ToString(), 0);
                if ((myDT.Rows[age + k][col - 14]).ObjToInt() != 0)
                {
                    myDT.Rows[age + k][col] = day.ObjToDecimal() / (myDT.Rows[age + k][col - 14]).ObjToDecimal();
                }
                dayer = dayer + Tools.ParseInteger.ParseInt(myDT.Rows[(age + k) + 1][17].ToString(), 0);
                if ((myDT.Rows[age + k + 1][col - 14]).ObjToInt() != 0)
                {
                    myDT.Rows[age + k + 1][col] = dayer.ObjToDecimal() / (myDT.Rows[age + k + 1][col - 14]).ObjToDecimal();        //  '公办比例
                }
                day = 0;
                dayer = 0;
                col++;
                // Column 21 is column 0 minus columns 1, 2 and 17 and minus the sum of columns 7
                // to 14, e.g. 20 - 1 - 8 - 2 - 5 = 4.
                for (int i = 7; i < 15; i++) //5-7  横着7到15是其他学校
                {
                    day = day + (myDT.Rows[age + k][i]).ObjToInt();
                    dayer = dayer + (myDT.Rows[(age + k) + 1][i]).ObjToInt();
                }

                myDT.Rows[age + k][col] = ((myDT.Rows[age + k][0]).ObjToInt() - (myDT.Rows[age + k][1]).ObjToInt() - (myDT.Rows[age + k][2]).ObjToInt() - myDT.Rows[age + k][17].ObjToInt() - day);    // '其他学校统计
                myDT.Rows[(age + k) + 1][col] = ((myDT.Rows[(age + k) + 1][0]).ObjToInt() - (myDT.Rows[(age + k) + 1][1]).ObjToInt() - (myDT.Rows[(age + k) + 1][2]).ObjToInt() - myDT.Rows[(age + k) + 1][17].ObjToInt() - dayer);
                k = k + 1;
            }
            // Copies the table into the sheet offset by 5 rows and 2 cells, so table cell [0,0]
            // lands in sheet row 5, cell 2. Those rows and cells must already exist in the copied
            // sheet, because GetRow and GetCell return null for missing ones.
            for(int  i=0;i<myDT.Rows.Count;i++)
            {
                for(int j=0; j<myDT.Columns.Count;j++)
                {
                    if (myDT.Rows[i][j] == DBNull.Value)
                    {
                        myDT.Rows[i][j] = 0;
                    }
                    sheet.GetRow(i+5).GetCell(j+2).SetCellValue((myDT.Rows[i][j]).ObjToDecimal().ToDouble());
                }
            }
            // FileMode.Create truncates tpath, so the workbook read at the start is replaced by
            // the one returned from SheetCopy and filled here.
            using (FileStream fs = new FileStream(tpath, FileMode.Create, FileAccess.Write))
            {
                file.Write(fs, false);
            }
            return tpath;
        }


        /// <summary>
        /// Counts residents aged 13 to 15 in grades 7, 8 and 9, with a female count beside each,
        /// and totals them by row and column. It writes the grid to the sheet, blanks every zero
        /// cell and saves over tpath.
        /// </summary>
        public string 十三到十五本乡镇中学就读统计(string tpath)
        {
            var file = ExcelHelperBase.SheetCopy(sheetName, tpath, "");    //传入原excel表的路径，返回新excel表的路径
            DataTable myDT = new DataTable();
            var sheet = file.GetSheet(sheetName); //新的excel的第一个表格



            // Rows 0 to 2 hold ages 13, 14 and 15, and row 3 receives the column totals.
            var data = new DataRow[4];
           
            for (int s = 0; s < data.Length; s++)
            {
                data[s] = myDT.NewRow();
                myDT.Rows.Add(data[s]);
            }

            List<string> a = new List<string>() {"7年级", "7年级女", "8年级", "8年级女", "9年级","9年级女","合计","合计女"};

            for (int k = 0; k < a.Count; k++)
            {
                myDT.Columns.Add(a[k] + k, typeof(double));
            }


            // Row 1 carries the header: xiang in cell 0, and in cell 3 nian and nian + 1 joined by
            // "--".
            sheet.GetRow(1).GetCell(0).SetCellValue(xiang);
            sheet.GetRow(1).GetCell(3).SetCellValue(nian + "--" + (nian + 1));
            //根据年份学区查找所有条件的学生
            List<string> B = new List<string> { "B", "B1" };
            // On top of the shared filter, the query keeps only 文化程度 08, 学区 B or B1, no disability
            // and ages 13 to 15, and loads whole records.
            var res = db.Queryable<AncardModel>().Where(x => x.是否固定户口 == "是" && (x.户口变动情况 == null || x.户口变动情况.Contains("增加") || x.户口变动情况 == "") && (!lkgh8.Contains(x.备注) || (x.备注 == null || x.备注 == "")) && x.数据库年份 == nian && x.文化程度 == "08" && B.Contains(x.学区) && cun.Contains(x.落户村)&&(x.残疾 == null || x.残疾 == "") && x.周岁 >= 13 && x.周岁 <= 15).ToList();
            
            int 列合计 = 0;
            for (int age = 13; age <= 15; age++)    //13 14 15 的年龄
            {
                int index = 0;
                // index rises by one per grade, so the total and female columns come out as 0/1
                // for grade 7, 2/3 for grade 8 and 4/5 for grade 9. 年级 is compared as the text
                // "7", "8" or "9".
                for (int i = 7; i <= 9; i++)   //查找年级为7、8、9时
                {
                    myDT.Rows[age - 13][(i - 7) + index++] = res.Where(z => z.周岁 == age && z.年级 == i.ToString()).Count();
                    myDT.Rows[age - 13][(i - 7) + index] = res.Where(z => z.周岁 == age && z.性别 == "女" && z.年级 == i.ToString()).Count();    //女生
                }
            }
            // Sums each column over all four rows into row 3. Row 3 is still empty at this point,
            // so it adds nothing. Columns 6 and 7 are also still empty, so this pass must run
            // before the row totals below fill them from row 3's own cells.
            for (int i = 0; i < myDT.Columns.Count; i++)//把每行合并一起
            {
                列合计 = 0;
                for (int j = 0; j < myDT.Rows.Count; j++)
                {
                    列合计 = 列合计 + (myDT.Rows[j][i]).ObjToInt();
                }
                myDT.Rows[myDT.Rows.Count-1][i] = 列合计;
            }

            for (int j = 0;j < myDT.Rows.Count;j++)//最后两列合计
            {
                int sum = 0;
                // Even columns 0, 2 and 4 hold the grade totals and go to column 6. The next loop
                // adds odd columns 1, 3 and 5, the female counts, into column 7. Empty cells are
                // set to 0 first because Convert.ToInt32 throws on DBNull.
                for (int i = 0; i < myDT.Columns.Count - 2; i += 2)
                {
                    if (myDT.Rows[j][i] == DBNull.Value)
                    {
                        myDT.Rows[j][i] = 0;
                    }
                    sum += Convert.ToInt32(myDT.Rows[j][i]);
                }
                myDT.Rows[j][myDT.Columns.Count - 2] = sum;
            }
            for (int j = 0; j < myDT.Rows.Count; j++)//最后两列合计
            {
                int sum = 0;
                for (int i = 1; i < myDT.Columns.Count - 2; i+=2)
                {
                    if (myDT.Rows[j][i] == DBNull.Value)
                    {
                        myDT.Rows[j][i] = 0;
                    }
                    sum += Convert.ToInt32(myDT.Rows[j][i]);
                }
                myDT.Rows[j][myDT.Columns.Count - 1] = sum;
            }
            for (int i = 0; i < myDT.Rows.Count; i++)
            {
                for (int j = 0; j < myDT.Columns.Count; j++)
                {
                    if (myDT.Rows[i][j] == DBNull.Value)
                    {
                        myDT.Rows[i][j] = 0;
                    }
                    // Table cell [0,0] goes to sheet row 4, cell 1.
                    sheet.GetRow(i+4).GetCell(j+1).SetCellValue(Convert.ToDouble(myDT.Rows[i][j]));
                }
            }
            // Scans every row and cell of the whole sheet, not only the cells written above, and
            // replaces any numeric 0 with an empty string so that zero counts show as blank.
            // Missing rows and cells are skipped by the null checks.
            for (int n = 0; n <= sheet.LastRowNum; n++)//去除0
            {
                NPOI.SS.UserModel.IRow r = sheet.GetRow(n);//获取行
                if (r == null) continue;
                for (int o = 0; o <= r.LastCellNum; o++)//遍历某一行的每行单元格
                {
                    NPOI.SS.UserModel.ICell c = r.GetCell(o);//获取单元格
                    if (c != null)
                    {
                        if (c.CellType == NPOI.SS.UserModel.CellType.Numeric && c.NumericCellValue == 0)//判断是否为0
                        {
                            c.SetCellValue("");
                        }
                    }
                }
            }
            // As in the 17-year-old report, FileMode.Create overwrites the workbook at tpath with
            // the filled copy.
            using (FileStream fs = new FileStream(tpath, FileMode.Create, FileAccess.Write))
            {
                file.Write(fs, false);
            }
            return tpath;

        }
    }
}
