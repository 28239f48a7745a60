/*
 * Fans one Retrying subscription out to many retry observers. It keeps the subscribed handlers so
 * that Dispose can unsubscribe them all from the inner observers.
 */
using System;
using System.Collections.Generic;
using Autodesk.Extensions;

namespace Autodesk.Http.Retry;

/// <summary>
/// Observes every retry handler of a pipeline: a subscription is handed on to each of them.
/// </summary>
public sealed class HttpRetryObserver : IHttpRetryObserver, IDisposable
{
    private readonly IReadOnlyCollection<IHttpRetryObserver> _observers;
    private readonly List<EventHandler<HttpRetryEventArgs>> _subscribers = new List<EventHandler<HttpRetryEventArgs>>();

    public HttpRetryObserver(IReadOnlyCollection<IHttpRetryObserver> observers)
    {
        Check.IsNotNull(observers, nameof(observers));

        _observers = observers;
    }

    public event EventHandler<HttpRetryEventArgs> Retrying
    {
        add
        {
            // Each add is recorded, so a handler added twice is attached twice to every observer
            // and needs two removals.
            _subscribers.Add(value);
            foreach (var observer in _observers)
            {
                observer.Retrying += value;
            }
        }
        remove
        {
            _subscribers.Remove(value);
            foreach (var observer in _observers)
            {
                observer.Retrying -= value;
            }
        }
    }

    public void Dispose()
    {
        // Copied first because each removal changes the list being walked.
        foreach (var subscriber in _subscribers.ToArray())
        {
            Retrying -= subscriber;
        }
    }
}
