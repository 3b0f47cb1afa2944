/*
 * A paging bar for a grid. The first, previous, next and last buttons, the jump box and the
 * page-size list set CurrentPage or PageSize, and each real change raises PageChanged. The
 * subscriber is expected to load the page and call UpdateUI, which shows the table and the
 * "page/total" text. The previous and next buttons share a one-slot gate: a click takes it, and
 * UpdateUI gives it back 300 ms after refreshing. TotalPages and Count are never computed here and
 * must be set by the caller before UpdateUI.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Sunny.UI;

namespace Students
{
    /// <summary>
    /// 分页控件的基础类
    /// </summary>
    public partial class 分页控件 : UserControl
    {
        #region 变量

        /// <summary>
        /// 页事件绑定
        /// </summary>
        [Description("当前页改变时触发的事件"), Category("分页信息")]
        public event EventHandler PageChanged;

        /// <summary>
        /// Starts signalled so the first previous or next click passes. WaitOne(0) takes the signal
        /// and resets it, so later clicks are refused until Set is called.
        /// </summary>
        private readonly AutoResetEvent _event = new(true);
        private int _currentPage = 1;
        private int _totalPages;
        private int _pageSize = 30;
        private int _Count;

        #endregion

        #region 属性

        /// <summary>
        /// 当前页数
        /// </summary>
        [Description("当前页数"), Category("分页信息"), DefaultValue(1)]
        public int CurrentPage
        {
            get { return _currentPage; }

            set
            {
                // Assigning the same page again raises no event, so clicking First while already
                // on page 1 triggers no reload.
                if (_currentPage != value)
                {
                    // No range check is made here. The buttons and the jump box keep the value
                    // within 1..TotalPages before assigning it.
                    _currentPage = value;
                    OnPageChanged();
                }
            }
        }

        /// <summary>
        /// 总页数
        /// </summary>
        [Description("总页数"), Category("分页信息")]
        public int TotalPages
        {
            get
            {
                return _totalPages;
            }
            set
            {
                if (_totalPages != value)
                {
                    _totalPages = value;
                }
            }
        }

        /// <summary>
        /// 总数
        /// </summary>
        [Description("总数"), Category("分页信息")]
        public int Count
        {
            get
            {
                return _Count;
            }
            set
            {
                if (_Count != value)
                {
                    _Count = value;
                }
            }
        }

        /// <summary>
        /// 每页显示的记录数
        /// </summary>
        [Description("每页显示的记录数"), Category("分页信息"), DefaultValue(30)]
        public int PageSize
        {
            get { return _pageSize; }

            set
            {
                if (value.ToString() == "全部")
                {
                    value = Count;
                    _currentPage = 1;
                }

                // Any size of zero or less is refused before the stored value changes, so a bad
                // value leaves the old size in place.
                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException("value",
                                                          "每页记录数必须大于0");
                }

                if (_pageSize != value)
                {
                    _pageSize = value;
                    // The field is written directly, not through CurrentPage, so a size change
                    // raises exactly one PageChanged with the page already back at 1.
                    _currentPage = 1;
                    OnPageChanged();
                }
            }
        }
        #endregion

        public 分页控件()
        {
            InitializeComponent();
            // Chooses the first entry of the size list so the combo box shows a size from the
            // start.
            cmbPageSize.SelectedIndex = 0;
            this.Dock = DockStyle.Bottom;
        }

        private void OnPageChanged()
        {
            // With no subscriber, a page change only updates the field. Handlers run on the
            // caller's thread, which is the UI thread for every path in this class.
            if (PageChanged != null)
            {
                // 调用绑定的事件列表
                PageChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 查询表
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="table"></param>
        public void UpdateUI(DataGridView dgv, DataTable table)
        {
            // The work runs off the UI thread so the 300 ms pause does not freeze the form. Every
            // control update is sent back with Invoke.
            Task.Run(() =>
            {
                if (table != null)
                {
                    this.Invoke(() => { dgv.DataSource = table; });
                }
                // Zero pages means no data, and the page box is then left as it was.
                if (TotalPages == 0)
                {
                    this.Invoke(() => { uiLabel2.Text = "无数据"; });
                }
                else
                {
                    this.Invoke(() =>
                    {
                        // For example, page 2 of 5 with 130 rows shows "    2/5   共130条".
                        uiLabel2.Text = $"    {CurrentPage}/{TotalPages}   共{Count}条";
                        this.Invoke(() =>
                        {
                            // Limits the jump box to as many digits as the page total. For
                            // example, 12 pages allows 2 characters.
                            txtPageNumber.MaxLength = TotalPages.ToString().Length;
                            txtPageNumber.Text = CurrentPage.ToString();
                        });
                    });
                }
                Thread.Sleep(300);
                // This reopens the gate that the previous and next buttons took, but only after
                // the refresh and the pause.
                _event.Set();
            });
        }

        /// <summary>
        /// 数据库首页
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件</param>
        private void BtnFirst_Click(object sender, EventArgs e)
        {
            // 当前页设为第一页
            CurrentPage = 1;
        }

        /// <summary>
        /// 前一页数据库
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件</param>
        private void BtnPrev_Click(object sender, EventArgs e)
        {
            // Returns at once. True means this click took the gate, and false means a page load is
            // still pending.
            if (_event.WaitOne(0))
            {
                // The check runs on a thread-pool thread; the page change is invoked on the UI
                // thread, like the first, last, page-size and jump paths.
                Task.Run(() =>
                {
                    if (CurrentPage > 1)
                    {
                        // 转到上一页
                        this.Invoke(() => { CurrentPage--; });
                        // The gate is not set again here. It stays closed until the PageChanged
                        // handler's call to UpdateUI sets it.
                        Thread.Sleep(300);
                    }
                    else
                    {
                        UIMessageTip.ShowError("已经是首页了", 1000, false);
                        // No page change happens in this branch, so UpdateUI will not run, and the
                        // gate must be reopened here.
                        _event.Set();
                    }
                });
            }
            else
            {
                // A refused click only shows a tip and leaves the gate and the page as they are.
                Task.Run(() =>
                {
                    UIMessageTip.ShowError("太快了！慢点", 1000, false);
                    Thread.Sleep(1000);
                });
            }
        }

        private void CmbPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            int pageSize;
            if (((UIComboBox)sender).SelectedText == "全部")
            {
                // All records on one page, e.g. 4 pages of 30 gives a size of 120, which is at
                // least Count. With no data yet (0 pages) the size stays as it is.
                pageSize = Math.Max(TotalPages, 1) * PageSize;
            }
            else
            {
                // Parses the chosen numeric entry, such as "50" to 50.
                pageSize = Convert.ToInt32(((UIComboBox)sender).SelectedText);
            }
            PageSize = pageSize;
        }

        /// <summary>
        /// 转到下一页数据库
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件</param>
        private void BtnNext_Click(object sender, EventArgs e)
        {
            if (_event.WaitOne(0))
            {
                Task.Run(() =>
                {
                    // With 0 pages, page 1 < 0 is false, so the "last page" tip is shown and the
                    // gate is reopened.
                    if (CurrentPage < TotalPages)
                    {
                        //转到下一页
                        this.Invoke(() => { CurrentPage++; });
                        Thread.Sleep(300);
                    }
                    else
                    {
                        UIMessageTip.ShowError("已经是最后一页了", 1000, false);
                        _event.Set();
                    }
                });
            }
            else
            {
                Task.Run(() =>
                {
                    UIMessageTip.ShowError("太快了！慢点", 1000, false);
                    Thread.Sleep(1000);
                });
            }
        }

        /// <summary>
        /// 数据库最后一页
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件</param>
        private void BtnLast_Click(object sender, EventArgs e)
        {
            //当前页设为最后一页（无数据时 0 页，仍停在第 1 页）
            CurrentPage = Math.Max(TotalPages, 1);
        }

        /// <summary>
        /// 跳转到指定页数据库
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件</param>
        private void TxtPageNumber_Leave(object sender, EventArgs e)
        {
            // Parsing runs only when the box loses focus, not on each keystroke.
            if (int.TryParse(txtPageNumber.Text, out int pageNumber))
            {
                // With 0 pages no number passes this check. Page 0, negative numbers and pages
                // above the total all get the same tip.
                if (pageNumber >= 1 && pageNumber <= TotalPages)
                {
                    // 按指定页数查找
                    CurrentPage = pageNumber;
                }
                else
                {
                    UIMessageTip.ShowError("超出最大页数", 1000, false);
                }
            }
            else
            {
                UIMessageTip.ShowError("请输入整数", 1000, false);
            }
        }
    }
}
