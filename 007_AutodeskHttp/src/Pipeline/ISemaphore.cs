using System.Threading;
using System.Threading.Tasks;

namespace Autodesk.Http.Pipeline;

/// <summary>
/// An async semaphore using <see cref="SemaphoreSlim"/>.
/// </summary>
public interface ISemaphore
{ 
    Task Wait(CancellationToken ct);
    void Release();
    int Maximum { get; }
}
