/*
 * Adds a message handler to an HttpClient builder that sets the Authorization header on outgoing
 * requests. The overloads chain from simplest to most general, each wrapping its factory, so every
 * call ends in the ITokenProvider overload.
 */
using System;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;

namespace Autodesk.Extensions.Http.TokenAuth;

public static class HandlerExtensions
{
    /// <summary>
    /// Adapts a delegate to ITokenProvider; the delegate runs on every request, so nothing is
    /// cached here.
    /// </summary>
    sealed class BasicTokenProvider(Func<CancellationToken, Task<AuthenticationHeaderValue>> factory) : ITokenProvider
    {
        public Task<AuthenticationHeaderValue> GetAuthenticationHeader(CancellationToken cancellationToken)
            => factory(cancellationToken);
    }

    /// <summary>
    /// The factory gets the service provider the handler pipeline is built from, and runs each time
    /// a handler is built.
    /// </summary>
    public static IHttpClientBuilder AddTokenAuthentication(
        this IHttpClientBuilder builder,
        Func<IServiceProvider, ITokenProvider> factory)
        => builder.AddHttpMessageHandler(provider => new TokenAuthenticationHandler(factory(provider)));

    public static IHttpClientBuilder AddTokenAuthentication(
        this IHttpClientBuilder builder,
        Func<IServiceProvider, CancellationToken, Task<AuthenticationHeaderValue>> factory)
        => builder.AddTokenAuthentication(
            provider => new BasicTokenProvider(ctx => factory(provider, ctx))
        );

    /// <summary>
    /// The header is wrapped in a completed task, and the cancellation token is ignored.
    /// </summary>
    public static IHttpClientBuilder AddTokenAuthentication(
        this IHttpClientBuilder builder,
        Func<IServiceProvider, AuthenticationHeaderValue> factory)
        => builder.AddTokenAuthentication((provider, _) => Task.FromResult(factory(provider)));

    public static IHttpClientBuilder AddTokenAuthentication(
        this IHttpClientBuilder builder,
        Func<AuthenticationHeaderValue> factory)
        => builder.AddTokenAuthentication(provider => factory());

    /// <summary>
    /// Each request calls factory() and uses the Bearer scheme, so "abc" becomes "Bearer abc".
    /// </summary>
    public static IHttpClientBuilder AddTokenAuthentication(
        this IHttpClientBuilder builder,
        Func<string> factory)
        => builder.AddTokenAuthentication(
            () => new AuthenticationHeaderValue("Bearer", factory())
        );
}
