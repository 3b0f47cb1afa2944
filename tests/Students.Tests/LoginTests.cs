/*
 * Checks the start-up and the login window in two ways. The start test launches this test assembly
 * as a separate mono process, whose Main runs the program and presses 取消 once the window appears.
 * The other tests open FrmLogin in this process through Ui.Run, which answers the dialogs in order
 * and returns the messages that were shown.
 */
using System.Diagnostics;
using System.Reflection;
using Xunit;

namespace Students.Tests
{
    /// <summary>The start and the login window. The account server is not reachable here, so every login refuses.</summary>
    public class LoginTests
    {
        private static FrmLogin Open(string user = "", string pwd = "")
        {
            // Offline is static, and a test sets it to true, so each window starts from false.
            FrmLogin.Offline = false;
            var f = new FrmLogin();
            f.Show();
            f.UserName = user;
            f.Password = pwd;
            return f;
        }

        /// <summary>
        /// OnClick is protected, so it is invoked by reflection. This raises Click on any control,
        /// including one that is not a button, such as 注册账号.
        /// </summary>
        private static void Press(Control c) => typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, [EventArgs.Empty]);

        private static void Login(FrmLogin f) => Press(Ui.Find<Button>(f, b => b.Name == "btnLogin"));

        /// <summary>Entry point of Students.Tests.exe, which the start test runs as its own process: runs Program.Main on this
        /// thread and, once the login window is shown, prints its title and whether UpdateProgram.bat was written, then presses 取消.</summary>
        [STAThread]
        private static void Main()
        {
            // The output is UTF-8 without a byte order mark, matching the UTF-8 encoding the
            // parent reads with, so the first line starts with title= itself.
            Console.OutputEncoding = new System.Text.UTF8Encoding(false);
            bool pressed = false;
            // Idle fires many times; the pressed flag makes the press happen only once.
            Application.Idle += (s, e) =>
            {
                var login = Application.OpenForms.OfType<FrmLogin>().FirstOrDefault(f => f.Visible);
                if (login == null || pressed)
                {
                    return;
                }
                pressed = true;
                Console.WriteLine("title=" + login.Text);
                Console.WriteLine("bat=" + File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateProgram.bat")));
                // Searches the child controls depth-first for btnCancel and returns null if it is
                // not found.
                Control Cancel(Control c) => c.Name == "btnCancel" ? c : c.Controls.Cast<Control>().Select(Cancel).FirstOrDefault(x => x != null);
                ((Button)Cancel(login)).PerformClick();
            };
            // Program.Main is static and non-public, so it is invoked by reflection. It runs on
            // this STA thread until the program ends.
            typeof(FrmLogin).Assembly.GetType("Students.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
        }

        [Fact]
        public async Task Start_ShowsLoginWindow_AndCancelEndsTheProgram()
        {
            var bin = AppDomain.CurrentDomain.BaseDirectory;
            var staged = Path.Combine(bin, "UpdateProgramDic");
            // The folder exists while the program starts. The test then expects no
            // UpdateProgram.bat to be written.
            Directory.CreateDirectory(staged);
            // The program runs as its own process (Main above), so each process paints from one UI thread.
            using var p = Process.Start(new ProcessStartInfo("mono", "\"" + typeof(LoginTests).Assembly.Location + "\"")
            {
                WorkingDirectory = bin, UseShellExecute = false, RedirectStandardOutput = true, StandardOutputEncoding = System.Text.Encoding.UTF8
            });
            // Standard output is read asynchronously before waiting, so a full pipe cannot block
            // the child process.
            var output = p.StandardOutput.ReadToEndAsync();
            bool ended = p.WaitForExit(60000);
            if (!ended)
            {
                p.Kill();
            }
            // The folder is removed even when the process had to be killed.
            Directory.Delete(staged);
            Assert.True(ended, "取消 did not end the program");
            // The lines are trimmed to drop a trailing carriage return, and only the two marker
            // lines are compared.
            Assert.Equal(["title=学生管理系统", "bat=False"], (await output).Split('\n').Select(l => l.Trim()).Where(l => l.StartsWith("title=") || l.StartsWith("bat=")));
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
            // Ok accepts the switch to offline mode, which sets Offline to true.
            var msgs = Ui.Run(() => { f = Open("abc", "secret"); Login(f); }, Ui.Ok);
            Assert.Contains("网络连接失败，是否切换至离线模式", msgs);
            Assert.True(FrmLogin.Offline);
            // With no saved credentials, the offline login refuses and sets Offline back to false.
            Assert.Contains("请使用最后一次登录时的用户名", Ui.Run(() => Login(f), Ui.Ok));
            Assert.False(FrmLogin.Offline);
        }

        [Fact]
        public void Register_ChecksThePhoneNumber_ThenFailsOnTheServer()
        {
            // The first answer gives the invalid phone number 12345, which is refused. The second
            // answer corrects only the phone number. Ok and No answer the dialogs that follow.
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
            // The first pair of passwords differs and is refused. The second pair matches, and the
            // request then fails on the server.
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
