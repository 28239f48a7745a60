/*
 * Holds one response's state: the raw HttpResponseMessage, the marshaller that turns it into a
 * RestResponse, the result and its expected type.
 */
using Autodesk.Http.Pipeline;
using System;
using System.Net.Http;

namespace Autodesk.Http;

public class RestResponseContext : IRestResponseContext
{
    public HttpResponseMessage HttpResponse { get; set; }
    
    public IMarshaller<HttpResponseMessage, RestResponse> Marshaller { get; set; }
    
    public RestResponse Response { get; set; }
    
    public Type ResponseType { get; set; }
}
