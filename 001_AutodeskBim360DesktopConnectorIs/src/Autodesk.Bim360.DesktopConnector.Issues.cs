/*
 * Connects to the local sync client to answer questions about the cloud document drive: whether
 * the client is up, where the drive and project folders are, and which cloud IDs and version
 * details a file has. Every drive-level operation goes through SafeDocsDriveCall. It opens a
 * service adapter from the factory, finds the one drive of the expected type and confirms it
 * defines all six required properties. It then runs the supplied lambda and turns API exceptions
 * into the facade's own exception types. File lookups, whether by local path or by serialized
 * permanent ID, end in ProcessItemResult, which maps each lookup outcome to a FileForgeProperties
 * or an exception. The file closes with the exception base class and two of its subclasses.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using Autodesk.Bim360.DesktopConnector.Issues.Adapters;
using Autodesk.Bim360.DesktopConnector.Issues.Internals;
using Autodesk.Bim360.DesktopConnector.Issues.Resources;
using Autodesk.Bim360.DesktopConnector.Issues.SystemAdapters;
using Autodesk.DesktopConnector.API;

namespace Autodesk.Bim360.DesktopConnector.Issues
{
    /// <summary>
    /// Provides access to the Autodesk Desktop Connector (ACD).
    /// </summary>
    public partial class DesktopConnectorFacade : IDesktopConnectorFacade
    {
        /// <summary>
        /// Drive type that SafeDocsDriveCall matches against each drive's DriveType; exactly one
        /// drive of this type must exist.
        /// </summary>
        private const string Bim360DocsDrive = "Autodesk.DataSourceType.BIMDocs";
        /// <summary>
        /// Property definition IDs read from items. The hub and project keys identify account and
        /// project folders in GetRootForProject, and all six together make up a
        /// FileForgeProperties.
        /// </summary>
        private const string ForgeHubIdKey = "ForgeHubId";
        private const string ForgeItemIdKey = "ForgeItemId";
        private const string ForgeProjectIdKey = "ForgeProjectId";
        private const string ForgeParentIdKey = "ForgeParentId";
        private const string ForgeVersionIdKey = "ForgeVersionId";
        private const string ForgeVersionNumberKey = "ForgeVersionNumber";
        private readonly IDesktopConnectorServiceAdapterFactory _desktopConnectorServiceFactory;
        private readonly IPathAdapter _pathAdapter;
        private readonly IGenericSerializer _serializer;

        /// <summary>
        /// Used twice: SafeDocsDriveCall rejects a drive that lacks any of these definitions, and
        /// GetModelPropertiesForItem requests exactly these values for each item.
        /// FileForgeProperties then expects each one to appear exactly once.
        /// </summary>
        private static readonly string[] RequiredPropDefIds =
        {
            ForgeHubIdKey,
            ForgeItemIdKey,
            ForgeProjectIdKey,
            ForgeParentIdKey,
            ForgeVersionIdKey,
            ForgeVersionNumberKey
        };

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="desktopConnectorServiceFactory">An IDesktopConnectorServiceAdapterFactory.</param>
        /// <param name="pathAdapter">An IPathAdapter.</param>
        /// <param name="serializer">An IGenericSerializer.</param>
        internal DesktopConnectorFacade(
            IDesktopConnectorServiceAdapterFactory desktopConnectorServiceFactory,
            IPathAdapter pathAdapter,
            IGenericSerializer serializer)
        {
            // Collaborators are stored as given with no null checks, so a null argument fails only
            // when first used.
            _desktopConnectorServiceFactory = desktopConnectorServiceFactory;
            _pathAdapter = pathAdapter;
            _serializer = serializer;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public DesktopConnectorFacade()
            : this(
                new DesktopConnectorServiceAdapterFactory(),
                new PathAdapter(),
                new GenericSerializer())
        {
        }

        /// <summary>
        /// Test availability on the local machine of the Autodesk Desktop Connector (ACD).
        /// </summary>
        /// <returns>True if the ACD is running and available, false if it is not.</returns>
        public bool IsDesktopConnectorAvailable()
        {
            // Opens and disposes its own service without going through SafeDocsDriveCall, so there
            // is no drive or definition check and no exception translation here.
            using var service = _desktopConnectorServiceFactory.Factory();
            return service.IsAvailable();
        }

        /// <summary>
        /// Returns the root folder for the BIM 360 implementation in the Autodesk Desktop Connector folder structure.
        /// </summary>
        /// <returns>An IItemFacade.</returns>
        public IItemFacade GetRoot()
        {
            // The drive argument has already passed the drive-type and property-definition checks,
            // so a missing drive surfaces as DesktopConnectorFacadeNoDriveException rather than a
            // null root.
            return SafeDocsDriveCall(
                (_, drive) =>
                {
                    return new ItemFacade(drive.Root);
                });
        }

        /// <summary>
        /// Returns the root folder for that particular project/account in BIM 360 within the Autodesk Desktop Connector folder structure.
        /// </summary>
        /// <param name="accountId">An Account Id.</param>
        /// <param name="projectId">A Project Id.</param>
        /// <returns>An IItemFacade.</returns>
        public IItemFacade GetRootForProject(string accountId, string projectId)
        {
            return SafeDocsDriveCall(
                (service, drive) =>
                {
                    // Two-level walk: the drive root's children are account folders matched by
                    // their ForgeHubId, and the matched account's children are project folders
                    // matched by their ForgeProjectId.
                    var accountProjects = service.GetFolderContents(drive.Root.Id);

                    IItemAdapter? accountFolder = null;
                    foreach (var accountProject in accountProjects)
                    {
                        // Properties are fetched one child at a time, so the number of service
                        // calls grows with the number of folders scanned before a match.
                        var pvs = service.GetProperties(
                            new[] { accountProject.Id },
                            new[] { ForgeHubIdKey }).Values;
                        var currentAccountId = FileForgeProperties.GetModelPropertyAsString(pvs, ForgeHubIdKey);
                        // Ordinal, case-sensitive string comparison; the first folder whose ID
                        // matches wins and the scan stops.
                        if (currentAccountId == accountId)
                        {
                            accountFolder = accountProject;
                            break;
                        }
                    }

                    // An unknown account and an unknown project throw the same
                    // DesktopConnectorFacadeNotFoundException, so callers cannot tell which level
                    // failed.
                    if (accountFolder == null)
                    {
                        throw new DesktopConnectorFacadeNotFoundException();
                    }

                    var folderContents = service.GetFolderContents(accountFolder.Id);

                    IItemAdapter? projectFolder = null;
                    foreach (var folderContent in folderContents)
                    {
                        var pvs = service.GetProperties(
                            new[] { folderContent.Id },
                            new[] { ForgeProjectIdKey }).Values;
                        // GetModelPropertyAsString uses Single, so a child that returns no
                        // ForgeProjectId value throws InvalidOperationException instead of being
                        // skipped.
                        var currentProjectId = FileForgeProperties.GetModelPropertyAsString(pvs, ForgeProjectIdKey);
                        if (currentProjectId == projectId)
                        {
                            projectFolder = folderContent;
                            break;
                        }
                    }

                    if (projectFolder == null)
                    {
                        throw new DesktopConnectorFacadeNotFoundException();
                    }

                    // Only the project folder itself is wrapped; its contents are not loaded here.
                    return new ItemFacade(projectFolder);
                });
        }

        /// <summary>
        /// Gets the contents of a folder.
        /// </summary>
        /// <param name="relativePath">Where to look.</param>
        /// <returns>What was found.</returns>
        public IEnumerable<IItemFacade> GetFolderContents(string relativePath)
        {
            return SafeDocsDriveCall(
                (service, drive) =>
                {
                    // The relative path is resolved against the docs drive's ID; Single throws if
                    // the lookup yields no item or more than one.
                    var folder = service.GetItemsByRelativePaths(drive.Id, new[] { relativePath })
                        .Single();
                    var contents = service.GetFolderContents(folder.Id);
                    return contents.Select(
                        facade =>
                        {
                            return (IItemFacade)new ItemFacade(facade);
                        });
                });
        }

        /// <summary>
        /// Gets Forge properties for files based on their local drive paths.
        /// </summary>
        /// <param name="filePaths">The paths on the local machine.</param>
        /// <returns>An IReadOnlyDictionary of paths and IFileForgeProperties objects.</returns>
        public IReadOnlyDictionary<string, IFileForgeProperties> GetFileForgeProperties(
            IReadOnlyCollection<string> filePaths)
        {
            // Same behaviour as GetFileForgePropertiesByFilePaths, which it calls directly.
            return GetFileForgePropertiesByFilePaths(filePaths);
        }

        /// <summary>
        /// Gets the Forge properties of one or more files based on the file path on the local machine.
        /// </summary>
        /// <param name="filePaths">The path(s) on the local machine.</param>
        /// <returns>An IReadOnlyDictionary of paths and IFileForgeProperties objects.</returns>
        public IReadOnlyDictionary<string, IFileForgeProperties> GetFileForgePropertiesByFilePaths(
            IReadOnlyCollection<string> filePaths)
        {
            // Paths are expanded to full paths before the service call and outside
            // SafeDocsDriveCall, so an invalid path fails here without exception translation.
            var reifiedPaths = filePaths.Select(p => _pathAdapter.GetFullPath(p)).ToArray();
            return SafeDocsDriveCall(
                (service, drive) =>
                {
                    // All paths go to the service in one batch; one failed lookup makes
                    // ProcessItemResult throw and aborts the whole batch.
                    var results = service.GetItemsByWorkspacePaths(reifiedPaths);
                    return results.Select(
                            ilr =>
                            {
                                return ProcessItemResult(service, drive, ilr);
                            })
                        .ToDictionary(
                            mp => mp.FullPath,
                            mp => mp);
                });
        }

        /// <summary>
        /// Gets the Forge properties of one file based on its permanent identifiers.
        /// </summary>
        /// <param name="permanentIdTriplet">The identifiers.</param>
        /// <returns>An IFileForgeProperties object.</returns>
        public IFileForgeProperties GetFileForgePropertiesByPermanentId(PermanentIdTriplet permanentIdTriplet)
        {
            return SafeDocsDriveCall(
                (service, drive) =>
                {
                    // Runs with the already validated service and drive; throws
                    // FileForgePropertiesNotFoundException when the lookup returns no result.
                    return GetFileForgePropertiesByPermanentId(service, drive, permanentIdTriplet);
                });
        }

        /// <summary>
        /// Gets the Forge properties of one or more files based on their permanent identifiers.
        /// </summary>
        /// <param name="permanentIdTriplets">The identifier(s).</param>
        /// <returns>An array of IFileForgeProperties objects and their identifiers.</returns>
        public IEnumerable<IFileForgeProperties> GetFileForgePropertiesByPermanentIds(
            IEnumerable<PermanentIdTriplet> permanentIdTriplets)
        {
            return SafeDocsDriveCall(
                (service, drive) =>
                {
                    return GetFileForgePropertiesByPermanentIds(service, drive, permanentIdTriplets);
                });
        }

        /// <summary>
        /// Gets the Forge properties of one or more files based on their permanent identifiers.
        /// </summary>
        /// <param name="permanentIdTriplets">The identifier(s), each with a unique key to associate the result.</param>
        /// <returns>An array of IFileForgeProperties objects and their identifiers.</returns>
        public IReadOnlyDictionary<string, IFileForgeProperties> GetFileForgePropertiesByPermanentIds(
            IEnumerable<KeyValuePair<string, PermanentIdTriplet>> permanentIdTriplets)
        {
            return SafeDocsDriveCall(
                (service, drive) =>
                {
                    // Assignment by indexer means a repeated key keeps the properties of its last
                    // occurrence instead of throwing.
                    var dictionary = new Dictionary<string, IFileForgeProperties>();

                    foreach (var kvp in permanentIdTriplets)
                    {
                        // Each entry goes through the public single-ID method, which runs its own
                        // SafeDocsDriveCall with a separate service and drive check, rather than
                        // using the service and drive passed to this lambda.
                        var properties = GetFileForgePropertiesByPermanentId(kvp.Value);

                        dictionary[kvp.Key] = properties;
                    }

                    return new ReadOnlyDictionary<string, IFileForgeProperties>(dictionary);
                });
        }

        private IFileForgeProperties GetFileForgePropertiesByPermanentId(
            IDesktopConnectorServiceAdapter service,
            IDriveAdapter drive,
            PermanentIdTriplet permanentIdTriplet)
        {
            // The single triplet is wrapped in a one-element collection so it can share the batch
            // path with the multi-ID lookup.
            var permanentIdsPropertiesList = GetFileForgePropertiesByPermanentIds(
                service,
                drive,
                new ReadOnlyCollection<PermanentIdTriplet>(new[] { permanentIdTriplet }));
            // Only the first result is used; an empty result list becomes
            // FileForgePropertiesNotFoundException.
            var properties = permanentIdsPropertiesList.FirstOrDefault();
            if (properties == null)
            {
                throw new FileForgePropertiesNotFoundException();
            }

            return properties;
        }

        private IReadOnlyCollection<IFileForgeProperties> GetFileForgePropertiesByPermanentIds(
            IDesktopConnectorServiceAdapter service,
            IDriveAdapter drive,
            IEnumerable<PermanentIdTriplet> permanentIdTriplets)
        {
            // Each triplet becomes a FilePermanentId built from account, project and model URN,
            // with the last argument null. The value is then wrapped and serialized without the
            // flag into a PermanentId paired with a fixed identifier string. That PermanentId is
            // serialized again with the flag set, producing the strings the service accepts.
            var filePermanentIds = permanentIdTriplets.Select(
                x =>
                {
                    return new FilePermanentId(
                        x.AccountId,
                        x.ProjectId,
                        x.ModelUrn,
                        null);
                });
            var permanentIdWrappers = filePermanentIds.Select(
                x =>
                {
                    return new PermanentIdWrapper(x);
                });
            var permanentIds = permanentIdWrappers.Select(
                x =>
                {
                    // The null-forgiving operator assumes Serialize never returns null here; the
                    // identifier string is the same for every triplet.
                    return new PermanentId(_serializer.Serialize(x, false)!, PermanentId.DesktopConnectorProviderId);
                });
            var permanentIdsEncoded = permanentIds.Select(
                x =>
                {
                    return _serializer.Serialize(x, true)!;
                });
            // The whole Select chain is deferred, so serialization runs only when the service
            // enumerates the encoded IDs.
            var results = service.GetItemsByPermanentIds(permanentIdsEncoded);
            // ToList evaluates every result, and so every property fetch, before SafeDocsDriveCall
            // disposes the service. Result order follows what the service returns.
            return results.Select(
                ilr =>
                {
                    return ProcessItemResult(service, drive, ilr);
                })
                .ToList();
        }

        /// <summary>
        /// Fetches all six required properties for one item in a single call and flattens the
        /// per-item values into one array for FileForgeProperties.
        /// </summary>
        private IFileForgeProperties GetModelPropertiesForItem(
            IDesktopConnectorServiceAdapter service,
            IItemAdapter item)
        {
            var ids = new[] { item.Id };
            var propertyValueAdapters = service.GetProperties(ids, RequiredPropDefIds)
                .Values.ToArray();
            return new FileForgeProperties(item, propertyValueAdapters);
        }

        private sealed partial class FileForgeProperties : IFileForgeProperties
        {
            /// <summary>
            /// Each value is read by definition ID, not by position, so the order of the array does
            /// not matter, but each ID must occur exactly once.
            /// </summary>
            public FileForgeProperties(IItemAdapter item, IPropertyValueAdapter[] propertyValueAdapters)
            {
                // The array passes through AssertModelProperties before any value is read.
                AssertModelProperties(propertyValueAdapters);
                // WorkspacePath becomes FullPath, which GetFileForgePropertiesByFilePaths uses as
                // the dictionary key.
                FullPath = item.WorkspacePath;
                ForgeHubId = GetModelPropertyAsString(propertyValueAdapters, ForgeHubIdKey);
                ForgeProjectId = GetModelPropertyAsString(propertyValueAdapters, ForgeProjectIdKey);
                ForgeItemId = GetModelPropertyAsString(propertyValueAdapters, ForgeItemIdKey);
                ForgeParentId = GetModelPropertyAsString(propertyValueAdapters, ForgeParentIdKey);
                ForgeVersionId = GetModelPropertyAsString(propertyValueAdapters, ForgeVersionIdKey);
                // Convert.ToInt64 accepts a boxed number or a numeric string. For example, "12"
                // gives 12, and a null value gives 0. A non-numeric string throws FormatException,
                // and the invariant culture keeps parsing independent of the machine locale.
                ForgeVersionNumber = Convert.ToInt64(
                    GetModelProperty(propertyValueAdapters, ForgeVersionNumberKey),
                    CultureInfo.InvariantCulture);
            }

            public string FullPath { get; }

            public string ForgeHubId { get; }

            public string ForgeItemId { get; }

            public string ForgeProjectId { get; }

            public string ForgeParentId { get; }

            public string ForgeVersionId { get; }

            public long ForgeVersionNumber { get; }

            private static object GetModelProperty(
                IEnumerable<IPropertyValueAdapter> propertyValueAdapters,
                string propertyDefinitionId)
            {
                // Single throws InvalidOperationException when the definition is absent or present
                // more than once, so duplicates are rejected rather than one being picked.
                var pv = propertyValueAdapters.Single(pv => pv.PropertyDefinitionId == propertyDefinitionId);
                return pv.Value;
            }

            /// <summary>
            /// Public so GetRootForProject can read single properties from its own narrower
            /// requests.
            /// </summary>
            public static string GetModelPropertyAsString(
                IEnumerable<IPropertyValueAdapter> propertyValueAdapters,
                string propertyDefinitionId)
            {
                var value = GetModelProperty(propertyValueAdapters, propertyDefinitionId);
                var valueAsString = value.ToString();
                // ToString on object may return null; that case is reported as
                // DesktopConnectorFacadeUnexpectedPropertiesException instead of passing a null
                // on.
                if (valueAsString == null)
                {
                    throw new DesktopConnectorFacadeUnexpectedPropertiesException();
                }

                return valueAsString;
            }
        }

        /// <summary>
        /// Validates the environment before every operation and runs fn inside the same try block,
        /// so API exceptions from fn are translated too. The service is disposed when this method
        /// returns.
        /// </summary>
        private T SafeDocsDriveCall<T>(Func<IDesktopConnectorServiceAdapter, IDriveAdapter, T> fn)
        {
            using var service = _desktopConnectorServiceFactory.Factory();
            try
            {
                var drives = service.GetDrives();
                // No matching drive gives DesktopConnectorFacadeNoDriveException; two drives of
                // this type make SingleOrDefault throw InvalidOperationException, which none of
                // the catch clauses below handle.
                var drive = drives.SingleOrDefault(x => x.DriveType == Bim360DocsDrive);
                if (drive == null)
                {
                    throw new DesktopConnectorFacadeNoDriveException();
                }

                var propDefs = service.GetPropertyDefinitions(drive.Id);

                // Fails when at least one required ID is absent from the drive's definitions. For
                // example, a drive defining five of the six but not ForgeVersionNumber throws here
                // before fn runs.
                if (RequiredPropDefIds.Any(
                        rPdId =>
                        {
                            return propDefs.All(pd => pd.Id != rPdId);
                        }))
                {
                    throw new DesktopConnectorFacadeDriveNoPropDefsException();
                }

                // The facade's own exceptions thrown inside fn derive from
                // DesktopConnectorFacadeException, not ApiException, so they pass through the
                // catch clauses unchanged.
                return fn(service, drive);
            }
            catch (ApiExpectedException e)
            {
                // Each client exception is wrapped in the matching facade exception, with the
                // original kept as the inner exception.
                throw new DesktopConnectorFacadeApiRequiresUpdateException(e);
            }
            catch (DesktopConnectorNotInstalledException e)
            {
                throw new DesktopConnectorFacadeNotInstalledException(e);
            }
            catch (DesktopConnectorNotRunningException e)
            {
                throw new DesktopConnectorFacadeNotRunningException(e);
            }
            catch (DesktopConnectorForcedUpdateException e)
            {
                throw new DesktopConnectorFacadeForcedUpdateException(e);
            }
            catch (DesktopConnectorRequiresUpdateException e)
            {
                throw new DesktopConnectorFacadeRequiresUpdateException(e);
            }
            catch (ApiException e)
            {
                // ApiException is caught last, so any exception that also matches a more specific
                // clause above gets that clause's translation.
                throw new DesktopConnectorFacadeOtherErrorException(e);
            }
        }

        private IFileForgeProperties ProcessItemResult(
            IDesktopConnectorServiceAdapter service,
            IDriveAdapter drive,
            IWorkspacePathToItemResultAdapter itemLookupResult)
        {
            // Both overloads reduce their different lookup result types to a Result plus a
            // deferred accessor, so the item is read only when the result is Success.
            return ProcessItemResult(service, drive, itemLookupResult.Result, () =>
            {
                return itemLookupResult.Item;
            });
        }

        private IFileForgeProperties ProcessItemResult(
            IDesktopConnectorServiceAdapter service,
            IDriveAdapter drive,
            IPermanentIdToItemResultAdapter itemLookupResult)
        {
            return ProcessItemResult(service, drive, itemLookupResult.Result, () =>
            {
                return itemLookupResult.Item;
            });
        }

        private IFileForgeProperties ProcessItemResult(
            IDesktopConnectorServiceAdapter service,
            IDriveAdapter drive,
            Result result,
            Func<IItemAdapter> itemAccessor)
        {
            switch (result)
            {
                case Result.Success:
                {
                    // A found item counts only if it belongs to the docs drive selected by
                    // SafeDocsDriveCall and is on the server; an item on another drive or held
                    // only locally gives DesktopConnectorFacadeNotFoundException.
                    var item = itemAccessor();
                    if (item.DriveId == drive.Id && item.IsOnServer)
                    {
                        return GetModelPropertiesForItem(service, item);
                    }

                    throw new DesktopConnectorFacadeNotFoundException();
                }
                case Result.DriveNotFound:
                    throw new DesktopConnectorFacadeNoDriveException();
                // ItemNotFound and a found item that fails the drive or server check throw the same
                // exception.
                case Result.ItemNotFound:
                    throw new DesktopConnectorFacadeNotFoundException();
                case Result.NotLoggedIn:
                    throw new DesktopConnectorFacadeNotLoggedInException();
            }

            // Any Result value not listed above falls through to
            // DesktopConnectorFacadeOtherErrorException, which has no inner exception.
            throw new DesktopConnectorFacadeOtherErrorException();
        }
    }

    /// <summary>
    /// Generic exception class. All exceptions thrown are subclasses of this class.
    /// </summary>
    [Serializable]
    public class DesktopConnectorFacadeException : Exception
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message">The exception message.</param>
        protected DesktopConnectorFacadeException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message">The exception message.</param>
        /// <param name="inner">The exception this instance wraps.</param>
        protected DesktopConnectorFacadeException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="serializationInfo">A SerializationInfo.</param>
        /// <param name="streamingContext">A StreamingContext.</param>
        [ExcludeFromCodeCoverage]
        [Obsolete(DiagnosticId = "SYSLIB0051")]
        protected DesktopConnectorFacadeException(
            System.Runtime.Serialization.SerializationInfo serializationInfo,
            System.Runtime.Serialization.StreamingContext streamingContext)
            : base(serializationInfo, streamingContext)
        {
        }
    }

    /// <summary>
    /// Thrown when the Desktop Connector API in use requires an update.
    /// </summary>
    [Serializable]
    [ExcludeFromCodeCoverage]
    public class DesktopConnectorFacadeApiRequiresUpdateException : DesktopConnectorFacadeException
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public DesktopConnectorFacadeApiRequiresUpdateException()
            : base(FacadeResources.DesktopConnectorApiRequiresUpdate)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="inner">The exception this instance wraps.</param>
        public DesktopConnectorFacadeApiRequiresUpdateException(Exception inner)
            : base(FacadeResources.DesktopConnectorApiRequiresUpdate, inner)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="serializationInfo">A SerializationInfo.</param>
        /// <param name="streamingContext">A StreamingContext.</param>
        [Obsolete(DiagnosticId = "SYSLIB0051")]
        protected DesktopConnectorFacadeApiRequiresUpdateException(
            System.Runtime.Serialization.SerializationInfo serializationInfo,
            System.Runtime.Serialization.StreamingContext streamingContext)
            : base(serializationInfo, streamingContext)
        {
        }
    }

    /// <summary>
    /// Thrown when the drive lacks the required property definitions.
    /// </summary>
    [Serializable]
    [ExcludeFromCodeCoverage]
    public class DesktopConnectorFacadeDriveNoPropDefsException : DesktopConnectorFacadeException
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public DesktopConnectorFacadeDriveNoPropDefsException()
            : base(FacadeResources.DesktopConnectorDriveNoPropDefs)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="inner">The exception this instance wraps.</param>
        public DesktopConnectorFacadeDriveNoPropDefsException(Exception inner)
            : base(FacadeResources.DesktopConnectorDriveNoPropDefs, inner)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="serializationInfo">A SerializationInfo.</param>
        /// <param name="streamingContext">A StreamingContext.</param>
        [Obsolete(DiagnosticId = "SYSLIB0051")]
        protected DesktopConnectorFacadeDriveNoPropDefsException(
            System.Runtime.Serialization.SerializationInfo serializationInfo,
            System.Runtime.Serialization.StreamingContext streamingContext)
            : base(serializationInfo, streamingContext)
        {
        }
    }
}
