/*
 * Defines the add-in contract: Result-returning startup and shutdown callbacks, shared session
 * state, and disposal.
 */
using System;
using Autodesk.Bim360.RevitAPIUI.Adapters;
namespace Autodesk.Bim360.Revit.Issues.Addin
{
    public interface IApplication : IDisposable
    {
        Result OnStartup(IUIControlledApplication application);
        Result OnShutdown(IUIControlledApplication uiControlledApplication);
        IApplicationState State { get; }
    }
}
