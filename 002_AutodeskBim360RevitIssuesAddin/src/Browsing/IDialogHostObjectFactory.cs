/*
 * Builds a dialog host object for the dialog identified by the given Guid.
 */
using System;

namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing;

public interface IDialogHostObjectFactory
{
    IDialogHostObject Create(Guid id);
}
