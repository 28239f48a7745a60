/*
 * Builds a RestResponse of the context's ResponseType from an HTTP response. When the body can be
 * read, the subclass deserializes it either into the type of the property marked [MarshalTarget]
 * on the response type, or into the response type itself; status code, reason phrase and headers
 * are then copied and the result is stored in the response context. The lookup of the marked
 * property is cached per response type in a static cache.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Extensions;
using Autodesk.Http.Pipeline;
using Microsoft.Extensions.Caching.Memory;

namespace Autodesk.Http.Reflection;
public abstract class ReflectedResponseMarshaller : IRestResponseMarshaller
{
    /// <summary>
    ///     The reflection cache.
    /// </summary>
    private static readonly IMemoryCache ReflectionCache =
        new MemoryCache(new MemoryCacheOptions());

    public async Task<RestResponse> MarshalAsync(
        IRestClientContext context,
        HttpResponseMessage input,
        CancellationToken ct)
    {
        RestResponse response;
        if (CanDeserialize(context.ResponseContext.HttpResponse))
        {
            var type = GetObjectType(context);
            var responseObject = await DeserializeObjectAsync(context, type)
                .ConfigureAwait(false);
            // A deserialized RestResponse is used directly; anything else, such as the target
            // property's value, is wrapped in a fresh response instance.
            response = responseObject as RestResponse;

            if (response == null)
            {
                // Needs a parameterless constructor, which the new() constraint in
                // ReflectedRestClient.SendAsync requires of the response type.
                response = (RestResponse)Activator.CreateInstance(context.ResponseContext.ResponseType);

                var propInfo = GetPropertyInfo(context);
                if (propInfo.HasNoValue)
                {
                    throw new InvalidOperationException(
                        $"Unable to deserialize body of response for {context.ResponseContext.ResponseType}");
                }

                propInfo.Value.SetValue(response, responseObject);
            }
        }
        else
        {
            // With no readable body the response is an empty instance, still given status and
            // headers below.
            response = (RestResponse)Activator.CreateInstance(context.ResponseContext.ResponseType);
        }

        response.StatusCode = input.StatusCode;
        response.ReasonPhrase = input.ReasonPhrase;
        AddHeaders(context.ResponseContext.HttpResponse, response);

        context.ResponseContext.Response = response;
        return response;
    }

    /// <summary>
    ///     Determines whether the instance should call DeserializeObjectAsync.
    /// </summary>
    /// <returns>
    ///     Returns a bool indicating whether an object can be deserialized.
    /// </returns>
    protected virtual bool CanDeserialize(HttpResponseMessage response)
    {
        if (response.Content != null)
        {
            // A null ContentLength means the length is unknown, so the body is still tried; only
            // an explicit length of 0 skips it. Content without a ContentType is never
            // deserialized.
            if (response.Content.Headers.ContentLength == null ||
                response.Content.Headers.ContentLength.Value > 0)
            {
                return response.Content.Headers.ContentType != null;
            }
        }

        return false;
    }

    protected virtual void AddHeaders(HttpResponseMessage httpResponse, RestResponse response)
    {
        foreach (var header in httpResponse.Headers)
        {
            // Multi-valued headers are joined with commas, so values a and b become "a,b". Only
            // httpResponse.Headers is read, so content headers such as Content-Type are not
            // copied.
            response.Headers[header.Key] = String.Join(",", header.Value);
        }
    }

    /// <summary>
    ///     Called to do the actual type conversion.
    /// </summary>
    /// <param name="context"></param>
    /// <param name="typeToCreate">The type of object to create from the content.</param>
    /// <returns></returns>
    protected abstract Task<object> DeserializeObjectAsync(IRestClientContext context, Type typeToCreate);

    protected virtual Type GetObjectType(IRestClientContext context)
    {
        var propertyInfo = GetPropertyInfo(context);

        if (!propertyInfo.HasNoValue)
        {
            return propertyInfo.Value.PropertyType;
        }

        return context.ResponseContext.ResponseType;
    }

    protected virtual Maybe<PropertyInfo> GetPropertyInfo(IRestClientContext context)
    {
        var responseType = context.ResponseContext.ResponseType;
        var responseTypeName = context.ResponseContext.ResponseType.FullName;
        var propertyInfo = ReflectionCache.GetOrCreate(
            responseTypeName,
            entry =>
            {
                entry.SlidingExpiration = TimeSpan.FromMinutes(5);
                var properties = responseType.GetProperties();

                // SingleOrDefault throws when more than one property is marked; the result,
                // including the no-property case, is cached for five sliding minutes under the
                // type's full name.
                return properties.SingleOrDefault(p => p.GetCustomAttributes().Any(a => a is MarshalTargetAttribute))
                     .ToMaybe();
            });

        return propertyInfo;
    }
}
