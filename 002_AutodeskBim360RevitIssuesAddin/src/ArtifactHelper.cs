namespace Autodesk.Bim360.Revit.Issues.Addin;

/// <summary>
/// Names of the artifacts shipped beside the add-in.
/// </summary>
public static class ArtifactHelper
{
    /// <summary>
    /// The ribbon images, each shipped as Resources\&lt;name&gt;16.ico and Resources\&lt;name&gt;32.ico.
    /// </summary>
    public enum ImageFileName
    {
        Overview,
        Issues,
        Reload,
    }
}
