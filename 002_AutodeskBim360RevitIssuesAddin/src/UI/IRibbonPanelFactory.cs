/*
 * Creates the ribbon panel; it takes no arguments and returns nothing.
 */
using Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities;
using Microsoft.Extensions.Logging;
namespace Autodesk.Bim360.Revit.Issues.Addin.UI;

public interface IRibbonPanelFactory
{
    void Create();
}
