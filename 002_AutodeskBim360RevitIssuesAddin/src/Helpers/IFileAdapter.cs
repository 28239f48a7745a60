namespace Autodesk.Bim360.Revit.Issues.Addin.Helpers
{
    /// <summary>
    /// an interface wrapper for file operations
    /// </summary>
    public interface IFileAdapter
    {
        /// <summary>
        /// return if a file exists or no
        /// </summary>
        /// <param name="path">path to the file</param>
        /// <returns>exists</returns>
        bool Exists(string path);
    }
}
