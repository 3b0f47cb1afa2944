namespace Students;

partial class 统计报表
{
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        Sunny.UI.UICheckBoxGroup uiCheckBoxGroup1;
        yey村委会 = new Sunny.UI.UIComboTreeView();
        uiLabel13 = new Sunny.UI.UILabel();
        yey学校 = new Sunny.UI.UIComboTreeView();
        yey年份 = new Sunny.UI.UIComboBox();
        uiLabel15 = new Sunny.UI.UILabel();
        yey乡镇 = new Sunny.UI.UIComboBox();
        uiLabel16 = new Sunny.UI.UILabel();
        uiLabel14 = new Sunny.UI.UILabel();
        canji = new Sunny.UI.UITabControl();
        Home = new System.Windows.Forms.TabPage();
        uiGroupBox1 = new Sunny.UI.UIGroupBox();
        cbo村委会 = new Sunny.UI.UIComboTreeView();
        cbo小学 = new Sunny.UI.UIComboTreeView();
        cbo初中 = new Sunny.UI.UIComboTreeView();
        cbo幼儿园 = new Sunny.UI.UIComboTreeView();
        btn重置 = new Sunny.UI.UIButton();
        uiLabel7 = new Sunny.UI.UILabel();
        uiLabel5 = new Sunny.UI.UILabel();
        uiLabel6 = new Sunny.UI.UILabel();
        uiLabel4 = new Sunny.UI.UILabel();
        uiLabel2 = new Sunny.UI.UILabel();
        uiLabel1 = new Sunny.UI.UILabel();
        cbo乡镇 = new Sunny.UI.UIComboBox();
        cbo年份 = new Sunny.UI.UIComboBox();
        Tp入学率 = new System.Windows.Forms.TabPage();
        uiTitlePanel1 = new Sunny.UI.UITitlePanel();
        cbo导出误差 = new Sunny.UI.UISymbolButton();
        uiButton3 = new Sunny.UI.UIButton();
        uiButton4 = new Sunny.UI.UIButton();
        uiButton2 = new Sunny.UI.UIButton();
        uiLabel3 = new Sunny.UI.UILabel();
        cbo花名册 = new Sunny.UI.UIComboBox();
        cbo统计项目 = new Sunny.UI.UIComboBox();
        Tp统计报表 = new System.Windows.Forms.TabPage();
        cbo数据库年份 = new Sunny.UI.UIComboBox();
        uiLabel12 = new Sunny.UI.UILabel();
        uiButton5 = new Sunny.UI.UIButton();
        btn统计报表 = new Sunny.UI.UIButton();
        cbo项目 = new Sunny.UI.UIComboBox();
        cbo学校 = new Sunny.UI.UIComboBox();
        cbo阶段 = new Sunny.UI.UIComboBox();
        uiLabel10 = new Sunny.UI.UILabel();
        uiLabel9 = new Sunny.UI.UILabel();
        uiLabel8 = new Sunny.UI.UILabel();
        Tp残疾 = new System.Windows.Forms.TabPage();
        uiButton6 = new Sunny.UI.UIButton();
        btn模板导出 = new Sunny.UI.UIButton();
        Tp普及普惠 = new System.Windows.Forms.TabPage();
        uiButton7 = new Sunny.UI.UIButton();
        hmc = new Sunny.UI.UIComboBox();
        uiLabel11 = new Sunny.UI.UILabel();
        uiButton1 = new Sunny.UI.UIButton();
        tjxm = new Sunny.UI.UIComboBox();
        Tp巩固率 = new System.Windows.Forms.TabPage();
        uiLabel17 = new Sunny.UI.UILabel();
        Btn巩固率统计 = new Sunny.UI.UIButton();
        Btn巩固率花名册 = new Sunny.UI.UIButton();
        Cbo巩固学校 = new Sunny.UI.UIComboBox();
        Cbo巩固年份 = new Sunny.UI.UIComboBox();
        Cbo巩固阶段 = new Sunny.UI.UIComboBox();
        Cbo巩固项目 = new Sunny.UI.UIComboBox();
        uiCheckBoxGroup1 = new Sunny.UI.UICheckBoxGroup();
        uiCheckBoxGroup1.SuspendLayout();
        canji.SuspendLayout();
        Home.SuspendLayout();
        uiGroupBox1.SuspendLayout();
        Tp入学率.SuspendLayout();
        uiTitlePanel1.SuspendLayout();
        Tp统计报表.SuspendLayout();
        Tp残疾.SuspendLayout();
        Tp普及普惠.SuspendLayout();
        Tp巩固率.SuspendLayout();
        SuspendLayout();
        // 
        // uiCheckBoxGroup1
        // 
        uiCheckBoxGroup1.Controls.Add(yey村委会);
        uiCheckBoxGroup1.Controls.Add(uiLabel13);
        uiCheckBoxGroup1.Controls.Add(yey学校);
        uiCheckBoxGroup1.Controls.Add(yey年份);
        uiCheckBoxGroup1.Controls.Add(uiLabel15);
        uiCheckBoxGroup1.Controls.Add(yey乡镇);
        uiCheckBoxGroup1.Controls.Add(uiLabel16);
        uiCheckBoxGroup1.Controls.Add(uiLabel14);
        uiCheckBoxGroup1.Font = new System.Drawing.Font("微软雅黑", 18F);
        uiCheckBoxGroup1.HoverColor = System.Drawing.Color.FromArgb(220, 236, 255);
        uiCheckBoxGroup1.Location = new System.Drawing.Point(35, 102);
        uiCheckBoxGroup1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        uiCheckBoxGroup1.MinimumSize = new System.Drawing.Size(1, 1);
        uiCheckBoxGroup1.Name = "uiCheckBoxGroup1";
        uiCheckBoxGroup1.Padding = new System.Windows.Forms.Padding(0, 41, 0, 0);
        uiCheckBoxGroup1.RectColor = System.Drawing.Color.Transparent;
        uiCheckBoxGroup1.RectDisableColor = System.Drawing.Color.Transparent;
        uiCheckBoxGroup1.SelectedIndexes = new System.Collections.Generic.List<int>();
        uiCheckBoxGroup1.Size = new System.Drawing.Size(822, 200);
        uiCheckBoxGroup1.Style = Sunny.UI.UIStyle.Custom;
        uiCheckBoxGroup1.TabIndex = 16;
        uiCheckBoxGroup1.Text = "基础选项";
        uiCheckBoxGroup1.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
        uiCheckBoxGroup1.TitleAlignment = System.Windows.Forms.HorizontalAlignment.Center;
        // 
        // yey村委会
        // 
        yey村委会.CheckBoxes = true;
        yey村委会.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
        yey村委会.FillColor = System.Drawing.Color.White;
        yey村委会.Font = new System.Drawing.Font("微软雅黑", 12F);
        yey村委会.Location = new System.Drawing.Point(537, 125);
        yey村委会.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        yey村委会.MinimumSize = new System.Drawing.Size(63, 0);
        yey村委会.Name = "yey村委会";
        yey村委会.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
        yey村委会.Size = new System.Drawing.Size(266, 57);
        yey村委会.Style = Sunny.UI.UIStyle.Custom;
        yey村委会.TabIndex = 12;
        yey村委会.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
        yey村委会.Watermark = "村委会";
        // 
        // uiLabel13
        // 
        uiLabel13.Font = new System.Drawing.Font("微软雅黑", 16F);
        uiLabel13.ForeColor = System.Drawing.Color.FromArgb(48, 48, 48);
        uiLabel13.Location = new System.Drawing.Point(3, 32);
        uiLabel13.Name = "uiLabel13";
        uiLabel13.Size = new System.Drawing.Size(128, 55);
        uiLabel13.Style = Sunny.UI.UIStyle.Custom;
        uiLabel13.TabIndex = 9;
        uiLabel13.Text = "数据库年份";
        uiLabel13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // yey学校
        // 
        yey学校.AutoScroll = true;
        yey学校.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
        yey学校.FillColor = System.Drawing.Color.White;
        yey学校.Font = new System.Drawing.Font("微软雅黑", 12F);
        yey学校.Location = new System.Drawing.Point(537, 41);
        yey学校.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        yey学校.MinimumSize = new System.Drawing.Size(63, 0);
        yey学校.Name = "yey学校";
        yey学校.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
        yey学校.Size = new System.Drawing.Size(266, 57);
        yey学校.Style = Sunny.UI.UIStyle.Custom;
        yey学校.TabIndex = 15;
        yey学校.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
        yey学校.Watermark = "幼儿园";
        // 
        // yey年份
        // 
        yey年份.DataSource = null;
        yey年份.DropDownAutoWidth = true;
        yey年份.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
        yey年份.FillColor = System.Drawing.Color.White;
        yey年份.Font = new System.Drawing.Font("微软雅黑", 12F);
        yey年份.ItemHeight = 35;
        yey年份.ItemHoverColor = System.Drawing.Color.FromArgb(155, 200, 255);
        yey年份.ItemSelectForeColor = System.Drawing.Color.FromArgb(235, 243, 255);
        yey年份.Location = new System.Drawing.Point(138, 41);
        yey年份.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        yey年份.MinimumSize = new System.Drawing.Size(63, 0);
        yey年份.Name = "yey年份";
        yey年份.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
        yey年份.Size = new System.Drawing.Size(226, 55);
        yey年份.Style = Sunny.UI.UIStyle.Custom;
        yey年份.TabIndex = 8;
        yey年份.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
        yey年份.Watermark = "数据库年份";
        yey年份.TextChanged += Yey年份_TextChanged;
        // 
        // uiLabel15
        // 
        uiLabel15.Font = new System.Drawing.Font("微软雅黑", 16F);
        uiLabel15.ForeColor = System.Drawing.Color.FromArgb(48, 48, 48);
        uiLabel15.Location = new System.Drawing.Point(442, 127);
        uiLabel15.Name = "uiLabel15";
        uiLabel15.Size = new System.Drawing.Size(143, 57);
        uiLabel15.Style = Sunny.UI.UIStyle.Custom;
        uiLabel15.TabIndex = 13;
        uiLabel15.Text = "村委会";
        uiLabel15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // yey乡镇
        // 
        yey乡镇.DataSource = null;
        yey乡镇.DropDownAutoWidth = true;
        yey乡镇.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
        yey乡镇.FillColor = System.Drawing.Color.White;
        yey乡镇.Font = new System.Drawing.Font("微软雅黑", 12F);
        yey乡镇.ItemHeight = 35;
        yey乡镇.ItemHoverColor = System.Drawing.Color.FromArgb(155, 200, 255);
        yey乡镇.ItemSelectForeColor = System.Drawing.Color.FromArgb(235, 243, 255);
        yey乡镇.Location = new System.Drawing.Point(138, 129);
        yey乡镇.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        yey乡镇.MinimumSize = new System.Drawing.Size(63, 0);
        yey乡镇.Name = "yey乡镇";
        yey乡镇.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
        yey乡镇.Size = new System.Drawing.Size(226, 55);
        yey乡镇.Style = Sunny.UI.UIStyle.Custom;
        yey乡镇.TabIndex = 10;
        yey乡镇.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
        yey乡镇.Watermark = "乡镇";
        yey乡镇.TextChanged += Yey乡镇_TextChanged;
        // 
        // uiLabel16
        // 
        uiLabel16.Font = new System.Drawing.Font("微软雅黑", 16F);
        uiLabel16.ForeColor = System.Drawing.Color.FromArgb(48, 48, 48);
        uiLabel16.Location = new System.Drawing.Point(442, 39);
        uiLabel16.Name = "uiLabel16";
        uiLabel16.Size = new System.Drawing.Size(89, 57);
        uiLabel16.Style = Sunny.UI.UIStyle.Custom;
        uiLabel16.TabIndex = 14;
        uiLabel16.Text = "幼儿园";
        uiLabel16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // uiLabel14
        // 
        uiLabel14.Font = new System.Drawing.Font("微软雅黑", 16F);
        uiLabel14.ForeColor = System.Drawing.Color.FromArgb(48, 48, 48);
        uiLabel14.Location = new System.Drawing.Point(3, 125);
        uiLabel14.Name = "uiLabel14";
        uiLabel14.Size = new System.Drawing.Size(128, 59);
        uiLabel14.Style = Sunny.UI.UIStyle.Custom;
        uiLabel14.TabIndex = 11;
        uiLabel14.Text = "户口所在地";
        uiLabel14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // canji
        // 
        canji.Controls.Add(Home);
        canji.Controls.Add(Tp入学率);
        canji.Controls.Add(Tp统计报表);
        canji.Controls.Add(Tp残疾);
        canji.Controls.Add(Tp普及普惠);
        canji.Controls.Add(Tp巩固率);
        canji.Dock = System.Windows.Forms.DockStyle.Fill;
        canji.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
        canji.Font = new System.Drawing.Font("微软雅黑", 12F);
        canji.HotTrack = true;
        canji.ItemSize = new System.Drawing.Size(150, 40);
        canji.Location = new System.Drawing.Point(0, 0);
        canji.MainPage = "";
        canji.Multiline = true;
        canji.Name = "canji";
        canji.RightToLeft = System.Windows.Forms.RightToLeft.No;
        canji.SelectedIndex = 0;
        canji.Size = new System.Drawing.Size(1240, 745);
        canji.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
        canji.TabIndex = 0;
        canji.TabUnSelectedForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
        canji.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
        // 
        // Home
        // 
        Home.Controls.Add(uiGroupBox1);
        Home.Location = new System.Drawing.Point(0, 40);
        Home.Name = "Home";
        Home.Size = new System.Drawing.Size(1240, 705);
        Home.TabIndex = 0;
        Home.Text = "首页";
        Home.UseVisualStyleBackColor = true;
        // 
        // uiGroupBox1
        // 
        uiGroupBox1.Controls.Add(cbo村委会);
        uiGroupBox1.Controls.Add(cbo小学);
        uiGroupBox1.Controls.Add(cbo初中);
        uiGroupBox1.Controls.Add(cbo幼儿园);
        uiGroupBox1.Controls.Add(btn重置);
        uiGroupBox1.Controls.Add(uiLabel7);
        uiGroupBox1.Controls.Add(uiLabel5);
        uiGroupBox1.Controls.Add(uiLabel6);
        uiGroupBox1.Controls.Add(uiLabel4);
        uiGroupBox1.Controls.Add(uiLabel2);
        uiGroupBox1.Controls.Add(uiLabel1);
        uiGroupBox1.Controls.Add(cbo乡镇);
        uiGroupBox1.Controls.Add(cbo年份);
        uiGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
        uiGroupBox1.Font = new System.Drawing.Font("微软雅黑", 12F);
        uiGroupBox1.Location = new System.Drawing.Point(0, 0);
        uiGroupBox1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        uiGroupBox1.MinimumSize = new System.Drawing.Size(1, 1);
        uiGroupBox1.Name = "uiGroupBox1";
        uiGroupBox1.Padding = new System.Windows.Forms.Padding(0, 32, 0, 0);
        uiGroupBox1.Size = new System.Drawing.Size(1240, 705);
        uiGroupBox1.TabIndex = 6;
        uiGroupBox1.Text = null;
        uiGroupBox1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // cbo村委会
        // 
        cbo村委会.CheckBoxes = true;
        cbo村委会.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
        cbo村委会.DropDownWidth = 350;
        cbo村委会.FillColor = System.Drawing.Color.White;
        cbo村委会.Font = new System.Drawing.Font("微软雅黑", 12F);
        cbo村委会.Location = new System.Drawing.Point(646, 299);
        cbo村委会.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        cbo村委会.MinimumSize = new System.Drawing.Size(63, 0);
        cbo村委会.Name = "cbo村委会";
        cbo村委会.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
        cbo村委会.Size = new System.Drawing.Size(266, 57);
        cbo村委会.TabIndex = 1;
        cbo村委会.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
        cbo村委会.Watermark = "村委会";
        // 
        // cbo小学
        // 
        cbo小学.CheckBoxes = true;
        cbo小学.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
        cbo小学.DropDownWidth = 350;
        cbo小学.FillColor = System.Drawing.Color.White;
        cbo小学.Font = new System.Drawing.Font("微软雅黑", 12F);
        cbo小学.Location = new System.Drawing.Point(175, 299);
        cbo小学.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        cbo小学.MinimumSize = new System.Drawing.Size(63, 0);
        cbo小学.Name = "cbo小学";
        cbo小学.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
        cbo小学.Size = new System.Drawing.Size(266, 57);
        cbo小学.TabIndex = 1;
        cbo小学.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
        cbo小学.Watermark = "小学";
        // 
        // cbo初中
        // 
        cbo初中.CheckBoxes = true;
        cbo初中.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
        cbo初中.DropDownWidth = 350;
        cbo初中.FillColor = System.Drawing.Color.White;
        cbo初中.Font = new System.Drawing.Font("微软雅黑", 12F);
        cbo初中.Location = new System.Drawing.Point(646, 214);
        cbo初中.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        cbo初中.MinimumSize = new System.Drawing.Size(63, 0);
        cbo初中.Name = "cbo初中";
        cbo初中.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
        cbo初中.Size = new System.Drawing.Size(266, 57);
        cbo初中.TabIndex = 5;
        cbo初中.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
        cbo初中.Watermark = "中学";
        // 
        // cbo幼儿园
        // 
        cbo幼儿园.AutoScroll = true;
        cbo幼儿园.CheckBoxes = true;
        cbo幼儿园.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
        cbo幼儿园.DropDownWidth = 350;
        cbo幼儿园.FillColor = System.Drawing.Color.White;
        cbo幼儿园.Font = new System.Drawing.Font("微软雅黑", 12F);
        cbo幼儿园.Location = new System.Drawing.Point(175, 214);
        cbo幼儿园.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        cbo幼儿园.MinimumSize = new System.Drawing.Size(63, 0);
        cbo幼儿园.Name = "cbo幼儿园";
        cbo幼儿园.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
        cbo幼儿园.Size = new System.Drawing.Size(266, 57);
        cbo幼儿园.TabIndex = 5;
        cbo幼儿园.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
        cbo幼儿园.Watermark = "幼儿园";
        // 
        // btn重置
        // 
        btn重置.Cursor = System.Windows.Forms.Cursors.Hand;
        btn重置.Font = new System.Drawing.Font("微软雅黑", 12F);
        btn重置.Location = new System.Drawing.Point(771, 37);
        btn重置.MinimumSize = new System.Drawing.Size(1, 1);
        btn重置.Name = "btn重置";
        btn重置.Size = new System.Drawing.Size(141, 55);
        btn重置.TabIndex = 4;
        btn重置.Text = "重置";
        btn重置.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
        btn重置.Click += Button1_Click;
        // 
        // uiLabel7
        // 
        uiLabel7.Font = new System.Drawing.Font("微软雅黑", 16F);
        uiLabel7.ForeColor = System.Drawing.Color.FromArgb(48, 48, 48);
        uiLabel7.Location = new System.Drawing.Point(474, 299);
        uiLabel7.Name = "uiLabel7";
        uiLabel7.Size = new System.Drawing.Size(143, 57);
        uiLabel7.TabIndex = 3;
        uiLabel7.Text = "村委会";
        uiLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // uiLabel5
        // 
        uiLabel5.Font = new System.Drawing.Font("微软雅黑", 16F);
        uiLabel5.ForeColor = System.Drawing.Color.FromArgb(48, 48, 48);
        uiLabel5.Location = new System.Drawing.Point(3, 299);
        uiLabel5.Name = "uiLabel5";
        uiLabel5.Size = new System.Drawing.Size(143, 57);
        uiLabel5.TabIndex = 3;
        uiLabel5.Text = "小  学";
        uiLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // uiLabel6
        // 
        uiLabel6.Font = new System.Drawing.Font("微软雅黑", 16F);
        uiLabel6.ForeColor = System.Drawing.Color.FromArgb(48, 48, 48);
        uiLabel6.Location = new System.Drawing.Point(474, 214);
        uiLabel6.Name = "uiLabel6";
        uiLabel6.Size = new System.Drawing.Size(89, 57);
        uiLabel6.TabIndex = 3;
        uiLabel6.Text = "初  中";
        uiLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // uiLabel4
        // 
        uiLabel4.Font = new System.Drawing.Font("微软雅黑", 16F);
        uiLabel4.ForeColor = System.Drawing.Color.FromArgb(48, 48, 48);
        uiLabel4.Location = new System.Drawing.Point(3, 214);
        uiLabel4.Name = "uiLabel4";
        uiLabel4.Size = new System.Drawing.Size(89, 57);
        uiLabel4.TabIndex = 3;
        uiLabel4.Text = "幼儿园";
        uiLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // uiLabel2
        // 
        uiLabel2.Font = new System.Drawing.Font("微软雅黑", 16F);
        uiLabel2.ForeColor = System.Drawing.Color.FromArgb(48, 48, 48);
        uiLabel2.Location = new System.Drawing.Point(5, 136);
        uiLabel2.Name = "uiLabel2";
        uiLabel2.Size = new System.Drawing.Size(143, 59);
        uiLabel2.TabIndex = 3;
        uiLabel2.Text = "户口所在地";
        uiLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // uiLabel1
        // 
        uiLabel1.Font = new System.Drawing.Font("微软雅黑", 16F);
        uiLabel1.ForeColor = System.Drawing.Color.FromArgb(48, 48, 48);
        uiLabel1.Location = new System.Drawing.Point(6, 32);
        uiLabel1.Name = "uiLabel1";
        uiLabel1.Size = new System.Drawing.Size(128, 55);
        uiLabel1.TabIndex = 3;
        uiLabel1.Text = "数据库年份";
        uiLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // cbo乡镇
        // 
        cbo乡镇.DataSource = null;
        cbo乡镇.DropDownAutoWidth = true;
        cbo乡镇.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
        cbo乡镇.FillColor = System.Drawing.Color.White;
        cbo乡镇.Font = new System.Drawing.Font("微软雅黑", 12F);
        cbo乡镇.ItemHeight = 35;
        cbo乡镇.ItemHoverColor = System.Drawing.Color.FromArgb(155, 200, 255);
        cbo乡镇.ItemSelectForeColor = System.Drawing.Color.FromArgb(235, 243, 255);
        cbo乡镇.Location = new System.Drawing.Point(175, 136);
        cbo乡镇.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        cbo乡镇.MinimumSize = new System.Drawing.Size(63, 0);
        cbo乡镇.Name = "cbo乡镇";
        cbo乡镇.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
        cbo乡镇.Size = new System.Drawing.Size(266, 55);
        cbo乡镇.TabIndex = 2;
        cbo乡镇.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
        cbo乡镇.Watermark = "乡镇";
        cbo乡镇.SelectedValueChanged += 学校;
        // 
        // cbo年份
        // 
        cbo年份.DataSource = null;
        cbo年份.DropDownAutoWidth = true;
        cbo年份.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
        cbo年份.FillColor = System.Drawing.Color.White;
        cbo年份.Font = new System.Drawing.Font("微软雅黑", 12F);
        cbo年份.ItemHeight = 35;
        cbo年份.ItemHoverColor = System.Drawing.Color.FromArgb(155, 200, 255);
        cbo年份.ItemSelectForeColor = System.Drawing.Color.FromArgb(235, 243, 255);
        cbo年份.Location = new System.Drawing.Point(175, 37);
        cbo年份.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        cbo年份.MinimumSize = new System.Drawing.Size(63, 0);
        cbo年份.Name = "cbo年份";
        cbo年份.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
        cbo年份.Size = new System.Drawing.Size(266, 55);
        cbo年份.TabIndex = 1;
        cbo年份.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
        cbo年份.Watermark = "数据库年份";
        cbo年份.TextChanged += 乡镇;
        cbo年份.Click += 统计报表_Load;
        // 
        // Tp入学率
        // 
        Tp入学率.Controls.Add(uiTitlePanel1);
        Tp入学率.Controls.Add(uiButton3);
        Tp入学率.Controls.Add(uiButton4);
        Tp入学率.Controls.Add(uiButton2);
        Tp入学率.Controls.Add(uiLabel3);
        Tp入学率.Controls.Add(cbo花名册);
        Tp入学率.Controls.Add(cbo统计项目);
        Tp入学率.Location = new System.Drawing.Point(0, 80);
        Tp入学率.Name = "Tp入学率";
        Tp入学率.Size = new System.Drawing.Size(200, 20);
        Tp入学率.TabIndex = 1;
        Tp入学率.Text = "入学率";
        Tp入学率.UseVisualStyleBackColor = true;
        Tp入学率.Enter += TP入学率_Enter;
        // 
        // uiTitlePanel1
        // 
        uiTitlePanel1.Controls.Add(cbo导出误差);
        uiTitlePanel1.Font = new System.Drawing.Font("微软雅黑", 12F);
        uiTitlePanel1.Location = new System.Drawing.Point(675, 176);
        uiTitlePanel1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        uiTitlePanel1.MinimumSize = new System.Drawing.Size(1, 1);
        uiTitlePanel1.Name = "uiTitlePanel1";
        uiTitlePanel1.Padding = new System.Windows.Forms.Padding(0, 35, 0, 0);
        uiTitlePanel1.ShowCollapse = true;
        uiTitlePanel1.ShowText = false;
        uiTitlePanel1.Size = new System.Drawing.Size(252, 197);
        uiTitlePanel1.TabIndex = 4;
        uiTitlePanel1.Text = "其他";
        uiTitlePanel1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // cbo导出误差
        // 
        cbo导出误差.Cursor = System.Windows.Forms.Cursors.Hand;
        cbo导出误差.Font = new System.Drawing.Font("微软雅黑", 12F);
        cbo导出误差.Location = new System.Drawing.Point(58, 53);
        cbo导出误差.MinimumSize = new System.Drawing.Size(1, 1);
        cbo导出误差.Name = "cbo导出误差";
        cbo导出误差.Size = new System.Drawing.Size(149, 42);
        cbo导出误差.TabIndex = 3;
        cbo导出误差.Text = "导出误差";
        cbo导出误差.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
        cbo导出误差.TipsText = "如果没反应表示暂未完成该项目";
        cbo导出误差.Click += Cbo导出误差_Click;
        // 
        // uiButton3
        // 
        uiButton3.Cursor = System.Windows.Forms.Cursors.Hand;
        uiButton3.Font = new System.Drawing.Font("微软雅黑", 12F);
        uiButton3.Location = new System.Drawing.Point(438, 303);
        uiButton3.MinimumSize = new System.Drawing.Size(1, 1);
        uiButton3.Name = "uiButton3";
        uiButton3.Size = new System.Drawing.Size(203, 70);
        uiButton3.TabIndex = 2;
        uiButton3.Text = "花名册";
        uiButton3.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
        uiButton3.Click += Btn花名册_Click;
        // 
        // uiButton4
        // 
        uiButton4.Cursor = System.Windows.Forms.Cursors.Hand;
        uiButton4.Font = new System.Drawing.Font("微软雅黑", 12F);
        uiButton4.Location = new System.Drawing.Point(438, 176);
        uiButton4.MinimumSize = new System.Drawing.Size(1, 1);
        uiButton4.Name = "uiButton4";
        uiButton4.Size = new System.Drawing.Size(203, 70);
        uiButton4.TabIndex = 2;
        uiButton4.Text = "统计表";
        uiButton4.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
        uiButton4.Click += 统计;
        // 
        // uiButton2
        // 
        uiButton2.Cursor = System.Windows.Forms.Cursors.Hand;
        uiButton2.Font = new System.Drawing.Font("微软雅黑", 12F);
        uiButton2.Location = new System.Drawing.Point(438, 176);
        uiButton2.MinimumSize = new System.Drawing.Size(1, 1);
        uiButton2.Name = "uiButton2";
        uiButton2.Size = new System.Drawing.Size(203, 70);
        uiButton2.TabIndex = 2;
        uiButton2.Text = "uiButton2";
        uiButton2.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
        // 
        // uiLabel3
        // 
        uiLabel3.Font = new System.Drawing.Font("楷体", 24.75F);
        uiLabel3.ForeColor = System.Drawing.Color.FromArgb(48, 48, 48);
        uiLabel3.Location = new System.Drawing.Point(215, 26);
        uiLabel3.Name = "uiLabel3";
        uiLabel3.Size = new System.Drawing.Size(479, 70);
        uiLabel3.Style = Sunny.UI.UIStyle.Custom;
        uiLabel3.StyleCustomMode = true;
        uiLabel3.TabIndex = 1;
        uiLabel3.Text = "入    学    率";
        uiLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // cbo花名册
        // 
        cbo花名册.DataSource = null;
        cbo花名册.DropDownAutoWidth = true;
        cbo花名册.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
        cbo花名册.FillColor = System.Drawing.Color.White;
        cbo花名册.Font = new System.Drawing.Font("微软雅黑", 12F);
        cbo花名册.ItemHoverColor = System.Drawing.Color.FromArgb(155, 200, 255);
        cbo花名册.ItemSelectForeColor = System.Drawing.Color.FromArgb(235, 243, 255);
        cbo花名册.Location = new System.Drawing.Point(34, 303);
        cbo花名册.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        cbo花名册.MinimumSize = new System.Drawing.Size(63, 0);
        cbo花名册.Name = "cbo花名册";
        cbo花名册.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
        cbo花名册.Size = new System.Drawing.Size(361, 60);
        cbo花名册.TabIndex = 0;
        cbo花名册.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
        cbo花名册.Watermark = "花名册";
        // 
        // cbo统计项目
        // 
        cbo统计项目.DataSource = null;
        cbo统计项目.DropDownAutoWidth = true;
        cbo统计项目.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
        cbo统计项目.FillColor = System.Drawing.Color.White;
        cbo统计项目.Font = new System.Drawing.Font("微软雅黑", 12F);
        cbo统计项目.ItemHoverColor = System.Drawing.Color.FromArgb(155, 200, 255);
        cbo统计项目.ItemSelectForeColor = System.Drawing.Color.FromArgb(235, 243, 255);
        cbo统计项目.Location = new System.Drawing.Point(34, 176);
        cbo统计项目.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        cbo统计项目.MinimumSize = new System.Drawing.Size(63, 0);
        cbo统计项目.Name = "cbo统计项目";
        cbo统计项目.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
        cbo统计项目.Size = new System.Drawing.Size(361, 60);
        cbo统计项目.TabIndex = 0;
        cbo统计项目.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
        cbo统计项目.Watermark = "统计项目";
        // 
        // Tp统计报表
        // 
        Tp统计报表.Controls.Add(cbo数据库年份);
        Tp统计报表.Controls.Add(uiLabel12);
        Tp统计报表.Controls.Add(uiButton5);
        Tp统计报表.Controls.Add(btn统计报表);
        Tp统计报表.Controls.Add(cbo项目);
        Tp统计报表.Controls.Add(cbo学校);
        Tp统计报表.Controls.Add(cbo阶段);
        Tp统计报表.Controls.Add(uiLabel10);
        Tp统计报表.Controls.Add(uiLabel9);
        Tp统计报表.Controls.Add(uiLabel8);
        Tp统计报表.Location = new System.Drawing.Point(0, 40);
        Tp统计报表.Name = "Tp统计报表";
        Tp统计报表.Size = new System.Drawing.Size(1240, 705);
        Tp统计报表.TabIndex = 2;
        Tp统计报表.Text = " 统计报表";
        Tp统计报表.UseVisualStyleBackColor = true;
        Tp统计报表.Enter += Statistical_Enter;
        // 
        // cbo数据库年份
        // 
        cbo数据库年份.DataSource = null;
        cbo数据库年份.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
        cbo数据库年份.FillColor = System.Drawing.Color.White;
        cbo数据库年份.Font = new System.Drawing.Font("微软雅黑", 12F);
        cbo数据库年份.ItemHoverColor = System.Drawing.Color.FromArgb(155, 200, 255);
        cbo数据库年份.Items.AddRange(new object[] { "幼儿园", "小学", "初中" });
        cbo数据库年份.ItemSelectForeColor = System.Drawing.Color.FromArgb(235, 243, 255);
        cbo数据库年份.Location = new System.Drawing.Point(144, 14);
        cbo数据库年份.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        cbo数据库年份.MinimumSize = new System.Drawing.Size(63, 0);
        cbo数据库年份.Name = "cbo数据库年份";
        cbo数据库年份.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
        cbo数据库年份.Size = new System.Drawing.Size(226, 41);
        cbo数据库年份.TabIndex = 5;
        cbo数据库年份.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
        cbo数据库年份.Watermark = "请选择数据库年份";
        // 
        // uiLabel12
        // 
        uiLabel12.Font = new System.Drawing.Font("微软雅黑", 12F);
        uiLabel12.ForeColor = System.Drawing.Color.FromArgb(48, 48, 48);
        uiLabel12.Location = new System.Drawing.Point(37, 14);
        uiLabel12.Name = "uiLabel12";
        uiLabel12.Size = new System.Drawing.Size(100, 35);
        uiLabel12.TabIndex = 4;
        uiLabel12.Text = "年      份";
        uiLabel12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // uiButton5
        // 
        uiButton5.Font = new System.Drawing.Font("微软雅黑", 12F);
        uiButton5.Location = new System.Drawing.Point(428, 163);
        uiButton5.MinimumSize = new System.Drawing.Size(1, 1);
        uiButton5.Name = "uiButton5";
        uiButton5.Size = new System.Drawing.Size(142, 58);
        uiButton5.TabIndex = 2;
        uiButton5.Text = "重置";
        uiButton5.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
        uiButton5.Click += UiButton5_Click;
        // 
        // btn统计报表
        // 
        btn统计报表.Font = new System.Drawing.Font("微软雅黑", 12F);
        btn统计报表.Location = new System.Drawing.Point(428, 62);
        btn统计报表.MinimumSize = new System.Drawing.Size(1, 1);
        btn统计报表.Name = "btn统计报表";
        btn统计报表.Size = new System.Drawing.Size(142, 62);
        btn统计报表.TabIndex = 2;
        btn统计报表.Text = "统计";
        btn统计报表.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
        btn统计报表.Click += Btn统计报表_Click;
        // 
        // cbo项目
        // 
        cbo项目.DataSource = null;
        cbo项目.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
        cbo项目.FillColor = System.Drawing.Color.White;
        cbo项目.Font = new System.Drawing.Font("微软雅黑", 12F);
        cbo项目.ItemHoverColor = System.Drawing.Color.FromArgb(155, 200, 255);
        cbo项目.ItemSelectForeColor = System.Drawing.Color.FromArgb(235, 243, 255);
        cbo项目.Location = new System.Drawing.Point(144, 189);
        cbo项目.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        cbo项目.MinimumSize = new System.Drawing.Size(63, 0);
        cbo项目.Name = "cbo项目";
        cbo项目.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
        cbo项目.Size = new System.Drawing.Size(226, 41);
        cbo项目.TabIndex = 1;
        cbo项目.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
        cbo项目.Watermark = "请选择报表项目";
        // 
        // cbo学校
        // 
        cbo学校.DataSource = null;
        cbo学校.DropDownAutoWidth = true;
        cbo学校.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
        cbo学校.FillColor = System.Drawing.Color.White;
        cbo学校.Font = new System.Drawing.Font("微软雅黑", 12F);
        cbo学校.ItemHoverColor = System.Drawing.Color.FromArgb(155, 200, 255);
        cbo学校.ItemSelectForeColor = System.Drawing.Color.FromArgb(235, 243, 255);
        cbo学校.Location = new System.Drawing.Point(144, 130);
        cbo学校.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        cbo学校.MinimumSize = new System.Drawing.Size(63, 0);
        cbo学校.Name = "cbo学校";
        cbo学校.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
        cbo学校.Size = new System.Drawing.Size(226, 41);
        cbo学校.TabIndex = 1;
        cbo学校.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
        cbo学校.Watermark = "请选择现学校";
        // 
        // cbo阶段
        // 
        cbo阶段.DataSource = null;
        cbo阶段.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
        cbo阶段.FillColor = System.Drawing.Color.White;
        cbo阶段.Font = new System.Drawing.Font("微软雅黑", 12F);
        cbo阶段.ItemHoverColor = System.Drawing.Color.FromArgb(155, 200, 255);
        cbo阶段.Items.AddRange(new object[] { "幼儿园", "小学", "初中" });
        cbo阶段.ItemSelectForeColor = System.Drawing.Color.FromArgb(235, 243, 255);
        cbo阶段.Location = new System.Drawing.Point(144, 71);
        cbo阶段.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        cbo阶段.MinimumSize = new System.Drawing.Size(63, 0);
        cbo阶段.Name = "cbo阶段";
        cbo阶段.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
        cbo阶段.Size = new System.Drawing.Size(226, 41);
        cbo阶段.TabIndex = 1;
        cbo阶段.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
        cbo阶段.Watermark = "请选择阶段";
        cbo阶段.TextChanged += Cbo阶段_TextChanged;
        // 
        // uiLabel10
        // 
        uiLabel10.Font = new System.Drawing.Font("微软雅黑", 12F);
        uiLabel10.ForeColor = System.Drawing.Color.FromArgb(48, 48, 48);
        uiLabel10.Location = new System.Drawing.Point(37, 197);
        uiLabel10.Name = "uiLabel10";
        uiLabel10.Size = new System.Drawing.Size(100, 23);
        uiLabel10.TabIndex = 0;
        uiLabel10.Text = "报表项目";
        uiLabel10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // uiLabel9
        // 
        uiLabel9.Font = new System.Drawing.Font("微软雅黑", 12F);
        uiLabel9.ForeColor = System.Drawing.Color.FromArgb(48, 48, 48);
        uiLabel9.Location = new System.Drawing.Point(37, 140);
        uiLabel9.Name = "uiLabel9";
        uiLabel9.Size = new System.Drawing.Size(100, 23);
        uiLabel9.TabIndex = 0;
        uiLabel9.Text = "学校名称";
        uiLabel9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // uiLabel8
        // 
        uiLabel8.Font = new System.Drawing.Font("微软雅黑", 12F);
        uiLabel8.ForeColor = System.Drawing.Color.FromArgb(48, 48, 48);
        uiLabel8.Location = new System.Drawing.Point(37, 71);
        uiLabel8.Name = "uiLabel8";
        uiLabel8.Size = new System.Drawing.Size(100, 35);
        uiLabel8.TabIndex = 0;
        uiLabel8.Text = "阶      段";
        uiLabel8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // Tp残疾
        // 
        Tp残疾.Controls.Add(uiButton6);
        Tp残疾.Controls.Add(btn模板导出);
        Tp残疾.Location = new System.Drawing.Point(0, 160);
        Tp残疾.Name = "Tp残疾";
        Tp残疾.Size = new System.Drawing.Size(200, 0);
        Tp残疾.TabIndex = 3;
        Tp残疾.Text = "残疾儿童";
        Tp残疾.UseVisualStyleBackColor = true;
        // 
        // uiButton6
        // 
        uiButton6.Font = new System.Drawing.Font("微软雅黑", 12F);
        uiButton6.Location = new System.Drawing.Point(316, 82);
        uiButton6.MinimumSize = new System.Drawing.Size(1, 1);
        uiButton6.Name = "uiButton6";
        uiButton6.Size = new System.Drawing.Size(142, 62);
        uiButton6.TabIndex = 4;
        uiButton6.Text = "申请书/登记表";
        uiButton6.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
        uiButton6.Click += UiButton6_Click;
        // 
        // btn模板导出
        // 
        btn模板导出.Font = new System.Drawing.Font("微软雅黑", 12F);
        btn模板导出.Location = new System.Drawing.Point(61, 82);
        btn模板导出.MinimumSize = new System.Drawing.Size(1, 1);
        btn模板导出.Name = "btn模板导出";
        btn模板导出.Size = new System.Drawing.Size(142, 62);
        btn模板导出.TabIndex = 3;
        btn模板导出.Text = "导出模板";
        btn模板导出.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
        btn模板导出.Click += Btn模板导出_Click;
        // 
        // Tp普及普惠
        // 
        Tp普及普惠.Controls.Add(uiButton7);
        Tp普及普惠.Controls.Add(hmc);
        Tp普及普惠.Controls.Add(uiLabel11);
        Tp普及普惠.Controls.Add(uiButton1);
        Tp普及普惠.Controls.Add(tjxm);
        Tp普及普惠.Controls.Add(uiCheckBoxGroup1);
        Tp普及普惠.Location = new System.Drawing.Point(0, 200);
        Tp普及普惠.Name = "Tp普及普惠";
        Tp普及普惠.Size = new System.Drawing.Size(200, 0);
        Tp普及普惠.TabIndex = 4;
        Tp普及普惠.Text = " 幼儿园普及普惠";
        Tp普及普惠.UseVisualStyleBackColor = true;
        Tp普及普惠.Enter += TabPage1_Enter;
        // 
        // uiButton7
        // 
        uiButton7.Cursor = System.Windows.Forms.Cursors.Hand;
        uiButton7.Font = new System.Drawing.Font("微软雅黑", 12F);
        uiButton7.Location = new System.Drawing.Point(569, 435);
        uiButton7.MinimumSize = new System.Drawing.Size(1, 1);
        uiButton7.Name = "uiButton7";
        uiButton7.Size = new System.Drawing.Size(266, 70);
        uiButton7.TabIndex = 7;
        uiButton7.Text = "花名册";
        uiButton7.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
        // 
        // hmc
        // 
        hmc.DataSource = null;
        hmc.DropDownAutoWidth = true;
        hmc.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
        hmc.FillColor = System.Drawing.Color.White;
        hmc.Font = new System.Drawing.Font("微软雅黑", 12F);
        hmc.ItemHoverColor = System.Drawing.Color.FromArgb(155, 200, 255);
        hmc.ItemSelectForeColor = System.Drawing.Color.FromArgb(235, 243, 255);
        hmc.Location = new System.Drawing.Point(35, 435);
        hmc.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        hmc.MinimumSize = new System.Drawing.Size(63, 0);
        hmc.Name = "hmc";
        hmc.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
        hmc.Size = new System.Drawing.Size(361, 60);
        hmc.TabIndex = 6;
        hmc.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
        hmc.Watermark = "花名册";
        // 
        // uiLabel11
        // 
        uiLabel11.Font = new System.Drawing.Font("楷体", 24.75F);
        uiLabel11.ForeColor = System.Drawing.Color.FromArgb(48, 48, 48);
        uiLabel11.Location = new System.Drawing.Point(281, 30);
        uiLabel11.Name = "uiLabel11";
        uiLabel11.Size = new System.Drawing.Size(339, 50);
        uiLabel11.TabIndex = 5;
        uiLabel11.Text = "幼儿园普及普惠";
        uiLabel11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // uiButton1
        // 
        uiButton1.Cursor = System.Windows.Forms.Cursors.Hand;
        uiButton1.Font = new System.Drawing.Font("微软雅黑", 12F);
        uiButton1.Location = new System.Drawing.Point(569, 324);
        uiButton1.MinimumSize = new System.Drawing.Size(1, 1);
        uiButton1.Name = "uiButton1";
        uiButton1.Size = new System.Drawing.Size(266, 70);
        uiButton1.TabIndex = 4;
        uiButton1.Text = "统计表";
        uiButton1.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
        uiButton1.Click += UiButton1_Click;
        // 
        // tjxm
        // 
        tjxm.DataSource = null;
        tjxm.DropDownAutoWidth = true;
        tjxm.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
        tjxm.FillColor = System.Drawing.Color.White;
        tjxm.Font = new System.Drawing.Font("微软雅黑", 12F);
        tjxm.ItemHoverColor = System.Drawing.Color.FromArgb(155, 200, 255);
        tjxm.Items.AddRange(new object[] { "学前三年毛入园率", "学前失能儿童", "不足年龄幼儿园就读儿童", "4_6岁就读情况", "4_6岁幼儿园毕业儿童", "4_6岁残疾儿童统计表", "幼儿园在校生" });
        tjxm.ItemSelectForeColor = System.Drawing.Color.FromArgb(235, 243, 255);
        tjxm.Location = new System.Drawing.Point(35, 324);
        tjxm.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        tjxm.MinimumSize = new System.Drawing.Size(63, 0);
        tjxm.Name = "tjxm";
        tjxm.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
        tjxm.Size = new System.Drawing.Size(361, 60);
        tjxm.TabIndex = 3;
        tjxm.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
        tjxm.Watermark = "统计项目";
        // 
        // Tp巩固率
        // 
        Tp巩固率.Controls.Add(uiLabel17);
        Tp巩固率.Controls.Add(Btn巩固率统计);
        Tp巩固率.Controls.Add(Btn巩固率花名册);
        Tp巩固率.Controls.Add(Cbo巩固学校);
        Tp巩固率.Controls.Add(Cbo巩固年份);
        Tp巩固率.Controls.Add(Cbo巩固阶段);
        Tp巩固率.Controls.Add(Cbo巩固项目);
        Tp巩固率.Location = new System.Drawing.Point(0, 40);
        Tp巩固率.Name = "Tp巩固率";
        Tp巩固率.Size = new System.Drawing.Size(1240, 705);
        Tp巩固率.TabIndex = 5;
        Tp巩固率.Text = "巩固率";
        Tp巩固率.UseVisualStyleBackColor = true;
        Tp巩固率.Enter += Tp巩固率_Enter;
        // 
        // uiLabel17
        // 
        uiLabel17.Font = new System.Drawing.Font("宋体", 12F);
        uiLabel17.ForeColor = System.Drawing.SystemColors.ActiveBorder;
        uiLabel17.Location = new System.Drawing.Point(22, 381);
        uiLabel17.Name = "uiLabel17";
        uiLabel17.Size = new System.Drawing.Size(327, 60);
        uiLabel17.Style = Sunny.UI.UIStyle.Custom;
        uiLabel17.TabIndex = 4;
        uiLabel17.Text = "注：学校名称由学校管理表中获取";
        uiLabel17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // Btn巩固率统计
        // 
        Btn巩固率统计.Font = new System.Drawing.Font("宋体", 12F);
        Btn巩固率统计.Location = new System.Drawing.Point(511, 28);
        Btn巩固率统计.MinimumSize = new System.Drawing.Size(1, 1);
        Btn巩固率统计.Name = "Btn巩固率统计";
        Btn巩固率统计.Size = new System.Drawing.Size(235, 56);
        Btn巩固率统计.TabIndex = 0;
        Btn巩固率统计.Text = "统计";
        Btn巩固率统计.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
        Btn巩固率统计.Click += Btn巩固率统计_Click;
        // 
        // Btn巩固率花名册
        // 
        Btn巩固率花名册.Font = new System.Drawing.Font("宋体", 12F);
        Btn巩固率花名册.Location = new System.Drawing.Point(511, 152);
        Btn巩固率花名册.MinimumSize = new System.Drawing.Size(1, 1);
        Btn巩固率花名册.Name = "Btn巩固率花名册";
        Btn巩固率花名册.Size = new System.Drawing.Size(235, 56);
        Btn巩固率花名册.TabIndex = 1;
        Btn巩固率花名册.Text = "导出花名册";
        Btn巩固率花名册.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
        Btn巩固率花名册.Click += Btn巩固率花名册_Click;
        // 
        // Cbo巩固学校
        // 
        Cbo巩固学校.DataSource = null;
        Cbo巩固学校.DropDownAutoWidth = true;
        Cbo巩固学校.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
        Cbo巩固学校.FillColor = System.Drawing.Color.White;
        Cbo巩固学校.Font = new System.Drawing.Font("宋体", 12F);
        Cbo巩固学校.ItemHoverColor = System.Drawing.Color.FromArgb(155, 200, 255);
        Cbo巩固学校.ItemSelectForeColor = System.Drawing.Color.FromArgb(235, 243, 255);
        Cbo巩固学校.Location = new System.Drawing.Point(86, 28);
        Cbo巩固学校.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        Cbo巩固学校.MinimumSize = new System.Drawing.Size(63, 0);
        Cbo巩固学校.Name = "Cbo巩固学校";
        Cbo巩固学校.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
        Cbo巩固学校.Size = new System.Drawing.Size(244, 56);
        Cbo巩固学校.TabIndex = 99;
        Cbo巩固学校.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
        Cbo巩固学校.Watermark = "学校名称";
        // 
        // Cbo巩固年份
        // 
        Cbo巩固年份.DataSource = null;
        Cbo巩固年份.DropDownAutoWidth = true;
        Cbo巩固年份.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
        Cbo巩固年份.FillColor = System.Drawing.Color.White;
        Cbo巩固年份.Font = new System.Drawing.Font("宋体", 12F);
        Cbo巩固年份.ItemHoverColor = System.Drawing.Color.FromArgb(155, 200, 255);
        Cbo巩固年份.ItemSelectForeColor = System.Drawing.Color.FromArgb(235, 243, 255);
        Cbo巩固年份.Location = new System.Drawing.Point(86, 90);
        Cbo巩固年份.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        Cbo巩固年份.MinimumSize = new System.Drawing.Size(63, 0);
        Cbo巩固年份.Name = "Cbo巩固年份";
        Cbo巩固年份.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
        Cbo巩固年份.Size = new System.Drawing.Size(244, 56);
        Cbo巩固年份.TabIndex = 99;
        Cbo巩固年份.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
        Cbo巩固年份.Watermark = "六年级数据库年份";
        // 
        // Cbo巩固阶段
        // 
        Cbo巩固阶段.DataSource = null;
        Cbo巩固阶段.DropDownAutoWidth = true;
        Cbo巩固阶段.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
        Cbo巩固阶段.FillColor = System.Drawing.Color.White;
        Cbo巩固阶段.Font = new System.Drawing.Font("宋体", 12F);
        Cbo巩固阶段.ItemHoverColor = System.Drawing.Color.FromArgb(155, 200, 255);
        Cbo巩固阶段.Items.AddRange(new object[] { "小学", "初中" });
        Cbo巩固阶段.ItemSelectForeColor = System.Drawing.Color.FromArgb(235, 243, 255);
        Cbo巩固阶段.Location = new System.Drawing.Point(86, 152);
        Cbo巩固阶段.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        Cbo巩固阶段.MinimumSize = new System.Drawing.Size(63, 0);
        Cbo巩固阶段.Name = "Cbo巩固阶段";
        Cbo巩固阶段.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
        Cbo巩固阶段.Size = new System.Drawing.Size(244, 56);
        Cbo巩固阶段.TabIndex = 99;
        Cbo巩固阶段.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
        Cbo巩固阶段.TrimFilter = true;
        Cbo巩固阶段.Watermark = "请选择阶段";
        Cbo巩固阶段.DropDown += Cbo巩固阶段_DropDown;
        Cbo巩固阶段.DropDownClosed += Cbo巩固阶段_DropDownClosed;
        // 
        // Cbo巩固项目
        // 
        Cbo巩固项目.DataSource = null;
        Cbo巩固项目.DropDownAutoWidth = true;
        Cbo巩固项目.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
        Cbo巩固项目.FillColor = System.Drawing.Color.White;
        Cbo巩固项目.Font = new System.Drawing.Font("宋体", 12F);
        Cbo巩固项目.ItemHoverColor = System.Drawing.Color.FromArgb(155, 200, 255);
        Cbo巩固项目.ItemSelectForeColor = System.Drawing.Color.FromArgb(235, 243, 255);
        Cbo巩固项目.Location = new System.Drawing.Point(86, 214);
        Cbo巩固项目.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        Cbo巩固项目.MinimumSize = new System.Drawing.Size(63, 0);
        Cbo巩固项目.Name = "Cbo巩固项目";
        Cbo巩固项目.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
        Cbo巩固项目.Size = new System.Drawing.Size(244, 56);
        Cbo巩固项目.TabIndex = 99;
        Cbo巩固项目.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
        Cbo巩固项目.TrimFilter = true;
        Cbo巩固项目.Watermark = "请选择项目";
        // 
        // 统计报表
        // 
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        ClientSize = new System.Drawing.Size(1240, 745);
        Controls.Add(canji);
        Name = "统计报表";
        PageIndex = 1009;
        Text = "统计报表";
        ZoomScaleRect = new System.Drawing.Rectangle(15, 15, 962, 569);
        Load += 统计报表_Load;
        uiCheckBoxGroup1.ResumeLayout(false);
        canji.ResumeLayout(false);
        Home.ResumeLayout(false);
        uiGroupBox1.ResumeLayout(false);
        Tp入学率.ResumeLayout(false);
        uiTitlePanel1.ResumeLayout(false);
        Tp统计报表.ResumeLayout(false);
        Tp残疾.ResumeLayout(false);
        Tp普及普惠.ResumeLayout(false);
        Tp巩固率.ResumeLayout(false);
        ResumeLayout(false);
    }

    private Sunny.UI.UITabControl canji;
    private System.Windows.Forms.TabPage Home;
    private Sunny.UI.UILabel uiLabel2;
    private Sunny.UI.UILabel uiLabel1;
    private Sunny.UI.UIComboBox cbo乡镇;
    private Sunny.UI.UIComboBox cbo年份;
    private System.Windows.Forms.TabPage Tp入学率;
    private Sunny.UI.UIButton btn重置;
    private Sunny.UI.UIButton uiButton3;
    private Sunny.UI.UIButton uiButton4;
    private Sunny.UI.UIButton uiButton2;
    private Sunny.UI.UILabel uiLabel3;
    private Sunny.UI.UIComboBox cbo花名册;
    private Sunny.UI.UIComboBox cbo统计项目;
    private Sunny.UI.UITitlePanel uiTitlePanel1;
    private Sunny.UI.UIGroupBox uiGroupBox1;
    private Sunny.UI.UIComboTreeView cbo小学;
    private Sunny.UI.UIComboTreeView cbo幼儿园;
    private Sunny.UI.UIComboTreeView cbo村委会;
    private Sunny.UI.UIComboTreeView cbo初中;
    private Sunny.UI.UILabel uiLabel7;
    private Sunny.UI.UILabel uiLabel5;
    private Sunny.UI.UILabel uiLabel6;
    private Sunny.UI.UILabel uiLabel4;
    private Sunny.UI.UISymbolButton cbo导出误差;
    private System.Windows.Forms.TabPage Tp统计报表;
    private Sunny.UI.UIButton uiButton5;
    private Sunny.UI.UIButton btn统计报表;
    private Sunny.UI.UIComboBox cbo项目;
    private Sunny.UI.UIComboBox cbo学校;
    private Sunny.UI.UIComboBox cbo阶段;
    private Sunny.UI.UILabel uiLabel10;
    private Sunny.UI.UILabel uiLabel9;
    private Sunny.UI.UILabel uiLabel8;
    private Sunny.UI.UIComboBox cbo数据库年份;
    private Sunny.UI.UILabel uiLabel12;
    private System.Windows.Forms.TabPage Tp残疾;
    private Sunny.UI.UIButton uiButton6;
    private Sunny.UI.UIButton btn模板导出;
    private System.Windows.Forms.TabPage Tp普及普惠;
    private Sunny.UI.UIButton uiButton7;
    private Sunny.UI.UIComboBox hmc;
    private Sunny.UI.UILabel uiLabel11;
    private Sunny.UI.UIButton uiButton1;
    private Sunny.UI.UIComboBox tjxm;
    private Sunny.UI.UIComboTreeView yey村委会;
    private Sunny.UI.UIComboTreeView yey学校;
    private Sunny.UI.UILabel uiLabel15;
    private Sunny.UI.UILabel uiLabel16;
    private Sunny.UI.UILabel uiLabel14;
    private Sunny.UI.UIComboBox yey乡镇;
    private Sunny.UI.UILabel uiLabel13;
    private Sunny.UI.UIComboBox yey年份;
    private System.Windows.Forms.TabPage Tp巩固率;
    private Sunny.UI.UIComboBox Cbo巩固阶段;
    private Sunny.UI.UIComboBox Cbo巩固项目;
    private Sunny.UI.UIComboBox Cbo巩固年份;
    private Sunny.UI.UIButton Btn巩固率统计;
    private Sunny.UI.UIButton Btn巩固率花名册;
    private Sunny.UI.UIComboBox Cbo巩固学校;
    private Sunny.UI.UILabel uiLabel17;
}
