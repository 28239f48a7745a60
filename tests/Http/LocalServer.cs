/*
 * Serves HTTP on a loopback port picked by FreePort and answers requests one at a time in a
 * background loop. Each request is recorded in Requests before the reply function runs, so a test
 * can inspect both what was sent and how often. Dispose closes the listener, which also ends the
 * loop.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Tests.Http;

/// <summary>A small HTTP listener on 127.0.0.1 (free port) answering each request with the given reply.</summary>
public sealed class LocalServer : IDisposable
{
    /// <summary>
    /// Headers holds the request's header collection; Body is the full request body as text.
    /// </summary>
    public sealed record Seen(string Method, string PathAndQuery, WebHeaderCollection Headers, string Body);
    /// <summary>
    /// A null Body sends only the status code, with no content type.
    /// </summary>
    public sealed record Reply(int Status, string Body = null, string ContentType = "application/json");

    private readonly HttpListener _listener = new();
    private readonly Func<Seen, Reply> _respond;

    public LocalServer(Func<Seen, Reply> respond)
    {
        Port = FreePort();
        _respond = respond;
        _listener.Prefixes.Add($"http://127.0.0.1:{Port}/");
        _listener.Start();
        // The loop is started but not awaited, and it runs until the listener stops.
        _ = Task.Run(Loop);
    }

    /// <summary>A port on 127.0.0.1 that nothing listens on now.</summary>
    public static int FreePort()
    {
        // Port 0 lets the operating system pick an unused port, which is read back and then
        // released.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    public int Port { get; }
    public Uri BaseUri => new($"http://127.0.0.1:{Port}/");
    public ConcurrentQueue<Seen> Requests { get; } = new();

    private async Task Loop()
    {
        while (_listener.IsListening)
        {
            HttpListenerContext ctx;
            try { ctx = await _listener.GetContextAsync(); }
            catch (Exception) { return; }
            // The body is read completely before the request is recorded, so Seen.Body holds all
            // of it.
            using var reader = new StreamReader(ctx.Request.InputStream);
            var seen = new Seen(ctx.Request.HttpMethod, ctx.Request.Url.PathAndQuery, (WebHeaderCollection)ctx.Request.Headers, await reader.ReadToEndAsync());
            // Enqueued before the reply is sent, so by the time the client sees a response, its
            // request is already in the queue.
            Requests.Enqueue(seen);
            var reply = _respond(seen);
            ctx.Response.StatusCode = reply.Status;
            if (reply.Body != null)
            {
                var bytes = Encoding.UTF8.GetBytes(reply.Body);
                ctx.Response.ContentType = reply.ContentType;
                await ctx.Response.OutputStream.WriteAsync(bytes);
            }
            // Closing sends the response. Requests are handled one after another because the next
            // context is awaited only after this point.
            ctx.Response.Close();
        }
    }

    public void Dispose() => _listener.Close();
}
