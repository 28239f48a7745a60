/*
 * Caches one user's settings in memory and writes them back to per-user JSON files, reloading the
 * cache whenever the signed-in user id changes. Property getters go through Read, and setters go
 * through Update or UpdateEntry, all under one lock. GetData loads the cache lazily, and each
 * setter rewrites only the file that holds its value. Per-model and per-project setters need
 * ActiveModelId or ActiveProjectId to be set first, or the value is dropped with a warning.
 * Dispose writes all three files for the cached user.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Bim360.Revit.Addin.Support.Revit;
using Autodesk.Bim360.Revit.Addin.Support.Revit.Mocking;
using Autodesk.Bim360.Revit.Issues.Addin.ModelProvision;
using Autodesk.Bim360.Revit.Issues.Addin.Persistence.LegacyMigration;
using Autodesk.Bim360.Revit.Issues.Addin.Sso;
using Autodesk.Bim360.Revit.Issues.Shared;
using Autodesk.Extensions;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using IEnvironment = Autodesk.Bim360.Revit.Addin.Support.Revit.Mocking.IEnvironment;
using IFile = Autodesk.Bim360.Revit.Addin.Support.Revit.Mocking.IFile;

namespace Autodesk.Bim360.Revit.Issues.Addin.Persistence
{
    /// <summary>
    /// Persists the signed-in user's data in three JSON files of the user's folder: the issues settings of all models
    /// (<see cref="Constants.IssuesGlobalFileName"/>), those of each model (<see cref="Constants.IssuesFileName"/>, keyed by
    /// <see cref="ActiveModelId"/>) and those of each project (<see cref="Constants.OverviewProjectFileName"/>, keyed by
    /// <see cref="ActiveProjectId"/>). The legacy data file is migrated once, when none of these files exist yet.
    /// </summary>
    public sealed class UserDataPersister : IUserDataPersister
    {
        private readonly IFile _file;
        private readonly IDirectory _directory;
        private readonly IRevitSso _revitSso;
        private readonly ILegacyUserDataMigrator _legacyUserDataMigrator;
        private readonly ILogger _logger;
        private readonly string _addinVersion;
        /// <summary>
        /// The root of the per-user folders. It includes the Revit year, so each Revit release
        /// keeps its own data.
        /// </summary>
        private readonly string _appFolder;
        /// <summary>
        /// Guards _data and _dataUserId. Every read, every write and Dispose take this lock, so
        /// callers on different threads share one cache.
        /// </summary>
        private readonly object _lock = new object();
        /// <summary>
        /// The cached data of _dataUserId. It stays null until the first property access or
        /// Dispose.
        /// </summary>
        private PersistentUserData _data;
        /// <summary>
        /// The user the cache belongs to. It is compared with the current sign-in user id on each
        /// access, so a change of user reloads the cache.
        /// </summary>
        private string _dataUserId;

        public UserDataPersister(
            IRevitVersionProvider revitVersionProvider,
            IAddinInformationProvider addinInformationProvider,
            IEnvironment environment,
            IFile file,
            IDirectory directory,
            IRevitSso revitSso,
            ILegacyUserDataMigrator legacyUserDataMigrator,
            ILogger logger)
        {
            revitVersionProvider.IsNotNull(nameof(revitVersionProvider));
            addinInformationProvider.IsNotNull(nameof(addinInformationProvider));
            environment.IsNotNull(nameof(environment));
            file.IsNotNull(nameof(file));
            directory.IsNotNull(nameof(directory));
            revitSso.IsNotNull(nameof(revitSso));
            legacyUserDataMigrator.IsNotNull(nameof(legacyUserDataMigrator));
            logger.IsNotNull(nameof(logger));

            _file = file;
            _directory = directory;
            _revitSso = revitSso;
            _legacyUserDataMigrator = legacyUserDataMigrator;
            _logger = logger;
            _addinVersion = addinInformationProvider.FileVersion;
            // Built once. Each user's files go under this folder, in a subfolder named by the user
            // id (see GetFilePath).
            _appFolder = Path.Combine(
                environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "Autodesk", "Revit", "Autodesk Revit " + revitVersionProvider.RevitYear,
                "AddinsData", "Autodesk.Bim360.Revit.Issues.Addin");
        }

        /// <summary>
        /// The key for the per-model entries. Callers set it before using IssueFilters or
        /// AssociatedModels.
        /// </summary>
        public string ActiveModelId { get; set; }

        public string ActiveProjectId { get; set; }

        public ModelType ActiveModelType { get; set; }

        /// <summary>
        /// Nullable: this stays null until the user sets it, because IssuesGlobalData gives it no
        /// default.
        /// </summary>
        public bool? PushpinsHidden
        {
            get => Read(d => d.IssuesGlobal.PushPinsHidden);
            set => Update(Constants.IssuesGlobalFileName, d => d.IssuesGlobal.PushPinsHidden = value);
        }

        /// <summary>
        /// A fresh IssuesGlobalData sets this to true, so a user with no saved file reads true.
        /// </summary>
        public bool? ShowMcTrial
        {
            get => Read(d => d.IssuesGlobal.ShowMcTrial);
            set => Update(Constants.IssuesGlobalFileName, d => d.IssuesGlobal.ShowMcTrial = value);
        }

        public ViewSettings ViewSettings
        {
            get => Read(d => d.IssuesGlobal.ViewSettings);
            // A null value is stored as a default ViewSettings, so a null set through this
            // property does not make the getter return null.
            set => Update(Constants.IssuesGlobalFileName, d => d.IssuesGlobal.ViewSettings = value ?? new ViewSettings());
        }

        public string IssueFilters
        {
            get => Read(d => GetEntry(d.IssuesFile, ActiveModelId)?.IssueFilters);
            set => UpdateEntry(Constants.IssuesFileName, d => d.IssuesFile, ActiveModelId, v => new IssuesFileData(v), e => e.IssueFilters = value);
        }

        public IEnumerable<PermanentId> AssociatedModels
        {
            // Returns a new list, so callers cannot change the cached entry through it. When there
            // is no active model or no entry, the result is an empty list.
            get => Read(d => GetEntry(d.IssuesFile, ActiveModelId)?.AssociatedModels?.ToList() ?? new List<PermanentId>());
            // The setter stores a copy of the sequence; a null value is stored as null.
            set => UpdateEntry(Constants.IssuesFileName, d => d.IssuesFile, ActiveModelId, v => new IssuesFileData(v), e => e.AssociatedModels = value?.ToList());
        }

        public ToleranceSettings ToleranceSettings
        {
            // Falls back to a default ToleranceSettings when there is no active project or the
            // project has no entry.
            get => Read(d => GetEntry(d.OverviewFile, ActiveProjectId)?.ToleranceSettings ?? new ToleranceSettings());
            set => UpdateEntry(Constants.OverviewProjectFileName, d => d.OverviewFile, ActiveProjectId, v => new OverviewProjectData(v), e => e.ToleranceSettings = value);
        }

        public string[] SelectedStatuses
        {
            get => Read(d => GetEntry(d.OverviewFile, ActiveProjectId)?.SelectedStatuses ?? Array.Empty<string>());
            set => UpdateEntry(Constants.OverviewProjectFileName, d => d.OverviewFile, ActiveProjectId, v => new OverviewProjectData(v), e => e.SelectedStatuses = value);
        }

        /// <summary>
        /// Writes only if data was ever loaded. Save skips the write when the cached user id is
        /// empty.
        /// </summary>
        public void Dispose()
        {
            lock (_lock)
            {
                if (_data != null)
                {
                    SaveAll(_data, _dataUserId);
                }
            }
        }

        /// <summary>
        /// A null key returns null without calling TryGetValue, which throws ArgumentNullException
        /// on a Dictionary when given a null key.
        /// </summary>
        private static TEntry GetEntry<TEntry>(IDictionary<string, TEntry> entries, string key) where TEntry : class =>
            key != null && entries.TryGetValue(key, out var entry) ? entry : null;

        private T Read<T>(Func<PersistentUserData, T> read)
        {
            lock (_lock)
            {
                return read(GetData());
            }
        }

        /// <summary>
        /// GetData runs first, so a change of user reloads the cache before the change is applied.
        /// The change then lands in memory, and only fileName is rewritten for the cache's user.
        /// </summary>
        private void Update(string fileName, Action<PersistentUserData> change)
        {
            lock (_lock)
            {
                var data = GetData();
                change(data);
                Save(data, _dataUserId, fileName);
            }
        }

        // Without an active model (or project) there is no entry to keep the value in, so it is not kept.
        private void UpdateEntry<TEntry>(string fileName, Func<PersistentUserData, IDictionary<string, TEntry>> entries, string key,
            Func<string, TEntry> create, Action<TEntry> change)
        {
            if (string.IsNullOrEmpty(key))
            {
                _logger.LogWarning("RIA: {FileName} setting ignored: no active model.", fileName);
                return;
            }

            Update(fileName, d =>
            {
                var dictionary = entries(d);
                // The first write for a key creates its entry, stamped with the add-in version,
                // and then applies the change to it.
                if (!dictionary.TryGetValue(key, out var entry))
                {
                    dictionary[key] = entry = create(_addinVersion);
                }

                change(entry);
            });
        }

        private PersistentUserData GetData()
        {
            // Asked on every access. After a sign-out the id is empty, so the cache is replaced
            // with defaults that are never written.
            var userId = _revitSso.GetUserId();
            if (_data == null || userId != _dataUserId)
            {
                _data = Load(userId);
                _dataUserId = userId;
            }

            return _data;
        }

        private PersistentUserData Load(string userId)
        {
            var data = new PersistentUserData(_addinVersion);
            // With no signed-in user, only defaults are returned, and Save refuses to write for an
            // empty id.
            if (string.IsNullOrEmpty(userId))
            {
                return data;
            }

            var fileNames = new[] { Constants.IssuesGlobalFileName, Constants.IssuesFileName, Constants.OverviewProjectFileName };
            // Migration runs only when none of the three files exists; a single existing file
            // means the user already has new-format data.
            if (!fileNames.Any(f => _file.Exists(GetFilePath(userId, f))))
            {
                if (_legacyUserDataMigrator.LegacyFileExists)
                {
                    var migrated = _legacyUserDataMigrator.Migrate(_addinVersion);
                    // The new files are written before the legacy file is deleted, so if a write
                    // throws, the legacy file stays for the next load.
                    SaveAll(migrated, userId);
                    _legacyUserDataMigrator.DeleteLegacyFile();
                    return migrated;
                }

                return data;
            }

            // A missing or unreadable global file keeps the default IssuesGlobalData from the
            // constructor.
            data.IssuesGlobal = ReadFile<IssuesGlobalData>(userId, Constants.IssuesGlobalFileName) ?? data.IssuesGlobal;
            // Loaded entries are copied into the constructor's Ordinal dictionary rather than
            // replacing it, because IssuesFile has no setter. Each file's values overwrite the
            // same keys.
            foreach (var pair in ReadFile<Dictionary<string, IssuesFileData>>(userId, Constants.IssuesFileName) ?? new Dictionary<string, IssuesFileData>())
            {
                data.IssuesFile[pair.Key] = pair.Value;
            }

            foreach (var pair in ReadFile<Dictionary<string, OverviewProjectData>>(userId, Constants.OverviewProjectFileName) ?? new Dictionary<string, OverviewProjectData>())
            {
                data.OverviewFile[pair.Key] = pair.Value;
            }

            return data;
        }

        // A missing or unreadable file counts as no data: the user starts from the defaults.
        private T ReadFile<T>(string userId, string fileName) where T : class
        {
            var path = GetFilePath(userId, fileName);
            try
            {
                // Only JSON and IO failures are caught; other exceptions, such as
                // UnauthorizedAccessException, propagate to the caller. A file whose text is
                // "null" deserializes to null and so also counts as no data.
                return _file.Exists(path) ? JsonConvert.DeserializeObject<T>(_file.ReadAllText(path)) : null;
            }
            catch (Exception e) when (e is JsonException || e is IOException)
            {
                _logger.LogWarning(e, "RIA: The user data file '{Path}' could not be read.", path);
                return null;
            }
        }

        private void SaveAll(PersistentUserData data, string userId)
        {
            Save(data, userId, Constants.IssuesGlobalFileName);
            Save(data, userId, Constants.IssuesFileName);
            Save(data, userId, Constants.OverviewProjectFileName);
        }

        /// <summary>
        /// Picks the part to write by file name: a name that matches neither of the first two
        /// constants writes the overview data.
        /// </summary>
        private void Save(PersistentUserData data, string userId, string fileName)
        {
            if (string.IsNullOrEmpty(userId))
            {
                return;
            }

            object contents = fileName == Constants.IssuesGlobalFileName ? data.IssuesGlobal
                : fileName == Constants.IssuesFileName ? data.IssuesFile
                : data.OverviewFile;

            // The user's folder is created before each write so that WriteAllText has a directory
            // to write into.
            _directory.CreateDirectory(Path.Combine(_appFolder, userId));
            // keys are kept as they are (ids), so no camel-casing here
            _file.WriteAllText(GetFilePath(userId, fileName), JsonConvert.SerializeObject(contents, Formatting.Indented));
        }

        private string GetFilePath(string userId, string fileName) => Path.Combine(_appFolder, userId, fileName + ".json");

        /// <summary>
        /// All of a user's data; each part is written to its own file.
        /// </summary>
        public class PersistentUserData
        {
            /// <summary>
            /// Ordinal comparers make the model and project ids case-sensitive keys.
            /// </summary>
            public PersistentUserData(string addinVersion)
            {
                AddinVersion = addinVersion;
                IssuesGlobal = new IssuesGlobalData(addinVersion);
                IssuesFile = new Dictionary<string, IssuesFileData>(StringComparer.Ordinal);
                OverviewFile = new Dictionary<string, OverviewProjectData>(StringComparer.Ordinal);
            }

            public string AddinVersion { get; }

            public IssuesGlobalData IssuesGlobal { get; set; }

            public IDictionary<string, IssuesFileData> IssuesFile { get; }

            public IDictionary<string, OverviewProjectData> OverviewFile { get; }
        }

        public class IssuesGlobalData
        {
            /// <summary>
            /// Json.NET builds loaded instances through this constructor, filling addinVersion from
            /// the saved AddinVersion. It then sets the other properties from the file, so a
            /// property missing from the file keeps the default set here. OverviewProjectData loads
            /// the same way.
            /// </summary>
            public IssuesGlobalData(string addinVersion)
            {
                AddinVersion = addinVersion;
                ShowMcTrial = true;
                ViewSettings = new ViewSettings();
            }

            public string AddinVersion { get; }

            public bool? PushPinsHidden { get; set; }

            public bool? ShowMcTrial { get; set; }

            public ViewSettings ViewSettings { get; set; }
        }

        public class IssuesFileData
        {
            public IssuesFileData(string addinVersion)
            {
                AddinVersion = addinVersion;
            }

            public string AddinVersion { get; }

            public string IssueFilters { get; set; }

            public IEnumerable<PermanentId> AssociatedModels { get; set; }
        }

        public class OverviewProjectData
        {
            public OverviewProjectData(string addinVersion)
            {
                AddinVersion = addinVersion;
                SelectedStatuses = Array.Empty<string>();
                ToleranceSettings = new ToleranceSettings();
            }

            public string AddinVersion { get; }

            public string[] SelectedStatuses { get; set; }

            public ToleranceSettings ToleranceSettings { get; set; }
        }
    }
}
