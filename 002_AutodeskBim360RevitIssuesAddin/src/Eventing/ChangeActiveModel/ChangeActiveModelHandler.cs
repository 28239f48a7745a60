/*
 * Loads issue model properties for the request's document and stores either the result or an error
 * on the shared application state. Execute blocks on TryExecuteAsync in a loop for as long as it
 * reports that a retry is wanted. A retry happens only when the caught exception is a Desktop
 * Connector not-logged-in or not-running exception, a login time is recorded, fewer than ten
 * attempts have failed, and under ten seconds have passed since login. Other filtered exceptions
 * are logged, stored as ActiveModelError, and clear ActiveModel; exceptions outside the filter
 * propagate out of Execute.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Bim360.DesktopConnector.Issues;
using Autodesk.Bim360.Revit.Issues.Addin.ModelProvision;
using Autodesk.Bim360.Revit.Issues.Shared.Adapters.System;
using Autodesk.Bim360.Revit.Issues.Shared.Exceptions;
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Microsoft.Extensions.Logging;
namespace Autodesk.Bim360.Revit.Issues.Addin.Eventing.ChangeActiveModel
{
    /// <summary>
    /// Handles a <see cref="ChangeActiveModelRequest"/>.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class ChangeActiveModelHandler : BaseRequestHandler
    {
        /// <summary>
        /// This window is measured from the recorded login time, not from the first attempt.
        /// </summary>
        private const int MaxTotalSecondsWaitingForDesktopConnector = 10;
        private const int MillisecondsWaitBetweenForDesktopConnectorChecks = 750; // Milliseconds
        /// <summary>
        /// The counter is incremented before this check, so the tenth failure stops retrying,
        /// allowing at most ten attempts.
        /// </summary>
        private const int MaxRetriesForDesktopConnector = 10; // Number of retries

        private readonly IApplicationState _applicationState;
        private readonly IDateTimeOffset _dateTimeOffset;
        private readonly ILogger _logger;
        private readonly IPropsProvider _propsProvider;
        private readonly IModelErrorsFactory _modelErrorsFactory;
        private readonly ChangeActiveModelRequest _request;

        /// <summary>
        /// This counter is kept for the handler instance and never reset, so one instance has a
        /// single retry budget.
        /// </summary>
        private int _retryAttemptCount = 0;

        public ChangeActiveModelHandler(IApplicationState applicationState, IDateTimeOffset dateTimeOffset, ILogger logger, IPropsProvider propsProvider, IModelErrorsFactory modelErrorsFactory, ChangeActiveModelRequest request)
        {
            _applicationState = applicationState;
            _dateTimeOffset = dateTimeOffset;
            _logger = logger;
            _propsProvider = propsProvider;
            _modelErrorsFactory = modelErrorsFactory;
            _request = request;
        }

        /// <inheritdoc/>
        public override void Execute(IUIApplication uiApplication)
        {
            // Nothing is loaded, and the state is left unchanged, when there is no request or the
            // user is not logged in.
            if (_request == null || !_applicationState.IsLoggedIn)
                return;
            
            bool shouldRetry = false;
            do
            {
                // Blocks the calling thread; the awaits below use ConfigureAwait(false), so their
                // continuations do not need to resume on the context being blocked here.
                shouldRetry = TryExecuteAsync().GetAwaiter().GetResult();
            }
            while (shouldRetry);
        }

        private async Task<bool> TryExecuteAsync()
        {
            try
            {
                /* Add some padding between attempts to wait for Desktop Connector  to set its filebus request URI */
                if (_retryAttemptCount > 0)
                {
                    // The first attempt runs at once; each retry waits 750 ms first.
                    await Task.Delay(MillisecondsWaitBetweenForDesktopConnectorChecks).ConfigureAwait(false);
                }

                var loadInfo = _propsProvider.GetModelPropsLoadInfo(_request.Document);
                await ExecuteAsync(loadInfo).ConfigureAwait(false);
            }
            catch (Exception ex) when (ex is DocumentPathNullOrEmptyException ||
                                       ex is DesktopConnectorFacadeException ||
                                       ex is NotCloudModelException ||
                                       ex is ForgeApiException ||
                                       ex is TimeoutException)
            {
                if (ex is DesktopConnectorFacadeNotLoggedInException || ex is DesktopConnectorFacadeNotRunningException)
                {
                    if (_applicationState.LoggedInAt.HasValue)
                    {
                        // Only counted when a login time exists, which also guarantees that
                        // IsWithinTime can read LoggedInAt.Value.
                        _retryAttemptCount++;
                        if (_retryAttemptCount < MaxRetriesForDesktopConnector && IsWithinTime)
                        {
                            return true;
                        }
                    }
                }
                
                _logger.LogError(ex, "RIA: Failed to load model props.");
                _applicationState.ActiveModelError = _modelErrorsFactory.CreateError(ex);
                _applicationState.ActiveModel = null;
            }


            // Both success and a failure that is not retried end the loop in Execute.
            return false;
        }

        private async Task ExecuteAsync(ModelPropsLoadInfo loadInfo)
        {
            var issueModelProps = await GetActiveModel(loadInfo).ConfigureAwait(false);
            // A successful load clears any earlier error; a null loadInfo sets ActiveModel to null
            // without recording an error.
            _applicationState.ActiveModelError = null;
            _applicationState.ActiveModel = issueModelProps;
        }

        private bool IsWithinTime
        {
            get
            {
                // LoggedInAt is read directly because this property is only evaluated after its
                // HasValue check.
                var timeSpan = _dateTimeOffset.UtcNow.Subtract(_applicationState.LoggedInAt.Value).TotalSeconds;
                var isWithinTime = timeSpan < MaxTotalSecondsWaitingForDesktopConnector;
                return isWithinTime;
            }
        }

        private async Task<IssueModelProps> GetActiveModel(ModelPropsLoadInfo loadInfo, CancellationToken cancellationToken = default)
        {
            if (loadInfo == null)
            {
                return null;
            }

            var issueModelProps = await _propsProvider.GetProps(loadInfo, cancellationToken).ConfigureAwait(false);
            return issueModelProps;
        }
    }
}
