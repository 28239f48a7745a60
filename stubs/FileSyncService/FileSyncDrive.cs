// Stands in for the local file-sync service's cloud-document drive: the drive is a real local folder
// (account folders -> project folders -> files); the cloud ids of its folders and files and the signed-in
// state come from a small JSON data file beside it, read on every call:
//   { "signedIn": true, "items": { "Account": { "ForgeHubId": "b.1" },
//     "Account/Project": { "ForgeProjectId": "b.2", "ForgeItemId": "urn:folder" },
//     "Account/Project/model.rvt": { "ForgeItemId": "urn:item", "ForgeVersionId": "urn:item?version=2", "ForgeVersionNumber": 2 } } }
// Hub and project ids are inherited from the folders above; ForgeParentId is the parent folder's ForgeItemId.
using System.IO.Compression;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;
using System.Text.Json;
using Autodesk.DesktopConnector.API.Proxies;
using ExecutionContext = Autodesk.DesktopConnector.API.Proxies.ExecutionContext;

namespace FileSyncService;

internal sealed class FileSyncDrive
{
    private const string DriveType = "Autodesk.DataSourceType.BIMDocs";
    private const string PermanentIdProvider = "5654d41f-40ca-4746-820c-fe8e9fa605ca";
    private const string FilePermanentIdType = "urn:pid:file:1";
    private static readonly string[] PropertyIds = { "ForgeHubId", "ForgeProjectId", "ForgeItemId", "ForgeParentId", "ForgeVersionId", "ForgeVersionNumber" };
    private static readonly string[] InheritedIds = { "ForgeHubId", "ForgeProjectId" };

    private readonly string _root;
    private readonly string _dataFile;
    private readonly Guid _id;

    public FileSyncDrive(string root, string dataFile)
    {
        _root = Path.GetFullPath(root).TrimEnd(Path.DirectorySeparatorChar);
        _dataFile = dataFile;
        _id = new Guid(MD5.HashData(Encoding.UTF8.GetBytes(_root)));
    }

    public void Discover()
    {
    }

    /// <summary>
    /// Serves at most one drive, the folder given, and none when that folder is absent; the real
    /// service lists one data source per connected drive.
    /// </summary>
    public DataSourceInstance[] GetDataSources(ExecutionContext executionContext) => !Directory.Exists(_root)
        ? Array.Empty<DataSourceInstance>()
        : new[]
        {
            new DataSourceInstance
            {
                Id = _id, Name = Path.GetFileName(_root), DataSourceType = DriveType, WorkspaceLocation = _root,
                Root = ToItem("/", Load()), Capabilites = new DataSourceCapabilites(),
            },
        };

    public PropertyDefinition[] GetAvailablePropertyDefinitions(ExecutionContext context, Guid dataSourceInstanceId) => dataSourceInstanceId != _id
        ? Array.Empty<PropertyDefinition>()
        : PropertyIds.Select(id => new PropertyDefinition
        {
            Id = id, DisplayName = id, IsVisible = true,
            DisplayDataType = id == "ForgeVersionNumber" ? DataType.Long : DataType.String,
            ValueDataType = id == "ForgeVersionNumber" ? DataType.Long : DataType.String,
        }).ToArray();

    public Item[] GetChildren(ExecutionContext executionContext, ItemId parentContainerId, ChildOptions childOptions)
    {
        var folder = FullPath(parentContainerId?.Data);
        if (folder == null || !Directory.Exists(folder))
        {
            return Array.Empty<Item>();
        }

        var data = Load();
        var entries = childOptions == ChildOptions.ContainersOnly ? Directory.GetDirectories(folder) : Directory.GetFileSystemEntries(folder);
        return entries.OrderBy(e => e, StringComparer.Ordinal).Select(e => ToItem(RelativePath(e), data)).ToArray();
    }

