/*
 * Creates a Revit contextual help object and returns it wrapped in an adapter, so callers only
 * ever handle IContextualHelp.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters.Helpers;
using Autodesk.Bim360.RevitAPIUI.Adapters.Impl;

namespace Autodesk.Bim360.RevitAPIUI.Adapters.Factories.Impl;

/// <summary>
/// Factory class for ContextualHelp creation.
/// </summary>
[ExcludeFromCodeCoverage]
public class ContextualHelpFactory : IContextualHelpFactory
{
    /// <inheritdoc />
    public IContextualHelp Create(ContextualHelpType helpType, string helpPath)
    {
        // The help type is first mapped onto Revit's own enum through EnumConverter, while
        // helpPath is passed on unchanged.
        var adaptee = new Revit.UI.ContextualHelp(EnumConverter.Convert<ContextualHelpType, Revit.UI.ContextualHelpType>(helpType), helpPath);

        return new ContextualHelpAdapter(adaptee);
    }
}
