// 付款（充值）窗体的替身：计费服务不在本程序中重建。此窗体只显示账号，不收取任何款项，账号仍为过期状态。
namespace Students
{
    public class 付款 : Form
    {
        public string user { get; set; }

        public 付款()
        {
            Text = "付款";
            ClientSize = new Size(360, 120);
            StartPosition = FormStartPosition.CenterScreen;
            var label = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
            Controls.Add(label);
            // The text is built on Load, not in the constructor, so it shows whatever user holds
            // when the form loads; a null user leaves the brackets empty.
            Load += (s, e) => label.Text = $"账号【{user}】已过期。\n此处不提供在线充值，请联系管理员。";
        }
    }
}
