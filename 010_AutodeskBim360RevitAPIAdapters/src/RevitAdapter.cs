/*
 * Base adapter that holds the wrapped Revit object. It returns the object either as T or cast to a
 * class type the caller chooses.
 */
using Autodesk.Bim360.RevitAPI.Adapters.Extensions;
using System.Runtime.CompilerServices;

namespace Autodesk.Bim360.RevitAPI.Adapters
{
    //
    // Summary:
    //     RevitAdapter
    public class RevitAdapter<T> : IRevitAdapter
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

        public TRevit ToRevit<TRevit>() 
            where TRevit : class
        {
            // Going through object lets the cast compile for any T. A TRevit that does not match
            // throws InvalidCastException.
            return (TRevit)(object)ToRevit();
        }
    }
}
