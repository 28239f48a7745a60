/*
 * Shared tracing names: the span name for body downloads and the tag that records the client
 * pipeline's name.
 */
using Autodesk.Extensions.OpenTracing;

namespace Autodesk.Http.Tracing;

public static class OpenTracingConstants
{
    /// <summary>
    /// The operation name of <see cref="IOpenClientTracer" /> for pipelines
    /// </summary>
    public static readonly string OperationGetDownloadStream = "GET ResponseBody";

    public static readonly OpenStringTag TagPipelineName = new OpenStringTag("http.client_name");
}
