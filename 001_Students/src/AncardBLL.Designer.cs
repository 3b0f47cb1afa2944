namespace Students
{
    partial class AncardBLL
    {

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AncardBLL));
            this.uiLabel1 = new Sunny.UI.UILabel();
            this.uiLabel2 = new Sunny.UI.UILabel();
            this.uiLabel3 = new Sunny.UI.UILabel();
            this.uiLabel4 = new Sunny.UI.UILabel();
            this.uiLabel5 = new Sunny.UI.UILabel();
            this.txt姓名 = new Sunny.UI.UITextBox();
            this.txtIDCard = new Sunny.UI.UITextBox();
            this.txt门牌 = new Sunny.UI.UITextBox();
            this.txt户号 = new Sunny.UI.UITextBox();
            this.btn查询 = new Sunny.UI.UIButton();
            this.btn重置 = new Sunny.UI.UIButton();
            this.dgvAncard = new Sunny.UI.UIDataGridView();
            this.uiLabel6 = new Sunny.UI.UILabel();
            this.uiLabel7 = new Sunny.UI.UILabel();
            this.uiLabel8 = new Sunny.UI.UILabel();
            this.cbo学校 = new Sunny.UI.UIComboTreeView();
            this.cbo年级 = new Sunny.UI.UIComboTreeView();
            this.cbo班级 = new Sunny.UI.UIComboTreeView();
            this.cbo年份 = new Sunny.UI.UIComboTreeView();
            this.uiLabel9 = new Sunny.UI.UILabel();
            this.cbokanta = new Sunny.UI.UIComboTreeView();
            this.uiContextMenuStrip1 = new Sunny.UI.UIContextMenuStrip();
            this.导出当前页ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.导出ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.分页控件1 = new Students.分页控件();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAncard)).BeginInit();
            this.uiContextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // uiLabel1
            // 
            this.uiLabel1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.uiLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.uiLabel1.Location = new System.Drawing.Point(40, 41);
            this.uiLabel1.Name = "uiLabel1";
            this.uiLabel1.Size = new System.Drawing.Size(100, 23);
            this.uiLabel1.TabIndex = 0;
            this.uiLabel1.Text = "姓名：";
            this.uiLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiLabel2
            // 
            this.uiLabel2.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.uiLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.uiLabel2.Location = new System.Drawing.Point(400, 41);
            this.uiLabel2.Name = "uiLabel2";
            this.uiLabel2.Size = new System.Drawing.Size(132, 23);
            this.uiLabel2.TabIndex = 1;
            this.uiLabel2.Text = "身份证号码：";
            this.uiLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiLabel3
            // 
            this.uiLabel3.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.uiLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.uiLabel3.Location = new System.Drawing.Point(828, 40);
            this.uiLabel3.Name = "uiLabel3";
            this.uiLabel3.Size = new System.Drawing.Size(170, 23);
            this.uiLabel3.TabIndex = 2;
            this.uiLabel3.Text = "数据库年份：";
            this.uiLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiLabel4
            // 
            this.uiLabel4.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.uiLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.uiLabel4.Location = new System.Drawing.Point(40, 153);
            this.uiLabel4.Name = "uiLabel4";
            this.uiLabel4.Size = new System.Drawing.Size(100, 23);
            this.uiLabel4.TabIndex = 3;
            this.uiLabel4.Text = "门牌号：";
            this.uiLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiLabel5
            // 
            this.uiLabel5.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.uiLabel5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.uiLabel5.Location = new System.Drawing.Point(40, 116);
            this.uiLabel5.Name = "uiLabel5";
            this.uiLabel5.Size = new System.Drawing.Size(100, 23);
            this.uiLabel5.TabIndex = 4;
            this.uiLabel5.Text = "户号：";
            this.uiLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txt姓名
            // 
            this.txt姓名.ButtonSymbolOffset = new System.Drawing.Point(0, 0);
            this.txt姓名.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txt姓名.Location = new System.Drawing.Point(147, 35);
            this.txt姓名.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txt姓名.MinimumSize = new System.Drawing.Size(1, 16);
            this.txt姓名.Name = "txt姓名";
            this.txt姓名.Padding = new System.Windows.Forms.Padding(5);
            this.txt姓名.ShowText = false;
            this.txt姓名.Size = new System.Drawing.Size(246, 29);
            this.txt姓名.TabIndex = 5;
            this.txt姓名.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.txt姓名.Watermark = "";
            // 
            // txtIDCard
            // 
            this.txtIDCard.ButtonSymbolOffset = new System.Drawing.Point(0, 0);
            this.txtIDCard.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtIDCard.Location = new System.Drawing.Point(566, 35);
            this.txtIDCard.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtIDCard.MinimumSize = new System.Drawing.Size(1, 16);
            this.txtIDCard.Name = "txtIDCard";
            this.txtIDCard.Padding = new System.Windows.Forms.Padding(5);
            this.txtIDCard.ShowText = false;
            this.txtIDCard.Size = new System.Drawing.Size(245, 29);
            this.txtIDCard.TabIndex = 5;
            this.txtIDCard.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtIDCard.Watermark = "";
            // 
            // txt门牌
            // 
            this.txt门牌.ButtonSymbolOffset = new System.Drawing.Point(0, 0);
            this.txt门牌.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txt门牌.Location = new System.Drawing.Point(147, 147);
            this.txt门牌.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txt门牌.MinimumSize = new System.Drawing.Size(1, 16);
            this.txt门牌.Name = "txt门牌";
            this.txt门牌.Padding = new System.Windows.Forms.Padding(5);
            this.txt门牌.ShowText = false;
            this.txt门牌.Size = new System.Drawing.Size(246, 29);
            this.txt门牌.TabIndex = 5;
            this.txt门牌.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.txt门牌.Watermark = "";
            // 
            // txt户号
            // 
            this.txt户号.ButtonSymbolOffset = new System.Drawing.Point(0, 0);
            this.txt户号.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txt户号.Location = new System.Drawing.Point(147, 110);
            this.txt户号.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txt户号.MinimumSize = new System.Drawing.Size(1, 16);
            this.txt户号.Name = "txt户号";
            this.txt户号.Padding = new System.Windows.Forms.Padding(5);
            this.txt户号.ShowText = false;
            this.txt户号.Size = new System.Drawing.Size(246, 29);
            this.txt户号.TabIndex = 5;
            this.txt户号.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.txt户号.Watermark = "";
            // 
            // btn查询
            // 
            this.btn查询.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.btn查询.Location = new System.Drawing.Point(1072, 41);
            this.btn查询.MinimumSize = new System.Drawing.Size(1, 1);
            this.btn查询.Name = "btn查询";
            this.btn查询.Size = new System.Drawing.Size(100, 35);
            this.btn查询.TabIndex = 3;
            this.btn查询.Text = "查询";
            this.btn查询.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn查询.Click += new System.EventHandler(this.Btn查询_Click);
            // 
            // btn重置
            // 
            this.btn重置.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.btn重置.Location = new System.Drawing.Point(1072, 103);
            this.btn重置.MinimumSize = new System.Drawing.Size(1, 1);
            this.btn重置.Name = "btn重置";
            this.btn重置.Size = new System.Drawing.Size(100, 35);
            this.btn重置.TabIndex = 4;
            this.btn重置.Text = "重置";
            this.btn重置.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            // 
            // dgvAncard
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.dgvAncard.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvAncard.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvAncard.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvAncard.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.dgvAncard.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(160)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(160)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvAncard.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvAncard.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(236)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvAncard.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvAncard.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvAncard.EnableHeadersVisualStyles = false;
            this.dgvAncard.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.dgvAncard.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(173)))), ((int)(((byte)(255)))));
            this.dgvAncard.Location = new System.Drawing.Point(12, 202);
            this.dgvAncard.Name = "dgvAncard";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle4.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(160)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvAncard.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(236)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.dgvAncard.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvAncard.SelectedIndex = -1;
            this.dgvAncard.Size = new System.Drawing.Size(1180, 461);
            this.dgvAncard.TabIndex = 6;
            this.dgvAncard.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvAncard_CellDoubleClick);
            this.dgvAncard.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DgvAncard_CellMouseDown);
            // 
            // uiLabel6
            // 
            this.uiLabel6.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.uiLabel6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.uiLabel6.Location = new System.Drawing.Point(400, 79);
            this.uiLabel6.Name = "uiLabel6";
            this.uiLabel6.Size = new System.Drawing.Size(100, 23);
            this.uiLabel6.TabIndex = 9;
            this.uiLabel6.Text = "学校名称：";
            this.uiLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiLabel7
            // 
            this.uiLabel7.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.uiLabel7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.uiLabel7.Location = new System.Drawing.Point(400, 116);
            this.uiLabel7.Name = "uiLabel7";
            this.uiLabel7.Size = new System.Drawing.Size(100, 23);
            this.uiLabel7.TabIndex = 9;
            this.uiLabel7.Text = "年级：";
            this.uiLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiLabel8
            // 
            this.uiLabel8.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.uiLabel8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.uiLabel8.Location = new System.Drawing.Point(400, 153);
            this.uiLabel8.Name = "uiLabel8";
            this.uiLabel8.Size = new System.Drawing.Size(100, 23);
            this.uiLabel8.TabIndex = 9;
            this.uiLabel8.Text = "班级：";
            this.uiLabel8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbo学校
            // 
            this.cbo学校.CheckBoxes = true;
            this.cbo学校.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
            this.cbo学校.FillColor = System.Drawing.Color.White;
            this.cbo学校.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.cbo学校.Location = new System.Drawing.Point(566, 72);
            this.cbo学校.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbo学校.MinimumSize = new System.Drawing.Size(63, 0);
            this.cbo学校.Name = "cbo学校";
            this.cbo学校.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
            this.cbo学校.Size = new System.Drawing.Size(245, 29);
            this.cbo学校.SymbolSize = 24;
            this.cbo学校.TabIndex = 1;
            this.cbo学校.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.cbo学校.Watermark = "";
            // 
            // cbo年级
            // 
            this.cbo年级.CheckBoxes = true;
            this.cbo年级.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
            this.cbo年级.FillColor = System.Drawing.Color.White;
            this.cbo年级.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.cbo年级.Location = new System.Drawing.Point(566, 109);
            this.cbo年级.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbo年级.MinimumSize = new System.Drawing.Size(63, 0);
            this.cbo年级.Name = "cbo年级";
            this.cbo年级.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
            this.cbo年级.Size = new System.Drawing.Size(245, 29);
            this.cbo年级.SymbolSize = 24;
            this.cbo年级.TabIndex = 1;
            this.cbo年级.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.cbo年级.Watermark = "";
            // 
            // cbo班级
            // 
            this.cbo班级.CheckBoxes = true;
            this.cbo班级.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
            this.cbo班级.FillColor = System.Drawing.Color.White;
            this.cbo班级.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.cbo班级.Location = new System.Drawing.Point(566, 146);
            this.cbo班级.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbo班级.MinimumSize = new System.Drawing.Size(63, 0);
            this.cbo班级.Name = "cbo班级";
            this.cbo班级.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
            this.cbo班级.Size = new System.Drawing.Size(245, 29);
            this.cbo班级.SymbolSize = 24;
            this.cbo班级.TabIndex = 1;
            this.cbo班级.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.cbo班级.Watermark = "";
            // 
            // cbo年份
            // 
            this.cbo年份.CheckBoxes = true;
            this.cbo年份.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
            this.cbo年份.FillColor = System.Drawing.Color.White;
            this.cbo年份.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.cbo年份.Location = new System.Drawing.Point(927, 35);
            this.cbo年份.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbo年份.MinimumSize = new System.Drawing.Size(63, 0);
            this.cbo年份.Name = "cbo年份";
            this.cbo年份.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
            this.cbo年份.Size = new System.Drawing.Size(126, 29);
            this.cbo年份.SymbolSize = 24;
            this.cbo年份.TabIndex = 1;
            this.cbo年份.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.cbo年份.Watermark = "";
            this.cbo年份.TextChanged += new System.EventHandler(this.Cbo年份_TextChanged);
            // 
            // uiLabel9
            // 
            this.uiLabel9.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.uiLabel9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.uiLabel9.Location = new System.Drawing.Point(40, 78);
            this.uiLabel9.Name = "uiLabel9";
            this.uiLabel9.Size = new System.Drawing.Size(109, 23);
            this.uiLabel9.TabIndex = 2;
            this.uiLabel9.Text = "村委会：";
            this.uiLabel9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbokanta
            // 
            this.cbokanta.CheckBoxes = true;
            this.cbokanta.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
            this.cbokanta.FillColor = System.Drawing.Color.White;
            this.cbokanta.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.cbokanta.Location = new System.Drawing.Point(147, 72);
            this.cbokanta.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbokanta.MinimumSize = new System.Drawing.Size(63, 0);
            this.cbokanta.Name = "cbokanta";
            this.cbokanta.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
            this.cbokanta.Size = new System.Drawing.Size(246, 29);
            this.cbokanta.SymbolSize = 24;
            this.cbokanta.TabIndex = 1;
            this.cbokanta.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.cbokanta.Watermark = "";
            // 
            // uiContextMenuStrip1
            // 
            this.uiContextMenuStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.uiContextMenuStrip1.Font = new System.Drawing.Font("宋体", 12F);
            this.uiContextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.导出当前页ToolStripMenuItem,
            this.导出ToolStripMenuItem});
            this.uiContextMenuStrip1.Name = "uiContextMenuStrip1";
            this.uiContextMenuStrip1.Size = new System.Drawing.Size(155, 48);
            // 
            // 导出当前页ToolStripMenuItem
            // 
            this.导出当前页ToolStripMenuItem.Name = "导出当前页ToolStripMenuItem";
            this.导出当前页ToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.导出当前页ToolStripMenuItem.Text = "导出全部";
            this.导出当前页ToolStripMenuItem.Click += new System.EventHandler(this.导出当前页ToolStripMenuItem_Click);
            // 
            // 导出ToolStripMenuItem
            // 
            this.导出ToolStripMenuItem.Name = "导出ToolStripMenuItem";
            this.导出ToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.导出ToolStripMenuItem.Text = "导出当前页";
            this.导出ToolStripMenuItem.Click += new System.EventHandler(this.导出ToolStripMenuItem_Click);
            // 
            // 分页控件1
            // 
            this.分页控件1.Count = 0;
            this.分页控件1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.分页控件1.Location = new System.Drawing.Point(0, 668);
            this.分页控件1.Name = "分页控件1";
            this.分页控件1.Size = new System.Drawing.Size(1204, 38);
            this.分页控件1.TabIndex = 10;
            this.分页控件1.TotalPages = 0;
            this.分页控件1.PageChanged += new System.EventHandler(this.分页控件1_PageChanged);
            // 
            // AncardBLL
            // 
            this.AcceptButton = this.btn查询;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1204, 706);
            this.Controls.Add(this.分页控件1);
            this.Controls.Add(this.cbokanta);
            this.Controls.Add(this.cbo年份);
            this.Controls.Add(this.cbo班级);
            this.Controls.Add(this.cbo年级);
            this.Controls.Add(this.cbo学校);
            this.Controls.Add(this.uiLabel8);
            this.Controls.Add(this.uiLabel7);
            this.Controls.Add(this.uiLabel6);
            this.Controls.Add(this.dgvAncard);
            this.Controls.Add(this.btn查询);
            this.Controls.Add(this.btn重置);
            this.Controls.Add(this.txt户号);
            this.Controls.Add(this.txt门牌);
            this.Controls.Add(this.txtIDCard);
            this.Controls.Add(this.txt姓名);
            this.Controls.Add(this.uiLabel5);
            this.Controls.Add(this.uiLabel4);
            this.Controls.Add(this.uiLabel9);
            this.Controls.Add(this.uiLabel3);
            this.Controls.Add(this.uiLabel2);
            this.Controls.Add(this.uiLabel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AncardBLL";
            this.PageIndex = 1010;
            this.Text = "家庭文化档案";
            this.Load += new System.EventHandler(this.Ancard_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAncard)).EndInit();
            this.uiContextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Sunny.UI.UILabel uiLabel1;
        private Sunny.UI.UILabel uiLabel2;
        private Sunny.UI.UILabel uiLabel3;
        private Sunny.UI.UILabel uiLabel4;
        private Sunny.UI.UILabel uiLabel5;
        private Sunny.UI.UITextBox txt姓名;
        private Sunny.UI.UITextBox txtIDCard;
        private Sunny.UI.UITextBox txt门牌;
        private Sunny.UI.UITextBox txt户号;
        private Sunny.UI.UIButton btn查询;
        private Sunny.UI.UIButton btn重置;
        private Sunny.UI.UIDataGridView dgvAncard;
        private Sunny.UI.UILabel uiLabel6;
        private Sunny.UI.UILabel uiLabel7;
        private Sunny.UI.UILabel uiLabel8;
        private Sunny.UI.UIComboTreeView cbo学校;
        private Sunny.UI.UIComboTreeView cbo年级;
        private Sunny.UI.UIComboTreeView cbo班级;
        private Sunny.UI.UIComboTreeView cbo年份;
        private Sunny.UI.UILabel uiLabel9;
        private Sunny.UI.UIComboTreeView cbokanta;
        private Sunny.UI.UIContextMenuStrip uiContextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 导出ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 导出当前页ToolStripMenuItem;
        private 分页控件 分页控件1;
    }
}
