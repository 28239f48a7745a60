/*
 * Returns the custom issues view for a document, creating it if needed, and reports the name that
 * view uses for that document.
 */
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Microsoft.Extensions.Logging;
// ReSharper disable SuggestBaseTypeForParameter

namespace Autodesk.Bim360.Revit.Issues.Addin.Helpers;

public interface ICustomViewManager
{
    IView GetOrCreateCustomIssuesView(IDocument document);
    string GetCustomIssuesViewName(IDocument document);
}
