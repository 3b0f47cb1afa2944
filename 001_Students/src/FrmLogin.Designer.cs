namespace Students
{
    partial class FrmLogin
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLogin));
            uiLinkLabel2 = new Sunny.UI.UILinkLabel();
            uiLinkLabel1 = new Sunny.UI.UILinkLabel();
            SuspendLayout();
            // 
            // lblTitle
            // 
            lblTitle.Text = "学生管理系统";
            // 
            // lblSubText
            // 
            lblSubText.Location = new System.Drawing.Point(376, 421);
            lblSubText.Text = "torvira 2.0.0.1";
            // 
            // uiLinkLabel2
            // 
            uiLinkLabel2.ActiveLinkColor = System.Drawing.Color.FromArgb(220, 155, 40);
            uiLinkLabel2.AutoSize = true;
            uiLinkLabel2.Font = new System.Drawing.Font("微软雅黑", 12F);
            uiLinkLabel2.ForeColor = System.Drawing.Color.FromArgb(48, 48, 48);
            uiLinkLabel2.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            uiLinkLabel2.Location = new System.Drawing.Point(529, 381);
            uiLinkLabel2.Name = "uiLinkLabel2";
            uiLinkLabel2.Size = new System.Drawing.Size(74, 21);
            uiLinkLabel2.TabIndex = 11;
            uiLinkLabel2.TabStop = true;
            uiLinkLabel2.Text = "忘记密码";
            uiLinkLabel2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            uiLinkLabel2.VisitedLinkColor = System.Drawing.Color.FromArgb(230, 80, 80);
            uiLinkLabel2.Click += UiLinkLabel2_Click;
            // 
            // uiLinkLabel1
            // 
            uiLinkLabel1.ActiveLinkColor = System.Drawing.Color.FromArgb(220, 155, 40);
            uiLinkLabel1.AutoSize = true;
            uiLinkLabel1.Font = new System.Drawing.Font("微软雅黑", 12F);
            uiLinkLabel1.ForeColor = System.Drawing.Color.FromArgb(48, 48, 48);
            uiLinkLabel1.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            uiLinkLabel1.Location = new System.Drawing.Point(431, 381);
            uiLinkLabel1.Name = "uiLinkLabel1";
            uiLinkLabel1.Size = new System.Drawing.Size(74, 21);
            uiLinkLabel1.TabIndex = 12;
            uiLinkLabel1.TabStop = true;
            uiLinkLabel1.Text = "注册账号";
            uiLinkLabel1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            uiLinkLabel1.VisitedLinkColor = System.Drawing.Color.FromArgb(230, 80, 80);
            uiLinkLabel1.Click += UiLinkLabel1_Click;
            // 
            // FrmLogin
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            ClientSize = new System.Drawing.Size(750, 450);
            Controls.Add(uiLinkLabel2);
            Controls.Add(uiLinkLabel1);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "FrmLogin";
            ShowIcon = true;
            ShowInTaskbar = true;
            SubText = "torvira 2.0.0.1";
            Text = "学生管理系统";
            Title = "学生管理系统";
            ZoomScaleRect = new System.Drawing.Rectangle(15, 15, 800, 450);
            ButtonLoginClick += FrmLogin_ButtonLoginClick;
            ButtonCancelClick += FrmLogin_ButtonCancelClick;
            Load += FrmLogin_Load;
            MouseDown += FrmLogin_MouseDown;
            MouseMove += FrmLogin_MouseMove;
            MouseUp += FrmLogin_MouseUp;
            Controls.SetChildIndex(lblTitle, 0);
            Controls.SetChildIndex(lblSubText, 0);
            Controls.SetChildIndex(uiPanel1, 0);
            Controls.SetChildIndex(uiLinkLabel1, 0);
            Controls.SetChildIndex(uiLinkLabel2, 0);
            ResumeLayout(false);
            PerformLayout();
        }

        private Sunny.UI.UILinkLabel uiLinkLabel2;
        private Sunny.UI.UILinkLabel uiLinkLabel1;
    }
}