    public PropertyValues GetProperties(ExecutionContext executionContext, ItemId[] itemIds, string[] propertyDefinitionIds, PropertySettings settings)
    {
        var data = Load();
        var values = itemIds.Select(id => id?.Data).Where(Exists)
            .SelectMany(relative => Properties(relative, data.Items)
                .Where(p => propertyDefinitionIds.Contains(p.Key))
                .Select(p => new PropertyValue
                {
                    DataSourceId = _id, PropertyDefinitionId = p.Key, Value = p.Value, DisplayValue = p.Value.ToString(), RelativePath = relative,
                }));
        return new PropertyValues { Values = values.ToArray() };
    }

    public Item[] GetItemsByPaths(ExecutionContext executionContext, Guid dataSourceInstanceId, string[] paths)
    {
        var data = Load();
        if (dataSourceInstanceId != _id)
        {
            return Array.Empty<Item>();
        }

        var missing = paths.FirstOrDefault(path => !Exists(Normalize(path)));
        if (missing != null)
        {
            // the operation's reply has no result per path: the contract's declared fault carries the not-found result
            throw new FaultException<ProviderFault>(
                new ProviderFault { Provider = DriveType, ExpectedErrorSource = DriveType, ExpectedErrorCode = nameof(Result.ItemNotFound), Reason = $"The item can not be found: {missing}" },
                $"The item can not be found: {missing}");
        }

        return paths.Select(path => ToItem(Normalize(path), data)).ToArray();
    }

    public ItemWithWorkspace[] GetItemsByWorkspacePaths(ExecutionContext executionContext, string[] fullPathToWorkspaceItem)
    {
        var data = Load();
        return fullPathToWorkspaceItem.Select(path =>
        {
            var full = Path.GetFullPath(path);
            var result = !data.SignedIn ? Result.NotLoggedIn
                : full != _root && !full.StartsWith(_root + Path.DirectorySeparatorChar, StringComparison.Ordinal) ? Result.DriveNotFound
                : Exists(RelativePath(full)) ? Result.Success : Result.ItemNotFound;
            return new ItemWithWorkspace
            {
                WorkspacePath = path, ItemResult = result, Item = result == Result.Success ? ToItem(RelativePath(full), data) : null,
            };
        }).ToArray();
    }

    public ItemWithPermanentId[] GetItemsByPermanentIds(ExecutionContext executionContext, string[] permanentIds)
    {
        var data = Load();
        return permanentIds.Select(permanentId =>
        {
            var relative = data.SignedIn ? FindByPermanentId(permanentId, data.Items) : null;
            return new ItemWithPermanentId
            {
                PermanentId = permanentId, Item = relative == null ? null : ToItem(relative, data),
                ItemResult = !data.SignedIn ? Result.NotLoggedIn : relative == null ? Result.ItemNotFound : Result.Success,
            };
        }).ToArray();
    }

    /// <summary>
    /// Reads a permanent id in the issues facade's encoding: deflated, base64 JSON of {ItemId, ProviderId}, whose
    /// ItemId is the base64 JSON of {type, pid: {accountId, projectId, fileUrn}}; account and project ids come without
    /// the "b." prefix of the drive's hub and project ids.
    /// </summary>
    private string FindByPermanentId(string permanentId, Dictionary<string, Dictionary<string, object>> items)
    {
        try
        {
            using var inflated = new DeflateStream(new MemoryStream(Convert.FromBase64String(permanentId)), CompressionMode.Decompress);
            var outer = JsonDocument.Parse(inflated).RootElement;
            var wrapper = JsonDocument.Parse(Convert.FromBase64String(outer.GetProperty("ItemId").GetString())).RootElement;
            if (outer.GetProperty("ProviderId").GetString() != PermanentIdProvider || wrapper.GetProperty("type").GetString() != FilePermanentIdType)
            {
                return null;
            }

            var pid = wrapper.GetProperty("pid");
            var wanted = new[] { "accountId", "projectId", "fileUrn" }.Select(n => pid.GetProperty(n).GetString()).ToArray();
            return items.Keys.Select(k => "/" + k).Where(Exists).FirstOrDefault(relative =>
            {
                var properties = Properties(relative, items);
                return new[] { StripPrefix(properties.GetValueOrDefault("ForgeHubId")), StripPrefix(properties.GetValueOrDefault("ForgeProjectId")), properties.GetValueOrDefault("ForgeItemId")?.ToString() }
                    .SequenceEqual(wanted);
            });
        }
        catch (Exception e) when (e is FormatException or JsonException or InvalidDataException or KeyNotFoundException or InvalidOperationException)
        {
            return null;
        }
    }

