/*
 * Launches dialogs from settings and returns a Guid id; Close takes such an id.
 */
using System;
namespace Autodesk.Bim360.Revit.Issues.Addin.UI;

public interface IDialogLookup
{
    void Close(Guid id);
    Guid Launch(IDialogSettings dialogSettings);
}
