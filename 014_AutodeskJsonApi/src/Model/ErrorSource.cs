/*
 * Points to what in a request caused an error.
 */
namespace Autodesk.JsonApi.Model
{
    public class ErrorSource
    {
        public string Pointer { get; set; }

        public string Parameter { get; set; }
    }
}
