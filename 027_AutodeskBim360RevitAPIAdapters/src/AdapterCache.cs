/*
 * Caches one adapter per wrapped Revit object in a thread-safe dictionary, building missing
 * adapters with the factory passed to the constructor.
 */
using System;
using System.Collections.Concurrent;

namespace Autodesk.Bim360.RevitAPI.Adapters
{
    public class AdapterCache<TRevit, TRevitAdapter>
    {
        private readonly ConcurrentDictionary<TRevit, TRevitAdapter> _cache;
        private readonly Func<TRevit, TRevitAdapter> _factory;

        public AdapterCache(Func<TRevit, TRevitAdapter> factory)
        {
            _cache = new ConcurrentDictionary<TRevit, TRevitAdapter>();
            _factory =  factory;
        }

        public TRevitAdapter GetOrAdd(TRevit revit)
        {
            // The lambda ignores its key argument and captures revit, which is the same object;
            // under contention the factory may run more than once, but only one result is stored.
            return _cache.GetOrAdd(revit, _ => _factory(revit));
        }
    }

}
