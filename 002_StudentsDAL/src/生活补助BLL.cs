/*
 * Exports two Excel workbooks per page of subsidy records: an application form and an eligibility
 * form. Each pupil gets one filled copy of a template sheet in each workbook, and pupils with no
 * photo are listed in a separate file. 两表导出 joins 生活补助 with 学生Model by 身份证号码 and pages the result
 * 500 rows at a time. For each matched row it looks up household members in AncardModel for the
 * given year. Progress goes out through ProgressChanged, with the total taken from the page query,
 * and each page's pair of workbooks is saved before the next page starts.
 */
using Masuit.Tools;
using MiniExcelLibs;
using NPOI.HPSF;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Data;
using System.IO;
using System.Linq;
using SqlSugar;
using DbType = SqlSugar.DbType;

namespace StudentsDAL
{
    /// <summary>
    /// Receives the total number of rows to export and how many have been filled so far.
    /// </summary>
    public delegate void ProgressChangedCallback(int total, int done);

    public class 生活补助BLL
    {
        /// <summary>
        /// Raised at the start of each page with the count so far, then once per filled row; rows
        /// skipped for a missing pupil match do not advance the count.
        /// </summary>
        public event ProgressChangedCallback? ProgressChanged;
        void OnProgressChanged(int total,int done)
        {
            ProgressChanged?.Invoke(total, done);
        }

