/*
 * Keeps only those related models whose cloud item, looked up by model URN, has the same name as
 * the active model. All URNs go to the service in a single ListItemsAsync call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Autodesk.Bim360.Revit.Issues.Addin.ModelProvision;
using Autodesk.Bim360.Revit.Issues.Shared;

namespace Autodesk.Bim360.Revit.Issues.Addin.Validation
{
    public class RelatedModelPropsValidator : IRelatedModelPropsValidator
    {
        private readonly IForgeClientProxy _forgeClient;

        public RelatedModelPropsValidator(IForgeClientProxy forgeClient)
        {
            _forgeClient = forgeClient;
        }

        public async Task<IReadOnlyCollection<RelatedModelProps>> GetValidAsync(string activeModelName, IEnumerable<RelatedModelProps> relatedModelProps)
        {
            if (activeModelName == null)
            {
                throw new ArgumentNullException(nameof(activeModelName));
            }

            if (relatedModelProps == null)
            {
                throw new ArgumentNullException(nameof(relatedModelProps));
            }

            var relatedModels = relatedModelProps.ToList();
            if (!relatedModels.Any())
            {
                // No work needed if no related models were found.
                return relatedModels;
            }

            var urns = relatedModels.Select(x => x.PermanentId.ModelUrn).ToList();
            // The project id comes from the first entry only, so every entry is assumed to be in
            // that project.
            var projectId = relatedModels.First().PermanentId.ProjectId;
            var response = await _forgeClient.ListItemsAsync(urns, projectId).ConfigureAwait(false);

            // Example: for URNs A and B, if the service returns A named "Tower.rvt" and B named
            // "Annex.rvt", an active model named "Tower.rvt" keeps only A. URNs missing from the
            // response are dropped, and names must match exactly, including case.
            var result = relatedModels
                .Where(
                    x => response.Any(
                        y => x.PermanentId.ModelUrn == y.ItemUrn && y.Name == activeModelName))
                .ToList();

            return result;
        }
    }
}
