/*
 * Moves tabular data between ADO.NET DataSet/DataTable objects and Excel workbooks through NPOI,
 * with one method that passes straight to MiniExcel. ExportToExcel and Export each turn every
 * DataTable into a sheet with an optional merged title row, a column header row and widths sized
 * from UTF-8 byte lengths; ExportToExcel writes a file, while Export returns a stream that
 * ExportByServer saves. SheetCopy and SheetCopyToSheet copy a sheet out of a relative template
 * workbook, and ExportByTemp and ExportByNode fill an .xls template, with ExportByTemplate and
 * ExportByNodeData writing the result to disk. ExcelToTable and Import read a sheet back into a
 * DataTable, taking column names from a header row. The class holds no state, and each call opens
 * its own files and streams.
 */
using Masuit.Tools;
using MiniExcelLibs;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.IO;
using System.Diagnostics;

namespace StudentsDAL
{
    /// <summary>
    /// 导数据到Excel
    /// </summary>
    public static class ExcelHelperBase
    {
        /// <summary>
        /// 创建工作簿
        /// </summary>
        /// <param name="tpath"></param>
        /// <returns></returns>
        public static XSSFWorkbook WorkBook(string tpath)
        {
            //创造新的excel
            FileStream file = File.Create(tpath);
            // An empty in-memory workbook is written into the new file so that tpath holds a valid
            // .xlsx package before it is read back.
            XSSFWorkbook workBook = new XSSFWorkbook();
            workBook.Write(file);
            file.Close();
            // The file is reopened read-only and parsed again, and the workbook loaded from disk
            // is the one returned. Edits made to it stay in memory until the caller writes it
            // somewhere.
            FileStream newFile= new FileStream(tpath, FileMode.Open, FileAccess.Read);
            workBook = new XSSFWorkbook(newFile);
            return workBook;
        }
        /// <summary>
        /// 模板的sheet 复制到 一个新的sheet 中
        /// </summary>
        /// <param name="sheetName">sheet的名称</param>
        /// <param name="tpath">新创建的excel路径</param>
        /// <param name="newSheetName">要创建的sheet的名称</param>
        /// <returns></returns>
        public static XSSFWorkbook SheetCopy(string sheetName, string tpath, string newSheetName = "")
        {
            // With no target name, the copy keeps the template sheet's name. For example,
            // sheetName "Sheet1" with newSheetName "" produces a sheet named "Sheet1".
            if (newSheetName.IsNullOrEmpty())
            {
                newSheetName = sheetName;
            }
            //以明细模板为主模板，复制到新的Excel 
            string tempPath = "Resources\\模板.xlsx";
            //创造新的excel
            FileStream file = File.Create(tpath);
            XSSFWorkbook workBook = new XSSFWorkbook();
            workBook.Write(file);
            file.Close();

            //创造主模板提供xssfSheet 复制到 新的excel上
            FileStream fileTempalte = new FileStream(tempPath, FileMode.Open, FileAccess.Read);
            // The template path is relative, so it resolves against the process's current
            // directory. GetSheet then looks sheetName up in the template, and a name that is not
            // there leaves the sheet null.
            XSSFWorkbook mainTemplateWorkbook = new XSSFWorkbook(fileTempalte);
            FileStream newFile = new FileStream(tpath, FileMode.Open, FileAccess.Read);
            XSSFWorkbook newWorkBook = new XSSFWorkbook(newFile);

            XSSFSheet mainTemplateWorkbookSheet = (XSSFSheet)mainTemplateWorkbook.GetSheet(sheetName);
            // The copy goes into the workbook loaded from tpath, not into the file itself. The
            // caller has to write the returned workbook for the copied sheet to reach disk.
            mainTemplateWorkbookSheet.CopyTo(newWorkBook, newSheetName, true, true);

            return newWorkBook;
        }
        /// <summary>
        ///将模板sheet复制到已经有数据的sheet中。将excel模板中某sheet 复制到新book中的一个sheet
        /// </summary>
        /// <param name="sheetName"></param>
        /// <param name="tpath"></param>
        /// <param name="newSheetName"></param>
        /// <returns></returns>
        public static XSSFSheet SheetCopyToSheet(XSSFWorkbook book2, string sheetName, string tpath, string newSheetName = "")
        {
            if (newSheetName.IsNullOrEmpty())
            {
                newSheetName = sheetName;
            }
            //以明细模板为主模板，复制到新的Excel 
            string tempPath = "Resources\\模板.xlsx";
            //创造新的excel
            FileStream file = File.Create(tpath);
            XSSFWorkbook workBook = new XSSFWorkbook();
            workBook.Write(file);
            file.Close();

            //创造主模板提供xssfSheet 复制到 新的excel上
            FileStream fileTempalte = new FileStream(tempPath, FileMode.Open, FileAccess.Read);
            XSSFWorkbook mainTemplateWorkbook = new XSSFWorkbook(fileTempalte);

            XSSFSheet mainTemplateWorkbookSheet = (XSSFSheet)mainTemplateWorkbook.GetSheet(sheetName);
            // Unlike SheetCopy, the destination is the caller's book2, so the caller decides when
            // and where it is saved.
            mainTemplateWorkbookSheet.CopyTo(book2, newSheetName, true, true);

            // The copy is added to book2 under newSheetName and returned; tpath is overwritten
            // with an empty workbook.
            return (XSSFSheet)book2.GetSheet(newSheetName);
        }
        /// <summary>
        /// 创建新行
        /// </summary>
        /// <param name="sheet">内存中的Excel文档的sheet</param>
        /// <param name="rowNum">第几行</param>
        /// <param name="rowHeight">行高度</param>
        /// <returns></returns>
        public static IRow CreateRow(ISheet sheet, int rowNum, float rowHeight = 25)
        {
            // NPOI rows are zero-based, so rowNum 0 is the first row of the sheet. The height is
            // set in points and defaults to 25.
            IRow row = sheet.CreateRow(rowNum);
            row.HeightInPoints = rowHeight;
            return row;
        }

