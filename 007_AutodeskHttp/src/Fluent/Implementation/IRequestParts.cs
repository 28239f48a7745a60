using System;
using System.Collections.Generic;
using System.Net.Http;

namespace Autodesk.Http.Fluent.Implementation;

public interface IRequestParts
{
    /// <summary>
    /// This is the marshaller used to write content.
    /// </summary>
    IContentMarshaller ContentMarshaller { get; }

    /// <summary>
    /// The HTTP verb for this request. Use the HttpMethod's static const fields.
    /// </summary>
    HttpMethod Method { get; }

    /// <summary>
    /// The URL derives this from the client's base url. It can include replaceable variables.
    /// </summary>
    IList<string> PathItems { get; }

    /// <summary>
    /// Properties on the request.
    /// </summary>
    IDictionary<string, object> Properties { get; }

    /// <summary>
    /// The query values on the request.
    /// </summary>
    Dictionary<string, HashSet<string>> QueryValues { get; }

    /// <summary>
    /// The Exception marshaller knows how to convert indeterminate response to an exception.
    /// </summary>
    IExceptionMarshaller ExceptionMarshaller { get; }

    /// <summary>
    /// This is the name of the request, for tracing and diagnostics.
    /// If left null, will use a timestamp and method name,
    /// e.g. RestClient: 2020-02-19T21:30:21.6115818-08:00 [PUT http://api.example/SomePath].
    /// </summary>
    string RequestName { get; }

    /// <summary>
    /// This is the list of non-file form parameters that
    /// should be signed, if this is a non-file upload.
    /// </summary>
    HashSet<string> FormSigningOverrides { get; }

    /// <summary>
    /// Represents the Base-64-encoded MD5 hash value for the message content.
    /// </summary>
    byte[] ContentMd5 { get; }

    /// <summary>
    /// The content length header.
    /// </summary>
    long? ContentLength { get; }

    /// <summary>
    /// The content-type header.
    /// </summary>
    System.Net.Http.Headers.MediaTypeHeaderValue ContentType { get; }

    /// <summary>
    /// The content-range header.
    /// </summary>
    System.Net.Http.Headers.ContentRangeHeaderValue ContentRange { get; }

    /// <summary>
    /// The content-disposition header.
    /// </summary>
    System.Net.Http.Headers.ContentDispositionHeaderValue ContentDisposition { get; }

    /// <summary>
    /// The content-encoding header values.
    /// </summary>
    ICollection<string> ContentEncoding { get; }
}
