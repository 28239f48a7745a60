using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit.Mocking
{
    /// <summary>
    /// Adapter for <see cref="System.Environment.GetFolderPath"/>.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class EnvironmentAdapter : IEnvironment
    {
        /// <summary>
        /// Calls <see cref="System.Environment.GetFolderPath"/>.
        /// </summary>
        /// <inheritdoc />
        public string GetFolderPath(Environment.SpecialFolder folder)
        {
            return Environment.GetFolderPath(folder);
        }
    }
}
