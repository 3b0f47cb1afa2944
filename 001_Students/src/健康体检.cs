/*
 * Exports enrolled students of one school to an .xlsx file, either as a health-check roster or as
 * a myopia-prevention roster with parent contact columns. Load fills the school combo, a school
 * change refills the grade combo, and the export button asks for a path and calls 结果. 结果 turns
 * stage and grade into a grade label, lists the classes of one grade or, for 全部, of each grade,
 * and passes them to ToExcel, which adds one sheet per class to the shared workbook that 结果 then
 * saves. The page's db field serves every query except ToExcel's, which opens its own client per
 * class.
 */
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using System.Text;
using StudentsDAL;
using SqlSugar;
using System.Data;
using Sunny.UI;
using StudentsDAL.Models;
namespace Students
{
    /// <summary>
    /// The designer fields below are created and laid out in InitializeComponent; the four combos
    /// and the radio buttons are what feed the export.
    /// </summary>
    public class 健康体检 : UIPage
    {
        private System.ComponentModel.IContainer components;
        private UIButton btn导出结果;
        private UIComboBox cbo学校;
        private UILabel uiLabel1;
        private UILabel uiLabel2;
        private UIComboBox cbo年级;
        private UILabel uiLabel3;
        private UIComboBox cbo生源;
        private UILabel uiLabel4;
        private UIComboBox cbo学段;
        private UIRadioButton Rb健康体检;
        private UIRadioButton Rb近视防控;

