/*
 * Turns a collection of issue model props into the page's model collection through
 * ModelPropsConverter, passing no source so that each model's source follows its own model type.
 * It can also return that collection as JSON.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Bim360.Revit.Issues.Addin.Extensions;
using Autodesk.Bim360.Revit.Issues.Addin.ModelProvision.DTO;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Issues.Addin.ModelProvision
{
    public class ModelCollectionProvider : IModelCollectionProvider
    {
        public ModelCollection GetModelCollection(IReadOnlyCollection<IssueModelProps> propsCollection)
        {
            Check.IsNotNull(propsCollection, nameof(propsCollection));

            // Null entries are skipped rather than converted. An empty input gives an empty Models
            // list, and Error is always left null here.
            return new ModelCollection
            {
                Models = propsCollection.Where(p => p != null).Select(p => ModelPropsConverter.ConvertToModel(p, null)).ToList(),
            };
        }

        public string GetModelCollectionJson(IReadOnlyCollection<IssueModelProps> propsCollection) =>
            GetModelCollection(propsCollection).ToJson();
    }
}
