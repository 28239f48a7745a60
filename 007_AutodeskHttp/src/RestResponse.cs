/*
 * Base for typed responses. Success means a status from 200 to 299, so 204 passes and 304 does
 * not.
 */
using System.Net;

namespace Autodesk.Http;

public abstract class RestResponse : RestMessage
{
    public bool IsSuccessStatusCode => (int)StatusCode is >= 200 and <= 299;

    public string ReasonPhrase { get; set; }

    public HttpStatusCode StatusCode { get; set; }
    
    public bool IsBuffered { get; set; } = true;
}