        /// <summary>
        /// mulu is the root output folder and also where photos named by ID number are searched.
        /// date is printed as the application date, nian picks the household data year, and xuexiao
        /// filters by school unless it is 全部 and names the output subfolder. Nothing is written
        /// when the pupil table is empty.
        /// </summary>
        public void 两表导出(string mulu,string date,int nian,string xuexiao)
        {
            var db = Sugar.Sqlite();
            if (db.Queryable<Models.学生Model>().Count() < 1)
            {
                return;
            }
            if (!Directory.Exists(mulu + "\\" + xuexiao + "\\申请表\\"))
            {
                Directory.CreateDirectory(mulu + "\\" + xuexiao + "\\申请表\\");
            }
            if (!Directory.Exists(mulu + "\\" + xuexiao + "\\认定表\\"))
            {
                Directory.CreateDirectory(mulu + "\\" + xuexiao + "\\认定表\\");
            }

            // Collects pupils with no photo for 无照片.xlsx; the row counter keeps counting across
            // pages.
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("ID",typeof(int));
            dataTable.Columns.Add("姓名",typeof(string));
            dataTable.Columns.Add("身份证号码", typeof(string));
            // stNum starts at the page size so the loop runs at least once. ToPageList overwrites
            // it by ref with the real total, and the loop bound is re-evaluated each pass. For
            // 1234 rows, the first pass sets stNum to 1234 and ceil(1234/500) = 3, so pages 1 to 3
            // are exported. bs counts filled rows across all pages.
            int p = 500, n, stNum = 500, bs = 0;
            int row = 1;
            for (n = 1; n <= Math.Ceiling(stNum.ToDecimal() / p.ToDecimal()); n++)
            {
                var query = db.Queryable<Models.生活补助>().LeftJoin<Models.学生Model>((t1, t2) => t1.身份证号码 == t2.身份证号码);
                if (xuexiao != "全部")
                {
                    query.Where((t1, t2) => t2.学校名称 == xuexiao);
                }
              var data= query.Select((t1, t2) => new { t1.姓名, t1.身份证号码, t1.开户银行, t1.银行卡号, t1.已领取年度, t2.学校名称, t2.年级, t2.班级, t2.户编号, t2.出生日期, t2.住址, t2.电话, t2.民族, t2.性别 }).ToPageList(n, p, ref stNum);


               
        OnProgressChanged(stNum,bs); 
                // nn is the page's upper bound used in file names, capped at the total; page 3 of
                // 1234 rows gives files named 1000--1234.
                int nn = n * p;
                if (nn > stNum)
                {

                    nn = stNum;

                }
               
               // SheetCopy is given the target path here and the same path is rewritten with
               // FileMode.Create when saving.
               var book = ExcelHelperBase.SheetCopy("困难学生申请表", mulu +$"\\{xuexiao}\\申请表\\困难学生申请表{ n * p-p}--{nn}.xlsx");

                ISheet newSheet = book.GetSheet("困难学生申请表");
                //认定表
               
                var book1 = ExcelHelperBase.SheetCopy("困难学生认定表", mulu + $"\\{xuexiao}\\认定表\\困难学生认定表{ n * p - p}--{nn}.xlsx");

                ISheet newSheet1 = book1.GetSheet("困难学生认定表");

                foreach (var item in data)
                {
                    string sfz = item.身份证号码;
                    // Both copies are named by ID number and made before the pupil match check, so
                    // unmatched rows still leave empty sheets behind.
                    ISheet rdSheet = newSheet1.CopySheet(sfz);
                    ISheet sqSheet = newSheet.CopySheet(sfz);
                    var possibleExtensions = new string[] { ".jpg", ".JPG", ".Jpg", ".jPG", ".jPG", ".jPg" };
                    // Extensions are lowercased before the check, so any casing of .jpg matches;
                    // other image types are ignored and the first match wins.
                    string photo = Directory.GetFiles(mulu, sfz + ".*").Where(file => possibleExtensions.Contains(Path.GetExtension(file).ToLower())).FirstOrDefault();
                    if (photo != null)
                    {
                        var bytes = File.ReadAllBytes(photo);
                        // The photo goes into the application workbook only, anchored on the
                        // application sheet from column 8 row 3 to column 9 row 5, moving with
                        // cells without resizing.
                        var pictureId = book.AddPicture(bytes, PictureType.JPEG);
                        IDrawing patriarch = sqSheet.CreateDrawingPatriarch();
                        IClientAnchor anchor = patriarch.CreateAnchor(255, 125, 1023, 150, 8, 3, 9, 5);
                        anchor.AnchorType = AnchorType.MoveDontResize;
                        patriarch.CreatePicture(anchor, pictureId);
                    }
                    else
                    {
                        DataRow dr = dataTable.NewRow();
                        dr["ID"] = row;
                        dr["姓名"] = item.姓名;
                        dr["身份证号码"] = item.身份证号码;
                        dataTable.Rows.Add(dr);
                        row++;
                    }

                    string nianji = "";
                    // A subsidy row without a matching pupil keeps its sheets unfilled, and the
                    // export goes on with the next row.
                    if (item.学校名称 == null)
                    {
                        continue;
                    }
                    // Grades 1 to 6 map to first through sixth, and 7 to 9 map back to first
                    // through third; any other value leaves the grade text empty.
                    switch (item.年级)
                    {
                        case "1":
                            nianji = "一年级";
                            break;
                        case "2":
                            nianji = "二年级";
                            break;
                        case "3":
                            nianji = "三年级";
                            break;
                        case "4":
                            nianji = "四年级";
                            break;
                        case "5":
                            nianji = "五年级";
                            break;
                        case "6":
                            nianji = "六年级";
                            break;
                        case "7":
                            nianji = "一年级";
                            break;
                        case "8":
                            nianji = "二年级";
                            break;
                        case "9":
                            nianji = "三年级";
                            break;
                    }

                    // Household members share the pupil's 户编号 in the chosen data year, exclude the
                    // pupil, and skip remarks of kgh or KGH; they are ordered oldest first. The
                    // family size written below is this count plus one for the pupil.
                    var ls = new string[] { "kgh", "KGH" };
                    var jiating = db.Queryable<Models.AncardModel>()
                        .Where(a => a.户号 == item.户编号 && a.身份证号码 != item.身份证号码 && a.数据库年份 == nian && (!ls.Contains(a.备注) || a.备注 == null || a.备注 == ""))
                        .OrderBy(a => a.周岁, OrderByType.Desc)
                        .Select(a => new { a.姓名, a.关系, a.周岁, 工作单位 = a.家庭地址, a.就读学校, a.备注 })
                        .ToList();

                    rdSheet.GetRow(1).GetCell(0).SetCellValue("学校名称：" + item.学校名称);
                    rdSheet.GetRow(1).GetCell(8).SetCellValue("申请日期：" + date);
                    rdSheet.GetRow(2).GetCell(2).SetCellValue(item.姓名);
                    rdSheet.GetRow(2).GetCell(5).SetCellValue(item.性别);
                    rdSheet.GetRow(2).GetCell(16).SetCellValue(item.民族);
                    rdSheet.GetRow(2).GetCell(9).SetCellValue(item.出生日期.Value.ToString("yyyy-MM-dd"));
                    rdSheet.GetRow(3).GetCell(2).SetCellValue(nianji + " " + item.班级 + "班");
                    rdSheet.GetRow(3).GetCell(6).SetCellValue(jiating.Count + 1);
                    rdSheet.GetRow(4).GetCell(3).SetCellValue(item.身份证号码);
                    rdSheet.GetRow(4).GetCell(13).SetCellValue(item.已领取年度);
                    rdSheet.GetRow(5).GetCell(3).SetCellValue(item.银行卡号);
                    rdSheet.GetRow(5).GetCell(13).SetCellValue(item.开户银行);
                    rdSheet.GetRow(6).GetCell(2).SetCellValue(item.住址);
                    rdSheet.GetRow(6).GetCell(12).SetCellValue(item.电话);
                    int s = 0;
                    // Fills one member per row from row 8; the break once s passes 5 limits this
                    // sheet to six members, rows 8 to 13. Members in school show their school with
                    // a (学生) suffix, others show 家庭地址, and an empty remark prints as 健康.
                    foreach (var bre in jiating)
                    {
                        rdSheet.GetRow(s + 8).GetCell(1).SetCellValue(bre.姓名);
                        rdSheet.GetRow(s + 8).GetCell(2).SetCellValue(bre.关系);
                        rdSheet.GetRow(s + 8).GetCell(3).SetCellValue(bre.周岁);
                        if (bre.就读学校.IsNullOrEmpty())
                        {
                            rdSheet.GetRow(s + 8).GetCell(4).SetCellValue(bre.工作单位);
                        }
                        else
                        {
                            rdSheet.GetRow(s + 8).GetCell(4).SetCellValue(bre.就读学校 + "(学生)");
                        }
                        rdSheet.GetRow(s + 8).GetCell(14).SetCellValue(bre.备注.IfNullOrEmpty("健康"));
                        s++;
                        if (s > 5)
                        {
                            break;
                        }
                    }

                    sqSheet.GetRow(2).GetCell(0).SetCellValue("学校：" + item.学校名称);
                    sqSheet.GetRow(2).GetCell(6).SetCellValue($"年级：{nianji}  班级： {item.班级}班");
                    sqSheet.GetRow(3).GetCell(2).SetCellValue(item.姓名);
                    sqSheet.GetRow(3).GetCell(5).SetCellValue(item.性别);
                    sqSheet.GetRow(3).GetCell(7).SetCellValue(item.出生日期.Value.ToString("yyyy-MM-dd"));
                    sqSheet.GetRow(4).GetCell(6).SetCellValue(jiating.Count + 1);
                    sqSheet.GetRow(4).GetCell(2).SetCellValue(item.身份证号码);
                    sqSheet.GetRow(5).GetCell(2).SetCellValue(item.住址);
                    sqSheet.GetRow(6).GetCell(6).SetCellValue(item.电话);
                    int z = 0;
                    // Same content on the application sheet, but with age and relation in swapped
                    // columns. The loop stops once z passes 4, so at most five members fit, rows 8
                    // to 12.
                    foreach (var bre1 in jiating)
                    {
                        sqSheet.GetRow(z + 8).GetCell(1).SetCellValue(bre1.姓名);
                        sqSheet.GetRow(z + 8).GetCell(3).SetCellValue(bre1.关系);
                        sqSheet.GetRow(z + 8).GetCell(2).SetCellValue(bre1.周岁);
                        if (bre1.就读学校.IsNullOrEmpty())
                        {
                            sqSheet.GetRow(z + 8).GetCell(4).SetCellValue(bre1.工作单位);
                        }
                        else
                        {
                            sqSheet.GetRow(z + 8).GetCell(4).SetCellValue(bre1.就读学校 + "(学生)");
                        }
                        sqSheet.GetRow(z + 8).GetCell(8).SetCellValue(bre1.备注.IfNullOrEmpty("健康"));
                        z++;
                        if (z > 4)
                        {
                            break;
                        }
                    }
                   
                    // bs is incremented in place, so the count carries into the next page's first
                    // report.
                    OnProgressChanged(stNum,bs=bs+1);

                }

                // Drops the sheet at index 0 before saving so only the per-pupil copies are
                // written, overwriting the file at the path given to SheetCopy. Each stream is
                // disposed at the end of its page's loop pass.
                book.RemoveAt(0);
                using var fs = new FileStream(mulu + $"\\{xuexiao}\\申请表\\困难学生申请表{n * p-p}--{nn}.xlsx", FileMode.Create, FileAccess.Write);
                book.Write(fs, false);
                book1.RemoveAt(0);
                using var fs1 = new FileStream(mulu + $"\\{xuexiao}\\认定表\\困难学生认定表{n * p - p}--{nn}.xlsx", FileMode.Create, FileAccess.Write);
                book1.Write(fs1, false);


            }
            // The no-photo list is written to the school folder only when at least one pupil
            // lacked a photo.
            if (dataTable.Rows.Count > 0)
            {
                ExcelHelperBase.MiniExcelToExcel(mulu + "\\" + xuexiao + "\\无照片.xlsx", dataTable, true, "sheet1", ExcelType.UNKNOWN);
            }
        }


    }
}
