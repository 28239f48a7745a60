/*
 * Chooses between the cloud and desktop connector loaders for a Revit document and combines the
 * loaded model properties with the account's region. GetModelPropsLoadInfo picks the route from
 * the document's flags. GetProps then follows the IsInCloud flag that the chosen loader stored in
 * the load info, so the two calls must be used as a pair. The region comes from the region cache,
 * keyed by account id.
 */
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Bim360.Revit.Issues.Addin.Caching;
using Autodesk.Bim360.Revit.Issues.Shared;
using Autodesk.Bim360.Revit.Issues.Shared.Exceptions;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Issues.Addin.ModelProvision
{
    public class PropsProvider : IPropsProvider
    {
        private readonly ICloudPropsLoader _cloudPropsLoader;

        private readonly IDesktopConnectorPropsLoader _desktopConnectorPropsLoader;

        private readonly IRegionCache _regionCache;

        public PropsProvider(
            ICloudPropsLoader cloudPropsLoader,
            IDesktopConnectorPropsLoader desktopConnectorPropsLoader,
            IRegionCache regionCache)
        {
            _cloudPropsLoader = cloudPropsLoader;
            _desktopConnectorPropsLoader = desktopConnectorPropsLoader;
            _regionCache = regionCache;
        }

        public ModelPropsLoadInfo GetModelPropsLoadInfo(IDocument document)
        {
            if (document == null)
            {
                throw new System.ArgumentNullException(nameof(document));
            }
            // A workshared document that has been detached is rejected here, before the cloud
            // check would send it to the cloud loader.
            if (document.IsWorkshared && document.IsDetached)
            {
                throw new NotCloudModelException();
            }

            // Any workshared document counts as cloud even when IsModelInCloud is false. Only
            // non-workshared local files use the desktop connector.
            var isModelInCloud = document.IsModelInCloud || document.IsWorkshared;
            if (!isModelInCloud)
            {
                return _desktopConnectorPropsLoader.GetModelPropsLoadInfo(document);
            }
            return _cloudPropsLoader.GetModelPropsLoadInfo(document);
        }

        public async Task<IssueModelProps> GetProps(ModelPropsLoadInfo loadInfo, CancellationToken cancellationToken)
        {
            if (loadInfo == null)
            {
                throw new System.ArgumentNullException(nameof(loadInfo));
            }

            // The cloud loader is given only the id, while the desktop connector loader takes the
            // whole load info.
            var loadPropsTask = loadInfo.IsInCloud
                ? _cloudPropsLoader.LoadPropsAsync(loadInfo.PermanentId, cancellationToken)
                : _desktopConnectorPropsLoader.LoadPropsAsync(loadInfo, cancellationToken);
            // The props load and the region lookup start together. WhenAll waits for both and
            // rethrows if either one fails.
            var getRegionTask = _regionCache.GetRegion(loadInfo.PermanentId.AccountId, cancellationToken);
            await Task.WhenAll(loadPropsTask, getRegionTask).ConfigureAwait(false);

            // Both tasks have already finished here, so these awaits only unwrap the results.
            var modelProps = await loadPropsTask.ConfigureAwait(false);
            Region region = await getRegionTask.ConfigureAwait(false);
            // An unloaded desktop connector result still gets a region, looked up from the account
            // id in the load info.
            modelProps.Region = region.ToString();
            return modelProps;
        }
    }
}
