/*
 * Builds DialogWebBrowser instances. The template provider and logger given at construction are
 * shared with every browser it creates, so callers pass only the host object and the address.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.Extensions.Logging;

namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing;

[ExcludeFromCodeCoverage]
public class DialogWebBrowserFactory : IDialogWebBrowserFactory
{
    private readonly ITemplateProvider _templateProvider;
    private readonly ILogger _logger;

    public DialogWebBrowserFactory(ITemplateProvider templateProvider, ILogger logger)
    {
        _templateProvider = templateProvider;
        _logger = logger;
    }

    public IRiaWebBrowser Create(IDialogHostObject dialogHostObject, string address)
    {
        return new DialogWebBrowser(_templateProvider, _logger, dialogHostObject, address);
    }
}
