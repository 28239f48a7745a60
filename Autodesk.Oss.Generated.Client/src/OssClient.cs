namespace Autodesk.Oss.Generated.Client {
    [System.CodeDom.Compiler.GeneratedCode("NSwag", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class OssClient : IOssClient {
        private readonly System.Net.Http.HttpClient _httpClient;
        private readonly System.Lazy<Newtonsoft.Json.JsonSerializerSettings> _settings;

        public OssClient(System.Net.Http.HttpClient httpClient) {
            _httpClient = httpClient;
            _settings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(() => new Newtonsoft.Json.JsonSerializerSettings());
        }

        public virtual async System.Threading.Tasks.Task<StartSignedUploadResponse> StartSignedUploadAsync(string bucketKey, string objectKey, System.Threading.CancellationToken cancellationToken = default) {
            using (var request_ = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Get, SignedUploadUrl(bucketKey, objectKey))) {
                var responseText_ = await SendAsync(request_, cancellationToken).ConfigureAwait(false);
                return Newtonsoft.Json.JsonConvert.DeserializeObject<StartSignedUploadResponse>(responseText_, _settings.Value);
            }
        }

        public virtual async System.Threading.Tasks.Task CompleteSignedUploadAsync(string bucketKey, string objectKey, string contentType, string contentDisposition, string cacheControl = null, CompleteSignedUploadRequest body = null, System.Threading.CancellationToken cancellationToken = default) {
            using (var request_ = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Post, SignedUploadUrl(bucketKey, objectKey))) {
                if (contentType != null)
                    request_.Headers.TryAddWithoutValidation("x-ads-meta-Content-Type", contentType);
                if (contentDisposition != null)
                    request_.Headers.TryAddWithoutValidation("x-ads-meta-Content-Disposition", contentDisposition);
                if (cacheControl != null)
                    request_.Headers.TryAddWithoutValidation("x-ads-meta-Cache-Control", cacheControl);
                request_.Content = new System.Net.Http.StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(body, _settings.Value), System.Text.Encoding.UTF8, "application/json");
                await SendAsync(request_, cancellationToken).ConfigureAwait(false);
            }
        }

        private static string SignedUploadUrl(string bucketKey, string objectKey) {
            if (bucketKey == null)
                throw new System.ArgumentNullException("bucketKey");
            if (objectKey == null)
                throw new System.ArgumentNullException("objectKey");
            return "v2/buckets/" + System.Uri.EscapeDataString(bucketKey) + "/objects/" + System.Uri.EscapeDataString(objectKey) + "/signeds3upload";
        }

        private async System.Threading.Tasks.Task<string> SendAsync(System.Net.Http.HttpRequestMessage request_, System.Threading.CancellationToken cancellationToken) {
            request_.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse("application/json"));
            using (var response_ = await _httpClient.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false)) {
                var responseText_ = await response_.Content.ReadAsStringAsync(cancellationToken).ConfigureAwait(false);
                var status_ = (int)response_.StatusCode;
                if (status_ == 200)
                    return responseText_;
                throw new ApiException("The HTTP status code of the response was not expected (" + status_ + ").", status_, responseText_, null);
            }
        }
    }
}
