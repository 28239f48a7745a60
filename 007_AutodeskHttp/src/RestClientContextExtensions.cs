/*
 * Typed readers over a client context. Two fetch entries from its Properties bag as value or
 * reference types. The third turns the response's Retry-After header into a wait time, measuring
 * the date form against the clock that is passed in.
 */
using Autodesk.Extensions;
using Autodesk.Extensions.Mocking;
using Autodesk.Http.Pipeline;
using System;
using System.Net.Http.Headers;

namespace Autodesk.Http;

public static class RestClientContextExtensions
{
    /// <summary>
    /// Will retrieve the property as the indicated value type, or NULL (if it does not exist, for example).
    /// </summary>
    /// <typeparam name="TProperty">The type of the indicated property.</typeparam>
    /// <param name="context">The <see cref="IRestClientContext"/> being targeted by this operation.</param>
    /// <param name="key">The string key of the expected property.</param>
    /// <returns>The value is it is of the specified type and exists, else, NULL.</returns>
    public static TProperty? GetPropertyValue<TProperty>(this IRestClientContext context, string key) where TProperty : struct
    {
        // A missing key gives null rather than an exception.
        if (!context.Properties.TryGetValue(key, out var propertyValue))
        {
            return null;
        }

        // Unboxing to the nullable type: a stored null gives null, a boxed TProperty gives its
        // value, and any other stored type throws InvalidCastException.
        return (TProperty?)propertyValue;
    }

    /// <summary>
    /// Will retrieve the property as the indicated type, or NULL (if it does not exist, for example).
    /// </summary>
    /// <typeparam name="TProperty">The type of the indicated property.</typeparam>
    /// <param name="context">The <see cref="IRestClientContext"/> being targeted by this operation.</param>
    /// <param name="key">The string key of the expected property.</param>
    /// <returns>The value is it is of the specified type and exists, else, NULL.</returns>
    public static Maybe<TProperty> GetPropertyObject<TProperty>(this IRestClientContext context, string key) where TProperty : class
    {
        if (!context.Properties.TryGetValue(key, out var propertyValue))
        {
            return null;
        }

        // A reference cast, so a stored value of another type throws InvalidCastException instead
        // of giving an empty result.
        return (TProperty)propertyValue;
    }
    
    /// <summary>
    /// Retrieves the retry-after header value as a TimeSpan, using the current response http message headers.
    /// </summary>
    public static TimeSpan? GetRetryAfterHeader(this IRestClientContext context, ITime time)
    {
        // Null is returned if the context, response or header is missing, or if the header does
        // not parse.
        if (context?.ResponseContext?.HttpResponse != null
            && context.ResponseContext.HttpResponse.Headers.TryGetValue(HeaderNames.RetryAfter, out var retryAfterValueRaw)
            && RetryConditionHeaderValue.TryParse(retryAfterValueRaw, out var retryAfterValue))
        {
            if (retryAfterValue.Delta.HasValue)
            {
                return retryAfterValue.Delta.Value;
            }

            if (retryAfterValue.Date.HasValue)
            {
                var currentTime = time.GetCurrentDateTimeUtc();
                // Only a future date counts. A date 30 seconds ahead of now gives 30 seconds,
                // while a date at or before now falls through to null.
                if (retryAfterValue.Date.Value > currentTime)
                {
                    return retryAfterValue.Date.Value - currentTime;
                }
            }
        }

        return null;
    }
}
