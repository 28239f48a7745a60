using System;
using Autodesk.Extensions;

namespace Autodesk.Http.Retry;

/// <summary>
/// Describes a retry that is about to happen.
/// </summary>
public class HttpRetryEventArgs : EventArgs
{
    public HttpRetryEventArgs(string name, int retryCount, Maybe<Exception> lastException)
    {
        Name = name;
        RetryCount = retryCount;
        LastException = lastException;
    }

    /// <summary>
    /// The name of the retry handler.
    /// </summary>
    public string Name { get; }

    /// <summary>
    /// The number of this retry (1 for the first retry).
    /// </summary>
    public int RetryCount { get; }

    /// <summary>
    /// The exception of the failed attempt, if the attempt threw.
    /// </summary>
    public Maybe<Exception> LastException { get; }
}