        /// <summary>
        /// 创建样式
        /// </summary>
        /// <param name="wb">工作簿</param>
        /// <param name="hAlignment">水平对齐</param>
        /// <param name="vAlignment">垂直对齐</param>
        /// <param name="fontPonint">字体大小</param>
        /// <param name="BorderTop">上边框</param>
        /// <param name="BorderBottom">下边框</param>
        /// <param name="BorderLeft">左边框</param>
        /// <param name="BorderRight">右边框</param>
        /// <param name="ShrinkToFit">自动调节列宽(列宽不能自动确定)</param>
        /// <param name="WrapText">自动换行</param>
        /// <returns></returns>
        public static ICellStyle CreateStyle(IWorkbook wb, HorizontalAlignment hAlignment = HorizontalAlignment.Center,
            VerticalAlignment vAlignment = VerticalAlignment.Center, short fontPonint = 12, bool BorderTop = true,
            bool BorderBottom = true, bool BorderLeft = true, bool BorderRight = true, bool ShrinkToFit = true, bool WrapText = false)
        {
            // Every call adds a new style and a new font to the workbook, so calling it once per
            // row adds one style per row.
            ICellStyle cellStyle = wb.CreateCellStyle();
            cellStyle.Alignment = hAlignment;
            cellStyle.VerticalAlignment = vAlignment;
            if (BorderBottom)
            {
                cellStyle.BorderBottom = BorderStyle.Thin;
            }
            if (BorderLeft)
            {
                cellStyle.BorderLeft = BorderStyle.Thin;
            }
            if (BorderRight)
            {
                cellStyle.BorderRight = BorderStyle.Thin;
            }
            if (BorderTop)
            {
                cellStyle.BorderTop = BorderStyle.Thin;
            }
            // Only one of the two flags takes effect, and only when it is set alone. The defaults
            // (true, false) give shrink-to-fit, (false, true) gives wrapping, and both true or
            // both false leave the style's own defaults.
            if (ShrinkToFit && !WrapText)//自动调节列宽
            {
                cellStyle.ShrinkToFit = ShrinkToFit;
            }
            else if (!ShrinkToFit & WrapText)
            {
                cellStyle.WrapText = WrapText;
            }
            //设置字体
            IFont font = wb.CreateFont();
            font.FontHeightInPoints = fontPonint;

            // fontPonint becomes the font height in points, and the font is attached only to this
            // style.
            cellStyle.SetFont(font);

            return cellStyle;
        }

