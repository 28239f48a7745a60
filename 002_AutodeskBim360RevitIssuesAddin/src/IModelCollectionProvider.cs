using System.Collections.Generic;
using Autodesk.Bim360.Revit.Issues.Addin.ModelProvision;
using Autodesk.Bim360.Revit.Issues.Addin.ModelProvision.DTO;
namespace Autodesk.Bim360.Revit.Issues.Addin
{
    /// <summary>
    /// Provides the ModelCollection. 
    /// </summary>
    public interface IModelCollectionProvider
    {
        /// <summary>
        /// Get the <see cref="ModelCollection"/> from the IssueModelProps
        /// </summary>
        /// <param name="propsCollection">IssueModelProps collection</param>
        /// <returns>A single ModelCollection DTO.</returns>
        ModelCollection GetModelCollection(IReadOnlyCollection<IssueModelProps> propsCollection);
        /// <summary>
        /// Get the <see cref="ModelCollection"/> in a json string from the IssueModelProps.
        /// </summary>
        /// <param name="propsCollection">IssueModelProps collection</param>
        /// <returns>The ModelCollection as a json string.</returns>
        string GetModelCollectionJson(IReadOnlyCollection<IssueModelProps> propsCollection);
    }
}
