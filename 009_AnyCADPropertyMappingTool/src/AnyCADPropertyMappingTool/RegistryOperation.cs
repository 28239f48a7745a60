/*
 * Reads values from HKEY_CURRENT_USER under keys named in resources: a version value, a release
 * label cut from an executable path, and a language value. Each method returns an empty string or
 * the configured default language instead of throwing. GetCurrentLanguage depends on
 * GetInventorVersion, because the version value names the subkey under the product key that holds
 * the language. Opened keys are closed before each normal return.
 */
using System;
using System.Linq;
using System.Configuration;
using Microsoft.Win32;
using AnyCADPropertyMappingTool.Properties;

namespace AnyCADPropertyMappingTool
{
    public class RegistryOperation
    {
        public static String GetCurrentLanguage()
        {
            string defaultLanguage = ConfigurationManager.AppSettings["DefaultLanguage"];
            string inventorVersion = GetInventorVersion();
            // Without a version there is no subkey to open, so the configured default is returned.
            // The default is also returned when the product key, the version subkey or the
            // language value is missing, or when any registry call throws.
            if (inventorVersion == String.Empty)
            {
                return defaultLanguage;
            }

            try
            {
                RegistryKey current = Registry.CurrentUser;
                RegistryKey productKey = current.OpenSubKey(Resources.ProductKey);
                if (productKey == null)
                {
                    return defaultLanguage;
                }
                RegistryKey subKey = productKey.OpenSubKey(inventorVersion);
                if (subKey == null)
                {
                    productKey.Close();
                    return defaultLanguage;
                }
                // Only a non-null value is returned, converted with ToString.
                object obj = subKey.GetValue(Resources.CurrentLanguage);
                if (obj == null)
                {
                    subKey.Close();
                    productKey.Close();
                    return defaultLanguage;
                }
                subKey.Close();
                productKey.Close();
                return obj.ToString();
            }
            catch (Exception ex)
            {
                return defaultLanguage;
            }
        }

        public static string GetInventorReleaseVersion()
        {
            try
            {
                RegistryKey current = Registry.CurrentUser;
                RegistryKey currentVersionKey = current.OpenSubKey(Resources.CurrentVersionKey);
                if (currentVersionKey == null)
                {
                    return string.Empty;
                }
                object obj = currentVersionKey.GetValue(Resources.Executable);
                if (obj == null)
                {
                    currentVersionKey.Close();
                    return string.Empty;
                }
                currentVersionKey.Close();

                string executePath = obj.ToString();
                // The executable path is split on backslashes, and the first segment containing
                // the Resources.Inventor text is used. Characters past that text's length,
                // trimmed, form the label; for example, a segment made of that text, a space and
                // "2019" gives "2019".
                string[] executePaths = executePath.Split(new char[] { '\\' });
                foreach (string path in executePaths)
                {
                    if (path.Contains(Resources.Inventor))
                    {
                        return path.Substring(Resources.Inventor.Length).Trim();
                    }
                }
                // When no segment matches, the result is empty, and GetPropertyFolder formats that
                // empty string into the folder path.
                return string.Empty;
            }
            catch(Exception ex)
            {
                return string.Empty;
            }
        }

        public static string GetInventorVersion()
        {
            try
            {
                RegistryKey current = Registry.CurrentUser;
                RegistryKey currentVersionKey = current.OpenSubKey(Resources.CurrentVersionKey);
                if (currentVersionKey == null)
                {
                    return string.Empty;
                }
                // Reads the value named by Resources.RegistryVersion from the same key that holds
                // the executable path.
                object obj = currentVersionKey.GetValue(Resources.RegistryVersion);
                if (obj == null)
                {
                    currentVersionKey.Close();
                    return string.Empty;
                }
                currentVersionKey.Close();
                return obj.ToString();
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
        }
    }
}
