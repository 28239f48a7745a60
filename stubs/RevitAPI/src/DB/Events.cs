// Stand-in for the host CAD application's API: the document event arguments its documents and application raise.
namespace Autodesk.Revit.DB.Events;

/// <summary>
/// Pre-event arguments here derive straight from EventArgs and offer no Cancel, unlike the host
/// API, where a handler can cancel a cancellable pre-event.
/// </summary>
public class RevitAPIPreDocEventArgs : EventArgs
{
    internal RevitAPIPreDocEventArgs(Document document) => Document = document;

    public Document Document { get; }
}

public class RevitAPIPostDocEventArgs : EventArgs
{
    internal RevitAPIPostDocEventArgs(Document document) => Document = document;

    public Document Document { get; }
}

public class DocumentOpenedEventArgs : RevitAPIPostDocEventArgs
{
    internal DocumentOpenedEventArgs(Document document) : base(document) { }
}

public class DocumentClosingEventArgs : RevitAPIPreDocEventArgs
{
    internal DocumentClosingEventArgs(Document document) : base(document) { }
}

public class DocumentSavingEventArgs : RevitAPIPreDocEventArgs
{
    internal DocumentSavingEventArgs(Document document) : base(document) { }
}

public class DocumentSavingAsEventArgs : RevitAPIPreDocEventArgs
{
    internal DocumentSavingAsEventArgs(Document document) : base(document) { }
}

public class DocumentSavedEventArgs : RevitAPIPostDocEventArgs
{
    internal DocumentSavedEventArgs(Document document) : base(document) { }
}

public class DocumentSavedAsEventArgs : RevitAPIPostDocEventArgs
{
    internal DocumentSavedAsEventArgs(Document document) : base(document) { }
}

public class DocumentSynchronizingWithCentralEventArgs : RevitAPIPreDocEventArgs
{
    internal DocumentSynchronizingWithCentralEventArgs(Document document) : base(document) { }
}

public class DocumentSynchronizedWithCentralEventArgs : RevitAPIPostDocEventArgs
{
    internal DocumentSynchronizedWithCentralEventArgs(Document document) : base(document) { }
}
