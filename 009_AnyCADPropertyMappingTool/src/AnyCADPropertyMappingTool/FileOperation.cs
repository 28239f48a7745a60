/*
 * Static helpers that locate and list property mapping files. The property folder path is built
 * from the public documents folder, a configured path template and the release label read from the
 * registry. GetCADFormatItems turns each matching file in a folder into a CADFormatItem, whose
 * format name it looks up in FormatMap. GetProductReleaseVersion turns a registry version string
 * into a release label, and CopyFile copies with overwrite. Failures come back as empty strings,
 * false or null rather than as exceptions.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Collections.ObjectModel;

namespace AnyCADPropertyMappingTool
{
    public class FileOperation
    {
        private const string NXFormatKey = "NX";
        private const string CreoFormatKey = "Creo";
        private const string STEPFormatKey = "STEP";
        private const string SWFormatKey = "SW";
        private const string CatiaFormatKey = "Catia";

        /// <summary>
        /// Built lazily on the first FormatMap access; the display values are read from resources
        /// at that moment, so a later change of Resources.Culture does not reach them.
        /// </summary>
        private static Dictionary<string, string> formatMap;

        public static Dictionary<string, string> FormatMap
        {
            get
            {
                if (formatMap == null)
                {
                    // Keys compare ignoring case, so a file part "nx" or "Nx" finds the NX entry.
                    formatMap = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    formatMap.Add(NXFormatKey, Properties.Resources.NXFormat);
                    formatMap.Add(CreoFormatKey, Properties.Resources.CreoFormat);
                    formatMap.Add(STEPFormatKey, Properties.Resources.STEPFormat);
                    formatMap.Add(SWFormatKey, Properties.Resources.SWFormat);
                    formatMap.Add(CatiaFormatKey, Properties.Resources.CatiaFormat);
                }
                return formatMap;
            }
        }

        public static string GetProductReleaseVersion(string inventorVersion)
        {
            string productReleaseVersion = string.Empty;

            try
            {
                // Input without the RegistryVersion prefix gives an empty string; null input
                // throws inside the try, so it also gives empty.
                if (!inventorVersion.StartsWith(Properties.Resources.RegistryVersion))
                {
                    return productReleaseVersion;
                }

                string releaseVersion = inventorVersion.Substring(Properties.Resources.RegistryVersion.Length);

                string[] releaseVersionInfo = releaseVersion.Split(new char[] { '.' });
                // At least two dot-separated parts are needed, and a non-numeric part makes
                // int.Parse throw, which yields empty. For example, a suffix of "16.1" gives
                // 16-12+2008 = 2012, so the result is "2012.1"; "14.0" gives "2010"; "11.2" stays
                // "11.2".
                if (releaseVersionInfo.Length <= 1)
                {
                    return productReleaseVersion;
                }

                int releaseYear = int.Parse(releaseVersionInfo[0]);
                int releaseIteration = int.Parse(releaseVersionInfo[1]);

                if (releaseYear >= 12)
                {
                    productReleaseVersion += (releaseYear - 12 + 2008);
                }
                else
                {
                    productReleaseVersion += releaseYear;
                }

                if(!releaseIteration.Equals(0))
                {
                    productReleaseVersion += ".";
                    productReleaseVersion += releaseIteration;
                }
            }
            catch (Exception ex)
            {
                productReleaseVersion = string.Empty;
            }

            return productReleaseVersion;
        }

        public static string GetPropertyFolder()
        {
            // The configured setting is appended to the public documents path and then used as a
            // format string. Its placeholder receives GetInventorReleaseVersion's result, which is
            // empty when the registry lookup fails.
            string propertyFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonDocuments) + ConfigurationManager.AppSettings["InventorPropertyFolder"];
            string productReleaseVersion = RegistryOperation.GetInventorReleaseVersion();
            return string.Format(propertyFolder, productReleaseVersion);
        }

        public static bool CopyFile(string sourceFilePath, string destFilePath)
        {
            try
            {
                // Overwrites an existing destination; any exception, such as a missing source,
                // becomes false.
                File.Copy(sourceFilePath, destFilePath, true);
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }

        public static ObservableCollection<CADFormatItem> GetCADFormatItems(string path)
        {
            string filterPath = path;
            ObservableCollection<CADFormatItem> CADFormatColl = new ObservableCollection<CADFormatItem>();

            // A missing folder returns null, while a folder with no matching files returns an
            // empty collection, so callers must tell these apart.
            if (!Directory.Exists(filterPath))
            {
                return null;
            }

            DirectoryInfo directoryInfo = new DirectoryInfo(filterPath);
            foreach (FileInfo fileInfo in directoryInfo.GetFiles())
            {
                CADFormatItem item = new CADFormatItem();
                item.CADFilePath = fileInfo.FullName;

                string fileName = fileInfo.Name;
                // Only top-level files whose names carry both the configured prefix and suffix
                // become items; all others are skipped.
                if (fileName.StartsWith(ConfigurationManager.AppSettings["InventorPropertyFilePrefix"])
                    && fileName.EndsWith(ConfigurationManager.AppSettings["InventorPropertyFileSuffix"]))
                {
                    fileName = fileName.Substring(ConfigurationManager.AppSettings["InventorPropertyFilePrefix"].Length);
                    // The key is the text after the prefix up to the first dot; for example,
                    // "Creo.xml" left after the prefix gives "Creo".
                    string[] strArr = fileName.Split(new char[] { '.' });
                    try
                    {
                        // An unknown key throws KeyNotFoundException; the item is still added,
                        // with a null format.
                        item.CADFormat = FormatMap[strArr[0]];
                    }
                    catch
                    {
                        item.CADFormat = null;
                    }
                    CADFormatColl.Add(item);
                }
            }
            return CADFormatColl;
        }
    }
}
