/*
 * Builds the three-legged data-management client through dependency injection and points it at a
 * LocalServer that answers every request with a fixed JSON:API item document. After one GetItem
 * call it checks the request path and the Authorization, Accept and x-request-id headers. It also
 * checks how the response fields map from the document.
 */
using Autodesk.Forge.Dm.Client;
using Autodesk.Forge.Dm.Client.Entities.Requests;
using Autodesk.Http;
using Microsoft.Extensions.DependencyInjection;

namespace Tests.Http;

public class ForgeDmClientTests
{
    /// <summary>
    /// The tip version appears only under included; the item links to its parent folder through
    /// relationships and to its web view through links.
    /// </summary>
    private const string Item = """
        {"data":{"type":"items","id":"urn:adsk.test:dm.lineage:abc",
                 "attributes":{"displayName":"Model.rvt","extension":{"type":"items:autodesk.core:File","version":"1.0","schema":{"href":"http://127.0.0.1/schema/items"}}},
                 "relationships":{"parent":{"data":{"type":"folders","id":"urn:adsk.test:fs.folder:f1"}}},
                 "links":{"webView":{"href":"http://127.0.0.1/view/abc"}}},
         "included":[{"type":"versions","id":"urn:adsk.test:fs.file:vf.abc?version=2",
                 "attributes":{"name":"Model.rvt","versionNumber":2,"extension":{"type":"versions:autodesk.core:File","version":"1.0","schema":{"href":"http://127.0.0.1/schema/versions"}}},
                 "relationships":{"item":{"data":{"type":"items","id":"urn:adsk.test:dm.lineage:abc"}}}}]}
        """;

    [Fact]
    public async Task GetItemGoesOutWithItsHeadersAndComesBackMapped()
    {
        using var server = new LocalServer(_ => new(200, Item, "application/vnd.api+json"));
        var services = new ServiceCollection();
        services.Configure<ForgeDmThreeLeggedOptions>(o =>
        {
            // Only scheme, host and port are set, so the request path comes entirely from the
            // client, as checked below.
            o.RestClientOptions = new RestClientOptions { Host = new UriFragment { Scheme = "http", Host = "127.0.0.1", Port = server.Port } };
            // A fixed token and a no-op invalidate callback; the token is expected verbatim in the
            // Bearer header.
            o.DesktopTokenProvider = _ => Task.FromResult("desktop-token");
            o.DesktopTokenInvalidate = () => { };
        });
        var client = services.AddForgeDmClientThreeLegged().BuildServiceProvider().GetRequiredService<IForgeDmClient>();

        var response = await client.GetItem(new GetItemRequest { Project = "b.p1", ItemUrn = ForgeDmUrn.FromString("urn:adsk.test:dm.lineage:abc"), RequestId = "req-1" });

        var seen = Assert.Single(server.Requests);
        // The item URN travels as a single path segment, with its colons percent-encoded as %3A.
        Assert.Equal("/data/v1/projects/b.p1/items/urn%3Aadsk.test%3Adm.lineage%3Aabc", seen.PathAndQuery);
        Assert.Equal(("Bearer desktop-token", "application/vnd.api+json", "req-1"), (seen.Headers["Authorization"], seen.Headers["Accept"], seen.Headers["x-request-id"]));
        Assert.Equal(("Model.rvt", "urn:adsk.test:fs.folder:f1"), (response.Item.DisplayName, response.Item.ParentFolderUrn.ToString()));
        // TipVersion comes from the included version, whose versionNumber is 2.
        Assert.Equal((2, "http://127.0.0.1/view/abc"), (response.Item.TipVersion.VersionNumber, response.Item.WebView.ToString()));
    }
}