    private static string StripPrefix(object id) => id?.ToString() is { } value && value.StartsWith("b.", StringComparison.Ordinal) ? value[2..] : id?.ToString();

    private Dictionary<string, object> Properties(string relative, Dictionary<string, Dictionary<string, object>> items)
    {
        var own = items.GetValueOrDefault(relative.Trim('/')) ?? new Dictionary<string, object>();
        var properties = new Dictionary<string, object>(own);
        var parent = Parent(relative);
        if (parent != null && items.GetValueOrDefault(parent.Trim('/'))?.GetValueOrDefault("ForgeItemId") is { } parentId)
        {
            properties["ForgeParentId"] = parentId;
        }

        for (var ancestor = parent; ancestor != null; ancestor = Parent(ancestor))
        {
            foreach (var id in InheritedIds.Where(id => !properties.ContainsKey(id)))
            {
                if (items.GetValueOrDefault(ancestor.Trim('/'))?.GetValueOrDefault(id) is { } value)
                {
                    properties[id] = value;
                }
            }
        }
        return properties;
    }

    private static string Parent(string relative) => relative == "/" ? null : Path.GetDirectoryName(relative)!.Replace('\\', '/');

    private Item ToItem(string relative, (bool SignedIn, Dictionary<string, Dictionary<string, object>> Items) data)
    {
        var full = FullPath(relative);
        // Every item counts as cached because the drive is an ordinary local folder, whereas the
        // real service marks files kept only in the cloud as not cached. IsOnServer here means
        // only that the data file names the path.
        return new Item
        {
            Id = new ItemId { Data = relative }, DataSourceId = _id, Name = Path.GetFileName(full), RelativePath = relative, ShellPath = full,
            IsContainer = Directory.Exists(full), IsInCache = true, IsOnServer = relative == "/" || data.Items.ContainsKey(relative.Trim('/')),
            LastModifiedDate = File.GetLastWriteTimeUtc(full),
        };
    }

    /// <summary>
    /// Read afresh on every call, so edits to the data file show at once. A missing file means
    /// signed in with no cloud ids, where the real service takes the sign-in state from the user's
    /// session.
    /// </summary>
    private (bool SignedIn, Dictionary<string, Dictionary<string, object>> Items) Load()
    {
        if (!File.Exists(_dataFile))
        {
            return (true, new Dictionary<string, Dictionary<string, object>>());
        }

        var root = JsonDocument.Parse(File.ReadAllText(_dataFile)).RootElement;
        var signedIn = !root.TryGetProperty("signedIn", out var s) || s.GetBoolean();
        var items = root.TryGetProperty("items", out var i)
            ? i.EnumerateObject().ToDictionary(
                e => e.Name.Trim('/'),
                e => e.Value.EnumerateObject().ToDictionary(
                    p => p.Name,
                    p => p.Value.ValueKind == JsonValueKind.Number ? p.Value.GetInt64() : (object)p.Value.GetString()))
            : new Dictionary<string, Dictionary<string, object>>();
        return (signedIn, items);
    }

    private bool Exists(string relative) => FullPath(relative) is { } full && (File.Exists(full) || Directory.Exists(full));

    private string FullPath(string relative)
    {
        if (relative == null)
        {
            return null;
        }

        var full = Path.GetFullPath(Path.Combine(_root, relative.TrimStart('/')));
        return full == _root || full.StartsWith(_root + Path.DirectorySeparatorChar, StringComparison.Ordinal) ? full : null;
    }

    private string RelativePath(string full)
    {
        var relative = Path.GetRelativePath(_root, full).Replace('\\', '/');
        return relative == "." ? "/" : "/" + relative;
    }

    private static string Normalize(string relative) => "/" + relative.Replace('\\', '/').Trim('/');
}
