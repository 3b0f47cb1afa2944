/*
 * Fills the 就读证明 worksheet for one student from the local Sqlite database and saves it as an .xlsx
 * file. The student is found by ID-card number, a matching school row supplies contact details,
 * and values go into fixed cells of the template sheet.
 */
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

using SqlSugar;

using StudentsDAL.Models;

namespace StudentsDAL
{
    public class 学生BLL
    {
        /// <summary>
        /// 就读单
        /// </summary>
        /// <param name="idCard"></param>
        /// <param name="savePath"></param>
        /// <returns></returns>
        public string jiudumuban(string idCard, string savePath)
        {
            using var db = Sugar.Sqlite();
            // Only the first match is used; an unknown ID card leaves the list empty, and ds[0]
            // then throws.
            var ds = db.Queryable<学生Model>().Where(i => i.身份证号码 == idCard).ToList();

            // The sheet must contain every row and cell addressed below, because NPOI's GetRow and
            // GetCell return null for missing ones; indices are zero-based, so
            // GetRow(1).GetCell(2) is cell C2.
            XSSFWorkbook workbook = ExcelHelperBase.SheetCopy("就读证明", savePath, "");
            ISheet sheet = workbook.GetSheet("就读证明");
            //学生模块
            sheet.GetRow(1).GetCell(2).SetCellValue(ds[0].姓名);
            sheet.GetRow(1).GetCell(8).SetCellValue(ds[0].性别);
            sheet.GetRow(1).GetCell(13).SetCellValue(ds[0].民族);
            // .Date drops the time part so only the date is written.
            sheet.GetRow(1).GetCell(18).SetCellValue(Convert.ToDateTime(ds[0].出生日期).Date);
            sheet.GetRow(2).GetCell(3).SetCellValue(ds[0].户籍);
            sheet.GetRow(2).GetCell(13).SetCellValue(ds[0].身份证号码);
            //学校模块
            sheet.GetRow(5).GetCell(3).SetCellValue(ds[0].学校名称);
            var ds2 = db.Queryable<学校Model>().Where(z => z.学校名称 == ds[0].学校名称).ToDataTable();
            // The school contact cells are filled only when a school with that name exists;
            // otherwise they keep their template content.
            if (ds2.Rows.Count > 0)
            {
                sheet.GetRow(6).GetCell(3).SetCellValue(ds2.Rows[0]["联系人"].ToString());
                sheet.GetRow(6).GetCell(14).SetCellValue(ds2.Rows[0]["联系电话"].ToString());
                sheet.GetRow(7).GetCell(3).SetCellValue(ds2.Rows[0]["标识码"].ToString());

            }
            sheet.GetRow(7).GetCell(8).SetCellValue(ds[0].学籍号);
            // For example, 年级 3 and 班级 2 give "3年级2班".
            sheet.GetRow(7).GetCell(17).SetCellValue(ds[0].年级 + "年级" + ds[0].班级 + "班");
            // FileMode.Create overwrites any existing file at savePath.
            using (FileStream stream = new(savePath, FileMode.Create, FileAccess.Write))
            {
                workbook.Write(stream);
                //关闭流，释放资源；在使用完这个流后一定要关闭，否则文件会无法打开；
            }

            return savePath;
        }

        public 学生BLL()
        {
        }
    }
}
