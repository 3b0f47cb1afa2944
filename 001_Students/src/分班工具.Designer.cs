namespace Students
{
    partial class 分班工具
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(分班工具));
            uiLabel1 = new Sunny.UI.UILabel();
            txtStudensCount = new Sunny.UI.UITextBox();
            btn导出模板 = new Sunny.UI.UIButton();
            btn导入信息 = new Sunny.UI.UIButton();
            btn分班 = new Sunny.UI.UIButton();
            uiRadioButtonGroup1 = new Sunny.UI.UIRadioButtonGroup();
            uiRadioButton2 = new Sunny.UI.UIRadioButton();
            yes = new Sunny.UI.UIRadioButton();
            dgv分班 = new Sunny.UI.UIDataGridView();
            toolStrip1 = new ToolStrip();
            maxNum = new ToolStripLabel();
            tableLayoutPanel1 = new TableLayoutPanel();
            uiRadioButtonGroup1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgv分班).BeginInit();
            toolStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // uiLabel1
            // 
            uiLabel1.Font = new Font("微软雅黑", 12F);
            uiLabel1.ForeColor = Color.FromArgb(48, 48, 48);
            uiLabel1.Location = new Point(39, 41);
            uiLabel1.Name = "uiLabel1";
            uiLabel1.Size = new Size(112, 34);
            uiLabel1.TabIndex = 0;
            uiLabel1.Text = "各班学生数：";
            uiLabel1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtStudensCount
            // 
            txtStudensCount.DoubleValue = 40D;
            txtStudensCount.Font = new Font("微软雅黑", 12F);
            txtStudensCount.IntValue = 40;
            txtStudensCount.Location = new Point(158, 41);
            txtStudensCount.Margin = new Padding(4, 5, 4, 5);
            txtStudensCount.MinimumSize = new Size(1, 16);
            txtStudensCount.Name = "txtStudensCount";
            txtStudensCount.Padding = new Padding(5);
            txtStudensCount.ShowText = false;
            txtStudensCount.Size = new Size(99, 43);
            txtStudensCount.TabIndex = 1;
            txtStudensCount.Text = "40";
            txtStudensCount.TextAlignment = ContentAlignment.BottomCenter;
            txtStudensCount.Type = Sunny.UI.UITextBox.UIEditType.Integer;
            txtStudensCount.Watermark = "";
            // 
            // btn导出模板
            // 
            btn导出模板.Font = new Font("微软雅黑", 12F);
            btn导出模板.Location = new Point(322, 41);
            btn导出模板.MinimumSize = new Size(1, 1);
            btn导出模板.Name = "btn导出模板";
            btn导出模板.Size = new Size(144, 43);
            btn导出模板.TabIndex = 3;
            btn导出模板.Text = "导出模板";
            btn导出模板.TipsFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            btn导出模板.Click += Btn导出模板_Click;
            // 
            // btn导入信息
            // 
            btn导入信息.Font = new Font("微软雅黑", 12F);
            btn导入信息.Location = new Point(494, 41);
            btn导入信息.MinimumSize = new Size(1, 1);
            btn导入信息.Name = "btn导入信息";
            btn导入信息.Size = new Size(144, 43);
            btn导入信息.TabIndex = 4;
            btn导入信息.Text = "导入学生信息";
            btn导入信息.TipsFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            btn导入信息.Click += Btn导入信息_Click;
            // 
            // btn分班
            // 
            btn分班.Font = new Font("微软雅黑", 12F);
            btn分班.Location = new Point(322, 101);
            btn分班.MinimumSize = new Size(1, 1);
            btn分班.Name = "btn分班";
            btn分班.Size = new Size(144, 43);
            btn分班.TabIndex = 5;
            btn分班.Text = "分       班";
            btn分班.TipsFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            btn分班.Click += Btn分班_Click;
            // 
            // uiRadioButtonGroup1
            // 
            uiRadioButtonGroup1.Controls.Add(uiRadioButton2);
            uiRadioButtonGroup1.Controls.Add(yes);
            uiRadioButtonGroup1.Font = new Font("微软雅黑", 12F);
            uiRadioButtonGroup1.Location = new Point(45, 87);
            uiRadioButtonGroup1.Margin = new Padding(4, 5, 4, 5);
            uiRadioButtonGroup1.MinimumSize = new Size(1, 1);
            uiRadioButtonGroup1.Name = "uiRadioButtonGroup1";
            uiRadioButtonGroup1.Padding = new Padding(0, 32, 0, 0);
            uiRadioButtonGroup1.Size = new Size(236, 91);
            uiRadioButtonGroup1.TabIndex = 6;
            uiRadioButtonGroup1.Text = "男女比例平均分配";
            uiRadioButtonGroup1.TextAlignment = ContentAlignment.MiddleCenter;
            // 
            // uiRadioButton2
            // 
            uiRadioButton2.Font = new Font("微软雅黑", 12F);
            uiRadioButton2.Location = new Point(136, 46);
            uiRadioButton2.MinimumSize = new Size(1, 1);
            uiRadioButton2.Name = "uiRadioButton2";
            uiRadioButton2.Padding = new Padding(22, 0, 0, 0);
            uiRadioButton2.Size = new Size(63, 29);
            uiRadioButton2.TabIndex = 0;
            uiRadioButton2.Text = "否";
            // 
            // yes
            // 
            yes.Checked = true;
            yes.Font = new Font("微软雅黑", 12F);
            yes.Location = new Point(27, 46);
            yes.MinimumSize = new Size(1, 1);
            yes.Name = "yes";
            yes.Padding = new Padding(22, 0, 0, 0);
            yes.Size = new Size(59, 29);
            yes.TabIndex = 0;
            yes.Text = "是";
            // 
            // dgv分班
            // 
            dataGridViewCellStyle1.BackColor = Color.FromArgb(243, 249, 255);
            dgv分班.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dgv分班.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgv分班.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            dgv分班.BackgroundColor = Color.FromArgb(243, 249, 255);
            dgv分班.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(80, 160, 255);
            dataGridViewCellStyle2.Font = new Font("微软雅黑", 12F);
            dataGridViewCellStyle2.ForeColor = Color.White;
            dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(80, 160, 255);
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            dgv分班.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            dgv分班.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = Color.White;
            dataGridViewCellStyle3.Font = new Font("微软雅黑", 12F);
            dataGridViewCellStyle3.ForeColor = Color.FromArgb(48, 48, 48);
            dataGridViewCellStyle3.SelectionBackColor = Color.FromArgb(220, 236, 255);
            dataGridViewCellStyle3.SelectionForeColor = Color.FromArgb(48, 48, 48);
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            dgv分班.DefaultCellStyle = dataGridViewCellStyle3;
            dgv分班.EnableHeadersVisualStyles = false;
            dgv分班.Font = new Font("微软雅黑", 12F);
            dgv分班.GridColor = Color.FromArgb(104, 173, 255);
            dgv分班.Location = new Point(0, 204);
            dgv分班.Name = "dgv分班";
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = Color.FromArgb(243, 249, 255);
            dataGridViewCellStyle4.Font = new Font("微软雅黑", 12F);
            dataGridViewCellStyle4.ForeColor = Color.FromArgb(48, 48, 48);
            dataGridViewCellStyle4.SelectionBackColor = Color.FromArgb(80, 160, 255);
            dataGridViewCellStyle4.SelectionForeColor = Color.FromArgb(48, 48, 48);
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
            dgv分班.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            dataGridViewCellStyle5.BackColor = Color.White;
            dataGridViewCellStyle5.Font = new Font("微软雅黑", 12F);
            dataGridViewCellStyle5.ForeColor = Color.FromArgb(48, 48, 48);
            dataGridViewCellStyle5.SelectionBackColor = Color.FromArgb(220, 236, 255);
            dataGridViewCellStyle5.SelectionForeColor = Color.FromArgb(48, 48, 48);
            dgv分班.RowsDefaultCellStyle = dataGridViewCellStyle5;
            dgv分班.ScrollBarStyleInherited = false;
            dgv分班.SelectedIndex = -1;
            dgv分班.Size = new Size(680, 314);
            dgv分班.TabIndex = 0;
            // 
            // toolStrip1
            // 
            toolStrip1.BackColor = Color.Transparent;
            toolStrip1.Dock = DockStyle.Bottom;
            toolStrip1.Items.AddRange(new ToolStripItem[] { maxNum });
            toolStrip1.Location = new Point(0, 518);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new Size(680, 25);
            toolStrip1.TabIndex = 7;
            toolStrip1.Text = "toolStrip1";
            // 
            // maxNum
            // 
            maxNum.Name = "maxNum";
            maxNum.Size = new Size(0, 22);
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 34.9420853F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 65.0579147F));
            tableLayoutPanel1.Size = new Size(680, 543);
            tableLayoutPanel1.TabIndex = 8;
            // 
            // 分班工具
            // 
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(680, 543);
            Controls.Add(uiRadioButtonGroup1);
            Controls.Add(btn分班);
            Controls.Add(btn导入信息);
            Controls.Add(btn导出模板);
            Controls.Add(txtStudensCount);
            Controls.Add(uiLabel1);
            Controls.Add(dgv分班);
            Controls.Add(toolStrip1);
            Controls.Add(tableLayoutPanel1);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "分班工具";
            PageIndex = 1003;
            Text = "分班工具";
            uiRadioButtonGroup1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgv分班).EndInit();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Sunny.UI.UILabel uiLabel1;
        private Sunny.UI.UITextBox txtStudensCount;
        private Sunny.UI.UIButton btn导出模板;
        private Sunny.UI.UIButton btn导入信息;
        private Sunny.UI.UIButton btn分班;
        private Sunny.UI.UIRadioButtonGroup uiRadioButtonGroup1;
        private Sunny.UI.UIRadioButton uiRadioButton2;
        private Sunny.UI.UIRadioButton yes;
        private Sunny.UI.UIDataGridView dgv分班;
        private ToolStrip toolStrip1;
        private ToolStripLabel maxNum;
        private TableLayoutPanel tableLayoutPanel1;
    }
}
