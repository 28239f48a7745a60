/*
 * In-memory caches for coordination spaces, overview models and associated models, each held in
 * its own dictionary. Lookups return null on a miss instead of throwing. The overview and
 * associated setters remove an existing entry when given null. Keys go straight to Dictionary, so
 * a null key is rejected by it.
 */
using System.Collections.Generic;

namespace Autodesk.Bim360.Revit.Issues.Addin.ModelProvision
{
    public class RelatedDataCache : IRelatedDataCache
    {
        /// <summary>
        /// Coordination spaces are keyed by the project and folder URN joined with a hyphen.
        /// </summary>
        private readonly IDictionary<string, IList<RelatedCoordinationSpace>> _relatedCoordinationSpaceCache = new Dictionary<string, IList<RelatedCoordinationSpace>>();
        private readonly IDictionary<string, IssueModelProps> _overviewModelCache = new Dictionary<string, IssueModelProps>();
        private readonly IDictionary<string, RelatedModelProps> _associatedModelCache = new Dictionary<string, RelatedModelProps>();

        public IList<RelatedCoordinationSpace> GetCoordinationSpaces(string projectId, string folderUrn)
        {
            _relatedCoordinationSpaceCache.TryGetValue(GetCoordinationSpacesCacheKey(projectId, folderUrn), out var relatedCoordinationSpaces);
            return relatedCoordinationSpaces;
        }

        public void SetCoordinationSpaces(string projectId, string folderUrn, IList<RelatedCoordinationSpace> coordinationSpaces)
        {
            _relatedCoordinationSpaceCache[GetCoordinationSpacesCacheKey(projectId, folderUrn)] = coordinationSpaces;
        }

        private string GetCoordinationSpacesCacheKey(string projectId, string folderUrn)
        {
            // For projectId "p1" and folderUrn "f1", the key is "p1-f1".
            return $"{projectId}-{folderUrn}";
        }

        public IssueModelProps GetOverviewModel(string key)
        {
            _overviewModelCache.TryGetValue(key, out var overviewModel);
            return overviewModel;
        }

        /// <summary>
        /// Null for an existing key removes the entry. Null for an absent key stores a null entry,
        /// which GetOverviewModel reports the same as a miss.
        /// </summary>
        public void SetOverviewModel(string key, IssueModelProps overviewModel)
        {
            if (overviewModel == null && _overviewModelCache.ContainsKey(key))
            {
                _overviewModelCache.Remove(key);
            }
            else
            {
                _overviewModelCache[key] = overviewModel;
            }
        }

        public RelatedModelProps GetAssociatedModel(string modelUrn)
        {
            _associatedModelCache.TryGetValue(modelUrn, out var associatedModel);
            return associatedModel;
        }

        /// <summary>
        /// Follows the same null-removal rule as SetOverviewModel.
        /// </summary>
        public void SetAssociatedModel(string modelUrn, RelatedModelProps associatedModel)
        {
            if (associatedModel == null && _associatedModelCache.ContainsKey(modelUrn))
            {
                _associatedModelCache.Remove(modelUrn);
            }
            else
            {
                _associatedModelCache[modelUrn] = associatedModel;
            }
        }
        /// <summary>
        /// A null list is ignored. Entries that are null or lack a non-blank ModelUrn are skipped,
        /// and a later entry with the same URN overwrites an earlier one.
        /// </summary>
        public void SetAssociatedModels(IList<RelatedModelProps> associatedModels)
        {
            if (associatedModels == null)
            {
                return;
            }

            foreach (var associatedModel in associatedModels)
            {
                if (!string.IsNullOrWhiteSpace(associatedModel?.PermanentId?.ModelUrn))
                {
                    SetAssociatedModel(associatedModel.PermanentId.ModelUrn, associatedModel);
                }
            }
        }
    }
}
