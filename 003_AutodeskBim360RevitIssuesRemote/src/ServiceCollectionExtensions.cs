/*
 * Registers what the remote layer needs with dependency injection: the caller-supplied token
 * provider, API options and logger; request-id formatting and logging; a three-legged
 * data-management client configured through options; and typed HttpClients for coordination,
 * issues, documents and storage. The typed clients share one handler chain that adds a bearer
 * token, a User-Agent and a request-id header, and they take their base address from the
 * configured API root. The factories resolve ICrossIsolationTokenProvider and IApiOptions only
 * when a client or options instance is first built. Those services must therefore be registered by
 * then, but the order of the AddCrossIsolationInputs and AddForgeClient calls does not matter.
 */
using System.Net.Http.Headers;
using Autodesk.AccIssuesV1.Generated.Client;
using Autodesk.Bim360.Revit.Issues.Remote.Oss;
using Autodesk.Bim360.Revit.Issues.Shared;
using Autodesk.Bim360.Revit.Issues.Shared.Configuration;
using Autodesk.ConstructionDocsV3.Generated.Client;
using Autodesk.Extensions;
using Autodesk.Extensions.Http.TokenAuth;
using Autodesk.Extensions.Mocking;
using Autodesk.Forge.Dm.Client;
using Autodesk.Http;
using Autodesk.Http.Pipeline;
using Autodesk.Http.Tracing;
using Autodesk.Nucleus.CoordinationApp.Client.V1;
using Autodesk.Oss.Generated.Client;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Http;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Serilog;
using Serilog.Extensions.Logging;

namespace Autodesk.Bim360.Revit.Issues.Remote;

/// <summary>
///     Contains extension methods for <see cref="IServiceCollection" />.
/// </summary>
public static class ServiceCollectionExtensions
{
#pragma warning disable MA0018 // Do not declare static members on generic types
    /// <summary>
    ///     Represents the <see cref="HttpClientBuilderExtensions.ConfigureHttpClient" /> request identifier used for each
    ///     S3UploadClient <see cref="HttpRequestMessage" />.
    /// </summary>
    public static readonly string S3UploadClientIdentifier = "S3UploadClient";
#pragma warning restore MA0018 // Do not declare static members on generic types

    /// <summary>
    ///     Registers the given providers as dependencies on the given <paramref name="serviceCollection" />
    /// </summary>
    /// <param name="serviceCollection">The <see cref="IServiceCollection" /> to add dependencies to.</param>
    /// <param name="tokenProvider">The provider for validated tokens.</param>
    /// <returns>
    ///     The <paramref name="serviceCollection" />, after adding the dependencies.
    /// </returns>
    public static IServiceCollection AddCrossIsolationInputs(this IServiceCollection serviceCollection,
        ICrossIsolationTokenProvider tokenProvider, IApiOptions remoteApiOptions, ICrossIsolationLogger loggerServer)
    {
        Check.IsNotNull(serviceCollection);
        Check.IsNotNull(tokenProvider);
        Check.IsNotNull(remoteApiOptions);
        Check.IsNotNull(loggerServer);
        // TryAddSingleton keeps any existing registration, so a second call with different
        // instances is silently ignored; because these are ready-made instances, the container
        // does not dispose them.
        serviceCollection.TryAddSingleton(loggerServer);

        serviceCollection.TryAddSingleton(tokenProvider);
        serviceCollection.TryAddSingleton(remoteApiOptions);

        return serviceCollection;
    }

    /// <summary>
    ///     Registers the HTTP logging and the logging services as dependencies on the given
    ///     <paramref name="serviceCollection" />.
    /// </summary>
    /// <param name="serviceCollection">
    ///     The <see cref="IServiceCollection" /> to add the dependencies to.
    /// </param>
    /// <returns>
    ///     The <paramref name="serviceCollection" />, after adding the dependencies.
    /// </returns>
    /// <exception cref="ArgumentNullException">
    ///     Throws when <paramref name="serviceCollection" /> is null
    /// </exception>
    public static IServiceCollection AddRemote(this IServiceCollection serviceCollection)
    {
        Check.IsNotNull(serviceCollection);
        // TryAdd leaves an IHttpLogging registered earlier in place.
        serviceCollection.TryAddSingleton<IHttpLogging, HttpLogging>();
        // The Debug minimum applies to every Microsoft.Extensions.Logging logger from this
        // container; AddForgeClient also calls this method.
        serviceCollection.AddLogging(loggingBuilder => loggingBuilder.SetMinimumLevel(Microsoft.Extensions.Logging.LogLevel.Debug)).AddSerilogExtensions();
        return serviceCollection;
    }

