/*
 * Runs the application as a single instance: if another process has the same name, this copy ends
 * itself; otherwise the command-line arguments are read into a CommandLineParameter, which is
 * passed to a new main window that is then shown.
 */
using System;
using System.Diagnostics;
using System.Windows;
using AnyCADPropertyMappingTool;
using AnyCADPropertyMappingTool.Properties;
using System.Windows.Markup;

namespace AnyCADPropertyMappingTool
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            Process currentProcess = Process.GetCurrentProcess();
            Process[] processList = Process.GetProcessesByName(currentProcess.ProcessName);

            // The list includes this process, so a length above one means another copy is already
            // running.
            if (processList.Length > 1)
            { 
                currentProcess.Kill();
                return;
            }

            CommandLineParameter commandLineOptions = new CommandLineParameter();
            if (e.Args.Length != 0)
            {
                // Both the keys and the arguments are upper-cased, so matching ignores case, but
                // the stored values also come out upper-case.
                string LanguageKey = AnyCADPropertyMappingTool.Properties.Resources.CMDLanguageFormat.ToUpper();
                string CADFormatKey = AnyCADPropertyMappingTool.Properties.Resources.CADFormat.ToUpper();

                foreach (string argument in e.Args)
                {
                    string upArgument = argument.ToUpper();
                    // Keys match by prefix. A key's value is kept only when splitting on '=' gives
                    // exactly two parts, so an argument such as "KEY=A=B" (three parts) is
                    // ignored.
                    if (upArgument.StartsWith(LanguageKey))
                    {
                        string[] languageStringSplit = upArgument.Split(new char[] { '=' });
                        if (languageStringSplit.Length == 2)
                        {
                            commandLineOptions.Language = languageStringSplit[1];
                            continue;
                        }
                    }

                    if (upArgument.StartsWith(CADFormatKey))
                    {
                        string[] CADFormatStringSplit = upArgument.Split(new char[] { '=' });
                        if (CADFormatStringSplit.Length == 2)
                        {
                            commandLineOptions.Format = CADFormatStringSplit[1];
                        }
                    }
                }
            }

            MainWindow TheMainWindow = new MainWindow(commandLineOptions);
            TheMainWindow.Show();
        }
    }
}
