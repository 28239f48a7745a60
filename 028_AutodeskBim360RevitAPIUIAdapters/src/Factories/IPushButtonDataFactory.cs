namespace Autodesk.Bim360.RevitAPIUI.Adapters.Factories;

/// <summary>
/// Factory interface for PushButtonData creation.
/// </summary>
public interface IPushButtonDataFactory
{
    /// <summary>
    /// Creates new PushButtonData object.
    /// </summary>
    /// <param name="name">The name.</param>
    /// <param name="text">The text.</param>
    /// <param name="assemblyName">The assembly name.</param>
    /// <param name="className">The class name.</param>
    /// <returns>The newly created push button data.</returns>
    IPushButtonData Create(string name, string text, string assemblyName, string className);
}
