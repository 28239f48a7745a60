/*
 * Shared defaults for client retries: three retries, a backoff between one and thirty seconds with
 * a two-second step, and an immediate first retry.
 */
using System;

namespace Autodesk.Http.Retry;

/// <summary>
/// Defaults for the client retry handlers.
/// </summary>
public static class RetryConstants
{
    public static readonly int DefaultClientRetryCount = 3;

    public static readonly TimeSpan DefaultMinBackoff = TimeSpan.FromSeconds(1);

    public static readonly TimeSpan DefaultMaxBackoff = TimeSpan.FromSeconds(30);

    public static readonly TimeSpan DefaultClientBackoff = TimeSpan.FromSeconds(2);

    public static readonly bool DefaultFirstFastRetry = true;
}
