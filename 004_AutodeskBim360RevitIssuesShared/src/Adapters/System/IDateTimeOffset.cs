/*
 * Lets callers read the current UTC time through a replaceable interface.
 */
using System;

namespace Autodesk.Bim360.Revit.Issues.Shared.Adapters.System
{
    public interface IDateTimeOffset
    {
        DateTimeOffset UtcNow { get; }
    }
}
