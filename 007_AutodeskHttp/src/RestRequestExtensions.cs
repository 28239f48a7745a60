/*
 * Typed readers over a RestRequest's Properties bag, keyed by names such as those in
 * RestRequestPropertyConstants.
 */
using Autodesk.Extensions;

namespace Autodesk.Http
{
    /// <summary>
    /// Helper extensions to parse and set well-known data types and structures.
    /// <para>This helps to ensure reliability amongst implementations since some headers need to be appended, some overridden.</para>
    /// <para>In addition, property extensions help declare well-known structures and ensure consumers are aware of what's available.</para>
    /// </summary>
    public static class RestRequestExtensions
    {
        /// <summary>
        /// Will retrieve the property as the indicated value type, or NULL (if it does not exist, for example).
        /// </summary>
        /// <typeparam name="TProperty">The type of the indicated property.</typeparam>
        /// <param name="request">The <see cref="RestRequest"/> being targeted by this operation.</param>
        /// <param name="key">The string key of the expected property.</param>
        /// <returns>The value is it is of the specified type and exists, else, NULL.</returns>
        public static TProperty? GetPropertyValue<TProperty>(this RestRequest request, string key) where TProperty : struct
        {
            // A missing key gives null, so a missing boolean flag reads as null and applying a
            // default such as false is up to the caller.
            if (!request.Properties.TryGetValue(key, out var propertyValue))
            {
                return null;
            }

            // The unboxing cast is exact: a bool stored under a key read as int throws
            // InvalidCastException, while a stored null gives null.
            return (TProperty?)propertyValue;
        }

        /// <summary>
        /// Will retrieve the property as the indicated type, or NULL (if it does not exist, for example).
        /// </summary>
        /// <typeparam name="TProperty">The type of the indicated property.</typeparam>
        /// <param name="request">The <see cref="RestRequest"/> being targeted by this operation.</param>
        /// <param name="key">The string key of the expected property.</param>
        /// <returns>The value is it is of the specified type and exists, else, NULL.</returns>
        public static Maybe<TProperty> GetPropertyObject<TProperty>(this RestRequest request, string key) where TProperty : class
        {
            // A missing key does not throw; the result is made from null.
            if (!request.Properties.TryGetValue(key, out var propertyValue))
            {
                return null;
            }

            // A reference cast: a value of an incompatible type throws InvalidCastException rather
            // than returning empty.
            return (TProperty)propertyValue;
        }
    }
}
