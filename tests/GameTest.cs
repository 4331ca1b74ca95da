using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

// The engine stand-in and the game keep static state, as one process of the game does.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game through the example's Host, as the start command does: a fresh PlayerPrefs
/// file, a fixed seed and the WWW host on this machine (a port where nothing listens, unless a
/// test serves the cross-promo there).
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string Prefs = Path.GetTempFileName();
    protected Host Game;
    protected PromoServer Server;

    protected void Start(int seed = 1, params string[] installed)
    {
        Game = new Host(null) { PrefsFile = Prefs, Seed = seed, Installed = installed };
        Game.WwwHost = Server != null ? Server.Url : "http://127.0.0.1:" + FreePort();
        Game.Start();
    }

    protected void Run(params string[] commands) { foreach (string c in commands) Game.Run(c); }

    protected bool Logged(string text) { return Game.Lines.Any(l => l.Contains(text)); }
    protected int Count(string text) { return Game.Lines.Count(l => l.Contains(text)); }
    protected GameObject Find(string name) { return Game.Find(name); }
    protected T Get<T>(string name) { return Game.Get<T>(name); }
    protected string Text(string name) { return Get<TextMesh>(name).text; }

    /// <summary>Runs frames until the condition holds, for at most the given seconds.</summary>
    protected bool Until(Func<bool> done, float seconds)
    {
        for (int i = 0; i < seconds * 60 && !done(); i++) Engine.Frame();
        return done();
    }

    /// <summary>The menu is ready once the start interstitial has closed; Play2 starts the
    /// countdown, after which play begins.</summary>
    protected void StartMatch(string mode, int seed = 1)
    {
        Start(seed);
        Run("wait 2", "press " + mode, "wait 1", "press Play2");
    }

    protected void Kick(Vector3 from, Vector3 velocity)
    {
        GameObject ball = Find("ballOBJ");
        ball.transform.position = from;
        ball.GetComponent<Rigidbody>().velocity = velocity;
    }

    public static int FreePort()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    // No script may have thrown on the way: the engine logs such exceptions and goes on.
    public void Dispose()
    {
        File.Delete(Prefs);
        if (Server != null) Server.Dispose();
        if (Game != null) Assert.DoesNotContain(Game.Lines, l => l.StartsWith("Exception"));
    }
}

/// <summary>A web server on this machine that serves the cross-promo list and banner.</summary>
public sealed class PromoServer : IDisposable
{
    public const string ListPath = "/CrossPromo/GP/v2/FB_GP.json";
    readonly HttpListener listener = new HttpListener();
    public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
    public readonly string Url = "http://127.0.0.1:" + GameTest.FreePort();
    public int Requests;

    public PromoServer(string on, params string[] bundleIds)
    {
        string apps = string.Join(",", bundleIds.Select(id =>
            "{\"bundleId\":\"" + id + "\",\"interval\":\"86400\",\"image\":\"https://www.promo-host.example/img/" + id + ".png\"}"));
        Files[ListPath] = System.Text.Encoding.UTF8.GetBytes("{\"settings\":[{\"on\":\"" + on + "\"}],\"apps\":[" + apps + "]}");
        string root = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "Game.csproj"))) root = Path.GetDirectoryName(root);
        byte[] banner = File.ReadAllBytes(Path.Combine(root, "example/promo/CrossPromo/GP/v2/banner.png"));
        foreach (string id in bundleIds) Files["/img/" + id + ".png"] = banner;
        listener.Prefixes.Add(Url + "/");
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    void Serve()
    {
        while (listener.IsListening)
        {
            try
            {
                HttpListenerContext context = listener.GetContext();
                Interlocked.Increment(ref Requests);
                byte[] body;
                if (Files.TryGetValue(context.Request.Url.AbsolutePath, out body)) context.Response.OutputStream.Write(body, 0, body.Length);
                else context.Response.StatusCode = 404;
                context.Response.Close();
            }
            catch (Exception) { }
        }
    }

    public void Dispose() { listener.Close(); }
}
