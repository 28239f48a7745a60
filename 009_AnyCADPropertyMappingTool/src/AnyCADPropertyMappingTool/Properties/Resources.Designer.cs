using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace AnyCADPropertyMappingTool.Properties
{
    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager temp = new ResourceManager("AnyCADPropertyMappingTool.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap BrowseIcon
        {
            get
            {
                object obj = ResourceManager.GetObject("BrowseIcon", resourceCulture);
                return (System.Drawing.Bitmap)obj;
            }
        }

        internal static string CADFormat
        {
            get
            {
                return ResourceManager.GetString("CADFormat", resourceCulture);
            }
        }

        internal static string CatiaFormat
        {
            get
            {
                return ResourceManager.GetString("CatiaFormat", resourceCulture);
            }
        }

        internal static string CMDLanguageFormat
        {
            get
            {
                return ResourceManager.GetString("CMDLanguageFormat", resourceCulture);
            }
        }

        internal static string CreoFormat
        {
            get
            {
                return ResourceManager.GetString("CreoFormat", resourceCulture);
            }
        }

        internal static string CurrentLanguage
        {
            get
            {
                return ResourceManager.GetString("CurrentLanguage", resourceCulture);
            }
        }

        internal static string CurrentVersionKey
        {
            get
            {
                return ResourceManager.GetString("CurrentVersionKey", resourceCulture);
            }
        }

        internal static string Executable
        {
            get
            {
                return ResourceManager.GetString("Executable", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap HelpButtonImage
        {
            get
            {
                object obj = ResourceManager.GetObject("HelpButtonImage", resourceCulture);
                return (System.Drawing.Bitmap)obj;
            }
        }

        internal static string Inventor
        {
            get
            {
                return ResourceManager.GetString("Inventor", resourceCulture);
            }
        }

        internal static System.Drawing.Icon InventorPropertyMappingTool
        {
            get
            {
                object obj = ResourceManager.GetObject("InventorPropertyMappingTool", resourceCulture);
                return (System.Drawing.Icon)obj;
            }
        }

        internal static string LanguageFileNameTemplate
        {
            get
            {
                return ResourceManager.GetString("LanguageFileNameTemplate", resourceCulture);
            }
        }

        internal static string NXFormat
        {
            get
            {
                return ResourceManager.GetString("NXFormat", resourceCulture);
            }
        }

        internal static string OpenFileFilters
        {
            get
            {
                return ResourceManager.GetString("OpenFileFilters", resourceCulture);
            }
        }

        internal static string ProductKey
        {
            get
            {
                return ResourceManager.GetString("ProductKey", resourceCulture);
            }
        }

        internal static string PropertiesMapNode
        {
            get
            {
                return ResourceManager.GetString("PropertiesMapNode", resourceCulture);
            }
        }

        internal static string PropertyNode
        {
            get
            {
                return ResourceManager.GetString("PropertyNode", resourceCulture);
            }
        }

        internal static string PropertyNodeName
        {
            get
            {
                return ResourceManager.GetString("PropertyNodeName", resourceCulture);
            }
        }

        internal static string RegistryVersion
        {
            get
            {
                return ResourceManager.GetString("RegistryVersion", resourceCulture);
            }
        }

        internal static string SaveFileFilters
        {
            get
            {
                return ResourceManager.GetString("SaveFileFilters", resourceCulture);
            }
        }

        internal static string SeparatorString
        {
            get
            {
                return ResourceManager.GetString("SeparatorString", resourceCulture);
            }
        }

        internal static string SourceNode
        {
            get
            {
                return ResourceManager.GetString("SourceNode", resourceCulture);
            }
        }

        internal static string SourceNodeName
        {
            get
            {
                return ResourceManager.GetString("SourceNodeName", resourceCulture);
            }
        }

        internal static string STEPFormat
        {
            get
            {
                return ResourceManager.GetString("STEPFormat", resourceCulture);
            }
        }

        internal static string SWFormat
        {
            get
            {
                return ResourceManager.GetString("SWFormat", resourceCulture);
            }
        }
    }
}
