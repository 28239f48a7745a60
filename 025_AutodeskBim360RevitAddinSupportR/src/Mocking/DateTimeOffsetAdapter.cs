/*
 * Exposes DateTimeOffset.UtcNow behind IDateTimeOffset, read anew on each access.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit.Mocking
{
    [ExcludeFromCodeCoverage]
    public class DateTimeOffsetAdapter : IDateTimeOffset
    {
        public DateTimeOffset UtcNow => DateTimeOffset.UtcNow;
    }
}
