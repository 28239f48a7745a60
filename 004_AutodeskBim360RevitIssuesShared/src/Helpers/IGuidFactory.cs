/*
 * Puts creation of new GUIDs behind a single method on an interface.
 */
using System;

namespace Autodesk.Bim360.Revit.Issues.Shared.Helpers
{
  public interface IGuidFactory
  {
    Guid NewGuid();
  }
}
