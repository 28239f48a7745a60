/*
 * Host object for a dialog identified by a Guid. Cancelling and closing both ask the dialog lookup
 * to close the dialog with that Id.
 */
using System;
using Autodesk.Bim360.Revit.Issues.Addin.UI;

namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing;

public class DialogHostObject : IDialogHostObject
{
    private readonly IDialogLookup _dialogLookup;

    protected DialogHostObject(Guid id, IDialogLookup dialogLookup)
    {
        Id = id;
        _dialogLookup = dialogLookup;
    }

    public Guid Id { get; }

    public void OnCancel()
    {
        Close();
    }

    public void Close()
    {
        _dialogLookup.Close(Id);
    }
}
