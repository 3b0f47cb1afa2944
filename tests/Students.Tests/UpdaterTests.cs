using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using UpdateFileCommon;
using Xunit;

namespace Students.Tests
{
    public class UpdaterTests
    {
        private static int FreePort()
        {
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            var port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            return port;
        }

        /// <summary>U1: the updater's comparison against the list the update-server stand-in computes
        /// (keys with '\' as on Windows): only the changed and the missing file are to be fetched.</summary>
        [Fact]
        public async Task CheckAndUpdateFiles_lists_changed_and_missing_files()
        {
            var root = Path.Combine(Path.GetTempPath(), "update-" + Guid.NewGuid().ToString("N"));
            string server = Path.Combine(root, "server"), local = Path.Combine(root, "local");
            Directory.CreateDirectory(Path.Combine(server, "Resources"));
            Directory.CreateDirectory(Path.Combine(local, "Resources"));
            File.WriteAllText(Path.Combine(server, "Students.exe"), "new");            // changed
            File.WriteAllText(Path.Combine(local, "Students.exe"), "old");
            File.WriteAllText(Path.Combine(server, "Resources", "模板.xlsx"), "same"); // equal, in a subfolder
            File.WriteAllText(Path.Combine(local, "Resources", "模板.xlsx"), "same");
            File.WriteAllText(Path.Combine(server, "Resources", "新.txt"), "added");   // missing here

            var port = FreePort();
            UpdateServer.Program.Listen(server, port.ToString());

            var form = Ui.Get(() => new UpdateForm());
            var check = typeof(UpdateForm).GetMethod("CheckAndUpdateFiles", BindingFlags.Instance | BindingFlags.NonPublic)!;
            var files = new DirectoryInfo(local).GetFiles("*.*", SearchOption.AllDirectories);
            var (update, list) = await (Task<(bool, List<UpdateFileInfo0>)>)check.Invoke(form, [$"http://127.0.0.1:{port}/getFileMD5.php", files])!;
            Ui.Run(form.Dispose);

            Assert.True(update);
            Assert.Equal(["Resources\\新.txt", "Students.exe"], list.Select(f => f.Name).OrderBy(n => n, StringComparer.Ordinal));
            Assert.Equal(UpdateForm.GetFileMD5(Path.Combine(server, "Students.exe")), list.Single(f => f.Name == "Students.exe").Version);
        }

        /// <summary>U1: when only the updater's own .config changed, the updater (run as its own process from a folder of
        /// its files) fetches that .config into UpdateProgramDic/, and nothing else.</summary>
        [Fact]
        public void ChangedUpdaterConfig_IsTheFileStagedIntoUpdateProgramDic()
        {
            var root = Path.Combine(Path.GetTempPath(), "update-" + Guid.NewGuid().ToString("N"));
            string server = Path.Combine(root, "server"), local = Path.Combine(root, "local");
            Directory.CreateDirectory(server);
            Directory.CreateDirectory(local);
            foreach (var name in new[] { "UpdateFileClient.exe", "Newtonsoft.Json.dll", "System.Resources.Extensions.dll", "System.Memory.dll", "System.Buffers.dll", "System.Numerics.Vectors.dll", "System.Runtime.CompilerServices.Unsafe.dll" })
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name), Path.Combine(server, name));
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name), Path.Combine(local, name));
            }
            var port = FreePort();
            string Config(string note) => $"<?xml version=\"1.0\"?><configuration><appSettings><add key=\"UpdateServer\" value=\"http://127.0.0.1:{port}/\" /></appSettings><!-- {note} --></configuration>";
            File.WriteAllText(Path.Combine(local, "UpdateFileClient.exe.config"), Config("old"));
            File.WriteAllText(Path.Combine(server, "UpdateFileClient.exe.config"), Config("new"));
            UpdateServer.Program.Listen(server, port.ToString());

            var staged = Path.Combine(local, "UpdateProgramDic", "UpdateFileClient.exe.config");
            using (var p = Process.Start(new ProcessStartInfo("mono", "UpdateFileClient.exe") { WorkingDirectory = local, UseShellExecute = false }))
            {
                for (int i = 0; i < 300 && !(File.Exists(staged) && File.ReadAllText(staged) == Config("new")); i++)
                {
                    Thread.Sleep(100);
                }
                p.Kill();
            }
            Assert.Equal(["UpdateFileClient.exe.config"], Directory.GetFiles(Path.GetDirectoryName(staged)).Select(Path.GetFileName));
            Assert.Equal(Config("new"), File.ReadAllText(staged));
        }
    }
}
