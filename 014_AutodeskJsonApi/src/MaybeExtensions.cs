/*
 * Casts any object to T with `as`, so a wrong type gives null, and returns it through an implicit
 * conversion to Maybe<T>.
 */
using System;
using Autodesk.Extensions;

namespace Autodesk.JsonApi
{
    [Obsolete("This class will be retired when Maybe<T> class retired.")]
    public static class MaybeExtensions
    {
        public static Maybe<T> CastToMaybe<T>(this object obj) where T : class
        {
            return obj as T;
        }
    }
}
