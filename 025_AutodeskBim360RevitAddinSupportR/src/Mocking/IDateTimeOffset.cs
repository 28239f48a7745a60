namespace Autodesk.Bim360.Revit.Addin.Support.Revit.Mocking;

/// <summary>
/// Static wrapper interface for reading <see cref="DateTimeOffset.UtcNow"/>.
/// </summary>
public interface IDateTimeOffset
{
    /// <summary>Get the current time in UTC.</summary>
    DateTimeOffset UtcNow { get; }
}