    /// <summary>
    /// Add all clients that are needed to communicate with different Forge APIs.
    /// </summary>
    /// <param name="serviceCollection">Service collection to add client dependencies to</param>
    /// <param name="appName">Application name. This value will be sent Forge.</param>
    /// <param name="appFileVersion">Application file version</param>
    /// <param name="appInformationVersion">Application informational version</param>
    /// <param name="revitVersion">Revit runtime version</param>
    public static IServiceCollection AddForgeClient(this IServiceCollection serviceCollection, string appName, string appFileVersion, string appInformationVersion, string revitVersion)
    {
        // appName becomes a User-Agent product token, and ProductInfoHeaderValue rejects an empty
        // name; the version strings feed the request-id formatter and the pipeline user agent.
        Check.IsNotNull(serviceCollection);
        Check.IsNotNullOrWhitespace(appName);
        Check.IsNotNullOrWhitespace(appFileVersion);
        Check.IsNotNullOrWhitespace(appInformationVersion);
        Check.IsNotNullOrWhitespace(revitVersion);

        // If the application requires to filter requests by any of the headers (x-ads-request-id, x-ads-x-ads-revit-version or x-ads-app-version),
        // each podule (IssuesV1 Revit Application,  IssuesV1 Revit Application test and IssuesV1 MCP Server) should use different
        // instances for the IRequestIdHeaderFormatter making use of the information tracked by this service provider.
        // This instances will build the request id using specific rules for each podule.
        serviceCollection.TryAddSingleton<IRequestIdHeaderFormatter>(sp => new RequestIdHeaderFormatter(
            sp.GetRequiredService<IGuid>(),
            revitVersion,
            appFileVersion));

        // The AddRemote extension method is not called by the host, so we have to add the
        // serilog extensions here to get the logging up and running for all clients.
        serviceCollection.AddRemote();


        // Because of TryAdd, this configurator is skipped if any
        // IConfigureOptions<ForgeDmThreeLeggedOptions> is already registered. The services are
        // resolved once, when the container creates this singleton, and the lambdas below capture
        // them.
        serviceCollection.TryAddSingleton<IConfigureOptions<ForgeDmThreeLeggedOptions>>(sp =>
        {
            ICrossIsolationTokenProvider tokenProv = sp.GetRequiredService<ICrossIsolationTokenProvider>();
            IHttpLogging logger = sp.GetRequiredService<IHttpLogging>();
            IApiOptions configProvider = sp.GetRequiredService<IApiOptions>();
            IRequestIdHeaderFormatter requestIdHeaderFormatter = sp.GetRequiredService<IRequestIdHeaderFormatter>();

            // Applies only to the unnamed default options instance; named instances get none of
            // this configuration.
            return new ConfigureNamedOptions<ForgeDmThreeLeggedOptions>(
                Options.DefaultName,
                options =>
                {
                    // The data-management client signs each request with a bearer token from the
                    // shared token provider; invalidating its signing refreshes the token.
                    options.DesktopTokenProvider = _ => Task.FromResult(tokenProv.GetToken());
                    options.DesktopTokenInvalidate = tokenProv.RefreshToken;
                    var forgeApiUri = new Uri(configProvider.ForgeApiUri);
                    options.RestClientOptions = new RestClientOptions
                    {
                        Host = new UriFragment { Scheme = forgeApiUri.Scheme, Host = forgeApiUri.Host, Port = forgeApiUri.Port, Path = forgeApiUri.AbsolutePath }
                    };
                    // Adds the connection lifetime, user agent, request-id handler and retry and
                    // circuit logging that are shared by clients built on this pipeline style.
                    AddDefaultsToHttpPipelineForAutodeskHttpStyleClients(options.RestClientOptions, requestIdHeaderFormatter, logger, appName, appInformationVersion);
                });
        });
        serviceCollection.AddForgeDmClientThreeLegged();

        // Add the handler to generate request id for UpdateAttachment and CreateAttachmentsBatch
        serviceCollection.AddTransient(sp =>
        {
            // Registered as transient because AddHttpMessageHandler resolves a new handler for
            // every pipeline the HTTP client factory builds, and one DelegatingHandler instance
            // cannot sit in more than one pipeline.
            IRequestIdHeaderFormatter requestIdHeaderFormatter = sp.GetRequiredService<IRequestIdHeaderFormatter>();

            ILogger<RequestIdHeaderMessageHandler> logger = sp.GetRequiredService<ILogger<RequestIdHeaderMessageHandler>>();

            return new RequestIdHeaderMessageHandler(revitVersion, requestIdHeaderFormatter, logger);
        });

        serviceCollection.AddHttpClient<ICoordinationAppClientV1, CoordinationAppClientV1>(
            (sp, client) =>
            {
                IApiOptions configProvider = sp.GetRequiredService<IApiOptions>();
                // Resolving a relative path against a base keeps the base path only up to its last
                // slash, so the configured root needs a trailing "/". The trailing slash on the
                // fragment likewise makes the client's relative operation paths append under it
                // instead of replacing its last segment.
                client.BaseAddress = new Uri(new Uri(configProvider.ForgeApiUri), "bim360/coordinationapp/");
            })
            .AddDefaultsForGeneratedClients(appName, appInformationVersion);

        serviceCollection.AddHttpClient<IAccIssuesV1Client, AccIssuesV1Client>(
           (sp, client) =>
           {
               IApiOptions configProvider = sp.GetRequiredService<IApiOptions>();
               // The fragment comes from configuration, so a value of "x/v1" gives
               // construction/x/v1/ under the root; this callback runs each time the factory
               // creates the client, so it reads IApiOptions at that moment.
               client.BaseAddress = new Uri(new Uri(configProvider.ForgeApiUri), $"construction/{configProvider.IssuesApiUriFragment}/");
           })
           .AddDefaultsForGeneratedClients(appName, appInformationVersion);

        serviceCollection.AddHttpClient<IConstructionDocsV3Client, ConstructionDocsV3Client>(
            (sp, client) =>
            {
                IApiOptions configProvider = sp.GetRequiredService<IApiOptions>();
                client.BaseAddress = new Uri(new Uri(configProvider.ForgeApiUri), "dm/v2/");
            })
            .AddDefaultsForGeneratedClients(appName, appInformationVersion);

        serviceCollection.AddHttpClient<IOssClient, OssClient>(
            (sp, client) =>
            {
                IApiOptions configProvider = sp.GetRequiredService<IApiOptions>();
                client.BaseAddress = new Uri(new Uri(configProvider.ForgeApiUri), "oss/");
            })
            .AddDefaultsForGeneratedClients(appName, appInformationVersion);

        // Generated Clients for Autodesk.OssV2 service don't work correctly.
        // Generated DELETE methods must have a body, otherwise the request is malformed in the
        // outbound pipeline. We'll have to use the client generated by Autodesk's RestClientGenerator.
        serviceCollection.AddSingleton<IOssUploader, OssUploader>();

        // Unlike IForgeClient below, the uploaders use AddSingleton, so calling AddForgeClient
        // twice adds duplicate registrations, and resolving a single instance returns the last
        // one.
        serviceCollection.AddSingleton<IIssueSnapshotUploader, IssueSnapshotUploader>();

        // TryAdd keeps any IForgeClient registered earlier.
        serviceCollection.TryAddSingleton<IForgeClient, ForgeClient>();

        return serviceCollection;
    }

