/*
 * Lists a directory's files that match a pattern as IFileInfo items.
 */
using System.Collections.Generic;

namespace Autodesk.Bim360.Revit.Issues.Shared.Adapters.System.IO
{
    public interface IDirectoryInfo
    {
        List<IFileInfo> GetFiles(string searchPattern);
    }
}
