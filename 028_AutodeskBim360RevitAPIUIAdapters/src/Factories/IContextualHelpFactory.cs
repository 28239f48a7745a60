namespace Autodesk.Bim360.RevitAPIUI.Adapters.Factories;

/// <summary>
/// Factory interface for contextual help creation.
/// </summary>
public interface IContextualHelpFactory
{
    /// <summary>
    /// Creates new contextual help element.
    /// </summary>
    /// <param name="helpType">The type of help available to the user.</param>
    /// <param name="helpPath">The help file.</param>
    /// <returns>The newly created contextual help element.</returns>
    IContextualHelp Create(ContextualHelpType helpType, string helpPath);
}
