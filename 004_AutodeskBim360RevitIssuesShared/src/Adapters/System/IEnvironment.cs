/*
 * Resolves a special folder's path through a replaceable interface instead of Environment.
 */
using System;

namespace Autodesk.Bim360.Revit.Issues.Shared.Adapters.System
{
    public interface IEnvironment
    {
        String GetFolderPath(Environment.SpecialFolder folder);
    }
}
