/*
 * A dialog with a Guid, settable content and size, Close, and ShowDialog returning a nullable bool
 * result.
 */
using System;
namespace Autodesk.Bim360.Revit.Issues.Addin.UI;

public interface IBrowserDialog
{
    Guid Id { get; }
    object Content { get; set; }
    void Close();
    double Width { get; set; }
    double Height { get; set; }
    bool? ShowDialog();
}
