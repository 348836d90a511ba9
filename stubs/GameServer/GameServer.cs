// Stand-in for the game's server: listens on 127.0.0.1 and answers the actions the game posts
// (form field "data" holding {"A": action, "P": [params], "M": module}) from its own small data
// in ServerData.json: System/GetServerInfo (offers, where they show, the switches), Spree/GetPlace
// (where offers show) and Convert/UseConvert (an exchange code's reward, once per code).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

/// <summary>
/// Picks a free loopback port by briefly binding a TcpListener to port 0, then answers requests on
/// a background task until Dispose closes the listener. Each reply is {"code", "result"} with
/// results deep-cloned from the loaded data; an unknown route gives code -1, an unlisted exchange
/// code WrongCode, and a listed code after its first use UsedCode.
/// </summary>
public sealed class GameServer : IDisposable
{
    public const int UsedCode = 10001;
    public const int WrongCode = 10002;

    readonly HttpListener listener = new HttpListener();
    readonly JsonObject data;
    readonly HashSet<string> usedCodes = new HashSet<string>();

    public string Url { get; private set; }

    GameServer(string dataFile)
    {
        data = JsonNode.Parse(File.ReadAllText(dataFile)).AsObject();
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Url = "http://127.0.0.1:" + port + "/";
        listener.Prefixes.Add(Url);
        listener.Start();
        Task.Run(Serve);
    }

    /// <summary>Starts a server on a free loopback port with the data file beside this assembly.</summary>
    public static GameServer Start()
    {
        return new GameServer(Path.Combine(AppContext.BaseDirectory, "ServerData.json"));
    }

    async Task Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try
            {
                context = await listener.GetContextAsync();
            }
            catch (Exception)
            {
                return;
            }
            string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
            byte[] reply = Encoding.UTF8.GetBytes(Answer(Field(body, "data")).ToJsonString());
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(reply, 0, reply.Length);
            context.Response.Close();
        }
    }

    static string Field(string form, string name)
    {
        foreach (string pair in form.Split('&'))
        {
            int eq = pair.IndexOf('=');
            if (eq > 0 && WebUtility.UrlDecode(pair.Substring(0, eq)) == name)
                return WebUtility.UrlDecode(pair.Substring(eq + 1));
        }
        return "{}";
    }

    JsonObject Answer(string request)
    {
        JsonObject item = JsonNode.Parse(request).AsObject();
        string route = (string)item["M"] + "/" + (string)item["A"];
        switch (route)
        {
            case "System/GetServerInfo":
                JsonObject s = data["switches"].AsObject();
                JsonArray switches = new JsonArray((int)s["exchange"], (int)s["showSpree"], (int)s["autoBuy"], (int)s["revive"]);
                return Reply(0, new JsonArray(data["sprees"].DeepClone(), data["showInfos"].DeepClone(), switches));
            case "Spree/GetPlace":
                return Reply(0, data["showInfos"].DeepClone());
            case "Convert/UseConvert":
                string code = (string)item["P"][0];
                JsonNode reward = data["codes"][code];
                if (reward == null)
                    return Reply(WrongCode, new JsonArray());
                lock (usedCodes)
                    if (!usedCodes.Add(code))
                        return Reply(UsedCode, new JsonArray());
                return Reply(0, reward.DeepClone());
        }
        return Reply(-1, new JsonArray());
    }

    static JsonObject Reply(int code, JsonNode result)
    {
        return new JsonObject { ["code"] = code, ["result"] = result };
    }

    public void Dispose()
    {
        listener.Close();
    }
}