        /// <summary>
        /// 创建单元格
        /// </summary>
        /// <param name="wb">工作簿</param>
        /// <param name="row">第几行</param>
        /// <param name="cellStyle">样式</param>
        /// <param name="cellNum">列数</param>
        /// <param name="cellValue">值</param>
        /// <returns></returns>
        public static ICell CreateCell(IWorkbook wb, IRow row, ICellStyle cellStyle, int cellNum, object cellValue)
        {
            // Only wb is checked for null. cellValue must not be null because GetType is called on
            // it; database nulls arrive as DBNull.Value instead.
            if (wb != null)
            {
                ICell cell = row.CreateCell(cellNum);
                cell.CellStyle = cellStyle;

                Type type = cellValue.GetType(); //通过值object找到其对应的数据类型
                string val = cellValue.ToString();
                // The value is dispatched on the full name of its runtime type. Types not listed,
                // such as Int16, Single or Guid, fall to the default branch and leave an empty
                // string in the cell.
                switch (type.ToString())
                {
                    case "System.String":
                        cell.SetCellValue(cellValue.ToString());
                        break;

                    // Dates take a string round trip: the value's text is parsed, cut to the date
                    // part and written as short-date text. The cell therefore holds text in the
                    // current culture's format, not an Excel date number.
                    case "System.DateTime":
                        DateTime dateVal;
                        DateTime.TryParse(val, out dateVal);
                        cell.SetCellValue(Convert.ToDateTime(dateVal.ToShortDateString()).ToShortDateString());
                        break;
                    case "System.Boolean":
                        bool boolVal;
                        bool.TryParse(val, out boolVal);
                        cell.SetCellValue(boolVal);
                        break;
                    // Each TryParse reads the ToString of a value that already has that type, so
                    // it succeeds for normal values. A failed parse would leave 0 or false.
                    case "System.Int32":
                        int intVal;
                        int.TryParse(val, out intVal);
                        cell.SetCellValue(intVal);
                        break;

                    case "System.Int64":
                        long longVal;
                        long.TryParse(val, out longVal);
                        cell.SetCellValue(longVal);
                        break;

                    case "System.Byte":
                        byte byteVal;
                        byte.TryParse(val, out byteVal);
                        cell.SetCellValue(byteVal);
                        break;

                    // Decimal goes through its string form into a double, so digits beyond double
                    // precision are lost.
                    case "System.Double":
                    case "System.Decimal":
                        double doubVal;
                        double.TryParse(val, out doubVal);
                        cell.SetCellValue(doubVal);
                        break;
                    // DBNull values from DataRow fields are written as an empty string rather than
                    // leaving the cell without a value.
                    case "System.DBNull":
                        cell.SetCellValue("");
                        break;

                    default:
                        cell.SetCellValue("");
                        break;
                }

                return cell;
            }
            else
            {
                throw new ArgumentNullException("wb");
            }
        }
        /// <summary>
        /// 导出DataSet
        /// </summary>
        /// <param name="dataSet"></param>
        /// <param name="strHeaderText"></param>
        /// <param name="filePath"></param>
        public static void ExportToExcel(DataSet dataSet, string strHeaderText, string filePath)
        {
            // The format follows the path. ".xlsx" found after the first character gives XSSF, and
            // otherwise ".xls" gives HSSF. The .xlsx test has to run first because ".xls" is also
            // contained in ".xlsx"; for example, "report.xlsx" matches at index 6 and gets XSSF.
            IWorkbook workbook = null;
            ISheet sheet = null;
            //DataTable数据转化为Excel表格
            if (filePath.IndexOf(".xlsx", StringComparison.OrdinalIgnoreCase) > 0)
            {
                workbook = new XSSFWorkbook();
            }
            else if (filePath.IndexOf(".xls", StringComparison.OrdinalIgnoreCase) > 0)
            {
                workbook = new HSSFWorkbook();
            }

            foreach (DataTable table in dataSet.Tables)
            {
                if (workbook != null)
                {
                    // Each DataTable becomes its own sheet, named after its TableName.
                    sheet = workbook.CreateSheet(table.TableName);
                }

                // rowIndex restarts at 0 for each table, so every sheet begins with its own title
                // and column header rows.
                int rowIndex = 0;
                #region 设置列的宽度

                //设置宽度
                int[] arrColWidth = new int[table.Columns.Count];
                foreach (DataColumn item in table.Columns)
                {
                    // Widths are counted in UTF-8 bytes, so a CJK character counts as 3. A header
                    // like "姓名" gives 6, and SetColumnWidth below turns that into (6+1)*256 = 1792
                    // units, about 7 character widths; a width stops at 255 characters.
                    arrColWidth[item.Ordinal] = Encoding.GetEncoding("utf-8").GetBytes(item.ColumnName.ToString()).Length;
                }
                // Each column's width grows to its longest cell text, measured in UTF-8 bytes like
                // the header. DBNull turns into an empty string and adds nothing.
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    for (int j = 0; j < table.Columns.Count; j++)
                    {
                        int intTemp = Encoding.GetEncoding("utf-8").GetBytes(table.Rows[i][j].ToString()).Length;
                        if (intTemp > arrColWidth[j])
                        {
                            arrColWidth[j] = intTemp;
                        }
                    }
                }
                #endregion

                // One style and font serves every data row of the table.
                ICellStyle cellStyle3 = CreateStyle(workbook, HorizontalAlignment.Center, VerticalAlignment.Center, 12);
                // Title and column headers are written when the first data row is reached. A table
                // with no rows therefore gets an empty sheet with no headers and no widths set.
                foreach (DataRow row in table.Rows)
                {
                    if (rowIndex == 0)
                    {
                        //表头
                        if (strHeaderText != "")
                        {
                            //合并
                            IRow headerRow = sheet.CreateRow(rowIndex);
                            // The title row is 35 points high. Its single cell holds the text, and
                            // the merge below stretches that cell across the table's width.
                            headerRow.HeightInPoints = 35;
                            headerRow.CreateCell(0).SetCellValue(strHeaderText);

                            ICellStyle cellStyle1 = CreateStyle(workbook, HorizontalAlignment.Center, VerticalAlignment.Center, 20, false, false, false, false);
                            headerRow.GetCell(0).CellStyle = cellStyle1;
                            // The title merge spans every column of the table. A single column
                            // needs no merge.
                            if (table.Columns.Count > 1)
                                sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, table.Columns.Count - 1));
                            // With a title, column headers go on row 1 and data starts on row 2.
                            // Without one, headers sit on row 0 and data starts on row 1.
                            rowIndex = 1;
                        }

                        //列头
                        IRow headerRow2 = sheet.CreateRow(rowIndex);
                        // One header style is created per table and shared by all of that table's
                        // header cells.
                        ICellStyle cellStyle2 = CreateStyle(workbook, HorizontalAlignment.Center, VerticalAlignment.Center, 12);
                        //创建表头单元格 并附上样式
                        foreach (DataColumn dc in table.Columns)
                        {
                            headerRow2.CreateCell(dc.Ordinal).SetCellValue(dc.ColumnName);

                            headerRow2.GetCell(dc.Ordinal).CellStyle = cellStyle2;

                            //设置列宽
                            sheet.SetColumnWidth(dc.Ordinal, Math.Min(arrColWidth[dc.Ordinal] + 1, 255) * 256);
                        }
                        rowIndex++;
                    }

                    // Each value is typed by CreateCell according to its runtime type, not the
                    // column's declared DataType. This means DBNull becomes an empty string here,
                    // not a zero.
                    IRow dataRow = CreateRow(sheet, rowIndex, 25);

