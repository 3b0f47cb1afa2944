/*
 * Runs the login window: it checks credentials online against a MySQL user table through LoginBLL
 * and Sugar, or offline against values cached in Settings after the last successful online login.
 * An online login needs a matching MD5 password hash, an unexpired 结束时间 and, once bound, the same
 * machine code. Success caches data for offline use and shows the shared static FrmMain. The
 * static offline flag chooses the branch taken by the login button. Link labels open registration,
 * which needs an SMS code, and 找回密码; mouse handlers let the user drag the window.
 */
using Masuit.Tools.Logging;
using Masuit.Tools;
using SqlSugar;
using SqlSugar.Extensions;
using Sunny.UI;
using StudentsDAL;
using System.Threading.Tasks;
using Sunny.UI.Win32;
using System.Security.Cryptography;
using StudentsDAL.Models;
using static StudentsDAL.Tools;
using Students.Properties;
using System.Net.NetworkInformation;
using System.Linq.Expressions;
using System.Xml.Linq;
using System.Drawing.Drawing2D;

namespace Students
{
    public partial class FrmLogin : UILoginForm
    {
        /// <summary>
        /// Machine code for this computer. FrmLogin_Load starts filling it on a background task,
        /// and Login computes it itself if it is still null.
        /// </summary>
        private string DiskInfo;
        static string version1;
        public static string Version1 { get => version1; set => version1 = value; }

        /// <summary>
        /// Turned on only in Login, when the user accepts the offline prompt after the database
        /// lookup returns null. Offline failures for username, expiry or a stale credential turn it
        /// off again; a wrong offline password leaves it on.
        /// </summary>
        static bool offline;
        public static bool Offline { get => offline; set => offline = value; }

        public FrmLogin()
        {
            InitializeComponent();
            Activate();
        }

        private void UpdateSubText()
        {
            // Offline mode replaces the version string in the sub-text label.
            lblSubText.Text = offline ? "离线模式" : Version1;
        }

        private void FrmLogin_ButtonLoginClick(object sender, EventArgs e)
        {

            // Each validation return hides this progress form again, and Login hides it as soon as
            // the user lookup returns.
            this.ShowProcessForm();

            // UserName and Password come from the text boxes of the UILoginForm base.
            string userName = base.UserName;
            string userPwd = base.Password;

            lblSubText.Text = version1;

            if (string.IsNullOrEmpty(userName))
            {
                UIMessageBox.Show("请输入用户名", "登录提示", UIStyle.Blue);
                this.HideProcessForm();
                return;
            }
            if (string.IsNullOrEmpty(userPwd))
            {
                UIMessageBox.Show("请输入密码", "登录提示", UIStyle.Blue);
                this.HideProcessForm();
                return;
            }
            // Both online and offline checks compare hashes: LastKnownUserPass is copied from the
            // stored 密码 only after it matched this same MD5 value.
            userPwd = LoginBLL.MD5(Password);
            if (Offline)
            {
                this.HideProcessForm();
                // Offline login is limited to the account stored by the last successful online
                // login.
                if (userName != Settings.Default.Username)
                {
                    this.ShowErrorDialog("请使用最后一次登录时的用户名");
                    offline = false;
                    return;
                }
                if (userPwd != Settings.Default.LastKnownUserPass)
                {
                    this.ShowErrorDialog("密码错误");
                    return;
                }
                // 添加时间判断逻辑
                DateTime LastKnownUserTime = Convert.ToDateTime(Settings.Default.LastKnownUserTime);
                DateTime lastOnlineTime = Settings.Default.OfflineTime;
                DateTime OfflineTime=Convert.ToDateTime( lastOnlineTime.AddDays(7));
                // With 3.5 days left, remainingTime.Days is 3, and the warning shows 3.
                TimeSpan remainingTime = LastKnownUserTime.Subtract(DateTime.Now);
                if (remainingTime < TimeSpan.FromDays(7))
                {
                    this.ShowSuccessDialog($"您的剩余时间为【{remainingTime.Days}】天，为了不影响您的体验，请及时充值");

                }
                // A negative result means the end date is already earlier than the current time.
                if (DateTime.Compare(LastKnownUserTime, DateTime.Now) < 0)
                {
                    UIMessageBox.ShowError("账号已过期，请联网进行充值！");
                    Offline = false;
                    return;

                }
                if (DateTime.Compare(OfflineTime, DateTime.Now) < 0)
                {
                    UIMessageBox.ShowError("登录凭证已失效，请联网重新登录！");
                    Offline = false;
                    return;

                }
                // frmMain is static, so the first FrmMain built is reused by every later login,
                // online or offline.
                if (frmMain == null)
                {

                    frmMain = new FrmMain(this);

                }
                this.Hide();
                frmMain.Show();
                frmMain.Activate();
                frmMain.TopMost = true;
            }
            else
            {
                // GetServerTimeAsync blocks until the request ends. A null result skips the clock
                // check, and Login's own database failure then offers offline mode.
                DateTime? timeAsync = GetServerTimeAsync("https://www.baidu.com");//检查网络状态

                if (timeAsync != null)
                {
                    DateTime ServerTime = timeAsync.ObjToDate();
                    // Only a server clock more than three hours ahead of the local clock is
                    // rejected. A local clock that runs ahead gives a negative difference and
                    // passes.
                    if (ServerTime.Subtract(DateTime.Now) > TimeSpan.FromHours(3))
                    {
                        UIMessageBox.ShowError("服务器时间与本地时间差值过大，请检查网络连接或系统时间是否正确！");
                        return;
                    }

                }

                Login(userName, userPwd);

            }





        }