        public 健康体检()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Shared by the Load and TextChanged handlers and by 结果; the export handler closes it
        /// after the file is written, and the static ToExcel cannot reach it.
        /// </summary>
        readonly SqlSugarClient db = Sugar.Sqlite();
        private void Btn导出结果_Click(object sender, EventArgs e)
        {
            // leibie selects the layout passed down to ToExcel, true for the health-check roster
            // and false for the myopia roster, while bb only feeds the default file name.
            bool leibie = true;
            string bb = "";

            if (Rb健康体检.Checked)
            {
                leibie = true;
                bb = "健康体检";
            }
            else
            {
                leibie = false;
                bb = "近视防控";
            }

            string school = cbo学校.Text;
            string shengyuan = cbo生源.Text;
            string xueduan = cbo学段.Text;
            string nianji = cbo年级.Text;
            // With school X, health check and grade 3 the suggested name is X健康体检(3), and the
            // filter fixes the extension to .xlsx.
            SaveFileDialog file = new()
            {
                //设置文件类型
                Filter = "Excel(2007-2019)|*.xlsx",
                //设置默认文件类型显示顺序
                FilterIndex = 1,
                //保存对话框是否记忆上次打开的目录
                RestoreDirectory = true,
                //设置默认文件名
                FileName = $"{school}{bb}{"(" + nianji + ")"}"
            };
            //点了保存按钮进入
            if (file.ShowDialog() == DialogResult.Cancel)
            {

                // Cancelling writes no file and also skips the database close below.
                return;
            }
            string path = file.FileName;

            // The workbook is written and its stream closed inside 结果 before the database is
            // closed and the user is asked to open the file.
            结果(school, shengyuan, xueduan, nianji, path, leibie);
            db.Close();
            Sugar.sqlclose();
            if (UIMessageBox.ShowAsk("是否打开文件")) //弹出对话框
            {
                // A non-null result is treated as an error message to show; null is taken as
                // success.
                string error = ExcelHelperBase.ExcelOpen(path);
                if (error != null)
                {
                    UIMessageBox.ShowError(error);
                }
            }
        }
        /// <summary>
        /// Builds the whole workbook in memory and writes it to path only at the end, so nothing
        /// reaches disk if a query or sheet step throws first.
        /// </summary>
        public void 结果(string school, string shengyuan, string xueduan, string nianji, string path, bool leibie)
        {
            //新建NPOI.SS.UserModel.IWorkbook
            IWorkbook workbook = new XSSFWorkbook();
            ISheet Sheet = null;
            string nianjistring = "";
            // Maps the grade number to the label used in sheet names and titles: 小学 with 2 gives
            // 二年级, 初中 with 8 also gives 二年级 because grades 7 to 9 restart at one, and 幼儿园 keeps
            // the raw value. A value no case matches leaves the label empty.
            switch (xueduan)
            {
                case "幼儿园":
                    nianjistring = nianji;
                    break;
                case "小学":
                    switch (nianji)
                    {
                        case "1":
                            nianjistring = "一年级";
                            break;
                        case "2":
                            nianjistring = "二年级";
                            break;
                        case "3":
                            nianjistring = "三年级";
                            break;
                        case "4":
                            nianjistring = "四年级";
                            break;
                        case "5":
                            nianjistring = "五年级";
                            break;
                        case "6":
                            nianjistring = "六年级";
                            break;
                    }
                    break;
                case "初中":
                    switch (nianji)
                    {
                        case "7":
                            nianjistring = "一年级";
                            break;
                        case "8":
                            nianjistring = "二年级";
                            break;
                        case "9":
                            nianjistring = "三年级";
                            break;
                    }
                    break;
            }
            // 全部 is the entry inserted first in the grade combo; it exports every grade that has
            // students in 在校 or 转入 status, in 年级 order, into one workbook.
            if (nianji == "全部")
            {
                DataTable nianjiTable = db.Queryable<学生Model>().Where(x => x.学校名称 == school && (x.在校状况 == "在校" || x.在校状况 == "转入")).Select(x => x.年级).Distinct().OrderBy("年级").ToDataTable();
                foreach (DataRow nj in nianjiTable.Rows)
                {
                    // The grade label is worked out again for each grade, because every grade gets
                    // its own sheets in the same workbook. A grade outside the chosen stage keeps its
                    // own number as the label, so its sheet names differ from the other grades'.
                    nianji = nj["年级"].ToString();
                    nianjistring = nianji;
                    switch (xueduan)
                    {
                        case "幼儿园":
                            nianjistring = nianji;
                            break;
                        case "小学":
                            switch (nianji)
                            {
                                case "1":
                                    nianjistring = "一年级";
                                    break;
                                case "2":
                                    nianjistring = "二年级";
                                    break;
                                case "3":
                                    nianjistring = "三年级";
                                    break;
                                case "4":
                                    nianjistring = "四年级";
                                    break;
                                case "5":
                                    nianjistring = "五年级";
                                    break;
                                case "6":
                                    nianjistring = "六年级";
                                    break;
                            }
                            break;
                        case "初中":
                            switch (nianji)
                            {
                                case "7":
                                    nianjistring = "一年级";
                                    break;
                                case "8":
                                    nianjistring = "二年级";
                                    break;
                                case "9":
                                    nianjistring = "三年级";
                                    break;
                            }
                            break;
                    }
                    // Classes of this grade in 班级 order; each becomes one sheet in ToExcel.
                    DataTable bj = db.Queryable<学生Model>().Where(x => x.学校名称 == school && (x.在校状况 == "在校" || x.在校状况 == "转入") && x.年级 == nj[0].ToString()).Select(x => x.班级).Distinct().OrderBy("班级").ToDataTable();
                    Sheet = ToExcel(school, shengyuan, xueduan, nj[0].ToString(), workbook, Sheet, nianjistring, bj, leibie);
                }
            }
            else
            {
                // Only students in 在校 or 转入 status count, the same filter ToExcel applies to the
                // student rows.
                DataTable bj = db.Queryable<学生Model>().Where(x => x.学校名称 == school && (x.在校状况 == "在校" || x.在校状况 == "转入") && x.年级 == nianji).Select(x => x.班级).Distinct().OrderBy("班级").ToDataTable();
                Sheet = ToExcel(school, shengyuan, xueduan, nianji, workbook, Sheet, nianjistring, bj, leibie);

            }

            // File.Create replaces any existing file at the chosen path.
            using (FileStream stream = File.Create(path))
            {
                workbook.Write(stream, false);
                stream.Close();
            }

        }
        /// <summary>
        /// Writes one sheet per row of bjs, each with a merged title row, a header row and one row
        /// per student, and returns the last sheet created, or the passed sheet when bjs has no
        /// rows.
        /// </summary>
        private static ISheet ToExcel(string school, string shengyuan, string xueduan, string nianji, IWorkbook wb, ISheet sheet, string nianjistring, DataTable bjs, bool leibie)
        {
            foreach (DataRow bj in bjs.Rows)
            {
                // A fresh client per class, because this static method has no access to the page's
                // db field.
                var with = Sugar.Sqlite().Queryable<学生Model>();
                with.Where(x => x.学校名称 == school && (x.在校状况 == "在校" || x.在校状况 == "转入") && x.年级 == nianji && x.班级 == bj[0].ToString())
                    .Select(x => new { x.姓名, x.性别, x.民族, x.身份证号码, x.学籍号 });

                // For the myopia roster the projection adds 家长姓名, 联系方式 and 家庭住址, taken from 备注, 电话
                // and 住址.
                if (!leibie)
                {
                    with.Select(x => new { x.姓名, x.性别, x.民族, x.身份证号码, x.学籍号, 家长姓名 = x.备注, 联系方式 = x.电话, 家庭住址 = x.住址 });
                }

                DataTable dt = with.ToDataTable();
                // 生源 is not read from the student records: every row gets the combo's value, and
                // ordinal 5 puts the column right after the first five columns.
                _ = dt.Columns.Add("生源");
                dt.Columns["生源"].SetOrdinal(5);
                foreach (DataRow dr in dt.Rows)
                {
                    dr["生源"] = shengyuan;
                    if (!leibie)
                    {
                        // When a name contains ·, the part after the first · replaces 家长姓名; for
                        // 甲·乙·丙 that is 乙.
                        if (dr["姓名"].ToString().IndexOf("·") > -1)
                        {
                            dr["家长姓名"] = dr["姓名"].ToString().Split("·")[1];
                        }
                    }
                }
                // Restarts at zero for each class because each class writes to its own new sheet.
                int rowIndex = 0;
                string 标题 = "";
                // The health-check layout suffixes (必填) to every column name before widths are
                // measured, so header widths include the suffix.
                if (leibie)
                {
                    foreach (DataColumn dc in dt.Columns)
                    {
                        dc.ColumnName = dc.ColumnName + "(必填)";
                    };
                    if (wb != null)
                    {
                        // Health-check sheets are named stage_label_class, for example 小学_二年级_3;
                        // NPOI requires sheet names to be unique within a workbook.
                        sheet = wb.CreateSheet($"{xueduan}_{nianjistring}_{bj[0]?.ToString()}");
                    }
                    标题 = $"{school}({xueduan}{nianjistring}{bj[0]?.ToString()}班)";
                }
                else
                {
                    // 表名
                    if (wb != null)
                    {
                        // Myopia sheets drop the first underscore and append 班, for example
                        // 小学二年级_3班.
                        sheet = wb.CreateSheet($"{xueduan}{nianjistring}_{bj[0]?.ToString()}班");
                    }
                    标题 = $"{school}({xueduan}{nianjistring}_{bj[0]?.ToString()}班)";
                }
                //自适应列宽
                int[] arrColWidth = new int[dt.Columns.Count];
                // Widths start from the UTF-8 byte length of each header; 姓名(必填) counts 6 + 1 + 6
                // + 1 = 14 bytes, since each CJK character takes 3 bytes.
                foreach (DataColumn column in dt.Columns)
                {
                    //获取列名宽度
                    arrColWidth[column.Ordinal] = Encoding.GetEncoding("utf-8").GetBytes(column.ColumnName.ToString()).Length;
                }
                // Each column keeps the longest byte length over its header and all its cells; an
                // 18-digit ID number gives 18.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        //获取每列内容宽度
                        int intTemp = Encoding.GetEncoding("utf-8").GetBytes(dt.Rows[i][j].ToString()).Length;
                        //判断获取的宽度是否大于之前的宽度
                        if (intTemp > arrColWidth[j])
                        {
                            //如果大于则把最大的宽度赋值到数组中
                            arrColWidth[j] = intTemp;
                        }
                    }
                }
                // Title and header are written just before the first student row, so a class with
                // no students leaves its sheet empty.
                foreach (DataRow dr in dt.Rows)  //赋值
                {

                    if (rowIndex == 0)
                    {
                        if (标题 != "")
                        {
                            // The title sits in row 0 at 35 points and is merged across every data
                            // column, from 0 to Count - 1.
                            IRow topRow = sheet.CreateRow(rowIndex);
                            topRow.HeightInPoints = 35;
                            topRow.CreateCell(0).SetCellValue(标题);
                            ICellStyle style = ExcelHelperBase.CreateStyle(wb, NPOI.SS.UserModel.HorizontalAlignment.Center, NPOI.SS.UserModel.VerticalAlignment.Center, 12, false, false, false, false);
                            topRow.GetCell(0).CellStyle = style;

                            //合并大标题
                            _ = sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, dt.Columns.Count - 1));
                            rowIndex++;
                        }
                       
