/*
 * Base for custom JSON response marshallers used with the TMarshaller overload of
 * GetResponseAsync.
 */
namespace Autodesk.Http.Fluent.Implementation
{
    public abstract class JsonResponseMarshaller<T> : ErrorResponseMarshaller<JsonResponse<T>>
    {
        protected JsonResponseMarshaller()
        {
        }
    }
}
