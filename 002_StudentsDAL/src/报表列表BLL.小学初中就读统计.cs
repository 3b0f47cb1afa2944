/*
 * Builds enrollment count reports as Excel sheets from AncardModel records. Each report method
 * filters records with a SqlSugar query and counts them by age, sex and grade or 学区 into an
 * in-memory DataTable. It then adds row and column totals, writes the table into fixed cells of
 * sheet sheetName in the workbook returned by ExcelHelperBase.SheetCopy, blanks every numeric zero
 * cell, and saves the workbook to tpath. The methods share the lkgh6 list and the class state db,
 * nian, cun, xiang, sheetName and B, which they read but never set. Totals must be finished before
 * writing, and blanking must run after writing.
 */
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using SqlSugar;
using SqlSugar.Extensions;
using StudentsDAL.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace StudentsDAL
{
    public partial class 报表列表BLL
    {
        /// <summary>
        /// Each query keeps a record only when its 备注 is not one of these values, or is null or
        /// empty.
        /// </summary>
        private readonly string[] lkgh6 = new string[] { "非寒假返乡过渡期", "寒假双返过渡期", "借读报名不成功", "水电费", "去电费", "气电费", "外流人员" };

        /// <summary>
        /// Counts children aged 0 to 6 with a fixed household whose 学区 contains "A". All children
        /// go in sheet row 4 and girls in row 5, with the overall total in the last written cell.
        /// Returns tpath.
        /// </summary>
        public string 零到六小学就读统计(string tpath)
        {
            // 初始化Excel文档
            XSSFWorkbook xssfWorkbook = ExcelHelperBase.SheetCopy(sheetName, tpath, "");
            ISheet sheet = xssfWorkbook.GetSheet(sheetName);

            // 创建数据存储数组
            int totalAmount = 0;
            int totalGirlAmount = 0;
            int grand, girlgrand;
            // Two rows (all, girls) by eight columns named "0" to "7". Columns 0 to 6 hold ages 0
            // to 6 and column 7 holds the total.
            DataTable dt = new DataTable();

            // 初始化DataTable
            for (int i = 0; i < 2; i++)
            {
                dt.Rows.Add();
            }
            for (int i = 0; i < 8; i++)
            {
                dt.Columns.Add(i.ToString());
            }
            //查询数据


            List<AncardModel> list = db.Queryable<AncardModel>().Where(x =>
                            x.是否固定户口 == "是" &&
                            (x.户口变动情况 == null || x.户口变动情况.Contains("增加") || x.户口变动情况 == "") &&
                            (!lkgh6.Contains(x.备注) || (x.备注 == null || x.备注 == "")) &&
                            x.数据库年份 == nian &&
                            cun.Contains(x.落户村) &&
                            x.周岁 <= 6 &&
                            x.学区 != null && x.学区.Contains("A")
                            )
              .ToList();
            // The query matches 学区 with Contains("A"), so any 学区 containing "A" is included, such
            // as "A1". The column index equals the age, so a 3-year-old is counted in column 3.
            for (int age = 0; age < 7; age++)

            {
                // 总人数统计
                grand = list.Where(x => x.周岁 == age).Count();
                totalAmount += grand;
                dt.Rows[0][age] = grand;

                // 女生人数统计
                girlgrand = list.Where(x => x.周岁 == age && x.性别 == "女").Count();
                totalGirlAmount += girlgrand;
                dt.Rows[1][age] = girlgrand;
            }

            // 设置总计
            dt.Rows[0][dt.Columns.Count - 1] = totalAmount;
            dt.Rows[1][dt.Columns.Count - 1] = totalGirlAmount;

            // 写入Excel
            int j = 4;
            // dt row 0 goes to sheet row 4 and dt row 1 to sheet row 5. GetRow assumes the copied
            // sheet already has these rows and cells.
            foreach (DataRow item in dt.Rows)
            {
                var rows = sheet.GetRow(j);
                // Cells start at index 1, so dt column k lands in cell k + 1; the total from
                // column 7 lands in cell 8.
                int i = 1;
                foreach (DataColumn colunm in dt.Columns)
                {
                    if (item[colunm] == DBNull.Value)
                    {
                        item[colunm] = 0;
                    }
                    rows.GetCell(i).SetCellValue(Convert.ToDouble(item[colunm]));
                    i++;
                }
                j++;
            }

            // 清空零值单元格
            for (int rowNum = 0; rowNum <= sheet.LastRowNum; rowNum++)
            {
                var row = sheet.GetRow(rowNum);
                if (row == null) continue;
                // LastCellNum is one past the last cell index. GetCell returns null for the extra
                // index, and the null check skips it.
                for (int colNum = 0; colNum <= row.LastCellNum; colNum++)
                {
                    var cell = row.GetCell(colNum);
                    // Scans the whole sheet, template cells included. Any numeric zero becomes an
                    // empty string cell, so zero counts show as blank.
                    if (cell != null && cell.CellType == CellType.Numeric && cell.NumericCellValue == 0)
                    {
                        cell.SetCellValue("");
                    }
                }
            }


            // 保存Excel文件
            using (var fs = new FileStream(tpath, FileMode.Create, FileAccess.Write))
            {
                // FileMode.Create truncates tpath, so the whole in-memory workbook replaces
                // whatever file was there.
                xssfWorkbook.Write(fs);
            }

            return tpath;
        }

        /// <summary>
        /// 七到十二本乡镇小学. 就读统计
        /// </summary>
        /// <param name="tpath"></param>
        /// <returns></returns>
        public string 七到十二本乡镇小学就读统计(string tpath)
        {
            // Rows 0 to 5 hold ages 7 to 12 and row 6 holds the totals. Columns pair each grade's
            // total with its girls, and the last two columns are row totals. The result goes to
            // sheet rows 4 to 10.
            XSSFWorkbook xssfWorkbook = ExcelHelperBase.SheetCopy(sheetName, tpath, "");

            DataTable dt = new DataTable();

            ISheet sheet = xssfWorkbook.GetSheet(sheetName);

            // 创建数据存储数组          
            DataRow[] rows = new DataRow[7]; // 共7行              

            for (int i = 0; i < rows.Length; i++) //七岁到12岁加一行合计
            {
                rows[i] = dt.NewRow();
                dt.Rows.Add(rows[i]);
            }

            // Each column name gets its index appended, for example "1年级0" and "1年级女1". The
            // columns are typed double.
            string[] grades = { "1年级", "1年级女", "2年级", "2年级女", "3年级", "3年级女", "4年级", "4年级女", "5年级", "5年级女", "6年级", "6年级女", "合计", "合计女" };

            int column = 0;
            foreach (string item in grades)
            {
                dt.Columns.Add(item + column.ToString(), typeof(double));
                column++;
            }

            // Row 1 gets xiang in cell 0 and, in cell 6, a label built from nian and nian + 1.
            sheet.GetRow(1).GetCell(0).SetCellValue(xiang);
            sheet.GetRow(1).GetCell(6).SetCellValue(nian + "--" + (nian + 1));

            string[] columnContainsTerms = { "A", "A1" };

            // Unlike the 0-to-6 report, 学区 must equal "A" or "A1" exactly. The query also requires
            // 文化程度 "08", a null or empty 残疾, and age 7 to 12.
            List<AncardModel> data = db.Queryable<AncardModel>().Where(x =>
           x.是否固定户口 == "是" &&
            (x.户口变动情况 == null || x.户口变动情况.Contains("增加") || x.户口变动情况 == "") &&
            (!lkgh6.Contains(x.备注) || (x.备注 == null || x.备注 == "")) &&
            x.数据库年份 == nian &&
            x.文化程度 == "08" &&
            columnContainsTerms.Contains(x.学区) &&
            cun.Contains(x.落户村) &&
            (x.残疾 == null || x.残疾 == "")
             ).Where(x => x.周岁 >= 7 && x.周岁 <= 12).ToList();

            // The post-increment puts grade i's total in column 2(i-1) and its girls in column
            // 2i-1. For i = 1: index 1 + (-1) = 0, column becomes 0, girls go to index 1. For i =
            // 2: indexes 2 and 3. 年级 must be the digit string, for example "3".
            for (int age = 7; age <= 12; age++)
            {
                column = -1;
                for (int i = 1; i <= 6; i++)
                {
                    dt.Rows[age - 7][i + column++] = data.Where(z => z.周岁 == age && z.年级 == i.ToString()).Count();
                    dt.Rows[age - 7][i + column] = data.Where(z => z.周岁 == age && z.性别 == "女" && z.年级 == i.ToString()).Count();
                }
            }

            // 合计列
            for (int col = 0; col < dt.Columns.Count; col++)
            {
                // The last row is also summed, while it is still unset, and then overwritten with
                // the column total. Columns 12 and 13 are also filled here but are overwritten by
                // the row-total loops below.
                int sumOfColumn = 0;
                for (int row = 0; row < dt.Rows.Count; row++)
                {
                    sumOfColumn += dt.Rows[row][col].ObjToInt();
                }
                dt.Rows[dt.Rows.Count - 1][col] = sumOfColumn;
            }

            // 统计合计和女生合计
            for (int row = 0; row < dt.Rows.Count; row++)
            {
                int total = 0;
                // Col < Count - 2 visits the even columns 0, 2, …, 10 (all-children counts) and
                // sums them into column 12. On row 6 this adds up the column totals into a grand
                // total.
                for (int col = 0; col < dt.Columns.Count - 2; col += 2)
                {
                    if (dt.Rows[row][col] == DBNull.Value)
                    {
                        dt.Rows[row][col] = 0;
                    }
                    total += Convert.ToInt32(dt.Rows[row][col]);
                }
                dt.Rows[row][dt.Columns.Count - 2] = total;
            }

            for (int row = 0; row < dt.Rows.Count; row++)
            {
                int total = 0;
                // Same as above over the odd columns 1, 3, …, 11 (girls), summed into column 13.
                for (int col = 1; col < dt.Columns.Count - 2; col += 2)
                {
                    if (dt.Rows[row][col] == DBNull.Value)
                    {
                        dt.Rows[row][col] = 0;
                    }
                    total += Convert.ToInt32(dt.Rows[row][col]);
                }
                dt.Rows[row][dt.Columns.Count - 1] = total;
            }

            // dt row r and column c go to sheet row r + 4 and cell c + 1.
            for (int row = 0; row < dt.Rows.Count; row++)
            {
                for (int col = 0; col < dt.Columns.Count; col++)
                {
                    if (dt.Rows[row][col] == DBNull.Value)
                    {
                        dt.Rows[row][col] = 0;
                    }

                    { sheet.GetRow(row + 4).GetCell(col + 1).SetCellValue(Convert.ToDouble(dt.Rows[row][col])); }
                }
            }
            //清空零值单元格

            for (int rowNum = 0; rowNum <= sheet.LastRowNum; rowNum++)
            {
                // Blanks numeric zeros across the whole sheet after writing, so the totals above
                // are computed from real zeros.
                var row = sheet.GetRow(rowNum);
                if (row == null) continue;
                for (int colNum = 0; colNum <= row.LastCellNum; colNum++)
                {
                    var cell = row.GetCell(colNum);
                    if (cell != null && cell.CellType == CellType.Numeric && cell.NumericCellValue == 0)
                    {
                        cell.SetCellValue("");
                    }
                }
            }
            // 保存Excel文件
            using (var fs = new FileStream(tpath, FileMode.Create, FileAccess.Write))
            {
                // Overwrites tpath with the finished workbook and returns the same path.
                xssfWorkbook.Write(fs);
            }
            return tpath;
        }

        /// <summary>
        /// Each wrapper fixes the age range. 7 to 12 gives one age per column, while 15 and 17 each
        /// give a single age.
        /// </summary>
        public string 七到十二初中就读统计(string tpath) => 初中就读统计(tpath, 7, 12);
        public string 十五初中就读统计(string tpath) => 初中就读统计(tpath, 15, 15);
        public string 十七初中就读统计(string tpath) => 初中就读统计(tpath, 17, 17);
        /// <summary>
        /// The report has twelve rows in sex-split pairs: rows 0 and 1 are totals, rows 2 to 11 are
        /// counts by 学区 and school. Age a is written to column a - 起岁 and the row total to the last
        /// column from 年龄列, so the column list must leave room for both.
        /// </summary>
        private string 初中就读统计(string tpath, int 起岁, int 止岁)
        {
            // 初始化Excel文档
            XSSFWorkbook xssfWorkbook = ExcelHelperBase.SheetCopy(sheetName, tpath, "");
            DataTable dt = new DataTable();
            ISheet sheet = xssfWorkbook.GetSheet(sheetName);

            // 创建数据存储数组  
            DataRow[] rows = new DataRow[12]; //一共12行，包括合计行

            for (int i = 0; i < rows.Length; i++)
            {
                rows[i] = dt.NewRow();
                dt.Rows.Add(rows[i]);
            }

            // Every age column is typed double. Counts and totals are written into these columns.
            string[] ages = 年龄列(起岁, 止岁).ToArray();
            foreach (string item in ages)
            {
                dt.Columns.Add(item, typeof(double));
            }


            // The year label goes in cell 3 here, not cell 6 as in the primary-school report.
            sheet.GetRow(1).GetCell(0).SetCellValue(xiang);
            sheet.GetRow(1).GetCell(3).SetCellValue(nian + "--" + (nian + 1));

            // 查询数据
            List<AncardModel> List = db.Queryable<AncardModel>().Where(z => z.是否固定户口 == "是" &&
                                                                    (z.户口变动情况 == null || z.户口变动情况.Contains("增加") || z.户口变动情况 == "") &&
                                                                    z.数据库年份 == nian &&
                                                                    (z.残疾 == null || z.残疾 == "") &&
                                                                    cun.Contains(z.落户村) &&
                                                                    (z.周岁 >= 起岁 && z.周岁 <= 止岁) &&
                                                                    (!lkgh6.Contains(z.备注) || (z.备注 == null || z.备注 == ""))
                                                                    ).ToList();

            #region 统计数据

            // Rows 2 and 3 count 学区 B or B1 with 就读学校 in B. Rows 4 and 5 count the same 学区 with
            // 就读学校 not in B. Rows 6 to 11 count 学区 B2, B3 and B4 with 就读学校 not in B. Even rows
            // hold all children and odd rows hold girls.
            string[] columnContainsTerms = { "B", "B1" };

            // Age 起岁 maps to column 0. The district pairs always start at row 2 because rowIndex is
            // reset on every pass.
            for (int age = 起岁; age <= 止岁; age++)
            {
                int rowIndex = 2;
                dt.Rows[rowIndex][age - 起岁] = List.Where(x => x.周岁 == age && columnContainsTerms.Contains(x.学区) && B.Contains(x.就读学校)).Count();
                dt.Rows[rowIndex + 1][age - 起岁] = List.Where(x => x.周岁 == age && x.性别 == "女" && columnContainsTerms.Contains(x.学区) && B.Contains(x.就读学校)).Count();

                rowIndex += 2;
                dt.Rows[rowIndex][age - 起岁] = List.Where(x => x.周岁 == age && columnContainsTerms.Contains(x.学区) && !B.Contains(x.就读学校)).Count();
                dt.Rows[rowIndex + 1][age - 起岁] = List.Where(x => x.周岁 == age && x.性别 == "女" && columnContainsTerms.Contains(x.学区) && !B.Contains(x.就读学校)).Count();

                rowIndex += 2;
                dt.Rows[rowIndex][age - 起岁] = List.Where(x => x.周岁 == age && x.学区 == "B2" && !B.Contains(x.就读学校)).Count(); // B2
                dt.Rows[rowIndex + 1][age - 起岁] = List.Where(x => x.周岁 == age && x.性别 == "女" && x.学区 == "B2" && !B.Contains(x.就读学校)).Count();

                rowIndex += 2;
                dt.Rows[rowIndex][age - 起岁] = List.Where(x => x.周岁 == age && x.学区 == "B3" && !B.Contains(x.就读学校)).Count(); // B3
                dt.Rows[rowIndex + 1][age - 起岁] = List.Where(x => x.周岁 == age && x.性别 == "女" && x.学区 == "B3" && !B.Contains(x.就读学校)).Count();

                rowIndex += 2;
                dt.Rows[rowIndex][age - 起岁] = List.Where(x => x.周岁 == age && x.学区 == "B4" && !B.Contains(x.就读学校)).Count(); // B4
                dt.Rows[rowIndex + 1][age - 起岁] = List.Where(x => x.周岁 == age && x.性别 == "女" && x.学区 == "B4" && !B.Contains(x.就读学校)).Count();

                rowIndex += 2;
            }
            #endregion 统计数据

            #region 统计列合计

            //统计列合计
            for (int col = 0; col < dt.Columns.Count; col++)
            {
                // Even rows 0, 2, …, 10 are summed into row 0. Row 0 is still unset here, becomes
                // 0, and so adds nothing.
                int tempNum = 0;
                for (int row = 0; row < dt.Rows.Count; row += 2)
                {
                    if (dt.Rows[row][col] == DBNull.Value)
                    {
                        dt.Rows[row][col] = 0;
                    }
                    tempNum += Convert.ToInt32(dt.Rows[row][col]);
                }
                dt.Rows[0][col] = tempNum;

                tempNum = 0;
                // Odd rows 1, 3, …, 11 (girls) are summed into row 1 in the same way.
                for (int row = 1; row < dt.Rows.Count; row += 2)
                {
                    if (dt.Rows[row][col] == DBNull.Value)
                    {
                        dt.Rows[row][col] = 0;
                    }
                    tempNum += Convert.ToInt32(dt.Rows[row][col]);
                }
                dt.Rows[1][col] = tempNum;
            }

            //统计行数
            for (int row = 0; row < dt.Rows.Count; row++)
            {
                int tempNum = 0;
                // Sums every column but the last into the last one. Because rows 0 and 1 already
                // hold the column totals, their row totals become the grand totals.
                for (int col = 0; col < dt.Columns.Count - 1; col++)
                {
                    if (dt.Rows[row][col] == DBNull.Value)
                    {
                        dt.Rows[row][col] = 0;
                    }
                    tempNum += Convert.ToInt32(dt.Rows[row][col]);
                }
                dt.Rows[row][dt.Columns.Count - 1] = tempNum;
            }

            #endregion 统计列合计

            # region 数据写入对应NPOI打开的Excel文档

            // dt row r and column c go to sheet row r + 4 and cell c + 2, so the data starts one
            // cell further right than in the primary-school report.
            for (int row = 0; row < dt.Rows.Count; row++)
            {
                for (int col = 0; col < dt.Columns.Count; col++)
                {
                    if (dt.Rows[row][col] == DBNull.Value)
                    {
                        dt.Rows[row][col] = 0;
                    }
                    sheet.GetRow(row + 4).GetCell(col + 2).SetCellValue(Convert.ToDouble(dt.Rows[row][col]));
                }
            }

            #endregion 数据写入对应NPOI打开的Excel文档

            //清空零值单元格

            for (int rowNum = 0; rowNum <= sheet.LastRowNum; rowNum++)
            {
                // Empty rows in the sheet return null from GetRow and are skipped.
                var row = sheet.GetRow(rowNum);
                if (row == null) continue;
                for (int colNum = 0; colNum <= row.LastCellNum; colNum++)
                {
                    var cell = row.GetCell(colNum);
                    if (cell != null && cell.CellType == CellType.Numeric && cell.NumericCellValue == 0)
                    {
                        cell.SetCellValue("");
                    }
                }
            }
            // 保存Excel文件
            using (var fs = new FileStream(tpath, FileMode.Create, FileAccess.Write))
            {
                // Overwrites tpath with the finished workbook; the wrapper methods return this
                // same path.
                xssfWorkbook.Write(fs);
            }
            return tpath;
        }
    }
}
