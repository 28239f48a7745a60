/*
 * A WPF window that hosts dialog content, keeps the fixed id it was created with, and opens help
 * when F1 is released. Its interface members are explicit implementations that forward to the
 * window's own Content, Width, Height, Close and ShowDialog. Callers working through
 * IBrowserDialog therefore drive the real window.
 */
using Autodesk.Bim360.Revit.Issues.Addin.Helpers;
using System;
using System.Windows;
using System.Windows.Input;

namespace Autodesk.Bim360.Revit.Issues.Addin.UI
{
    #region Class BrowserDialog

    public class BrowserDialog : Window, IBrowserDialog
    {
        private readonly IHelpLauncher _helpLauncher;

        public BrowserDialog(Guid id, IHelpLauncher helpLauncher)
        {
            _helpLauncher = helpLauncher ?? throw new ArgumentNullException(nameof(helpLauncher));

            Id = id;
        }

        public Guid Id { get; }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException(nameof(e));
            }

            if (e.Key == Key.F1)
            {
                // Help is launched with a null argument, and the key event still reaches the base
                // handler afterwards.
                _helpLauncher.Launch(null);
            }

            base.OnKeyUp(e);
        }

        object IBrowserDialog.Content
        {
            get => Content;
            set => Content = value;
        }

        void IBrowserDialog.Close() => Close();

        double IBrowserDialog.Width
        {
            get => Width;
            set => Width = value;
        }

        double IBrowserDialog.Height
        {
            get => Height;
            set => Height = value;
        }

        bool? IBrowserDialog.ShowDialog() => ShowDialog();
    }

    #endregion Class BrowserDialog
}
