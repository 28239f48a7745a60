using Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities;
using System.Collections.Generic;

namespace Autodesk.Bim360.Revit.Issues.Shared.Remoting
{
    /// <summary>
    ///     Identify the api method which will be used to get related forge project models in remoting domain
    /// </summary>
    public interface IRemoteRelatedModelsProvider
    {
        /// <summary>
        ///     This method will return a cross-process asynchronous operation which gets a list of related forge models
        /// </summary>
        /// <param name="hubId">This parameter is used to get forge project models which are associated to this hub</param>
        /// <param name="projectId">This parameter is used to get forge project models which are associated to this project</param>
        /// <param name="filename">This refers to file name of aec model</param>
        /// <returns>This method will return a task which has a list of related forge project models.</returns>
        RemoteTask<IReadOnlyCollection<RelatedModel>> GetRelatedModels(string hubId, string projectId, string filename);
    }
}