                    foreach (DataColumn dc in table.Columns)
                    {
                        CreateCell(workbook, dataRow, cellStyle3, dc.Ordinal, row[dc]);
                    }
                    rowIndex++;
                }
            }
            // File.Create replaces any existing file at filePath, and the whole workbook, with
            // every sheet, is written in one pass.
            using (FileStream fs = File.Create(filePath))
            {
                workbook.Write(fs);
                fs.Close();
                fs.Dispose();
            }
        }


        /// <summary>
        /// Every argument, including the defaults chosen here, is passed unchanged to
        /// MiniExcel.SaveAs. No NPOI objects are involved.
        /// </summary>
        public static void MiniExcelToExcel(string filePath, object value, bool printHeader = true, string sheetName = "sheet1",
            ExcelType excelType = ExcelType.UNKNOWN, IConfiguration configuration = null, bool overwriteFile = true)
        {
            //把数据通过miniexcel 插入到 文件中
            MiniExcel.SaveAs(filePath, value, printHeader, sheetName, excelType, configuration, overwriteFile);
        }

        /// <summary>
        /// 调用已安装的软件打开Excel
        /// </summary>
        /// <param name="ExcelTest"></param>
        /// <returns></returns>
        public static string ExcelOpen(string ExcelTest)
        {
            // Success returns null and failure returns a message, so callers check for null
            // instead of catching exceptions.
            try
            {
                if (File.Exists(ExcelTest) == true)
                {
                    Process p = new System.Diagnostics.Process();
                    // UseShellExecute hands the path to the operating system shell, which opens it
                    // with the application registered for its extension. Without it, Start would
                    // try to run the file as a program.
                    p.StartInfo.UseShellExecute = true;
                    p.StartInfo.FileName = ExcelTest;
                    p.Start();

                    return null;
                }
                else
                {
                    return "文件不存在,请检查文件【" + ExcelTest + "】是否存在";
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }



        /// <summary>
        /// 判断文件是否打开
        /// </summary>
        /// <param name="SaveFile"></param>
        /// <returns></returns>
        public static bool FileIsOpen(string SaveFile = "")
        {
            // A missing path, including the default empty string, is reported as not open.
            if (!File.Exists(SaveFile))
            {
                return false;
            }
            try
            {
                // Opening with FileShare.None fails with an IOException while any other handle
                // holds the file, and that failure is taken to mean the file is in use. Exceptions
                // outside IOException, such as UnauthorizedAccessException, are not caught and
                // propagate.
                File.Open(SaveFile, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Close();
                return false;
            }
            catch (System.IO.IOException e)
            {
                //文件被打开异常
                Console.WriteLine("文件已被其他程序锁定：" + e.Message);
                return true;
            }
        }
        /// <summary>
        /// 将DataSet转为Excel文件(后台回传方式导出)
        /// </summary>
        /// <param name="dtSource">源</param>
        /// <param name="strHeaderText">表头</param>
        /// <param name="strFileName">保存位置</param>
        public static void ExportByServer(DataSet dtSource, string strHeaderText, string strFileName)
        {
            // Export builds the whole workbook in memory, and ToArray copies its bytes.
            // FileMode.Create replaces any existing file at strFileName.
            using (MemoryStream ms = Export(dtSource, strHeaderText))
            {
                using (FileStream fs = new FileStream(strFileName, FileMode.Create, FileAccess.ReadWrite))
                {
                    byte[] data = ms.ToArray();
                    fs.Write(data, 0, data.Length);
                }
            }
        }

        /// <summary>
        /// 读取Excel到DataTable
        /// </summary>
        /// <param name="file">Excel路径</param>
        /// <param name="firstRowNum">标题行的位置</param>
        /// <param name="sheetName">当前sheet名称</param>
        /// <returns></returns>
        public static DataTable ExcelToTable(string file, int firstRowNum = 0, string sheetName = "")
        {
            DataTable dt = new DataTable();

            IWorkbook wb;
            // The extension is compared after ToLower, so ".XLSX" also matches. Any extension
            // other than .xlsx or .xls returns null, while a readable workbook returns a table
            // that may be empty.
            string fileExt = Path.GetExtension(file).ToLower();
            FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read);
            try
            {


                if (fileExt == ".xlsx")
                { wb = new XSSFWorkbook(fs, false); }
                else if (fileExt == ".xls")
                { wb = new HSSFWorkbook(fs); }
                else { wb = null; }
                if (wb == null)
                    return null;

                // A given sheetName selects a sheet by name; otherwise the first sheet is used. A
                // name that does not exist leaves sheet null.
                ISheet sheet = wb.GetSheetAt(0);

                if (sheetName != "")
                {
                    sheet = wb.GetSheet(sheetName);
                }
                else
                {
                    sheet = wb.GetSheetAt(0);
                }
                //新建一个dataTable 的标题，第一列就是工作簿的标题(firstRowNum从0开始)
                IRow headerRow = sheet.GetRow(firstRowNum);

                // One DataColumn is created per header cell up to LastCellNum, which is one past
                // the last cell index. A blank header cell is named "Columns" plus its index, so
                // an empty third cell becomes "Columns2". Repeated header texts collide, because
                // DataColumnCollection rejects duplicate names.
                List<int> arrColIndex = new List<int>();
                //拿到sheetName中的标题
                for (int i = 0; i < headerRow.LastCellNum; i++)
                {
                    object headerValue = GetValueType(headerRow.GetCell(i));
                    if (headerValue == null || headerValue.ToString() == string.Empty)
                    {
                        dt.Columns.Add(new DataColumn("Columns" + i.ToString()));
                    }
                    else
                        dt.Columns.Add(new DataColumn(headerValue.ToString()));

                    // Every header index is added in order, so table column j always reads sheet
                    // column j.
                    arrColIndex.Add(i);
                }
                //从表头最后面一行开始读取
                for (int i = firstRowNum + 1; i <= sheet.LastRowNum; i++)
                {
                    DataRow dataRow = dt.NewRow();
                    bool hasValue = false;
                    // Rows missing from the sheet, and rows whose cells all read as empty, are
                    // skipped. Gaps in the sheet therefore never become empty DataRows.
                    IRow row = sheet.GetRow(i);
                    if (row != null)
                    {
                        foreach (int j in arrColIndex)
                        {

                            ICell cell = row.GetCell(j);
                            if (cell != null)
                            {
                                // The columns are created without a type, so they are string
                                // columns and the boxed value from GetValueType is stored as text.
                                dataRow[j] = GetValueType(cell);
                            }
                            if (dataRow[j] != null && dataRow[j].ToString() != string.Empty)
                            {
                                hasValue = true;
                            }
                        }
                    }
                    if (hasValue)
                    {
                        dt.Rows.Add(dataRow);
                    }
                }
            }
            finally
            {
                // The stream is disposed in finally, both on the early null return and when
                // parsing throws.
                fs.Dispose();
            }
            return dt;
        }
        //获取单元格类型
        private static object GetValueType(ICell cell)
        {
            // The cell type decides the returned value: null for a missing or blank cell, a bool,
            // a double for numbers (dates are stored as serial numbers), a string, or the error
            // code. Formulas and any other type fall to the default branch, which returns "=" plus
            // the formula text, not its cached result.
            if (cell == null)
                return null;
            //判断cell的类型并作为cell的last值
            switch (cell.CellType)
            {
                case CellType.Blank:
                    return null;
                case CellType.Boolean:
                    return cell.BooleanCellValue;
                case CellType.Numeric:
                    return cell.NumericCellValue;
                case CellType.String:
                    return cell.StringCellValue;
                case CellType.Error:
                    return cell.ErrorCellValue;
                default:
                    return "=" + cell.CellFormula;
            }
        }
        /// <summary>
        /// 导入插入到数据表
        /// </summary>
        /// <param name="strFileName">文件物理路径</param>
        /// <returns></returns>
        public static DataTable Import(string strFileName, int fristRow = 0)
        {
            DataTable dt = new DataTable();
            // The file is always parsed as .xls with HSSF, whatever its extension. The stream is
            // closed as soon as the workbook is loaded.
            HSSFWorkbook hssfworkbook;
            using (FileStream file = new FileStream(strFileName, FileMode.Open, FileAccess.Read))
            {
                hssfworkbook = new HSSFWorkbook(file);
            }

            ISheet sheet = hssfworkbook.GetSheetAt(0);
            IRow headerRow = sheet.GetRow(fristRow);
            // cellCount is one past the last header cell index and fixes the number of columns.
            // Cells beyond it in data rows are ignored.
            int cellCount = headerRow.LastCellNum;

            // fristRow is the header row; the data rows follow it.
            for (int j = 0; j < cellCount; j++)
            {
                ICell cell = headerRow.GetCell(j);
                // Column names are the string form of each header cell, and duplicate names are
                // rejected by the DataTable.
                dt.Columns.Add(cell.ToString());
            }

            for (int i = (fristRow + 1); i <= sheet.LastRowNum; i++)
            {
                IRow row = sheet.GetRow(i);
                // Rows missing from the sheet are skipped, but unlike ExcelToTable, a row whose
                // cells are all empty is still added.
                if (row == null)
                    continue;
                DataRow dataRow = dt.NewRow();

                // Reading starts at the row's FirstCellNum, so earlier columns stay DBNull. Every
                // value is stored as the cell's ToString text.
                for (int j = row.FirstCellNum; j < cellCount; j++)
                {
                    if (row.GetCell(j) != null)
                        dataRow[j] = row.GetCell(j).ToString();
                }

                dt.Rows.Add(dataRow);
            }

            return dt;
        }
        /// <summary>
        /// 从dataset导入Excel,会默认生一个抬头
        /// </summary>
        /// <param name="dataSet"></param>
        /// <param name="strHeaderText"></param>
        /// <returns></returns>
        public static MemoryStream Export(DataSet dataSet, string strHeaderText = "")
        {
            XSSFWorkbook workbook;

            // Export always produces .xlsx content, whatever the caller later names the file.
            workbook = new XSSFWorkbook();

            foreach (DataTable dt in dataSet.Tables)
            {
                ISheet sheet = workbook.CreateSheet(dt.TableName);
                // dateStyle is shared by every date cell of the sheet and displays dates as
                // yyyy-MM-dd.
                ICellStyle dateStyle = workbook.CreateCellStyle();
                dateStyle.BorderBottom = BorderStyle.Thin;
                dateStyle.BorderLeft = BorderStyle.Thin;
                dateStyle.BorderRight = BorderStyle.Thin;
                dateStyle.BorderTop = BorderStyle.Thin;
                dateStyle.Alignment = HorizontalAlignment.Center;
                dateStyle.VerticalAlignment = VerticalAlignment.Center;
                IDataFormat dataFormat = workbook.CreateDataFormat();
                dateStyle.DataFormat = dataFormat.GetFormat("yyyy-MM-dd");

                //取得列宽
                int[] arrColWidth = new int[dt.Columns.Count];
                foreach (DataColumn item in dt.Columns)
                {
                    arrColWidth[item.Ordinal] = Encoding.GetEncoding("utf-8").GetBytes(item.ColumnName.ToString()).Length;
                }
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        int intTemp = Encoding.GetEncoding("utf-8").GetBytes(dt.Rows[i][j].ToString()).Length;
                        if (intTemp > arrColWidth[j])
                        {
                            arrColWidth[j] = intTemp;
                        }
                    }
                }
                // rowIndex counts every row written to the current sheet, including title and
                // header rows.
                int rowIndex = 0;
                foreach (DataRow row in dt.Rows)
                {
                    #region 新建表，填充表头，填充列头，样式

                    // A new sheet starts once rowIndex reaches 65535, so each sheet holds rows 0
                    // to 65534. With a title, that is 65533 data rows. The continuation sheet gets
                    // a name chosen by NPOI and repeats the title and column headers.
                    if (rowIndex == 65535 || rowIndex == 0)
                    {
                        if (rowIndex != 0)
                        {
                            sheet = workbook.CreateSheet();
                            rowIndex = 0;
                        }

                        #region 表头及样式

                        if (strHeaderText != "")
                        {
                            IRow  headerRow = sheet.CreateRow(rowIndex);
                            headerRow.HeightInPoints = 25;
                            headerRow.CreateCell(0).SetCellValue(strHeaderText);

                            ICellStyle titleStyle = workbook.CreateCellStyle();
                            titleStyle.Alignment = HorizontalAlignment.Center;
                            IFont font = workbook.CreateFont();
                            font.FontHeightInPoints = 20;
                            titleStyle.SetFont(font);
                            headerRow.GetCell(0).CellStyle = titleStyle;
                            // The merge always covers row 0, which stays correct on a continuation
                            // sheet because rowIndex was reset to 0.
                            if (dt.Columns.Count > 1)
                                sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, dt.Columns.Count - 1));
                            rowIndex = 1;
                        }

                        #endregion

                        #region 列头及样式

                        IRow headerRow2 = sheet.CreateRow(rowIndex);

                        // CreateStyle is given a 20-point font, but SetFont below replaces it with
                        // a 10-point font, so column headers appear at 10 points.
                        ICellStyle headStyle = CreateStyle(workbook, HorizontalAlignment.Center, VerticalAlignment.Center, 20);

                        //设置字体
                        IFont headfont = workbook.CreateFont();
                        headfont.FontHeightInPoints = 10;
                        headStyle.SetFont(headfont);

                        foreach (DataColumn column in dt.Columns)
                        {
                            headerRow2.CreateCell(column.Ordinal).SetCellValue(column.ColumnName);
                            headerRow2.GetCell(column.Ordinal).CellStyle = headStyle;


                            //设置列宽
                            sheet.SetColumnWidth(column.Ordinal, Math.Min(arrColWidth[column.Ordinal] + 1, 255) * 256);
                        }
                        rowIndex++;

                        #endregion
                    }

                    #endregion

                    #region 填充内容

                    IRow dataRow = sheet.CreateRow(rowIndex);

                    // A new body style, with its own font, is added to the workbook for every data
                    // row.
                    ICellStyle bodyStyle = CreateStyle(workbook, HorizontalAlignment.Center, VerticalAlignment.Center, 12);

                    foreach (DataColumn column in dt.Columns)
                    {
                        ICell newCell = dataRow.CreateCell(column.Ordinal);

                        string drValue = row[column].ToString();

                        // Unlike CreateCell, this switch uses the column's declared DataType. A
                        // DBNull in a typed column gives empty text, so TryParse fails and the
                        // cell gets 0, false or the date part of DateTime.MinValue.
                        switch (column.DataType.ToString())
                        {
                            case "System.String": //字符串类型
                                newCell.SetCellValue(drValue);
                                newCell.CellStyle = bodyStyle;
                                break;

                            case "System.DateTime": //日期类型
                                DateTime dateV;
                                DateTime.TryParse(drValue, out dateV);
                                // Dates are stored as real date values with the time part dropped,
                                // and dateStyle formats them. CreateCell, by contrast, writes
                                // dates as text.
                                newCell.SetCellValue(dateV.Date);
                                newCell.CellStyle = dateStyle; //格式化显示
                                break;

                            case "System.Boolean": //布尔型
                                bool boolV;
                                bool.TryParse(drValue, out boolV);
                                newCell.SetCellValue(boolV);
                                newCell.CellStyle = bodyStyle;
                                break;

                            // Int64 and Int16 values are parsed as long, so an Int64 outside the int
                            // range keeps its value.
                            case "System.Int16": //整型
                            case "System.Int32":
                            case "System.Int64":
                            case "System.Byte":
                                long intV = 0;
                                long.TryParse(drValue, out intV);
                                newCell.SetCellValue(intV);
                                newCell.CellStyle = bodyStyle;
                                break;

                            case "System.Double": //浮点型
                            case "System.Decimal": //浮点型
                                double doubV = 0;
                                double.TryParse(drValue, out doubV);
                                newCell.SetCellValue(doubV);
                                newCell.CellStyle = bodyStyle;
                                break;
                            case "System.DBNull": //空值处理
                                newCell.SetCellValue("");
                                newCell.CellStyle = bodyStyle;
                                break;

                            default:
                                newCell.SetCellValue("");
                                newCell.CellStyle = bodyStyle;
                                break;
                        }
                    }

                    #endregion

                    rowIndex++;
                }
            }
            // The workbook is serialized into ms and disposed before the stream leaves the using
            // block. Callers read the bytes with ToArray, which MemoryStream still allows after
            // disposal.
            using (MemoryStream ms = new MemoryStream())
            {
                workbook.Write(ms);
                ms.Flush();
                workbook.Dispose();
                return ms;
            }
        }
        /// <summary>
        /// 从DataSet 导出到Excel标准模板
        /// </summary>
        /// <param name="TempletFileName"></param>
        /// <param name="strFileName"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static void ExportByTemplate(string TempletFileName, string strFileName, DataTable dt, string Type)
        {
            // The filled template's bytes are written to strFileName, and FileMode.Create replaces
            // any existing file.
            using (MemoryStream ms = ExportByTemp(TempletFileName, dt, Type))
            {
                using (FileStream fs = new FileStream(strFileName, FileMode.Create, FileAccess.Write))
                {
                    byte[] data = ms.ToArray();
                    fs.Write(data, 0, data.Length);
                    fs.Flush();
                }
            }
        }
        /// <summary>
        /// 从DataSet 导出到Excel标准模板
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="Type"></param>
        /// <returns></returns>
        public static MemoryStream ExportByTemp(string TempletFileName, DataTable dt, string Type)
        {
            // The template is read as .xls, and only its second sheet (index 1) is filled,
            // starting at row 0.
            HSSFWorkbook workbook = new HSSFWorkbook(new FileStream(TempletFileName, FileMode.Open, FileAccess.Read));
            ISheet sheet = workbook.GetSheetAt(1);
            int rowIndex = 0;

            foreach (DataRow row in dt.Rows)
            {
                IRow dataRow = sheet.CreateRow(rowIndex);

                // Type selects the source column. "SaleType" takes the DataTable's third column
                // (index 2), and any other value takes the second (index 1). Only column A of the
                // sheet is written.
                if (Type.Equals("SaleType"))
                {
                    dataRow.CreateCell(0).SetCellValue(row[2].ToString());
                }
                else
                {
                    dataRow.CreateCell(0).SetCellValue(row[1].ToString());
                }

                rowIndex++;
            }

            // A one-row table gets an extra row below it holding a single space, so column A then
            // has two rows.
            if (dt.Rows.Count == 1)
            {
                sheet.CreateRow(rowIndex).CreateCell(0).SetCellValue(" ");
            }

            using (MemoryStream ms = new MemoryStream())
            {
                workbook.Write(ms);
                ms.Flush();
                // Position is rewound to 0 before the stream is returned, although ToArray in
                // ExportByTemplate reads the whole buffer regardless of position.
                ms.Position = 0;
                return ms;
            }
        }
        /// <summary>
        /// 从DataSet 导出到Excel标准模板
        /// </summary>
        /// <param name="TfileName"></param>
        /// <param name="StrfileName"></param>
        /// <param name="dt"></param>
        /// <param name="Type"></param>
        /// <param name="Rate"></param>
        /// <returns></returns>
        public static void ExportByNodeData(string TfileName, string StrfileName, DataTable dt, string Type, double Rate)
        {
            // The filled workbook from ExportByNode is copied byte for byte into StrfileName,
            // replacing any existing file.
            using (MemoryStream ms = ExportByNode(TfileName, dt, Type, Rate))
            {
                using (FileStream fs = new FileStream(StrfileName, FileMode.Create, FileAccess.Write))
                {
                    byte[] data = ms.ToArray();
                    fs.Write(data, 0, data.Length);
                    fs.Flush();
                }
            }
        }

        /// <summary>
        /// 从DataSet 导出到Excel标准模板
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="Type"></param>
        /// <param name="Rate"></param>
        /// <returns></returns>
        public static MemoryStream ExportByNode(string TempletFileName, DataTable dt, string Type, double Rate)
        {
            // The first sheet of the .xls template is filled starting at row 1, so row 0 stays as
            // the template has it.
            HSSFWorkbook workbook = new HSSFWorkbook(new FileStream(TempletFileName, FileMode.Open, FileAccess.Read));

            ISheet sheet = workbook.GetSheetAt(0);
            // Rstyle only adds thin borders. One instance is shared by every cell written below,
            // which keeps the template's default font and alignment.
            ICellStyle Rstyle = workbook.CreateCellStyle();

            Rstyle.BorderBottom = BorderStyle.Thin;
            Rstyle.BorderLeft = BorderStyle.Thin;
            Rstyle.BorderRight = BorderStyle.Thin;
            Rstyle.BorderTop = BorderStyle.Thin;
            // i is both the sheet row index and the serial number written in column A, so the
            // first data row shows 1.
            int i = 1;
            foreach (DataRow row in dt.Rows)
            {
                IRow dataRow = sheet.CreateRow(i);

                // Type chooses one of four fixed column layouts. Any other value still creates an
                // empty row per DataRow, with no cells in it.
                if (Type.Equals("SaleTypeExport"))
                {
                    ICell cell1 = dataRow.CreateCell(0);
                    cell1.SetCellValue(i);
                    cell1.CellStyle = Rstyle;
                    ICell cell2 = dataRow.CreateCell(1);
                    cell2.SetCellValue(row["new_nodename"].ToString());
                    cell2.CellStyle = Rstyle;
                    ICell cell3 = dataRow.CreateCell(2);
                    cell3.SetCellValue(Convert.ToDouble(row["new_lastyear_total"].ToString())); //上年账户费总额
                    cell3.CellStyle = Rstyle;
                    ICell cell4 = dataRow.CreateCell(3);
                    cell4.SetCellValue(Convert.ToDouble(row["new_total_assign2me"].ToString())); //本年账户分配额
                    cell4.CellStyle = Rstyle;
                    ICell cell5 = dataRow.CreateCell(4);
                    cell5.SetCellValue(Convert.ToInt32(row["new_accountadd"].ToString())); //增加账户数
                    cell5.CellStyle = Rstyle;
                    ICell cell6 = dataRow.CreateCell(5);
                    //30%=本年账户分配额-本年账户分配额*{提成比率}   
                    cell6.SetCellValue(Convert.ToDouble(row["new_total_assign2me"].ToString()) -
                        Convert.ToDouble(row["new_total_assign2me"].ToString()) * Rate);
                    cell6.CellStyle = Rstyle;
                    ICell cell7 = dataRow.CreateCell(6);
                    //70%= 本年账户分配额*{提成比率}
                    cell7.SetCellValue(Convert.ToDouble(row["new_total_assign2me"].ToString()) * Rate);
                    cell7.CellStyle = Rstyle;

                    ICell cell8 = dataRow.CreateCell(7);
                    cell8.SetCellValue(Convert.ToDouble(row["RefeAmount"].ToString())); //代发金额
                    cell8.CellStyle = Rstyle;
                    ICell cell9 = dataRow.CreateCell(8);
                    cell9.SetCellValue(row["new_description"].ToString());
                    cell9.CellStyle = Rstyle;
                }
                else if (Type.Equals("AccountTypeExport"))
                {
                    ICell cell1 = dataRow.CreateCell(0);
                    cell1.SetCellValue(i);
                    cell1.CellStyle = Rstyle;
                    ICell cell2 = dataRow.CreateCell(1);
                    cell2.SetCellValue(row["new_name"].ToString());
                    cell2.CellStyle = Rstyle;
                    ICell cell3 = dataRow.CreateCell(2);

                    cell3.SetCellValue(Convert.ToDouble(row["new_lastyear_total"].ToString())); //上年账户费总额
                    cell3.CellStyle = Rstyle;
                    ICell cell4 = dataRow.CreateCell(3);
                    cell4.SetCellValue(Convert.ToDouble(row["new_nodetemdesc_amount"].ToString())); //本年账户分配额
                    cell4.CellStyle = Rstyle;
                    ICell cell5 = dataRow.CreateCell(4);
                    //30%=本年账户分配额-本年账户分配额*{提成比率}   
                    cell5.SetCellValue(Convert.ToDouble(row["new_nodetemdesc_amount"].ToString()) -
                        Convert.ToDouble(row["new_nodetemdesc_amount"].ToString()) * Rate);
                    cell5.CellStyle = Rstyle;
                    ICell cell6 = dataRow.CreateCell(5);
                    //70%= 本年账户分配额*{提成比率}
                    cell6.SetCellValue(Convert.ToDouble(row["new_nodetemdesc_amount"].ToString()) * Rate);

                    cell6.CellStyle = Rstyle;
                    ICell cell7 = dataRow.CreateCell(6);
                    cell7.SetCellValue(Convert.ToDouble(row["RefeAmount"].ToString())); //代发金额
                    cell7.CellStyle = Rstyle;
                    ICell cell8 = dataRow.CreateCell(7);
                    cell8.SetCellValue(row["new_nodetemdesc_description"].ToString());
                    cell8.CellStyle = Rstyle;
                }
                else if (Type.Equals("NodeDescByAccountExport"))
                {
                    ICell cell1 = dataRow.CreateCell(0);
                    cell1.SetCellValue(i);
                    cell1.CellStyle = Rstyle;
                    ICell cell2 = dataRow.CreateCell(1);
                    cell2.SetCellValue(row["new_name"].ToString());
                    cell2.CellStyle = Rstyle;
                    ICell cell3 = dataRow.CreateCell(2);
                    //本年账户分配额
                    cell3.SetCellValue(Convert.ToDouble(row["new_nodetemdesc_amount"].ToString()));
                    cell3.CellStyle = Rstyle;
                    ICell cell4 = dataRow.CreateCell(3);
                    //30%=本年账户分配额-本年账户分配额*{提成比率}  
                    cell4.SetCellValue(Convert.ToDouble(row["new_nodetemdesc_amount"].ToString()) -
                        Convert.ToDouble(row["new_nodetemdesc_amount"].ToString()) * Rate);
                    cell4.CellStyle = Rstyle;
                    ICell cell5 = dataRow.CreateCell(4);
                    //70%= 本年账户分配额*{提成比率}
                    cell5.SetCellValue(Convert.ToDouble(row["new_nodetemdesc_amount"].ToString()) * Rate);
                    cell5.CellStyle = Rstyle;

                    ICell cell6 = dataRow.CreateCell(5);
                    cell6.SetCellValue(Convert.ToDouble(row["RefeAmount"].ToString())); //代发金额
                    cell6.CellStyle = Rstyle;
                    ICell cell7 = dataRow.CreateCell(6);
                    cell7.SetCellValue(row["new_nodetemdesc_description"].ToString());
                    cell7.CellStyle = Rstyle;
                }
                else if (Type.Equals("NodeDescBySaleExport"))
                {
                    ICell cell1 = dataRow.CreateCell(0);
                    cell1.SetCellValue(i);
                    cell1.CellStyle = Rstyle;
                    ICell cell2 = dataRow.CreateCell(1);
                    cell2.SetCellValue(row["new_name"].ToString());
                    cell2.CellStyle = Rstyle;
                    ICell cell3 = dataRow.CreateCell(2);
                    // This layout splits new_distributeamount rather than an assigned amount, and
                    // it takes its description from new_description.
                    cell3.SetCellValue(Convert.ToDouble(row["new_distributeamount"].ToString())); //分配金额
                    cell3.CellStyle = Rstyle;
                    ICell cell4 = dataRow.CreateCell(3);
                    //30%=分配金额-分配金额*{提成比率}  
                    cell4.SetCellValue(Convert.ToDouble(row["new_distributeamount"].ToString()) -
                        Convert.ToDouble(row["new_distributeamount"].ToString()) * Rate);
                    cell4.CellStyle = Rstyle;
                    ICell cell5 = dataRow.CreateCell(4);
                    //70%= 分配金额*{提成比率}
                    cell5.SetCellValue(Convert.ToDouble(row["new_distributeamount"].ToString()) * Rate);
                    cell5.CellStyle = Rstyle;

                    ICell cell6 = dataRow.CreateCell(5);
                    cell6.SetCellValue(Convert.ToDouble(row["RefeAmount"].ToString())); //代发金额
                    cell6.CellStyle = Rstyle;
                    ICell cell7 = dataRow.CreateCell(6);
                    cell7.SetCellValue(row["new_description"].ToString());
                    cell7.CellStyle = Rstyle;
                }

                // i advances for every DataRow, including rows whose Type matched no layout, so
                // serial numbers always equal sheet row indexes.
                i++;
            }

            using (MemoryStream ms = new MemoryStream())
            {
                workbook.Write(ms);
                ms.Flush();
                // As in ExportByTemp, the stream is rewound and returned after its using block.
                // ExportByNodeData reads it through ToArray.
                ms.Position = 0;
                return ms;
            }
        }
    }
}
