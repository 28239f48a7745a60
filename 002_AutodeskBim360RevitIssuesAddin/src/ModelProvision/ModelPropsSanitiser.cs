/*
 * Filters a model list down to the models that are not flagged deleted and whose parent folder the
 * forge client reports as not deleted. Folder ids are collected once and sent in a single
 * FilterDeletedFolders call.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Bim360.Revit.Issues.Shared;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Issues.Addin.ModelProvision
{
    public class ModelPropsSanitiser : IModelPropsSanitiser
    {
        private readonly IForgeClient _forgeClient;

        public ModelPropsSanitiser(IForgeClient forgeClient)
        {
            _forgeClient = forgeClient;
        }

        // Remove any models that are inside deleted folders.
        public async Task<IReadOnlyCollection<IssueModelProps>> RemoveDeletedModels(
            IReadOnlyCollection<IssueModelProps> models,
            CancellationToken cancellationToken)
        {
            models.IsNotNull(nameof(models));

            var undeletedModels = models.Where(rp => !rp.IsDeleted).ToList();
            if (!undeletedModels.Any())
            {
                // An empty filtered list returns early, so no forge request is made.
                return new List<IssueModelProps>();
            }

            // Every folder is checked within the project id of the first undeleted model.
            var firstProject = undeletedModels.Select(m => m.PermanentId.ProjectId).First();
            // Distinct stops models that share a folder from sending its urn twice.
            var modelFolderUrns = undeletedModels.Select(m => m.ParentId).Distinct().ToList();
            var undeletedFolderUrns = await _forgeClient
                .FilterDeletedFolders(
                    firstProject,
                    modelFolderUrns,
                    cancellationToken)
                .ConfigureAwait(false);

            return undeletedModels
                .Where(m => undeletedFolderUrns.Contains(m.ParentId))
                .ToList();
        }
    }
}
