/*
 * Hosts every page as a borderless child control that fills its own tab, and routes each page
 * activation through ShowPage. The Load event covers the tab selected at start, since no Selected
 * event has fired yet, and Selected covers each later choice. The shown set is the only state the
 * two handlers share. Closing this window also closes the login form passed to the constructor.
 */
using Sunny.UI;

namespace Students
{
    /// <summary>
    /// 主窗体：登录后显示，每个页面占一个选项卡；关闭主窗体即结束程序（登录窗体只是被隐藏）
    /// </summary>
    public class FrmMain : Form
    {
        private readonly TabControl tabs = new() { Dock = DockStyle.Fill };
        /// <summary>
        /// Pages already shown once. ShowPage relies on HashSet.Add returning false to tell a
        /// revisit from a first visit.
        /// </summary>
        private readonly HashSet<UIPage> shown = [];

        public FrmMain(FrmLogin login)
        {
            Text = "学生管理系统";
            ClientSize = new Size(1280, 800);
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(tabs);
            UIPage[] pages =
            [
                new 系统管理(),
                new 分班工具(),
                new 成绩表BLL(),
                new 统计报表(),
                new AncardBLL(),
                new Frm用户(),
                new 健康体检(),
                new 考场安排(),
                new 就读证明(),
                new 到效率(),
            ];
            foreach (var page in pages)
            {
                // WinForms refuses to add a top-level Form to another control's Controls
                // collection, so this must come before the tab.Controls.Add call below.
                page.TopLevel = false;
                page.FormBorderStyle = FormBorderStyle.None;
                page.Dock = DockStyle.Fill;
                var tab = new TabPage(page.Text) { Tag = page };
                tab.Controls.Add(page);
                tabs.TabPages.Add(tab);
            }
            tabs.Selected += (s, e) => ShowPage(e.TabPage);
            Load += (s, e) => ShowPage(tabs.SelectedTab);
            // 离线登录后会设置 TopMost，显示后恢复，免得遮住对话框
            Shown += (s, e) => TopMost = false;
            FormClosed += (s, e) => login.Close();
        }

        /// <summary>
        /// 首次显示页面时由页面自身触发 Initialize，再次选中时重新初始化
        /// </summary>
        private void ShowPage(TabPage tab)
        {
            // Returns when no tab is selected (tab is null) or when the tab carries no page in its
            // Tag.
            if (tab?.Tag is not UIPage page)
            {
                return;
            }
            if (shown.Add(page))
            {
                page.Show();
            }
            else
            {
                page.Init();
            }
        }
    }
}
