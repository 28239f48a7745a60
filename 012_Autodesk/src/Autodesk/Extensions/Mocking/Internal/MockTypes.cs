/*
 * Default, non-mock implementations of the mocking interfaces, each a one-line pass-through to the
 * runtime call it stands in for.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Autodesk.Extensions.Mocking.Internal
{
    internal class Time : ITime
    {
        public DateTime GetCurrentDateTimeUtc() => DateTime.UtcNow;
    }

    internal class MockableRandom : IRandom
    {
        public int Next(int minValue, int maxValue) => ThreadLocalRandom.Next(minValue, maxValue);
    }

    internal class MockableGuid : IGuid
    {
        public Guid NewGuid() => Guid.NewGuid();
    }

    internal class TaskDelay : ITaskDelay
    {
        public Task Delay(TimeSpan delay, CancellationToken cancellationToken) => Task.Delay(delay, cancellationToken);
    }

    internal class Console : IConsole
    {
        /// <summary>
        /// Fully qualified because this class, also named Console, would otherwise be resolved
        /// instead.
        /// </summary>
        public void WriteLine(string value) => System.Console.WriteLine(value);
    }

    internal class PlatformDetection : IPlatformDetection
    {
        /// <summary>
        /// Namespace-qualified to reach the static PlatformDetection rather than this class of the
        /// same name.
        /// </summary>
        public bool IsFullFramework => Autodesk.Extensions.PlatformDetection.IsFullFramework;

        public bool IsNetCore => Autodesk.Extensions.PlatformDetection.IsNetCore;
    }
}
