using System.Reflection;
using Xunit;

namespace Students.Tests
{
    /// <summary>The start and the login window. The account server is not reachable here, so every login refuses.</summary>
    public class LoginTests
    {
        private static FrmLogin Open(string user = "", string pwd = "")
        {
            FrmLogin.Offline = false;
            var f = new FrmLogin();
            f.Show();
            f.UserName = user;
            f.Password = pwd;
            return f;
        }

        private static void Press(Control c) => typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, [EventArgs.Empty]);

        private static void Login(FrmLogin f) => Press(Ui.Find<Button>(f, b => b.Name == "btnLogin"));

        [Fact]
        public void Start_ShowsLoginWindow_AndCancelEndsTheProgram()
        {
            var staged = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateProgramDic");
            Directory.CreateDirectory(staged);
            // The program runs its own UI thread here: hide the windows of the tests' UI thread so only one thread paints.
            var before = Ui.Get(() => Application.OpenForms.Cast<Form>().ToList());
            Ui.Run(() => before.ForEach(f => f.Hide()));
            var main = new Thread(() => typeof(FrmLogin).Assembly.GetType("Students.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null));
            main.SetApartmentState(ApartmentState.STA);
            main.Start();
            FrmLogin login = null;
            for (int i = 0; i < 200 && login == null; i++)
            {
                Thread.Sleep(100);
                login = Application.OpenForms.OfType<FrmLogin>().FirstOrDefault(f => f.Visible && !before.Contains(f));
            }
            Assert.NotNull(login);
            Assert.Equal("学生管理系统", login.Text);
            Assert.False(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateProgram.bat")));
            login.Invoke(new Action(() => Ui.Find<Button>(login, b => b.Name == "btnCancel").PerformClick()));
            Assert.True(main.Join(10000));
            Directory.Delete(staged);
        }

        [Fact]
        public void Login_AsksForNameThenPassword()
        {
            Assert.Contains("请输入用户名", Ui.Run(() => Login(Open("", "x")), Ui.Ok));
            Assert.Contains("请输入密码", Ui.Run(() => Login(Open("abc", "")), Ui.Ok));
        }

        [Fact]
        public void Login_ServerUnreachable_OffersOfflineMode_WhichRefusesWithoutSavedCredentials()
        {
            FrmLogin f = null;
            var msgs = Ui.Run(() => { f = Open("abc", "secret"); Login(f); }, Ui.Ok);
            Assert.Contains("网络连接失败，是否切换至离线模式", msgs);
            Assert.True(FrmLogin.Offline);
            Assert.Contains("请使用最后一次登录时的用户名", Ui.Run(() => Login(f), Ui.Ok));
            Assert.False(FrmLogin.Offline);
        }

        [Fact]
        public void Register_ChecksThePhoneNumber_ThenFailsOnTheServer()
        {
            var msgs = Ui.Run(() => Press(Ui.Find<Control>(Open(), c => c.Text == "注册账号")),
                Ui.Edit(("userName", "abc"), ("姓名", "张三"), ("userTel", "12345"), ("userPass", "pw")),
                Ui.Edit(("userTel", "13812345678")),
                Ui.Ok,
                Ui.No);
            Assert.Contains("联系电话不正确，请重新输入", msgs);
            Assert.Contains("网络连接失败，请稍后再试！", msgs);
        }

        [Fact]
        public void ResetPassword_ChecksBothPasswords_ThenReportsTheServerError()
        {
            var msgs = Ui.Run(() => Press(Ui.Find<Control>(Open("abc"), c => c.Text == "忘记密码")),
                Ui.Edit(("userTel", "13812345678"), ("userPass1", "a1"), ("userPass2", "b2")),
                Ui.Ok,
                Ui.Edit(("userPass1", "a1"), ("userPass2", "a1")),
                Ui.Ok,
                Ui.No);
            Assert.Contains("两次新密码不一致", msgs);
            Assert.Contains(msgs, m => m.StartsWith("发生未知错误"));
        }
    }
}
