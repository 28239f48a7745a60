/*
 * Request for clearing push pins; it always passes true to the BaseRequest constructor.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.Eventing.ClearPushPin
{
    public class ClearPushPinsRequest : BaseRequest
    {
        public ClearPushPinsRequest()
            :base(true)
        {
        }
    }
}
