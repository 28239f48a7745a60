/*
 * Describes a Revit document as seen through adapters: five save and close events, element lookup
 * by unique id string or by element id, the active view, phases and units. It also offers identity
 * and location queries such as path, title, cloud model path, URN, hub and project ids, plus image
 * export. Most object results are nullable, and the document is disposable.
 */
using Autodesk.Bim360.RevitAPI.Adapters.DB.Events;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    /// Summary:
    //     Represents a Revit document.
    public interface IDocument : IRevitAdapter, IDisposable
    {
        event EventHandler<IDocumentClosingEventArgs>? DocumentClosing;

        event EventHandler<IDocumentSavedEventArgs>? DocumentSaved;

        event EventHandler<IDocumentSavedAsEventArgs>? DocumentSavedAs;

        event EventHandler<IDocumentSavingEventArgs>? DocumentSaving;

        event EventHandler<IDocumentSavingAsEventArgs>? DocumentSavingAs;

        IView? ActiveView { get; }

        IModelPath? GetCloudModelPath();

        IElement? GetElement( string uniqueId );

        IElement? GetElement( IElementId elementId );

        bool IsValidObject { get; }

        bool IsDetached { get; }

        bool IsLinked { get; }

        bool IsModelInCloud { get; }

        bool IsWorkshared { get; }

        string PathName { get; }

        string Title { get; }

        IPhaseArray? Phases { get; }

        IUnits? GetUnits();

        string? GetCloudModelUrn();

        string GetHubId();

        string GetProjectId();

        void ExportImage( IImageExportOptions options );
    }
}
