/*
 * Starts the WinForms student application: it hooks both global exception events, applies any
 * pending update files, then shows the login form inside an ApplicationContext. Update support is
 * spread over helpers. One helper swaps in files staged in an UpdateProgramDic folder via a
 * generated batch script. Another fetches version records from a server and condenses them into
 * one UpdateInfo. A third compares server-listed MD5 hashes against local files. Both exception
 * handlers report the error and then call ClearMemory to force a collection and trim the working
 * set.
 */
using Sunny.UI;
using Newtonsoft.Json;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace Students
{
    internal static class Program
    {
        #region 释放内存
        /// <summary>
        /// P/Invoke used by ClearMemory; passing -1 for both sizes asks Windows to trim as much of
        /// the process working set as it can.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern int SetProcessWorkingSetSize(IntPtr process, int minSize, int maxSize);
        #endregion
        /// <summary>
        /// One version record from the update server; property names match the JSON keys that
        /// GetNewVersionToDownloadSetupAsync reads from each array item.
        /// </summary>
        public class UpdateInfo
        {
            public decimal version { get; set; }
            public int setup_version { get; set; }
            public string releaseNote { get; set; }
            public DateTime date { get; set; }
            public string versionshow { get; set; }
        }
        /// <summary>
        ///  应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            #region 设置全局异常捕获
            // CatchException routes UI-thread exceptions to Application_ThreadException instead of
            // terminating, so the app keeps running after the error box.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += Application_ThreadException;
            #endregion
            // Covers exceptions raised on non-UI threads, which the ThreadException hook above
            // does not see.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            #region 加载程序并加载登录界面
            ApplicationConfiguration.Initialize();

            ////初始化更新程序
            更换更新程序();

            // The hidden helper Form exists only to host the Sunny.UI wait dialog while FrmLogin
            // is being constructed.
            Form form = new Form();
            form.ShowWaitForm("系统正在处理中，请稍候...");
            ApplicationContext context = new ApplicationContext(new FrmLogin());
            form.HideWaitForm();
            Application.Run(context);
            #endregion
        }
        private static void 更换更新程序()
        {
            var UpdateProgramDic = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateProgramDic");
            // Only top-level files count: a folder holding nothing but subdirectories does not
            // trigger the swap.
            if (Directory.Exists(UpdateProgramDic))
            {
                if (Directory.GetFiles(UpdateProgramDic).Length > 0)
                {
                    //用一个bat脚本文件替换更新程序
                    var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateProgram.bat");
                    using (StreamWriter sw = new StreamWriter(path))
                    {
                        // Switches the console to UTF-8 so the Chinese title written next displays
                        // correctly.
                        sw.WriteLine("chcp 65001");
                        sw.WriteLine("title 正在更新程序...");
                        // /s copies the staged subfolders too, /y overwrites without prompting,
                        // and /q suppresses per-file output; TrimEnd drops the trailing backslash
                        // so the quoted target is not broken by an escaped quote.
                        sw.WriteLine("xcopy /y /s /q \"" + UpdateProgramDic + "\" \"" + AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\') + "\"");
                        //程序结束后删除"+UpdateProgramDic+"下的所有文件
                        sw.WriteLine("del /f /q \"" + UpdateProgramDic + "\\*.*\"");
                    }
                    //关闭当前程序
                    Application.Exit();
                    //启动替换文件的程序
                    System.Diagnostics.Process.Start(path);
                    //消息循环尚未启动，Application.Exit 不会结束进程，在此直接退出
                    Environment.Exit(0);
                }
            }
        }
        public async static Task<UpdateInfo> GetNewVersionToDownloadSetupAsync()
        {
            var url = "https://updates.example/getUpdateInfoFromDatabase.php";
            // Requests are abandoned after 30 seconds, which surfaces as a TaskCanceledException
            // handled by the outer catch.
            var client = new HttpClient(new HttpClientHandler());
            client.Timeout = TimeSpan.FromSeconds(30);
            try
            {

                var response = client.GetAsync(url);
                var result = await response;
                // A non-success status throws HttpRequestException here, so such responses are
                // reported by the outer catch's message box.
                result.EnsureSuccessStatusCode();

                if (result.IsSuccessStatusCode)
                {

                    var json = await result.Content.ReadAsStringAsync();
                    //如果返回的版本信息为空
                    if (json != "No update available")
                    {
                        try
                        {
                            var jsonObj = JsonConvert.DeserializeObject<dynamic>(json);

                            // 检查 jsonObj 是否为 null
                            if (jsonObj == null)
                            {
                                throw new Exception("服务器响应异常，请联系管理员");
                            }
                            var updates = new List<UpdateInfo>();
                            // Expects a JSON array of objects; each item's fields are copied
                            // through dynamic binding, and a null releaseNote becomes an empty
                            // string.
                            foreach (var item in jsonObj)
                            {
                                var updateInfo = new UpdateInfo
                                {
                                    version = item.version,
                                    setup_version = item.setup_version,
                                    releaseNote = item.releaseNote != null ? item.releaseNote : "",
                                    date = item.date,
                                    versionshow = item.versionshow
                                };
                                updates.Add(updateInfo);
                            }
                            //将最新版本放到第一位

                            updates = updates.OrderByDescending(x => x.version).ToList();
                            // f is the same object as the first list element, the highest version,
                            // and it is the one returned to the caller.
                            var f = updates.OrderByDescending(x => x.version).First();
                            //将updates集合数据依次使用x.version-X.date+x.versionshow+换行
                            var t = "";
                            var i = 0;
                            foreach (var item in updates)
                            {
                                // Only the five newest versions go into the notes. For example,
                                // with seven records, versions ranked six and seven are counted by
                                // i but never appended.
                                if (i < 5)
                                {
                                    t += item.versionshow + "(" + item.date.ToString("yyyy-MM-dd") + ")" + Environment.NewLine;
                                    t += Environment.NewLine;
                                    t += item.releaseNote + Environment.NewLine;
                                    t += Environment.NewLine;
                                }
                                i++;
                            }
                            // Replaces the newest record's own note with the combined history, so
                            // callers get a changelog of up to five entries rather than one note.
                            f.releaseNote = t;
                            return f;

                        }
                        catch (JsonException ex)
                        {
                            MessageBox.Show("无法解析服务器响应。错误信息：" + ex.Message);
                            return null;
                        }
                    }
                    return null;

                }
                else
                {
                    MessageBox.Show("请求失败，服务器响应：" + result.ReasonPhrase);
                    return null;
                }
            }
            catch (Exception ex) when (ex is HttpRequestException || ex is TaskCanceledException)
            {
                MessageBox.Show("请求失败。错误信息：" + ex.Message);
                return null;
            }
        }
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            //捕获异常并弹出窗口
            UIMessageBox.ShowError("发生未处理的异常:" + e.Exception.Message);
            // Runs after the dialog is closed, since UIMessageBox.ShowError blocks until the user
            // dismisses it.
            ClearMemory();// 清空内存
        }
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is typed object and may not be an Exception, so the cast can yield
            // null and fall to the generic message.
            Exception ex = e.ExceptionObject as Exception;
            if (ex != null)
            {
                UIMessageBox.ShowError("发生未处理的异常: " + ex.Message);
            }
            else
            {
                UIMessageBox.ShowError("发生了未处理的非托管异常");
            }
            //清空内存
            ClearMemory();
        }
        /// <summary>
        /// 清空内存
        /// </summary>
        public static void ClearMemory()
        {
            System.GC.Collect();
            // Waiting for finalizers lets objects freed by them be reclaimed before the working
            // set is trimmed.
            GC.WaitForPendingFinalizers();
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                SetProcessWorkingSetSize(System.Diagnostics.Process.GetCurrentProcess().Handle, -1, -1);
            }
        }
        /// <summary>
        /// 检查服务器上文件与本地文件的差异
        /// 返回true表示需要更新
        /// false表示服务器在线版为最新版无需更新
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="files"></param>
        /// <returns></returns>
        private static bool CheckAndUpdateFiles(string serverUrl, FileInfo[] files)
        {
            #region 取得files数组中的相对路径全名并放到数组中
            var filesFullPathList = new string[files.Length];
            for (int i = 0; i < files.Length; i++)
            {
                // Relative paths are taken against the first file's directory, so all files are
                // expected to sit under that directory.
                var path = files[i].FullName.Substring(files.First().DirectoryName.Length).TrimStart('\\');
                filesFullPathList[i] = path;
            }
            #endregion
            #region 与服务器在线文件进行对比检查
            using (HttpClient client = new HttpClient())
            {
                // Blocks the calling thread until the download finishes. The body must be a JSON
                // object whose property names are relative paths and whose values are MD5 strings.
                string response = client.GetStringAsync(serverUrl).GetAwaiter().GetResult();
                Newtonsoft.Json.Linq.JObject jsonObj = Newtonsoft.Json.Linq.JObject.Parse(response);

                Dictionary<string, object> remoteFiles = new Dictionary<string, object>();
                foreach (Newtonsoft.Json.Linq.JProperty property in jsonObj.Properties())
                {
                    // 将正斜杠替换为反斜杠
                    string normalizedPath = property.Name.Replace("/", "\\");

                    // 添加转换后的路径和对应的值到字典中
                    remoteFiles[normalizedPath] = jsonObj[property.Name];
                }
                //服务器上的文件
                if (remoteFiles != null)
                {
                    try
                    {
                        //获取本地的文件的MD5码
                        Dictionary<string, string> localFileMD5 = new Dictionary<string, string>();
                        //生成本地文件相对地址
                        foreach (var file in files)
                        {
                            var itemPath = file.FullName.Substring(files.First().DirectoryName.Length, file.FullName.Length - files.First().DirectoryName.Length).TrimStart('\\');
                            localFileMD5[itemPath] = GetLocalFileMD5(file.FullName);
                        }
                        //对本地文件与服务器上的文件进行比较，如果不一致，则返回true
                        var localFiles = new List<string>();
                        foreach (var fileItem in remoteFiles)
                        {
                            // Only server-listed files are checked. Local files absent from the
                            // server are ignored. With an empty files array, every remote entry
                            // counts as missing and the result is true if the server lists
                            // anything.
                            if (localFileMD5.ContainsKey(fileItem.Key))
                            {
                                // Comparison is exact and case-sensitive against the lowercase hex
                                // produced by GetLocalFileMD5, so an uppercase hash from the
                                // server counts as a difference.
                                if (localFileMD5[fileItem.Key] != fileItem.Value.ToString())
                                {
                                    localFiles.Add(fileItem.Key);
                                }
                            }
                            else
                            {
                                localFiles.Add(fileItem.Key);
                            }
                        }
                        // True when at least one server file is missing locally or has a different
                        // hash.
                        return localFiles.Count > 0;
                    }
                    catch (JsonReaderException ex)
                    {
                        MessageBox.Show("服务器返回的响应不是有效的 JSON 格式。错误信息：" + ex.Message);
                        return false;
                    }
                }
                else
                {
                    MessageBox.Show("请求失败，服务器响应：");
                    return false;
                }
            }
            #endregion
        }
        /// <summary>
        /// 获取文件的MD5值
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        static string GetLocalFileMD5(string filePath)
        {
            using (var md5 = MD5.Create())
            {
                using (var stream = File.OpenRead(filePath))
                {
                    // MD5 yields 16 bytes; formatting each as "x2" gives a 32-character lowercase
                    // hex string, e.g. byte 0x0A becomes "0a".
                    byte[] hash = md5.ComputeHash(stream);
                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < hash.Length; i++)
                    {
                        sb.Append(hash[i].ToString("x2"));
                    }
                    return sb.ToString();
                }
            }
        }
    }

}
