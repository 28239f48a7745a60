// Stands in for the host CAD application's add-in registration library (namespace InventorRegistration): it records an
// add-in under HKEY_LOCAL_MACHINE\SOFTWARE\Classes\CLSID\{guid} (file-backed under Mono) and lets the add-in register itself.
using System;
using System.Linq;
using Microsoft.Win32;

namespace InventorRegistration
{
    public interface IAddInRegistrationInfo
    {
        string GuidString { get; }
        string DescriptiveName { get; }
        string ExecutablePath { get; }
        VersionSupportRule[] SupportedVersions { get; }
        void Register();
        void Unregister();
    }

    public enum VersionSupportType
    {
        SpecificVersions
    }

    public class VersionSupportRule
    {
        private readonly VersionSupportType m_type;
        private readonly string m_versions;

        public VersionSupportRule(VersionSupportType type, string versions)
        {
            m_type = type;
            m_versions = versions;
        }

        public override string ToString()
        {
            return m_type + ":" + m_versions;
        }
    }

    public static class Utils
    {
        /// <summary>
        /// Registers the add-in, or unregisters it when the arguments hold /u. Returns 0 on success, 1 on failure.
        /// </summary>
        public static int DoAddInRegistration(string[] args, IAddInRegistrationInfo info)
        {
            bool unregister = args.Any(a => string.Equals(a, "/u", StringComparison.OrdinalIgnoreCase) || string.Equals(a, "-u", StringComparison.OrdinalIgnoreCase));
            string keyName = @"SOFTWARE\Classes\CLSID\" + info.GuidString;
            try
            {
                if (unregister)
                {
                    info.Unregister();
                    Registry.LocalMachine.DeleteSubKeyTree(keyName, false);
                    Console.WriteLine("Unregistered " + info.DescriptiveName);
                }
                else
                {
                    using (RegistryKey key = Registry.LocalMachine.CreateSubKey(keyName))
                    {
                        key.SetValue("", info.DescriptiveName);
                        key.SetValue("ExecutablePath", info.ExecutablePath);
                        key.SetValue("SupportedVersions", string.Join(";", info.SupportedVersions.Select(r => r.ToString())));
                    }
                    info.Register();
                    Console.WriteLine("Registered " + info.DescriptiveName);
                }
                return 0;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine((unregister ? "Unregistration" : "Registration") + " of " + info.DescriptiveName + " failed: " + e.Message);
                return 1;
            }
        }
    }
}
