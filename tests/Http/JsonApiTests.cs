/*
 * Reads a JSON:API document into ApiDocument and writes it back, and checks that parsing fails on
 * an unknown top-level member. It also drives the fluent REST client from PipelineTests against a
 * LocalServer to check response and error marshalling. The sample document uses links both as
 * plain strings and as objects with href and meta. It has single and list relationship data and an
 * included resource.
 */
using Autodesk.Http.JsonApi;
using Autodesk.JsonApi.Model;
using Autodesk.JsonApi.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Tests.Http;

public class JsonApiTests
{
    /// <summary>
    /// The self link is a string while next is an object, so the round trip shows the writer keeps
    /// each form.
    /// </summary>
    private const string Document = """
        {"jsonapi":{"version":"1.0"},"meta":{"page":1},"links":{"self":"http://127.0.0.1/items/1","next":{"href":"http://127.0.0.1/items/2","meta":{"n":2}}},
         "data":[{"type":"items","id":"i1","attributes":{"name":"a"},
                  "relationships":{"parent":{"data":{"type":"folders","id":"f1"}},"refs":{"data":[{"type":"versions","id":"v1","meta":{"x":1}}]}},
                  "links":{"self":"http://127.0.0.1/items/i1"}}],
         "included":[{"type":"versions","id":"v1","attributes":{"number":1}}]}
        """;

    [Fact]
    public void DocumentIsReadAndWrittenBack()
    {
        var source = JObject.Parse(Document);
        ApiDocument document = JsonApiConvert.JObjectToDocument(source);

        var item = Assert.Single(document.Resources);
        // True because data is an array, even though it holds one resource.
        Assert.True(document.IsCollection);
        Assert.Equal(("items", "i1", "a"), (item.Type, item.Id, (string)item.Attributes["name"]));
        // A single related resource is still read into Data as a sequence, so Single applies.
        Assert.Equal("f1", Assert.Single(item.Relationships["parent"].Data).Id);
        // refs holds a one-element array, and IsCollection records that it was an array.
        Assert.True(item.Relationships["refs"].IsCollection);
        Assert.Equal(2, (int)document.Links["next"].Metadata["n"]);

        // The rewritten JSON is passed as the failure message, so a mismatch shows what was
        // produced.
        Assert.True(JToken.DeepEquals(source, JsonApiConvert.DocumentToJObject(document)), JsonApiConvert.DocumentToJObject(document).ToString());
    }

    [Fact]
    public void UnknownMemberFailsWithItsPosition()
    {
        // datum is not a JSON:API member name, and the error names it together with its line
        // position.
        var ex = Assert.Throws<JsonApiParseException>(() => JsonConvert.DeserializeObject<ApiDocument>("{\"datum\":[]}", new DocumentJsonConverter()));
        Assert.Contains("datum", ex.Message);
        Assert.Contains("Line 1", ex.Message);
    }

    [Fact]
    public async Task JsonApiResponseIsReadIntoAnApiDocumentAndErrorsBecomeJsonApiException()
    {
        // Any path ending in /missing gets a JSON:API error body with status 404; every other path
        // gets Document.
        using var server = new LocalServer(s => s.PathAndQuery.EndsWith("/missing")
            ? new(404, "{\"errors\":[{\"status\":\"404\",\"code\":\"NOT_FOUND\",\"title\":\"Not found\",\"detail\":\"No item\"}]}", JsonApiContent.MediaType)
            : new(200, Document, JsonApiContent.MediaType));
        var client = PipelineTests.Client(server, _ => { });
        var settings = new JsonSerializerSettings();

        var response = await client.BuildRequest("j").GET.AddPathFragment("items").SendingNoBody
            .WithExceptionOnFailure(new JsonApiExceptionMarshaller(settings)).SendAsync(new JsonApiResponseMarshaller(settings));
        Assert.Equal("v1", Assert.Single(response.Document.Included).Id);

        var ex = await Assert.ThrowsAsync<JsonApiException>(() => client.BuildRequest("j").GET.AddPathFragment("missing").SendingNoBody
            .WithExceptionOnFailure(new JsonApiExceptionMarshaller(settings)).SendAsync(new JsonApiResponseMarshaller(settings)));
        // The message joins title and detail with a colon, and ErrorSummary carries the error's
        // code.
        Assert.Equal((System.Net.HttpStatusCode.NotFound, "Not found: No item", "NOT_FOUND"), (ex.Response.StatusCode, ex.Message, ex.ErrorSummary));
    }
}
