namespace Students
{
    partial class 就读证明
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(就读证明));
            uiLabel1 = new Sunny.UI.UILabel();
            uiLabel2 = new Sunny.UI.UILabel();
            cbo村委会 = new Sunny.UI.UIComboTreeView();
            cbo学区 = new Sunny.UI.UIComboTreeView();
            uiLabel3 = new Sunny.UI.UILabel();
            cbo年龄 = new Sunny.UI.UIComboTreeView();
            uiButton1 = new Sunny.UI.UIButton();
            uiLabel4 = new Sunny.UI.UILabel();
            cbo学校 = new Sunny.UI.UIComboTreeView();
            uiLabel5 = new Sunny.UI.UILabel();
            uiLabel6 = new Sunny.UI.UILabel();
            cbo数据库 = new Sunny.UI.UIComboTreeView();
            SuspendLayout();
            // 
            // uiLabel1
            // 
            uiLabel1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            uiLabel1.Location = new System.Drawing.Point(12, 39);
            uiLabel1.Name = "uiLabel1";
            uiLabel1.Size = new System.Drawing.Size(74, 23);
            uiLabel1.TabIndex = 0;
            uiLabel1.Text = "村委会";
            uiLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            uiLabel1.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // uiLabel2
            // 
            uiLabel2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            uiLabel2.Location = new System.Drawing.Point(459, 39);
            uiLabel2.Name = "uiLabel2";
            uiLabel2.Size = new System.Drawing.Size(48, 23);
            uiLabel2.TabIndex = 1;
            uiLabel2.Text = "学区";
            uiLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            uiLabel2.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // cbo村委会
            // 
            cbo村委会.CheckBoxes = true;
            cbo村委会.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
            cbo村委会.FillColor = System.Drawing.Color.White;
            cbo村委会.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            cbo村委会.Location = new System.Drawing.Point(93, 39);
            cbo村委会.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            cbo村委会.MinimumSize = new System.Drawing.Size(63, 0);
            cbo村委会.Name = "cbo村委会";
            cbo村委会.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
            cbo村委会.Size = new System.Drawing.Size(266, 29);
            cbo村委会.TabIndex = 2;
            cbo村委会.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            cbo村委会.Watermark = "";
            cbo村委会.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // cbo学区
            // 
            cbo学区.CheckBoxes = true;
            cbo学区.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
            cbo学区.FillColor = System.Drawing.Color.White;
            cbo学区.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            cbo学区.Location = new System.Drawing.Point(514, 39);
            cbo学区.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            cbo学区.MinimumSize = new System.Drawing.Size(63, 0);
            cbo学区.Name = "cbo学区";
            cbo学区.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
            cbo学区.Size = new System.Drawing.Size(116, 29);
            cbo学区.TabIndex = 2;
            cbo学区.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            cbo学区.Watermark = "";
            cbo学区.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // uiLabel3
            // 
            uiLabel3.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            uiLabel3.Location = new System.Drawing.Point(459, 102);
            uiLabel3.Name = "uiLabel3";
            uiLabel3.Size = new System.Drawing.Size(48, 23);
            uiLabel3.TabIndex = 1;
            uiLabel3.Text = "周岁";
            uiLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            uiLabel3.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // cbo年龄
            // 
            cbo年龄.CheckBoxes = true;
            cbo年龄.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
            cbo年龄.FillColor = System.Drawing.Color.White;
            cbo年龄.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            cbo年龄.Location = new System.Drawing.Point(514, 102);
            cbo年龄.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            cbo年龄.MinimumSize = new System.Drawing.Size(63, 0);
            cbo年龄.Name = "cbo年龄";
            cbo年龄.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
            cbo年龄.Size = new System.Drawing.Size(116, 29);
            cbo年龄.TabIndex = 2;
            cbo年龄.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            cbo年龄.Watermark = "";
            cbo年龄.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // uiButton1
            // 
            uiButton1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            uiButton1.Location = new System.Drawing.Point(112, 177);
            uiButton1.MinimumSize = new System.Drawing.Size(1, 1);
            uiButton1.Name = "uiButton1";
            uiButton1.Size = new System.Drawing.Size(119, 43);
            uiButton1.TabIndex = 3;
            uiButton1.Text = " 导出就读证明";
            uiButton1.TipsText = "导出非本校学生就读证明";
            uiButton1.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            uiButton1.Click += UiButton1_Click;
            // 
            // uiLabel4
            // 
            uiLabel4.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            uiLabel4.Location = new System.Drawing.Point(12, 102);
            uiLabel4.Name = "uiLabel4";
            uiLabel4.Size = new System.Drawing.Size(74, 23);
            uiLabel4.TabIndex = 0;
            uiLabel4.Text = "学校";
            uiLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            uiLabel4.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // cbo学校
            // 
            cbo学校.CheckBoxes = true;
            cbo学校.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
            cbo学校.FillColor = System.Drawing.Color.White;
            cbo学校.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            cbo学校.Location = new System.Drawing.Point(93, 102);
            cbo学校.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            cbo学校.MinimumSize = new System.Drawing.Size(63, 0);
            cbo学校.Name = "cbo学校";
            cbo学校.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
            cbo学校.Size = new System.Drawing.Size(266, 29);
            cbo学校.TabIndex = 2;
            cbo学校.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            cbo学校.Watermark = "请选择您的学校";
            cbo学校.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // uiLabel5
            // 
            uiLabel5.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            uiLabel5.Location = new System.Drawing.Point(337, 159);
            uiLabel5.Name = "uiLabel5";
            uiLabel5.Size = new System.Drawing.Size(293, 79);
            uiLabel5.TabIndex = 4;
            uiLabel5.Text = "本页面用于导出非本校学生就读证明\r\n如需导出本校学生就读证明请移步学生列表\r\n";
            uiLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            uiLabel5.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // uiLabel6
            // 
            uiLabel6.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            uiLabel6.Location = new System.Drawing.Point(660, 39);
            uiLabel6.Name = "uiLabel6";
            uiLabel6.Size = new System.Drawing.Size(102, 23);
            uiLabel6.TabIndex = 1;
            uiLabel6.Text = "数据库年份";
            uiLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            uiLabel6.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // cbo数据库
            // 
            cbo数据库.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
            cbo数据库.FillColor = System.Drawing.Color.White;
            cbo数据库.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            cbo数据库.Location = new System.Drawing.Point(769, 39);
            cbo数据库.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            cbo数据库.MinimumSize = new System.Drawing.Size(63, 0);
            cbo数据库.Name = "cbo数据库";
            cbo数据库.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
            cbo数据库.Size = new System.Drawing.Size(116, 29);
            cbo数据库.TabIndex = 2;
            cbo数据库.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            cbo数据库.Watermark = "";
            cbo数据库.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // 就读证明
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            ClientSize = new System.Drawing.Size(1240, 745);
            Controls.Add(uiLabel5);
            Controls.Add(uiButton1);
            Controls.Add(cbo年龄);
            Controls.Add(cbo数据库);
            Controls.Add(cbo学区);
            Controls.Add(cbo学校);
            Controls.Add(cbo村委会);
            Controls.Add(uiLabel3);
            Controls.Add(uiLabel6);
            Controls.Add(uiLabel2);
            Controls.Add(uiLabel4);
            Controls.Add(uiLabel1);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "就读证明";
            PageIndex = 1014;
            Text = "就读证明";
            Initialize += 就读证明_Initialize;
            ResumeLayout(false);
        }

        private Sunny.UI.UILabel uiLabel1;
        private Sunny.UI.UILabel uiLabel2;
        private Sunny.UI.UIComboTreeView cbo学校;
        private Sunny.UI.UIComboTreeView cbo村委会;
        private Sunny.UI.UIComboTreeView cbo学区;
        private Sunny.UI.UILabel uiLabel3;
        private Sunny.UI.UIComboTreeView cbo年龄;
        private Sunny.UI.UIButton uiButton1;
        private Sunny.UI.UILabel uiLabel4;
        private Sunny.UI.UILabel uiLabel5;
        private Sunny.UI.UILabel uiLabel6;
        private Sunny.UI.UIComboTreeView cbo数据库;
    }
}
