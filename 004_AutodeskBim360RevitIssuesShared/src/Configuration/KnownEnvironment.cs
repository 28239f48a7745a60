/*
 * Enumerates the named environments and the two environment kinds, UI and Data.
 */
namespace Autodesk.Bim360.Revit.Issues.Shared.Configuration
{
  public enum KnownEnvironment
  {
    /// <summary>
    /// Being first, Unknown is the default value, zero.
    /// </summary>
    Unknown,
    Production,
    Staging,
    Qa,
    Development,
    Local,
  }

  public enum KnownEnvironmentType
  {
    /// <summary>
    /// Numbering starts at one, so a default of zero matches no member.
    /// </summary>
    Ui = 1,

    Data = 2,
  }
}
