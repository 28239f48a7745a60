/*
 * Stores Retrying handlers in a list while the pipeline is built. TransferEvents later subscribes
 * each stored handler to a live retry observer, in order and including duplicates, and Dispose
 * only empties the list.
 */
using System;
using System.Collections.Generic;
using Autodesk.Http.Retry;

namespace Autodesk.Http.Pipeline
{
    internal sealed class EventAccumulatingRetryObserver : IHttpRetryObserver, IDisposable
    {
        private readonly List<EventHandler<HttpRetryEventArgs>> _retries = new List<EventHandler<HttpRetryEventArgs>>();
    
        public event EventHandler<HttpRetryEventArgs> Retrying
        {
            add => _retries.Add(value);
            remove => _retries.Remove(value);
        }

        public void Dispose()
        {
            _retries.Clear();
        }

        public void TransferEvents(IHttpRetryObserver receiver)
        {
            foreach (var entry in _retries)
            {
                receiver.Retrying += entry;
            }
        }
    }
}
