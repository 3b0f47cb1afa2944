/*
 * Handles the database maintenance page for a SQLite database reached through
 * StudentsDAL.Sugar.Sqlite(). It can export an empty template workbook, export checked tables or
 * whole tables to xlsx, back up the .db3 file, import from a workbook or a .db3 file, truncate
 * checked tables, and rebuild the schema. The checked items of cbg花名册 are used directly as table
 * names by both the roster export and the truncate handler. Most handlers call Sugar.sqlclose()
 * after their database work, and longer work runs behind a wait form from UIFormServiceHelper.
 */
using SqlSugar;
using StudentsDAL;
using StudentsDAL.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using MiniExcelLibs;
using MiniExcelLibs.OpenXml;
using Sunny.UI;
using Microsoft.Data.Sqlite;

namespace Students
{
    public partial class 系统管理 : UIPage
    {
        /// <summary>
        /// The table names offered in cbg花名册 are set in InitializeComponent, not here.
        /// </summary>
        public 系统管理()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Writes one header-only sheet for each existing table named Ancard, 学校, 学生 or 学生变动情况.
        /// These are the same four sheet names that Excel导入 accepts, so the template can be filled
        /// in and imported back.
        /// </summary>
        private void Btn导出_Click(object sender, EventArgs e)
        {
            var db = Sugar.Sqlite();
            using (var saveFileDialog = new SaveFileDialog { Filter = "Excel(2007-2013)|*.xlsx", FileName = "数据库模板" })
            {
                if (saveFileDialog.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }

                var filePath = saveFileDialog.FileName;
                var fi = new FileInfo(filePath);
                // This loops until the old file is gone. Each delete that fails because the file is
                // in use shows a blocking message, and the user must close the file before the next
                // try. A successful delete breaks out; any other failure goes to the caller.
                while (fi.Exists)
                {
                    try
                    {
                        fi.Delete();
                        break;
                    }
                    catch (IOException)
                    {
                        MessageBox.Show(string.Format("文件被占用，请先关闭{0}文件", filePath), "错误提示", MessageBoxButtons.OK,
                             MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
                    }
                }
                // Passing false asks SqlSugar for a fresh table list rather than a cached one.
                List<DbTableInfo> tables = db.DbMaintenance.GetTableInfoList(false);
                DataSet dataSet = new DataSet();
                foreach (var item in tables)
                {
                    if (item.Name != "Ancard" && item.Name != "学校" && item.Name != "学生" && item.Name != "学生变动情况")
                    {
                        continue;
                    }
                    // The condition 1=2 matches no row, so ToDataTable returns only the column
                    // schema of the table named by AS.
                    DataTable dt = db.Queryable<object>().AS(item.Name).Where("1=2").ToDataTable();
                    dt.TableName = item.Name;
                    dataSet.Tables.Add(dt.Copy());
                }
                // Without overwriteFile, MiniExcel refuses to write over an existing file. That is
                // why the old file had to be deleted above.
                MiniExcel.SaveAs(filePath, dataSet);
                if (UIMessageBox.Show("导出数据成功！,是否打开", "提示", UIStyle.Blue, UIMessageBoxButtons.OKCancel))
                {
                    // UseShellExecute opens the workbook with whatever program the system
                    // associates with .xlsx.
                    new Process { StartInfo = { UseShellExecute = true, FileName = filePath } }.Start();
                }
            }
        }

        /// <summary>
        /// Exports each checked table to its own sheet of one workbook, with the sheet named after
        /// the checked item. The item text goes straight into the select, so items must match real
        /// table names. Any exception closes the connection, shows the message and hides the wait
        /// form.
        /// </summary>
        private void Btn导出花名册_Click(object sender, EventArgs e)
        {
            try
            {
                if (cbg花名册.SelectedIndexes.Count < 1)
                {
                    UIMessageBox.ShowWarning("请选择需导出的花名册");
                    return;
                }

                DataSet dataSet = new DataSet();//定义一个dataset用来接受从数据库查询出来的DataTable
                SaveFileDialog savefile = new SaveFileDialog
                {
                    Filter = "Excel(2007-2019)|*.xlsx|Excel(97-2007)|*.xls",
                    FilterIndex = 1,
                    FileName = "花名册",
                    RestoreDirectory = true
                }; //使用导出文件控件
                // Cancelling returns before any database access or wait form.
                if (savefile.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }

                var excelpath = savefile.FileName; //获取导出文件的路径
                var donnees = StudentsDAL.Sugar.Sqlite();

                List<string> list = cbg花名册.SelectedItems.Cast<string>().ToList();
                foreach (var item in list)
                {
                    // The wait form text is replaced for each table, and the form is hidden once,
                    // after every table is read.
                    UIFormServiceHelper.ShowWaitForm(this, "系统正在导出【" + item + "】");
                    var dt = donnees.Ado.GetDataTable("select * from " + item);//定义一个DataTable用来接受查询出来的数据
                    dt.TableName = item.ToString();
                    // An empty table gets one blank row, so its sheet holds the headers and one
                    // empty line. For example, a checked 学生变动情况 with zero rows yields a header row
                    // plus one empty row.
                    if (dt.Rows.Count < 1)
                    {
                        dt.Rows.Add();
                    }
                    dataSet.Tables.Add(dt.Copy());
                    UINotifierHelper.ShowNotifier(item.ToString(), UINotifierType.INFO);
                }
                // overwriteFile is true here, so no delete loop is needed before saving.
                MiniExcel.SaveAs(excelpath, dataSet, overwriteFile: true);
                UIFormServiceHelper.HideWaitForm(this);
                if (UIMessageBox.Show("导出数据成功！,是否打开", "提示", UIStyle.Blue, UIMessageBoxButtons.OKCancel))
                {
                    new Process { StartInfo = { UseShellExecute = true, FileName = excelpath } }.Start();
                }

            }
            catch (Exception ep)
            {
                // Closes the connection before the warning appears.
                StudentsDAL.Sugar.sqlclose();
                UIMessageBox.ShowWarning(ep.Message);
                UIFormServiceHelper.HideWaitForm(this);
            }
        }

        /// <summary>
        /// Picks the import path by extension, ignoring case, so both .db3 and .DB3 go down the
        /// file-copy path. Any other file is imported sheet by sheet. Because the handler is async
        /// void, an exception from Excel导入 is not caught here, and then sqlclose and ClearMemory
        /// below do not run.
        /// </summary>
        private async void Btn导入_Click(object sender, EventArgs e)
        {
            var db = Sugar.Sqlite();

            OpenFileDialog dialog = new OpenFileDialog { Filter = "Excel文件;数据库文件|*.xlsx;*.db3" };
            if (dialog.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            var fileName = dialog.FileName;
            Stopwatch stopwatch = new Stopwatch();
            if (Path.GetExtension(fileName).Equals(".DB3", StringComparison.InvariantCultureIgnoreCase))
            {
                UIFormServiceHelper.ShowProcessForm(this, 200, true);
                // Overwrites the database file at a path relative to the working directory with
                // the chosen file, without reading its contents.
                File.Copy(fileName, @".\Resources\StudentsDB.db3", true);
                UINotifier.Show("数据库导入成功", UINotifierType.INFO, "提示", false, 3000);
                UIFormServiceHelper.HideProcessForm(this);
            }
            else
            {
                await Excel导入(db, fileName, stopwatch);
            }

            StudentsDAL.Sugar.sqlclose();
            Program.ClearMemory();

        }
        /// <summary>
        /// Imports every sheet whose name matches a supported table, replacing that table's rows
        /// with the sheet's rows. Rows are read from cell A1, with the first row giving the column
        /// headers mapped onto the model properties, and are bulk-copied into the table. count
        /// totals the rows and onetime sums each sheet's elapsed seconds. For example, 学校 with 10
        /// rows in 0.50 s and 学生 with 200 rows in 1.20 s report 共210行数据,用时:1.70秒.
        /// </summary>
        private async Task Excel导入(SqlSugarClient db, string fileName, Stopwatch stopwatch)
        {

            stopwatch.Start();
            if (!FormEx.ShowAskDialog(this, "警告", "此操作会覆盖原数据，是否继续？", UIStyle.Red))
            {
                return;
            }
            // 打开文件流
            var stream =
                 File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

            var count = 0;
            double onetime = 0;

            OpenXmlConfiguration config = new OpenXmlConfiguration
            {
                EnableSharedStringCache = false,
                FastMode = true
            };
            // Sheet names are read by path while the rows come from the open stream.
            // FileShare.ReadWrite on that stream lets the path be opened again alongside it.
            var sheets = MiniExcel.GetSheetNames(fileName);
            UIFormServiceHelper.ShowWaitForm(this, "系统正在处理中，请稍候...");
            foreach (var sheetName in sheets)
            {
                try
                {

                    stopwatch.Restart();
                    UIFormServiceHelper.SetWaitFormDescription(this, "正在读取【" + sheetName + "】数据...");
                    // A supported target table is emptied before its sheet is read. If a sheet fails,
                    // its table is left empty and the rows already copied from earlier sheets stay.
                    if (sheetName is "Ancard" or "学校" or "学生" or "学生变动情况") db.DbMaintenance.TruncateTable(sheetName);
                    // Each case maps a sheet name to its model type. Adding an importable table
                    // needs both a case here and its name in the truncate test above.
                    switch (sheetName)
                    {
                        case "Ancard":

                            var ancardData = await MiniExcel.QueryAsync<AncardModel>(stream, sheetName: sheetName, startCell: "A1", configuration: config);
                            UIFormServiceHelper.SetWaitFormDescription(this, "正在写入【" + sheetName + "】数据...");
                            await db.Fastest<AncardModel>().BulkCopyAsync(ancardData.ToList());
                            // Adds the number of rows read for this sheet to the running total
                            // shown at the end.
                            count += ancardData.Count();
                            break;
                        case "学校":

                            var xuexiaoData = await MiniExcel.QueryAsync<学校Model>(stream, sheetName: sheetName, startCell: "A1", configuration: config);
                            UIFormServiceHelper.SetWaitFormDescription(this, "正在写入【" + sheetName + "】数据...");
                            await db.Fastest<学校Model>().BulkCopyAsync(xuexiaoData.ToList());
                            count += xuexiaoData.Count();
                            break;
                        case "学生":
                            var xueshengData = await MiniExcel.QueryAsync<学生Model>(stream, sheetName: sheetName, startCell: "A1", configuration: config);

                            UIFormServiceHelper.SetWaitFormDescription(this, "正在写入【" + sheetName + "】数据...");
                            await db.Fastest<学生Model>().BulkCopyAsync(xueshengData.ToList());
                            count += xueshengData.Count();
                            break;
                        case "学生变动情况":

                            var 学生变动情况Data = await MiniExcel.QueryAsync<学生变动情况Model>(stream, sheetName: sheetName, startCell: "A1", configuration: config);

                            UIFormServiceHelper.SetWaitFormDescription(this, "正在写入【" + sheetName + "】数据...");
                            await db.Fastest<学生变动情况Model>().BulkCopyAsync(学生变动情况Data.ToList());
                            count += 学生变动情况Data.Count();
                            break;
                        // Unsupported sheets only raise a notifier. Their table is not truncated,
                        // and the loop continues with the next sheet.
                        default:
                            FormEx.ShowErrorNotifier(this, $@"此表不支持导入【{sheetName}】", false, 3000);
                            break;
                    }
                    stopwatch.Stop();
                    // Only time spent inside the loop body is summed. Confirmation and the final
                    // VACUUM are excluded.
                    onetime += stopwatch.Elapsed.TotalSeconds;
                }
                catch (Exception ex)
                {
                    // The loop stops at the first failing sheet. The new message names that sheet
                    // so the user knows where the import broke.
                    throw new Exception("【" + sheetName + "】表出现以下错误：\n " + ex.Message);
                }
                finally
                {
                    // The connection is closed after every sheet, whether it succeeded or failed.
                    StudentsDAL.Sugar.sqlclose();
                    UIFormServiceHelper.HideWaitForm(this);
                }

            }
            stopwatch.Stop();
            StudentsDAL.Sugar.sqlclose();
            // VACUUM runs on a client obtained after the close, once all bulk copies are done, to
            // reclaim space freed by the truncates.
            StudentsDAL.Sugar.Sqlite().Ado.ExecuteCommand("VACUUM");//整理数据库碎片
            UIFormServiceHelper.HideWaitForm(this);
            FormEx.ShowSuccessTip(this, $"全部数据导入完成，共{count}行数据,用时:{onetime:0.00}秒", 5000, true);

        }

        /// <summary>
        /// Inverts the check state of each table item, changing which tables the export and
        /// truncate buttons act on.
        /// </summary>
        private void Btn反选_Click(object sender, EventArgs e)
        {
            cbg花名册.ReverseSelected();
        }

        private void Btn全选_Click(object sender, EventArgs e)
        {
            cbg花名册.SelectAll();
        }

        /// <summary>
        /// Empties every checked table, with no confirmation prompt. With nothing checked, it hides
        /// the wait form and warns before any truncate. Errors hide the form and show the message,
        /// and the finally block closes the connection in all cases.
        /// </summary>
        private void Cbo清空_Click(object sender, EventArgs e)
        {
            try
            {
                UIFormServiceHelper.ShowWaitForm(this, "系统正在处理中，请稍候...");
                var db = Sugar.Sqlite();

                StudentsDAL.Sugar.sqlclose();
                if (cbg花名册.SelectedIndexes.Count < 1)
                {
                    UIFormServiceHelper.HideWaitForm(this);
                    UIMessageBox.ShowWarning("请选择需清空的表");
                    return;
                }
                foreach (var item in cbg花名册.SelectedItems)
                {
                    db.DbMaintenance.TruncateTable(item.ToString());
                }
                FormEx.ShowInfoDialog(this, "提示", "清空成功", UIStyle.Green);
                UIFormServiceHelper.HideWaitForm(this);

            }
            catch (Exception ex)
            {
                UIFormServiceHelper.HideWaitForm(this);
                UIMessageBox.Show(ex.Message);
            }
            finally
            {
                StudentsDAL.Sugar.sqlclose();
            }

        }

        /// <summary>
        /// With a .db3 target, copies the database file unchanged. Otherwise it writes every table
        /// except 报表列表, with all rows, to one workbook sheet per table. The extension test here
        /// uses current-culture comparison, unlike the invariant one in the import handler.
        /// </summary>
        private void UiButton1_Click(object sender, EventArgs e)
        {

            var db = StudentsDAL.Sugar.Sqlite();
            StudentsDAL.Sugar.sqlclose();
            var oldpath = @".\Resources\StudentsDB.db3";
            SaveFileDialog savefile = new SaveFileDialog
            {
                Filter = "Excel(2007-2019)|*.xlsx|数据库文件|*.db3",
                FileName = "数据库备份"
            }; //使用导出文件控件
            if (savefile.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }
            var excelpath = savefile.FileName; //获取导出文件的路径
            if (Path.GetExtension(excelpath).Equals(".DB3", StringComparison.CurrentCultureIgnoreCase))
            {
                // If the database file is missing, the handler reports failure and stops without
                // creating a file.
                if (File.Exists(oldpath))
                {
                    File.Copy(oldpath, excelpath, true);
                    UIMessageBox.Show("保存成功！", "提示");
                    return;
                }
                else
                {
                    UIMessageBox.Show("数据库备份失败，请联系管理员！", "错误提示");
                    return;
                }
            }

            UIFormServiceHelper.ShowWaitForm(this, "系统正在处理中，请稍候...");
            FileInfo fi = new FileInfo(excelpath);
            // This repeats until the target file can be deleted. A failure because the file is in
            // use shows a blocking message and tries again, and success breaks.
            while (fi.Exists)
            {
                try
                {
                    fi.Delete();
                }
                catch (IOException)
                {
                    MessageBox.Show(string.Format("文件被占用，请先关闭{0}文件", excelpath), "错误提示", MessageBoxButtons.OK,
                         MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
                    continue;
                }
                break;
            }
            List<DbTableInfo> tables = db.DbMaintenance.GetTableInfoList(false);
            DataSet dataSet = new DataSet();
            foreach (var item in tables)
            {
                if (item.Name == "报表列表")
                {
                    continue;
                }

                // Selects all rows of the named table, using the table name as its alias too.
                DataTable dt = db.Queryable(item.Name, item.Name).ToDataTable();
                dt.TableName = item.Name;
                dataSet.Tables.Add(dt.Copy());
            }
            // No overwrite flag is passed, so this save relies on the delete loop above having
            // removed any existing file.
            MiniExcel.SaveAs(excelpath, dataSet);
            UIFormServiceHelper.HideWaitForm(this);
            if (UIMessageBox.Show("导出数据成功！,是否打开", "提示", UIStyle.Blue, UIMessageBoxButtons.OKCancel))
            {
                new Process { StartInfo = { UseShellExecute = true, FileName = excelpath } }.Start();
            }
        }

        /// <summary>
        /// Needs two confirmations before rebuilding. Clearing the SQLite pools before and after
        /// releases pooled connections held on the database file around the drop and create.
        /// </summary>
        private void Btn初始化_Click(object sender, EventArgs e)
        {

            if (!FormEx.ShowAskDialog(this, "提示", "初始化是不可逆操作,是否继续?", UIStyle.OrangeRed))
            {
                return;
            }
            if (!FormEx.ShowAskDialog(this, "提示", "初始化是不可逆操作,是否继续?", UIStyle.OrangeRed))
            {
                return;
            }
            SqliteConnection.ClearAllPools();
            初始化数据库();
            FormEx.ShowSuccessTip(this, "数据库初始化成功！", 2000, true);
            SqliteConnection.ClearAllPools();
        }

        /// <summary>
        /// Drops every table except 报表列表, recreates tables for eight model classes, then compacts
        /// the file. A null table list shows a tip and stops with nothing dropped. Exceptions
        /// propagate to the caller, and the connection is closed either way.
        /// </summary>
        public void 初始化数据库()
        {
            try
            {
                StudentsDAL.Sugar.sqlclose();
                var result = StudentsDAL.Sugar.Sqlite().DbMaintenance.GetTableInfoList();
                if (result == null)
                {
                    FormEx.ShowSuccessTip(this, "数据库初始化失败！", 2000, true);
                    return;
                }
                foreach (var item in result)
                {
                    if (item.Name == "报表列表")
                    {
                        continue;
                    }
                    // Dropping first means InitTables then creates each table fresh from its
                    // current model class rather than altering an existing table.
                    StudentsDAL.Sugar.Sqlite().DbMaintenance.DropTable(item.Name);
                }
                // 根据表对象生成表结构
                StudentsDAL.Sugar.Sqlite().CodeFirst.InitTables<AncardModel>();
                StudentsDAL.Sugar.Sqlite().CodeFirst.InitTables<到效率Model>();
                StudentsDAL.Sugar.Sqlite().CodeFirst.InitTables<学校Model>();
                StudentsDAL.Sugar.Sqlite().CodeFirst.InitTables<学生Model>();
                StudentsDAL.Sugar.Sqlite().CodeFirst.InitTables<照片>();
                StudentsDAL.Sugar.Sqlite().CodeFirst.InitTables<生活补助>();
                StudentsDAL.Sugar.Sqlite().CodeFirst.InitTables<学生变动情况Model>();
                StudentsDAL.Sugar.Sqlite().CodeFirst.InitTables<成绩表Model>();
                // VACUUM after the drops shrinks the file by releasing the pages of the removed
                // tables.
                StudentsDAL.Sugar.Sqlite().Ado.ExecuteCommand("VACUUM");//整理数据库碎片
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                StudentsDAL.Sugar.sqlclose();
            }

        }
    }
}
