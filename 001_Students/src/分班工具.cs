/*
 * Splits an imported roster of students into classes and writes the result to an Excel workbook.
 * Exporting a template gives a sheet with the name, ID-number and gender columns that import
 * expects. Importing binds the sheet to the grid, whose table is then the only store of the
 * roster. Splitting reads that table, derives the class count from the per-class size, and
 * allocates either males and females separately or all students together through AllocateStudents,
 * which stamps each ClassStudent with its class; the labelled students are then flattened into a
 * new table and saved.
 */
using MiniExcelLibs;
using StudentsDAL;
using Sunny.UI;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Students
{
    public partial class 分班工具 : UIPage
    {
        public 分班工具()
        {
            InitializeComponent();
        }

        private void Btn导出模板_Click(object sender, EventArgs e)
        {
            #region 导出模板
            // 创建DataTable
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("姓名"));
            dt.Columns.Add(new DataColumn("身份证号码"));
            dt.Columns.Add(new DataColumn("性别"));
            #region 添加数据
            DataRow row = dt.NewRow();
            row[0] = $"  XXXXXXXXXXXXXXXXX  ";
            row[1] = $"  ******************  ";
            row[2] = $"  XX  ";
            dt.Rows.Add(row);
            #endregion

            SaveFileDialog sfd = new SaveFileDialog
            {
                Filter = "Excel(2007-2019)|*.xlsx"
            };
            if (sfd.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            string path = sfd.FileName;
            // Re-checks after each error dialog, so the loop ends only once the file is no longer
            // open elsewhere, and the export waits until the user closes it.
            while (ExcelHelperBase.FileIsOpen(path))
            {
                FormEx.ShowErrorDialog(this, $"文件已被打开，请关闭后重试！");
            }
            MiniExcel.SaveAs(path, dt, printHeader: true, "Sheet1", excelType: ExcelType.UNKNOWN, overwriteFile: true);
            if (UIMessageBox.Show($"导出成功！,是否打开", "提示", UIStyle.Blue, UIMessageBoxButtons.OKCancel))
            {
                ExcelHelperBase.ExcelOpen(path);
            }
            #endregion
        }

        private void Btn导入信息_Click(object sender, EventArgs e)
        {
            OpenFileDialog sfd = new OpenFileDialog
            {
                Filter = "Excel(2007-2019)|*.xlsx"
            };
            if (sfd.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            using (FileStream fs = File.OpenRead(sfd.FileName))
            {

                // The first sheet row becomes the column names, so the 姓名, 身份证号码 and 性别 headers
                // from the template must be kept for the later Select filters and Savelist lookups
                // to work.
                DataTable dt = MiniExcel.QueryAsDataTable(fs, useHeaderRow: true);
                dgv分班.DataSource = dt;
                maxNum.Text = $"总数:{dt.Rows.Count}";
            }
        }

        private void Btn分班_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog
            {
                Filter = "Excel(2007-2019)|*.xlsx"
            };
            if (sfd.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            string path = sfd.FileName;
            try
            {
                txtStudensCount.Copy();
                // Null if nothing was imported; that case, like a zero or non-numeric class size,
                // throws and is reported by the catch below.
                DataTable dta = (DataTable)dgv分班.DataSource;
                int cunt = Convert.ToInt32(txtStudensCount.Text);
                int count = dta.Rows.Count;
                // The number of classes is the truncated quotient, at least 1: 85 students at 40
                // per class gives 2 classes, while 30 students gives 1.
                int bancount = count / cunt > 0 ? count / cunt : 1;


                int m1 = dta.Select($"性别='男'").Length;
                int m2 = dta.Select($"性别='女'").Length;

                // Per-class male quota and its leftover: 45 males over 2 classes gives 22.5,
                // truncated to 22, leaving md = 1. The leftover is always below the class count,
                // so the remainder loop in AllocateStudents stays within existing classes.
                int bm1 = int.Parse(Zhengshu(m1 / (double)bancount));
                int md = m1 - bancount * bm1;

                int bm2 = int.Parse(Zhengshu(m2 / (double)bancount));
                int mr = m2 - bancount * bm2;

                // The same split for the whole roster when gender is ignored: 85 over 2 gives 42
                // per class and 1 left over.
                int bcont = int.Parse(Zhengshu((double)count / bancount));
                int Remainder = count - bancount * bcont;


                #region   分班
                List<List<ClassStudent>> studentLists = [];
                if (yes.Checked)
                {
                    #region 性别分班
                    // Rows whose gender is neither 男 nor 女 match neither filter and are left out
                    // of the result.
                    List<ClassStudent> studentList = Savelist(dta.Select("性别='男'"));
                    List<ClassStudent> studentList1 = Savelist(dta.Select("性别='女'"));

                    AllocateStudents(bancount, bm1, studentList, studentLists, md);
                    AllocateStudents(bancount, bm2, studentList1, studentLists, mr);


                    UIMessageBox.Show($"没法完全按计划来分配，多余的{mr + md}学生平均分配至{bancount}班", false);
                    #endregion
                }
                else
                {
                    #region 无要求统一
                    // An empty filter selects every row.
                    List<ClassStudent> studentList = Savelist(dta.Select(""));

                    AllocateStudents(bancount, bcont, studentList, studentLists, Remainder);


                    UIMessageBox.Show($"没法完全按计划来分配，多余的{Remainder}学生平均分配至{bancount}班", false);
                    #endregion
                }



                #endregion


                #region 导出泛型集合           
                DataTable dt = new();
                dt.Columns.Add("姓名", typeof(string));
                dt.Columns.Add("身份证号码", typeof(string));
                dt.Columns.Add("性别", typeof(string));
                dt.Columns.Add("班级", typeof(string));
                // studentLists holds one list per class plus one single-student list per leftover,
                // and in gender mode the female lists follow the male ones, so rows are written in
                // allocation order rather than grouped by class.
                foreach (var studentList in studentLists)
                {
                    foreach (var student in studentList.OrderBy(o => o.班级1))
                    {
                        DataRow row = dt.NewRow();
                        row["姓名"] = student.姓名1;
                        row["身份证号码"] = student.身份证号码1;
                        row["性别"] = student.性别1;
                        row["班级"] = student.班级1;
                        dt.Rows.Add(row);
                    }
                }

                ExcelHelperBase.MiniExcelToExcel(path, dt, true, "分班结果", ExcelType.UNKNOWN);

                if (UIMessageBox.Show($"导出成功！,是否打开", "提示", UIStyle.Blue, UIMessageBoxButtons.OKCancel))
                {
                    ExcelHelperBase.ExcelOpen(path);
                }
                #endregion



                dt.Clear();
            }
            catch (Exception ex)
            {
                UIMessageBox.Show("分班过程中发生错误: " + ex.Message, "错误", UIStyle.Blue, UIMessageBoxButtons.OK);
            }

        }
        /// <summary>
        /// Fills classes 1..classNumber in order with the next studentsPerClass students, removing
        /// each from studentList, then gives the first remainder leftovers to classes 1, 2, ... one
        /// apiece. With 45 students, 2 classes, 22 per class and remainder 1, students 1–22 go to
        /// class 1, 23–44 to class 2, and the 45th to class 1.
        /// </summary>
        static void AllocateStudents(int classNumber, int studentsPerClass, List<ClassStudent> studentList, List<List<ClassStudent>> studentLists, int remainder)
        {
            // 遍历班级  
            for (int classIndex = 1; classIndex <= classNumber; classIndex++)
            {
                List<ClassStudent> classStudents = [];

                // 将学生按顺序分配到班级中  
                foreach (var student in studentList.Take(studentsPerClass).ToList())
                {
                    student.班级1 = classIndex.ToString();
                    classStudents.Add(student);
                    studentList.Remove(student);
                }

                studentLists.Add(classStudents);
            }
            // 将剩余的学生循环分配到班级中  
            if (remainder > 0)
            {
                for (int classIndex = 1; classIndex <= remainder; classIndex++)
                {
                    List<ClassStudent> classStudents = [];
                    // 将学生分配到班级中  
                    var student = studentList[0];
                    student.班级1 = classIndex.ToString();
                    classStudents.Add(student);
                    // 从原始列表中移除已分配的学生  
                    studentList.RemoveAt(0);
                    studentLists.Add(classStudents);
                }
            }

        }
        /// <summary>
        /// Copies each row's name, gender and ID number into a new ClassStudent, leaving the class
        /// empty; a row lacking one of those columns throws.
        /// </summary>
        static List<ClassStudent> Savelist(DataRow[] dr)
        {
            List<ClassStudent> studentList = [];

            foreach (DataRow row in dr)
            {
                ClassStudent student = new ClassStudent
                {
                    姓名1 = row["姓名"].ToString(),
                    性别1 = row["性别"].ToString(),
                    身份证号码1 = row["身份证号码"].ToString(),
                };
                studentList.Add(student);
            }
            return studentList;
        }



        public class ClassStudent
        {
            public string? 班级1 { get; set; }
            public string? 身份证号码1 { get; set; }
            public string? 性别1 { get; set; }
            public string? 姓名1 { get; set; }
            public string? 序号1 { get; set; }
        }


        /// <summary>
        /// Works on the decimal text of val: with zhegnshu true it returns the part before the
        /// first '.', so 22.5 gives "22"; otherwise it returns the first digit after '.', or "0"
        /// when there is none, so 22.5 gives "5" and 40 gives "0".
        /// </summary>
        static String Zhengshu(double val, bool zhegnshu = true)
        {
            string[] a = val.ToString().Split('.');
            if (zhegnshu)
            {
                return a[0];
            }
            else
            {
                try
                {
                    return a[1].Substring(0, 1);
                }
                catch (Exception)
                {
                    return "0";
                }
            }
        }
    }
}
