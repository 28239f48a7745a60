/*
 * Reads entries from a pipeline's Properties bag as typed values, in the same way as the context
 * and request readers; a missing key gives null.
 */
using Autodesk.Extensions;
using Autodesk.Extensions.Mocking;
using Autodesk.Http.Pipeline;

namespace Autodesk.Http
{
    public static class RestClientPipelineExtensions
    {
        /// <summary>
        /// Will retrieve the property as the indicated value type, or NULL (if it does not exist, for example).
        /// </summary>
        /// <typeparam name="TProperty">The type of the indicated property.</typeparam>
        /// <param name="pipeline">The <see cref="IRestRequestClientPipeline"/> being targeted by this operation.</param>
        /// <param name="key">The string key of the expected property.</param>
        /// <returns>The value is it is of the specified type and exists, else, NULL.</returns>
        public static TProperty? GetPropertyValue<TProperty>(this IRestRequestClientPipeline pipeline, string key) where TProperty : struct
        {
            if (!pipeline.Properties.TryGetValue(key, out var propertyValue))
            {
                return null;
            }

            // Unboxing to the nullable type: a stored null gives null, a boxed TProperty gives its
            // value, and any other type throws InvalidCastException.
            return (TProperty?)propertyValue;
        }

        /// <summary>
        /// Will retrieve the property as the indicated type, or NULL (if it does not exist, for example).
        /// </summary>
        /// <typeparam name="TProperty">The type of the indicated property.</typeparam>
        /// <param name="pipeline">The <see cref="IRestRequestClientPipeline"/> being targeted by this operation.</param>
        /// <param name="key">The string key of the expected property.</param>
        /// <returns>The value is it is of the specified type and exists, else, NULL.</returns>
        public static Maybe<TProperty> GetPropertyObject<TProperty>(this IRestRequestClientPipeline pipeline, string key) where TProperty : class
        {
            // RestRequestSignerSelector uses this to find the OAuth2 signer and treats a result
            // with HasNoValue as a setup error.
            if (!pipeline.Properties.TryGetValue(key, out var propertyValue))
            {
                return null;
            }

            // A reference cast, so a value of another type stored under the key throws
            // InvalidCastException.
            return (TProperty)propertyValue;
        }
    }
}
