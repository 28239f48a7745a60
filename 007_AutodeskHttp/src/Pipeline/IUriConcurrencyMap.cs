using System;

namespace Autodesk.Http.Pipeline;

/// <summary>
/// This interface is used to get semaphores to obey the connection limit for a given host +  port combo.
/// </summary>
public interface IUriConcurrencyMap
{
    ISemaphore GetSemaphore(Uri uri, int pipelineLimit);
    int? GetMaximumConcurrency(Uri uri);
}
