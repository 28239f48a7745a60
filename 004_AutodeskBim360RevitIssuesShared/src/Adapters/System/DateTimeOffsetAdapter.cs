using System;

namespace Autodesk.Bim360.Revit.Issues.Shared.Adapters.System
{
    /// <summary>
    /// A simple wrapper class for static methods that make it difficult to test.
    /// </summary>
    public class DateTimeOffsetAdapter : IDateTimeOffset
    {
        public DateTimeOffset UtcNow => DateTimeOffset.UtcNow;
    }
}
