// Stands in for the cloud services the Remote part calls: data management (hubs, items, the CheckDeletedFolder command), the
// coordination service (2D issue positions, sheet transforms, viewable metadata), issues (create, attach), the documents storage
// location, and object storage (signed upload start/complete and the presigned PUT). One local ASP.NET Core server.
using System.Security.Cryptography;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace CloudServices;

public sealed class CloudServer : IAsyncDisposable
{
    private const string JsonApiType = "application/vnd.api+json";
    private readonly WebApplication _app;

    private CloudServer(WebApplication app, CloudStore store)
    {
        _app = app;
        Store = store;
    }

    public CloudStore Store { get; }

    /// <summary>Root address of every service, e.g. http://127.0.0.1:5080/ (the add-in's ForgeApiUri).</summary>
    public Uri BaseAddress => new(_app.Urls.First() + "/");

    public static string DefaultDataFile => Path.Combine(AppContext.BaseDirectory, "cloud-data.json");

    /// <summary>Starts the server on 127.0.0.1 (port 0 picks a free one) over the store loaded from the data file.</summary>
    public static async Task<CloudServer> StartAsync(string dataFile = null, int port = 0)
    {
        var store = CloudStore.Load(dataFile ?? DefaultDataFile);
        var builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        builder.WebHost.UseUrls($"http://127.0.0.1:{port}");
        var app = builder.Build();
        var server = new CloudServer(app, store);
        server.MapRoutes();
        await app.StartAsync().ConfigureAwait(false);
        return server;
    }

    public async ValueTask DisposeAsync()
    {
        await _app.StopAsync().ConfigureAwait(false);
        await _app.DisposeAsync().ConfigureAwait(false);
    }

