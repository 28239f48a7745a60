using System;
using System.IO;
using System.Security;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Reflection;
using Microsoft.Win32;
using InventorRegistration;

// Note: I had to add a reference to InventorRegUtils to the project to get this to compile.

namespace RegisterDrawingTools
{
#region implementation of class DrawingTools

    class DrawingToolsRegInfo : IAddInRegistrationInfo
    {
        private string m_guidStr = "{25059310-35AC-43a8-93B2-F18103B54634}";
        private string m_descriptiveName = "RegisterDrawingTools";
        private string m_executablePath = Assembly.GetExecutingAssembly().Location;
        private VersionSupportRule[] m_supportedVersions = 
            new VersionSupportRule[]{new VersionSupportRule(VersionSupportType.SpecificVersions, "13..")};

        /// <summary>
        /// Calls the static method in the extern method to register the add-in.
        /// </summary>
        [DllImport("DrawingTools.dll", EntryPoint="DllRegisterServer")]
        internal static extern void Register_DrawingTools();

        /// <summary>
        /// Calls the static method in the extern method to unregister the add-in.
        /// </summary>
        [DllImport("DrawingTools.dll", EntryPoint="DllUnregisterServer")]
        internal static extern void Unregister_DrawingTools();

        public string GuidString
        {
            get { return m_guidStr; }
        }

        /// <summary>
        /// Descriptive name
        /// </summary>
        public string DescriptiveName
        {
            get { return m_descriptiveName; }
        }

        /// <summary>
        /// Path to DLL
        /// </summary>
        public string ExecutablePath
        {
            get { return m_executablePath; }
        }

        /// <summary>
        /// Versions Supported
        /// </summary>
        public VersionSupportRule[] SupportedVersions
        {
            get { return m_supportedVersions; }
        }

        /// <summary>
        /// Calls the static method in the extern method to register the add-in.
        /// </summary>
        public void Register()
        {
            Register_DrawingTools();
        }

        /// <summary>
        /// Calls the static method in the extern method to unregister the add-in.
        /// </summary>
         public void Unregister()
        {
            Unregister_DrawingTools();
        }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
         [STAThread]
         public static int Main(string[] args)
         {
             return Utils.DoAddInRegistration(args, new DrawingToolsRegInfo());
         }
    }

#endregion
}
