// Stands in for the cloud services' data: hubs, projects, folders, items with versions and viewables, issues and stored objects,
// loaded from a small JSON data file and kept in memory.
using System.Text.Json.Nodes;

namespace CloudServices;

public sealed class CloudStore
{
    public const string SnapshotBucket = "wip.dm.prod";

    private readonly Dictionary<string, JsonObject> _hubs = new();
    private readonly Dictionary<Guid, JsonObject> _projects = new();
    private readonly Dictionary<string, JsonObject> _folders = new();
    private readonly Dictionary<string, JsonObject> _items = new();
    private readonly Dictionary<Guid, JsonObject> _issues = new();
    private readonly Dictionary<string, StoredObject> _objects = new();
    private readonly Dictionary<string, PendingUpload> _uploads = new();

    public object Sync { get; } = new();

    public sealed class StoredObject
    {
        public string FileName { get; init; }
        public byte[] Data { get; set; }
        public Dictionary<string, string> Metadata { get; } = new();
    }

    public sealed record PendingUpload(string ObjectKey) { public byte[] Data { get; set; } }

    /// <summary>
    /// Only hubs, projects, folders, items and issues come from the data file. Stored objects and
    /// uploads start empty, and nothing is ever written back, so uploads and added issues last only
    /// while the process runs, unlike the real cloud services.
    /// </summary>
    public static CloudStore Load(string dataFile)
    {
        var root = JsonNode.Parse(File.ReadAllText(dataFile))!.AsObject();
        var store = new CloudStore();
        foreach (var hub in Objects(root["hubs"])) store._hubs[(string)hub["id"]!] = hub;
        foreach (var project in Objects(root["projects"])) store._projects[Guid.Parse((string)project["id"]!)] = project;
        foreach (var folder in Objects(root["folders"])) store._folders[(string)folder["id"]!] = folder;
        foreach (var item in Objects(root["items"])) store._items[(string)item["id"]!] = item;
        foreach (var issue in Objects(root["issues"])) store._issues[Guid.Parse((string)issue["id"]!)] = issue;
        return store;
    }

    private static IEnumerable<JsonObject> Objects(JsonNode array) =>
        array?.AsArray().Select(n => n!.AsObject()) ?? Enumerable.Empty<JsonObject>();

    /// <summary>Project ids come bare (issues, coordination) or with the data-management "b." prefix.</summary>
    public static Guid? ProjectGuid(string id) =>
        Guid.TryParse(id.StartsWith("b.", StringComparison.Ordinal) ? id[2..] : id, out var guid) ? guid : null;

    public JsonObject Hub(string id) => _hubs.GetValueOrDefault(id);

    public JsonObject Project(string id) => ProjectGuid(id) is { } guid ? _projects.GetValueOrDefault(guid) : null;

    public JsonObject Item(Guid projectId, string id) =>
        _items.TryGetValue(id, out var item) && ProjectGuid((string)item["projectId"]!) == projectId ? item : null;

    public bool IsLiveFolder(Guid projectId, string id) =>
        _folders.TryGetValue(id, out var folder) && ProjectGuid((string)folder["projectId"]!) == projectId && !(bool)folder["deleted"]!;

    public static string VersionUrn(JsonObject item, JsonNode version) =>
        $"urn:adsk.wipprod:fs.file:vf.{((string)item["id"]!).Split(':').Last()}?version={(int)version["number"]!}";

    public IEnumerable<JsonObject> Versions(JsonObject item) => Objects(item["versions"]);

    public IEnumerable<JsonObject> Viewables(JsonObject version) => Objects(version["viewables"]);

    /// <summary>Finds a version of an item of the project by its urn.</summary>
    public JsonObject Version(Guid projectId, string versionUrn) => _items.Values
        .Where(i => ProjectGuid((string)i["projectId"]!) == projectId)
        .SelectMany(i => Versions(i).Where(v => VersionUrn(i, v) == versionUrn))
        .FirstOrDefault();

    public JsonObject Issue(Guid projectId, Guid id) =>
        _issues.TryGetValue(id, out var issue) && ProjectGuid((string)issue["projectId"]!) == projectId ? issue : null;

    public void AddIssue(Guid id, JsonObject issue) => _issues[id] = issue;

    public string NewStorage(string fileName)
    {
        string objectKey = $"{Guid.NewGuid()}{Path.GetExtension(fileName)}";
        _objects[objectKey] = new StoredObject { FileName = fileName };
        return $"urn:adsk.objects:os.object:{SnapshotBucket}/{objectKey}";
    }

    /// <summary>
    /// Only the one bucket is served: any other bucket key gives null, whereas the real object
    /// storage service holds many buckets.
    /// </summary>
    public StoredObject Object(string bucketKey, string objectKey) =>
        bucketKey == SnapshotBucket ? _objects.GetValueOrDefault(objectKey) : null;

    public string StartUpload(string objectKey)
    {
        string uploadKey = Guid.NewGuid().ToString("N");
        _uploads[uploadKey] = new PendingUpload(objectKey);
        return uploadKey;
    }

    public PendingUpload Upload(string uploadKey) => uploadKey == null ? null : _uploads.GetValueOrDefault(uploadKey);

    public void EndUpload(string uploadKey) => _uploads.Remove(uploadKey);
}
