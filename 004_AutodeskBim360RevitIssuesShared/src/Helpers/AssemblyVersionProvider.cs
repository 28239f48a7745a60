/*
 * Reads the version number stored in the name of the assembly that defines a given type.
 */
namespace Autodesk.Bim360.Revit.Issues.Shared.Helpers
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    [ExcludeFromCodeCoverage]
    public class AssemblyVersionProvider : IAssemblyVersionProvider
    {
        public Version GetVersion(Type type)
        {
            // A null type is rejected up front with ArgumentNullException.
            if (type == null)
            {
                throw new ArgumentNullException(nameof(type));
            }

            return type.Assembly.GetName().Version;
        }
    }
}