    public static async Task Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 5080;
        await using var server = await StartAsync(args.Length > 1 ? args[1] : null, port);
        Console.WriteLine($"Cloud services stand-in listening on {server.BaseAddress}");
        await server._app.WaitForShutdownAsync();
    }

    private void MapRoutes()
    {
        _app.Use(async (context, next) =>
        {
            // Every service route needs a bearer token; the presigned upload URL carries its own authority.
            string auth = context.Request.Headers.Authorization;
            // Any bearer token with at least one character after the scheme is accepted; the real
            // services validate the token and its scopes and reject expired ones.
            if (!context.Request.Path.StartsWithSegments("/s3") &&
                (auth == null || !auth.StartsWith("Bearer ", StringComparison.Ordinal) || auth.Length <= 7))
            {
                await Problem(401, "Unauthorized", "A bearer token is required").ExecuteAsync(context);
                return;
            }
            await next(context);
        });

        _app.MapGet("/project/v1/hubs/{hubId}", (string hubId, HttpContext http) => Locked(() =>
            Store.Hub(hubId) is { } hub
                ? JsonApi(new JsonObject { ["data"] = Resource("hubs", hubId, http, "hubs:autodesk.bim360:Account",
                    new JsonObject { ["name"] = (string)hub["name"], ["region"] = (string)hub["region"] }) })
                : Problem(404, "Not Found", $"Hub {hubId} not found")));

        _app.MapGet("/data/v1/projects/{projectId}/items/{itemId}", (string projectId, string itemId, HttpContext http) => Locked(() =>
        {
            if (Store.Project(projectId) == null || Store.Item(CloudStore.ProjectGuid(projectId)!.Value, itemId) is not { } item)
                return Problem(404, "Not Found", $"Item {itemId} not found in project {projectId}");
            var attributes = new JsonObject();
            foreach (var name in new[] { "displayName", "createTime", "createUserId", "createUserName", "lastModifiedTime",
                         "lastModifiedUserId", "lastModifiedUserName", "hidden", "reserved" })
                attributes[name] = item[name]?.DeepClone();
            var tip = Store.Versions(item).MaxBy(v => (int)v["number"]!);
            var data = Resource("items", itemId, http, "items:autodesk.core:File", attributes);
            data["relationships"] = new JsonObject
            {
                ["parent"] = Ref("folders", (string)item["folderId"]),
                ["tip"] = Ref("versions", CloudStore.VersionUrn(item, tip)),
            };
            var version = Resource("versions", CloudStore.VersionUrn(item, tip), http, "versions:autodesk.core:File", new JsonObject
            {
                ["name"] = (string)item["displayName"], ["displayName"] = (string)item["displayName"],
                ["versionNumber"] = (int)tip["number"]!, ["createTime"] = tip["createTime"]?.DeepClone(),
            });
            version["relationships"] = new JsonObject { ["item"] = Ref("items", itemId) };
            return JsonApi(new JsonObject { ["data"] = data, ["included"] = new JsonArray(version) });
        }));

        _app.MapPost("/data/v1/projects/{projectId}/commands", async (string projectId, HttpContext http) =>
        {
            var body = await ReadJson(http);
            var command = body?["data"];
            string type = (string)command?["attributes"]?["extension"]?["type"];
            return Locked(() =>
            {
                if (Store.Project(projectId) == null)
                    return Problem(404, "Not Found", $"Project {projectId} not found");
                if (type != "commands:autodesk.core:CheckDeletedFolder")
                    return Problem(400, "Bad Request", $"Unknown command {type}");
                var folders = command["relationships"]?["resources"]?["data"] is JsonArray array ? array : new JsonArray();
                var deleted = new JsonArray(folders.Select(f => (string)f!["id"])
                    .Where(id => !Store.IsLiveFolder(CloudStore.ProjectGuid(projectId)!.Value, id))
                    .Select(id => (JsonNode)id).ToArray());
                return JsonApi(new JsonObject
                {
                    ["data"] = new JsonObject
                    {
                        ["type"] = "commands", ["id"] = Guid.NewGuid().ToString(),
                        ["attributes"] = new JsonObject
                        {
                            ["extension"] = new JsonObject { ["type"] = type, ["version"] = "1.0.0", ["data"] = deleted }
                        }
                    }
                });
            });
        });

        const string coordination = "/bim360/coordinationapp/v1/projects/{projectId:guid}";
        _app.MapPost(coordination + "/issues/transforms", async (Guid projectId, HttpContext http) =>
        {
            var requested = (await ReadJson(http))?["issues"] as JsonArray;
            if (requested == null)
                return Problem(400, "Bad Request", "issues are required");
            return Locked(() =>
            {
                var transforms = new JsonArray();
                var errors = new JsonArray();
                foreach (var request in requested)
                {
                    Guid issueId = (Guid)request!["issueId"]!;
                    var pushpin = Store.Issue(projectId, issueId)?["pushpinAttributes"];
                    string error = pushpin == null ? "Issue not found"
                        : (bool?)pushpin["is3D"] != false ? "Issue is not placed on a 2D viewable"
                        : (string)pushpin["externalUrn"] != (string)request["lineageUrn"] ? "Issue is placed on another document"
                        : null;
                    if (error != null)
                        errors.Add(new JsonObject { ["issueId"] = issueId, ["title"] = "No 2D position", ["type"] = "NotFound", ["detail"] = error });
                    else // a 2x3 affine: identity with the pin's unit-coordinate position as its translation
                        transforms.Add(new JsonObject
                        {
                            ["issueId"] = issueId,
                            ["placementTransform"] = new JsonArray(1, 0, 0, 1, (double)pushpin["positionX"]!, (double)pushpin["positionY"]!)
                        });
                }
                return Results.Json(new JsonObject { ["metadata"] = new JsonObject { ["issues"] = new JsonObject { ["transforms"] = transforms, ["errors"] = errors } } });
            });
        });

        _app.MapGet(coordination + "/viewables/2d", (Guid projectId, string versionUrn) => Locked(() =>
        {
            if (Store.Version(projectId, versionUrn ?? "") is not { } version)
                return Problem(404, "Not Found", $"Version {versionUrn} not found");
            var sheets = Store.Viewables(version).Where(v => v["curveTransform"] != null).Select(v => (JsonNode)new JsonObject
            {
                ["viewableId"] = (string)v["viewableId"],
                ["curveTransform"] = v["curveTransform"]!.DeepClone(),
                ["inverseCurveTransform"] = v["inverseCurveTransform"]!.DeepClone(),
            }).ToArray();
            return Results.Json(new JsonObject { ["metadata"] = sheets.Length == 0 ? new JsonObject() : new JsonObject { ["viewables"] = new JsonArray(sheets) } });
        }));

        _app.MapGet(coordination + "/tipbubbles", (Guid projectId, string[] versionUrns, bool? includePhases) => Locked(() =>
        {
            var resultSet = new JsonObject();
            foreach (var urn in versionUrns.Distinct())
            {
                if (Store.Version(projectId, urn) is not { } version)
                    continue;
                resultSet[urn] = new JsonObject
                {
                    ["viewables"] = new JsonArray(Store.Viewables(version)
                        .Where(v => includePhases == true || !(bool)v["isPhase"]!)
                        .Select(v => (JsonNode)new JsonObject
                        {
                            ["viewableGuid"] = (string)v["guid"], ["viewableId"] = (string)v["viewableId"],
                            ["viewableName"] = (string)v["name"], ["isRevitPhase"] = (bool)v["isPhase"]!,
                        }).ToArray())
                };
            }
            return Results.Json(new JsonObject { ["metadata"] = new JsonObject { ["viewables"] = new JsonObject { ["resultSet"] = resultSet } } });
        }));

        const string issues = "/construction/issues/v1/projects/{projectId:guid}/issues";
        _app.MapPost(issues, async (Guid projectId, HttpContext http) =>
        {
            var issue = (await ReadJson(http)) as JsonObject;
            return Locked(() =>
            {
                if (Store.Project(projectId.ToString()) == null)
                    return Problem(404, "Not Found", $"Project {projectId} not found");
                // Only a non-blank title is checked, and the rest of the body is stored as sent,
                // with id, projectId, createdAt and an empty attachment list added; the ACC Issues
                // API also requires fields such as status and issueSubtypeId and assigns values
                // such as displayId.
                if (string.IsNullOrWhiteSpace((string)issue?["title"]))
                    return Problem(400, "Bad Request", "title is required");
                Guid id = Guid.NewGuid();
                issue["id"] = id.ToString();
                issue["projectId"] = projectId.ToString();
                issue["createdAt"] = DateTime.UtcNow;
                issue["attachments"] = new JsonArray();
                Store.AddIssue(id, issue);
                return Results.Json(issue, statusCode: 201);
            });
        });

        _app.MapPost(issues + "/{issueId:guid}/attachments", async (Guid projectId, Guid issueId, HttpContext http) =>
        {
            var attachments = (await ReadJson(http))?["attachments"] as JsonArray;
            return Locked(() =>
            {
                if (Store.Issue(projectId, issueId) is not { } issue)
                    return Problem(404, "Not Found", $"Issue {issueId} not found");
                if (attachments == null || attachments.Count == 0)
                    return Problem(400, "Bad Request", "attachments are required");
                foreach (var attachment in attachments)
                {
                    var urn = ((string)attachment!["urn"] ?? "").Split(':').Last().Split('/', 2);
                    if (urn.Length != 2 || Store.Object(urn[0], urn[1])?.Data == null)
                        return Problem(400, "Bad Request", $"Attachment {(string)attachment["urn"]} is not an uploaded object");
                }
                foreach (var attachment in attachments)
                    issue["attachments"]!.AsArray().Add(attachment!.DeepClone());
                return Results.Json(new JsonObject { ["attachments"] = issue["attachments"]!.DeepClone() }, statusCode: 201);
            });
        });

        _app.MapPost("/dm/v2/projects/{projectId:guid}/storage", async (Guid projectId, HttpContext http) =>
        {
            string fileName = (string)(await ReadJson(http))?["fileName"];
            return Locked(() =>
                Store.Project(projectId.ToString()) == null ? Problem(404, "Not Found", $"Project {projectId} not found")
                : string.IsNullOrWhiteSpace(fileName) ? Problem(400, "Bad Request", "fileName is required")
                : Results.Json(new JsonObject { ["urn"] = Store.NewStorage(fileName) }, statusCode: 201));
        });

        const string signed = "/oss/v2/buckets/{bucketKey}/objects/{objectKey}/signeds3upload";
        _app.MapGet(signed, (string bucketKey, string objectKey, HttpContext http) => Locked(() =>
        {
            if (Store.Object(bucketKey, objectKey) == null)
                return Problem(404, "Not Found", $"Object {bucketKey}/{objectKey} not found");
            // Query parameters such as parts and minutesExpire are ignored, and exactly one URL is
            // returned, which never expires; the real signed S3 upload endpoint can hand out
            // several part URLs whose presigned addresses expire.
            string uploadKey = Store.StartUpload(objectKey);
            return Results.Json(new JsonObject { ["uploadKey"] = uploadKey, ["urls"] = new JsonArray($"{Root(http)}s3/{uploadKey}") });
        }));

        _app.MapPut("/s3/{uploadKey}", async (string uploadKey, HttpContext http) =>
        {
            using var buffer = new MemoryStream();
            await http.Request.Body.CopyToAsync(buffer);
            return Locked(() =>
            {
                if (Store.Upload(uploadKey) is not { } upload)
                    return Results.NotFound();
                upload.Data = buffer.ToArray();
                http.Response.Headers.ETag = $"\"{ETag(upload.Data)}\"";
                return Results.Ok();
            });
        });

        _app.MapPost(signed, async (string bucketKey, string objectKey, HttpContext http) =>
        {
            var body = await ReadJson(http);
            return Locked(() =>
            {
                var stored = Store.Object(bucketKey, objectKey);
                var upload = Store.Upload((string)body?["uploadKey"]);
                if (stored == null || upload == null || upload.ObjectKey != objectKey)
                    return Problem(404, "Not Found", "No such upload");
                if (upload.Data == null)
                    return Problem(400, "Bad Request", "Nothing was uploaded");
                // Only the first ETag is compared, so a single-part upload is assumed, whereas the
                // real service completes multipart uploads from the full list of part ETags.
                if ((string)body["eTags"]?[0] != ETag(upload.Data) || (int?)body["size"] != upload.Data.Length)
                    return Problem(400, "Bad Request", "The uploaded data does not match its ETag or size");
                stored.Data = upload.Data;
                foreach (var header in http.Request.Headers.Where(h => h.Key.StartsWith("x-ads-meta-", StringComparison.OrdinalIgnoreCase)))
                    stored.Metadata[header.Key["x-ads-meta-".Length..]] = header.Value.ToString();
                Store.EndUpload((string)body["uploadKey"]);
                return Results.Json(new JsonObject
                {
                    ["bucketKey"] = bucketKey, ["objectKey"] = objectKey, ["size"] = stored.Data.Length,
                    ["objectId"] = $"urn:adsk.objects:os.object:{bucketKey}/{objectKey}",
                });
            });
        });
    }

    private IResult Locked(Func<IResult> work)
    {
        lock (Store.Sync)
            return work();
    }

    private static async Task<JsonNode> ReadJson(HttpContext http)
    {
        try
        {
            return await JsonNode.ParseAsync(http.Request.Body);
        }
        catch (System.Text.Json.JsonException)
        {
            return null;
        }
    }

    /// <summary>The object storage's ETag of uploaded data: its MD5 in lower-case hex.</summary>
    private static string ETag(byte[] data) => Convert.ToHexString(MD5.HashData(data)).ToLowerInvariant();

    private static string Root(HttpContext http) => $"{http.Request.Scheme}://{http.Request.Host}/";

    private static IResult JsonApi(JsonObject document)
    {
        document["jsonapi"] = new JsonObject { ["version"] = "1.0" };
        return Results.Text(document.ToJsonString(), JsonApiType);
    }

    private static IResult Problem(int status, string title, string detail) =>
        Results.Text(new JsonObject
        {
            ["jsonapi"] = new JsonObject { ["version"] = "1.0" },
            ["errors"] = new JsonArray(new JsonObject { ["status"] = status.ToString(), ["title"] = title, ["detail"] = detail })
        }.ToJsonString(), JsonApiType, statusCode: status);

    private static JsonObject Ref(string type, string id) =>
        new() { ["data"] = new JsonObject { ["type"] = type, ["id"] = id } };

    private static JsonObject Resource(string type, string id, HttpContext http, string extensionType, JsonObject attributes)
    {
        attributes["extension"] = new JsonObject
        {
            ["type"] = extensionType, ["version"] = "1.0",
            ["schema"] = new JsonObject { ["href"] = $"{Root(http)}schema/v1/versions/{extensionType}-1.0" },
            ["data"] = new JsonObject(),
        };
        // The self link is the server root followed by type and id, a path this server does not
        // route; the Data Management API's self links point at the resource's own endpoint under
        // its project.
        return new JsonObject
        {
            ["type"] = type, ["id"] = id, ["attributes"] = attributes,
            ["links"] = new JsonObject { ["self"] = new JsonObject { ["href"] = $"{Root(http)}{type}/{Uri.EscapeDataString(id)}" } },
        };
    }
}
