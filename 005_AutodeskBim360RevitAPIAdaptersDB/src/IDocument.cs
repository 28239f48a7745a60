/*
 * Disposable document wrapper. It raises events around saving, saving-as and closing, and exposes
 * the active view, cloud and worksharing flags, and the path. It also looks up elements by
 * IElementId or by unique-id string, and returns cloud project, hub and model identifiers.
 */
using System;
using ARDB = Autodesk.Revit.DB;
using Autodesk.Bim360.RevitAPI.Adapters.DB.Events;
using Autodesk.Bim360.RevitAPI.Adapters.DB.ExtensibleStorage;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    public interface IDocument : IRevitAdapter, IDisposable
    {
        event EventHandler<IDocumentClosingEventArgs> DocumentClosing;
        event EventHandler<IDocumentSavingEventArgs> DocumentSaving;
        event EventHandler<IDocumentSavedEventArgs> DocumentSaved;
        event EventHandler<IDocumentSavingAsEventArgs> DocumentSavingAs;
        event EventHandler<IDocumentSavedAsEventArgs> DocumentSavedAs;
        IView ActiveView { get; }
        bool IsModelInCloud { get; }
        /// <summary>
        /// Model Is Workshared or not
        /// </summary>
        bool IsWorkshared { get; }
        /// <summary>
        /// Returns an IModelPath, which is itself IDisposable.
        /// </summary>
        IModelPath GetCloudModelPath();
        string PathName { get; }
        IElement GetElement(IElementId elementId);
        IElement GetElement(String uniqueId);

        string GetProjectId();
        string GetHubId();
        string GetCloudModelUrn();
    }
}
