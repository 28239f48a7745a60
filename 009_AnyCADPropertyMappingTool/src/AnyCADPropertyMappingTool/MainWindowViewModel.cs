/*
 * Holds the state behind the main window: the CAD formats found in a folder, the selected format
 * with its mapping file path, and two property sets, one as loaded or last saved and one being
 * edited. The constructor forms the default folder from the active project's design data path and
 * registers a help context. Both steps do nothing when the Apprentice server is unavailable.
 * InitializeLanguage merges a localized resource dictionary, and InitializeCADFormats picks the
 * starting format. IsDirty compares the two property sets, and CopyProperties copies one into the
 * other. A folder picked in the browse dialog replaces the current one only when it yields
 * formats.
 */
namespace AnyCADPropertyMappingTool
{
	using System;
	using System.Collections.ObjectModel;
	using System.Collections.Generic;
	using System.ComponentModel;
    using System.Windows;
    using System.Windows.Forms;
    using AnyCADPropertyMappingTool.Properties;
	using InventorApprentice;
    
    public class MainWindowViewModel : INotifyPropertyChanged
    {
        private const string HELP_NAMESPACE = "AnyCADPropertyMappingTool";
        private const int HELP_CONTEXT_ID = 1;
        /// <summary>
        /// This is appended straight to the design data path with no separator added, so the folder
        /// name depends on that path's ending.
        /// </summary>
        private const string IMPORT_PROPERTIES = "Import Properties";
        /// <summary>
        /// The help file name, context id and this context string are the keys passed to
        /// HelpManager when registering and showing help.
        /// </summary>
        private const string HELP_IDD = "AnyCADPropertyMappingTool_MainPage_Help";

        #region OnpropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion

        /// <summary>
        /// These are the rows the UI edits; the other set keeps the loaded or last-saved baseline
        /// for comparison.
        /// </summary>
        public ObservableCollection<PropertyItem> ModifiedProperties {get; set;}
        public ObservableCollection<PropertyItem> InitialProperties { get; set; }

        private ObservableCollection<CADFormatItem> cadFormatItems = new ObservableCollection<CADFormatItem>();
        public ObservableCollection<CADFormatItem> CADFormatItems 
        { 
            get
            {
                return cadFormatItems;
            }
            set
            {
                cadFormatItems = value;
                OnPropertyChanged("CADFormatItems");
            }
        }

        private CADFormatItem selectedCADFormatItem;
        public CADFormatItem SelectedCADFormatItem
        {
            get
            {
                return selectedCADFormatItem;
            }
            set
            {
                selectedCADFormatItem = value;
                OnPropertyChanged("SelectedCADFormatItem");
            }
 
        }


        private PropertyItem selectedProperty;
        public PropertyItem SelectedProperty
        {
            get
            {
                return selectedProperty;
            }
            set
            {
                selectedProperty = value;
                OnPropertyChanged("SelectedProperty");
            }

        }

        /// <summary>
        /// This is the mapping file of the selected format. It raises no change notification and
        /// stays null until a format list loads.
        /// </summary>
        public string FileName
        {
            get;
            set;
        }

        private string folderPath;
        public string FolderPath
        {
            get
            {
                return folderPath;
            }
            set
            {
                folderPath = value;
                OnPropertyChanged("FolderPath");
            }
        }

        public MainWindowViewModel()
        {
            InitialProperties = new ObservableCollection<PropertyItem>();
            ModifiedProperties = new ObservableCollection<PropertyItem>();
            CADFormatItems = new ObservableCollection<CADFormatItem>();
            SelectedProperty = null;
            SelectedCADFormatItem = null;
            // This must run before InitializeCADFormats, which reads the folderPath it sets.
            InitializeFolder();
            RegisterHelp();
        }  


        private void InitializeFolder()
        {
            // Reading the property triggers the lazy creation attempt; if that fails, the folder
            // is left null.
            if (ApprenticeSrvComponent.ApprenticeSrvComp == null)
            {
                FolderPath = null;
                return;
            }

            try
            {
                // Any failure along this COM chain, such as having no active project, is swallowed
                // and leaves FolderPath unset.
                string defaultPath = ApprenticeSrvComponent.ApprenticeSrvComp.DesignProjectManager.ActiveDesignProject.DesignDataPath;
                FolderPath = defaultPath + IMPORT_PROPERTIES;
            }
            catch
            {
            }
        }

        public bool InitializeCADFormats(string specfiedFormatKey)
        {
            // LoadCADFormats already selects the first format, so the code below only changes
            // which index is chosen.
            if (!LoadCADFormats(folderPath))
            {
                return false;
            }

            int index = 0;
            if (specfiedFormatKey != string.Empty)
            {
                string cadFormat = null;
                try
                {
                    // Any failure of the lookup leaves cadFormat null, so the first format stays
                    // selected.
                    cadFormat = FileOperation.FormatMap[specfiedFormatKey];
                }
                catch
                {
                    cadFormat = null;
                }

                if (cadFormat != null)
                {
                    for (int i = 0; i != CADFormatItems.Count; ++i)
                    {
                        // The comparison ignores case, and the first match wins.
                        if (CADFormatItems[i].CADFormat.ToUpper().Equals(cadFormat.ToUpper()))
                        {
                            index = i;
                            break;
                        }
                    }
                }
            }

            // CADFormatItems cannot be empty here because LoadCADFormats returned true, so index 0
            // is always valid.
            SelectedCADFormatItem = CADFormatItems[index];
            FileName = SelectedCADFormatItem.CADFilePath;
            return true;
        }

