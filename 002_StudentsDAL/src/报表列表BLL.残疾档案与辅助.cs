/*
 * Fills report tables and Excel workbooks for student records. Count queries run through one
 * shared SQLite client, and their results are written into caller-supplied DataTables by row and
 * column position. The two export methods follow the same steps: copy a template sheet once per
 * student, named by the ID number; embed a matching photo if one exists; fill fixed cells; drop
 * the first sheet; and save over the workbook file. A comparer treats students as equal when their
 * ID numbers match.
 */
using Masuit.Tools;
using Microsoft.VisualBasic;
using NPOI.OpenXmlFormats.Dml.Diagram;
using NPOI.SS.Formula;
using NPOI.XSSF.UserModel;
using StudentsDAL.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
namespace StudentsDAL
{
    public partial class 报表列表BLL
    {
        
        /// <summary>
        /// One client, created when the type is initialized, serves every query in these methods.
        /// </summary>
        private static readonly SqlSugar.SqlSugarClient db = Sugar.Sqlite();
        //报表数据统计
        private static DataTable GetCount(string Sql, DataTable data, string[] hang, int column, string quchu = "", object pars = null)
        {
            int c = 0;
            foreach (var n in hang)
            {
                // An entry is queried only when quchu is missing from it (-1) or sits at its very
                // start (0). Where it appears later, the query is skipped and that row keeps its
                // old value.
                if (n.IndexOf(quchu) < 1)
                {
                    string sql = Sql + n;
                    var sum = db.Ado.GetInt(sql, pars);
                    data.Rows[c][column] = sum;
                }
                // c advances even for skipped entries, so each entry still maps to the row
                // matching its position.
                c++;
            }
            return data;
        }
        #region 班数情况
        /// <summary>
        /// Each column name is used as the 年级 value in the queries. The method needs at least 11
        /// rows, already holding numbers, because counts are added to the existing cell values.
        /// </summary>
        private static DataTable Banshuqingkuang(string xuexiao, string nf, DataTable data)
        {
            for (int i = 0; i < data.Columns.Count; i++)
            {
                string sql = "select DISTINCT 班级 From Ancard where 年级=@nj and 就读学校=@xx and 数据库年份=@nf ";
                var dt1 = db.Ado.GetDataTable(sql, new { nj = data.Columns[i].ColumnName, xx = xuexiao, nf = nf });
                if (dt1 != null && dt1.Rows.Count > 0)
                {
                    // Row 0 gets the number of distinct classes in this grade, school and year.
                    data.Rows[0][i] = dt1.Rows.Count;
                    foreach (DataRow dr in dt1.Rows)
                    {
                        sql = "select  count(1) From Ancard where 年级=@nj and 班级=@bj and 就读学校=@xx and 数据库年份=@nf ";
                        object c = db.Ado.GetInt(sql, new { nj = data.Columns[i].ColumnName, bj = dr[0], xx = xuexiao, nf = nf });
                        // Each class is counted once in row 1, in one of rows 2–9, or in row 10,
                        // depending on its student count.
                        if (Convert.ToInt32(c) <= 25)//25以下班级数
                        {
                            data.Rows[1][i] = Convert.ToInt32(data.Rows[1][i]) + 1;
                        }
                        // Row x covers sizes from 16+5x to 20+5x. Row 2 is 26–30 and row 9 is
                        // 61–65. A class of 28 passes only at x=2, since 28 ≤ 30 and 25 < 28, so
                        // row 2 goes up by one.
                        for (int x = 2; x < 10; x++)//26-65班级数
                        {
                            if (Convert.ToInt32(c) <= 20 + (x * 5) && 15 + (x * 5) < Convert.ToInt32(c))
                            {
                                data.Rows[x][i] = Convert.ToInt32(data.Rows[x][i]) + 1;
                            }
                        }
                        if (65 < Convert.ToInt32(c)) //65以上班级数
                        {
                            data.Rows[10][i] = Convert.ToInt32(data.Rows[10][i]) + 1;
                        }
                    }
                }
            }
            // Column 0 is filled last with the sum of columns 1 onward, which replaces whatever
            // the grade loop put there.
            for (int x = 0; x < data.Rows.Count; x++)//总计
            {
                int sum = 0;
                for (int j = 1; j < data.Columns.Count; j++)
                {
                    sum += Convert.ToInt32(data.Rows[x][j]);
                }
                data.Rows[x][0] = sum;
            }
            return data;
        }
        #endregion
        #region 残疾档案
        /// <summary>
        /// 残疾档案
        /// </summary>
        /// <param name="path"></param>
        /// <param name="dt"></param>
        public static void 残疾档案(string path, DataTable dt)
        {
            // The template sheet is copied once for each record, and the copy is named by that
            // record's ID number.
            var workbook = ExcelHelperBase.SheetCopy("一人一案", path + "一人一案.xlsx");
            NPOI.SS.UserModel.ISheet sheet = workbook.GetSheet("一人一案"); // 获取模板表格
            foreach (DataRow row in dt.Rows)
            {
                string sfzh = row["身份证号码"].ToString();
                var sheet1 = sheet.CopySheet(sfzh); // 创建新表格并引用一个模板表格
                // A photo is embedded only when a .jpg named by the ID number is found under path.
                if (File.Exists(path + sfzh + ".jpg"))
                {
                    byte[] bytes = System.IO.File.ReadAllBytes(path + sfzh + ".jpg");
                    int pictureIdx = workbook.AddPicture(bytes, NPOI.SS.UserModel.PictureType.JPEG);
                    NPOI.SS.UserModel.IDrawing patriarch = sheet1.CreateDrawingPatriarch();
                    // Anchor arguments are dx1, dy1, dx2, dy2, col1, row1, col2, row2. The picture
                    // spans from column 8, row 3 to column 10, row 10 (zero-based), with dx2 at
                    // its maximum of 1023.
                    NPOI.SS.UserModel.IClientAnchor anchor = patriarch.CreateAnchor(0, 0, 1023, 0, 8, 3, 10, 10);
                    patriarch.CreatePicture(anchor, pictureIdx);
                }
                // Row and cell indices are zero-based. Each target row and cell must already exist
                // on the template, or GetRow or GetCell returns null and the write fails.
                sheet1.GetRow(3).GetCell(2).SetCellValue(row["姓名"].ToString());
                sheet1.GetRow(2).GetCell(8).SetCellValue(DateTime.Now.ToString("yyyy-MM-dd"));
                sheet1.GetRow(3).GetCell(7).SetCellValue(row["族别"].ToString());
                sheet1.GetRow(3).GetCell(5).SetCellValue(row["性别"].ToString());
                sheet1.GetRow(4).GetCell(2).SetCellValue(row["身份证号码"].ToString());
                sheet1.GetRow(5).GetCell(2).SetCellValue(row["残疾证号"].ToString());
                sheet1.GetRow(4).GetCell(7).SetCellValue(row["残疾类别"].ToString());
                sheet1.GetRow(5).GetCell(7).SetCellValue(row["残疾等级"].ToString());
                sheet1.GetRow(6).GetCell(2).SetCellValue(row["残疾详情"].ToString());
                sheet1.GetRow(9).GetCell(2).SetCellValue(row["第一监护人姓名"].ToString());
                sheet1.GetRow(9).GetCell(4).SetCellValue(row["第一监护人与学生关系"].ToString());
                sheet1.GetRow(9).GetCell(7).SetCellValue(row["第一监护人联系电话"].ToString());
                sheet1.GetRow(7).GetCell(2).SetCellValue(row["家庭住址"].ToString());
                sheet1.GetRow(10).GetCell(2).SetCellValue(row["第二监护人姓名"].ToString());
                sheet1.GetRow(10).GetCell(4).SetCellValue(row["第二监护人与学生关系"].ToString());
                sheet1.GetRow(10).GetCell(7).SetCellValue(row["第二监护人联系电话"].ToString());
                sheet1.GetRow(29).GetCell(2).SetCellValue(row["就读送教学校"].ToString());
                sheet1.GetRow(29).GetCell(4).SetCellValue(row["就读年级班级"].ToString());
                sheet1.GetRow(29).GetCell(6).SetCellValue(row["学籍号码"].ToString());
            }
            // Removing the first sheet before saving leaves only the sheets appended by CopySheet.
            workbook.RemoveAt(0);
            using FileStream fileStream = new FileStream(path + "一人一案.xlsx", FileMode.Create, FileAccess.Write);
            workbook.Write(fileStream, false);
        }
        #endregion
        #region 家长申请
        /// <summary>
        /// 家长申请
        /// </summary>
        /// <param name="path"></param>
        /// <param name="dt"></param>
        public static void 申请(string path, DataTable dt)
        {
            var workbook = ExcelHelperBase.SheetCopy("家长申请", path + "家长申请.xlsx");
            NPOI.SS.UserModel.ISheet sheet = workbook.GetSheet("家长申请"); // 获取模板表格
            foreach (DataRow row in dt.Rows)
            {
                string sfzh = row["身份证号码"].ToString();
                var sheet1 = sheet.CopySheet(sfzh); // 创建新表格并引用一个模板表格
                if (File.Exists(path + sfzh + ".jpg"))
                {
                    byte[] bytes = System.IO.File.ReadAllBytes(path + sfzh + ".jpg");
                    int pictureIdx = workbook.AddPicture(bytes, NPOI.SS.UserModel.PictureType.JPEG);
                    NPOI.SS.UserModel.IDrawing patriarch = sheet1.CreateDrawingPatriarch();
                    // This form puts the photo from column 6, row 1 to column 7, row 6.
                    NPOI.SS.UserModel.IClientAnchor anchor = patriarch.CreateAnchor(0, 0, 1023, 0, 6, 1, 7, 6);
                    patriarch.CreatePicture(anchor, pictureIdx);
                }
                sheet1.GetRow(1).GetCell(2).SetCellValue(row["姓名"].ToString());
                sheet1.GetRow(2).GetCell(2).SetCellValue(row["族别"].ToString());
                sheet1.GetRow(2).GetCell(5).SetCellValue(row["性别"].ToString());
                sheet1.GetRow(3).GetCell(2).SetCellValue(row["身份证号码"].ToString());
                sheet1.GetRow(3).GetCell(5).SetCellValue(row["教育年龄"].ToString());
                sheet1.GetRow(4).GetCell(2).SetCellValue(row["残疾证号"].ToString());
                sheet1.GetRow(4).GetCell(5).SetCellValue(row["残疾类别"].ToString());
                sheet1.GetRow(5).GetCell(1).SetCellValue(row["残疾等级"].ToString());
                sheet1.GetRow(5).GetCell(3).SetCellValue(row["残疾详情"].ToString());
                sheet1.GetRow(6).GetCell(2).SetCellValue(row["户口所在乡镇"].ToString());
                sheet1.GetRow(6).GetCell(4).SetCellValue(row["第一监护人姓名"].ToString());
                sheet1.GetRow(7).GetCell(2).SetCellValue(row["第一监护人与学生关系"].ToString());
                sheet1.GetRow(7).GetCell(4).SetCellValue(row["家庭住址"].ToString());
            }
            // As with the other export, the first sheet is dropped and the file at path is
            // replaced.
            workbook.RemoveAt(0);
            using FileStream fileStream = new FileStream(path + "家长申请.xlsx", FileMode.Create, FileAccess.Write);
            workbook.Write(fileStream, false);
        }
        #endregion
        #region 年级排序
        /// <summary>
        /// 年级排序
        /// </summary>
        /// <param name="dataTable"></param>
        /// <param name="age"></param>
        /// <param name="count"></param>
        /// <param name="heji"></param>
        /// <param name="row"></param>
        internal static void gj(ref DataTable dataTable, int age, int count, ref int heji, ref int row)
        {
            // Ages below 21 have their own per-age column. At age 21 or above, count is not
            // written anywhere.
            if (age < 21)
            {
                dataTable.Rows[row][age.ToString()] = count;
            }
            // At ages 6, 12, 15 and 20, the caller's running total heji is written to that age's
            // subtotal column and reset to zero. At 25 it goes to "21-25" instead, and row moves
            // down by one, so the next call writes into the following row. Any other age leaves
            // heji and row unchanged.
            switch (age)
            {
                case 6:
                    dataTable.Rows[row]["6小计"] = heji;
                    heji = 0;
                    break;
                case 12:
                    dataTable.Rows[row]["12小计"] = heji;
                    heji = 0;
                    break;
                case 15:
                    dataTable.Rows[row]["15小计"] = heji;
                    heji = 0;
                    break;
                case 20:
                    dataTable.Rows[row]["20小计"] = heji;
                    heji = 0;
                    break;
                case 25:
                    dataTable.Rows[row]["21-25"] = heji;
                    row = row + 1; //行数增加1行
                    heji = 0;
                    break;
            }
        }
        #endregion
        #region 重复
        /// <summary>
        /// Lets set operations such as Distinct treat two models as the same student when their
        /// 身份证号码 values are equal.
        /// </summary>
        class NationalIdComparer : IEqualityComparer<AncardModel>
        {
            public bool Equals(AncardModel x, AncardModel y)
            {
                // Two null references count as equal. A null paired with a non-null model does
                // not.
                if (x == null && y == null) return true;
                if (x == null || y == null) return false;
                return x.身份证号码 == y.身份证号码;
            }

            public int GetHashCode(AncardModel obj)
            {
                // The hash comes from the same field that Equals compares, so models that are
                // equal also hash the same.
                return obj.身份证号码.GetHashCode();
            }
        }
        #endregion
    }
}
