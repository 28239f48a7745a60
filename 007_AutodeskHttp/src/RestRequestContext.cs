/*
 * Mutable holder for one request's state: the outgoing HttpRequestMessage, its source request,
 * name, credentials, signer and marshaller. Timeout is nullable, so null means no per-request
 * value was set.
 */
using Autodesk.Http.Pipeline;
using System;
using System.Net.Http;

namespace Autodesk.Http;

/// <summary>
/// Data structure defining the context of the request at hand.
/// </summary>
public class RestRequestContext : IRestRequestContext
{
    public IRestRequestCredentials Credentials { get; set; }

    public HttpRequestMessage HttpRequest { get; set; }
    
    public IRestRequestMarshaller Marshaller { get; set; }
        
    public RestRequest Request { get; set; }

    public string RequestName { get; set; }

    public IRestRequestSigner Signer { get; set; }
    
    public TimeSpan? Timeout { get; set; }
}
