/*
 * Builds a statistics sheet for children aged 0 to 6 by copying the sheetName sheet into the
 * workbook at tpath and loading the matching household records once. The records are counted into
 * a 30-row, 8-column DataTable, with one column per age from 0 to 6 and a final 合计 total column.
 * Each row applies one fixed filter, such as female, 残疾 "s01", or schooling split by 学区 and by
 * membership in T or A, and two rows are ratios of other rows. The table is then copied into the
 * sheet, every numeric zero in the sheet is blanked, and the workbook overwrites tpath, which is
 * returned.
 */
using SqlSugar;
using SqlSugar.Extensions;
using StudentsDAL.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace StudentsDAL
{




    public partial class 报表列表BLL
    {
        /// <summary>
        /// 备注 codes whose records the query leaves out; a null or empty 备注 is kept explicitly.
        /// </summary>
        private readonly string[] lkgh5 = new[]
        {
            "P010059", "P100009", "P100010", "P100011", "P100023", "P100024", "P100038", "P100039", "P100053", "P100056", "P100057", "P100058",
            "P100076",
            "P200008", "P200027", "P200071", "P200077", "P100085"
        };

        public string 零到六岁统计(string tpath)
        {
            var xls = ExcelHelperBase.SheetCopy(sheetName, tpath);
            var sheet = xls.GetSheet(sheetName);
            var st = new System.Data.DataTable();

            // Exactly 30 rows because each age column writes row indices 0 through 29; adding
            // another statistic without adding a row throws an index error.
            for (var i = 0; i < 30; i++)
            { st.Rows.Add(); }
            // The filtered records are loaded once with ToList, and every later count filters this
            // in-memory list, so the query runs a single time whatever the number of rows and
            // ages.
            var ss11 = db.Queryable<AncardModel>().Where(x => x.是否固定户口 == "是" && (lkgh5.Contains(x.备注) == false || x.备注 == null || x.备注 == "") && (x.户口变动情况 == null || x.户口变动情况 == "" || x.户口变动情况.Contains("增加")) && x.周岁 <= 6 && x.数据库年份 == nian && cun.Contains(x.落户村)).ToList();
            var zr = 0;
            // Each pass appends one column, so column index equals age and Columns.Count - 1
            // always addresses the column just added.
            for (var age = 0; age < 7; age++)
            {
                // zr walks down the rows for the current column and is reset so each age starts
                // again at row 0.
                zr = 0;
                st.Columns.Add(age.ToString());
                st.Rows[zr][st.Columns.Count - 1] = ss11.Where(x => x.周岁 == age).Count();
                zr++;
                st.Rows[zr][st.Columns.Count - 1] = ss11.Where(x => x.周岁 == age && x.性别 == "女").Count();
                zr++;
                st.Rows[zr][st.Columns.Count - 1] = ss11.Where(x => x.周岁 == age && x.残疾 == "s01").Count();
                zr++;
                st.Rows[zr][st.Columns.Count - 1] = ss11.Where(x => x.周岁 == age && x.性别 == "女" && x.残疾 == "s01").Count();
                zr++;
                // Row 4 counts any 学区 containing 'T' with a non-empty 就读学校, while rows 8 to 11
                // below split only 学区 "T" and "T1" by whether the school is in T.
                st.Rows[zr][st.Columns.Count - 1] = ss11.Where(x => x.周岁 == age && x.文化程度 == "08" && x.学区.Contains('T') && (x.就读学校 != null && x.就读学校 != "")).Count();
                zr++;
                st.Rows[zr][st.Columns.Count - 1] = ss11.Where(x => x.周岁 == age && x.性别 == "女" && x.文化程度 == "08" && x.学区.Contains('T') && (x.就读学校 != null && x.就读学校 != "")).Count();
                zr++;
                // Row 6 is (row 4 + row 2) / row 0 as a decimal; the guard skips it when row 0 is
                // zero, leaving the cell DBNull instead of dividing by zero.
                if (st.Rows[0][st.Columns.Count - 1].ObjToDecimal() != 0)
                {
                    // At this point zr is 6, so zr - 2 reads row 4.
                    st.Rows[zr][st.Columns.Count - 1] = (st.Rows[zr - 2][st.Columns.Count - 1].ObjToDecimal() + st.Rows[2][st.Columns.Count - 1].ObjToDecimal()) / st.Rows[0][st.Columns.Count - 1].ObjToDecimal();
                }

                zr++;
                // Row 7 is the female counterpart, (row 5 + row 3) / row 1, with the same zero
                // guard on row 1.
                if (st.Rows[1][st.Columns.Count - 1].ObjToDecimal() != 0)
                {
                    st.Rows[zr][st.Columns.Count - 1] = (st.Rows[zr - 2][st.Columns.Count - 1].ObjToDecimal() + st.Rows[3][st.Columns.Count - 1].ObjToDecimal()) / st.Rows[1][st.Columns.Count - 1].ObjToDecimal();
                }

                zr++;

                // Block lambda rather than one expression: only 学区 exactly "T" or "T1" counts, and
                // among those only schools listed in T.
                st.Rows[zr][st.Columns.Count - 1] = ss11.Where(x =>
                {
                    if (x.周岁 == age && x.文化程度 == "08")
                    {
                        if (x.学区 == "T" || x.学区 == "T1")
                        { return T.Contains(x.就读学校); }
                    }

                    return false;
                }).Count();
                zr++;
                st.Rows[zr][st.Columns.Count - 1] = ss11.Where(x =>
                {
                    if (x.周岁 == age && x.性别 == "女" && x.文化程度 == "08")
                    {
                        if (x.学区 == "T" || x.学区 == "T1")
                        { return T.Contains(x.就读学校); }
                    }

                    return false;
                }).Count();
                zr++;
                // Same 学区 test as above, but counting schools not in T; rows 8 and 10 together
                // cover every "T"/"T1" record with 文化程度 "08".
                st.Rows[zr][st.Columns.Count - 1] = ss11.Where(x =>
                {
                    if (x.周岁 == age && x.文化程度 == "08")
                    {
                        if (x.学区 == "T" || x.学区 == "T1")
                        { return T.Contains(x.就读学校) == false; }
                    }

                    return false;
                }
                ).Count();
                zr++;
                st.Rows[zr][st.Columns.Count - 1] =
                    ss11.Where(x =>
                    {
                        if (x.周岁 == age && x.性别 == "女" && x.文化程度 == "08")
                        {
                            if (x.学区 == "T" || x.学区 == "T1")
                            { return T.Contains(x.就读学校) == false; }
                        }
                        return false;
                    }).Count();
                zr++;
                // Rows 12 to 17 cover 学区 "T2" with a school outside T, as alternating all and
                // female counts.
                st.Rows[zr][st.Columns.Count - 1] = ss11.Where(x => x.周岁 == age && x.文化程度 == "08" && x.学区 == "T2" && T.Contains(x.就读学校) == false).Count();
                zr++;
                st.Rows[zr][st.Columns.Count - 1] = ss11.Where(x => x.周岁 == age && x.性别 == "女" && x.文化程度 == "08" && x.学区 == "T2" && T.Contains(x.就读学校) == false).Count();
                zr++;
                st.Rows[zr][st.Columns.Count - 1] = ss11.Where(x => x.周岁 == age && x.文化程度 == "08" && x.学区 == "T2" && T.Contains(x.就读学校) == false).Count();
                zr++;
                st.Rows[zr][st.Columns.Count - 1] = ss11.Where(x => x.周岁 == age && x.性别 == "女" && x.文化程度 == "08" && x.学区 == "T2" && T.Contains(x.就读学校) == false).Count();
                zr++;
                st.Rows[zr][st.Columns.Count - 1] = ss11.Where(x => x.周岁 == age && x.文化程度 == "08" && x.学区 == "T2" && T.Contains(x.就读学校) == false).Count();
                zr++;
                st.Rows[zr][st.Columns.Count - 1] = ss11.Where(x => x.周岁 == age && x.性别 == "女" && x.文化程度 == "08" && x.学区 == "T2" && T.Contains(x.就读学校) == false).Count();
                zr++;

                // Rows 18 onward repeat the T layout for 学区 'A' and list A: 18 and 19 for any 学区
                // containing 'A', 20 to 23 for "A" and "A1", and 24 to 29 for "A2".
                st.Rows[zr][st.Columns.Count - 1] = ss11.Where(x => x.周岁 == age && x.文化程度 == "08" && x.学区.Contains('A') && (x.就读学校 != null && x.就读学校 != "")).Count();
                zr++;
                st.Rows[zr][st.Columns.Count - 1] = ss11.Where(x => x.周岁 == age && x.性别 == "女" && x.文化程度 == "08" && x.学区.Contains('A') && (x.就读学校 != null && x.就读学校 != "")).Count();
                zr++;

                st.Rows[zr][st.Columns.Count - 1] = ss11.Where(x =>
                {
                    if (x.周岁 == age && x.文化程度 == "08")
                    {
                        if (x.学区 == "A" || x.学区 == "A1")
                        { return A.Contains(x.就读学校); }
                    }

                    return false;
                }).Count();
                zr++;
                st.Rows[zr][st.Columns.Count - 1] = ss11.Where(x =>
                {
                    if (x.周岁 == age && x.性别 == "女" && x.文化程度 == "08")
                    {
                        if (x.学区 == "A" || x.学区 == "A1")
                        { return A.Contains(x.就读学校); }
                    }

                    return false;
                }).Count();
                zr++;
                st.Rows[zr][st.Columns.Count - 1] = ss11.Where(x =>
                {
                    if (x.周岁 == age && x.文化程度 == "08")
                    {
                        if (x.学区 == "A" || x.学区 == "A1")
                        { return A.Contains(x.就读学校) == false; }
                    }

                    return false;
                }).Count();
                zr++;
                st.Rows[zr][st.Columns.Count - 1] = ss11.Where(x =>
                {
                    if (x.周岁 == age && x.性别 == "女" && x.文化程度 == "08")
                    {
                        if (x.学区 == "A" || x.学区 == "A1")
                        { return A.Contains(x.就读学校) == false; }
                    }
                    return false;

                }).Count();
                zr++;

                st.Rows[zr][st.Columns.Count - 1] = ss11.Where(x => x.周岁 == age && x.文化程度 == "08" && x.学区 == "A2" && A.Contains(x.就读学校) == false).Count();
                zr++;
                st.Rows[zr][st.Columns.Count - 1] = ss11.Where(x => x.周岁 == age && x.性别 == "女" && x.文化程度 == "08" && x.学区 == "A2" && A.Contains(x.就读学校) == false).Count();
                zr++;
                st.Rows[zr][st.Columns.Count - 1] = ss11.Where(x => x.周岁 == age && x.文化程度 == "08" && x.学区 == "A2" && A.Contains(x.就读学校) == false).Count();
                zr++;
                st.Rows[zr][st.Columns.Count - 1] = ss11.Where(x => x.周岁 == age && x.性别 == "女" && x.文化程度 == "08" && x.学区 == "A2" && A.Contains(x.就读学校) == false).Count();
                zr++;
                st.Rows[zr][st.Columns.Count - 1] = ss11.Where(x => x.周岁 == age && x.文化程度 == "08" && x.学区 == "A2" && A.Contains(x.就读学校) == false).Count();
                zr++;
                st.Rows[zr][st.Columns.Count - 1] = ss11.Where(x => x.周岁 == age && x.性别 == "女" && x.文化程度 == "08" && x.学区 == "A2" && A.Contains(x.就读学校) == false).Count();
            }

            // Total column at index 7, after the seven age columns.
            st.Columns.Add("合计");

            // Each row's 合计 cell accumulates the seven age cells, reading its own running value
            // back on every pass.
            for (var r = 0; r < st.Rows.Count; r++)
            {
                for (var c = 0; c < st.Columns.Count - 1; c++)
                {
                    st.Rows[r][st.Columns.Count - 1] = st.Rows[r][st.Columns.Count - 1].ObjToDecimal() + st.Rows[r][c].ObjToDecimal();
                }
            }

            // Summing the per-age ratios in rows 6 and 7 would be meaningless, so the totals are
            // recomputed from the summed counts; for example, totals of 10 in row 0, 3 in row 4
            // and 1 in row 2 give (3 + 1) / 10 = 0.4.
            if (st.Rows[0][st.Columns.Count - 1].ObjToDecimal() != 0)
            {
                st.Rows[6][st.Columns.Count - 1] = (st.Rows[4][st.Columns.Count - 1].ObjToDecimal() + st.Rows[2][st.Columns.Count - 1].ObjToDecimal()) / st.Rows[0][st.Columns.Count - 1].ObjToDecimal();
            }
            if (st.Rows[1][st.Columns.Count - 1].ObjToDecimal() != 0)
            {
                st.Rows[7][st.Columns.Count - 1] = (st.Rows[5][st.Columns.Count - 1].ObjToDecimal() + st.Rows[3][st.Columns.Count - 1].ObjToDecimal()) / st.Rows[1][st.Columns.Count - 1].ObjToDecimal();
            }



            // Table row r goes to sheet row index 4 + r, and column c to cell index 3 + c, so the
            // block fills template rows 4 to 33 and cells 3 to 10.
            int i1 = 4;
            foreach (System.Data.DataRow rows in st.Rows)
            {
                NPOI.SS.UserModel.IRow newRow1 = sheet.GetRow(i1);
                int ip1 = 3;
                foreach (System.Data.DataColumn item2 in st.Columns)
                {
                    if (rows[item2] == DBNull.Value)
                    {
                        rows[item2] = 0;
                    }
                    newRow1.GetCell(ip1).SetCellValue(Convert.ToDouble(rows[item2]));
                    ip1++;
                }
                i1++;
            }


            // Blanks every numeric zero across the whole sheet, not only the block just written,
            // so template cells holding 0 are cleared as well.
            for (int j = 0; j <= sheet.LastRowNum; j++) //对工作表的每一行
            {
                NPOI.SS.UserModel.IRow row = sheet.GetRow(j);
                if (row == null) continue;
                // NPOI's LastCellNum is one past the last cell index, so k reaches one position
                // beyond the row's cells.
                for (int k = 0; k <= row.LastCellNum; k++)//对每一列
                {
                    NPOI.SS.UserModel.ICell cell = row.GetCell(k); //EXCEL中单元格
                    // The property pattern is false for a null cell, so positions with no cell are
                    // skipped without a null check.
                    if (cell is { CellType: NPOI.SS.UserModel.CellType.Numeric, NumericCellValue: 0 })
                    { cell.SetCellValue(""); }
                }
            }

            // FileMode.Create truncates tpath, so the workbook bytes replace the whole file.
            using (var fs = new System.IO.FileStream(tpath, System.IO.FileMode.Create, System.IO.FileAccess.Write))
            {
                xls.Write(fs, false); //向打开的这个xls文件中写入行和数据
            }
            // The same path that was passed in is returned, now holding the filled workbook.
            return tpath;
        }
    }







}
