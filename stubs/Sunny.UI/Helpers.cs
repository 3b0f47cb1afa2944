// Stand-in for the Sunny.UI control library: enums and static helpers (message boxes, tips, notifiers,
// input dialog, wait/process/status forms, string extensions), written from the project's call sites.
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Sunny.UI.Win32
{
    internal static class Win32Marker { }
}

namespace Sunny.UI
{
    public enum UIStyle { Blue, Green, Red, OrangeRed, Custom }
    public enum UIMessageBoxButtons { OK, OKCancel }
    public enum UIDropDownStyle { DropDown, DropDownList }
    public enum UILoginFormFocusControl { FocusUserName, FocusPassword }
    public enum UINotifierType { INFO, OK, WARNING, ERROR }

    public static class StringEx
    {
        /// <summary>转换失败时返回 0，不抛异常</summary>
        public static int ToInt(this string s)
        {
            if (int.TryParse(s?.Trim(), out int i)) return i;
            return double.TryParse(s?.Trim(), out double d) && d > int.MinValue && d < int.MaxValue ? (int)d : 0;
        }

        public static bool IsNullOrEmpty(this string s) => string.IsNullOrEmpty(s);
    }

    /// <summary>提示、通知和等待窗在程序的界面线程上显示：界面线程（含 Application.Run 之前）直接执行，
    /// 线程池线程转到第一个已创建句柄的窗体；没有这样的窗体时不显示。只用一个界面线程，因为 libgdiplus 不能多线程绘制。</summary>
    internal static class UiThread
    {
        private static bool Target(out Control host)
        {
            host = null;
            if (!Thread.CurrentThread.IsThreadPoolThread) return true;
            try { host = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.IsHandleCreated && !(f is TipForm)); }
            catch (InvalidOperationException) { }
            return host != null;
        }

        public static void Post(Action a)
        {
            if (Target(out Control h)) { if (h == null) a(); else h.BeginInvoke(a); }
        }

