/*
 * Abstracts creating a reflected REST client from a pipeline builder, options and marshaller
 * factories.
 */
using Autodesk.Http.Pipeline;
using System;

namespace Autodesk.Http.Reflection;

/// <summary>
/// The abstraction over <see cref="ReflectedRestClient"/> creation.
/// </summary>
public interface IReflectedRestClientFactory
{
    /// <summary>
    /// The request and response marshallers are passed as creation delegates rather than as
    /// instances.
    /// </summary>
    IReflectedRestClient Create(
        IRestClientPipelineBuilder builder,
        RestClientOptions options,
        Func<IRestRequestMarshaller> requestMarshallerCreate, 
        Func<IRestResponseMarshaller> responseMarshallerCreate);
}
