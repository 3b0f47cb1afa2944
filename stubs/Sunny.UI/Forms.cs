// Stand-in for the Sunny.UI control library: the form bases (UIPage, UILoginForm) and the generated edit
// dialog (UIEditOption, UIEditForm), written from the project's call sites.
using System.Drawing;
using System.Windows.Forms;

namespace Sunny.UI
{
    /// <summary>页面：主窗体把它作为非顶层窗体放进选项卡</summary>
    public class UIPage : Form
    {
        private bool initialized;

        public int PageIndex { get; set; }
        public int TitleHeight { get; set; }
        public Rectangle ZoomScaleRect { get; set; }

        /// <summary>页面第一次显示时触发，之后每次调用 Init() 再触发</summary>
        public event EventHandler Initialize;

        public void Init()
        {
            initialized = true;
            Initialize?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!initialized) Init();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible && !initialized) Init();
        }

        public void ShowErrorTip(string text) => FormEx.ShowErrorTip(this, text);

        public void ShowErrorDialog(string text) => FormEx.ShowErrorDialog(this, text);
    }

    /// <summary>登录窗体：标题、副标题和放用户名、密码、登录、取消的面板</summary>
    public class UILoginForm : Form
    {
        protected Label lblTitle;
        protected Label lblSubText;
        protected Panel uiPanel1;
        private readonly TextBox txtUser, txtPassword;
        private UILoginFormFocusControl focusControl;

        public event EventHandler ButtonLoginClick;
        public event EventHandler ButtonCancelClick;

        public UILoginForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(750, 450);
            BackColor = Color.FromArgb(235, 243, 255);
            lblTitle = new Label { Name = "lblTitle", TextAlign = ContentAlignment.MiddleCenter, Bounds = new Rectangle(0, 40, 750, 60), Font = new Font(Font.FontFamily, 24F) };
            lblSubText = new Label { Name = "lblSubText", AutoSize = true, Location = new Point(376, 421) };
            uiPanel1 = new Panel { Name = "uiPanel1", Bounds = new Rectangle(400, 130, 300, 230), BackColor = Color.White };
            txtUser = new TextBox { Name = "txtUser", Bounds = new Rectangle(90, 30, 180, 25) };
            txtPassword = new TextBox { Name = "txtPassword", PasswordChar = '*', Bounds = new Rectangle(90, 80, 180, 25) };
            var btnLogin = new Button { Name = "btnLogin", Text = "登录", Bounds = new Rectangle(30, 150, 110, 35) };
            var btnCancel = new Button { Name = "btnCancel", Text = "取消", Bounds = new Rectangle(160, 150, 110, 35) };
            btnLogin.Click += (s, e) => ButtonLoginClick?.Invoke(this, e);
            btnCancel.Click += (s, e) => ButtonCancelClick?.Invoke(this, e);
            uiPanel1.Controls.Add(new Label { Text = "用户名", Bounds = new Rectangle(20, 33, 70, 22) });
            uiPanel1.Controls.Add(new Label { Text = "密码", Bounds = new Rectangle(20, 83, 70, 22) });
            uiPanel1.Controls.AddRange(new Control[] { txtUser, txtPassword, btnLogin, btnCancel });
            Controls.AddRange(new Control[] { lblTitle, lblSubText, uiPanel1 });
            AcceptButton = btnLogin;
        }

        public string Title { get => lblTitle.Text; set => lblTitle.Text = value; }
        public string SubText { get => lblSubText.Text; set => lblSubText.Text = value; }
        public Rectangle ZoomScaleRect { get; set; }
        public string UserName { get => txtUser.Text; set => txtUser.Text = value; }
        public string Password { get => txtPassword.Text; set => txtPassword.Text = value; }

        public UILoginFormFocusControl FocusControl
        {
            get => focusControl;
            set
            {
                focusControl = value;
                ActiveControl = value == UILoginFormFocusControl.FocusPassword ? txtPassword : txtUser;
            }
        }
    }

    /// <summary>编辑框的描述；最后一个 bool 都表示编辑框可用（日期框除外），checkEmpty 表示确定时不能为空</summary>
    public class UIEditOption
    {
        internal enum EditType { Text, Password, Combobox, Date, Integer }

        internal class EditInfo
        {
            public string Key, Label;
            public EditType Type;
            public object Value;
            public string[] Items;
            public bool CheckEmpty, Enabled;
        }

        internal readonly List<EditInfo> Infos = new List<EditInfo>();

        /// <summary>
        /// Only stored: Render sizes the label column from the widest label text whether this is
        /// set or not, while Sunny.UI uses a fixed label width unless auto width is turned on.
        /// </summary>
        public bool AutoLabelWidth { get; set; }
        public string Text { get; set; }

        private void Add(string key, string label, EditType type, object value, bool checkEmpty, bool enabled, string[] items = null)
            => Infos.Add(new EditInfo { Key = key, Label = label, Type = type, Value = value, CheckEmpty = checkEmpty, Enabled = enabled, Items = items });

        public void AddText(string key, string label, string value = "", bool checkEmpty = false, bool enabled = true)
            => Add(key, label, EditType.Text, value, checkEmpty, enabled);

        public void AddPassword(string key, string label, string value = "", bool checkEmpty = false, bool enabled = true)
            => Add(key, label, EditType.Password, value, checkEmpty, enabled);

        public void AddCombobox(string key, string label, string[] items, int selectedIndex = 0, bool enabled = true)
            => Add(key, label, EditType.Combobox, selectedIndex, false, enabled, items);

        /// <summary>日期框总是可用：到效率的编辑传 (true, false) 后仍按改过的日期查重，第 5 个 bool 在这里不起作用</summary>
        public void AddDate(string key, string label, DateTime value, bool checkEmpty = false, bool b5 = true)
            => Add(key, label, EditType.Date, value, checkEmpty, true);

        public void AddInteger(string key, string label, int value, bool checkEmpty = false, bool enabled = true)
            => Add(key, label, EditType.Integer, value, checkEmpty, enabled);
    }

    public delegate bool EditFormCheckedData(object sender, UIEditForm.EditFormEventArgs e);

    /// <summary>按 UIEditOption 生成编辑框的对话框；关闭后只隐藏，可再次 ShowDialog</summary>
    public class UIEditForm : Form
    {
        public class EditFormEventArgs : EventArgs
        {
            public EditFormEventArgs(UIEditForm form) => Form = form;

            public UIEditForm Form { get; }
        }

        private readonly UIEditOption option;
        private readonly Dictionary<string, Control> editors = new Dictionary<string, Control>();
        private Control pendingFocus;

        /// <summary>按确定时触发，任一处理返回 false 则对话框不关闭</summary>
        public event EditFormCheckedData CheckedData;

        public bool IsOK { get; private set; }

        public UIEditForm(UIEditOption option)
        {
            this.option = option;
            Name = "UIEditForm";
            Text = option.Text ?? "";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>生成编辑框，重复调用不再生成</summary>
        public void Render()
        {
            if (editors.Count > 0) return;
            int lw = option.Infos.Select(i => TextRenderer.MeasureText(i.Label ?? "", Font).Width).DefaultIfEmpty(60).Max() + 10, y = 20;
            foreach (UIEditOption.EditInfo i in option.Infos)
            {
                Controls.Add(new Label { Text = i.Label, TextAlign = ContentAlignment.MiddleRight, Bounds = new Rectangle(10, y, lw, 25) });
                Control c;
                switch (i.Type)
                {
                    case UIEditOption.EditType.Combobox:
                        var cb = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
                        cb.Items.AddRange(i.Items);
                        cb.SelectedIndex = Math.Min((int)i.Value, cb.Items.Count - 1);
                        c = cb;
                        break;
                    case UIEditOption.EditType.Date:
                        c = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd", Value = new DateTime(Math.Max(((DateTime)i.Value).Ticks, DateTimePicker.MinimumDateTime.Ticks)) };
                        break;
                    case UIEditOption.EditType.Integer:
                        c = new NumericUpDown { Minimum = int.MinValue, Maximum = int.MaxValue, Value = (int)i.Value };
                        break;
                    default:
                        c = new TextBox { Text = (string)i.Value ?? "", PasswordChar = i.Type == UIEditOption.EditType.Password ? '*' : '\0' };
                        break;
                }
                c.Name = i.Key;
                c.Tag = i;
                c.Enabled = i.Enabled;
                c.Bounds = new Rectangle(lw + 20, y, 260, 25);
                Controls.Add(c);
                editors[i.Key] = c;
                y += 38;
            }
            var ok = new Button { Name = "btnOK", Text = "确定", Size = new Size(88, 30), Location = new Point(lw + 94, y + 5) };
            var cancel = new Button { Name = "btnCancel", Text = "取消", DialogResult = DialogResult.Cancel, Size = ok.Size, Location = new Point(lw + 192, y + 5) };
            ok.Click += (s, e) => OK();
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new Size(lw + 300, y + 50);
        }

        private void OK()
        {
            foreach (Control c in editors.Values)
            {
                var i = (UIEditOption.EditInfo)c.Tag;
                if (i.CheckEmpty && c is TextBox && c.Text.Trim() == "")
                {
                    SetEditorFocus(i.Key);
                    FormEx.ShowWarningTip(this, i.Label + "不能为空");
                    return;
                }
            }
            if (CheckedData != null)
            {
                foreach (EditFormCheckedData check in CheckedData.GetInvocationList())
                {
                    if (!check(this, new EditFormEventArgs(this))) return;
                }
            }
            IsOK = true;
            DialogResult = DialogResult.OK;
        }

        /// <summary>文本、密码得 string，下拉框得所选序号（int），日期得 DateTime，整数得 int</summary>
        public object this[string key]
        {
            get
            {
                Render();
                switch (editors[key])
                {
                    case ComboBox cb: return cb.SelectedIndex;
                    case DateTimePicker d: return d.Value.Date;
                    case NumericUpDown n: return (int)n.Value;
                    default: return editors[key].Text;
                }
            }
        }

        /// <summary>按键名或标签文字把焦点放到编辑框；隐藏时等下次显示再放</summary>
        public void SetEditorFocus(string name)
        {
            Render();
            Control c = editors.TryGetValue(name, out Control e) ? e : editors.Values.FirstOrDefault(x => ((UIEditOption.EditInfo)x.Tag).Label == name);
            if (c == null || !c.Enabled) return;
            if (Visible) ActiveControl = c; else pendingFocus = c;
        }

        protected override void SetVisibleCore(bool value)
        {
            if (value)
            {
                Render();
                IsOK = false;
                UIMessageBox.RaiseShown(Text);
            }
            base.SetVisibleCore(value);
            if (value && pendingFocus != null)
            {
                ActiveControl = pendingFocus;
                pendingFocus = null;
            }
        }
    }
}
