/*
 * A file's display name and full path as read-only properties.
 */
namespace Autodesk.Bim360.Revit.Issues.Shared.Adapters.System.IO
{
    public interface IFileInfo
    {
        string Name { get; }
        string FullName { get; }
    }
}
