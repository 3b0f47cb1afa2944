// Stand-in for the Sunny.UI control library: the controls, built on the plain WinForms controls and
// written from the project's call sites. Style, colour, symbol and zoom properties carry no behaviour.
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UIButton : Button
    {
        public UIStyle Style { get; set; }
        public Font TipsFont { get; set; }
        public string TipsText { get; set; }
        public Rectangle ZoomScaleRect { get; set; }

        /// <summary>Mono 不画放不下的文字（如 23 像素高的 12 号字按钮）：这时自己居中画，不裁剪</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (TextRenderer.MeasureText(Text, Font).Height > Height - 8)
                TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoClipping);
        }
    }

    public class UISymbolButton : UIButton
    {
    }

    public class UILabel : Label
    {
        public UIStyle Style { get; set; }
        public bool StyleCustomMode { get; set; }
        public Rectangle ZoomScaleRect { get; set; }
    }

    public class UILinkLabel : LinkLabel
    {
    }

    public class UITextBox : TextBox
    {
        public enum UIEditType { String, Integer, Double }

        public int ButtonSymbol { get; set; }
        public Point ButtonSymbolOffset { get; set; }
        public bool ShowText { get; set; }
        public UIStyle Style { get; set; }
        public string Watermark { get; set; }
        public Rectangle ZoomScaleRect { get; set; }

        /// <summary>Integer 时只接受数字和负号</summary>
        public UIEditType Type { get; set; }

        public int IntValue { get => Text.ToInt(); set => Text = value.ToString(); }

        public double DoubleValue { get => double.TryParse(Text, out double d) ? d : 0; set => Text = value.ToString(); }

        public ContentAlignment TextAlignment
        {
            get => TextAlign == HorizontalAlignment.Center ? ContentAlignment.MiddleCenter : TextAlign == HorizontalAlignment.Right ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
            set => TextAlign = (value & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0 ? HorizontalAlignment.Center
                : (value & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0 ? HorizontalAlignment.Right : HorizontalAlignment.Left;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Only Integer filters keys here, and pasted text is not checked. Double and String
            // accept any character, whereas Sunny.UI also limits Double input to numbers.
            if (Type == UIEditType.Integer && !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '-') e.Handled = true;
            base.OnKeyPress(e);
        }
    }

    public class UIComboBox : ComboBox
    {
        /// <summary>读写显示文字，写入时选中同名项</summary>
        public class ComboTextBox
        {
            private readonly UIComboBox owner;

            internal ComboTextBox(UIComboBox owner) => this.owner = owner;

            public string Text { get => owner.Text; set => owner.Text = value; }
        }

        private bool textRaised;
        private string lastText = "";

        public UIComboBox() => TextBox = new ComboTextBox(this);

        public ComboTextBox TextBox { get; }
        public bool DropDownAutoWidth { get; set; }
        public Color FillColor { get; set; }
        public Color ItemHoverColor { get; set; }
        public Color ItemSelectForeColor { get; set; }
        public UIStyle Style { get; set; }
        public int SymbolSize { get; set; }
        public ContentAlignment TextAlignment { get; set; }
        public bool TrimFilter { get; set; }
        public string Watermark { get; set; }

        public new UIDropDownStyle DropDownStyle
        {
            get => base.DropDownStyle == ComboBoxStyle.DropDownList ? UIDropDownStyle.DropDownList : UIDropDownStyle.DropDown;
            set => base.DropDownStyle = value == UIDropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
        }

        /// <summary>所选项的文字（没有选中项时为显示文字）</summary>
        public new string SelectedText => SelectedIndex >= 0 ? GetItemText(SelectedItem) : Text;

        /// <summary>写入空串清除选择，写入某项文字选中该项</summary>
        public override string Text
        {
            get => base.Text;
            set
            {
                int i = string.IsNullOrEmpty(value) ? -1 : FindStringExact(value);
                if (i >= 0 || string.IsNullOrEmpty(value))
                {
                    // 绑定数据源时第一次设为 -1 会落到第 0 项
                    SelectedIndex = i;
                    if (SelectedIndex != i) SelectedIndex = i;
                }
                if (i < 0 && base.DropDownStyle != ComboBoxStyle.DropDownList) base.Text = value;
            }
        }

        /// <summary>选择改变而运行库没有发 TextChanged 时（有的运行库在 DropDownList 下不发）补发一次</summary>
        protected override void OnTextChanged(EventArgs e)
        {
            textRaised = true;
            lastText = Text;
            base.OnTextChanged(e);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (!textRaised) OnTextChanged(e);
            textRaised = false;
            base.OnSelectedIndexChanged(e);
        }

        protected override void OnDisplayMemberChanged(EventArgs e)
        {
            base.OnDisplayMemberChanged(e);
            if (Text != lastText) OnTextChanged(e);
            textRaised = false;
        }
    }

    /// <summary>下拉树：文本框加按钮，下拉出 TreeView；复选时 Text 为勾选节点文字以 ";" 连接</summary>
    public class UIComboTreeView : UserControl
    {
        private readonly TreeView tree = new TreeView { BorderStyle = BorderStyle.None };
        private readonly TextBox box = new TextBox { Name = "txtText", ReadOnly = true, Dock = DockStyle.Fill, BackColor = Color.White };
        private readonly Form drop = new Form { FormBorderStyle = FormBorderStyle.None, ShowInTaskbar = false, StartPosition = FormStartPosition.Manual, TopMost = true };
        private bool bulk;

        public UIComboTreeView()
        {
            var btn = new Button { Name = "btnDropDown", Text = "▼", Dock = DockStyle.Right, Width = 26, TabStop = false };
            Controls.Add(box);
            Controls.Add(btn);
            tree.Dock = DockStyle.Fill;
            drop.Controls.Add(tree);
            drop.Deactivate += (s, e) => drop.Hide();
            box.Click += (s, e) => ShowDropDown();
            btn.Click += (s, e) => ShowDropDown();
            tree.AfterCheck += (s, e) =>
            {
                if (!bulk) base.Text = string.Join(";", Checked(tree.Nodes).Select(n => n.Text));
            };
            tree.NodeMouseClick += (s, e) =>
            {
                if (CheckBoxes) return;
                tree.SelectedNode = e.Node;
                Text = e.Node.Text;
                drop.Hide();
            };
        }

        public TreeNodeCollection Nodes => tree.Nodes;
        public bool CheckBoxes { get => tree.CheckBoxes; set => tree.CheckBoxes = value; }
        public int DropDownWidth { get; set; }
        public UIDropDownStyle DropDownStyle { get; set; }
        public Color FillColor { get; set; }
        public UIStyle Style { get; set; }
        public int SymbolSize { get; set; }
        public ContentAlignment TextAlignment { get; set; }
        public string Watermark { get; set; }
        public Rectangle ZoomScaleRect { get; set; }

        public TreeNode SelectedNode
        {
            get => tree.SelectedNode;
            set
            {
                tree.SelectedNode = value;
                if (!CheckBoxes && value != null) Text = value.Text;
            }
        }

        /// <summary>复选时写入空串取消全部勾选</summary>
        public override string Text
        {
            get => base.Text;
            set
            {
                if (CheckBoxes && string.IsNullOrEmpty(value))
                {
                    bulk = true;
                    foreach (TreeNode n in Checked(tree.Nodes).ToList()) n.Checked = false;
                    bulk = false;
                }
                base.Text = value;
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            box.Text = Text;
            base.OnTextChanged(e);
        }

        private static IEnumerable<TreeNode> Checked(TreeNodeCollection nodes)
            => nodes.Cast<TreeNode>().SelectMany(n => (n.Checked ? new[] { n } : new TreeNode[0]).Concat(Checked(n.Nodes)));

        /// <summary>下拉宽度取 DropDownWidth 与控件宽度中较大者</summary>
        private void ShowDropDown()
        {
            drop.Bounds = new Rectangle(PointToScreen(new Point(0, Height)), new Size(Math.Max(DropDownWidth, Width), 220));
            if (!drop.Visible) drop.Show(TopLevelControl as Form);
            tree.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) drop.Dispose();
            base.Dispose(disposing);
        }
    }

    public class UIDataGridView : DataGridView
    {
        public bool EnterAsTab { get; set; }
        public Color ScrollBarRectColor { get; set; }
        public bool ScrollBarStyleInherited { get; set; }
        /// <summary>
        /// This is a plain stored value in this stub. Setting it selects no row, and it does not
        /// follow the user's selection, unlike Sunny.UI, where it moves the current row.
        /// </summary>
        public int SelectedIndex { get; set; } = -1;
        public Color StripeOddColor { get; set; }
        public UIStyle Style { get; set; }

        /// <summary>Mono 绑定数据源、逐列添加时按 AllCells 调列宽会越界：绑定完成后再按所设方式调一次</summary>
        public new DataGridViewAutoSizeColumnsMode AutoSizeColumnsMode { get; set; }

        protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
        {
            base.OnDataBindingComplete(e);
            if (AutoSizeColumnsMode != DataGridViewAutoSizeColumnsMode.None) AutoResizeColumns(AutoSizeColumnsMode);
        }

        protected override void OnDefaultCellStyleChanged(EventArgs e)
        {
            base.OnDefaultCellStyleChanged(e);
            FitRows();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            FitRows();
        }

        /// <summary>Mono 不按字体加高行和列标题，文字放不下时整格不画：行高至少随所设字体。
        /// 设计器可能在字体之后才设 RowTemplate.Height，所以创建句柄时再调一次（也调高此前绑定的行）</summary>
        private void FitRows()
        {
            int height = (DefaultCellStyle.Font ?? Font).Height + 9;
            if (RowTemplate.Height < height) RowTemplate.Height = height;
            foreach (DataGridViewRow row in Rows)
            {
                if (row.Height < height) row.Height = height;
            }
        }

        protected override void OnColumnHeadersDefaultCellStyleChanged(EventArgs e)
        {
            base.OnColumnHeadersDefaultCellStyleChanged(e);
            ColumnHeadersHeight = Math.Max(ColumnHeadersHeight, (ColumnHeadersDefaultCellStyle.Font ?? Font).Height + 9);
        }
    }

    public class UIDatetimePicker : DateTimePicker
    {
        public UIDatetimePicker()
        {
            Format = DateTimePickerFormat.Custom;
            DateFormat = "yyyy-MM-dd";
        }

        public string DateFormat { get => CustomFormat; set => CustomFormat = value; }
        public Color FillColor { get; set; }
        public int MaxLength { get; set; }
        public bool ShowToday { get; set; }
        public int SymbolDropDown { get; set; }
        public int SymbolNormal { get; set; }
        public ContentAlignment TextAlignment { get; set; }
        public string Watermark { get; set; }
    }

    public class UIGroupBox : GroupBox
    {
        public Color FillColor2 { get; set; }
        public UIStyle Style { get; set; }
        public ContentAlignment TextAlignment { get; set; }
    }

    public class UITitlePanel : Panel
    {
        /// <summary>
        /// Stored only: no collapse button is shown and the panel never folds, unlike Sunny.UI,
        /// where true adds a button that collapses the panel to its title bar.
        /// </summary>
        public bool ShowCollapse { get; set; }
        public bool ShowText { get; set; }
        public ContentAlignment TextAlignment { get; set; }
    }

    public class UIRadioButton : RadioButton
    {
    }

    public class UIRadioButtonGroup : GroupBox
    {
        public ContentAlignment TextAlignment { get; set; }
    }

    /// <summary>每一项一个复选框，排成左侧一列</summary>
    public class UICheckBoxGroup : GroupBox
    {
        public class ItemCollection : System.Collections.ObjectModel.Collection<object>
        {
            private readonly UICheckBoxGroup owner;

            internal ItemCollection(UICheckBoxGroup owner) => this.owner = owner;

            public void AddRange(object[] items)
            {
                foreach (object o in items) Add(o);
            }

            protected override void InsertItem(int index, object item)
            {
                base.InsertItem(index, item);
                owner.Rebuild();
            }

            protected override void RemoveItem(int index)
            {
                base.RemoveItem(index);
                owner.Rebuild();
            }

            protected override void ClearItems()
            {
                base.ClearItems();
                owner.Rebuild();
            }
        }

        private readonly List<CheckBox> boxes = new List<CheckBox>();

        public UICheckBoxGroup() => Items = new ItemCollection(this);

        public ItemCollection Items { get; }
        public Color HoverColor { get; set; }
        public Color RectColor { get; set; }
        public Color RectDisableColor { get; set; }
        public UIStyle Style { get; set; }
        public ContentAlignment TextAlignment { get; set; }
        public HorizontalAlignment TitleAlignment { get; set; }

        /// <summary>勾选项的序号；写入 null 等于全部不选</summary>
        public List<int> SelectedIndexes
        {
            get => boxes.Select((b, i) => b.Checked ? i : -1).Where(i => i >= 0).ToList();
            set
            {
                for (int i = 0; i < boxes.Count; i++) boxes[i].Checked = value != null && value.Contains(i);
            }
        }

        public List<object> SelectedItems => SelectedIndexes.Select(i => Items[i]).ToList();

        public void SelectAll() => boxes.ForEach(b => b.Checked = true);

        public void ReverseSelected() => boxes.ForEach(b => b.Checked = !b.Checked);

        /// <summary>设计器在加入选项之后才设 Padding，勾选框随之下移</summary>
        protected override void OnPaddingChanged(EventArgs e)
        {
            base.OnPaddingChanged(e);
            for (int i = 0; i < boxes.Count; i++) boxes[i].Top = Padding.Top + 4 + i * 34;
        }

        private void Rebuild()
        {
            boxes.ForEach(b => { Controls.Remove(b); b.Dispose(); });
            boxes.Clear();
            for (int i = 0; i < Items.Count; i++)
            {
                var b = new CheckBox { Text = Items[i]?.ToString(), Bounds = new Rectangle(20, Padding.Top + 4 + i * 34, 180, 30) };
                boxes.Add(b);
                Controls.Add(b);
            }
        }
    }

    /// <summary>表头按普通方式绘制；选中的选项卡收到 Enter</summary>
    public class UITabControl : TabControl
    {
        private static readonly MethodInfo onEnter = typeof(Control).GetMethod("OnEnter", BindingFlags.NonPublic | BindingFlags.Instance);
        private object entered;

        /// <summary>忽略自绘设置，否则表头是空白</summary>
        public new TabDrawMode DrawMode { get; set; }
        public string MainPage { get; set; }
        public Color TabUnSelectedForeColor { get; set; }
        public Font TipsFont { get; set; }

        /// <summary>移除放着该 PageIndex 页面的选项卡，没有时什么也不做</summary>
        public void RemovePage(int pageIndex)
        {
            TabPage tab = TabPages.Cast<TabPage>().FirstOrDefault(p => p.Controls.OfType<UIPage>().Any(x => x.PageIndex == pageIndex));
            if (tab != null) TabPages.Remove(tab);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            e.Control.Enter += (s, a) => entered = s;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            RaiseEnter();
        }

        /// <summary>运行库在切换中途（OnSelecting）就发 Enter；处理程序在其中切回别的选项卡时，外层切换随后仍显示原来要进入的页：这里只显示选中的页</summary>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (Created) RaiseEnter();
            foreach (TabPage p in TabPages) ((Control)p).Visible = p == SelectedTab;
        }

        /// <summary>选中的选项卡还没收到 Enter 时（有的运行库选中时不发）补发一次</summary>
        private void RaiseEnter()
        {
            if (SelectedTab != null && entered != SelectedTab) onEnter.Invoke(SelectedTab, new object[] { EventArgs.Empty });
        }
    }

    public class UIContextMenuStrip : ContextMenuStrip
    {
    }
}