        public static void Send(Action a)
        {
            if (Target(out Control h)) { if (h == null || !h.InvokeRequired) a(); else h.Invoke(a); }
        }
    }

    /// <summary>提示、通知和等待窗：无边框、不抢焦点</summary>
    internal class TipForm : Form
    {
        public readonly Label Label = new Label { Name = "lblMessage", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };

        public TipForm(string name)
        {
            Name = name;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Controls.Add(Label);
        }

        protected override bool ShowWithoutActivation => true;
    }

    internal static class Popup
    {
        /// <summary>所属窗体的顶层窗口区域，没有可见窗口时取屏幕工作区</summary>
        public static Rectangle Area(Form owner)
        {
            if (owner?.TopLevelControl is Form top && top.Visible) return top.Bounds;
            return Screen.PrimaryScreen.WorkingArea;
        }

        /// <summary>非模态提示，delay 毫秒后自动关闭；notifier 显示在右下角</summary>
        public static void Tip(Form owner, string text, Color back, int delay, bool notifier = false)
        {
            UIMessageBox.RaiseShown(text);
            Rectangle area = Area(owner);
            UiThread.Post(() =>
            {
                var f = new TipForm(notifier ? "UINotifier" : "UIMessageTip") { BackColor = back, TopMost = true };
                f.Label.Text = text;
                Size size = TextRenderer.MeasureText(text, f.Label.Font, new Size(400, 0), TextFormatFlags.WordBreak);
                f.Size = new Size(Math.Max(size.Width + 40, 160), size.Height + 30);
                f.Location = notifier
                    ? new Point(area.Right - f.Width - 12, area.Bottom - f.Height - 12)
                    : new Point(area.Left + (area.Width - f.Width) / 2, area.Top + area.Height / 4);
                var timer = new System.Windows.Forms.Timer { Interval = Math.Max(delay, 100) };
                // Mono 在模态窗口打开期间禁用其余窗体并忽略它们的 Close：到时直接释放
                timer.Tick += (s, e) => { timer.Dispose(); f.Dispose(); };
                f.Show();
                timer.Start();
            });
        }

        /// <summary>模态对话框在所属窗体的界面线程上显示；没有可用窗体时在当前线程显示</summary>
        public static T OnUi<T>(Form owner, Func<T> show)
        {
            Form top = owner?.TopLevelControl as Form;
            if (top == null || !top.IsHandleCreated)
            {
                try { top = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !(f is TipForm) && f.IsHandleCreated && f.Visible); }
                catch (InvalidOperationException) { top = null; }
            }
            return top != null && top.IsHandleCreated && top.InvokeRequired ? (T)top.Invoke(show) : show();
        }

        /// <summary>带提示文字、确定（和取消）按钮的对话框，extra 放在文字下方</summary>
        public static Form Build(string name, string caption, string text, bool cancel, Control extra = null)
        {
            var f = new Form
            {
                Name = name, Text = caption, FormBorderStyle = FormBorderStyle.FixedDialog, MaximizeBox = false, MinimizeBox = false,
                ShowInTaskbar = false, StartPosition = FormStartPosition.CenterScreen
            };
            var lbl = new Label { Name = "lblMessage", Text = text, Location = new Point(20, 20) };
            lbl.Size = TextRenderer.MeasureText(text ?? "", lbl.Font, new Size(460, 0), TextFormatFlags.WordBreak) + new Size(4, 4);
            f.Controls.Add(lbl);
            int w = Math.Max(lbl.Width + 40, 320), y = lbl.Bottom + 15;
            if (extra != null)
            {
                extra.SetBounds(20, y, w - 40, extra.Height);
                f.Controls.Add(extra);
                y += extra.Height + 15;
            }
            var ok = new Button { Name = "btnOK", Text = "确定", DialogResult = DialogResult.OK, Size = new Size(88, 30), Location = new Point(w - 108, y) };
            f.Controls.Add(ok);
            f.AcceptButton = f.CancelButton = ok;
            if (cancel)
            {
                var no = new Button { Name = "btnCancel", Text = "取消", DialogResult = DialogResult.Cancel, Size = ok.Size, Location = ok.Location };
                ok.Left -= 98;
                f.Controls.Add(no);
                f.CancelButton = no;
            }
            f.ClientSize = new Size(w, y + 45);
            return f;
        }

        public static bool Ask(string caption, string text, bool cancel, Form owner = null)
        {
            UIMessageBox.RaiseShown(text);
            return OnUi(owner, () =>
            {
                using (Form f = Build("UIMessageBox", caption, text, cancel))
                {
                    return f.ShowDialog() == DialogResult.OK;
                }
            });
        }
    }

    public static class UIMessageBox
    {
        /// <summary>每个对话框、提示和通知显示之前以其文字触发</summary>
        public static event Action<string> Shown;

        internal static void RaiseShown(string text) => Shown?.Invoke(text);

        /// <summary>
        /// The style and showMask arguments are ignored here, so every box looks the same and the
        /// owner is never masked, unlike Sunny.UI, which colors the box by style and can dim the
        /// owner behind it.
        /// </summary>
        public static bool Show(string text, string caption = "提示", UIStyle style = UIStyle.Blue,
            UIMessageBoxButtons buttons = UIMessageBoxButtons.OK, bool showMask = false)
            => Popup.Ask(caption, text, buttons == UIMessageBoxButtons.OKCancel);

        public static bool Show(string text, bool showMask) => Show(text, "提示");

        public static void ShowError(string text) => Show(text, "错误");

        public static void ShowInfo(string text) => Show(text, "提示");

        public static void ShowSuccess(string text) => Show(text, "成功");

        public static void ShowWarning(string text) => Show(text, "警告");

        public static bool ShowAsk(string text) => Show(text, "询问", UIStyle.Blue, UIMessageBoxButtons.OKCancel);
    }

    public static class UIMessageTip
    {
        public static void ShowError(string text, int delay = 1000, bool floating = true)
            => Popup.Tip(null, text, Color.FromArgb(253, 226, 226), delay);
    }

    public static class UINotifier
    {
        /// <summary>
        /// Only the ERROR type changes the color, and title and isDialog are ignored, so no title
        /// line appears, unlike Sunny.UI's notifier, which shows the title above the text.
        /// </summary>
        public static void Show(string desc, UINotifierType type, string title = "提示", bool isDialog = false, int timeout = 2000)
            => Popup.Tip(null, desc, type == UINotifierType.ERROR ? Color.FromArgb(253, 226, 226) : Color.FromArgb(236, 245, 255), timeout, true);
    }

    public static class UINotifierHelper
    {
        public static void ShowNotifier(string desc, UINotifierType type = UINotifierType.INFO, string title = "提示", bool isDialog = false, int timeout = 2000)
            => UINotifier.Show(desc, type, title, isDialog, timeout);
    }

    public static class UIInputDialog
    {
        /// <summary>确定时写回 value 并返回 true；取消时 value 不变</summary>
        public static bool ShowInputStringDialog(ref string value, UIStyle style, bool checkEmpty, string desc, bool showMask, int width)
        {
            UIMessageBox.RaiseShown(desc);
            string v = value;
            bool ok = Popup.OnUi(null, () =>
            {
                var txt = new TextBox { Name = "txtInput", Text = v };
                using (Form f = Popup.Build("UIInputDialog", "输入", desc, true, txt))
                {
                    f.ActiveControl = txt;
                    if (checkEmpty) f.FormClosing += (s, e) => e.Cancel = f.DialogResult == DialogResult.OK && txt.Text.Trim() == "";
                    if (f.ShowDialog() != DialogResult.OK) return false;
                    v = txt.Text;
                    return true;
                }
            });
            if (ok) value = v;
            return ok;
        }
    }

    public static class FormEx
    {
        private static readonly Color Error = Color.FromArgb(253, 226, 226), Success = Color.FromArgb(225, 243, 216), Warning = Color.FromArgb(250, 236, 216);

        public static bool ShowAskDialog(this Form form, string msg) => Popup.Ask("询问", msg, true, form);

        /// <summary>
        /// The style argument is ignored, so this box looks like every other ask dialog, unlike
        /// Sunny.UI, which colors it by style.
        /// </summary>
        public static bool ShowAskDialog(this Form form, string title, string msg, UIStyle style) => Popup.Ask(title, msg, true, form);

        public static void ShowErrorDialog(this Form form, string msg) => Popup.Ask("错误", msg, false, form);

        public static void ShowInfoDialog(this Form form, string msg) => Popup.Ask("提示", msg, false, form);

        public static void ShowInfoDialog(this Form form, string title, string msg, UIStyle style) => Popup.Ask(title, msg, false, form);

        public static void ShowSuccessDialog(this Form form, string msg) => Popup.Ask("成功", msg, false, form);

        public static void ShowSuccessDialog(this Form form, string title, string msg) => Popup.Ask(title, msg, false, form);

        public static void ShowWarningDialog(this Form form, string msg) => Popup.Ask("警告", msg, false, form);

        public static void ShowErrorTip(this Form form, string text, int delay = 1000, bool floating = true) => Popup.Tip(form, text, Error, delay);

        public static void ShowSuccessTip(this Form form, string text, int delay = 1000, bool floating = true) => Popup.Tip(form, text, Success, delay);

        public static void ShowWarningTip(this Form form, string text, int delay = 1000, bool floating = true) => Popup.Tip(form, text, Warning, delay);

        public static void ShowErrorNotifier(this Form form, string desc, bool isDialog = false, int timeout = 2000) => Popup.Tip(form, desc, Error, timeout, true);
    }

    /// <summary>等待、进度、状态窗：不模态、不置顶，显示在右下角，不挡住其间弹出的对话框</summary>
    internal class BusyWindow
    {
        private readonly string name;
        private readonly bool withBar;
        private readonly object gate = new object();
        private TipForm form;
        private ProgressBar bar;
        private string text;
        private int value, max;
        private bool open, queued;

        public BusyWindow(string name, bool withBar)
        {
            this.name = name;
            this.withBar = withBar;
        }

        /// <summary>已显示时只更新文字</summary>
        public void Show(Form owner, string desc, int maximum = 0, int initial = 0)
        {
            Rectangle area = Popup.Area(owner);
            lock (gate)
            {
                text = desc;
                max = maximum;
                value = Math.Min(initial, maximum);
                open = true;
            }
            UiThread.Send(() =>
            {
                if (form == null)
                {
                    form = new TipForm(name) { BackColor = Color.White, Size = new Size(320, withBar ? 80 : 56) };
                    if (withBar) form.Controls.Add(bar = new ProgressBar { Name = "progressBar", Dock = DockStyle.Bottom, Height = 20 });
                    form.Location = new Point(area.Right - form.Width - 12, area.Bottom - form.Height - 12);
                    form.Show();
                }
                Apply();
            });
        }

        /// <summary>更新合并成一次界面刷新，紧密循环中调用也不会堵塞</summary>
        public void Update(string desc, int step = 0)
        {
            lock (gate)
            {
                if (!open) return;
                if (desc != null) text = desc;
                value = Math.Min(value + step, max);
                if (queued) return;
                queued = true;
            }
            UiThread.Post(Apply);
        }

        private void Apply()
        {
            lock (gate)
            {
                queued = false;
                if (form == null) return;
                form.Label.Text = text;
                if (bar != null)
                {
                    bar.Maximum = Math.Max(max, 1);
                    bar.Value = Math.Max(0, Math.Min(value, bar.Maximum));
                }
            }
        }

        /// <summary>没有显示时什么也不做</summary>
        public void Hide()
        {
            lock (gate)
            {
                if (!open) return;
                open = false;
            }
            UiThread.Send(() =>
            {
                form?.Close();
                form = null;
                bar = null;
            });
        }
    }

    public static class UIFormServiceHelper
    {
        private static readonly BusyWindow wait = new BusyWindow("UIWaitForm", false), process = new BusyWindow("UIProcessForm", false),
            status = new BusyWindow("UIStatusForm", true);

        public static void ShowWaitForm(this Form form, string desc = "系统正在处理中，请稍候...") => wait.Show(form, desc);

        public static void SetWaitFormDescription(this Form form, string desc) => wait.Update(desc);

        public static void HideWaitForm(this Form form) => wait.Hide();

        /// <summary>
        /// The size and showMask arguments are ignored, and a plain window with fixed text takes
        /// the place of Sunny.UI's animated process indicator.
        /// </summary>
        public static void ShowProcessForm(this Form form, int size = 200, bool showMask = false) => process.Show(form, "请稍候...");

        public static void HideProcessForm(this Form form) => process.Hide();

        public static void ShowStatusForm(this Form form, int maximum, string desc, int value = 0) => status.Show(form, desc, maximum, value);

        public static void SetStatusFormDescription(this Form form, string desc) => status.Update(desc);

        public static void SetStatusFormStepIt(this Form form, int step = 1) => status.Update(null, step);

        public static void HideStatusForm(this Form form) => status.Hide();
    }
}
