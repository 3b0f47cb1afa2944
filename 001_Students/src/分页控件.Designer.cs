namespace Students
{
    partial class 分页控件
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            btnFirst = new Sunny.UI.UIButton();
            btnPrev = new Sunny.UI.UIButton();
            cmbPageSize = new Sunny.UI.UIComboBox();
            lblGotoPage = new Sunny.UI.UILabel();
            txtPageNumber = new Sunny.UI.UITextBox();
            uiLabel1 = new Sunny.UI.UILabel();
            btnNext = new Sunny.UI.UIButton();
            btnLast = new Sunny.UI.UIButton();
            uiLabel2 = new Sunny.UI.UILabel();
            flowLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // flowLayoutPanel
            // 
            flowLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            flowLayoutPanel.Controls.Add(btnFirst);
            flowLayoutPanel.Controls.Add(btnPrev);
            flowLayoutPanel.Controls.Add(cmbPageSize);
            flowLayoutPanel.Controls.Add(lblGotoPage);
            flowLayoutPanel.Controls.Add(txtPageNumber);
            flowLayoutPanel.Controls.Add(uiLabel1);
            flowLayoutPanel.Controls.Add(btnNext);
            flowLayoutPanel.Controls.Add(btnLast);
            flowLayoutPanel.Controls.Add(uiLabel2);
            flowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            flowLayoutPanel.Font = new System.Drawing.Font("宋体", 12F);
            flowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            flowLayoutPanel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            flowLayoutPanel.MinimumSize = new System.Drawing.Size(1, 1);
            flowLayoutPanel.Name = "flowLayoutPanel";
            flowLayoutPanel.Padding = new System.Windows.Forms.Padding(2);
            flowLayoutPanel.Size = new System.Drawing.Size(1152, 38);
            flowLayoutPanel.TabIndex = 0;
            // 
            // btnFirst
            // 
            btnFirst.Font = new System.Drawing.Font("宋体", 12F);
            btnFirst.Location = new System.Drawing.Point(5, 5);
            btnFirst.MinimumSize = new System.Drawing.Size(1, 1);
            btnFirst.Name = "btnFirst";
            btnFirst.Size = new System.Drawing.Size(75, 23);
            btnFirst.TabIndex = 0;
            btnFirst.Text = "首页";
            btnFirst.Click += BtnFirst_Click;
            // 
            // btnPrev
            // 
            btnPrev.Font = new System.Drawing.Font("宋体", 12F);
            btnPrev.Location = new System.Drawing.Point(86, 5);
            btnPrev.MinimumSize = new System.Drawing.Size(1, 1);
            btnPrev.Name = "btnPrev";
            btnPrev.Size = new System.Drawing.Size(75, 23);
            btnPrev.TabIndex = 1;
            btnPrev.Text = "上一页";
            btnPrev.Click += BtnPrev_Click;
            // 
            // cmbPageSize
            // 
            cmbPageSize.DataSource = null;
            cmbPageSize.DropDownAutoWidth = true;
            cmbPageSize.DropDownStyle = Sunny.UI.UIDropDownStyle.DropDownList;
            cmbPageSize.FillColor = System.Drawing.Color.White;
            cmbPageSize.Font = new System.Drawing.Font("宋体", 12F);
            cmbPageSize.ItemHoverColor = System.Drawing.Color.FromArgb(155, 200, 255);
            cmbPageSize.Items.AddRange(new object[] { "30", "50", "100", "全部" });
            cmbPageSize.ItemSelectForeColor = System.Drawing.Color.FromArgb(235, 243, 255);
            cmbPageSize.Location = new System.Drawing.Point(168, 7);
            cmbPageSize.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            cmbPageSize.MinimumSize = new System.Drawing.Size(63, 0);
            cmbPageSize.Name = "cmbPageSize";
            cmbPageSize.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
            cmbPageSize.Size = new System.Drawing.Size(121, 27);
            cmbPageSize.TabIndex = 2;
            cmbPageSize.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            cmbPageSize.Watermark = "";
            cmbPageSize.SelectedIndexChanged += CmbPageSize_SelectedIndexChanged;
            // 
            // lblGotoPage
            // 
            lblGotoPage.BackColor = System.Drawing.Color.Transparent;
            lblGotoPage.Font = new System.Drawing.Font("宋体", 12F);
            lblGotoPage.ForeColor = System.Drawing.Color.FromArgb(48, 48, 48);
            lblGotoPage.Location = new System.Drawing.Point(296, 2);
            lblGotoPage.Name = "lblGotoPage";
            lblGotoPage.Size = new System.Drawing.Size(74, 25);
            lblGotoPage.TabIndex = 3;
            lblGotoPage.Text = "跳转到第";
            lblGotoPage.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txtPageNumber
            // 
            txtPageNumber.Font = new System.Drawing.Font("宋体", 12F);
            txtPageNumber.Location = new System.Drawing.Point(377, 7);
            txtPageNumber.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            txtPageNumber.MinimumSize = new System.Drawing.Size(1, 16);
            txtPageNumber.Name = "txtPageNumber";
            txtPageNumber.Padding = new System.Windows.Forms.Padding(5);
            txtPageNumber.ShowText = false;
            txtPageNumber.Size = new System.Drawing.Size(42, 27);
            txtPageNumber.TabIndex = 4;
            txtPageNumber.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            txtPageNumber.Watermark = "";
            txtPageNumber.Leave += TxtPageNumber_Leave;
            // 
            // uiLabel1
            // 
            uiLabel1.BackColor = System.Drawing.Color.Transparent;
            uiLabel1.Font = new System.Drawing.Font("宋体", 12F);
            uiLabel1.ForeColor = System.Drawing.Color.FromArgb(48, 48, 48);
            uiLabel1.Location = new System.Drawing.Point(426, 2);
            uiLabel1.Name = "uiLabel1";
            uiLabel1.Size = new System.Drawing.Size(28, 25);
            uiLabel1.TabIndex = 3;
            uiLabel1.Text = "页";
            uiLabel1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // btnNext
            // 
            btnNext.Font = new System.Drawing.Font("宋体", 12F);
            btnNext.Location = new System.Drawing.Point(460, 5);
            btnNext.MinimumSize = new System.Drawing.Size(1, 1);
            btnNext.Name = "btnNext";
            btnNext.Size = new System.Drawing.Size(75, 23);
            btnNext.TabIndex = 6;
            btnNext.Text = "下一页";
            btnNext.Click += BtnNext_Click;
            // 
            // btnLast
            // 
            btnLast.Font = new System.Drawing.Font("宋体", 12F);
            btnLast.Location = new System.Drawing.Point(541, 5);
            btnLast.MinimumSize = new System.Drawing.Size(1, 1);
            btnLast.Name = "btnLast";
            btnLast.Size = new System.Drawing.Size(75, 23);
            btnLast.TabIndex = 7;
            btnLast.Text = "末页";
            btnLast.Click += BtnLast_Click;
            // 
            // uiLabel2
            // 
            uiLabel2.AutoSize = true;
            uiLabel2.BackColor = System.Drawing.Color.Transparent;
            uiLabel2.Font = new System.Drawing.Font("宋体", 12F);
            uiLabel2.ForeColor = System.Drawing.Color.FromArgb(48, 48, 48);
            uiLabel2.Location = new System.Drawing.Point(622, 2);
            uiLabel2.Name = "uiLabel2";
            uiLabel2.Size = new System.Drawing.Size(0, 20);
            uiLabel2.TabIndex = 3;
            uiLabel2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // 分页控件
            // 
            Controls.Add(flowLayoutPanel);
            Name = "分页控件";
            Size = new System.Drawing.Size(1152, 38);
            flowLayoutPanel.ResumeLayout(false);
            flowLayoutPanel.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private Sunny.UI.UIButton btnFirst;
        private Sunny.UI.UIButton btnPrev;
        private Sunny.UI.UIComboBox cmbPageSize;
        private Sunny.UI.UITextBox txtPageNumber;
        private Sunny.UI.UIButton btnNext;
        private Sunny.UI.UIButton btnLast;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
        private Sunny.UI.UILabel lblGotoPage;
        private Sunny.UI.UILabel uiLabel1;
        private Sunny.UI.UILabel uiLabel2;
    }
}
