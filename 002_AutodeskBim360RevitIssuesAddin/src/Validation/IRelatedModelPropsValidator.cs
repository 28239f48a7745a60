/*
 * Declares an asynchronous check that takes the active model's name and related model properties
 * and returns the accepted ones.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Autodesk.Bim360.Revit.Issues.Addin.ModelProvision;

namespace Autodesk.Bim360.Revit.Issues.Addin.Validation;

public interface IRelatedModelPropsValidator
{
    Task<IReadOnlyCollection<RelatedModelProps>> GetValidAsync(string activeModelName, IEnumerable<RelatedModelProps> relatedModelProps);
}
