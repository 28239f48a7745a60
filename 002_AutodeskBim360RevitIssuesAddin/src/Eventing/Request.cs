/*
 * Base request carrying an identifier that is fixed at construction; only subclasses can create
 * one.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.Eventing
{
    public class Request
    {
        protected Request(RequestId requestId)
        {
            RequestId = requestId;
        }

        public RequestId RequestId { get; }
    }
}