        private void Login(string userName, string userPwd)
        {


            // A null list is treated as a failed connection and an empty list as an unknown user.
            // Only the first record is used.
            var list = LoginBLL.Login(userName);
            this.HideProcessForm();
            if (list == null)
            {
                if (this.ShowAskDialog("网络连接失败，是否切换至离线模式"))
                {
                    lblSubText.Text = "离线模式";
                    Offline = true;
                }
                return;
            }
            if (list.Count > 0)
            {

                // Wrong passwords move 状态 through a sequence. Any other state becomes 登录失败, which
                // becomes 登录失败2; those two steps save the time. 登录失败2 or 登录失败3 then sets 登录失败3 and
                // opens 找回密码.
                if (list[0].密码 != userPwd)
                {
                    UIMessageBox.ShowError("密码错误!");

                    if (list[0].状态 == "登录失败")
                    {
                        list[0].状态 = "登录失败2";
                        list[0].最后登录时间 = DateTime.Now;
                        // Updateable(list) writes the changed record back through SqlSugar.
                        Sugar.MySql().Updateable(list).ExecuteCommand();
                    }
                    else if (list[0].状态 == "登录失败2" || list[0].状态 == "登录失败3")
                    {
                        list[0].状态 = "登录失败3";
                        找回密码();
                    }
                    else
                    {
                        list[0].状态 = "登录失败";
                        list[0].最后登录时间 = DateTime.Now;
                        Sugar.MySql().Updateable(list).ExecuteCommand();
                    }

                    return;
                }
                // If 结束时间 is 2.5 days away, Days is 2, and msg is added to the success box shown
                // later.
                DateTime endDate = Convert.ToDateTime(list[0].结束时间);
                TimeSpan remainingTime = endDate.Subtract(DateTime.Now);
                string msg = "";
                if (remainingTime < TimeSpan.FromDays(7))
                {
                    msg = $"您的剩余时间为【{remainingTime.Days}】天，为了不影响您的体验，请及时充值";

                }
                // An expired account has its state saved, and a 付款 window opens for that user
                // instead of logging in.
                if (DateTime.Compare(endDate, DateTime.Now) < 0)
                {
                    list[0].状态 = "账号过期";
                    list[0].最后登录时间 = DateTime.Now;
                    Sugar.MySql().Updateable(list).ExecuteCommand();
                    UIMessageBox.ShowError("账号已过期，请充值！");
                    new 付款 { user = userName }.Show();

                    return;
                }
                // The background task from FrmLogin_Load may not have finished yet, so the machine
                // code is computed here when needed.
                if (DiskInfo == null)
                {
                    DiskInfo = LoginBLL.DiskInfo();
                }
                string diskInfo = DiskInfo;
                // An empty 机器码 binds the account to this machine on its first successful login;
                // later logins must come from the same machine code.
                if (string.IsNullOrEmpty(list[0].机器码) || diskInfo == list[0].机器码)
                {
                    list[0].状态 = "登录成功";
                    list[0].最后登录时间 = DateTime.Now;
                    list[0].机器码 = diskInfo;
                    Settings.Default.Username = list[0].用户名;
                    Settings.Default.LastKnownUser = list[0].用户名;
                    Settings.Default.LastKnownUserPass = list[0].密码;
                    // These Settings values are the only data the offline branch checks against.
                    Settings.Default.LastKnownUserTime = list[0].结束时间;//写入到期时间
                    // This resets the 7-day offline window to start at this online login.
                    Settings.Default.OfflineTime = DateTime.Now;//写入离线验证有效期
                    Settings.Default.Save();
                    // The message box is modal, so the record update below runs only after the
                    // user closes it.
                    UIMessageBox.Show($"登录成功！\n\n {msg}", "登录提示", UIStyle.Blue);
                    Sugar.MySql().Updateable(list).ExecuteCommand();

                    if (frmMain == null)
                    {

                        frmMain = new FrmMain(this);

                    }
                    this.Hide();
                    frmMain.Show();
                    frmMain.Activate();
                }
                else
                {
                    // A machine code mismatch is recorded in 状态 and the login is refused.
                    list[0].状态 = "机器码不一致";
                    list[0].最后登录时间 = DateTime.Now;
                    Sugar.MySql().Updateable(list).ExecuteCommand();
                    UIMessageBox.ShowError("机器码不一致，请联系管理员！");

                }


            }
            else
            {
                UIMessageBox.ShowError("用户名不存在!");
            }

        }

