// Stands in for the AsyncFriendlyStackTrace package (not served): its one member the code calls,
// StackTrace.ToAsyncString(), rendered by Ben.Demystifier, which writes async frames as their methods.
using System.Diagnostics;

namespace AsyncFriendlyStackTrace
{
    public static class StackTraceExtensions
    {
        public static string ToAsyncString(this StackTrace stackTrace)
        {
            return new EnhancedStackTrace(stackTrace).ToString();
        }
    }
}
