/*
 * Tests the update client in three ways: an UpdateForm created in-process, a copy of
 * UpdateFileClient.exe started under mono, and the private CheckAndUpdateFiles method called by
 * reflection. FreePort picks a loopback port. The process tests copy the updater with CopyUpdater
 * into a fresh temp folder and write a config whose UpdateServer points at that port. A server
 * then answers on the port: either a hand-written HttpListener loop or UpdateServer.Program.Listen
 * serving a folder. Each process test polls until the expected request or file appears, then kills
 * the process and checks the requests seen and the files written.
 */
using System.Collections.Concurrent;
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
        /// <summary>
        /// Binding port 0 makes the OS assign an unused loopback port, which is read back and then
        /// released. The port is only known to be free at that moment, so a later listener on it
        /// can still race with another program.
        /// </summary>
        private static int FreePort()
        {
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            var port = ((IPEndPoint)free.LocalEndpoint).Port;
            // The listener must be stopped so that HttpListener or UpdateServer.Program.Listen can
            // bind the same port afterwards.
            free.Stop();
            return port;
        }

        /// <summary>Copies the updater and the files it loads into <paramref name="folder"/>.</summary>
        private static void CopyUpdater(string folder)
        {
            Directory.CreateDirectory(folder);
            // File.Copy throws if a file is missing from the test output folder or already exists
            // in the target, so each call needs a folder these files are not yet in.
            foreach (var name in new[] { "UpdateFileClient.exe", "Newtonsoft.Json.dll", "System.Resources.Extensions.dll", "System.Memory.dll", "System.Buffers.dll", "System.Numerics.Vectors.dll", "System.Runtime.CompilerServices.Unsafe.dll" })
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name), Path.Combine(folder, name));
            }
        }

        /// <summary>U1: the update server cannot be reached (the tests' config names a port nothing listens on):
        /// the updater says so and closes.</summary>
        [Fact]
        public void UnreachableServer_IsReportedAndTheUpdaterCloses()
        {
            var texts = new List<string>();
            // Only the form is created here; the Show inside Ui.Run starts the connection attempt
            // that fails.
            var form = Ui.Get(() => new UpdateForm());
            Ui.Run(() =>
            {
                form.Show();
                // Pumps messages for at most 20 s, and stops early once the updater disposes its
                // form after reporting the error.
                for (var end = DateTime.Now.AddSeconds(20); !form.IsDisposed && DateTime.Now < end; Thread.Sleep(20))
                {
                    Application.DoEvents();
                }
            }, f =>
            {
                // Mono's message box draws its text: no label holds it
                texts.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f));
                // Answering the message box lets the updater go on and close, which the IsDisposed
                // assert relies on.
                Ui.Ok(f);
            });
            Assert.True(form.IsDisposed);
            // Assert.Single also requires that exactly one message box was shown.
            Assert.StartsWith("连接服务器出错：", Assert.Single(texts));
        }

        /// <summary>U1 run as its own process: a file two folders down is saved there under its own name; a failed
        /// download ends the update, the next file is not fetched.</summary>
        [Fact]
        public void NestedFileKeepsItsPath_AndAFailedDownloadStopsTheUpdate()
        {
            var port = FreePort();
            var requests = new ConcurrentQueue<string>();
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            new Thread(() =>
            {
                // Serves requests until the test process ends; the thread is a background thread
                // so it does not keep the process alive, and the listener is never stopped.
                while (true)
                {
                    var ctx = listener.GetContext();
                    // Each request is logged as method plus unescaped path, so the asserts can
                    // compare plain strings.
                    var request = ctx.Request.HttpMethod + " " + Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath);
                    requests.Enqueue(request);
                    // the server lists broken.txt and answers its HEAD, but its download fails
                    ctx.Response.StatusCode = request == "GET /updatefile/broken.txt" ? 503 : 200;
                    // Any path ending in .php gets the file list as JSON, where the escaped key
                    // decodes to a\子\新.txt with backslashes. Every other path gets the UTF-8 body
                    // "新".
                    var body = System.Text.Encoding.UTF8.GetBytes(request.EndsWith(".php") ? "{\"a\\\\子\\\\新.txt\":\"1\",\"broken.txt\":\"2\",\"after.txt\":\"3\"}" : "新");
                    // Content-Length is set for HEAD too, so a HEAD reports the size even though
                    // no body is written.
                    ctx.Response.ContentLength64 = body.Length;
                    if (ctx.Request.HttpMethod == "GET")
                    {
                        ctx.Response.OutputStream.Write(body, 0, body.Length);
                    }
                    ctx.Response.Close();
                }
            }) { IsBackground = true }.Start();
            var local = Path.Combine(Path.GetTempPath(), "update-" + Guid.NewGuid().ToString("N"));
            CopyUpdater(local);
            File.WriteAllText(Path.Combine(local, "UpdateFileClient.exe.config"), $"<?xml version=\"1.0\"?><configuration><appSettings><add key=\"UpdateServer\" value=\"http://127.0.0.1:{port}/\" /></appSettings></configuration>");
            // mono runs the copied exe with the temp folder as working directory, so the relative
            // exe name and its .config resolve there.
            using (var p = Process.Start(new ProcessStartInfo("mono", "UpdateFileClient.exe") { WorkingDirectory = local, UseShellExecute = false }))
            {
                // Waits up to 300 × 100 ms = 30 s for the failing download to be requested.
                for (int i = 0; i < 300 && !requests.Contains("GET /updatefile/broken.txt"); i++)
                {
                    Thread.Sleep(100);
                }
                // The extra 3 s gives a fetch of after.txt time to arrive if the updater went on.
                // Without it, the DoesNotContain check below could pass just because the process
                // was killed first.
                Thread.Sleep(3000);
                p.Kill();
            }
            // The backslash key a\子\新.txt must have become the folders a/子 holding 新.txt with the
            // served body.
            Assert.Equal("新", File.ReadAllText(Path.Combine(local, "a", "子", "新.txt")));
            Assert.Contains("GET /updatefile/broken.txt", requests);
            Assert.DoesNotContain(requests, r => r.EndsWith("after.txt"));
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
            // Serves the server folder on the chosen port while the test goes on.
            UpdateServer.Program.Listen(server, port.ToString());

            var form = Ui.Get(() => new UpdateForm());
            // The method is private, so it is reached by reflection; the ! asserts GetMethod found
            // it.
            var check = typeof(UpdateForm).GetMethod("CheckAndUpdateFiles", BindingFlags.Instance | BindingFlags.NonPublic)!;
            // Every local file in every subfolder is passed, as the comparison needs both
            // Students.exe and Resources/模板.xlsx.
            var files = new DirectoryInfo(local).GetFiles("*.*", SearchOption.AllDirectories);
            // Invoke returns object, so the result is cast to the method's Task of (bool, list)
            // before awaiting it.
            var (update, list) = await (Task<(bool, List<UpdateFileInfo>)>)check.Invoke(form, [$"http://127.0.0.1:{port}/getFileMD5.php", files])!;
            // The form is disposed through Ui.Run rather than on the test thread.
            Ui.Run(form.Dispose);

            Assert.True(update);
            // Names are sorted ordinally so the order of the returned list does not matter. The
            // equal 模板.xlsx must be absent.
            Assert.Equal(["Resources\\新.txt", "Students.exe"], list.Select(f => f.Name).OrderBy(n => n, StringComparer.Ordinal));
            // A listed file's Version is the MD5 of the server's copy, as computed by
            // UpdateForm.GetFileMD5.
            Assert.Equal(UpdateForm.GetFileMD5(Path.Combine(server, "Students.exe")), list.Single(f => f.Name == "Students.exe").Version);
        }

        /// <summary>U1: when only the updater's own .config changed, the updater (run as its own process from a folder of
        /// its files) fetches that .config into UpdateProgramDic/, and nothing else.</summary>
        [Fact]
        public void ChangedUpdaterConfig_IsTheFileStagedIntoUpdateProgramDic()
        {
            var root = Path.Combine(Path.GetTempPath(), "update-" + Guid.NewGuid().ToString("N"));
            string server = Path.Combine(root, "server"), local = Path.Combine(root, "local");
            // Both folders get the same binaries, so the only file that differs is the .config
            // written below.
            CopyUpdater(server);
            CopyUpdater(local);
            var port = FreePort();
            // The two configs point at the same port and differ only in the XML comment, so their
            // content differs while both stay usable.
            string Config(string note) => $"<?xml version=\"1.0\"?><configuration><appSettings><add key=\"UpdateServer\" value=\"http://127.0.0.1:{port}/\" /></appSettings><!-- {note} --></configuration>";
            File.WriteAllText(Path.Combine(local, "UpdateFileClient.exe.config"), Config("old"));
            File.WriteAllText(Path.Combine(server, "UpdateFileClient.exe.config"), Config("new"));
            UpdateServer.Program.Listen(server, port.ToString());

            var staged = Path.Combine(local, "UpdateProgramDic", "UpdateFileClient.exe.config");
            using (var p = Process.Start(new ProcessStartInfo("mono", "UpdateFileClient.exe") { WorkingDirectory = local, UseShellExecute = false }))
            {
                // Polls for up to 30 s until the staged file exists and holds the new config.
                for (int i = 0; i < 300 && !(File.Exists(staged) && File.ReadAllText(staged) == Config("new")); i++)
                {
                    Thread.Sleep(100);
                }
                p.Kill();
            }
            // The staging folder must hold the .config alone: no other updater file was fetched.
            Assert.Equal(["UpdateFileClient.exe.config"], Directory.GetFiles(Path.GetDirectoryName(staged)).Select(Path.GetFileName));
            Assert.Equal(Config("new"), File.ReadAllText(staged));
        }
    }
}
