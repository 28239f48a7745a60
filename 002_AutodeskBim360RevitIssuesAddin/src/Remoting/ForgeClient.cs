/*
 * Forwards Forge calls to an instance of RemoteForgeClient created through the
 * RemoteObjectByString base, in the domain wrapper supplied by the app-domain factory. The
 * constructor builds that wrapper, checks its arguments, and initializes the remote instance with
 * the environment configuration, token provider and logger. Each async method passes a lambda to
 * ConvertRemoteTask together with the caller's cancellation token.
 */
using Autodesk.Bim360.Revit.Issues.Shared;
using Autodesk.Bim360.Revit.Issues.Shared.Configuration;
using Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities;
using Autodesk.Bim360.Revit.Issues.Shared.Remoting;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Autodesk.Bim360.Revit.Issues.Addin.Remoting
{
    /// <summary>
    /// This adapts the <see cref="IForgeClient"/> to the <see cref="RemoteObjectByString{TService}"/>
    /// </summary>
    /// <seealso cref="IForgeClient" />
    /// <seealso cref="RemoteObjectByString{IRemoteForgeClient}" />
    internal class ForgeClient : RemoteObjectByString<IRemoteForgeClient>, IForgeClient
    {
        /// <summary>
        /// The remote type's full name is the remote assembly name followed by the class name.
        /// </summary>
        private static readonly string TypeName = $"{Constants.RemoteAssemblyName}.RemoteForgeClient";

        public ForgeClient(IEnvironmentConfigProvider environmentConfigProvider, IAppDomainFactory appDomainFactory, ICrossAppDomainTokenProvider tokenProvider, ICrossAppDomainLogger logger)
            : base(CreateAppDomainWrapper(appDomainFactory), Constants.RemoteAssemblyName, TypeName)
        {
            // These checks run after the base constructor, so a null factory fails first inside
            // CreateAppDomainWrapper. The logger is passed on without a check.
            environmentConfigProvider = environmentConfigProvider ?? throw new ArgumentNullException(nameof(environmentConfigProvider));
            tokenProvider = tokenProvider ?? throw new ArgumentNullException(nameof(tokenProvider));
            Instance.Initialize(environmentConfigProvider, tokenProvider, logger);
        }
        public Task<string> GetFolderUrnAsync(string projectId, string itemId, CancellationToken cancellationToken = default)
        {
            // The cancellation token goes to ConvertRemoteTask and is not passed to the remote
            // call itself.
            return ConvertRemoteTask(instance => instance.GetFolderUrnAsync(projectId, itemId), cancellationToken);
        }

        public Task<IReadOnlyCollection<Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities.Version>> ListItemsAsync(IEnumerable<string> itemIds, string projectId, CancellationToken cancellationToken = default)
        {
            return ConvertRemoteTask(instance => instance.ListItemsAsync(itemIds, projectId), cancellationToken);
        }

        private static IAppDomainWrapper CreateAppDomainWrapper(IAppDomainFactory appDomainFactory)
        {
            // This method must be static because it runs inside the base constructor call. It
            // throws on a null factory before any wrapper is created.
            appDomainFactory = appDomainFactory ?? throw new ArgumentNullException(nameof(appDomainFactory));
            return appDomainFactory.Create(null);
        }
    }
}
