/*
 * Builds Revit push button data from a name, text, assembly name and class name, and returns it
 * wrapped as IPushButtonData so it can be added to a ribbon panel.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPIUI.Adapters.Impl;

namespace Autodesk.Bim360.RevitAPIUI.Adapters.Factories.Impl;

/// <summary>
/// Factory class for PushButtonData creation.
/// </summary>
[ExcludeFromCodeCoverage]
public class PushButtonDataFactory : IPushButtonDataFactory
{
    /// <inheritdoc />
    public IPushButtonData Create(string name, string text, string assemblyName, string className)
    {
        return new PushButtonDataAdapter(new Revit.UI.PushButtonData(name, text, assemblyName, className));
    }
}
