/*
 * Fills the about window from the add-in file version and the startup options. It sets the
 * localized title and labels, the version, and the UI and data environment override values, and
 * shows those overrides only when OverrideEnvironment is set. The logo image is loaded by file
 * name together with this assembly's location, and the OK button closes the window.
 */
using Autodesk.Extensions;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Autodesk.Bim360.Revit.Addin.Support.Revit;
using Constants = Autodesk.Bim360.Revit.Issues.Shared.Constants;
using Autodesk.Bim360.Revit.Issues.Addin.Configuration;
using Autodesk.Bim360.Revit.Issues.Shared.Localization;
using Autodesk.Bim360.Revit.Issues.Addin.Helpers;
using System.Reflection;

namespace Autodesk.Bim360.Revit.Issues.Addin.UI
{
    [ExcludeFromCodeCoverage]
    public partial class InformationDialog : Window
    {
        #region Constructors

        public InformationDialog(
            IAddinInformationProvider addinVersionProvider,
            StartupOptions startupOptions,
            IImageHelper imageHelper)
        {
            Check.IsNotNull(addinVersionProvider, nameof(addinVersionProvider));
            Check.IsNotNull(startupOptions, nameof(startupOptions));
            Check.IsNotNull(imageHelper, nameof(imageHelper));

            // InitializeComponent must run first, because the named labels and image are created
            // from the XAML and are null until then.
            InitializeComponent();

            var version = addinVersionProvider.FileVersion;
            // Hidden is used rather than Collapsed, so the two environment rows keep their space
            // in the layout even when they are not shown.
            var environmentVisibility = startupOptions.OverrideEnvironment ?
                                        Visibility.Visible :
                                        Visibility.Hidden;

            Title = AddinResources.AboutDialogTitle;
            PluginNameLabel.Content = AddinResources.AboutDialogPluginNameLabel;
            VersionLabel.Content = $"{AddinResources.AboutDialogVersionLabel}: {version}";
            UiEnvironmentLabel.Content = $"{AddinResources.AboutDialogUiEnvironmentLabel}: {startupOptions.EnvironmentUIOverride}";
            UiEnvironmentLabel.Visibility = environmentVisibility;
            DataEnvironmentLabel.Content = $"{AddinResources.AboutDialogDataEnvironmentLabel}: {startupOptions.EnvironmentDataOverride}";
            DataEnvironmentLabel.Visibility = environmentVisibility;

            // The assembly's file path is passed along with the image name, and the image helper
            // decides how to resolve the file from it.
            var assemblyLocation = this.GetType().Assembly.Location;
            var imageSource = imageHelper.GetImage("Logo-About.png", assemblyLocation);
            AboutLogo.Source = imageSource;
        }

        #endregion Constructors

        #region Private Methods

        private void ButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        #endregion Private Methods
    }
}
