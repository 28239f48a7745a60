namespace Autodesk.AccIssuesV1.Generated.Client {
    [System.CodeDom.Compiler.GeneratedCode("NSwag", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class AccIssuesV1Client : IAccIssuesV1Client {
        private readonly System.Net.Http.HttpClient _httpClient;
        private readonly System.Lazy<Newtonsoft.Json.JsonSerializerSettings> _settings;

        public AccIssuesV1Client(System.Net.Http.HttpClient httpClient) {
            _httpClient = httpClient;
            _settings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(() => new Newtonsoft.Json.JsonSerializerSettings());
        }

        protected Newtonsoft.Json.JsonSerializerSettings JsonSerializerSettings { get { return _settings.Value; } }

        public virtual System.Threading.Tasks.Task<Issue> PostIssueAsync(string projectId, IssuePost body) {
            return PostIssueAsync(projectId, body, System.Threading.CancellationToken.None);
        }

        public virtual async System.Threading.Tasks.Task<Issue> PostIssueAsync(string projectId, IssuePost body, System.Threading.CancellationToken cancellationToken) {
            if (projectId == null)
                throw new System.ArgumentNullException("projectId");
            if (body == null)
                throw new System.ArgumentNullException("body");

            var responseText_ = await SendAsync("projects/" + System.Uri.EscapeDataString(projectId) + "/issues", body, cancellationToken).ConfigureAwait(false);
            return Newtonsoft.Json.JsonConvert.DeserializeObject<Issue>(responseText_, _settings.Value);
        }

        public virtual async System.Threading.Tasks.Task CreateAttachmentsBatchAsync(string projectId, string issueId, AttachmentsBatchPost body, System.Threading.CancellationToken cancellationToken) {
            if (projectId == null)
                throw new System.ArgumentNullException("projectId");
            if (issueId == null)
                throw new System.ArgumentNullException("issueId");
            if (body == null)
                throw new System.ArgumentNullException("body");

            await SendAsync("projects/" + System.Uri.EscapeDataString(projectId) + "/issues/" + System.Uri.EscapeDataString(issueId) + "/attachments", body, cancellationToken).ConfigureAwait(false);
        }

        private async System.Threading.Tasks.Task<string> SendAsync(string url_, object body, System.Threading.CancellationToken cancellationToken) {
            using (var request_ = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Post, url_)) {
                request_.Content = new System.Net.Http.StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(body, _settings.Value), System.Text.Encoding.UTF8, "application/json");
                request_.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse("application/json"));
                using (var response_ = await _httpClient.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false)) {
                    var responseText_ = await response_.Content.ReadAsStringAsync(cancellationToken).ConfigureAwait(false);
                    var status_ = (int)response_.StatusCode;
                    if (status_ == 201 || status_ == 200)
                        return responseText_;
                    throw new ApiException("The HTTP status code of the response was not expected (" + status_ + ").", status_, responseText_, null);
                }
            }
        }
    }
}
