namespace Autodesk.Oss.Generated.Client {
    [System.CodeDom.Compiler.GeneratedCode("NSwag", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public interface IOssClient {
        System.Threading.Tasks.Task<StartSignedUploadResponse> StartSignedUploadAsync(string bucketKey, string objectKey, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task CompleteSignedUploadAsync(string bucketKey, string objectKey, string contentType, string contentDisposition, string cacheControl = null, CompleteSignedUploadRequest body = null, System.Threading.CancellationToken cancellationToken = default);
    }
}
