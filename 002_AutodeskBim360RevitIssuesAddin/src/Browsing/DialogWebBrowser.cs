/*
 * Browser for dialogs: hands the template provider, logger and dialog host object to the
 * RiaWebBrowser base, then sets Address to the given address.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.Extensions.Logging;

namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing;

[ExcludeFromCodeCoverage]
public class DialogWebBrowser : RiaWebBrowser
{
    public DialogWebBrowser(
        ITemplateProvider templateProvider,
        ILogger logger,
        IDialogHostObject dialogHostObject,
        string address)
        : base(templateProvider, logger, dialogHostObject)
    {
        Address = address;
    }
}
