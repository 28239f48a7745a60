using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters;

namespace Autodesk.Bim360.RevitAPIUI.Adapters.Events;

/// <summary>
/// Provides access to the IdlingEventArgs class.
/// </summary>
[ExcludeFromCodeCoverage]
public class IdlingEventArgsAdapter(Revit.UI.Events.IdlingEventArgs instance) : RevitAdapter<Revit.UI.Events.IdlingEventArgs>(instance), IIdlingEventArgs
{
}
