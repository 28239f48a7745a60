/*
 * Loads issue model properties for the active document into shared application state, retrying
 * while the desktop connector lags behind a recent login. Update resets the retry counter and
 * loops on TryExecute, which pauses between attempts, gets load info and passes it to Execute to
 * fetch the props synchronously. Handled load failures either cause another attempt or are logged
 * and stored as ActiveModelError with ActiveModel cleared; other exceptions propagate to the
 * caller.
 */
using Autodesk.Bim360.DesktopConnector.Issues;
using Autodesk.Bim360.Revit.Addin.Support.Revit.Mocking;
using Autodesk.Bim360.Revit.Issues.Addin.ModelProvision;
using Autodesk.Bim360.Revit.Issues.Shared.Exceptions;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Extensions;
using Microsoft.Extensions.Logging;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Autodesk.Bim360.Revit.Issues.Addin;

public class ActiveModelUpdater : IActiveModelUpdater
{
    /// <summary>
    /// Retries are capped both by count and by time since login: retrying stops once the counter
    /// reaches 10, so at most 9 pauses of 750 ms (about 6.75 s) happen, unless 10 s since
    /// LoggedInAt runs out first.
    /// </summary>
    private const int MaxTotalSecondsWaitingForDesktopConnector = 10;
    private const int MillisecondsWaitBetweenForDesktopConnectorChecks = 750;
    private const int MaxRetriesForDesktopConnector = 10;
    private readonly IApplicationState _applicationState;
    private readonly IDateTimeOffset _dateTimeOffset;
    private readonly ILogger _logger;
    private readonly IPropsProvider _propsProvider;
    private readonly IModelErrorsFactory _modelErrorsFactory;
    /// <summary>
    /// Shared between successive TryExecute calls and reset at the start of each Update.
    /// </summary>
    private int _retryAttemptCount;

    public ActiveModelUpdater(IApplicationState applicationState, IDateTimeOffset dateTimeOffset, ILogger logger,
        IPropsProvider propsProvider, IModelErrorsFactory modelErrorsFactory)
    {
        _applicationState = applicationState;
        _dateTimeOffset = dateTimeOffset;
        _logger = logger;
        _propsProvider = propsProvider;
        _modelErrorsFactory = modelErrorsFactory;
    }

    public void Update(IDocument document)
    {
        Check.IsNotNull(document, nameof(document));

        // When not logged in, existing ActiveModel and ActiveModelError are left unchanged.
        if (!_applicationState.IsLoggedIn)
        {
            return;
        }

        _retryAttemptCount = 0;
        bool shouldRetry;
        do
        {
            shouldRetry = TryExecute(document);
        }
        while (shouldRetry);
    }

    private bool TryExecute(IDocument document)
    {
        try
        {
            // Only retries pause, so the first attempt runs immediately.
            if (_retryAttemptCount > 0)
            {
                Thread.Sleep(MillisecondsWaitBetweenForDesktopConnectorChecks);
            }

            var loadInfo = _propsProvider.GetModelPropsLoadInfo(document);

            Execute(loadInfo);
        }
        catch (Exception exception) when (
            exception is DocumentPathNullOrEmptyException ||
            exception is DesktopConnectorFacadeException ||
            exception is NotCloudModelException ||
            exception is TimeoutException)
        {
            // Only connector not-logged-in or not-running failures can be retried; every other
            // handled failure goes straight to the error path.
            if (exception is DesktopConnectorFacadeNotLoggedInException || exception is DesktopConnectorFacadeNotRunningException)
            {
                if (_applicationState.LoggedInAt.HasValue)
                {
                    _retryAttemptCount += 1;

                    if (_retryAttemptCount < MaxRetriesForDesktopConnector)
                    {
                        // Measured from the login time, not from when Update began, so if login
                        // happened 12 s ago there is no retry at all.
                        if (IsWithinTime(_applicationState.LoggedInAt!.Value))
                        {
                            return true;
                        }
                    }
                }
            }

            _logger.LogError(exception, "RIA: Failed to load model props.");
            _applicationState.ActiveModelError = _modelErrorsFactory.CreateError(exception);
            _applicationState.ActiveModel = null;
        }

        return false;
    }

    private void Execute(ModelPropsLoadInfo? loadInfo)
    {
        // A null load info leaves the previous model and error in place.
        if (loadInfo == null)
        {
            return;
        }

        // Blocks the calling thread until the props arrive; Task.Run keeps the await off the
        // caller's synchronization context.
        IssueModelProps props = Task.Run(async () => { return await _propsProvider.GetProps(loadInfo, CancellationToken.None); }).GetAwaiter().GetResult();

        // The error is cleared only after props load successfully.
        _applicationState.ActiveModelError = null;
        _applicationState.ActiveModel = props;
    }

    // In testing it is possible that the state show logged in but it takes a while for
    // DC to catch up and report that it is logged in too.
    private bool IsWithinTime(DateTimeOffset loggedInAt)
    {
        var seconds = _dateTimeOffset.UtcNow.Subtract(loggedInAt).TotalSeconds;

        return seconds < MaxTotalSecondsWaitingForDesktopConnector;
    }
}
