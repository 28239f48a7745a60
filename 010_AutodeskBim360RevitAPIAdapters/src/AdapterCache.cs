/*
 * Caches one adapter per key in a thread-safe dictionary, building it with the constructor's
 * factory.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters
{
    [ExcludeFromCodeCoverage]
    public class AdapterCache<T, TV>
    {
        private readonly ConcurrentDictionary<T, TV> _cache;
        private readonly Func<T, TV> _factory;

        public AdapterCache(Func<T, TV> factory)
        {
            _cache = new ConcurrentDictionary<T, TV>();
            _factory = factory;
        }

        public TV GetOrAdd(T revit)
        {
            // Under contention the factory may run more than once for a key, but only one result
            // is stored.
            return _cache.GetOrAdd(revit, key => _factory(revit));
        }
    }
}
