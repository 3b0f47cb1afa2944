namespace Students
{
    partial class Frm用户 : global::Sunny.UI.UIPage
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm用户));
            保存 = new Sunny.UI.UIButton();
            label1 = new Sunny.UI.UILabel();
            label2 = new Sunny.UI.UILabel();
            删除 = new Sunny.UI.UIButton();
            label3 = new Sunny.UI.UILabel();
            passxin = new Sunny.UI.UITextBox();
            passjiu = new Sunny.UI.UITextBox();
            user = new Sunny.UI.UITextBox();
            SuspendLayout();
            // 
            // 保存
            // 
            保存.Cursor = System.Windows.Forms.Cursors.Hand;
            保存.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            保存.Location = new System.Drawing.Point(55, 176);
            保存.MinimumSize = new System.Drawing.Size(1, 1);
            保存.Name = "保存";
            保存.Size = new System.Drawing.Size(75, 35);
            保存.TabIndex = 3;
            保存.Text = "确定";
            保存.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            保存.Click += this.保存_Click;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            label1.Location = new System.Drawing.Point(51, 54);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(58, 21);
            label1.TabIndex = 4;
            label1.Text = "用户名";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            label1.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            label2.Location = new System.Drawing.Point(51, 90);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(58, 21);
            label2.TabIndex = 5;
            label2.Text = "原密码";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            label2.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // 删除
            // 
            删除.Cursor = System.Windows.Forms.Cursors.Hand;
            删除.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            删除.Location = new System.Drawing.Point(166, 176);
            删除.MinimumSize = new System.Drawing.Size(1, 1);
            删除.Name = "删除";
            删除.Size = new System.Drawing.Size(75, 35);
            删除.TabIndex = 1;
            删除.Text = "关闭";
            删除.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            删除.Click += this.删除_Click;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            label3.Location = new System.Drawing.Point(49, 126);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(58, 21);
            label3.TabIndex = 5;
            label3.Text = "新密码";
            label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            label3.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // passxin
            // 
            passxin.ButtonSymbol = 61761;
            passxin.Cursor = System.Windows.Forms.Cursors.IBeam;
            passxin.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            passxin.Location = new System.Drawing.Point(114, 126);
            passxin.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            passxin.MinimumSize = new System.Drawing.Size(1, 16);
            passxin.Name = "passxin";
            passxin.PasswordChar = '*';
            passxin.ShowText = false;
            passxin.Size = new System.Drawing.Size(127, 28);
            passxin.TabIndex = 6;
            passxin.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            passxin.Watermark = "";
            passxin.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // passjiu
            // 
            passjiu.ButtonSymbol = 61761;
            passjiu.Cursor = System.Windows.Forms.Cursors.IBeam;
            passjiu.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            passjiu.Location = new System.Drawing.Point(114, 88);
            passjiu.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            passjiu.MinimumSize = new System.Drawing.Size(1, 16);
            passjiu.Name = "passjiu";
            passjiu.PasswordChar = '*';
            passjiu.ShowText = false;
            passjiu.Size = new System.Drawing.Size(127, 28);
            passjiu.TabIndex = 6;
            passjiu.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            passjiu.Watermark = "";
            passjiu.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // user
            // 
            user.ButtonSymbol = 61761;
            user.Cursor = System.Windows.Forms.Cursors.IBeam;
            user.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            user.Location = new System.Drawing.Point(116, 48);
            user.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            user.MinimumSize = new System.Drawing.Size(1, 16);
            user.Name = "user";
            user.ShowText = false;
            user.Size = new System.Drawing.Size(127, 30);
            user.TabIndex = 6;
            user.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            user.Watermark = "";
            user.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // Frm用户
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            ClientSize = new System.Drawing.Size(1328, 651);
            Controls.Add(user);
            Controls.Add(passjiu);
            Controls.Add(passxin);
            Controls.Add(label3);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(保存);
            Controls.Add(删除);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "Frm用户";
            PageIndex = 1011;
            Text = "修改密码";
            ResumeLayout(false);
            PerformLayout();
        }

        private Sunny.UI.UIButton 保存;
        private Sunny.UI.UILabel label1;
        private Sunny.UI.UILabel label2;
        private Sunny.UI.UIButton 删除;
        private Sunny.UI.UILabel label3;
        private Sunny.UI.UITextBox passxin;
        private Sunny.UI.UITextBox passjiu;
        private Sunny.UI.UITextBox user;
    }
}
