/*
 * Returns the active UI document of whatever UI application the provider reports as current, read
 * again at each access.
 */
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit;

internal class RevitActiveUIDocumentProvider : IRevitActiveUIDocumentProvider
{
    private readonly IRevitCurrentUIApplicationProvider _uiApplicationProvider;

    public RevitActiveUIDocumentProvider(IRevitCurrentUIApplicationProvider uiApplicationProvider)
    {
        Check.IsNotNull(uiApplicationProvider, nameof(uiApplicationProvider));
        _uiApplicationProvider = uiApplicationProvider;
    }

    /// <summary>
    /// Null when there is no current application or when it has no active document.
    /// </summary>
    public IUIDocument? Active => _uiApplicationProvider.Current?.ActiveUIDocument;
}
