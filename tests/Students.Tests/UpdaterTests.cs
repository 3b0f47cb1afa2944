using System.Net;
using System.Net.Sockets;
using System.Reflection;
using UpdateFileCommon;
using Xunit;

namespace Students.Tests
{
    public class UpdaterTests
    {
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

            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            var port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            UpdateServer.Program.Listen(server, port.ToString());

            using var form = Ui.Get(() => new UpdateForm());
            var check = typeof(UpdateForm).GetMethod("CheckAndUpdateFiles", BindingFlags.Instance | BindingFlags.NonPublic)!;
            var files = new DirectoryInfo(local).GetFiles("*.*", SearchOption.AllDirectories);
            var (update, list) = await (Task<(bool, List<UpdateFileInfo0>)>)check.Invoke(form, [$"http://127.0.0.1:{port}/getFileMD5.php", files])!;

            Assert.True(update);
            Assert.Equal(["Resources\\新.txt", "Students.exe"], list.Select(f => f.Name).OrderBy(n => n, StringComparer.Ordinal));
            Assert.Equal(UpdateForm.GetFileMD5(Path.Combine(server, "Students.exe")), list.Single(f => f.Name == "Students.exe").Version);
        }
    }
}
