/*
 * Sets all push pins asynchronously from arrays of full and partial pin data strings.
 */
using System.Threading.Tasks;
namespace Autodesk.Bim360.Revit.Issues.Addin.PushPins;

public interface ISetAllPushPinsCoordinator
{
    Task SetAllPushPinsAsync(string[] fullPushPinDataArray, string[] partialPushPinDataArray);
}
