/*
 * Asynchronously filters a collection of model props, returning a read-only collection without the
 * models found to be deleted.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
namespace Autodesk.Bim360.Revit.Issues.Addin.ModelProvision;
public interface IModelPropsSanitiser
{
    Task<IReadOnlyCollection<IssueModelProps>> RemoveDeletedModels(IReadOnlyCollection<IssueModelProps> models, CancellationToken cancellationToken);
}
