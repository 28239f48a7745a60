using System;

namespace Autodesk.Bim360.Revit.Issues.Shared.Adapters.System.IO
{
    /// <summary>
    ///     Defines an interface for the System.DateTimeOffset wrapper.
    /// </summary>
    public interface IDateTimeOffset
    {
        /// <summary>
        ///     Gets a DateTimeOffset object that mimics static property
        ///     <see cref="DateTimeOffset.UtcNow" />
        /// </summary>
        DateTimeOffset
            UtcNow { get; }
    }
}
