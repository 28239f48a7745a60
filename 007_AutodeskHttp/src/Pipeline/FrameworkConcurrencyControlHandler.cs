/*
 * Limits concurrent requests per URI, falling back to the service point manager's default
 * connection limit when the pipeline sets none.
 */
using Autodesk.Extensions;


namespace Autodesk.Http.Pipeline
{
    public class FrameworkConcurrencyControlHandler : LimitsConcurrencyControlHandler
    {
        public FrameworkConcurrencyControlHandler(IUriConcurrencyMap concurrencyMap, IServicePointManager servicePointManager)
            : base(concurrencyMap, servicePointManager, isNetFramework: true) { }
    }
}
