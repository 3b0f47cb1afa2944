/*
 * Copies a roster template sheet into a workbook for the given path, fills it with the rows of a
 * SQL query run against SQLite, and writes the workbook back to that path. The header gets the
 * class's sheetName and nian values and the record count, then each record becomes one styled row
 * below the header.
 */
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using SqlSugar;
using System;
using System.Data;
using System.IO;
using System.Linq;

namespace StudentsDAL
{
    /// <summary>
    /// 报表列表业务逻辑层
    /// </summary>
    public partial class 报表列表BLL
    {
        #region 花名册导出  
        /// <summary>
        /// 导出花名册
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <param name="SheetName0">工作簿名称</param>
        /// <param name="tpath">导出路径</param>
        /// <returns></returns>
        public string 花名册导出(string sql, string SheetName0, string tpath)
        {
            XSSFWorkbook workbook = ExcelHelperBase.SheetCopy("花名册", tpath, SheetName0);
            //sheet读出来的excel是.xlsx的，所以接收对像是NPOI.XSSF.UserModel.XSSFSheet
            NPOI.SS.UserModel.ISheet sheet1 = workbook.GetSheet(SheetName0);

            //从数据库中取得符合条件的记录集
            DataTable table = Sugar.Sqlite().Ado.GetDataTable(sql);
            // Overwrites the ID column with a running 1-based number, so three rows get 1, 2, 3
            // whatever IDs the query returned. The result set must have a column named ID.
            int n = 1;
            foreach (DataRow row in table.Rows)
            {
                row["ID"] = n++;
            }

            //创建样式  
            NPOI.SS.UserModel.ICellStyle cs0 = ExcelHelperBase.CreateStyle(workbook,
                NPOI.SS.UserModel.HorizontalAlignment.Center,
                NPOI.SS.UserModel.VerticalAlignment.Center,
                12, true, true, true, true, true, false);

            // The black font goes on cs0, the style shared by the count cell and every data cell.
            NPOI.SS.UserModel.IFont font1 = workbook.CreateFont();
            font1.Color = NPOI.SS.UserModel.IndexedColors.Black.Index;
            cs0.SetFont(font1);

            ExcelHelperBase.CreateStyle(workbook,
                NPOI.SS.UserModel.HorizontalAlignment.Center,
                NPOI.SS.UserModel.VerticalAlignment.Center,
                12, true, true, true, true, true, false);

            // Row indexes are zero-based, so data starts on the fifth Excel row, under the four
            // header rows.
            int index = 4;


            // GetRow returns null for rows the sheet lacks, so the copied sheet must already
            // contain rows 0, 2 and 3 with these cells.
            sheet1.GetRow(0).GetCell(0).SetCellValue(sheetName);
            sheet1.GetRow(2).GetCell(8).SetCellValue(nian);

            sheet1.GetRow(3).GetCell(0).SetCellValue(table.Rows.Count);
            sheet1.GetRow(3).GetCell(0).CellStyle = cs0;

            foreach (DataRow row in table.Rows)
            {
                //创建数据行
                NPOI.SS.UserModel.IRow row1 = sheet1.CreateRow(index);
                foreach (DataColumn column in table.Columns) //添加数据行单元格
                {
                    // Each cell's position follows its column's ordinal, so the query's column
                    // order sets the sheet's column order.
                    ExcelHelperBase.CreateCell(workbook, row1, cs0, column.Ordinal, row[column]);
                }
                index++;
            }

            // FileMode.Create truncates tpath, so the workbook bytes replace the whole file.
            using (FileStream fs = new FileStream(tpath, FileMode.Create, FileAccess.Write))
            {
                workbook.Write(fs, false);//向打开的这个Excel文件中写入内容
            }
            return tpath;
        }
        #endregion
    }
}
