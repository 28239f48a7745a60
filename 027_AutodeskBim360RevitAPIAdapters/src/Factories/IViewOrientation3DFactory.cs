/*
 * Builds a 3D view orientation from an eye position, an up direction and a forward direction.
 */
using Autodesk.Bim360.RevitAPI.Adapters.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.Factories;

public interface IViewOrientation3DFactory
{
    IViewOrientation3D Create(IXYZ eyePosition, IXYZ upDirection, IXYZ forwardDirection);
}
