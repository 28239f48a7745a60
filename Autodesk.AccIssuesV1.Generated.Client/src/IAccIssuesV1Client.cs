namespace Autodesk.AccIssuesV1.Generated.Client {
    [System.CodeDom.Compiler.GeneratedCode("NSwag", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public interface IAccIssuesV1Client {
        System.Threading.Tasks.Task<Issue> PostIssueAsync(string projectId, IssuePost body);

        System.Threading.Tasks.Task<Issue> PostIssueAsync(string projectId, IssuePost body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task CreateAttachmentsBatchAsync(string projectId, string issueId, AttachmentsBatchPost body, System.Threading.CancellationToken cancellationToken);
    }
}