        private bool LoadCADFormats(string path)
        {
            // A null result is reported as a missing folder, and an empty list as a folder without
            // format files.
            ObservableCollection<CADFormatItem> cadSourceFormatItems = FileOperation.GetCADFormatItems(path);

            if (cadSourceFormatItems == null)
            {
                System.Windows.MessageBox.Show(string.Format(System.Windows.Application.Current.FindResource("FolderNotExistErrorMessage").ToString(), path), System.Windows.Application.Current.FindResource("FolderNotExistErrorTitle").ToString(), MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }

            if (cadSourceFormatItems.Count == 0)
            {
                System.Windows.MessageBox.Show(System.Windows.Application.Current.FindResource("IncompleteFolderWarningMsg").ToString(), System.Windows.Application.Current.FindResource("IncompleteFolderWarningTitle").ToString(), MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }

            // The list is replaced only on success, so a failed browse keeps the previous formats
            // and selection.
            CADFormatItems = cadSourceFormatItems;
            SelectedCADFormatItem = CADFormatItems[0];
            FileName = SelectedCADFormatItem.CADFilePath;
            return true;
        }

        public void InitializeLanguage(string specifiedLanguage)
        {
            // The registry language is used unless the command line gives a non-empty one.
            string language = RegistryOperation.GetCurrentLanguage();
            if (specifiedLanguage != string.Empty)
            {
                language = specifiedLanguage;
            }

            List<ResourceDictionary> resourceDicts = new List<ResourceDictionary>();
            foreach (ResourceDictionary resourceDict in System.Windows.Application.Current.Resources.MergedDictionaries)
            {
                resourceDicts.Add(resourceDict);
            }

            string languageLoaded = string.Format(Resources.LanguageFileNameTemplate, language);
            {
                ResourceDictionary existedResourceDict = null;
                foreach (ResourceDictionary resourceDict in resourceDicts)
                {
                    if (resourceDict.Source.OriginalString.Equals(languageLoaded))
                    {
                        existedResourceDict = resourceDict;
                    }
                }

                // WPF resolves a resource key from the last merged dictionary that has it, so
                // moving an already loaded dictionary to the end makes its strings win again.
                if (existedResourceDict != null)
                {
                    System.Windows.Application.Current.Resources.MergedDictionaries.Remove(existedResourceDict);
                    System.Windows.Application.Current.Resources.MergedDictionaries.Add(existedResourceDict);
                    return;
                }

                ResourceDictionary resourceDictionary = new ResourceDictionary();

                try
                {
                    // Setting Source loads the XAML; if that throws, the catch keeps the current
                    // language.
                    resourceDictionary.Source = new Uri(languageLoaded, UriKind.Relative);
                    System.Windows.Application.Current.Resources.MergedDictionaries.Add(resourceDictionary);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Returns true as soon as two rows with the same InventorProperty have different
        /// AnyCADPropertyText. Rows present in only one set are never compared, so adding or
        /// removing rows alone does not make the data dirty.
        /// </summary>
        public bool IsDirty()
        {
            //compare InitialProperties and ModifiedProperties
            foreach (PropertyItem modifiedProperty in ModifiedProperties)
            {
                foreach (PropertyItem oriProperty in InitialProperties)
                {
                    if (oriProperty.InventorProperty.Equals(modifiedProperty.InventorProperty) && !oriProperty.AnyCADPropertyText.Equals(modifiedProperty.AnyCADPropertyText))
                    {
                        return true;
                    }
                }

            }
            return false;
        }

        /// <summary>
        /// True rebuilds the edit set from the baseline, and false rebuilds the baseline from the
        /// edits. Items are copied with Clone, so the two sets do not share item references.
        /// </summary>
        public void CopyProperties(bool bFromInitial)
        {
            if (bFromInitial)
            {
                ModifiedProperties.Clear();
                foreach (PropertyItem oriProperty in InitialProperties)
                {
                    PropertyItem newProperty = new PropertyItem();
                    newProperty = (PropertyItem)oriProperty.Clone();
                    ModifiedProperties.Add(newProperty);
                }
            }
            else
            {
                InitialProperties.Clear();
                foreach (PropertyItem modifiedProperty in ModifiedProperties)
                {
                    PropertyItem newProperty = new PropertyItem();
                    newProperty = (PropertyItem)modifiedProperty.Clone();
                    InitialProperties.Add(newProperty);
                }
            }
        }

        public void SelectFolderPath()
        {
            using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
            {
                folderBrowserDialog.Description = System.Windows.Application.Current.FindResource("BrowseDescription").ToString();
                DialogResult dialogResult = folderBrowserDialog.ShowDialog();
                if (dialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    // The folder changes only when the chosen folder yields formats; otherwise the
                    // error shown by LoadCADFormats is the only effect.
                    if (LoadCADFormats(folderBrowserDialog.SelectedPath))
                    {
                        FolderPath = folderBrowserDialog.SelectedPath;
                    }
                }
            }
        }

        public void InvokeHelp()
        {
            try
            {
                // If the server component is null, this access throws and the catch swallows it,
                // so help does nothing.
                HelpManager helpManager = ApprenticeSrvComponent.ApprenticeSrvComp.HelpManager;
                if (helpManager != null)
                {
                    helpManager.DisplayHelpContext(HELP_NAMESPACE, HELP_CONTEXT_ID);
                }
            }
            catch
            {
            }
        }

        private void RegisterHelp()
        {
            try
            {
                // As in InvokeHelp, a missing server or a failing COM call leaves help
                // unregistered without any error.
                HelpManager helpManager = ApprenticeSrvComponent.ApprenticeSrvComp.HelpManager;
                if (helpManager != null)
                {
                    helpManager.RegisterHelpContext(HELP_NAMESPACE, HELP_CONTEXT_ID, HELP_IDD);
                }
            }
            catch
            {
            }
        }
    }
}
