/*
 * Exposes one call, PokeRevit, on the host application; it takes no arguments and returns nothing.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.Helpers;

public interface IRevitHelper
{
    void PokeRevit();
}
