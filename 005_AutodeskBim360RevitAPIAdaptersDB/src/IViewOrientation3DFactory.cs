/*
 * Builds a view orientation from an eye position and up and forward directions.
 */
namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    public interface IViewOrientation3DFactory
    {
        ViewOrientation3DAdapter Create(IXYZ eyePosition, IXYZ upDirection, IXYZ forwardDirection);    

    }
}
