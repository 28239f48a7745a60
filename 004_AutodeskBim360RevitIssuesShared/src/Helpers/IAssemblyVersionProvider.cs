/*
 * Declares a lookup of the assembly version for a given type.
 */
using System;

namespace Autodesk.Bim360.Revit.Issues.Shared.Helpers
{
    public interface IAssemblyVersionProvider
    {
        Version GetVersion(Type type);
    }
}
