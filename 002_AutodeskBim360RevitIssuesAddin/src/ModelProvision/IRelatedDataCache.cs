/*
 * Get/set pairs for related data: coordination spaces keyed by project id and folder URN, overview
 * model props keyed by a string, and associated model props keyed by model URN.
 * SetAssociatedModels stores a list and takes no key.
 */
using Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities;
using System.Collections.Generic;
using Nito.AsyncEx.Synchronous;
using ForgeEntities = Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities;
namespace Autodesk.Bim360.Revit.Issues.Addin.ModelProvision;

public interface IRelatedDataCache
{
    IList<RelatedCoordinationSpace> GetCoordinationSpaces(string projectId, string folderUrn);
    void SetCoordinationSpaces(string projectId, string folderUrn, IList<RelatedCoordinationSpace> coordinationSpaces);

    IssueModelProps GetOverviewModel(string key);
    void SetOverviewModel(string key, IssueModelProps overviewModel);

    RelatedModelProps GetAssociatedModel(string modelUrn);
    void SetAssociatedModel(string modelUrn, RelatedModelProps associatedModel);
    void SetAssociatedModels(IList<RelatedModelProps> associatedModels);
}
