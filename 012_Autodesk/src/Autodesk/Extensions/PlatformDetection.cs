/*
 * Reports whether the process runs on .NET Framework or on .NET Core and later. Each answer is
 * computed once, on first access, from the runtime description and version.
 */
using System;
using System.Runtime.InteropServices;

namespace Autodesk.Extensions
{
    public static class PlatformDetection
    {
        private static readonly Lazy<bool> IsFullFrameworkImpl;
        private static readonly Lazy<bool> IsNetCoreImpl;

        public static bool IsFullFramework => IsFullFrameworkImpl.Value;
        public static bool IsNetCore => IsNetCoreImpl.Value;

        static PlatformDetection()
        {
            IsFullFrameworkImpl = new Lazy<bool>(() => RuntimeInformation.FrameworkDescription.StartsWith(".NET Framework", StringComparison.OrdinalIgnoreCase));
            // A major version of 5 or higher also counts, which covers runtimes whose description
            // does not start with ".NET Core".
            IsNetCoreImpl = new Lazy<bool>(() => Environment.Version.Major >= 5 || RuntimeInformation.FrameworkDescription.StartsWith(".NET Core", StringComparison.OrdinalIgnoreCase));
        }
    }
}
