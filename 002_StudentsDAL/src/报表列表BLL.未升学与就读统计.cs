/*
 * Fills Excel report templates with counts of children taken from AncardModel records. Each report
 * gets a workbook from ExcelHelperBase.SheetCopy for tpath and writes xiang and the nian to nian +
 * 1 range into the header. It then loads that year's records for the villages in cun into memory,
 * tallies them into a DataTable (mostly per age), copies the numbers onto fixed sheet offsets and
 * overwrites tpath with the workbook. Most public methods are one-line wrappers that fix the age
 * range, or the 学区 letter and local school list, and pass it to one private builder. All builders
 * share the class's sheetName, xiang, nian, cun and db state.
 */
using Masuit.Tools;
using Masuit.Tools.Logging;
using NPOI.SS.UserModel;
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
        /// Six 备注 values. The age-15 disability report drops any record whose 备注 equals one of
        /// them, while null or empty notes still pass.
        /// </summary>
        readonly string[] lkgh11 = new string[] { "留外工","留外未","留外无","留内工","留内未","留内无"};
        /// <summary>
        /// 13至15未升学儿童统计表
        /// </summary>
        public string 十三到十五未升统计(string tpath) => 未升统计(tpath, 13, 15);
        /// <summary>
        /// Each wrapper only picks the inclusive age range. The 十五 and 十七 variants give a one-age
        /// range, so the age loop fills only column 0.
        /// </summary>
        public string 七到十二小学毕业未升学统计(string tpath) => 未升统计(tpath, 7, 12);
        public string 十五小学毕业未升学统计(string tpath) => 未升统计(tpath, 15, 15);
        public string 十七小学毕业未升学统计(string tpath) => 未升统计(tpath, 17, 17);
        /// <summary>
        /// 起岁至止岁未升学儿童统计表
        /// </summary>
        private string 未升统计(string tpath, int 起岁, int 止岁)
        {
            // All writes below go to the sheet named sheetName in this workbook, so GetSheet has
            // to find it for any later GetRow call to work.
            XSSFWorkbook workbook = ExcelHelperBase.SheetCopy(sheetName, tpath, "");
            DataTable dataTable = new DataTable();
            ISheet sheet = workbook.GetSheet(sheetName);
            for (int i = 0; i < 2; i++)
            {
                DataRow drNew = dataTable.NewRow();
                dataTable.Rows.Add(drNew);
            }
            int z1 = 0; //每列数量总和
            int z2 = 0;
            // 年龄列 supplies the column names. The loops below need a column at index age - 起岁 for
            // each age, plus the last column for the total.
            List<string> attribes = 年龄列(起岁, 止岁);
            int p = 0;
            foreach (var att in attribes)
            {
                // The index suffix gives names like "130" and "合计3" (for 13 to 15). The total
                // always sits in the last column, Columns.Count - 1.
                dataTable.Columns.Add(att + p.ToString(), typeof(double));
                p++;
            }

            // Header cells: row 1 column 0 takes xiang, and row 1 column 2 takes nian and nian + 1
            // joined by --. These template cells must already exist, because GetRow and GetCell
            // are used without null checks.
            sheet.GetRow(1).GetCell(0).SetCellValue(xiang);
            sheet.GetRow(1).GetCell(2).SetCellValue(nian.ToString() + "--" + (nian + 1));

            // Records are loaded once and counted in memory. Each must have 是否固定户口 是, a 户口变动情况
            // that is null, empty or contains 增加, year nian, no 残疾, 文化程度 010, no 学区, no 就读学校, a
            // 落户村 in cun and an age inside the range.
            var data = db.Queryable<AncardModel>().Where(z => z.是否固定户口 == "是" && (z.户口变动情况 == null || z.户口变动情况.Contains("增加") || z.户口变动情况 == "") && z.数据库年份 == nian && (z.残疾 == null || z.残疾 == "") && z.文化程度 == "010" && (z.学区 == null || z.学区 == "") && (z.就读学校 == null || z.就读学校 == "") && cun.Contains(z.落户村) && (z.周岁 >= 起岁 && z.周岁 <= 止岁)).ToList();
            // z1 and z2 are the running totals for rows 0 and 1. They are reset here, right before
            // the age loop fills them.
            z1 = 0;
            z2 = 0;
            // Column index is age - 起岁, so ages 13 to 15 map to columns 0 to 2. Row 0 holds
            // everyone and row 1 holds girls only.
            for (int age = 起岁; age <= 止岁; age++)
            {
                // Each count scans the whole loaded list again. Example: three 13-year-olds, two
                // of them girls, put 3 in Rows[0][0] and 2 in Rows[1][0].
                dataTable.Rows[0][age - 起岁] = data.Where(x => x.周岁 == age).Count();
                z1 += dataTable.Rows[0][age - 起岁].ObjToInt();
                dataTable.Rows[1][age - 起岁] = data.Where(x => x.周岁 == age && x.性别 == "女").Count();
                z2 += dataTable.Rows[1][age - 起岁].ObjToInt();
            }
            // Totals are stored after the age loop. With ages 13 to 15 and counts 3, 1 and 0, the
            // last column of row 0 gets 4.
            dataTable.Rows[0][dataTable.Columns.Count - 1] = z1;
            dataTable.Rows[1][dataTable.Columns.Count - 1] = z2;

            for (int m = 0; m < dataTable.Rows.Count; m++)
            {
                for (int n = 0; n < dataTable.Columns.Count; n++)
                {
                    // Cells that convert to 0 are skipped, which leaves the template's own content
                    // there. Row m maps to sheet row m + 4 and column n to sheet column n + 1, so
                    // Rows[0][0] lands on row 4, column 1 (zero-based).
                    if (dataTable.Rows[m][n].ObjToInt() != 0)
                        sheet.GetRow(m + 4).GetCell(n + 1).SetCellValue(Convert.ToDouble(dataTable.Rows[m][n]));
                }
            }

            // The workbook is written over the file that was opened for the template copy.
            using (FileStream fs = new FileStream(tpath, FileMode.Create, FileAccess.Write))
            {
                workbook.Write(fs);//向打开的这个xls文件中写入并保存。
            }
            
            // The caller gets back the same path, which now holds the filled report.
            return tpath;
        }

        /// <summary>
        /// 十三到十五小学阶段就读统计
        /// </summary>
        public string 十三到十五小学就读统计(string tpath) => 小学就读统计(tpath, 13, 15);
        public string 十五小学就读统计(string tpath) => 小学就读统计(tpath, 15, 15);
        public string 十七小学就读统计(string tpath) => 小学就读统计(tpath, 17, 17);
        /// <summary>
        /// 起岁至止岁小学阶段就读统计
        /// </summary>
        private string 小学就读统计(string tpath, int 起岁, int 止岁)
        {

            XSSFWorkbook workbook = ExcelHelperBase.SheetCopy(sheetName, tpath, "");
            DataTable dataTable = new DataTable();
            ISheet sheet = workbook.GetSheet(sheetName);
            // Ten rows: rows 0 and 1 hold the grand totals for all children and for girls. Rows 2
            // to 9 hold four pairs, one per destination, with the all-children row first and the
            // girls row second.
            for (int i = 0; i < 10; i++)
            {
                DataRow drNew = dataTable.NewRow();
                dataTable.Rows.Add(drNew);
            }
            int z1 = 0; //每列数量总和
            // z2 is the first row of the current pair and z1 the column. z1 restarts for each
            // destination and advances with each age, so ages 13 to 15 map to columns 0, 1 and 2.
            int z2 = 2;
            List<string> attribes = 年龄列(起岁, 止岁);
            foreach (var att in attribes)
            {
                dataTable.Columns.Add(att, typeof(double));
            }

            sheet.GetRow(1).GetCell(0).SetCellValue(xiang);
            sheet.GetRow(1).GetCell(3).SetCellValue(nian.ToString() + "--" + (nian + 1));


            // Unlike the 未升学 query, this one does not filter on 文化程度, 学区 or 就读学校. The 学区 split
            // happens in the loop below, so records with any other 学区 are loaded but counted under
            // no destination.
            var data = db.Queryable<AncardModel>().Where(z => z.是否固定户口 == "是" && (z.户口变动情况 == null || z.户口变动情况.Contains("增加") || z.户口变动情况 == "") && z.数据库年份 == nian && (z.残疾 == null || z.残疾 == "") && cun.Contains(z.落户村) && (z.周岁 >= 起岁 && z.周岁 <= 止岁)).ToList();
            z1 = 0;
            z2 = 2;
            // Each key is split on the comma into the 学区 codes that count for one destination, and
            // the value is never read. A,A1 accepts A or A1, while A2,A2 repeats one code and so
            // accepts only A2.
            Dictionary<string, string> forecast = new Dictionary<string, string>();
            forecast["A,A1"] = "转村";
            forecast["A2,A2"] = "乡外县内";
            forecast["A3,A3"] = "县外";
            forecast["A4,A4"] = "其他地区";

            // Rows follow the order the keys come out of this loop, with z2 stepping by 2. The
            // first destination fills rows 2 and 3, the next rows 4 and 5, up to rows 8 and 9.
            foreach (var fc in forecast.Keys)
            {
                var sx = fc.Split(",");
                z1 = 0;
                for (int age = 起岁; age <= 止岁; age++)
                {
                    // sx.Contains is an exact match, so a null or differently written 学区 counts
                    // for no destination.
                    dataTable.Rows[z2][z1] = data.Where(z => z.周岁 == age && sx.Contains(z.学区)).Count();
                    dataTable.Rows[z2 + 1][z1++] = data.Where(z => z.周岁 == age && sx.Contains(z.学区) && z.性别 == "女").Count();
                }
                z2 += 2;
            }
            // Column totals: even rows add into row 0 and odd rows into row 1. Rows 0 and 1 are
            // still empty when read, so they count as 0 before being overwritten. For example,
            // all-children counts of 2, 1, 0 and 3 in rows 2, 4, 6 and 8 give 6 in row 0.
            for (int i = 0; i < dataTable.Columns.Count; i++)
            {
                int sum = 0;
                for (int j = 0; j < dataTable.Rows.Count; j += 2)
                {
                    // Empty cells are set to 0 in place because Convert.ToInt32 throws on
                    // DBNull.Value.
                    if (dataTable.Rows[j][i] == DBNull.Value)
                        dataTable.Rows[j][i] = 0;
                    sum += Convert.ToInt32(dataTable.Rows[j][i]);
                }
                dataTable.Rows[0][i] = sum;
                sum = 0;
                for (int k = 1; k < dataTable.Rows.Count; k += 2)
                {
                    if (dataTable.Rows[k][i] == DBNull.Value)
                        dataTable.Rows[k][i] = 0;
                    sum += Convert.ToInt32(dataTable.Rows[k][i]);
                }
                dataTable.Rows[1][i] = sum;
            }
            // Adds the age columns into the last column of every row, including the two
            // total rows.
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                int sum = 0;
                // The bound Columns.Count - 1 keeps the total column out of its own sum, and
                // whatever the column-sum pass left there is replaced.
                for (int j = 0; j < dataTable.Columns.Count - 1; j++)
                {
                    if (dataTable.Rows[i][j] == DBNull.Value)
                        dataTable.Rows[i][j] = 0;
                    sum += Convert.ToInt32(dataTable.Rows[i][j]);
                }
                dataTable.Rows[i][dataTable.Columns.Count - 1] = sum;
            }
            
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    // Table row i goes to sheet row i + 3 and column j to sheet column j + 2, so
                    // the grand totals start on sheet row 3.
                    if (dataTable.Rows[i][j].ObjToInt() != 0)
                        sheet.GetRow(i + 3).GetCell(j + 2).SetCellValue(Convert.ToDouble(dataTable.Rows[i][j]));
                }
            }
            // Blanks every numeric zero on the whole sheet, including zeros that came from the
            // template. GetRow returns null for rows that have no cells, and those are skipped.
            for (int i = 0; i <= sheet.LastRowNum; i++)
            {
                // 获取行
                IRow row = sheet.GetRow(i);
                if (row == null) continue;

                // LastCellNum is one past the last cell index, so the final j finds no cell and
                // the null check passes over it.
                for (int j = 0; j <= row.LastCellNum; j++)
                {
                    ICell cell = row.GetCell(j);

                    if (cell != null && cell.CellType == CellType.Numeric)
                    {
                        // 如果单元格为数值类型，并且数值为0，则置空
                        if (cell.NumericCellValue == 0)
                        {
                            // Setting a string changes the cell to a text cell holding an empty
                            // string, so it shows blank and not 0.
                            cell.SetCellValue("");
                        }
                    }
                }
            }
            // FileMode.Create empties tpath before the workbook is written to it.
            using (FileStream fs = new FileStream(tpath, FileMode.Create, FileAccess.Write))
            {
                workbook.Write(fs);//向打开的这个xls文件中写入并保存。
            }
            
            return tpath;
        }

        /// <summary>
        /// 13到15小学阶段校外统计
        /// </summary>
        public string 十三到十五小学校外统计(string tpath) => 校外统计(tpath, 13, 15);
        public string 七到十二小学校外统计(string tpath) => 校外统计(tpath, 7, 12);
        /// <summary>
        /// The 十五 and 十七 未入学文盲 reports reuse this builder with a one-age range and the same
        /// filters.
        /// </summary>
        public string 十五未入学文盲统计(string tpath) => 校外统计(tpath, 15, 15);
        public string 十七未入学文盲统计(string tpath) => 校外统计(tpath, 17, 17);
        /// <summary>
        /// 起岁到止岁小学阶段校外统计
        /// </summary>
        private string 校外统计(string tpath, int 起岁, int 止岁)
        {
            XSSFWorkbook workbook = ExcelHelperBase.SheetCopy(sheetName, tpath, "");
            DataTable dataTable = new DataTable();
            ISheet sheet = workbook.GetSheet(sheetName);
            for (int i = 0; i < 2; i++)
            {
                DataRow drNew = dataTable.NewRow();
                dataTable.Rows.Add(drNew);
            }
            int z1 = 0; //每列数量总和
            int z2 = 0;
            List<string> attribes = 年龄列(起岁, 止岁);
            int p = 0;
            foreach (var att in attribes)
            {
                dataTable.Columns.Add(att + p.ToString(), typeof(double));
                p++;
            }

            // This template takes the year range in column 3 of row 1, not column 2 as 未升统计 does.
            sheet.GetRow(1).GetCell(0).SetCellValue(xiang);
            sheet.GetRow(1).GetCell(3).SetCellValue(nian.ToString() + "--" + (nian + 1));

            // Same filters as 未升统计 except 文化程度 is 07 instead of 010. The 残疾, 户口, 学区 and 就读学校
            // conditions match.
            var data = db.Queryable<AncardModel>().Where(z => (z.残疾 == null || z.残疾 == "") && z.是否固定户口 == "是" && (z.户口变动情况 == null || z.户口变动情况.Contains("增加") || z.户口变动情况 == "") && z.数据库年份 == nian && z.文化程度 == "07" && (z.学区 == null || z.学区 == "")  &&(z.就读学校==null||z.就读学校=="") && (z.周岁 >= 起岁 && z.周岁 <= 止岁) && cun.Contains(z.落户村)).ToList();
            z1 = 0;
            z2 = 0;
            // Rows 0 and 1 get the all-children and girls counts at column age - 起岁, and z1 and z2
            // add them up. For ages 7 to 12 this fills columns 0 to 5.
            for (int age = 起岁; age <= 止岁; age++)
            {
                dataTable.Rows[0][age - 起岁] = data.Where(x => x.周岁 == age).Count();
                z1 += dataTable.Rows[0][age - 起岁].ObjToInt();
                dataTable.Rows[1][age - 起岁] = data.Where(x => x.周岁 == age && x.性别 == "女").Count();
                z2 += dataTable.Rows[1][age - 起岁].ObjToInt();
            }
            dataTable.Rows[0][dataTable.Columns.Count - 1] = z1;
            dataTable.Rows[1][dataTable.Columns.Count - 1] = z2;

            for (int m = 0; m < dataTable.Rows.Count; m++)
            {
                for (int n = 0; n < dataTable.Columns.Count; n++)
                {
                    // Only non-zero cells are written, at sheet row m + 4 and column n + 1, as in
                    // 未升统计.
                    if (dataTable.Rows[m][n].ObjToInt() != 0)
                        sheet.GetRow(m + 4).GetCell(n + 1).SetCellValue(Convert.ToDouble(dataTable.Rows[m][n]));
                }
            }
            using (FileStream fs = new FileStream(tpath, FileMode.Create, FileAccess.Write))
            {
                workbook.Write(fs);//向打开的这个xls文件中写入并保存。
            }
            return tpath;
        }

        /// <summary>
        /// 13至15小学阶段在外就读统计
        /// </summary>
        public string 十三到十五在外就读统计(string tpath) => 在外就读统计(tpath, 13, 15, "B", B);
        /// <summary>
        /// The letter selects the 学区 codes (B and B1 to B4, or A and A1 to A4), and the list names
        /// the schools whose children are not counted.
        /// </summary>
        public string 七到十二在外就读统计(string tpath) => 在外就读统计(tpath, 7, 12, "A", A);
        /// <summary>
        /// 起岁至止岁在外就读统计：学区 groups of the letter 学段 (B for 初中, A for 小学), schools
        /// outside 本地学校 (the page's list for that stage)
        /// </summary>
        private string 在外就读统计(string tpath, int 起岁, int 止岁, string 学段, List<string> 本地学校)
        {

            XSSFWorkbook workbook = ExcelHelperBase.SheetCopy(sheetName, tpath, "");
            DataTable dataTable = new DataTable();
            ISheet sheet = workbook.GetSheet(sheetName);
            // Same ten-row layout as 小学就读统计: totals in rows 0 and 1, and destination pairs from
            // row 2.
            for (int i = 0; i < 10; i++)
            {
                DataRow drNew = dataTable.NewRow();

                dataTable.Rows.Add(drNew);
            }
            int z1 = 0; //每列数量总和
            int z2 = 2;
            List<string> attribes = 年龄列(起岁, 止岁);
            foreach (var att in attribes)
            {
                dataTable.Columns.Add(att, typeof(double));
            }

            sheet.GetRow(1).GetCell(0).SetCellValue(xiang);
            sheet.GetRow(1).GetCell(3).SetCellValue(nian.ToString() + "--" + (nian + 1));


            // The query takes everyone aged 25 or under. Only ages 起岁 to 止岁 are read from it
            // below.
            var data = db.Queryable<AncardModel>().Where(z => z.是否固定户口 == "是" && (z.户口变动情况 == null || z.户口变动情况.Contains("增加") || z.户口变动情况 == "") && z.数据库年份 == nian && cun.Contains(z.落户村) && (z.周岁 <= 25)).ToList();
            z1 = 0;
            z2 = 2;
            Dictionary<string, string> forecast = new Dictionary<string, string>();
            // Keys are built from the letter. With B they read B,B1, B2,B2, B3,B3 and B4,B4, so
            // each destination accepts the same codes as the A version does for A.
            forecast[学段 + "," + 学段 + "1"] = "转村";
            forecast[学段 + "2," + 学段 + "2"] = "乡外县内";
            forecast[学段 + "3," + 学段 + "3"] = "县外";
            forecast[学段 + "4," + 学段 + "4"] = "其他地区";

            foreach (var fc in forecast.Keys)
            {
                var sx = fc.Split(",");
                z1 = 0;
                for (int age = 起岁; age <= 止岁; age++)
                {
                    // Children whose 就读学校 appears in 本地学校 are excluded. The list (B or A)
                    // must be assigned before this runs.
                    dataTable.Rows[z2][z1] = data.Where(z => z.周岁 == age && sx.Contains(z.学区) && !本地学校.Contains(z.就读学校)).Count();
                    // List.Contains is false for any 就读学校 not in the list, so a null school counts
                    // as outside unless 本地学校 holds null.
                    dataTable.Rows[z2 + 1][z1++] = data.Where(z => z.周岁 == age && sx.Contains(z.学区) && !本地学校.Contains(z.就读学校) && z.性别 == "女").Count();
                }
                z2 += 2;
            }
            for (int i = 0; i < dataTable.Columns.Count; i++)
            {
                int sum = 0;
                for (int j = 0; j < dataTable.Rows.Count; j += 2)
                {
                    if (dataTable.Rows[j][i] == DBNull.Value)
                        dataTable.Rows[j][i] = 0;
                    sum += Convert.ToInt32(dataTable.Rows[j][i]);
                }
                dataTable.Rows[0][i] = sum;
                sum = 0;
                for (int k = 1; k < dataTable.Rows.Count; k += 2)
                {
                    if (dataTable.Rows[k][i] == DBNull.Value)
                        dataTable.Rows[k][i] = 0;
                    sum += Convert.ToInt32(dataTable.Rows[k][i]);
                }
                dataTable.Rows[1][i] = sum;
            }
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                int sum = 0;
                for (int j = 0; j < dataTable.Columns.Count - 1; j++)
                {
                    if (dataTable.Rows[i][j] == DBNull.Value)
                        dataTable.Rows[i][j] = 0;
                    sum += Convert.ToInt32(dataTable.Rows[i][j]);
                }
                dataTable.Rows[i][dataTable.Columns.Count - 1] = sum;
            }
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    // Every cell is written, zeros included, from sheet row 4 and column 2. The
                    // pass below then turns every numeric zero on the sheet into empty text.
                    if (dataTable.Rows[i][j] == DBNull.Value)
                        dataTable.Rows[i][j] = 0;
                    sheet.GetRow(i + 4).GetCell(j + 2).SetCellValue(Convert.ToDouble(dataTable.Rows[i][j]));
                }
            }

            for (int i = 0; i <= sheet.LastRowNum; i++)
            {
                // 获取行
                IRow row = sheet.GetRow(i);
                if (row == null) continue;

                for (int j = 0; j <= row.LastCellNum; j++)
                {
                    ICell cell = row.GetCell(j);

                    if (cell != null && cell.CellType == CellType.Numeric)
                    {
                        // 如果单元格为数值类型，并且数值为0，则置空
                        if (cell.NumericCellValue == 0)
                        {
                            cell.SetCellValue("");
                        }
                    }
                }
            }
            using (FileStream fs = new FileStream(tpath, FileMode.Create, FileAccess.Write))
            {
                workbook.Write(fs);//向打开的这个xls文件中写入并保存。
            }



            return tpath;
        }

        /// <summary>
        /// 十五残疾儿童统计表
        /// </summary>
        public string 十五残疾儿童统计表(string tpath)
        {
            XSSFWorkbook workbook = ExcelHelperBase.SheetCopy(sheetName, tpath, "");
            DataTable dataTable = new DataTable();
            ISheet sheet = workbook.GetSheet(sheetName);
            // One data row. Its 13 columns are written straight across sheet row 7, starting at
            // column 0.
            for (int i = 0; i < 1; i++)
            {
                DataRow drNew = dataTable.NewRow();
                dataTable.Rows.Add(drNew);
            }
            List<string> attribes = new List<string>
            {
                "合计入学率",
                "合计入学",
                "合计",
                "视力入学率",
                "视力入学",
                "视力合计",
                "听力入学率",
                "听力入学",
                "听力合计",
                "智力入学率",
                "智力入学",
                "智力合计",
                "误差"
            };
            List<string> lie = attribes;
            foreach (var att in lie)
            {
                dataTable.Columns.Add(att, typeof(double));
            }

            sheet.GetRow(2).GetCell(0).SetCellValue(xiang);
            sheet.GetRow(2).GetCell(5).SetCellValue(nian.ToString() + "--" + (nian + 1));
            // The 备注 test passes anyone whose note is not one of the six lkgh11 values, or is null
            // or empty. Only 残疾 code "c02" is counted, and 是否固定户口 is not filtered here, unlike the
            // other reports.
            var data = db.Queryable<AncardModel>().Where(z => (z.户口变动情况 == null || z.户口变动情况.Contains("增加") || z.户口变动情况 == "") && z.数据库年份 == nian && cun.Contains(z.落户村) && z.周岁 == 15&&(!lkgh11.Contains(z.备注) || (z.备注==null || z.备注=="")) && z.残疾=="c02").ToList();
            List<string> wenhua = new List<string>()
            {
                "08",
                "010",
                "011",
                "012"
                ,
                "013",
                "014",
            };
            // From here lie holds the 文化程度 codes counted as enrolled, while attribes still holds
            // the column names.
            lie = wenhua;
            // A record whose 残疾类别 is none of the three named kinds counts only in 合计 and 合计入学.
            dataTable.Rows[0]["合计"] = data.Count;
            dataTable.Rows[0]["合计入学"] = data.Where(x => lie.Contains(x.文化程度)).Count();
            dataTable.Rows[0]["视力合计"] = data.Where(x => x.残疾类别 == "视力残疾").Count();
            dataTable.Rows[0]["视力入学"] = data.Where(x=>lie.Contains(x.文化程度)&& x.残疾类别 == "视力残疾").Count();
            dataTable.Rows[0]["听力合计"] = data.Where(x => x.残疾类别 == "听力残疾").Count();
            dataTable.Rows[0]["听力入学"] = data.Where(x => lie.Contains(x.文化程度) && x.残疾类别 == "听力残疾").Count();
            dataTable.Rows[0]["智力合计"] = data.Where(x => x.残疾类别 == "智力残疾").Count();
            dataTable.Rows[0]["智力入学"] = data.Where(x => lie.Contains(x.文化程度)  && x.残疾类别 == "智力残疾").Count();
            // The rate columns and 误差 are still empty here. Setting them to 0 first means a
            // category with no children keeps a rate of 0, because its division below is skipped.
            for (int m = 0; m < dataTable.Columns.Count; m++)
            {
                if (dataTable.Rows[0][m] == DBNull.Value)
                    dataTable.Rows[0][m] = 0;
            }
            // Rates are decimal fractions, not percents: 3 enrolled out of 4 gives 0.75. A zero
            // total leaves the rate at 0 and does not divide.
            if (dataTable.Rows[0]["合计"].ObjToDecimal() != 0)
                dataTable.Rows[0]["合计入学率"] = dataTable.Rows[0]["合计入学"].ObjToDecimal()/ dataTable.Rows[0]["合计"].ObjToDecimal();
            if (dataTable.Rows[0]["视力合计"].ObjToDecimal() != 0)
            dataTable.Rows[0]["视力入学率"] = dataTable.Rows[0]["视力入学"].ObjToDecimal() / dataTable.Rows[0]["视力合计"].ObjToDecimal();
            if (dataTable.Rows[0]["听力合计"].ObjToDecimal() != 0)
            dataTable.Rows[0]["听力入学率"] = dataTable.Rows[0]["听力入学"].ObjToDecimal() / dataTable.Rows[0]["听力合计"].ObjToDecimal();
            if (dataTable.Rows[0]["智力合计"].ObjToDecimal() != 0)
                dataTable.Rows[0]["智力入学率"] = dataTable.Rows[0]["智力入学"].ObjToDecimal() / dataTable.Rows[0]["智力合计"].ObjToDecimal();
            // 误差 counts the records not covered by the three categories: 10 in total with 3, 2 and
            // 4 by category gives 1.
            dataTable.Rows[0]["误差"] = dataTable.Rows[0]["合计"].ObjToDecimal()- dataTable.Rows[0]["视力合计"].ObjToDecimal() - dataTable.Rows[0]["听力合计"].ObjToDecimal() - dataTable.Rows[0]["智力合计"].ObjToDecimal();

            for (int m = 0; m < dataTable.Rows.Count; m++)
            {
                for (int n = 0; n < dataTable.Columns.Count; n++)
                {
                    if (dataTable.Rows[m][n] == DBNull.Value)
                        dataTable.Rows[m][n] = 0;
                    // Row m goes to sheet row m + 7 with no column offset. Values pass through
                    // ObjToDecimal and then double, and zeros are written as 0.
                    sheet.GetRow(m + 7).GetCell(n).SetCellValue(Convert.ToDouble(dataTable.Rows[m][n].ObjToDecimal()));
                }
            }
            using (FileStream fs = new FileStream(tpath, FileMode.Create, FileAccess.Write))
            {
                workbook.Write(fs);//向打开的这个xls文件中写入并保存。
            }
            
            return tpath;
        }

    }
}
