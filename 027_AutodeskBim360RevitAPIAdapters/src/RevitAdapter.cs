/*
 * Base wrapper that holds one Revit object and hands it back either as its own type or cast to a
 * requested Revit type.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters
{
    [ExcludeFromCodeCoverage]
    public class RevitAdapter<T> : IRevitAdapter where T : class
    {
        protected readonly T Instance;

        public RevitAdapter(T instance)
        {
            Instance = instance;
        }

        public T ToRevit()
        {
            return Instance;
        }

        public TRevit ToRevit<TRevit>() where TRevit : class
        {
            // Casting through object lets any class type be requested; the wrong type throws
            // InvalidCastException.
            return (TRevit)(object)ToRevit();
        }
    }
}
