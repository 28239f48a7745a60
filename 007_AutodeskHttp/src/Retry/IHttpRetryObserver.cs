using System;
using Autodesk.Extensions;

namespace Autodesk.Http.Retry;

/// <summary>
/// This class allows subscription to events about what a REST client is
/// retrying.
/// </summary>
public interface IHttpRetryObserver
{
    /// <summary>
    /// This event is fired right before retrying.
    /// </summary>
    event EventHandler<HttpRetryEventArgs> Retrying;
}
