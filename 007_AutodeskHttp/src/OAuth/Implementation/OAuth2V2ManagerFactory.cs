/*
 * Builds an OAuth2V2Manager for a given pipeline. Each Create call wraps the pipeline in a new
 * ExtendableFluentRestClient and pairs it with serializer settings that use the default naming
 * strategy. The factory keeps only the settings provider and the scope factory, so managers it
 * creates share no per-call state through it.
 */
using Autodesk.Extensions;
using Autodesk.Extensions.Json.Serialization;
using Autodesk.Http.Fluent.Implementation;
using Autodesk.Http.Pipeline;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Serialization;

namespace Autodesk.Http.OAuth.Implementation
{
    /// <summary>
    /// Construct an OAuth2V2 manager
    /// </summary>
    public class OAuth2V2ManagerFactory : IOAuth2ManagerFactory
    {
        private readonly IJsonSerializationSettingsProvider _jsonSerializationSettingsProvider;
        private readonly IServiceScopeFactory serviceScopeFactory;

        /// <summary>
        /// Construct an OAuth2V2ManagerFactory
        /// </summary>
        /// <param name="jsonSerializationSettingsProvider">provides serialization of json with settings to comply with Autodesk standards</param>
        /// <param name="serviceScopeFactory">creates the service scopes that supply the per-request contexts</param>
        public OAuth2V2ManagerFactory(IJsonSerializationSettingsProvider jsonSerializationSettingsProvider, IServiceScopeFactory serviceScopeFactory)
        {
            Check.IsNotNull(jsonSerializationSettingsProvider, nameof(jsonSerializationSettingsProvider));
            Check.IsNotNull(serviceScopeFactory, nameof(serviceScopeFactory));

            this._jsonSerializationSettingsProvider = jsonSerializationSettingsProvider;
            this.serviceScopeFactory = serviceScopeFactory;
        }

        // IOAuth2ManagerFactory.Create()
        public IOAuth2Manager Create(IRestClientPipeline pipeline)
        {
            // The new client takes the pipeline into its Dispose path: disposing the manager
            // disposes this client, which in turn disposes the pipeline passed in here.
            var client = new ExtendableFluentRestClient(
                this._jsonSerializationSettingsProvider,
                this.serviceScopeFactory,
                pipeline
            );

            // These settings are the ones TokenResponseExceptionMarshaller uses to parse error
            // bodies. DefaultNamingStrategy leaves property names unchanged.
            return new OAuth2V2Manager(
                client,
                this._jsonSerializationSettingsProvider.CreateSerializerSettings(new DefaultNamingStrategy())
            );
        }
    }
}
