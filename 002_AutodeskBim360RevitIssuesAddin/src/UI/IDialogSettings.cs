/*
 * Settings for one dialog: its Guid, host object, WPF Size and the URI to load.
 */
using Autodesk.Bim360.Revit.Issues.Addin.Browsing;
using System;
using System.Windows;
namespace Autodesk.Bim360.Revit.Issues.Addin.UI;

public interface IDialogSettings
{
    Guid Id { get; }
    IDialogHostObject DialogHostObject { get; }
    Size Size { get; }
    string Uri { get; }
}