                        IRow headerRow = sheet.CreateRow(rowIndex);
                        ICellStyle headerStyle = ExcelHelperBase.CreateStyle(wb, NPOI.SS.UserModel.HorizontalAlignment.Center, NPOI.SS.UserModel.VerticalAlignment.Center, 12, true, true, true, true, true);
                        foreach (DataColumn column in dt.Columns)
                        {
                            headerRow.CreateCell(column.Ordinal).SetCellValue(column.ColumnName);
                            headerRow.GetCell(column.Ordinal).CellStyle = headerStyle;
                            // NPOI widths are in 1/256 of a character, so 14 bytes plus one spare
                            // gives 15 * 256 = 3840.
                            sheet.SetColumnWidth(column.Ordinal, (arrColWidth[column.Ordinal] + 1) * 256);
                        }

                        rowIndex++;
                    }
                    // Student rows start at row 2, after title and header, and each is requested
                    // at 25 points.
                    IRow returnRow = ExcelHelperBase.CreateRow(sheet, rowIndex, 25);
                    ICellStyle bodyStyle = ExcelHelperBase.CreateStyle(wb, NPOI.SS.UserModel.HorizontalAlignment.Center, NPOI.SS.UserModel.VerticalAlignment.Center, 12, true, true, true, true, true);
                    foreach (DataColumn column in dt.Columns)
                    {
                        _ = ExcelHelperBase.CreateCell(wb, returnRow, bodyStyle, column.Ordinal, dr[column]);
                    }
                    rowIndex++;
                }
            }

            return sheet;
        }

        /// <summary>
        /// Fills the school combo with each distinct 学校名称 in name order; changing the selection
        /// then refills the grade combo.
        /// </summary>
        private void 健康体检_Load(object sender, EventArgs e)
        {
            DataTable dt = db.Queryable<学生Model>().Distinct().Select(x => x.学校名称).OrderBy("学校名称").ToDataTable();
            cbo学校.DataSource = dt;
            cbo学校.DisplayMember = "学校名称";
            cbo学校.ValueMember = "学校名称";
        }

        private void cbo学校_TextChanged(object sender, EventArgs e)
        {
            // The grade list is read from cbo学校.Text, so it follows whatever school the combo
            // shows.
            DataTable nianjiTable = db.Queryable<学生Model>().Where(x => x.学校名称 == cbo学校.Text).Distinct().Select(x => x.年级).OrderBy("年级").ToDataTable();
            DataRow dataRow = nianjiTable.NewRow();
            dataRow[0] = "全部";
            // 全部 goes first so that 结果 can recognise it and export every grade.
            nianjiTable.Rows.InsertAt(dataRow, 0);
            cbo年级.DataSource = nianjiTable;
            cbo年级.DisplayMember = "年级";
            cbo年级.ValueMember = "年级";
        }

        /// <summary>
        /// Designer components are disposed only on an explicit Dispose, not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the export click, school TextChanged and page Load handlers, fixes the 学段 and 生源
        /// choices, and checks the health-check radio button so exports default to that layout.
        /// </summary>
        private void InitializeComponent()
        {
            btn导出结果 = new UIButton();
            cbo学校 = new UIComboBox();
            uiLabel1 = new UILabel();
            uiLabel2 = new UILabel();
            cbo年级 = new UIComboBox();
            uiLabel3 = new UILabel();
            cbo生源 = new UIComboBox();
            uiLabel4 = new UILabel();
            cbo学段 = new UIComboBox();
            Rb健康体检 = new UIRadioButton();
            Rb近视防控 = new UIRadioButton();
            SuspendLayout();
            // 
            // btn导出结果
            // 
            btn导出结果.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            btn导出结果.Location = new Point(742, 45);
            btn导出结果.MinimumSize = new Size(1, 1);
            btn导出结果.Name = "btn导出结果";
            btn导出结果.Size = new Size(173, 67);
            btn导出结果.TabIndex = 0;
            btn导出结果.Text = "导出结果";
            btn导出结果.TipsFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point);
            btn导出结果.Click += Btn导出结果_Click;
            // 
            // cbo学校
            // 
            cbo学校.DataSource = null;
            cbo学校.DropDownAutoWidth = true;
            cbo学校.DropDownStyle = UIDropDownStyle.DropDownList;
            cbo学校.FillColor = Color.White;
            cbo学校.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            cbo学校.FormatString = "请选择学校名称";
            cbo学校.Location = new Point(138, 14);
            cbo学校.Margin = new Padding(4, 5, 4, 5);
            cbo学校.MinimumSize = new Size(63, 0);
            cbo学校.Name = "cbo学校";
            cbo学校.Padding = new Padding(0, 0, 30, 2);
            cbo学校.Size = new Size(275, 52);
            cbo学校.TabIndex = 1;
            cbo学校.TextAlignment = ContentAlignment.MiddleLeft;
            cbo学校.Watermark = "请选择学校名称";
            cbo学校.TextChanged += cbo学校_TextChanged;
            // 
            // uiLabel1
            // 
            uiLabel1.Font = new Font("微软雅黑", 14.25F, FontStyle.Regular, GraphicsUnit.Point);
            uiLabel1.Location = new Point(12, 14);
            uiLabel1.Name = "uiLabel1";
            uiLabel1.Size = new Size(119, 52);
            uiLabel1.TabIndex = 2;
            uiLabel1.Text = "学校名称：";
            uiLabel1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // uiLabel2
            // 
            uiLabel2.Font = new Font("微软雅黑", 14.25F, FontStyle.Regular, GraphicsUnit.Point);
            uiLabel2.Location = new Point(12, 84);
            uiLabel2.Name = "uiLabel2";
            uiLabel2.Size = new Size(80, 52);
            uiLabel2.TabIndex = 2;
            uiLabel2.Text = "学段：";
            uiLabel2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // cbo年级
            // 
            cbo年级.DataSource = null;
            cbo年级.DropDownAutoWidth = true;
            cbo年级.DropDownStyle = UIDropDownStyle.DropDownList;
            cbo年级.FillColor = Color.White;
            cbo年级.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            cbo年级.Location = new Point(527, 84);
            cbo年级.Margin = new Padding(4, 5, 4, 5);
            cbo年级.MinimumSize = new Size(63, 0);
            cbo年级.Name = "cbo年级";
            cbo年级.Padding = new Padding(0, 0, 30, 2);
            cbo年级.Size = new Size(138, 52);
            cbo年级.TabIndex = 1;
            cbo年级.TextAlignment = ContentAlignment.MiddleLeft;
            cbo年级.Watermark = "请选择年级";
            // 
            // uiLabel3
            // 
            uiLabel3.Font = new Font("微软雅黑", 14.25F, FontStyle.Regular, GraphicsUnit.Point);
            uiLabel3.Location = new Point(438, 84);
            uiLabel3.Name = "uiLabel3";
            uiLabel3.Size = new Size(82, 52);
            uiLabel3.TabIndex = 2;
            uiLabel3.Text = "年级：";
            uiLabel3.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // cbo生源
            // 
            cbo生源.DataSource = null;
            cbo生源.DropDownAutoWidth = true;
            cbo生源.DropDownStyle = UIDropDownStyle.DropDownList;
            cbo生源.FillColor = Color.White;
            cbo生源.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            cbo生源.FormatString = "请选择学校名称";
            cbo生源.Items.AddRange(new object[] { "乡村", "城市" });
            cbo生源.Location = new Point(527, 14);
            cbo生源.Margin = new Padding(4, 5, 4, 5);
            cbo生源.MinimumSize = new Size(63, 0);
            cbo生源.Name = "cbo生源";
            cbo生源.Padding = new Padding(0, 0, 30, 2);
            cbo生源.Size = new Size(138, 52);
            cbo生源.TabIndex = 1;
            cbo生源.TextAlignment = ContentAlignment.MiddleLeft;
            cbo生源.Watermark = "请选择生源";
            // 
            // uiLabel4
            // 
            uiLabel4.Font = new Font("微软雅黑", 14.25F, FontStyle.Regular, GraphicsUnit.Point);
            uiLabel4.Location = new Point(438, 14);
            uiLabel4.Name = "uiLabel4";
            uiLabel4.Size = new Size(82, 52);
            uiLabel4.TabIndex = 2;
            uiLabel4.Text = "生源：";
            uiLabel4.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // cbo学段
            // 
            cbo学段.DataSource = null;
            cbo学段.DropDownAutoWidth = true;
            cbo学段.DropDownStyle = UIDropDownStyle.DropDownList;
            cbo学段.FillColor = Color.White;
            cbo学段.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point);
            cbo学段.Items.AddRange(new object[] { "幼儿园", "小学", "初中" });
            cbo学段.Location = new Point(138, 84);
            cbo学段.Margin = new Padding(4, 5, 4, 5);
            cbo学段.MinimumSize = new Size(63, 0);
            cbo学段.Name = "cbo学段";
            cbo学段.Padding = new Padding(0, 0, 30, 2);
            cbo学段.Size = new Size(156, 52);
            cbo学段.TabIndex = 1;
            cbo学段.TextAlignment = ContentAlignment.MiddleLeft;
            cbo学段.Watermark = "请选择学段";
            // 
            // Rb健康体检
            // 
            Rb健康体检.Checked = true;
            Rb健康体检.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point);
            Rb健康体检.Location = new Point(120, 192);
            Rb健康体检.MinimumSize = new Size(1, 1);
            Rb健康体检.Name = "Rb健康体检";
            Rb健康体检.Size = new Size(101, 29);
            Rb健康体检.TabIndex = 3;
            Rb健康体检.Text = "健康体检";
            // 
            // Rb近视防控
            // 
            Rb近视防控.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point);
            Rb近视防控.Location = new Point(227, 192);
            Rb近视防控.MinimumSize = new Size(1, 1);
            Rb近视防控.Name = "Rb近视防控";
            Rb近视防控.Size = new Size(104, 29);
            Rb近视防控.TabIndex = 3;
            Rb近视防控.Text = "近视防控";
            // 
            // 健康体检
            // 
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(940, 339);
            Controls.Add(Rb近视防控);
            Controls.Add(Rb健康体检);
            Controls.Add(uiLabel4);
            Controls.Add(cbo学段);
            Controls.Add(cbo生源);
            Controls.Add(uiLabel3);
            Controls.Add(cbo年级);
            Controls.Add(uiLabel2);
            Controls.Add(uiLabel1);
            Controls.Add(cbo学校);
            Controls.Add(btn导出结果);
            Name = "健康体检";
            PageIndex = 1012;
            Text = "健康体检";
            Load += 健康体检_Load;
            ResumeLayout(false);
        }
    }
}