    /// <summary>
    /// Add common handlers to all generated clients.
    /// </summary>
    /// <param name="builder">Http client builder.</param>
    /// <param name="appName">Application name</param>
    /// <param name="appInformationVersion">Application informational version</param>
    private static IHttpClientBuilder AddDefaultsForGeneratedClients(this IHttpClientBuilder builder, string appName, string appInformationVersion) =>
        builder.AddTokenAuthentication(sp =>
        {
            // This chain is shared by the four typed clients: a bearer token from the provider, a
            // User-Agent product token, then the transient request-id handler. A null token throws
            // InvalidOperationException instead of sending the request without authorization.
            ICrossIsolationTokenProvider tokenProv = sp.GetRequiredService<ICrossIsolationTokenProvider>();
            return new AuthenticationHeaderValue("Bearer", tokenProv.GetToken() ?? throw new InvalidOperationException("Attempted to make HTTP request with null token"));
        })
        .ConfigureHttpClient((_, client) =>
        {
            // ConfigureHttpClient runs for each new HttpClient instance, so the product token
            // appears once per client and does not accumulate.
            client.DefaultRequestHeaders.UserAgent.Add(new ProductInfoHeaderValue(appName, appInformationVersion));
        })
        .AddHttpMessageHandler<RequestIdHeaderMessageHandler>();

