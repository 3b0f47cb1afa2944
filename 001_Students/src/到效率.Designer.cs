namespace Students
{
    partial class 到效率
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            Btn查询 = new Sunny.UI.UIButton();
            DtimeStart = new Sunny.UI.UIDatetimePicker();
            Dgv到效率 = new Sunny.UI.UIDataGridView();
            uiGroupBox1 = new Sunny.UI.UIGroupBox();
            Lb模板 = new Sunny.UI.UILinkLabel();
            Cbo学校 = new Sunny.UI.UIComboBox();
            Btn数据 = new Sunny.UI.UIButton();
            Btn统计 = new Sunny.UI.UIButton();
            Btn添加 = new Sunny.UI.UIButton();
            DtimeEnd = new Sunny.UI.UIDatetimePicker();
            右键 = new Sunny.UI.UIContextMenuStrip();
            编辑ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            导出ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)Dgv到效率).BeginInit();
            uiGroupBox1.SuspendLayout();
            右键.SuspendLayout();
            SuspendLayout();
            // 
            // Btn查询
            // 
            Btn查询.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            Btn查询.Location = new System.Drawing.Point(648, 31);
            Btn查询.MinimumSize = new System.Drawing.Size(1, 1);
            Btn查询.Name = "Btn查询";
            Btn查询.Size = new System.Drawing.Size(100, 35);
            Btn查询.TabIndex = 0;
            Btn查询.Text = "查询";
            Btn查询.Click += Btn查询_Click;
            // 
            // DtimeStart
            // 
            DtimeStart.DateFormat = "yyyy-MM-dd";
            DtimeStart.FillColor = System.Drawing.Color.White;
            DtimeStart.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            DtimeStart.Location = new System.Drawing.Point(283, 31);
            DtimeStart.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            DtimeStart.MaxLength = 10;
            DtimeStart.MinimumSize = new System.Drawing.Size(63, 0);
            DtimeStart.Name = "DtimeStart";
            DtimeStart.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
            DtimeStart.ShowToday = true;
            DtimeStart.Size = new System.Drawing.Size(205, 35);
            DtimeStart.SymbolDropDown = 61555;
            DtimeStart.SymbolNormal = 61555;
            DtimeStart.TabIndex = 1;
            DtimeStart.Text = "1900-01-01";
            DtimeStart.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            DtimeStart.Value = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            DtimeStart.Watermark = "开始日期";
            // 
            // Dgv到效率
            // 
            Dgv到效率.AllowUserToOrderColumns = true;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(243, 249, 255);
            Dgv到效率.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            Dgv到效率.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            Dgv到效率.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            Dgv到效率.BackgroundColor = System.Drawing.Color.FromArgb(243, 249, 255);
            Dgv到效率.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(80, 160, 255);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(80, 160, 255);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            Dgv到效率.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            Dgv到效率.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(48, 48, 48);
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(220, 236, 255);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(48, 48, 48);
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            Dgv到效率.DefaultCellStyle = dataGridViewCellStyle3;
            Dgv到效率.EnableHeadersVisualStyles = false;
            Dgv到效率.EnterAsTab = true;
            Dgv到效率.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            Dgv到效率.GridColor = System.Drawing.Color.FromArgb(104, 173, 255);
            Dgv到效率.Location = new System.Drawing.Point(0, 120);
            Dgv到效率.Name = "Dgv到效率";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(243, 249, 255);
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.FromArgb(48, 48, 48);
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(80, 160, 255);
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.FromArgb(48, 48, 48);
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            Dgv到效率.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            Dgv到效率.RowHeadersWidth = 51;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.FromArgb(48, 48, 48);
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.FromArgb(220, 236, 255);
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.FromArgb(48, 48, 48);
            Dgv到效率.RowsDefaultCellStyle = dataGridViewCellStyle5;
            Dgv到效率.RowTemplate.Height = 25;
            Dgv到效率.ScrollBarRectColor = System.Drawing.Color.FromArgb(80, 160, 255);
            Dgv到效率.SelectedIndex = -1;
            Dgv到效率.Size = new System.Drawing.Size(800, 330);
            Dgv到效率.TabIndex = 2;
            Dgv到效率.CellMouseDown += Dgv到效率_CellMouseDown;
            // 
            // uiGroupBox1
            // 
            uiGroupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            uiGroupBox1.Controls.Add(Lb模板);
            uiGroupBox1.Controls.Add(Cbo学校);
            uiGroupBox1.Controls.Add(Btn数据);
            uiGroupBox1.Controls.Add(Btn统计);
            uiGroupBox1.Controls.Add(Btn添加);
            uiGroupBox1.Controls.Add(Btn查询);
            uiGroupBox1.Controls.Add(DtimeEnd);
            uiGroupBox1.Controls.Add(DtimeStart);
            uiGroupBox1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            uiGroupBox1.Location = new System.Drawing.Point(0, 0);
            uiGroupBox1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            uiGroupBox1.MinimumSize = new System.Drawing.Size(1, 1);
            uiGroupBox1.Name = "uiGroupBox1";
            uiGroupBox1.Padding = new System.Windows.Forms.Padding(0, 32, 0, 0);
            uiGroupBox1.Size = new System.Drawing.Size(787, 112);
            uiGroupBox1.TabIndex = 3;
            uiGroupBox1.Text = null;
            uiGroupBox1.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Lb模板
            // 
            Lb模板.ActiveLinkColor = System.Drawing.Color.FromArgb(220, 155, 40);
            Lb模板.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            Lb模板.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            Lb模板.Location = new System.Drawing.Point(13, 71);
            Lb模板.Name = "Lb模板";
            Lb模板.Size = new System.Drawing.Size(156, 22);
            Lb模板.TabIndex = 1;
            Lb模板.TabStop = true;
            Lb模板.Text = "下载数据模板";
            Lb模板.VisitedLinkColor = System.Drawing.Color.FromArgb(230, 80, 80);
            Lb模板.Click += Lb模板_Click;
            // 
            // Cbo学校
            // 
            Cbo学校.DataSource = null;
            Cbo学校.DropDownAutoWidth = true;
            Cbo学校.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
            Cbo学校.FillColor = System.Drawing.Color.White;
            Cbo学校.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            Cbo学校.Location = new System.Drawing.Point(13, 31);
            Cbo学校.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            Cbo学校.MinimumSize = new System.Drawing.Size(63, 0);
            Cbo学校.Name = "Cbo学校";
            Cbo学校.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
            Cbo学校.Size = new System.Drawing.Size(180, 35);
            Cbo学校.TabIndex = 1;
            Cbo学校.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            Cbo学校.Watermark = "请选择学校";
            // 
            // Btn数据
            // 
            Btn数据.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            Btn数据.Location = new System.Drawing.Point(542, 31);
            Btn数据.MinimumSize = new System.Drawing.Size(1, 1);
            Btn数据.Name = "Btn数据";
            Btn数据.Size = new System.Drawing.Size(100, 35);
            Btn数据.TabIndex = 0;
            Btn数据.Text = "导入数据";
            Btn数据.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            Btn数据.Click += Btn数据_Click;
            // 
            // Btn统计
            // 
            Btn统计.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            Btn统计.Location = new System.Drawing.Point(542, 72);
            Btn统计.MinimumSize = new System.Drawing.Size(1, 1);
            Btn统计.Name = "Btn统计";
            Btn统计.Size = new System.Drawing.Size(100, 35);
            Btn统计.TabIndex = 0;
            Btn统计.Text = "统计";
            Btn统计.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            Btn统计.Click += Btn统计_Click;
            // 
            // Btn添加
            // 
            Btn添加.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            Btn添加.Location = new System.Drawing.Point(648, 71);
            Btn添加.MinimumSize = new System.Drawing.Size(1, 1);
            Btn添加.Name = "Btn添加";
            Btn添加.Size = new System.Drawing.Size(100, 35);
            Btn添加.TabIndex = 0;
            Btn添加.Text = "添加";
            Btn添加.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            Btn添加.Click += Btn添加_Click;
            // 
            // DtimeEnd
            // 
            DtimeEnd.DateFormat = "yyyy-MM-dd";
            DtimeEnd.FillColor = System.Drawing.Color.White;
            DtimeEnd.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            DtimeEnd.Location = new System.Drawing.Point(283, 72);
            DtimeEnd.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            DtimeEnd.MaxLength = 10;
            DtimeEnd.MinimumSize = new System.Drawing.Size(63, 0);
            DtimeEnd.Name = "DtimeEnd";
            DtimeEnd.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
            DtimeEnd.ShowToday = true;
            DtimeEnd.Size = new System.Drawing.Size(205, 35);
            DtimeEnd.SymbolDropDown = 61555;
            DtimeEnd.SymbolNormal = 61555;
            DtimeEnd.TabIndex = 1;
            DtimeEnd.Text = "1900-01-01";
            DtimeEnd.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            DtimeEnd.Value = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            DtimeEnd.Watermark = "结束日期";
            // 
            // 右键
            // 
            右键.BackColor = System.Drawing.Color.FromArgb(243, 249, 255);
            右键.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            右键.ImageScalingSize = new System.Drawing.Size(20, 20);
            右键.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { 编辑ToolStripMenuItem, 删除ToolStripMenuItem, 导出ToolStripMenuItem });
            右键.Name = "右键";
            右键.Size = new System.Drawing.Size(107, 70);
            // 
            // 编辑ToolStripMenuItem
            // 
            编辑ToolStripMenuItem.Name = "编辑ToolStripMenuItem";
            编辑ToolStripMenuItem.Size = new System.Drawing.Size(106, 22);
            编辑ToolStripMenuItem.Text = "编辑";
            编辑ToolStripMenuItem.Click += 编辑ToolStripMenuItem_Click;
            // 
            // 删除ToolStripMenuItem
            // 
            删除ToolStripMenuItem.Name = "删除ToolStripMenuItem";
            删除ToolStripMenuItem.Size = new System.Drawing.Size(106, 22);
            删除ToolStripMenuItem.Text = "删除";
            删除ToolStripMenuItem.Click += 删除ToolStripMenuItem_Click;
            // 
            // 导出ToolStripMenuItem
            // 
            导出ToolStripMenuItem.Name = "导出ToolStripMenuItem";
            导出ToolStripMenuItem.Size = new System.Drawing.Size(106, 22);
            导出ToolStripMenuItem.Text = "导出";
            导出ToolStripMenuItem.Click += 导出ToolStripMenuItem_Click;
            // 
            // 到效率
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(800, 450);
            Controls.Add(Dgv到效率);
            Controls.Add(uiGroupBox1);
            Name = "到效率";
            PageIndex = 1015;
            Text = "到效率";
            Initialize += 到效率_Initialize;
            ((System.ComponentModel.ISupportInitialize)Dgv到效率).EndInit();
            uiGroupBox1.ResumeLayout(false);
            右键.ResumeLayout(false);
            ResumeLayout(false);
        }

        private Sunny.UI.UIButton Btn查询;
        private Sunny.UI.UIGroupBox uiGroupBox1;
        private Sunny.UI.UIComboBox Cbo学校;
        private Sunny.UI.UILinkLabel Lb模板;
        private Sunny.UI.UIButton Btn数据;
        private Sunny.UI.UIDataGridView Dgv到效率;
        private Sunny.UI.UIDatetimePicker DtimeStart;
        private Sunny.UI.UIDatetimePicker DtimeEnd;
        private Sunny.UI.UIButton Btn统计;
        private Sunny.UI.UIContextMenuStrip 右键;
        private System.Windows.Forms.ToolStripMenuItem 导出ToolStripMenuItem;
        private Sunny.UI.UIButton Btn添加;
        private System.Windows.Forms.ToolStripMenuItem 删除ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 编辑ToolStripMenuItem;
    }
}
