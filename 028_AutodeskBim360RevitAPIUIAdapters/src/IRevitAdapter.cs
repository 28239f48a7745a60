namespace Autodesk.Bim360.RevitAPIUI.Adapters;

/// <summary>
/// Represents an adapter that wraps a Revit API object.
/// </summary>
public interface IRevitAdapter
{
    /// <summary>
    /// Returns the wrapped Revit object as the specified type.
    /// </summary>
    /// <typeparam name="T">The Revit type to return.</typeparam>
    /// <returns>The wrapped Revit object.</returns>
    T ToRevit<T>() where T : class;
}
