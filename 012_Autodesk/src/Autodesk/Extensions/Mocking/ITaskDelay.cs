using System;
using System.Threading;
using System.Threading.Tasks;

namespace Autodesk.Extensions.Mocking
{
    /// <summary>
    /// Waiting for a time span, mockable in tests.
    /// </summary>
    public interface ITaskDelay
    {
        Task Delay(TimeSpan delay, CancellationToken cancellationToken);
    }
}
