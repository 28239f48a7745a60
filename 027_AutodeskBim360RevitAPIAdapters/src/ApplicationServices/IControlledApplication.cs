/*
 * Extends the application contract with the host version string and three nullable document events
 * whose handlers receive adapter interfaces rather than Revit event argument types.
 */
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.DB.Events;

namespace Autodesk.Bim360.RevitAPI.Adapters.ApplicationServices
{
    public interface IControlledApplication : IApplication
    {
        string VersionNumber { get; }

        event EventHandler<IDocumentOpenedEventArgs>? DocumentOpened;

        event EventHandler<IDocumentSynchronizingWithCentralEventArgs>? DocumentSynchronizingWithCentral;

        event EventHandler<IDocumentSynchronizedWithCentralEventArgs>? DocumentSynchronizedWithCentral;
    }
}
