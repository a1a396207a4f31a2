// Stand-in for the game's login / log / resource server: a small HttpListener on 127.0.0.1.
//   GameServer <port> [dataDir] [uploadLog]
// dataDir (default: GameServerData next to the exe) holds:
//   <config_key>.json  the data_dict text sent for that key by /query_login_server?config_key=K
//                      ({"data_dict": "<text>"}; 404 for an unknown key). Every "{port}" in it is
//                      replaced by this server's port, so log_ip and res_url can point at this server.
//   res/               files served as /res/<path> (version.json and the resource files); 404 when missing.
// /upload_log_interface?uuid=&table_name=&data= : data is the URL-encoded JSON list of records; each record
// is printed on its own line and appended to uploadLog (default: dataDir/uploads.log), and kept in Records.
// It answers with what its files hold and computes nothing in the game's place.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

public class GameServer
{
    HttpListener listener;
    Task loop;
    string dataDir;
    string uploadLog;
    int port;
    readonly List<string> records = new List<string>();

    static readonly JsonSerializerOptions Plain = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

    /// <summary>Every uploaded record so far, as "table_name;record" (e.g. "client;uid;uuid;0;1.0.0_1;...;100;...").</summary>
    public List<string> Records
    {
        get { lock (records) return new List<string>(records); }
    }

    public static string DefaultDataDir => Path.Combine(AppContext.BaseDirectory, "GameServerData");

    public void Start(int port, string dataDir = null, string uploadLog = null)
    {
        this.port = port;
        this.dataDir = Path.GetFullPath(dataDir ?? DefaultDataDir);
        this.uploadLog = uploadLog ?? Path.Combine(this.dataDir, "uploads.log");
        listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        loop = Task.Run(Serve);
    }

    public void Stop()
    {
        if (listener == null) return;
        listener.Close();
        try { loop.Wait(2000); } catch (AggregateException) { }
        listener = null;
    }

    async Task Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext ctx;
            try { ctx = await listener.GetContextAsync(); }
            catch (Exception) { return; }
            try { Answer(ctx); }
            catch (Exception e) { Console.WriteLine("[GameServer] " + e.Message); Reply(ctx, 500, "error"); }
        }
    }

    void Answer(HttpListenerContext ctx)
    {
        HttpListenerRequest req = ctx.Request;
        string path = req.Url.AbsolutePath;
        if (path == "/query_login_server")
        {
            string key = req.QueryString["config_key"] ?? "";
            string file = Path.Combine(dataDir, key + ".json");
            if (key.IndexOfAny(new[] { '/', '\\', '.' }) >= 0 || !File.Exists(file))
            {
                Reply(ctx, 404, "unknown config_key");
                return;
            }
            string dict = File.ReadAllText(file).Replace("{port}", port.ToString()).Trim();
            Reply(ctx, 200, JsonSerializer.Serialize(new Dictionary<string, string> { ["data_dict"] = dict }, Plain));
        }
        else if (path == "/upload_log_interface")
        {
            string table = req.QueryString["table_name"];
            List<string> list = JsonSerializer.Deserialize<List<string>>(req.QueryString["data"] ?? "[]");
            var lines = new StringBuilder();
            lock (records)
            {
                foreach (string item in list)
                {
                    string record = table + ";" + item.TrimEnd('\n', '\r');
                    records.Add(record);
                    lines.Append(record).Append('\n');
                    Console.WriteLine("[GameServer] upload " + record);
                }
                File.AppendAllText(uploadLog, lines.ToString());
            }
            Reply(ctx, 200, "ok");
        }
        else
        {
            string resDir = Path.Combine(dataDir, "res");
            string file = path.StartsWith("/res/") ? Path.GetFullPath(Path.Combine(resDir, Uri.UnescapeDataString(path.Substring(5)))) : null;
            if (file == null || !file.StartsWith(resDir + Path.DirectorySeparatorChar) || !File.Exists(file))
            {
                Reply(ctx, 404, "not found");
                return;
            }
            Reply(ctx, 200, File.ReadAllBytes(file));
        }
    }

    static void Reply(HttpListenerContext ctx, int status, string text) => Reply(ctx, status, Encoding.UTF8.GetBytes(text));

    static void Reply(HttpListenerContext ctx, int status, byte[] body)
    {
        ctx.Response.StatusCode = status;
        ctx.Response.ContentLength64 = body.Length;
        ctx.Response.OutputStream.Write(body, 0, body.Length);
        ctx.Response.Close();
    }

    public static int Main(string[] args)
    {
        if (args.Length < 1 || !int.TryParse(args[0], out int port))
        {
            Console.WriteLine("usage: GameServer <port> [dataDir] [uploadLog]");
            return 2;
        }
        var server = new GameServer();
        server.Start(port, args.Length > 1 ? args[1] : null, args.Length > 2 ? args[2] : null);
        Console.WriteLine("[GameServer] listening on http://127.0.0.1:" + port + "/ data " + server.dataDir);
        var stop = new ManualResetEventSlim();
        Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
        stop.Wait();
        server.Stop();
        return 0;
    }
}