        bool leftFlag;    //表示左键是否按下

        private Point mouseOff;//鼠标移动位置变量
        private void FrmLogin_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Storing the negated click offset lets MouseMove turn the cursor's screen
                // position into the form's top-left. A click at (100,40) inside the form with the
                // cursor later at screen (600,300) moves the form to (500,260).
                mouseOff = new Point(-e.X, -e.Y); //得到变量的值
                leftFlag = true;                  //点击左键按下时标注为true;
            }
        }
        private void FrmLogin_MouseMove(object sender, MouseEventArgs e)
        {
            if (leftFlag)
            {
                Point mouseSet = Control.MousePosition;
                mouseSet.Offset(mouseOff.X, mouseOff.Y);  //设置移动后的位置
                Location = mouseSet;
            }
        }
        private void FrmLogin_MouseUp(object sender, MouseEventArgs e)
        {
            if (leftFlag)
            {
                leftFlag = false;//释放鼠标后标注为false;
            }
        }

        private void FrmLogin_ButtonCancelClick(object sender, EventArgs e)
        {
            // ExitThread ends the message loop on this thread, which closes all its forms.
            Application.ExitThread();
        }



        /// <summary>
        /// Shared by all FrmLogin instances, so main-window state lasts across logins.
        /// </summary>
        static FrmMain frmMain;
        //注册
        private void UiLinkLabel1_Click(object sender, EventArgs e)
        {

            // 创建编辑选项
            UIEditOption option1 = new UIEditOption();
            // The keys given here are the names the editor indexer reads below.
            option1.AddText("userName", "用户名", "", true, true);
            option1.AddText("姓名", "姓名", "", true, true);
            option1.AddText("userTel", "联系电话", "", true, true);
            option1.AddPassword("userPass", "密码", "");

            UIEditForm editor1 = new UIEditForm(option1);
            editor1.Text = "注册账号";
            // The registration form opens again after a failed SMS send or a rejected
            // registration; Cancel leaves the loop.
            while (true)
            {
                editor1.Render();
                editor1.CheckedData += FormChike;
                editor1.ShowDialog();

                if (editor1.IsOK)

                {
                    this.ShowProcessForm(200);
                    string userName = editor1["userName"].ToString();
                    string userPass = LoginBLL.MD5(editor1["userPass"].ToString());
                    string userTel = editor1["userTel"].ToString();
                    string userRealName = editor1["姓名"].ToString();
                    string diskInfo = LoginBLL.DiskInfo();
                    // Item1 decides whether to go on to SMS verification; Item2 is the error text
                    // shown otherwise.
                    var res = LoginBLL.注册(userName, userTel, diskInfo);
                    bool isExist = res.Item1;
                    string msg = res.Item2;
                    if (isExist)
                    {
                        int code = 0;
                        var i = 1;
                        bool sendFailed = false;
                        // A return of 0 is treated as no code sent. PhoneNo is called again after
                        // a 3-second pause, and after the fourth call the attempt is reported as
                        // failed and the registration form reopens.
                        while (code == 0)
                        {
                            code = Phone.PhoneNo(userTel);//获取短信验证码
                            Thread.Sleep(3000);
                            if (i > 3)
                            {
                                this.ShowErrorDialog("验证码发送失败，请稍后再试");
                                sendFailed = true;
                                break;
                            }
                            i++;
                        }
                        if (sendFailed)
                        {
                            this.HideProcessForm();
                            continue;
                        }
                        this.HideProcessForm();
                        // A wrong code shows the code form again; cancelling it leaves the whole
                        // handler without registering.
                        while (true)
                        {
                            UIEditOption optionCode = new UIEditOption();
                            optionCode.AddText("code", "请输入验证码");
                            UIEditForm form = new UIEditForm(optionCode);
                            form.Text = "请输入验证码";
                            // editor1 now points at the code form, so IsOK, the indexer and the
                            // Close call below all act on it.
                            editor1 = form;
                            form.ShowDialog();

                            if (editor1.IsOK)
                            {
                                if (code == editor1["code"].ObjToInt())
                                {
                                    break;
                                }
                                else
                                {
                                    this.ShowErrorDialog("验证码错误");
                                    editor1.SetEditorFocus("code");


                                }
                            }
                            else return;

                        }
                        // The account is created only after the entered code matches the one
                        // PhoneNo returned.
                        LoginBLL.注册完成(userName, userPass, userRealName, userTel, diskInfo);

                        // The end time shown is computed locally as the current time plus 30
                        // minutes.
                        UIMessageBox.Show($"您以获得测试资格，结束时间为{DateTime.Now.AddMinutes(30)},请到期前联系管理员");
                        editor1.Close();
                        return;

                    }
                    else

                    {

                        UIMessageBox.ShowError(msg);
                    }


                    this.HideProcessForm();

                }
                else break;

            }
        }

        /// <summary>
        /// Runs as the registration form's CheckedData check. An empty or malformed phone number
        /// shows a one-second tip and returns false.
        /// </summary>
        private bool FormChike(object sender, UIEditForm.EditFormEventArgs e)
        {
            string _userTel = e.Form["userTel"].ToString();
            if (string.IsNullOrEmpty(_userTel))
            {
                e.Form.SetEditorFocus("联系电话");
                this.ShowWarningTip("联系电话不能为空", 1000);
                return false;
            }
            else if (!_userTel.MatchPhoneNumber())
            {
                e.Form.SetEditorFocus("联系电话");
                this.ShowWarningTip("联系电话不正确，请重新输入", 1000);
                return false;
            }
            else
            {
                return true;
            }


        }
        private void UiLinkLabel2_Click(object sender, EventArgs e)
        {
            找回密码();
        }

        /// <summary>
        /// Username starts with the login box's value. The loop repeats after mismatched passwords,
        /// empty fields or a failed 找回, and ends on success or Cancel.
        /// </summary>
        private void 找回密码()
        {
            // 创建编辑选项
            UIEditOption option = new UIEditOption();
            option.AddText("userName", "用户名", UserName, false);
            option.AddText("userTel", "联系电话", "", false);
            option.AddPassword("userPass1", "新密码", "", false);
            option.AddPassword("userPass2", "确定密码", "", false);

            // 创建UIEditForm对象
            UIEditForm editor = new UIEditForm(option);
            editor.Text = "找回密码";
            bool isOk = true;
            while (isOk)
            {



                // 显示表单
                editor.ShowDialog();

                // 获取表单结果
                if (editor.IsOK)
                {

                    // The static Equals compares the two field values by value and also treats two
                    // nulls as equal.
                    if (!Equals(editor["userPass1"], editor["userPass2"]))
                    {
                        UIMessageBox.ShowError("两次新密码不一致");
                        editor.SetEditorFocus("userName");
                        continue;
                    }
                    string userName = editor["userName"].ToString();
                    // Only the MD5 hash of the new password is sent to 找回, matching how Login
                    // compares 密码.
                    string userPass = LoginBLL.MD5(editor["userPass1"].ToString()); ;
                    string userTel = editor["userTel"].ToString(); ;



                    if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(userTel))
                    {
                        UIMessageBox.Show("请先填写需要找回密码的用户名和联系电话", "提示", UIStyle.Blue);
                        continue;
                    }
                    var re = LoginBLL.找回(userName, userPass, userTel);
                    if (re.isSuccess)
                    {

                        UIMessageBox.Show($"密码已更改，新密码为{editor["userPass1"]},请妥善保管！");
                        isOk = false;
                    }
                    else
                    {
                        UIMessageBox.ShowError($"{re.Msg}");
                    }

                }
                else
                {
                    isOk = false;
                }

            }





        }

        private void FrmLogin_Load(object sender, EventArgs e)
        {



            // This task is not awaited, so the form shows without waiting for the machine code
            // lookup.
            Task task = Task.Run(() =>
            {

                DiskInfo = LoginBLL.DiskInfo();
            });




            UserName = Settings.Default.Username;

            // This must run before any login, because every Sugar.MySql() call in this form
            // depends on this connection string.
            Sugar.connectionString = $"Data Source = mysql.campus-data.example; port = 3306; uid={Settings.Default.uid};pwd={Settings.Default.pwd}; Database={Settings.Default.Database};";




            if (!string.IsNullOrEmpty(UserName))
            {
                // If a username is remembered from the last login, focus goes to the password box.
                FocusControl = UILoginFormFocusControl.FocusPassword;
            }

            UpdateSubText();
            Activate();


        }

        /// <summary>
        /// 获取服务器时间(异步)
        /// </summary>
        /// <param name="url">检测网址</param>
        /// <returns></returns>
        public static DateTime? GetServerTimeAsync(string url)
        {

            // Sends a GET, blocks on the result and reads the response's Date header, converted to
            // local time. Any exception or a missing header returns null.
            using (var client = new HttpClient())
            {
                try
                {

                    var response = client.GetAsync(url).GetAwaiter().GetResult().Headers;
                    if (response.Date != null)
                    {
                        DateTimeOffset offset = (DateTimeOffset)response.Date;
                        offset = offset.ToLocalTime();
                        return offset.DateTime;
                    }
                }
                catch (Exception)
                {

                }
            }

            return null;
        }
    }
}
