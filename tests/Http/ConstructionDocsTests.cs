/*
 * Sends CreateStorageLocationAsync to a LocalServer that returns a storage URN only when the JSON
 * body names snap.jpg, and 404 otherwise. It checks the mapped result, the method and path used,
 * and that a failure surfaces as HttpRequestException with its status code.
 */
using Autodesk.ConstructionDocsV3.Generated.Client;

namespace Tests.Http;

public class ConstructionDocsTests
{
    [Fact]
    public async Task StorageLocationIsCreatedAndAFailureKeepsItsStatus()
    {
        var project = Guid.NewGuid();
        using var server = new LocalServer(s => s.Body.Contains("\"fileName\":\"snap.jpg\"")
            ? new(201, "{\"urn\":\"urn:adsk.objects:os.object:bucket/snap.jpg\"}")
            : new(404));
        // The trailing slash on dm/v2/ keeps that segment when relative request paths are resolved
        // against the base address.
        var client = new ConstructionDocsV3Client(new HttpClient { BaseAddress = new Uri(server.BaseUri, "dm/v2/") });

        var created = await client.CreateStorageLocationAsync(project, new CreateStorageLocationRequest { FileName = "snap.jpg" });

        Assert.Equal("urn:adsk.objects:os.object:bucket/snap.jpg", created.Urn);
        Assert.Equal(("POST", $"/dm/v2/projects/{project}/storage"), (server.Requests.Single().Method, server.Requests.Single().PathAndQuery));
        var ex = await Assert.ThrowsAsync<HttpRequestException>(() => client.CreateStorageLocationAsync(project, new CreateStorageLocationRequest { FileName = "other" }));
        Assert.Equal(System.Net.HttpStatusCode.NotFound, ex.StatusCode);
    }
}
