/*
 * Uploads a byte array to an OSS object in three ordered steps. It first requests a signed upload,
 * then PUTs the bytes straight to the returned URL with a named HTTP client. Last, it completes
 * the upload with the upload key from the first step, an MD5 ETag, the size, and
 * content-disposition and cache-control headers.
 */
using System.Net.Http.Headers;
using System.Security.Cryptography;
using Autodesk.Extensions;
using Autodesk.Extensions.Conversion;
using Autodesk.Oss.Generated.Client;

namespace Autodesk.Bim360.Revit.Issues.Remote.Oss;

public sealed class OssUploader : IOssUploader
{
    private readonly IOssClient _ossClient;
    private readonly IHttpClientFactory _httpClientFactory;

    public OssUploader(IOssClient ossClient, IHttpClientFactory httpClientFactory)
    {
        Check.IsNotNull(ossClient);
        Check.IsNotNull(httpClientFactory);

        _ossClient = ossClient;
        _httpClientFactory = httpClientFactory;
    }

    public async Task UploadObject(OssObject ossObject, byte[] data, string fileName, string mimeType, CancellationToken token)
    {
        Check.IsNotNull(ossObject);
        Check.IsNotNull(data);
        Check.IsNotNullOrWhitespace(fileName);
        Check.IsNotNullOrWhitespace(mimeType);

        var signedUploadResponse = await _ossClient
                .StartSignedUploadAsync(ossObject.BucketKey, ossObject.ObjectName, cancellationToken: token)
                .ConfigureAwait(false);

        // Single throws unless the signed-upload response holds exactly one URL, so this path
        // supports only a one-part upload.
        await PutData(token, signedUploadResponse.Urls.Single(), data, fileName, mimeType)
                .ConfigureAwait(false);

        // The ETag is the lowercase hex MD5 of the full payload, so it is always 32 hex characters
        // and describes that single part.
        var eTag = CalculateEtagFromData(data);
        var request = new CompleteSignedUploadRequest
                      {
                              ETags  = new[] { eTag },
                              Size   = data.Length,
                              UploadKey = signedUploadResponse.UploadKey,
                      };

        // FileNameStar adds the RFC 5987 encoded form, so names with non-ASCII characters survive
        // alongside the plain filename parameter.
        var disposition = new ContentDispositionHeaderValue("attachment")
                          {
                                  FileName = fileName,
                                  FileNameStar = fileName
                          };

        var cacheControl = new CacheControlHeaderValue()
                           {
                                   MaxAge               = TimeSpan.FromDays(30),
                                   Private              = true,
                                   MustRevalidate       = true
                           };

        // Adding a string to the header value uses its text form, so the immutable and
        // stale-if-error directives, which the typed header has no properties for, are appended
        // after its own directives.
        var cacheControlHeader = cacheControl + ", immutable, stale-if-error=86400";

        await _ossClient
                .CompleteSignedUploadAsync(ossObject.BucketKey, ossObject.ObjectName, mimeType, disposition.ToString(), cacheControl: cacheControlHeader, body: request, cancellationToken: token)
                .ConfigureAwait(false);
    }

    private string CalculateEtagFromData(byte[] data)
    {
        using var md5 = MD5.Create();

        var hashBytes = md5.ComputeHash(data);
        var eTag      = hashBytes.ToHexString().ToLowerInvariant();

        return eTag;
    }

    private async Task PutData(CancellationToken token, Uri signedUri, byte[] data, string fileName, string mimeType)
    {
        using var bodyContent = new ByteArrayContent(data);

        using var client = _httpClientFactory.CreateClient(ServiceCollectionExtensions.S3UploadClientIdentifier);

        using var response = await client.PutAsync(signedUri, bodyContent, token)
                                         .ConfigureAwait(false);

        // A non-success status throws here, so a failed PUT never reaches the completion call.
        response.EnsureSuccessStatusCode();
    }
}
