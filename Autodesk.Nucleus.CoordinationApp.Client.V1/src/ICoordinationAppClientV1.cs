using Autodesk.Nucleus.CoordinationApp.Entities.V1;

namespace Autodesk.Nucleus.CoordinationApp.Client.V1 {
    [System.CodeDom.Compiler.GeneratedCode("NSwag", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public interface ICoordinationAppClientV1 {
        System.Threading.Tasks.Task<Acc2dIssuesResponse> GetIssuesTransforms(System.Guid projectId, Acc2dIssuesRequest body, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<TwoDimensionalViewableResponse> GetTwoDimensionalViewablesTransforms(System.Guid projectId, string versionUrn, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<TipBubbleMetadataResponse> GetTipBubblesMetadata(System.Guid projectId, System.Collections.Generic.IEnumerable<string> versionUrns, bool? includePhases = null, System.Threading.CancellationToken cancellationToken = default);
    }
}
