// Stand-in for the game's remote config host and game server: a small HTTP server on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

/// <summary>
/// GET /config serves the remote ad config (remote_config.json); POST /api/user/addBalance and
/// /api/user/updateUserInfo keep users and balances in memory. Replies carry no keep-alive, so a
/// stopped server leaves no pooled connections behind.
/// </summary>
public class LoopbackServer : IDisposable
{
    public const int DefaultPort = 18765;

    private readonly int port;
    private readonly Dictionary<string, JsonObject> users = new Dictionary<string, JsonObject>();
    private readonly List<string> requestLog = new List<string>();
    private HttpListener listener;
    private Task loop;

    /// <summary>
    /// Body served at /config; read from remote_config.json beside this assembly unless given.
    /// </summary>
    public string ConfigJson { get; set; }

    public LoopbackServer(int port = DefaultPort, string configJson = null)
    {
        this.port = port;
        if (configJson == null)
        {
            string dir = Path.GetDirectoryName(typeof(LoopbackServer).Assembly.Location);
            configJson = File.ReadAllText(Path.Combine(dir, "remote_config.json"));
        }
        ConfigJson = configJson;
    }

    public int Port
    {
        get { return port; }
    }

    /// <summary>
    /// "METHOD /path?query" of every request so far.
    /// </summary>
    public List<string> RequestLog
    {
        get
        {
            lock (requestLog)
            {
                return new List<string>(requestLog);
            }
        }
    }

    public void Start()
    {
        if (listener != null)
        {
            return;
        }
        listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        HttpListener current = listener;
        loop = Task.Run(() => Serve(current));
    }

    public void Stop()
    {
        if (listener == null)
        {
            return;
        }
        listener.Close();
        loop.Wait(2000);
        listener = null;
        loop = null;
    }

    public void Dispose()
    {
        Stop();
    }

    private async Task Serve(HttpListener l)
    {
        while (l.IsListening)
        {
            HttpListenerContext ctx;
            try
            {
                ctx = await l.GetContextAsync();
            }
            catch (Exception)
            {
                return; // closed by Stop
            }
            try
            {
                Handle(ctx);
            }
            catch (Exception e) when (e is HttpListenerException || e is IOException || e is ObjectDisposedException)
            {
                // the client went away
            }
        }
    }

    private void Handle(HttpListenerContext ctx)
    {
        HttpListenerRequest req = ctx.Request;
        lock (requestLog)
        {
            requestLog.Add(req.HttpMethod + " " + req.Url.PathAndQuery);
        }
        string body;
        using (StreamReader reader = new StreamReader(req.InputStream, Encoding.UTF8))
        {
            body = reader.ReadToEnd();
        }

        int status = 200;
        string reply;
        string route = req.HttpMethod + " " + req.Url.AbsolutePath;
        try
        {
            if (route == "GET /config")
            {
                reply = ConfigJson;
            }
            else if (route == "POST /api/user/addBalance")
            {
                reply = AddBalance(JsonNode.Parse(body).AsObject());
            }
            else if (route == "POST /api/user/updateUserInfo")
            {
                reply = UpdateUserInfo(JsonNode.Parse(body).AsObject());
            }
            else
            {
                status = 404;
                reply = "{\"error\":\"not found\"}";
            }
        }
        catch (Exception e) when (e is JsonException || e is InvalidOperationException || e is ArgumentException || e is FormatException || e is NullReferenceException)
        {
            status = 400;
            reply = new JsonObject { ["error"] = e.Message }.ToJsonString();
        }

        byte[] bytes = Encoding.UTF8.GetBytes(reply);
        ctx.Response.StatusCode = status;
        ctx.Response.ContentType = "application/json; charset=utf-8";
        ctx.Response.KeepAlive = false;
        ctx.Response.ContentLength64 = bytes.Length;
        ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
        ctx.Response.Close();
    }

    private JsonObject GetUser(string userId)
    {
        if (string.IsNullOrEmpty(userId))
        {
            throw new ArgumentException("userId missing");
        }
        JsonObject user;
        if (!users.TryGetValue(userId, out user))
        {
            user = new JsonObject
            {
                ["userId"] = userId,
                ["nickName"] = "",
                ["headImgUrl"] = "",
                ["sex"] = "",
                ["province"] = "",
                ["city"] = "",
                ["country"] = "",
                ["remark"] = new JsonObject(),
                ["pointBalance"] = 0,
                ["cashBalance"] = 0
            };
            users[userId] = user;
        }
        return user;
    }

    private string AddBalance(JsonObject param)
    {
        lock (users)
        {
            JsonObject user = GetUser((string)param["userId"]);
            user["pointBalance"] = (int)user["pointBalance"] + ((int?)param["point"] ?? 0);
            user["cashBalance"] = (int)user["cashBalance"] + ((int?)param["cash"] ?? 0);
            string taskCode = (string)param["taskCode"] ?? "";
            JsonObject reply = new JsonObject
            {
                ["userId"] = (string)user["userId"],
                ["taskCode"] = taskCode,
                ["taskDesc"] = "task " + taskCode,
                ["cashBalance"] = (int)user["cashBalance"],
                ["pointBalance"] = (int)user["pointBalance"]
            };
            return reply.ToJsonString();
        }
    }

    private string UpdateUserInfo(JsonObject param)
    {
        lock (users)
        {
            JsonObject user = GetUser((string)param["userId"]);
            foreach (string key in new[] { "nickName", "headImgUrl", "sex", "province", "city", "country" })
            {
                string value = (string)param[key];
                // An empty or missing field leaves the stored one as it is.
                if (!string.IsNullOrEmpty(value))
                {
                    user[key] = value;
                }
            }
            string remark = (string)param["remark"];
            if (!string.IsNullOrEmpty(remark))
            {
                user["remark"] = JsonNode.Parse(remark).AsObject();
            }
            return user.ToJsonString();
        }
    }
}
