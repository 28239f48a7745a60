/*
 * Checks that the token authentication handler added to a named HttpClient asks its delegate for
 * the token on each request. Recorder is the primary handler, so requests never leave the process
 * and the last Authorization header can be read back.
 */
using System.Net;
using System.Net.Http.Headers;
using Autodesk.Extensions.Http.TokenAuth;
using Microsoft.Extensions.DependencyInjection;

namespace Tests.Extensions;

public class TokenAuthTests
{
    private sealed class Recorder : HttpMessageHandler
    {
        public AuthenticationHeaderValue Seen;

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            Seen = request.Headers.Authorization;
            return Task.FromResult(new HttpResponseMessage(HttpStatusCode.OK));
        }
    }

    [Fact]
    public async Task HandlerSetsTheBearerTokenOnEachRequest()
    {
        var recorder = new Recorder();
        var token = "first";
        var services = new ServiceCollection();
        // The delegate captures the local token, so reassigning it below changes what the next
        // request carries.
        services.AddHttpClient("api").AddTokenAuthentication(() => token).ConfigurePrimaryHttpMessageHandler(() => recorder);
        var client = services.BuildServiceProvider().GetRequiredService<IHttpClientFactory>().CreateClient("api");

        // Recorder answers 200 by itself, so nothing needs to listen on port 1.
        await client.GetAsync("http://127.0.0.1:1/x");
        Assert.Equal("Bearer first", recorder.Seen.ToString());
        token = "second";
        await client.GetAsync("http://127.0.0.1:1/x");
        Assert.Equal("Bearer second", recorder.Seen.ToString());
    }
}
