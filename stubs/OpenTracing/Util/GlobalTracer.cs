// Stands in for the OpenTracing API package (not served): the process-wide tracer used when no ITracer
// is registered with the container.
namespace OpenTracing.Util
{
    public static class GlobalTracer
    {
        public static ITracer Instance { get; } = new Tracer();
    }
}
