/*
 * Locates, reads and deletes the legacy per-user settings file through a mockable file
 * abstraction. The path is fixed at construction from the application data folder, the Revit year
 * and the signed-in user's id, so every later call uses the same file.
 */
using System;
using System.IO;
using Autodesk.Bim360.Revit.Addin.Support.Revit;
using Autodesk.Bim360.Revit.Addin.Support.Revit.Mocking;
using Autodesk.Bim360.Revit.Issues.Addin.Extensions;
using Autodesk.Bim360.Revit.Issues.Addin.Sso;
using Autodesk.Extensions;
using IEnvironment = Autodesk.Bim360.Revit.Addin.Support.Revit.Mocking.IEnvironment;
using IFile = Autodesk.Bim360.Revit.Addin.Support.Revit.Mocking.IFile;

namespace Autodesk.Bim360.Revit.Issues.Addin.Persistence.LegacyMigration
{
    public sealed class LegacyUserDataPersister : ILegacyUserDataPersister
    {
        private readonly IFile _file;

        private readonly string _filePath;

        public LegacyUserDataPersister(
            IRevitVersionProvider revitVersionProvider,
            IEnvironment environment,
            IFile file,
            IRevitSso revitSso)
        {
            revitVersionProvider.IsNotNull(nameof(revitVersionProvider));
            environment.IsNotNull(nameof(environment));
            file.IsNotNull(nameof(file));
            revitSso.IsNotNull(nameof(revitSso));

            _file = file;

            // With Revit year Y, the folder is <AppData>\Autodesk\Revit\Autodesk Revit
            // Y\AddinsData\Autodesk.Bim360.Revit.Issues.Addin.
            var appFolder = Path.Combine(
                environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                @"Autodesk\Revit\Autodesk Revit " + revitVersionProvider.RevitYear,
                @"AddinsData\Autodesk.Bim360.Revit.Issues.Addin");
            // The user id is read only once, here, so a later change of signed-in user does not
            // change the path.
            _filePath = Path.Combine(appFolder, revitSso.GetUserId() + ".data");
        }

        public bool LegacyFileExists => _file.Exists(_filePath);

        public LegacyPersistentUserData Load()
        {
            // On a missing file, Load throws InvalidOperationException instead of returning
            // defaults.
            if (!LegacyFileExists)
            {
                throw new InvalidOperationException("Legacy settings file does not exist");
            }

            var fileContents = _file.ReadAllText(_filePath);
            // The whole file is read as text and parsed as JSON into LegacyPersistentUserData.
            return fileContents.ParseJson<LegacyPersistentUserData>();
        }

        public void DeleteLegacyFile() =>
            _file.Delete(_filePath);
    }
}
