using Autodesk.Nucleus.CoordinationApp.Entities.V1;

namespace Autodesk.Nucleus.CoordinationApp.Client.V1 {
    [System.CodeDom.Compiler.GeneratedCode("NSwag", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class CoordinationAppClientV1 : ICoordinationAppClientV1 {
        private readonly System.Net.Http.HttpClient _httpClient;
        private readonly System.Lazy<Newtonsoft.Json.JsonSerializerSettings> _settings;

        public CoordinationAppClientV1(System.Net.Http.HttpClient httpClient) {
            _httpClient = httpClient;
            _settings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(() => new Newtonsoft.Json.JsonSerializerSettings());
        }

        public virtual System.Threading.Tasks.Task<Acc2dIssuesResponse> GetIssuesTransforms(System.Guid projectId, Acc2dIssuesRequest body, System.Threading.CancellationToken cancellationToken = default) {
            if (body == null)
                throw new System.ArgumentNullException("body");
            var url_ = "v1/projects/" + System.Uri.EscapeDataString(projectId.ToString()) + "/issues/transforms";
            return SendAsync<Acc2dIssuesResponse>(System.Net.Http.HttpMethod.Post, url_, body, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<TwoDimensionalViewableResponse> GetTwoDimensionalViewablesTransforms(System.Guid projectId, string versionUrn, System.Threading.CancellationToken cancellationToken = default) {
            if (versionUrn == null)
                throw new System.ArgumentNullException("versionUrn");
            var url_ = "v1/projects/" + System.Uri.EscapeDataString(projectId.ToString()) + "/viewables/2d?versionUrn=" + System.Uri.EscapeDataString(versionUrn);
            return SendAsync<TwoDimensionalViewableResponse>(System.Net.Http.HttpMethod.Get, url_, null, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<TipBubbleMetadataResponse> GetTipBubblesMetadata(System.Guid projectId, System.Collections.Generic.IEnumerable<string> versionUrns, bool? includePhases = null, System.Threading.CancellationToken cancellationToken = default) {
            if (versionUrns == null)
                throw new System.ArgumentNullException("versionUrns");
            var urlBuilder_ = new System.Text.StringBuilder("v1/projects/" + System.Uri.EscapeDataString(projectId.ToString()) + "/tipbubbles?");
            foreach (var item_ in versionUrns)
                urlBuilder_.Append("versionUrns=").Append(System.Uri.EscapeDataString(item_)).Append('&');
            if (includePhases != null)
                urlBuilder_.Append("includePhases=").Append(includePhases.Value ? "true" : "false").Append('&');
            urlBuilder_.Length--;
            return SendAsync<TipBubbleMetadataResponse>(System.Net.Http.HttpMethod.Get, urlBuilder_.ToString(), null, cancellationToken);
        }

        protected virtual async System.Threading.Tasks.Task<T> SendAsync<T>(System.Net.Http.HttpMethod method, string url, object body, System.Threading.CancellationToken cancellationToken) {
            using (var request_ = new System.Net.Http.HttpRequestMessage(method, url)) {
                if (body != null)
                    request_.Content = new System.Net.Http.StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(body, _settings.Value), System.Text.Encoding.UTF8, "application/json");
                request_.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse("application/json"));
                using (var response_ = await _httpClient.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false)) {
                    var responseText_ = await response_.Content.ReadAsStringAsync(cancellationToken).ConfigureAwait(false);
                    var status_ = (int)response_.StatusCode;
                    if (status_ == 200)
                        return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(responseText_, _settings.Value);
                    throw new ApiException("The HTTP status code of the response was not expected (" + status_ + ").", status_, responseText_, null);
                }
            }
        }
    }
}