    /// <summary>
    /// Add common configurations to the pipeline options for clients using Autodesk.Http style clients.
    /// </summary>
    /// <param name="restClientOptions">RestClientOptions which can be passed to Autodesk.Http.ExtensionsMethods like 'AddForgeHttpClient'</param>
    /// <param name="requestIdHeaderFormatter"> IRequestIdHeaderFormatter is used to create Request-Id header, which is used to correlate requests between a client and service.</param>
    /// <param name="logger">IHttpLogging is used to log events for Autodesk.Http clients, eg circuit breakers and retries.</param>
    /// <param name="appName">Application name</param>
    /// <param name="appInformationVersion">Application informational version</param>
    private static void AddDefaultsToHttpPipelineForAutodeskHttpStyleClients(PipelineOptions restClientOptions,
        IRequestIdHeaderFormatter requestIdHeaderFormatter, IHttpLogging logger, string appName, string appInformationVersion)
    {
        // Pooled connections are closed and replaced after 55 seconds, so long-lived clients
        // periodically open fresh connections and resolve host names again.
        restClientOptions.PooledConnectionLifetime = TimeSpan.FromSeconds(55);
        restClientOptions.UserAgent = new UserAgentInfo
        {
            App = appName,
            Version = appInformationVersion
        };
        restClientOptions.PipelineModifiers.Add((pipeline, lsp) =>
        {
            // lsp supplies only the ILoggerFactory for the handler's logger;
            // requestIdHeaderFormatter is the one captured when the options configurator was
            // created, so every pipeline shares it.
            pipeline.AddHandlerBefore<OpenTracingHandler>(new AutodeskHttpClientRequestIdHandler(requestIdHeaderFormatter, lsp.GetRequiredService<ILoggerFactory>().CreateLogger<AutodeskHttpClientRequestIdHandler>()));
        });

        restClientOptions.PipelinePostBuildConfigurator.Add((pipeline, _) =>
        {
            // Subscriptions are made after the pipeline is built and removed in reverse order at
            // teardown; every += needs a matching -=, or the event sources keep the logger's
            // delegate after the pipeline is torn down.
            pipeline.Retriers.Retrying += logger.LogRetry;
            pipeline.Circuits.BreakerOpened += logger.LogCircuitBreakerOpened;
            pipeline.Circuits.BreakerOpenedHalfway += logger.LogCircuitBreakerOpenedHalfway;
            pipeline.Circuits.BreakerReset += logger.LogCircuitBreakerReset;
        });
        restClientOptions.PipelineTeardownConfigurator.Add(pipeline =>
        {
            pipeline.Circuits.BreakerReset -= logger.LogCircuitBreakerReset;
            pipeline.Circuits.BreakerOpenedHalfway -= logger.LogCircuitBreakerOpenedHalfway;
            pipeline.Circuits.BreakerOpened -= logger.LogCircuitBreakerOpened;
            pipeline.Retriers.Retrying -= logger.LogRetry;
        });
    }
}
