/*
 * Wraps one generated WCF client for the desktop connector so that each pass-through operation
 * runs inside PreOperation, DisposeOperationScope and PostOperation. The constructor registers
 * DesktopConnectorService_OperationUsing, which opens an OperationContextScope on the client's
 * channel and adds a process-id header plus AltProcName and InternalSource headers. It also
 * attaches DesktopConnectorService_PostOperation, which turns a failed call into one of this
 * library's exceptions. That translation checks, in order, a missing install, declared faults and
 * a contract mismatch, then probes the information and API endpoints and compares versions, before
 * falling back to a plain ApiException. Async methods close the scope before awaiting, and Dispose
 * detaches the callback before disposing the client.
 */
namespace Autodesk.DesktopConnector.API.ProxyService
{
    using Autodesk.DesktopConnector.API.Utils;
    using ExtensionMethods;
    using Microsoft.Win32;
    using Proxies;
    using System;
    using System.ServiceModel;
    using System.Threading.Tasks;
    using InfoProxies;
    using ExecutionContext = Proxies.ExecutionContext;
    using CometFault = Proxies.CometFault;
    using ProviderFault = Proxies.ProviderFault;

    /// <summary>
    /// Implements IDesktopConnectorService itself while holding a generated client for the same
    /// contract, so callers get the same operations with headers, scope handling and exception
    /// translation added; the generic arguments tie the base-class event args to this client and
    /// contract type.
    /// </summary>
    internal sealed class DesktopConnectorService : WcfClientBase<DesktopConnectorServiceClient, IDesktopConnectorService>,
        IDesktopConnectorService, IDisposable
    {
        /// <summary>
        /// The one client every pass-through method uses, created once in the constructor and
        /// disposed in Dispose; nothing in this class replaces it, so all calls on an instance
        /// share it.
        /// </summary>
        private readonly DesktopConnectorServiceClient _proxy;
        /// <summary>
        /// Undo action returned by RegisterOperationUsing; Dispose invokes it so the
        /// operation-using callback is no longer attached once the client is gone.
        /// </summary>
        private readonly Action _deRegisterUsing;

        private const int MaxPath = 260;

        /// <summary>
        /// Read anew on each call and sent as the AltProcName header, so a change takes effect on
        /// the next operation; it is passed along whether or not it has been set.
        /// </summary>
        public string AlternateProcessName { get; set; }

        /// <summary>
        /// When it has a value, the operation-using callback sends this id instead of calling the
        /// default process-id helper; the setter is internal, so only code in this assembly can
        /// choose it.
        /// </summary>
        public int? AlternateProcessId { get; internal set; }

        /// <summary>
        /// Sent as the InternalSource header on every call, read at call time in the same way as
        /// AlternateProcessName.
        /// </summary>
        internal string InternalSource { get; set; }

        /// <summary>
        /// Header names passed to AddMessageHeaderToCurrentOperationContext by the two helpers
        /// below; changing either changes the name the header carries on the wire.
        /// </summary>
        private const string AlternateProcessMessageHeaderKey = "AltProcName";
        private const string InternalSourceMessageHeaderKey = "InternalSource";

        public DesktopConnectorService()
        {
            // Created before the event hooks so the client exists by the time any operation runs;
            // GetProxy hands out this same instance for every call.
            _proxy = DesktopConnectorServiceClient.CreateInstance();

            // Hooks the failure translator; it acts only when the post-operation event args carry
            // an exception.
            OnPostOperation += DesktopConnectorService_PostOperation;

            // Keeps the deregistration delegate so Dispose can detach this callback; the callback
            // is what opens the per-call OperationContextScope and adds the headers.
            _deRegisterUsing = this.RegisterOperationUsing(DesktopConnectorService_OperationUsing);
        }

        public void Dispose()
        {
            // Detaches the callback before disposing the client, so the callback is no longer
            // registered against a client that has already been disposed.
            _deRegisterUsing();

            ((IDisposable)_proxy).Dispose();
        }

        #region IDisposable

        /// <summary>
        /// Builds the per-call WCF context and returns the opened OperationContextScope, which the
        /// caller then owns and must dispose; each call carries exactly one process-id header plus
        /// the AltProcName and InternalSource headers.
        /// </summary>
        private IDisposable DesktopConnectorService_OperationUsing(WcfClientOperationPreEventArgs<DesktopConnectorServiceClient, IDesktopConnectorService> preEventArgs)
        {
            // Creating the scope makes its context the current OperationContext, which the header
            // helpers below write into; adding headers before this line would target whatever
            // context was current before, not this call's.
            var operationContextScope = new OperationContextScope(preEventArgs.Proxy.InnerChannel);

            // Either the set alternate id or the default helper's header is added, never both; for
            // example AlternateProcessId = 4120 sends 4120, while null falls back to
            // AddProccesIdMessageHeaderToCurrentOperationContext.
            if (AlternateProcessId.HasValue)
            {
                ServiceModelExtensions.AddAlternateProccesIdMessageHeaderToCurrentOperationContext(AlternateProcessId);
            }
            else
            {
                ServiceModelExtensions.AddProccesIdMessageHeaderToCurrentOperationContext();
            }

            // These two run on every call regardless of the branch above, passing the property
            // values as they stand at this moment, null included.
            AddAlternateProcessMessageHeaderToCurrentOperationContext();
            AddInternalSourceMessageHeaderToCurrentOperationContext();

            return operationContextScope;
        }

        private void AddAlternateProcessMessageHeaderToCurrentOperationContext()
        {
            ServiceModelExtensions.AddMessageHeaderToCurrentOperationContext(AlternateProcessMessageHeaderKey, AlternateProcessName);
        }

        private void AddInternalSourceMessageHeaderToCurrentOperationContext()
        {
            ServiceModelExtensions.AddMessageHeaderToCurrentOperationContext(InternalSourceMessageHeaderKey, InternalSource);
        }

        /// <summary>
        /// Runs after an operation finishes; with no exception it returns and the call's result
        /// stands. With one, each ThrowIf helper either throws its own exception or returns, so the
        /// first check that matches wins and the final line throws an ApiException when none
        /// matched.
        /// </summary>
        private void DesktopConnectorService_PostOperation(object sender, WcfClientOperationPostEventArgs<DesktopConnectorServiceClient, IDesktopConnectorService> postEventArgs)
        {
            var exception = postEventArgs.OperationException;

            if (exception != null)
            {
                // The install check runs first so that an unreachable endpoint on a machine whose
                // install identity does not match is reported as not installed before the endpoint
                // probes in ThrowIfProductNotAvailable are reached.
                ThrowIfProductNotInstalled(exception);
                // Declared faults come before the contract check, so a FaultException carrying
                // CometFault or ProviderFault is mapped from its detail rather than treated as a
                // generic failure.
                ThrowIfFault(exception);
                ThrowIfContractMismatch(exception);
                // Only reached when none of the earlier checks threw; it opens its own clients to
                // probe the service and can throw a more specific exception, or return and let the
                // generic wrap below run.
                ThrowIfProductNotAvailable(exception);

                // Fallback that keeps the original message and chains the original exception as
                // the inner exception.
                throw new ApiException(exception.Message, exception);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// No per-call client creation: every operation reuses _proxy, the single client created in
        /// the constructor.
        /// </summary>
        private DesktopConnectorServiceClient GetProxy()
        {
            return _proxy;
        }

        /// <summary>
        /// Maps WCF declared faults to library exceptions by reading the fault detail; for any
        /// other exception type it returns without throwing, leaving later checks to handle it. A
        /// detail counts as an expected error only when both its error code and its error source
        /// are non-empty.
        /// </summary>
        private static void ThrowIfFault(Exception ex)
        {
            // First, towards generic declared faults.
            var fex = ex as FaultException<CometFault>;

            if (fex != null)
            {
                var fault = fex.Detail;

                // Both values must be present for the expected-error path; for example code "X"
                // with an empty source falls through to the plain ApiException below.
                var errorCode = fault.ExpectedErrorCode;
                var errorSource = fault.ExpectedErrorSource;

                if (!String.IsNullOrEmpty(errorCode) && !String.IsNullOrEmpty(errorSource))
                {
                    // A minor-version mismatch reported by the service becomes a requires-update
                    // exception instead of a general expected error; the comparison ignores case,
                    // so "unsupportedminorversion" matches too.
                    if (errorCode.Equals("UnsupportedMinorVersion", StringComparison.OrdinalIgnoreCase))
                    {
                        throw new DesktopConnectorRequiresUpdateException();
                    }

                    // Carries the fault's details, source and code, keeps the original
                    // FaultException as the inner exception, and copies the fault's help link onto
                    // the new exception.
                    throw new ApiExpectedException(fault.Details, errorSource, errorCode, ex) { HelpLink = fault.HelpLink };
                }

                // Used when the code or the source is missing; only the details text is kept and
                // no inner exception is attached.
                throw new ApiException(fault.Details);
            }

            // Second, towards ProviderFault.
            var pfex = ex as FaultException<ProviderFault>;

            if (pfex != null)
            {
                // Same rule as for CometFault: the HTTP and expected-error paths need both code
                // and source, and otherwise the reason text is wrapped in an ApiException below.
                if (!String.IsNullOrEmpty(pfex.Detail.ExpectedErrorCode) && !String.IsNullOrEmpty(pfex.Detail.ExpectedErrorSource))
                {
                    var helpLink = pfex.Detail.HelpLink;

                    // Either of the two HTTP sources, compared without case, selects
                    // HttpException; any other source with a code becomes an ApiExpectedException,
                    // and both carry the same help link and the original exception.
                    if (pfex.Detail.ExpectedErrorSource.Equals("Common.HttpResponse", StringComparison.OrdinalIgnoreCase) || pfex.Detail.ExpectedErrorSource.Equals("Common.HttpRequest", StringComparison.OrdinalIgnoreCase))
                    {
                        throw new HttpException(pfex.Detail.Reason, pfex.Detail.ExpectedErrorSource, pfex.Detail.ExpectedErrorCode, ex) { HelpLink = helpLink };
                    }

                    throw new ApiExpectedException(pfex.Detail.Reason, pfex.Detail.ExpectedErrorSource, pfex.Detail.ExpectedErrorCode, ex) { HelpLink = helpLink };
                }

                // Unlike the CometFault branch, the original exception is chained here as the
                // inner exception.
                throw new ApiException(pfex.Detail.Reason, ex);
            }
        }

        /// <summary>
        /// ActionNotSupportedException is raised by WCF when the receiving side has no operation
        /// for the requested action, and it is reported as the service requiring an update; any
        /// other type returns silently.
        /// </summary>
        private static void ThrowIfContractMismatch(Exception ex)
        {
            if (ex is ActionNotSupportedException)
            {
                throw new DesktopConnectorRequiresUpdateException();
            }
        }

        /// <summary>
        /// Throws only when the endpoint could not be reached and the install identity read back is
        /// missing or differs, compared without case, from the fixed identity below; a reachable
        /// but failing service, or a matching identity, makes it return.
        /// </summary>
        private static void ThrowIfProductNotInstalled(Exception ex)
        {
            if (IsEndpointNotFound(ex))
            {
                // Check the registry to check if Comet is installed at all. It it isn't, then throw the appropriate
                // exception.

                var installIdentity = GetInstallIdentityFromRegistry();
                // A null identity, from an absent key or value, and any other non-matching value
                // both count as not installed.
                if (installIdentity == null || !installIdentity.Equals("{3118A978-96B3-4787-B7A5-6F883148AE9B}", StringComparison.OrdinalIgnoreCase))
                {
                    throw new DesktopConnectorNotInstalledException();
                }
            }
        }

        /// <summary>
        /// Over HTTP, nothing listening at the address shows as a refused connection rather than as EndpointNotFoundException.
        /// </summary>
        private static bool IsEndpointNotFound(Exception ex)
        {
            // An EndpointNotFoundException matches directly; otherwise a CommunicationException
            // counts only when its innermost exception, from GetBaseException, is a
            // SocketException whose code is ConnectionRefused, so other socket errors such as a
            // timeout do not match.
            return ex is EndpointNotFoundException
                || (ex is CommunicationException && ex.GetBaseException() is System.Net.Sockets.SocketException { SocketErrorCode: System.Net.Sockets.SocketError.ConnectionRefused });
        }

        /// <summary>
        /// Returns the install identity string or null; ThrowIfProductNotInstalled compares it with
        /// a fixed identity, and being internal it can also be called from elsewhere in the
        /// assembly.
        /// </summary>
        internal static string GetInstallIdentityFromRegistry()
        {
            // Off Windows the registry is not consulted: a non-null ServiceAddress.Configured
            // yields the same fixed identity ThrowIfProductNotInstalled expects, so that check
            // passes, while a null one yields null and reports not installed.
            if (!OperatingSystem.IsWindows())
            {
                // No registry here: the service counts as installed where its address is set.
                return ServiceAddress.Configured == null ? null : "{3118A978-96B3-4787-B7A5-6F883148AE9B}";
            }

            // Picks the 64-bit registry view on a 64-bit OS so the key is read from the native
            // view even when this process runs as 32-bit; on a 32-bit OS the 32-bit view is used,
            // and both keys are disposed when their blocks end.
            using (var baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32))
            {
                using (var subKey = baseKey?.OpenSubKey(@"Software\Autodesk\Comet"))
                {
                    // Each step is null-conditional, so a missing subkey or value returns null
                    // instead of throwing; a non-string value is turned into text with ToString.
                    return subKey?.GetValue("InstallIdentity")?.ToString();
                }
            }
        }

        /// <summary>
        /// Version of this API used only in the availability probe, where it is compared with the
        /// service's MinimumVersion and CurrentVersion when the API endpoint cannot be found.
        /// </summary>
        private static int ApiVersionNumber => 7;

        public static int ApiMinorVersionNumber => 9;

        /// <summary>
        /// Last specific check before the generic wrap: it probes the service's information
        /// endpoint, then the API endpoint, to explain why the original call failed. It throws a
        /// converted exception when it finds a cause, throws an ApiException wrapping
        /// originalException when a probe fails in another way, and returns without throwing when
        /// both probes succeed.
        /// </summary>
        private static void ThrowIfProductNotAvailable(Exception originalException)
        {
            Exception convertedException = null;

            // Uses fresh clients of its own, each with its own process-id scope, rather than
            // _proxy; creating them sits outside the try, so a failure there leaves the method
            // without being converted.
            using (var infoClient = AutodeskDriveInformationServiceClient.CreateInstance())
            using (infoClient.GetOperationContextScopeWithProcessIdHeader())
            {
                // Any exception inside this try, including the rethrow from the version check,
                // ends in the catch below and is replaced by an ApiException built from the
                // original failure, not from the probe's own error.
                try
                {
                    AutodeskDriveServiceInformation serviceInformation = null;

                    try
                    {
                        // If the information endpoint answers, its running state tells whether a
                        // forced update is under way; any other state leaves convertedException
                        // null.
                        serviceInformation = infoClient.Discover();

                        if (serviceInformation.RunningState == RunningState.ForcedUpdate)
                        {
                            convertedException = new DesktopConnectorForcedUpdateException();
                        }
                    }
                    catch (Exception ex) when (IsEndpointNotFound(ex))
                    {
                        // An unreachable information endpoint, by the same test the install check
                        // uses, is reported as not running; serviceInformation stays null, so the
                        // API probe below is skipped.
                        convertedException = new DesktopConnectorNotRunningException();
                    }

                    // The API probe runs only when the information endpoint answered and reported
                    // no forced update.
                    if (convertedException == null && serviceInformation != null)
                    {
                        using (var apiClient = DesktopConnectorServiceClient.CreateInstance())
                        using (apiClient.GetOperationContextScopeWithProcessIdHeader())
                        {
                            try
                            {
                                // A successful API Discover leaves convertedException null, so the
                                // method returns and the post-operation handler throws its generic
                                // ApiException.
                                apiClient.Discover();
                            }
                            catch (EndpointNotFoundException)
                            {
                                // Only an EndpointNotFoundException starts the version comparison.
                                // With ApiVersionNumber 7: MinimumVersion 8 gives the
                                // API-requires-update exception, CurrentVersion 6 gives the
                                // requires-update exception, and MinimumVersion 5 with
                                // CurrentVersion 9 falls to the rethrow.
                                var apiVersion = ApiVersionNumber;

                                if (apiVersion < serviceInformation.MinimumVersion)
                                {
                                    convertedException = new DesktopConnectorApiRequiresUpdateException();
                                }
                                else if (apiVersion > serviceInformation.CurrentVersion)
                                {
                                    convertedException = new DesktopConnectorRequiresUpdateException();
                                }
                                else
                                {
                                    // The versions fit, so no version explanation applies;
                                    // rethrowing sends control to the outer catch, which wraps the
                                    // original exception.
                                    throw;
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // The message and inner exception come from the operation that failed, not
                    // from the probe that threw.
                    convertedException = new ApiException(originalException.Message, originalException);
                }

                if (convertedException != null)
                {
                    // Thrown inside the using blocks, so the information client and its scope are
                    // disposed as the exception propagates.
                    throw convertedException;
                }
            }
        }

        #endregion

        #region IDesktopConnectorService pass-through methods

        /// <summary>
        /// Pass-through pattern shared by each method below: fetch the shared client, run
        /// PreOperation to get the per-call event args, make the call, and in finally dispose the
        /// operation scope and run PostOperation with whatever exception was captured.
        /// </summary>
        public void Discover()
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            // Stays null on success; the post-operation handler treats a null exception as a
            // successful call and does nothing.
            Exception exception = null;

            try
            {
                proxy.Discover();
            }
            catch (Exception ex)
            {
                // The exception is recorded for PostOperation and then rethrown; the bare throw
                // keeps the original stack trace.
                exception = ex;
                throw;
            }
            finally
            {
                // The scope is closed before PostOperation runs, so the failure translation,
                // including the probe clients it opens, happens outside this call's
                // OperationContextScope.
                this.DisposeOperationScope(preEventArgs);
                // Runs on success and failure alike; if it throws, that exception replaces the one
                // rethrown from the catch block as control leaves finally.
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Async form of the pattern: an OperationContextScope must be disposed on the thread that
        /// opened it, so it is disposed right after the client call hands back its task and before
        /// the await, whose continuation may resume on another thread because of
        /// ConfigureAwait(false).
        /// </summary>
        public async Task DiscoverAsync()
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                // The call is started while the scope is still current, so the request is built
                // with the headers this call's scope holds.
                var task = proxy.DiscoverAsync();
                this.DisposeOperationScope(preEventArgs);
                await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                // This second dispose covers the path where the client call throws before the
                // first dispose is reached; PostOperation runs only after the await has completed
                // or the call has failed, on whatever thread is running at that point.
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Same framing as Discover for a call with no arguments and no result; on failure the
        /// caller gets whatever PostOperation throws, or the original exception if PostOperation
        /// throws nothing.
        /// </summary>
        public void Exit()
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                proxy.Exit();
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// The returned task completes only after PostOperation has run, so an awaiting caller sees
        /// the translated exception rather than the raw WCF one whenever translation throws.
        /// </summary>
        public async Task ExitAsync()
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                var task = proxy.ExitAsync();
                this.DisposeOperationScope(preEventArgs);
                await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// ExecutionContext in these signatures is the Proxies type aliased at the top of the file,
        /// not System.Threading.ExecutionContext; it is forwarded to the client untouched, and the
        /// returned array is handed back as the client produced it.
        /// </summary>
        public DataSourceInstance[] GetDataSources(ExecutionContext executionContext)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                return proxy.GetDataSources(executionContext);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// The awaited array is returned only after the finally block has run, so the caller never
        /// receives the result before the scope is closed and PostOperation has completed.
        /// </summary>
        public async Task<DataSourceInstance[]> GetDataSourcesAsync(ExecutionContext executionContext)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                var task = proxy.GetDataSourcesAsync(executionContext);
                this.DisposeOperationScope(preEventArgs);
                return await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Forwards the parent container id and child options unchanged; no null check is made
        /// here, so a null argument reaches the client as is.
        /// </summary>
        public Item[] GetChildren(ExecutionContext executionContext, ItemId parentContainerId, ChildOptions childOptions)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                return proxy.GetChildren(executionContext, parentContainerId, childOptions);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// The task is created under the scope, the scope is released on the calling thread, and
        /// only then are the children awaited and returned.
        /// </summary>
        public async Task<Item[]> GetChildrenAsync(ExecutionContext executionContext, ItemId parentContainerId, ChildOptions childOptions)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                var task = proxy.GetChildrenAsync(executionContext, parentContainerId, childOptions);
                this.DisposeOperationScope(preEventArgs);
                return await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Takes its execution context under the name context; it and the data-source Guid are
        /// passed straight through without validation.
        /// </summary>
        public PropertyDefinition[] GetAvailablePropertyDefinitions(ExecutionContext context, Guid dataSourceInstanceId)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                return proxy.GetAvailablePropertyDefinitions(context, dataSourceInstanceId);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Awaited counterpart of GetAvailablePropertyDefinitions; the scope is released before the
        /// await on the normal path and again in finally, which is the only release when starting
        /// the call throws.
        /// </summary>
        public async Task<PropertyDefinition[]> GetAvailablePropertyDefinitionsAsync(ExecutionContext context, Guid dataSourceInstanceId)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                var task = proxy.GetAvailablePropertyDefinitionsAsync(context, dataSourceInstanceId);
                this.DisposeOperationScope(preEventArgs);
                return await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Same framing as GetAvailablePropertyDefinitions with the parameter named
        /// executionContext; the array returned by the client is returned directly without
        /// filtering.
        /// </summary>
        public PropertyDefinition[] GetDefaultActivePropertyDefinitions(ExecutionContext executionContext, Guid dataSourceInstanceId)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                return proxy.GetDefaultActivePropertyDefinitions(executionContext, dataSourceInstanceId);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// If starting the client call throws, the first DisposeOperationScope is skipped and the
        /// one in finally closes the scope instead, still before PostOperation.
        /// </summary>
        public async Task<PropertyDefinition[]> GetDefaultActivePropertyDefinitionsAsync(ExecutionContext executionContext, Guid dataSourceInstanceId)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                var task = proxy.GetDefaultActivePropertyDefinitionsAsync(executionContext, dataSourceInstanceId);
                this.DisposeOperationScope(preEventArgs);
                return await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Forwards both id arrays and the settings object together in one call; nothing here
        /// checks their lengths or nulls or pairs item ids with property definition ids.
        /// </summary>
        public PropertyValues GetProperties(ExecutionContext executionContext, ItemId[] itemIds, string[] propertyDefinitionIds, PropertySettings settings)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                return proxy.GetProperties(executionContext, itemIds, propertyDefinitionIds, settings);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// The PropertyValues result reaches the caller only after PostOperation completes; on
        /// failure the caller's await throws whatever exception leaves the finally block.
        /// </summary>
        public async Task<PropertyValues> GetPropertiesAsync(ExecutionContext executionContext, ItemId[] itemIds, string[] propertyDefinitionIds, PropertySettings settings)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                var task = proxy.GetPropertiesAsync(executionContext, itemIds, propertyDefinitionIds, settings);
                this.DisposeOperationScope(preEventArgs);
                return await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Sends the data-source id and path strings unchanged; the paths are not normalised,
        /// trimmed or length-checked in this method.
        /// </summary>
        public Item[] GetItemsByPaths(ExecutionContext executionContext, Guid dataSourceInstanceId, string[] paths)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                return proxy.GetItemsByPaths(executionContext, dataSourceInstanceId, paths);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Async path lookup with the same scope release before the await; the path strings reach
        /// the client exactly as supplied.
        /// </summary>
        public async Task<Item[]> GetItemsByPathsAsync(ExecutionContext executionContext, Guid dataSourceInstanceId, string[] paths)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                var task = proxy.GetItemsByPathsAsync(executionContext, dataSourceInstanceId, paths);
                this.DisposeOperationScope(preEventArgs);
                return await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Permanent id strings are forwarded verbatim; an empty array is passed through, and
        /// whatever the client returns for it comes back unchanged.
        /// </summary>
        public ItemWithPermanentId[] GetItemsByPermanentIds(ExecutionContext executionContext, string[] permanentIds)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                return proxy.GetItemsByPermanentIds(executionContext, permanentIds);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Awaited counterpart of GetItemsByPermanentIds; the caller gets the result only once the
        /// post-operation step has run without throwing.
        /// </summary>
        public async Task<ItemWithPermanentId[]> GetItemsByPermanentIdsAsync(ExecutionContext executionContext, string[] permanentIds)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                var task = proxy.GetItemsByPermanentIdsAsync(executionContext, permanentIds);
                this.DisposeOperationScope(preEventArgs);
                return await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// ItemId values go in and ItemIdWithPermanentId values come out, with no local mapping
        /// between the two; the client's array is returned as is.
        /// </summary>
        public ItemIdWithPermanentId[] GetPermanentIds(ExecutionContext executionContext, ItemId[] itemIds)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                return proxy.GetPermanentIds(executionContext, itemIds);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// The catch records failures both from the synchronous start of the call and from the
        /// awaited task, and either one reaches PostOperation.
        /// </summary>
        public async Task<ItemIdWithPermanentId[]> GetPermanentIdsAsync(ExecutionContext executionContext, ItemId[] itemIds)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                var task = proxy.GetPermanentIdsAsync(executionContext, itemIds);
                this.DisposeOperationScope(preEventArgs);
                return await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// The full path strings are forwarded as the single lookup argument along with the
        /// context; unlike GetItemsByPaths there is no data-source id here.
        /// </summary>
        public ItemWithWorkspace[] GetItemsByWorkspacePaths(ExecutionContext executionContext, string[] fullPathToWorkspaceItem)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                return proxy.GetItemsByWorkspacePaths(executionContext, fullPathToWorkspaceItem);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Because of ConfigureAwait(false), the code after the await, including the finally block,
        /// need not return to the caller's synchronization context.
        /// </summary>
        public async Task<ItemWithWorkspace[]> GetItemsByWorkspacePathsAsync(ExecutionContext executionContext, string[] fullPathToWorkspaceItem)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                var task = proxy.GetItemsByWorkspacePathsAsync(executionContext, fullPathToWorkspaceItem);
                this.DisposeOperationScope(preEventArgs);
                return await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Void operation: with no result value, returning normally is the only sign of success;
        /// the item id array is sent as given.
        /// </summary>
        public void SyncOnNextOpen(ExecutionContext executionContext, ItemId[] itemsIdsToSync)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                proxy.SyncOnNextOpen(executionContext, itemsIdsToSync);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Task-returning counterpart of SyncOnNextOpen; awaiting the task is the only way a caller
        /// observes a translated failure.
        /// </summary>
        public async Task SyncOnNextOpenAsync(ExecutionContext executionContext, ItemId[] itemsIdsToSync)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                var task = proxy.SyncOnNextOpenAsync(executionContext, itemsIdsToSync);
                this.DisposeOperationScope(preEventArgs);
                await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Unlike SyncOnNextOpen, the client returns a CommandResult, which is passed back without
        /// inspection, so only a thrown exception goes through the translation in PostOperation.
        /// </summary>
        public CommandResult SyncFiles(ExecutionContext executionContext, ItemId[] itemIds)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                return proxy.SyncFiles(executionContext, itemIds);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Async version returning the same CommandResult after the scope has been released and
        /// PostOperation has run.
        /// </summary>
        public async Task<CommandResult> SyncFilesAsync(ExecutionContext executionContext, ItemId[] itemIds)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                var task = proxy.SyncFilesAsync(executionContext, itemIds);
                this.DisposeOperationScope(preEventArgs);
                return await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Sends the command context alongside the execution context and returns the command array
        /// as received from the client.
        /// </summary>
        public Command[] GetCommands(ExecutionContext executionContext, CommandContext commandContext)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                return proxy.GetCommands(executionContext, commandContext);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Both context objects are handed to the client before the await, while this call's scope
        /// is still open.
        /// </summary>
        public async Task<Command[]> GetCommandsAsync(ExecutionContext executionContext, CommandContext commandContext)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                var task = proxy.GetCommandsAsync(executionContext, commandContext);
                this.DisposeOperationScope(preEventArgs);
                return await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Same argument pair as GetCommands but a separate client operation; both use the shared
        /// client and the same per-call headers.
        /// </summary>
        public Command[] GetRootNodeCommands(ExecutionContext executionContext, CommandContext commandContext)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                return proxy.GetRootNodeCommands(executionContext, commandContext);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Awaited variant of GetRootNodeCommands with the usual scope release before the await and
        /// PostOperation after it.
        /// </summary>
        public async Task<Command[]> GetRootNodeCommandsAsync(ExecutionContext executionContext, CommandContext commandContext)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                var task = proxy.GetRootNodeCommandsAsync(executionContext, commandContext);
                this.DisposeOperationScope(preEventArgs);
                return await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Forwards the Command object together with both contexts and returns the client's
        /// CommandResult; nothing here checks where the command came from.
        /// </summary>
        public CommandResult ExecuteCommand(ExecutionContext executionContext, Command command, CommandContext commandContext)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                return proxy.ExecuteCommand(executionContext, command, commandContext);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// If the awaited task faults, the exception is captured, PostOperation runs, and the
        /// caller sees whatever exception leaves finally.
        /// </summary>
        public async Task<CommandResult> ExecuteCommandAsync(ExecutionContext executionContext, Command command, CommandContext commandContext)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                var task = proxy.ExecuteCommandAsync(executionContext, command, commandContext);
                this.DisposeOperationScope(preEventArgs);
                return await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Passes the allowed DropEffect, the clipboard data and the target item, and returns the
        /// DropEffect the client reports; no local combination with allowedDropEffect is done.
        /// </summary>
        public DropEffect CanDropFilesOnContainer(ExecutionContext executionContext, DropEffect allowedDropEffect, ClipboardDataObject clipboardData, ItemId itemId)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                return proxy.CanDropFilesOnContainer(executionContext, allowedDropEffect, clipboardData, itemId);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Async counterpart of CanDropFilesOnContainer; the DropEffect is returned only after the
        /// post-operation step has finished.
        /// </summary>
        public async Task<DropEffect> CanDropFilesOnContainerAsync(ExecutionContext executionContext, DropEffect allowedDropEffect, ClipboardDataObject clipboardData, ItemId itemId)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                var task = proxy.CanDropFilesOnContainerAsync(executionContext, allowedDropEffect, clipboardData, itemId);
                this.DisposeOperationScope(preEventArgs);
                return await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Same four arguments as CanDropFilesOnContainer, with the target named container, but
        /// returns a CommandResult; this method does not call CanDropFilesOnContainer first.
        /// </summary>
        public CommandResult DropFilesOnContainer(ExecutionContext executionContext, DropEffect allowedDropEffect, ClipboardDataObject clipboardData, ItemId container)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                return proxy.DropFilesOnContainer(executionContext, allowedDropEffect, clipboardData, container);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Awaited drop; the clipboard data object is handed to the client while the scope is open,
        /// and the CommandResult is returned after PostOperation.
        /// </summary>
        public async Task<CommandResult> DropFilesOnContainerAsync(ExecutionContext executionContext, DropEffect allowedDropEffect, ClipboardDataObject clipboardData, ItemId container)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                var task = proxy.DropFilesOnContainerAsync(executionContext, allowedDropEffect, clipboardData, container);
                this.DisposeOperationScope(preEventArgs);
                return await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Forwards an ExternalDataObject with the context; no result is returned, so a normal
        /// return is the only success signal.
        /// </summary>
        public void OpenItemFromData(ExecutionContext executionContext, ExternalDataObject dataObject)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                proxy.OpenItemFromData(executionContext, dataObject);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Async counterpart of OpenItemFromData with the same early scope release and late
        /// PostOperation.
        /// </summary>
        public async Task OpenItemFromDataAsync(ExecutionContext executionContext, ExternalDataObject dataObject)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                var task = proxy.OpenItemFromDataAsync(executionContext, dataObject);
                this.DisposeOperationScope(preEventArgs);
                await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// The processId argument travels in the message body and is separate from the process-id
        /// header added by the operation-using callback, which comes from AlternateProcessId or the
        /// default helper.
        /// </summary>
        public void FileClosedWithinRunningProcess(ExecutionContext executionContext, int processId, string closedFilePath)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                proxy.FileClosedWithinRunningProcess(executionContext, processId, closedFilePath);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Awaited variant; processId and closedFilePath are passed as given, with no check that
        /// the path is non-empty.
        /// </summary>
        public async Task FileClosedWithinRunningProcessAsync(ExecutionContext executionContext, int processId, string closedFilePath)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                var task = proxy.FileClosedWithinRunningProcessAsync(executionContext, processId, closedFilePath);
                this.DisposeOperationScope(preEventArgs);
                await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Uses the short parameter name ctx for the execution context; all items are sent in one
        /// call and the result array comes back as the client returned it.
        /// </summary>
        public TranslationResult[] TranslateItem(ExecutionContext ctx, TranslationItem[] items)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                return proxy.TranslateItem(ctx, items);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Async counterpart of TranslateItem; a fault during the awaited call goes through the
        /// same translation chain as the synchronous one.
        /// </summary>
        public async Task<TranslationResult[]> TranslateItemAsync(ExecutionContext ctx, TranslationItem[] items)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                var task = proxy.TranslateItemAsync(ctx, items);
                this.DisposeOperationScope(preEventArgs);
                return await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Single-item operation returning a LockResponse; the response is returned as is, so
        /// reading the lock outcome it holds is left to the caller.
        /// </summary>
        public LockResponse LockFile(ExecutionContext executionContext, ItemId itemId)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                return proxy.LockFile(executionContext, itemId);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Awaited lock request; the LockResponse is returned after the scope is gone and
        /// PostOperation has completed.
        /// </summary>
        public async Task<LockResponse> LockFileAsync(ExecutionContext executionContext, ItemId itemId)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                var task = proxy.LockFileAsync(executionContext, itemId);
                this.DisposeOperationScope(preEventArgs);
                return await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Mirror of LockFile with the same argument pair and return type, routed to a separate
        /// client operation.
        /// </summary>
        public LockResponse UnlockFile(ExecutionContext executionContext, ItemId itemId)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                return proxy.UnlockFile(executionContext, itemId);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Async counterpart of UnlockFile following the same scope and PostOperation order.
        /// </summary>
        public async Task<LockResponse> UnlockFileAsync(ExecutionContext executionContext, ItemId itemId)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                var task = proxy.UnlockFileAsync(executionContext, itemId);
                this.DisposeOperationScope(preEventArgs);
                return await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Takes an array of ids but returns one LockStatusResponse object for the whole set,
        /// passed back without inspection.
        /// </summary>
        public LockStatusResponse GetLockStatus(ExecutionContext executionContext, ItemId[] itemIds)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                return proxy.GetLockStatus(executionContext, itemIds);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Awaited status query; an empty or null id array is forwarded without a local check.
        /// </summary>
        public async Task<LockStatusResponse> GetLockStatusAsync(ExecutionContext executionContext, ItemId[] itemIds)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                var task = proxy.GetLockStatusAsync(executionContext, itemIds);
                this.DisposeOperationScope(preEventArgs);
                return await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Forwards the parent folder id and a path string; nothing here splits, validates or
        /// length-checks the path.
        /// </summary>
        public Item GetOrCreateFolder(ExecutionContext executionContext, ItemId parentFolder, string path)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                return proxy.GetOrCreateFolder(executionContext, parentFolder, path);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Async counterpart of GetOrCreateFolder, returning the single Item the client produces.
        /// </summary>
        public async Task<Item> GetOrCreateFolderAsync(ExecutionContext executionContext, ItemId parentFolder, string path)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                var task = proxy.GetOrCreateFolderAsync(executionContext, parentFolder, path);
                this.DisposeOperationScope(preEventArgs);
                return await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Sends all ids in one request and returns the resulting CommandResult; an empty array is
        /// still sent.
        /// </summary>
        public CommandResult DeleteItems(ExecutionContext executionContext, ItemId[] itemIds)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                return proxy.DeleteItems(executionContext, itemIds);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Awaited delete; failures surface to the caller through the finally block's PostOperation
        /// step.
        /// </summary>
        public async Task<CommandResult> DeleteItemsAsync(ExecutionContext executionContext, ItemId[] itemIds)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                var task = proxy.DeleteItemsAsync(executionContext, itemIds);
                this.DisposeOperationScope(preEventArgs);
                return await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// The shouldBeLocked flag is forwarded as the caller chose it; true and false take the
        /// same path in this method.
        /// </summary>
        public void QueueSyncAndSetLockStatus(ExecutionContext executionContext, ItemId targetItem, bool shouldBeLocked)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                proxy.QueueSyncAndSetLockStatus(executionContext, targetItem, shouldBeLocked);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Task-returning counterpart; nothing is returned, so a completed task is the only success
        /// signal.
        /// </summary>
        public async Task QueueSyncAndSetLockStatusAsync(ExecutionContext executionContext, ItemId targetItem, bool shouldBeLocked)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                var task = proxy.QueueSyncAndSetLockStatusAsync(executionContext, targetItem, shouldBeLocked);
                this.DisposeOperationScope(preEventArgs);
                await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Requests the listed items in one call and returns the client's CommandResult unchanged.
        /// </summary>
        public CommandResult Download(ExecutionContext executionContext, ItemId[] itemIds)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                return proxy.Download(executionContext, itemIds);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Async counterpart of Download with the usual scope release before the await.
        /// </summary>
        public async Task<CommandResult> DownloadAsync(ExecutionContext executionContext, ItemId[] itemIds)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                var task = proxy.DownloadAsync(executionContext, itemIds);
                this.DisposeOperationScope(preEventArgs);
                return await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Same shape as LockFile, one item id in and a LockResponse out, but routed to its own
        /// client operation.
        /// </summary>
        public LockResponse LockIfNoActionsPending(ExecutionContext executionContext, ItemId itemId)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                return proxy.LockIfNoActionsPending(executionContext, itemId);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Awaited variant of LockIfNoActionsPending; the response is returned after PostOperation
        /// has run.
        /// </summary>
        public async Task<LockResponse> LockIfNoActionsPendingAsync(ExecutionContext executionContext, ItemId itemId)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                var task = proxy.LockIfNoActionsPendingAsync(executionContext, itemId);
                this.DisposeOperationScope(preEventArgs);
                return await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Same shape as UnlockFile, routed to its own client operation, with the LockResponse
        /// passed back unchanged.
        /// </summary>
        public LockResponse UnlockIfNoActionsPending(ExecutionContext executionContext, ItemId itemId)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                return proxy.UnlockIfNoActionsPending(executionContext, itemId);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Async counterpart of UnlockIfNoActionsPending following the shared pattern.
        /// </summary>
        public async Task<LockResponse> UnlockIfNoActionsPendingAsync(ExecutionContext executionContext, ItemId itemId)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                var task = proxy.UnlockIfNoActionsPendingAsync(executionContext, itemId);
                this.DisposeOperationScope(preEventArgs);
                return await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Only the execution context is sent; the info object the client returns is passed
        /// straight back.
        /// </summary>
        public DesktopConnectorWebServiceInfo GetWebServiceInfo(ExecutionContext executionContext)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                return proxy.GetWebServiceInfo(executionContext);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Awaited variant of GetWebServiceInfo; a failure surfaces only after the finally block's
        /// post-operation step.
        /// </summary>
        public async Task<DesktopConnectorWebServiceInfo> GetWebServiceInfoAsync(ExecutionContext executionContext)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                var task = proxy.GetWebServiceInfoAsync(executionContext);
                this.DisposeOperationScope(preEventArgs);
                return await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Returns the client's string without checking it for null or empty.
        /// </summary>
        public string GetInventorProjectFileForFilesInThisFolder(ExecutionContext executionContext, ItemId itemId)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                return proxy.GetInventorProjectFileForFilesInThisFolder(executionContext, itemId);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Async counterpart; the string is returned only once the scope is released and
        /// PostOperation has completed.
        /// </summary>
        public async Task<string> GetInventorProjectFileForFilesInThisFolderAsync(ExecutionContext executionContext, ItemId itemId)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                var task = proxy.GetInventorProjectFileForFilesInThisFolderAsync(executionContext, itemId);
                this.DisposeOperationScope(preEventArgs);
                return await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// size is forwarded as an int without range checks, so zero or negative values reach the
        /// client unchanged; the returned byte array is handed back directly.
        /// </summary>
        public Byte[] GetThumbnail(ExecutionContext executionContext, ItemId itemId, int size)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                return proxy.GetThumbnail(executionContext, itemId, size);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Awaited thumbnail request with the same unchecked size argument and the usual scope
        /// handling.
        /// </summary>
        public async Task<Byte[]> GetThumbnailAsync(ExecutionContext executionContext, ItemId itemId, int size)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                var task = proxy.GetThumbnailAsync(executionContext, itemId, size);
                this.DisposeOperationScope(preEventArgs);
                return await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Sends all ids in one call and returns the client's per-item state array as received.
        /// </summary>
        public ItemLocalState[] GetLocalState(ExecutionContext executionContext, ItemId[] itemIds)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                return proxy.GetLocalState(executionContext, itemIds);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Async counterpart of GetLocalState following the shared pattern.
        /// </summary>
        public async Task<ItemLocalState[]> GetLocalStateAsync(ExecutionContext executionContext, ItemId[] itemIds)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                var task = proxy.GetLocalStateAsync(executionContext, itemIds);
                this.DisposeOperationScope(preEventArgs);
                return await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Takes no execution context, so apart from the operation itself only the callback's
        /// headers are sent; the returned string is not compared with ApiVersionNumber in this
        /// class.
        /// </summary>
        public string GetVersion()
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                return proxy.GetVersion();
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Awaited variant of GetVersion; the string is returned after the post-operation step.
        /// </summary>
        public async Task<string> GetVersionAsync()
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                var task = proxy.GetVersionAsync();
                this.DisposeOperationScope(preEventArgs);
                return await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Forwards the drive Guid and ServerId array in one call and returns the result array as
        /// the client produced it.
        /// </summary>
        public ServerIdToItemResult[] GetItemsByServerId(ExecutionContext executionContext, Guid driveId, ServerId[] ids)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                return proxy.GetItemsByServerId(executionContext, driveId, ids);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Async counterpart of GetItemsByServerId with the same scope release before the await.
        /// </summary>
        public async Task<ServerIdToItemResult[]> GetItemsByServerIdAsync(ExecutionContext executionContext, Guid driveId, ServerId[] ids)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                var task = proxy.GetItemsByServerIdAsync(executionContext, driveId, ids);
                this.DisposeOperationScope(preEventArgs);
                return await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Same shape as GetItemsByServerId with ForgeId values instead of ServerId values; the
        /// drive Guid is not validated here.
        /// </summary>
        public ForgeIdToItemResult[] GetItemsByForgeId(ExecutionContext executionContext, Guid driveId, ForgeId[] forgeIds)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                return proxy.GetItemsByForgeId(executionContext, driveId, forgeIds);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Awaited variant of GetItemsByForgeId following the shared pattern.
        /// </summary>
        public async Task<ForgeIdToItemResult[]> GetItemsByForgeIdAsync(ExecutionContext executionContext, Guid driveId, ForgeId[] forgeIds)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                var task = proxy.GetItemsByForgeIdAsync(executionContext, driveId, forgeIds);
                this.DisposeOperationScope(preEventArgs);
                return await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Sends the clipboard data and target container and returns the command array as received.
        /// </summary>
        public Command[] GetDropCommands(ExecutionContext executionContext, ClipboardDataObject clipboardData, ItemId container)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                return proxy.GetDropCommands(executionContext, clipboardData, container);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Async counterpart of GetDropCommands; both arguments are handed to the client while the
        /// scope is open.
        /// </summary>
        public async Task<Command[]> GetDropCommandsAsync(ExecutionContext executionContext, ClipboardDataObject clipboardData, ItemId container)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                var task = proxy.GetDropCommandsAsync(executionContext, clipboardData, container);
                this.DisposeOperationScope(preEventArgs);
                return await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Forwards a single parent id and returns the client's ReferencedItem array unchanged.
        /// </summary>
        public ReferencedItem[] GetReferences(ExecutionContext executionContext, ItemId parentId)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                return proxy.GetReferences(executionContext, parentId);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Awaited variant of GetReferences with the usual scope release and PostOperation
        /// ordering.
        /// </summary>
        public async Task<ReferencedItem[]> GetReferencesAsync(ExecutionContext executionContext, ItemId parentId)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                var task = proxy.GetReferencesAsync(executionContext, parentId);
                this.DisposeOperationScope(preEventArgs);
                return await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Execution context arrives under the name context; the Command, clipboard data and
        /// container are forwarded together and the CommandResult is returned as is.
        /// </summary>
        public CommandResult ExecuteDropCommand(ExecutionContext context, Command command, ClipboardDataObject clipboardData, ItemId container)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                return proxy.ExecuteDropCommand(context, command, clipboardData, container);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Async counterpart of ExecuteDropCommand following the shared pattern.
        /// </summary>
        public async Task<CommandResult> ExecuteDropCommandAsync(ExecutionContext context, Command command, ClipboardDataObject clipboardData, ItemId container)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                var task = proxy.ExecuteDropCommandAsync(context, command, clipboardData, container);
                this.DisposeOperationScope(preEventArgs);
                return await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Same arguments as ExecuteDropCommand plus the moveFiles flag, forwarded to a separate
        /// client operation whatever its value.
        /// </summary>
        public CommandResult ExecuteDropCommandWithMoveEffect(ExecutionContext context, Command command, ClipboardDataObject clipboardData, ItemId container, bool moveFiles)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                return proxy.ExecuteDropCommandWithMoveEffect(context, command, clipboardData, container, moveFiles);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Awaited variant; moveFiles travels with the other arguments before the scope is
        /// released.
        /// </summary>
        public async Task<CommandResult> ExecuteDropCommandWithMoveEffectAsync(ExecutionContext context, Command command, ClipboardDataObject clipboardData, ItemId container, bool moveFiles)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                var task = proxy.ExecuteDropCommandWithMoveEffectAsync(context, command, clipboardData, container, moveFiles);
                this.DisposeOperationScope(preEventArgs);
                return await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// driveId is nullable and passed through as is, so a null value reaches the client rather
        /// than being replaced here.
        /// </summary>
        public ProjectsResponse GetProjects(ExecutionContext executionContext, Guid? driveId)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                return proxy.GetProjects(executionContext, driveId);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Async counterpart of GetProjects; the ProjectsResponse is returned after PostOperation
        /// has run.
        /// </summary>
        public async Task<ProjectsResponse> GetProjectsAsync(ExecutionContext executionContext, Guid? driveId)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                var task = proxy.GetProjectsAsync(executionContext, driveId);
                this.DisposeOperationScope(preEventArgs);
                return await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// No arguments; the info object comes back from the client without inspection.
        /// </summary>
        public DesktopConnectorInfo GetDesktopConnectorInfo()
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                return proxy.GetDesktopConnectorInfo();
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Awaited variant of GetDesktopConnectorInfo following the shared pattern.
        /// </summary>
        public async Task<DesktopConnectorInfo> GetDesktopConnectorInfoAsync()
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                var task = proxy.GetDesktopConnectorInfoAsync();
                this.DisposeOperationScope(preEventArgs);
                return await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Both id arrays are sent together in one call; nothing here checks for overlap, nulls or
        /// empty arrays between them.
        /// </summary>
        public ModifySubscriptionsResult ModifySubscriptions(ExecutionContext executionContext, string[] projectIdsToSubscribe, string[] subscriptionUniqueIdsToUnsubscribe)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                return proxy.ModifySubscriptions(executionContext, projectIdsToSubscribe, subscriptionUniqueIdsToUnsubscribe);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Async counterpart of ModifySubscriptions; the result is returned only after the scope is
        /// closed and PostOperation completes.
        /// </summary>
        public async Task<ModifySubscriptionsResult> ModifySubscriptionsAsync(ExecutionContext executionContext, string[] projectIdsToSubscribe, string[] subscriptionUniqueIdsToUnsubscribe)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                var task = proxy.ModifySubscriptionsAsync(executionContext, projectIdsToSubscribe, subscriptionUniqueIdsToUnsubscribe);
                this.DisposeOperationScope(preEventArgs);
                return await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Only the execution context is sent; the Subscription array is returned as the client
        /// produced it.
        /// </summary>
        public Subscription[] GetSubscriptions(ExecutionContext executionContext)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                return proxy.GetSubscriptions(executionContext);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        /// <summary>
        /// Awaited variant of GetSubscriptions; like every method above it, failures reach the
        /// caller through the translation run by PostOperation.
        /// </summary>
        public async Task<Subscription[]> GetSubscriptionsAsync(ExecutionContext executionContext)
        {
            var proxy = GetProxy();
            var preEventArgs = this.PreOperation(proxy);
            Exception exception = null;

            try
            {
                var task = proxy.GetSubscriptionsAsync(executionContext);
                this.DisposeOperationScope(preEventArgs);
                return await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                exception = ex;
                throw;
            }
            finally
            {
                this.DisposeOperationScope(preEventArgs);
                this.PostOperation(proxy, preEventArgs, exception);
            }
        }

        #endregion IDesktopConnectorService pass-through methods
    }
}
