/*
 * Disposable factory that hands out an HTTP client manager per base address and options.
 */
using System;

namespace Autodesk.Http.Pipeline;

public interface IHttpClientManagerFactory : IDisposable
{
    IHttpClientManager GetHttpClientManager(Uri baseAddress, HttpClientOptions httpClientOptions);
}
