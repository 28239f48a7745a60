using Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Autodesk.Bim360.Revit.Issues.Shared
{
    /// <summary>
    ///     Identify the api method which will be used to get related forge models
    /// </summary>
    public interface IRelatedModelsProviderProxy
    {
        /// <summary>
        ///     This method will return a task which has a list of related forge project models
        /// </summary>
        /// <param name="hubId">This parameter is used to get forge project models which are associated to this hub</param>
        /// <param name="projectId">This parameter is used to get forge project models which are associated to this project</param>
        /// <param name="filename">This refers to file name of aec model</param>
        /// <param name="cancellationToken">This parameter can be used to cancel this task</param>
        /// <returns>This method will return a task which has a list of related forge project models.</returns>
        Task<IReadOnlyCollection<RelatedModel>> GetRelatedModels(string hubId, string projectId,
            string filename,
            CancellationToken cancellationToken = default);
    }
}
