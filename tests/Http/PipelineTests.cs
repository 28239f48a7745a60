/*
 * Tests the fluent REST client against LocalServer, covering URL and header building with JSON
 * response mapping, the retry handler's limits and events, and the circuit breaker. Client builds
 * a fresh service provider on each call and lets each test add pipeline handlers and adjust
 * options; JsonApiTests uses it too. Retry and OnRetry are shared helpers: one sets a two-retry
 * policy with no delay, the other collects retry events.
 */
using Autodesk.Http;
using Autodesk.Http.CircuitBreaker;
using Autodesk.Http.Fluent;
using Autodesk.Http.Pipeline;
using Autodesk.Http.Retry;
using Microsoft.Extensions.DependencyInjection;
using Polly.CircuitBreaker;

namespace Tests.Http;

public class PipelineTests
{
    public sealed class Thing
    {
        public string Name { get; set; }
        public int Count { get; set; }
    }

    internal static IFluentRestClient Client(LocalServer server, Action<IRestClientPipelineBuilder> handlers, Action<RestClientOptions> configure = null)
    {
        var sp = new ServiceCollection().AddRestClient().BuildServiceProvider();
        // The host path api becomes the first segment of every request path, as in /api/things/7.
        var options = new RestClientOptions { Name = "test", Host = new UriFragment { Scheme = "http", Host = "127.0.0.1", Port = server.Port, Path = "api" } };
        // Options are adjusted before the pipeline is built, so post-build configurators added
        // here run on that pipeline.
        configure?.Invoke(options);
        var builder = sp.GetRequiredService<IRestClientPipelineBuilder>();
        handlers(builder);
        return sp.GetRequiredService<IFluentRestClientFactory>().Create(builder.WithFluent(options), options);
    }

    private static IRestClientPipelineBuilder Retry(IRestClientPipelineBuilder builder) =>
        builder.WithRetry("retry", new ExponentialBackoff(2, TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero, true), new HttpRetryDetectionStrategy());

    private static Action<RestClientOptions> OnRetry(List<HttpRetryEventArgs> retries) =>
        o => o.PipelinePostBuildConfigurator.Add((p, _) => p.Retriers.Retrying += (_, e) => retries.Add(e));

    [Fact]
    public async Task FluentGetMarshalsTheJsonResponse()
    {
        using var server = new LocalServer(_ => new(200, "{\"name\":\"widget\",\"count\":3}"));
        var client = Client(server, _ => { });

        var response = await client.BuildRequest("get-thing").GET.AddPathFragment("things").AddPathFragment("7")
            .QueryItem("q", "abc").SendingNoBody.WithHeader("x-test", "1").GetResponseAsync<Thing>();

        Assert.Equal(("widget", 3), (response.Body.Name, response.Body.Count));
        var seen = Assert.Single(server.Requests);
        Assert.Equal(("GET", "/api/things/7?q=abc", "1"), (seen.Method, seen.PathAndQuery, seen.Headers["x-test"]));
    }

    [Fact]
    public async Task RequestIsRetriedAfter503AndTheRetryEventFires()
    {
        int calls = 0;
        // Interlocked keeps the count correct because the listener loop runs on another thread;
        // only the first call gets 503.
        using var server = new LocalServer(_ => Interlocked.Increment(ref calls) == 1 ? new(503) : new(200, "{\"name\":\"ok\"}"));
        var retries = new List<HttpRetryEventArgs>();
        var client = Client(server, b => Retry(b), OnRetry(retries));

        var response = await client.BuildRequest("r").GET.AddPathFragment("x").SendingNoBody.GetResponseAsync<Thing>();

        Assert.Equal("ok", response.Body.Name);
        // One 503 plus one retried success gives two requests and a single retry event numbered 1.
        Assert.Equal(2, server.Requests.Count);
        var retry = Assert.Single(retries);
        Assert.Equal(("retry", 1), (retry.Name, retry.RetryCount));
    }

    [Fact]
    public async Task RetriesStopAtTheLimitAndOtherFailuresAreNotRetried()
    {
        using var unavailable = new LocalServer(_ => new(503));
        var retries = new List<HttpRetryEventArgs>();
        // SendAsync without a body type returns the response here even for a 503, so the final
        // status can be checked.
        var response = await Client(unavailable, b => Retry(b), OnRetry(retries)).BuildRequest("r").GET.SendingNoBody.SendAsync();
        // Three requests: the first try plus the two retries the policy allows, numbered 1 and 2
        // in the events.
        Assert.Equal((System.Net.HttpStatusCode.ServiceUnavailable, 3), (response.StatusCode, unavailable.Requests.Count));
        Assert.Equal(new[] { 1, 2 }, retries.Select(r => r.RetryCount));

        using var notFound = new LocalServer(_ => new(404));
        await Client(notFound, b => Retry(b)).BuildRequest("r").GET.SendingNoBody.SendAsync();
        // A 404 is not retried, so it is sent only once.
        Assert.Single(notFound.Requests);
    }

    [Fact]
    public async Task CircuitOpensAfterRepeatedFailures()
    {
        using var server = new LocalServer(_ => new(500));
        int opened = 0;
        // With MinimumThroughput 2 and FailureThreshold 0.5, two failed calls out of two within
        // the 30-second window open the circuit.
        var config = new CircuitBreakerConfig { Name = "cb", FailureThreshold = 0.5, MinimumThroughput = 2, SamplingWindow = TimeSpan.FromSeconds(30), DurationOfBreak = TimeSpan.FromMinutes(1) };
        var client = Client(server, b => b.WithCircuitBreaker(config),
            o => o.PipelinePostBuildConfigurator.Add((p, _) => p.Circuits.BreakerOpened += (_, _) => opened++));

        await client.BuildRequest("c").GET.SendingNoBody.SendAsync();
        await client.BuildRequest("c").GET.SendingNoBody.SendAsync();
        // The third call is refused while the circuit is open for its one-minute break, so it
        // never reaches the server.
        await Assert.ThrowsAnyAsync<BrokenCircuitException>(() => client.BuildRequest("c").GET.SendingNoBody.SendAsync());

        // Two requests reached the server, and the breaker opened once.
        Assert.Equal((2, 1), (server.Requests.Count, opened));
    }
}
