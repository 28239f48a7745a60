// Stand-in for the host CAD application's API: the application, its add-in view (ControlledApplication), the
// journal, and the application-level document events. The host program opens documents through it.
using System.Diagnostics;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("RevitAPIUI")]

namespace Autodesk.Revit.ApplicationServices;

public class Application
{
    public Application(string versionNumber) => VersionNumber = versionNumber;

    public string VersionNumber { get; }

    public event EventHandler<DocumentOpenedEventArgs> DocumentOpened;
    public event EventHandler<DocumentSynchronizingWithCentralEventArgs> DocumentSynchronizingWithCentral;
    public event EventHandler<DocumentSynchronizedWithCentralEventArgs> DocumentSynchronizedWithCentral;

    public void WriteJournalComment(string comment, bool timeStamp) =>
        Trace.WriteLine(timeStamp ? $"' {DateTime.Now:u} {comment}" : $"' {comment}");

    /// <summary>Opens a document: raises DocumentOpened (used by the host program).</summary>
    public void OpenDocument(Document document) => DocumentOpened?.Invoke(this, new DocumentOpenedEventArgs(document));

    /// <summary>Synchronizes a workshared document with its central model, raising the events around it.</summary>
    public void SynchronizeWithCentral(Document document)
    {
        DocumentSynchronizingWithCentral?.Invoke(this, new DocumentSynchronizingWithCentralEventArgs(document));
        DocumentSynchronizedWithCentral?.Invoke(this, new DocumentSynchronizedWithCentralEventArgs(document));
    }
}

public class ControlledApplication
{
    private readonly Application _application;

    internal ControlledApplication(Application application) => _application = application;

    public string VersionNumber => _application.VersionNumber;

    public event EventHandler<DocumentOpenedEventArgs> DocumentOpened
    {
        add => _application.DocumentOpened += value;
        remove => _application.DocumentOpened -= value;
    }

    public event EventHandler<DocumentSynchronizingWithCentralEventArgs> DocumentSynchronizingWithCentral
    {
        add => _application.DocumentSynchronizingWithCentral += value;
        remove => _application.DocumentSynchronizingWithCentral -= value;
    }

    public event EventHandler<DocumentSynchronizedWithCentralEventArgs> DocumentSynchronizedWithCentral
    {
        add => _application.DocumentSynchronizedWithCentral += value;
        remove => _application.DocumentSynchronizedWithCentral -= value;
    }

    public void WriteJournalComment(string comment, bool timeStamp) => _application.WriteJournalComment(comment, timeStamp);
}
