// Stand-in for the game's login / log / resource server: a small HttpListener on 127.0.0.1.
//   GameServer <port>
// The data folder (GameServerData next to the exe, or the one Start is given) holds:
//   <config_key>.json  the data_dict text sent for that key by /query_login_server?config_key=K
//                      ({"data_dict": "<text>"}). Every "{port}" in it is replaced by this server's port,
//                      so log_ip and res_url can point at this server.
//   res/               files served as /res/<path> (version.json and the resource files).
// A missing file (or any other failure) is answered with status 500.
// /upload_log_interface?uuid=&table_name=&data= : data is the URL-encoded JSON list of records; each record
// is printed on its own line and kept in Records.
// It answers with what its files hold and computes nothing in the game's place.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

public class GameServer
{
    HttpListener listener;
    string dataDir;
    int port;
    readonly List<string> records = new List<string>();

    /// <summary>Every uploaded record so far, as "table_name;record" (e.g. "client;uid;uuid;0;1.0.0_1;...;100;...").</summary>
    public List<string> Records
    {
        get { lock (records) return new List<string>(records); }
    }

    public static string DefaultDataDir => Path.Combine(AppContext.BaseDirectory, "GameServerData");

    public void Start(int port, string dataDir = null)
    {
        this.port = port;
        this.dataDir = dataDir ?? DefaultDataDir;
        listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Task.Run(Serve);
    }

    public void Stop()
    {
        listener.Close();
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
            string dict = File.ReadAllText(Path.Combine(dataDir, req.QueryString["config_key"] + ".json")).Replace("{port}", port.ToString()).Trim();
            Reply(ctx, 200, JsonSerializer.Serialize(new { data_dict = dict }));
        }
        else if (path == "/upload_log_interface")
        {
            string table = req.QueryString["table_name"];
            List<string> list = JsonSerializer.Deserialize<List<string>>(req.QueryString["data"]);
            lock (records)
            {
                foreach (string item in list)
                {
                    string record = table + ";" + item.TrimEnd('\n', '\r');
                    records.Add(record);
                    Console.WriteLine("[GameServer] upload " + record);
                }
            }
            Reply(ctx, 200, "ok");
        }
        else
        {
            // /res/<path>
            Reply(ctx, 200, File.ReadAllBytes(Path.Combine(dataDir, "res", path.Substring(5))));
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
            Console.WriteLine("usage: GameServer <port>");
            return 2;
        }
        new GameServer().Start(port);
        Console.WriteLine("[GameServer] listening on http://127.0.0.1:" + port + "/ data " + DefaultDataDir);
        Thread.Sleep(Timeout.Infinite);
        return 0;
    }
}
