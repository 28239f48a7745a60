/*
 * Resolves the ITracer once, at construction, from the container. It falls back to the global
 * tracer when the provider is null or has no ITracer registered.
 */
using global::OpenTracing;
using global::OpenTracing.Util;
using Microsoft.Extensions.DependencyInjection;

namespace Autodesk.Extensions.OpenTracing.Internals;

internal class OpenTracerBase
{
    protected OpenTracerBase(IServiceProvider? provider)
    {
        Tracer = provider?.GetService<ITracer>() ?? GlobalTracer.Instance;
    }

    protected ITracer Tracer { get; }
}
