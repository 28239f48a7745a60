/*
 * Creates ReflectedRestClient instances: each Create builds a pipeline from the given builder with
 * the root service provider and wires it, the shared scope factory and signer selector, and the
 * options into a new client.
 */
using System;
using Autodesk.Extensions;
using Autodesk.Http.Pipeline;
using Microsoft.Extensions.DependencyInjection;

namespace Autodesk.Http.Reflection;
public class ReflectedRestClientFactory : IReflectedRestClientFactory
{
    private readonly IRestRequestSignerSelector _restRequestSignerFactory;
    private readonly IServiceProvider _serviceProvider;
    private readonly IServiceScopeFactory _serviceScopeFactory;

    public ReflectedRestClientFactory(
        IServiceProvider serviceProvider,
        IServiceScopeFactory serviceScopeFactory,
        IRestRequestSignerSelector restRequestSignerFactory)
    {
        Check.IsNotNull(serviceProvider, nameof(serviceProvider));
        Check.IsNotNull(serviceScopeFactory, nameof(serviceScopeFactory));
        Check.IsNotNull(restRequestSignerFactory, nameof(restRequestSignerFactory));

        _serviceProvider = serviceProvider;
        _serviceScopeFactory = serviceScopeFactory;
        _restRequestSignerFactory = restRequestSignerFactory;
    }

    public IReflectedRestClient Create(IRestClientPipelineBuilder builder,
        RestClientOptions options,
        Func<IRestRequestMarshaller> requestMarshallerCreate,
        Func<IRestResponseMarshaller> responseMarshallerCreate)
    {
        // The pipeline is built per Create call and handed to the client, whose Dispose disposes
        // it.
        var pipe = builder.Build(_serviceProvider);
        // Both marshaller factories are invoked once per Create, and the results go on the
        // client's settable marshaller properties.
        var result = new ReflectedRestClient(_restRequestSignerFactory, _serviceScopeFactory, pipe, options)
        {
            RequestMarshaller = requestMarshallerCreate.Invoke(),
            ResponseMarshaller = responseMarshallerCreate.Invoke()
        };

        return result;
    }
}
