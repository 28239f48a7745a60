/*
 * Exposes one read-only value naming the environment currently in use.
 */
namespace Autodesk.Bim360.Revit.Issues.Shared.Configuration
{
  public interface IEnvironmentProvider
  {
    KnownEnvironment CurrentEnvironment { get; }
  }
}
