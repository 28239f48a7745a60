/*
 * Wraps the add-in's application object so that Revit's startup and shutdown calls pass through
 * one layer that journals and disposes it. Startup writes a timestamped journal comment and then
 * passes the controlled application to the wrapped application. If that throws, it journals the
 * message and stack trace and rethrows. Shutdown passes the call on and then disposes the wrapped
 * application, so no call may reach it after OnShutdown.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.Revit.Addin.Support.Revit;
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Issues.Addin;

/// <summary>
/// An interaction layer needed to separate Revit API from non-Revit Issues event handling logic.
/// </summary>
[ExcludeFromCodeCoverage]
public class IntermediateApplication : IExternalApplicationAdapter
{
    private readonly IApplication _ourApplication;
    private readonly IUIControlledApplication _controlledApplication;

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="ourApplication"></param>
    /// <param name="controlledApplication"></param>
    public IntermediateApplication(IApplication ourApplication, IUIControlledApplication controlledApplication)
    {
        Check.IsNotNull(ourApplication, nameof(ourApplication));
        Check.IsNotNull(controlledApplication, nameof(controlledApplication));

        _ourApplication = ourApplication;
        _controlledApplication = controlledApplication;
    }

    /// <summary>
    /// Our OnStartup.
    /// </summary>
    /// <returns></returns>
    public Result OnStartup()
    {
        _controlledApplication.ControlledApplication.WriteJournalComment("Revit Issues: Application::OnStartup", timeStamp: true);

        try
        {
            return _ourApplication.OnStartup(_controlledApplication);
        }
        catch (Exception ex)
        {
            string message = $"{ex.Message}\n{ex.StackTrace}";
            _controlledApplication.ControlledApplication.WriteJournalComment(message, true);
            // A bare throw keeps the original stack trace and still lets the caller see the
            // failure after the journal entry is written.
            throw;
        }
    }

    /// <summary>
    /// Our OnShutdown.
    /// </summary>
    /// <returns></returns>
    public Result OnShutdown()
    {
        var result = _ourApplication.OnShutdown(_controlledApplication);
        // Disposal waits until OnShutdown returns, so shutdown work can still use the
        // application's resources.
        _ourApplication.Dispose();

        return result;
    }
}
