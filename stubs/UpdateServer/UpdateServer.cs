// Stand-in for the update server (https://updates.example/) that the updater 003_UpdateFileCommon asks:
//   GET  getFileMD5.php            -> JSON {relative path with '\' as on Windows: md5 lower-case hex}, computed
//                                     from the served folder on every request
//   HEAD/GET updatefile/<rel path> -> the file itself ('/' or '\' in the path), 404 when missing
// Usage: mono UpdateServer.exe <folder> <port>   (listens on http://127.0.0.1:<port>/ only)
using System.Net;
using System.Security.Cryptography;
using Newtonsoft.Json;

namespace UpdateServer;

public static class Program
{
    public static void Main(string[] args) => Listen(args[0], args[1]).Join();

    /// <summary>Listens at once; the returned thread answers the requests one after another.</summary>
    public static Thread Listen(string folder, string port)
    {
        var root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        var listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        Console.WriteLine($"Serving {root} on http://127.0.0.1:{port}/");
        var thread = new Thread(() =>
        {
            while (true)
            {
                var ctx = listener.GetContext();
                try { Handle(ctx, root); } catch (Exception ex) { Console.WriteLine(ex.Message); }
                ctx.Response.Close();
            }
        }) { IsBackground = true };
        thread.Start();
        return thread;
    }

    static void Handle(HttpListenerContext ctx, string root)
    {
        var path = Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath).Replace('\\', '/');
        Console.WriteLine($"{ctx.Request.HttpMethod} {path}");
        if (path.EndsWith("/getFileMD5.php"))
        {
            var list = new SortedDictionary<string, string>(StringComparer.Ordinal);
            foreach (var f in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
                list[f.Substring(root.Length).Replace(Path.DirectorySeparatorChar, '\\')] = Md5(f);
            Send(ctx, new MemoryStream(System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(list))), "application/json; charset=utf-8");
            return;
        }
        const string prefix = "/updatefile/";
        var file = path.StartsWith(prefix) ? Path.GetFullPath(Path.Combine(root, path.Substring(prefix.Length))) : "";
        if (!file.StartsWith(root) || !File.Exists(file))
        {
            ctx.Response.StatusCode = 404;
            return;
        }
        Send(ctx, File.OpenRead(file), "application/octet-stream");
    }

    static void Send(HttpListenerContext ctx, Stream body, string type)
    {
        using (body)
        {
            ctx.Response.ContentType = type;
            ctx.Response.ContentLength64 = body.Length;
            if (ctx.Request.HttpMethod != "HEAD")
                body.CopyTo(ctx.Response.OutputStream);
        }
    }

    static string Md5(string file)
    {
        using var md5 = MD5.Create();
        using var stream = File.OpenRead(file);
        return BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", "").ToLowerInvariant();
    }
}
