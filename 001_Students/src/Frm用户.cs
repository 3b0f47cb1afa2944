/*
 * Password-change page: the confirm handler checks that the username, old-password and
 * new-password boxes are non-empty, MD5-hashes both trimmed passwords through LoginBLL and passes
 * them with the trimmed username to LoginBLL.修改密码. A false result clears both password boxes and
 * refocuses the username; success shows a notice and closes the page.
 */
using System;
using Sunny.UI;
using StudentsDAL;

namespace Students
{
    public partial class Frm用户 : UIPage
    {
        readonly LoginBLL BLL = new();
        public Frm用户()
        {
            InitializeComponent();
        }

        private void 保存_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(user.Text))
            {
                UIMessageBox.Show("请输入用户名", "登录提示", UIStyle.Blue, UIMessageBoxButtons.OK);
                user.Focus();
                return;
            }
            if (string.IsNullOrEmpty(passjiu.Text))
            {
                UIMessageBox.Show("请输入原密码", "登录提示", UIStyle.Blue, UIMessageBoxButtons.OK);
                passjiu.Focus();
                return;
            }
            if (string.IsNullOrEmpty(passxin.Text))
            {
                UIMessageBox.Show("请输入新密码", "登录提示", UIStyle.Blue, UIMessageBoxButtons.OK);
                passxin.Focus();
                return;
            }
            // Only hashes go to LoginBLL.修改密码, never the typed passwords.
            string pass1 = LoginBLL.MD5(passjiu.Text.Trim());
            string pass2 = LoginBLL.MD5(passxin.Text.Trim());
            bool isAccess = LoginBLL.修改密码(user.Text.Trim(), pass1, pass2);
            // Any false result gets the same message, so the user is not told which value was
            // rejected.
            if (!isAccess)
            {
                UIMessageBox.Show("用户名或密码错误", "登录提示", UIStyle.Blue, UIMessageBoxButtons.OK);
                user.Focus();
                passjiu.Clear();
                passxin.Clear();
                return;
            }
            UIMessageBox.Show("修改成功！请妥善保管新密码！", "提示", UIStyle.Blue, UIMessageBoxButtons.OK);
            Close();
        }

        /// <summary>
        /// Closes without saving.
        /// </summary>
        private void 删除_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
