/*
 * Runs the window that edits mappings from Inventor properties to AnyCAD property names for one
 * CAD format at a time. The constructor sets the language, picks a format through the view model
 * and loads that format's XML file. Loading fills InitialProperties and clones it into
 * ModifiedProperties, which the text boxes edit. Saving writes ModifiedProperties and clones it
 * back, so after either step the two sets compare clean. Closing the window and switching formats
 * both pass through a dirty check that asks before saving. The window position is restored within
 * the screen bounds and stored again on close.
 */
namespace AnyCADPropertyMappingTool
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Markup;
	using Autodesk.InventorBuilder;
	using AnyCADPropertyMappingTool.Properties;
	using InventorApprentice;
	using System.Collections.Generic;


    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        private MainWindowViewModel viewModel = new MainWindowViewModel();
        public MainWindow(CommandLineParameter commandLineParameter)
        {
            // Language is set first because finding the formats can show error messages built from
            // the localized resources.
            viewModel.InitializeLanguage(commandLineParameter.Language);
            // False means the folder was missing or held no formats; then no file is loaded and
            // the folder box is left empty.
            if(viewModel.InitializeCADFormats(commandLineParameter.Format))
            {
                LoadFile();
            }
            else
            {
                viewModel.FolderPath = string.Empty;
            }
            DataContext = viewModel;
            InitializeComponent();
            // Runs after InitializeComponent because the clamping reads the window's Height and
            // Width.
            SetPosition();
        }

        private void SaveFile()
        {
            if (viewModel.FileName == null)
            {
                return;
            }

            bool bSaved = XmlParser.Save(viewModel.FileName, viewModel.ModifiedProperties);
            // The edited set becomes the new baseline so IsDirty reports no changes; this copy
            // runs whether or not the write succeeded.
            viewModel.CopyProperties(false);
            if (!bSaved)
            {
                MessageBox.Show(string.Format(Application.Current.FindResource("SaveFileErrorMessage").ToString(), viewModel.FileName), Application.Current.FindResource("SaveFileErrorTitle").ToString(), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs args)
        {
            base.OnClosing(args);
            // Moving focus off the active text box fires its LostFocus handler, which commits the
            // typed text before the dirty check reads it.
            SaveButton.Focus();
            PromptSave();
            SavePostion();
        }

        private void PromptSave()
        {
            if (viewModel.FileName == null)
            {
                return;
            }

            bool bDirty = viewModel.IsDirty();
            if (bDirty)
            {
                if (System.Windows.MessageBox.Show(Application.Current.FindResource("SaveFileMessage").ToString(), Application.Current.FindResource("SaveFileTitle").ToString(), System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Information) == MessageBoxResult.Yes)
                {
                    SaveFile();
                }
            }
        }

        private void LoadFile()
        {
            bool bLoaded = XmlParser.Load(viewModel.FileName, viewModel.InitialProperties);
            // The edit set is rebuilt from whatever Load left in InitialProperties, even when
            // loading failed.
            viewModel.CopyProperties(true);
            if (!bLoaded)
            {
                MessageBox.Show(string.Format(Application.Current.FindResource("OpenFileErrorMessage").ToString(), viewModel.FileName), Application.Current.FindResource("OpenFileErrorTitle").ToString(), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void CADFormatComboBoxSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // FileName still names the previously selected format's file here, so a save the user
            // accepts goes to the old file before the new one loads.
            PromptSave();

            if (viewModel.SelectedCADFormatItem == null)
            {
                return;
            }

            viewModel.FileName = viewModel.SelectedCADFormatItem.CADFilePath;
            LoadFile();
        }

        private void AnyCADPropertyTextLostFocus(object sender, RoutedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (textBox == null)
            {
                return;
            }

            foreach (PropertyItem modifiedProperty in viewModel.ModifiedProperties)
            {
                // The text box's Tag is matched against each row's InventorProperty, and only the
                // first matching row is updated.
                if (modifiedProperty.InventorProperty.Equals(textBox.Tag))
                {
                    // Each character of the separator string splits the text; blank pieces are
                    // dropped after trimming. For example, if the separator held ';', the text "A;
                    // B;;" would give A and B.
                    string[] splitedStrings = textBox.Text.Split(AnyCADPropertyMappingTool.Properties.Resources.SeparatorString.ToCharArray());
                    List<string> anyCADProperities = new List<string>();
                    foreach (string propertyString in splitedStrings)
                    {
                        string trimedString = propertyString.Trim();
                        if (!trimedString.Equals(string.Empty))
                        {
                            anyCADProperities.Add(trimedString);
                        }
                    }
                    modifiedProperty.FillAnyCADProperty(anyCADProperities);
                    break;
                }
            }
        }

        private void HelpButtonClicked(object sender, RoutedEventArgs e)
        {
            viewModel.InvokeHelp();
        }

        private void SaveButtonClicked(object sender, RoutedEventArgs e)
        {
            SaveFile();
            // SaveFile has already synced both sets, so the prompt raised while closing finds
            // nothing dirty.
            this.Close();
        }

        private void CancelButtonClicked(object sender, RoutedEventArgs e)
        {
            // Resetting the edits to the baseline discards them and keeps the closing prompt from
            // asking.
            viewModel.CopyProperties(true);
            this.Close();
        }

        private void textBox_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.F1)
            {
                viewModel.InvokeHelp();
            }
        }

        private void FolderButtonClicked(object sender, RoutedEventArgs e)
        {
            viewModel.SelectFolderPath();
        }

        private void SetPosition()
        {
            double top = Settings.Default.Top;
            double left = Settings.Default.Left;
            // If more than half the window would fall past the bottom edge, its bottom is aligned
            // with that edge. For example, with a screen height of 1080, a window height of 400
            // and a stored top of 1000, 1000 + 200 > 1080 gives a top of 680. Negative results are
            // then raised to 0.
            if (top + Height / 2 > SystemParameters.VirtualScreenHeight)
            {
                top = SystemParameters.VirtualScreenHeight - Height;
            }
            if (left + Width / 2 > SystemParameters.VirtualScreenWidth)
            {
                left = SystemParameters.VirtualScreenWidth - Width;
            }
            if (top < 0)
            {
                top = 0;
            }
            if (left < 0)
            {
                left = 0;
            }
            Top = top;
            Left = left;
        }

        private void SavePostion()
        {
            // These are user-scoped settings, so Save keeps them for the current user's next
            // start.
            Settings.Default.Top = Top;
            Settings.Default.Left = Left;
            Settings.Default.Save();
        }
    }
}
