using System.Collections.Concurrent;
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Students.Tests
{
    /// <summary>
    /// Runs program code on one UI thread and answers the modal windows it opens, in order.
    /// Every text the Sunny.UI stand-in shows (boxes, tips, notifiers) is collected.
    /// </summary>
    public static class Ui
    {
        private static readonly Form host = StartHost();

        private static Form StartHost()
        {
            Form form = null;
            var ready = new ManualResetEventSlim();
            var t = new Thread(() =>
            {
                form = new Form { ShowInTaskbar = false, Opacity = 0 };
                form.Load += (s, e) => { form.Hide(); ready.Set(); };
                Application.Run(form);
            }) { IsBackground = true };
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            ready.Wait();
            return form;
        }

        /// <summary>Copies the shipped Resources into a new temporary folder and makes it the working directory.</summary>
        public static string Workspace()
        {
            StudentsDAL.Sugar.sqlclose();
            var dir = Path.Combine(Path.GetTempPath(), "students-" + Guid.NewGuid().ToString("N"));
            var res = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources");
            Directory.CreateDirectory(Path.Combine(dir, "Resources"));
            foreach (var f in Directory.GetFiles(res))
            {
                System.IO.File.Copy(f, Path.Combine(dir, "Resources", Path.GetFileName(f)));
            }
            Environment.CurrentDirectory = dir;
            return dir;
        }

        /// <summary>Runs <paramref name="action"/> on the UI thread; each modal window it opens gets the next answer.
        /// Returns every message shown meanwhile. A modal window with no answer left is cancelled and reported.</summary>
        public static List<string> Run(Action action, params Action<Form>[] answers)
        {
            var shown = new ConcurrentQueue<string>();
            Action<string> record = shown.Enqueue;
            Exception error = null;
            var queue = new Queue<Action<Form>>(answers);
            host.Invoke(new Action(() =>
            {
                // The newest visible modal window gets the next answer; a window still open
                // 0.7 s after its answer (a failed check, or shown again) gets the following one.
                var answered = new Dictionary<Form, DateTime>();
                var timer = new System.Windows.Forms.Timer { Interval = 150 };
                timer.Tick += (s, e) =>
                {
                    var f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Visible && x.Modal);
                    if (f == null || (answered.TryGetValue(f, out var at) && DateTime.Now - at < TimeSpan.FromMilliseconds(700)))
                    {
                        return;
                    }
                    answered[f] = DateTime.Now;
                    if (queue.Count > 0)
                    {
                        // answered after this tick: a modal window opened by the answer (a replace prompt) would stop the timer
                        var answer = queue.Dequeue();
                        f.BeginInvoke(new Action(() => answer(f)));
                    }
                    else
                    {
                        shown.Enqueue("未应答的窗口：" + Texts(f));
                        f.DialogResult = DialogResult.Cancel;
                    }
                };
                Sunny.UI.UIMessageBox.Shown += record;
                timer.Start();
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                finally
                {
                    timer.Stop();
                    Sunny.UI.UIMessageBox.Shown -= record;
                }
            }));
            if (error != null)
            {
                throw new Exception("程序代码抛出异常", error);
            }
            Assert.True(queue.Count == 0, "未用到的应答：" + queue.Count + "；消息：" + string.Join(" | ", shown));
            return shown.ToList();
        }

        /// <summary>Runs on the UI thread and returns a value (no modal windows expected).</summary>
        public static T Get<T>(Func<T> f)
        {
            T r = default;
            Run(() => r = f());
            return r;
        }

        /// <summary>Pumps the UI thread's messages for a while (background work that reports back by Invoke).</summary>
        public static void Pump(int ms) => Run(() =>
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        });

        /// <summary>On the UI thread: creates the main window as the login does, shows it and selects the page of type T.</summary>
        public static T Page<T>() where T : Sunny.UI.UIPage
        {
            var main = new FrmMain(new FrmLogin());
            main.Show();
            var tabs = Find<TabControl>(main);
            var tab = tabs.TabPages.Cast<TabPage>().First(t => t.Tag is T);
            tabs.SelectedTab = tab;
            Application.DoEvents();
            return (T)tab.Tag;
        }

        public static string Texts(Control c) => c.Text + " " + string.Join(" ", c.Controls.Cast<Control>().Select(Texts));

        public static T Find<T>(Control c, Func<T, bool> p = null) where T : Control
        {
            if (c is T t && (p == null || p(t)))
            {
                return t;
            }
            foreach (Control x in c.Controls)
            {
                var r = Find(x, p);
                if (r != null)
                {
                    return r;
                }
            }
            return null;
        }

        private static void Click(Form f, params string[] names)
        {
            var b = Find<Button>(f, x => names.Contains(x.Name) || names.Contains(x.Text.Replace("&", "")));
            if (b != null)
            {
                b.PerformClick();
            }
            else
            {
                f.DialogResult = names.Contains("btnCancel") ? DialogResult.Cancel : DialogResult.OK;
            }
        }

        /// <summary>OK / Yes / 确定.</summary>
        public static readonly Action<Form> Ok = f => Click(f, "btnOK", "OK", "Yes", "确定", "是");

        /// <summary>Cancel / No.</summary>
        public static readonly Action<Form> No = f => Click(f, "btnCancel", "Cancel", "No", "取消", "否");

        /// <summary>Answers a save or open file dialog with the given path.</summary>
        public static Action<Form> File(string path) => f =>
        {
            var label = Find<Label>(f, x => x.Text.StartsWith("File name"));
            var box = f.Controls.OfType<ComboBox>().Where(x => x.GetType() == typeof(ComboBox)).OrderBy(x => Math.Abs(x.Top - label.Top)).First();
            box.Text = path;
            Click(f, "Save", "Open");
        };

        /// <summary>Answers a folder browser with the given folder.</summary>
        public static Action<Form> Folder(string path) => f =>
        {
            var dialog = (FolderBrowserDialog)f.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
            dialog.SelectedPath = path;
            f.DialogResult = DialogResult.OK;
        };

        /// <summary>Fills the editors of a UIEditForm (by key) and presses OK.</summary>
        public static Action<Form> Edit(params (string key, object value)[] values) => f =>
        {
            foreach (var (key, value) in values)
            {
                var c = Find<Control>(f, x => x.Name == key);
                switch (c)
                {
                    case ComboBox cb when value is int i: cb.SelectedIndex = i; break;
                    case DateTimePicker dp: dp.Value = (DateTime)value; break;
                    case NumericUpDown nu: nu.Value = Convert.ToDecimal(value); break;
                    default: c.Text = value?.ToString(); break;
                }
            }
            Ok(f);
        };

        /// <summary>Types into a UIInputDialog and presses OK.</summary>
        public static Action<Form> Input(string text) => f =>
        {
            Find<TextBox>(f, x => x.Name == "txtInput").Text = text;
            Ok(f);
        };
    }
}
