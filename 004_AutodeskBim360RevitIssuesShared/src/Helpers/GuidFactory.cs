using System;

namespace Autodesk.Bim360.Revit.Issues.Shared.Helpers
{
    /// <summary>
    /// Simple wrapper over Guid's static methods that make it difficult to test.
    /// </summary>
    public class GuidFactory : IGuidFactory
    {
        public Guid NewGuid()
        {
            return Guid.NewGuid();
        }
    }
}
