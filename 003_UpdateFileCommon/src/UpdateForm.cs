/*
 * Brings the files under the application's base directory in line with the update server. On load,
 * every local file is hashed with MD5 and compared with a JSON map of relative path to hash
 * fetched from the server. Entries whose hash differs, or that are missing locally, become the
 * download list. DownloadFile fetches one file at a time: each successful completion raises
 * OnDownloadComplete, which advances fileIndex and calls DownloadFile again. The chain stops on an
 * error, on cancellation, or when fileIndex reaches fileListCount, which shows a completion
 * message and starts an executable in the base directory.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace UpdateFileCommon
{

    public class UpdateForm : Form
    {
        private WebClient? client;
        /// <summary>
        /// Each file's relative name is appended to this to form its download URI, e.g. "sub\a.dll"
        /// gives "&lt;UpdateServer&gt;updatefile/sub\a.dll".
        /// </summary>
        private string ServerPath = System.Configuration.ConfigurationManager.AppSettings["UpdateServer"] + "updatefile/";
        /// <summary>
        /// Index of the file being downloaded; only OnDownloadComplete advances it, after a
        /// download that was neither cancelled nor failed.
        /// </summary>
        private int fileIndex;
        /// <summary>
        /// End bound for fileIndex, first set from fileList.Count and replaced by
        /// updaterFiles.Count once updater files are being downloaded.
        /// </summary>
        private int fileListCount;
        /// <summary>
        /// Set once updater files are being downloaded, so later DownloadFile calls skip moving
        /// commonFile matches out of fileList.
        /// </summary>
        private bool update;
        /// <summary>
        /// Names moved out of fileList because they match commonFile; while this is non-empty,
        /// DownloadFile downloads from it instead of fileList.
        /// </summary>
        List<string> updaterFiles = new List<string>();
        List<UpdateFileInfo> fileList = [];

        private IContainer? components = null;
        private Panel panel1;
        private FlowLayoutPanel flowLayoutPanel1;
        private Label lblState;
        private Label lblRemark;
        private ProgressBar progressBar1;


        public UpdateForm()
        {
            InitializeComponent();
            // The server check is awaited so the form stays responsive; any exception from it,
            // including a failed request or unparsable JSON, shows a message and closes the form.
            Load += async (sender, e) =>
            {
                lblState.Text = "正在连接服务器...";
                lblRemark.Visible = false;
                DirectoryInfo directory = new(AppDomain.CurrentDomain.BaseDirectory);
                // AllDirectories makes files in subfolders part of the comparison as well.
                var files = directory.GetFiles("*.*", SearchOption.AllDirectories);

                bool needsUpdate;
                List<UpdateFileInfo> updatedFileList;
                try
                {
                    (needsUpdate, updatedFileList) = await CheckAndUpdateFiles(System.Configuration.ConfigurationManager.AppSettings["UpdateServer"] + "getFileMD5.php", files);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("连接服务器出错：" + ex.Message, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Close();
                    return;
                }
                if (needsUpdate)
                {
                    fileList = updatedFileList;
                    // The thread only records the count and posts DownloadFile back to the UI
                    // thread, so all downloading and label updates run on the UI thread.
                    Thread thread = new Thread(DownLoadFileMethod)
                    {
                        IsBackground = true
                    };
                    thread.Start();
                }
                else
                {
                    MessageBox.Show("已是最新版本", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Application.Exit();
                }
            };

            FormClosing += (sender, e) =>
            {
                // Cancelling makes OnDownloadComplete see Cancelled and return without starting
                // the next file.
                client?.CancelAsync();
            };
        }
        /// <summary>
        /// Returns the hash as lowercase hex, two characters per byte, e.g. byte 0x0A gives "0a",
        /// so a 16-byte MD5 gives 32 characters; server hashes must use the same form because they
        /// are compared as strings.
        /// </summary>
        public static string GetFileMD5(string filePath)
        {
            using (MD5 md5 = MD5.Create())
            {
                using (var stream = File.OpenRead(filePath))
                {
                    byte[] hash = md5.ComputeHash(stream);
                    StringBuilder sb = new();
                    for (int i = 0; i < hash.Length; i++)
                    {
                        sb.Append(hash[i].ToString("x2"));
                    }
                    return sb.ToString();
                }
            }
        }


        /// <summary>
        /// Returns the server entries that need downloading, paired with whether there is at least
        /// one.
        /// </summary>
        async Task<(bool NeedsUpdate, List<UpdateFileInfo> Files)> CheckAndUpdateFiles(string serverUrl, FileInfo[] files)
        {
            List<UpdateFileInfo> fileList = new();
            using var client = new HttpClient();
            string serverResponse = await client.GetStringAsync(serverUrl);
            var latest_fileMD5 = JObject.Parse(serverResponse);
            var fileMD5 = new Dictionary<string, object>();
            foreach (var property in latest_fileMD5.Properties())
            {
                // Server keys use '/', local keys use '\\', so "sub/a.dll" becomes "sub\a.dll" to
                // match.
                var result = property.Name.Replace("/", "\\");
                fileMD5[result] = latest_fileMD5[property.Name]!;
            }
            if (fileMD5 != null)
            {
                try
                {
                    var oldFilesDB = new Dictionary<string, string>();
                    foreach (var file in files)
                    {
                        var item = file.FullName;
                        // The key is the path relative to the first enumerated file's directory:
                        // with that directory C:\app, C:\app\sub\a.dll gives "sub\a.dll".
                        var str = item[files.First().DirectoryName!.Length..].TrimStart(Path.DirectorySeparatorChar).Replace(Path.DirectorySeparatorChar, '\\');
                        oldFilesDB[str] = GetFileMD5(file.FullName);
                    }

                    // Local files that the server does not list are ignored; only server entries
                    // can be queued.
                    foreach (var item in fileMD5)
                    {
                        if (oldFilesDB.ContainsKey(item.Key))
                        {
                            // Ordinal, case-sensitive comparison, so hex case must match exactly.
                            if (oldFilesDB[item.Key] != item.Value.ToString())
                            {
                                UpdateFileInfo fileInfo = new()
                                {
                                    Name = item.Key,
                                    Version = item.Value.ToString()!
                                };
                                fileList.Add(fileInfo);
                            }
                        }
                        else
                        {
                            UpdateFileInfo fileInfo = new()
                            {
                                Name = item.Key,
                                Version = item.Value.ToString()!
                            };
                            fileList.Add(fileInfo);
                        }
                    }
                }
                catch (JsonReaderException ex)
                {
                    MessageBox.Show("服务器返回的响应不是有效的 JSON 格式。错误信息：" + ex.Message);
                }
            }
            else
            {
                MessageBox.Show("请求失败，服务器响应：" + serverResponse);
            }

            return (fileList.Count > 0, fileList);
        }



        public void DownLoadFileMethod()
        {
            // Captured before DownloadFile moves commonFile matches out of fileList.
            fileListCount = fileList.Count;
            BeginInvoke(() =>
            {
                lblState.Text = "正在下载文件：";
                lblRemark.Visible = true;
                DownloadFile();
            });
        }

        /// <summary>
        /// Matched by substring, not exact name: any path containing one of these names counts.
        /// </summary>
        List<string> commonFile = [
            "Newtonsoft.Json.dll",
            "UpdateFileClient.deps.json",
            "UpdateFileClient.dll",
            "UpdateFileClient.dll.config",
            "UpdateFileClient.exe",
            "UpdateFileCommon.dll",
            "UpdateFileClient.runtimeconfig.json"
        ];
        public void DownloadFile()
        {
            if (!update)
            {
                foreach (string item in commonFile)
                {
                    // FindAll returns a separate list, so removing from fileList inside the loop
                    // is allowed; the removal also stops a name like
                    // "UpdateFileClient.dll.config", which contains both "UpdateFileClient.dll"
                    // and itself, from being added twice.
                    foreach (var found in fileList.FindAll(x => x.Name.Trim().Contains(item.Trim())))
                    {
                        fileList.Remove(found);
                        updaterFiles.Add(found.Name.Trim());
                    }
                }
            }
            // When fileIndex reaches fileListCount, every queued file has completed.
            if (fileIndex < fileListCount)
            {
                try
                {
                    // A new WebClient for each file is kept in the field so FormClosing cancels
                    // the current download.
                    client = new WebClient();
                    var current_name = updaterFiles.Count > 0 ? updaterFiles[fileIndex] : fileList[fileIndex].Name;
                    var file_path = current_name.Trim().Split('\\');
                    var server_path = new Uri(ServerPath + current_name);
                    var local_path = AppDomain.CurrentDomain.BaseDirectory;
                    if (updaterFiles.Count > 0)
                    {
                        update = true;
                        fileListCount = updaterFiles.Count;

                        file_path = updaterFiles[fileIndex].Trim().Split("\\");
                        server_path = new Uri(ServerPath + updaterFiles[fileIndex]);
                        local_path = AppDomain.CurrentDomain.BaseDirectory;
                        lblRemark.Text = string.Format("正在下载第 {0} 个文件{1}（共 {2} 个）", fileIndex + 1, updaterFiles[fileIndex], updaterFiles.Count);
                        // Updater files are written under an UpdateProgramDic subfolder of the
                        // base directory, keeping their own subfolder path.
                        local_path += "UpdateProgramDic" + Path.DirectorySeparatorChar;
                        if (updaterFiles[fileIndex].Contains('\\'))
                        {
                            file_path = updaterFiles[fileIndex].Trim().Split('\\');
                            // All segments except the last become folders: "sub\x\a.dll" appends
                            // "sub", "x" and separators, giving "<base>UpdateProgramDic\sub\x\".
                            local_path += string.Join(Path.DirectorySeparatorChar.ToString(), file_path, 0, file_path.Length - 1) + Path.DirectorySeparatorChar;
                        }
                        if (!Directory.Exists(local_path))
                        {
                            Directory.CreateDirectory(local_path);
                        }
                    }
                    else
                    {
                        lblRemark.Text = string.Format("正在下载第 {0} 个文件{1}（共 {2} 个）", fileIndex + 1, fileList[fileIndex].Name, fileListCount);
                        if (fileList[fileIndex].Name.Contains('\\'))
                        {
                            file_path = fileList[fileIndex].Name.Trim().Split('\\');
                            local_path += string.Join(Path.DirectorySeparatorChar.ToString(), file_path, 0, file_path.Length - 1) + Path.DirectorySeparatorChar;
                        }
                        // GetFullPath resolves ".." segments, so a server name like "..\x\a.dll"
                        // resolves outside the base directory and is rejected here.
                        if (!IsInsideBaseDirectory(local_path))
                        {
                            throw new InvalidDataException("文件路径无效：" + fileList[fileIndex].Name);
                        }
                        if (!Directory.Exists(local_path))
                        {
                            Directory.CreateDirectory(local_path);
                        }
                    }
                    // A HEAD check first, so a missing server file stops the update with a message
                    // instead of a failed download.
                    if (UrlFileExists(server_path.ToString()))
                    {
                        int _pathIndex = 0;
                        // Either way _pathIndex ends on the last segment, the file name.
                        if (file_path.Length > 1)
                        {
                            _pathIndex = file_path.Length - 1;
                        }
                        string target_path = local_path + file_path[_pathIndex].Replace("/", "\\");
                        if (!IsInsideBaseDirectory(target_path))
                        {
                            throw new InvalidDataException("文件路径无效：" + current_name);
                        }
                        client.DownloadProgressChanged += OnDownloadProgressChanged;
                        if (File.Exists(target_path))
                        {
                            // Deleted first so the download writes a fresh file in its place.
                            File.Delete(target_path);
                        }
                        // WebClient raises its async events through the caller's synchronization
                        // context, which here is the UI thread, so the handlers can update
                        // controls directly.
                        client.DownloadFileAsync(server_path, target_path);
                        client.DownloadFileCompleted += OnDownloadComplete;
                    }
                    else
                    {
                        MessageBox.Show(string.Format("下载更新出错：{0}文件不存在", server_path.ToString()), "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Close();
                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show("下载更新出错：" + ex.Message, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Close();
                }
            }
            else
            {
                MessageBox.Show("下载更新完成，请重新启动程序", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Reached only after every queued file completed, or when the queue was empty from
                // the start.
                Process.Start(AppDomain.CurrentDomain.BaseDirectory + "Students.exe");
                Close();
            }
        }


        private static bool IsInsideBaseDirectory(string path)
        {
            // GetFullPath normalises the path; a trailing separator is added so a sibling such as
            // C:\app2 does not pass as inside C:\app.
            string baseDir = Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory);
            if (!Path.EndsInDirectorySeparator(baseDir))
            {
                baseDir += Path.DirectorySeparatorChar;
            }
            string fullPath = Path.GetFullPath(path);
            // Case-insensitive, matching how Windows compares paths.
            return fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 验证远程URL文件是否存在
        /// </summary>
        /// <param name="uri">远程URL文件地址</param>
        private static bool UrlFileExists(string uri)
        {
            HttpWebRequest? request = null;
            HttpWebResponse? response = null;
            try
            {
                // Any exception, including the WebException that GetResponse throws for a 404,
                // yields false; only status 200 counts as existing.
                request = (HttpWebRequest)WebRequest.Create(uri);
                request.Method = "HEAD";

                request.Timeout = 10 * 1000; //10s
                response = (HttpWebResponse)request.GetResponse();
                return response.StatusCode == HttpStatusCode.OK;
            }
            catch
            {
                return false;
            }
            finally
            {
                // Closing the response and aborting the request release the connection on every
                // path, including the early return.
                if (response != null)
                    response.Close();
                if (request != null)
                    request.Abort();
            }
        }


        /// <summary>
        /// 客户端更新：更新下载进度事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDownloadProgressChanged(
            object sender, DownloadProgressChangedEventArgs e)
        {
            // ProgressPercentage runs 0 to 100, matching the bar's default range.
            progressBar1.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// 客户端更新：下载完成事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDownloadComplete(
            object? sender, AsyncCompletedEventArgs e)
        {
            // Cancellation comes from FormClosing, so nothing more is started.
            if (e.Cancelled)
            {
                return;
            }
            if (e.Error != null)
            {
                MessageBox.Show("下载更新出错：" + e.Error.Message, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                return;
            }
            // Advancing and recursing here keeps downloads strictly one after another.
            fileIndex += 1;
            DownloadFile();
        }

        /// <summary>
        /// Disposes the designer component container together with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout: a label row above a progress bar inside a panel that fills a
        /// fixed-size window.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UpdateForm));
            panel1 = new Panel();
            flowLayoutPanel1 = new FlowLayoutPanel();
            lblState = new Label();
            lblRemark = new Label();
            progressBar1 = new ProgressBar();
            panel1.SuspendLayout();
            flowLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = Color.FromArgb(223, 235, 247);
            panel1.Controls.Add(flowLayoutPanel1);
            panel1.Controls.Add(progressBar1);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(507, 90);
            panel1.TabIndex = 0;
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.BackColor = Color.Transparent;
            flowLayoutPanel1.Controls.Add(lblState);
            flowLayoutPanel1.Controls.Add(lblRemark);
            flowLayoutPanel1.Location = new Point(3, 12);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new Size(495, 30);
            flowLayoutPanel1.TabIndex = 6;
            // 
            // lblState
            // 
            lblState.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            lblState.Location = new Point(3, 0);
            lblState.Name = "lblState";
            lblState.Size = new Size(113, 20);
            lblState.TabIndex = 0;
            lblState.Text = "正在下载更新文件:";
            // 
            // lblRemark
            // 
            lblRemark.AutoSize = true;
            lblRemark.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            lblRemark.Location = new Point(122, 0);
            lblRemark.Name = "lblRemark";
            lblRemark.Size = new Size(0, 17);
            lblRemark.TabIndex = 3;
            // 
            // progressBar1
            // 
            progressBar1.Location = new Point(3, 48);
            progressBar1.Name = "progressBar1";
            progressBar1.Size = new Size(495, 23);
            progressBar1.TabIndex = 5;
            // 
            // UpdateForm
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(507, 90);
            Controls.Add(panel1);
            Icon = (Icon)resources.GetObject("$this.Icon")!;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "UpdateForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "软件更新";
            panel1.ResumeLayout(false);
            flowLayoutPanel1.ResumeLayout(false);
            flowLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }
    }
    /// <summary>
    /// Pairs a server-relative file name with the MD5 hash the server reports for it.
    /// </summary>
    public class UpdateFileInfo
    {
        //文件名
        private string? _name;
        //文件MD5
        private string? _version;

        public string Name
        {
            // Returns null if Name was never assigned; CheckAndUpdateFiles always sets both
            // properties.
            get { return _name!; }
            set { _name = value; }
        }

        public string Version
        {
            get { return _version!; }
            set { _version = value; }
        }
    }
}
