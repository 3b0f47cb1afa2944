using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Sunny.UI;

namespace Students
{
    partial class 系统管理
    {
        private IContainer components = null;
        private UIButton btn导入;
        private UIButton btn导出;
        private UIButton uiButton1;
        private UICheckBoxGroup cbg花名册;
        private UIButton btn导出花名册;
        private UIButton btn反选;
        private UIButton btn全选;
        private UIButton cbo清空;
        private UIButton Btn初始化;
        private UIButton uiButton3;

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
            UICheckBoxGroup uiCheckBoxGroup1;
            ComponentResourceManager resources = new ComponentResourceManager(typeof(系统管理));
            btn导入 = new UIButton();
            Btn初始化 = new UIButton();
            uiButton3 = new UIButton();
            uiButton1 = new UIButton();
            btn导出 = new UIButton();
            btn反选 = new UIButton();
            btn全选 = new UIButton();
            cbo清空 = new UIButton();
            btn导出花名册 = new UIButton();
            uiCheckBoxGroup1 = new UICheckBoxGroup();
            cbg花名册 = new UICheckBoxGroup();
            uiCheckBoxGroup1.SuspendLayout();
            cbg花名册.SuspendLayout();
            SuspendLayout();
            // 
            // uiCheckBoxGroup1
            // 
            uiCheckBoxGroup1.Controls.Add(btn导入);
            uiCheckBoxGroup1.Controls.Add(Btn初始化);
            uiCheckBoxGroup1.Controls.Add(uiButton3);
            uiCheckBoxGroup1.Controls.Add(uiButton1);
            uiCheckBoxGroup1.Controls.Add(btn导出);
            uiCheckBoxGroup1.Font = new Font("微软雅黑", 12F);
            uiCheckBoxGroup1.HoverColor = Color.FromArgb(220, 236, 255);
            uiCheckBoxGroup1.Location = new Point(13, 14);
            uiCheckBoxGroup1.Margin = new Padding(4, 5, 4, 5);
            uiCheckBoxGroup1.MinimumSize = new Size(1, 1);
            uiCheckBoxGroup1.Name = "uiCheckBoxGroup1";
            uiCheckBoxGroup1.Padding = new Padding(0, 32, 0, 0);
            uiCheckBoxGroup1.SelectedIndexes = (List<int>)resources.GetObject("uiCheckBoxGroup1.SelectedIndexes");
            uiCheckBoxGroup1.Size = new Size(369, 179);
            uiCheckBoxGroup1.TabIndex = 0;
            uiCheckBoxGroup1.Text = "数据库管理";
            uiCheckBoxGroup1.TextAlignment = ContentAlignment.MiddleCenter;
            // 
            // btn导入
            // 
            btn导入.Font = new Font("微软雅黑", 12F);
            btn导入.Location = new Point(213, 67);
            btn导入.MinimumSize = new Size(1, 1);
            btn导入.Name = "btn导入";
            btn导入.Size = new Size(136, 35);
            btn导入.TabIndex = 1;
            btn导入.Text = "导入数据库";
            btn导入.Click += Btn导入_Click;
            // 
            // Btn初始化
            // 
            Btn初始化.Font = new Font("微软雅黑", 12F);
            Btn初始化.Location = new Point(213, 123);
            Btn初始化.MinimumSize = new Size(1, 1);
            Btn初始化.Name = "Btn初始化";
            Btn初始化.Size = new Size(136, 35);
            Btn初始化.TabIndex = 0;
            Btn初始化.Text = "初始化";
            Btn初始化.TipsFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            Btn初始化.TipsText = "数据库初始化";
            Btn初始化.Click += Btn初始化_Click;
            // 
            // uiButton3
            // 
            uiButton3.Font = new Font("微软雅黑", 12F);
            uiButton3.Location = new Point(213, 123);
            uiButton3.MinimumSize = new Size(1, 1);
            uiButton3.Name = "uiButton3";
            uiButton3.Size = new Size(136, 35);
            uiButton3.TabIndex = 0;
            uiButton3.Text = "备份数据库";
            uiButton3.TipsFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            uiButton3.Click += UiButton1_Click;
            // 
            // uiButton1
            // 
            uiButton1.Font = new Font("微软雅黑", 12F);
            uiButton1.Location = new Point(21, 123);
            uiButton1.MinimumSize = new Size(1, 1);
            uiButton1.Name = "uiButton1";
            uiButton1.Size = new Size(136, 35);
            uiButton1.TabIndex = 0;
            uiButton1.Text = "备份数据库";
            uiButton1.Click += UiButton1_Click;
            // 
            // btn导出
            // 
            btn导出.Font = new Font("微软雅黑", 12F);
            btn导出.Location = new Point(21, 67);
            btn导出.MinimumSize = new Size(1, 1);
            btn导出.Name = "btn导出";
            btn导出.Size = new Size(136, 35);
            btn导出.TabIndex = 0;
            btn导出.Text = "导出数据库模板";
            btn导出.Click += Btn导出_Click;
            // 
            // cbg花名册
            // 
            cbg花名册.Controls.Add(btn反选);
            cbg花名册.Controls.Add(btn全选);
            cbg花名册.Controls.Add(cbo清空);
            cbg花名册.Controls.Add(btn导出花名册);
            cbg花名册.Font = new Font("微软雅黑", 12F);
            cbg花名册.HoverColor = Color.FromArgb(220, 236, 255);
            cbg花名册.Items.AddRange(new object[] { "学校", "学生", "成绩表", "Ancard", "学生变动情况", "学籍" });
            cbg花名册.Location = new Point(13, 215);
            cbg花名册.Margin = new Padding(4, 5, 4, 5);
            cbg花名册.MinimumSize = new Size(1, 1);
            cbg花名册.Name = "cbg花名册";
            cbg花名册.Padding = new Padding(0, 32, 0, 0);
            cbg花名册.SelectedIndexes = (List<int>)resources.GetObject("cbg花名册.SelectedIndexes");
            cbg花名册.Size = new Size(377, 259);
            cbg花名册.TabIndex = 2;
            cbg花名册.Text = "导出花名册";
            cbg花名册.TextAlignment = ContentAlignment.MiddleCenter;
            cbg花名册.TitleAlignment = HorizontalAlignment.Center;
            // 
            // btn反选
            // 
            btn反选.Font = new Font("微软雅黑", 12F);
            btn反选.Location = new Point(213, 90);
            btn反选.MinimumSize = new Size(1, 1);
            btn反选.Name = "btn反选";
            btn反选.Size = new Size(136, 49);
            btn反选.TabIndex = 0;
            btn反选.Text = "反选";
            btn反选.Click += Btn反选_Click;
            // 
            // btn全选
            // 
            btn全选.Font = new Font("微软雅黑", 12F);
            btn全选.Location = new Point(213, 35);
            btn全选.MinimumSize = new Size(1, 1);
            btn全选.Name = "btn全选";
            btn全选.Size = new Size(136, 49);
            btn全选.TabIndex = 0;
            btn全选.Text = "全选";
            btn全选.Click += Btn全选_Click;
            // 
            // cbo清空
            // 
            cbo清空.Font = new Font("微软雅黑", 12F);
            cbo清空.Location = new Point(213, 199);
            cbo清空.MinimumSize = new Size(1, 1);
            cbo清空.Name = "cbo清空";
            cbo清空.Size = new Size(136, 49);
            cbo清空.TabIndex = 0;
            cbo清空.Text = "清空数据库";
            cbo清空.Click += Cbo清空_Click;
            // 
            // btn导出花名册
            // 
            btn导出花名册.Font = new Font("微软雅黑", 12F);
            btn导出花名册.Location = new Point(213, 145);
            btn导出花名册.MinimumSize = new Size(1, 1);
            btn导出花名册.Name = "btn导出花名册";
            btn导出花名册.Size = new Size(136, 49);
            btn导出花名册.TabIndex = 0;
            btn导出花名册.Text = "导出花名册";
            btn导出花名册.Click += Btn导出花名册_Click;
            // 
            // 系统管理
            // 
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(454, 508);
            Controls.Add(cbg花名册);
            Controls.Add(uiCheckBoxGroup1);
            Name = "系统管理";
            PageIndex = 1002;
            Text = "数据库管理";
            uiCheckBoxGroup1.ResumeLayout(false);
            cbg花名册.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
