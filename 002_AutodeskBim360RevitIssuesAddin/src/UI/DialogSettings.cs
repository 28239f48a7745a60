/*
 * Holds the id, host object, window size and page URI that DialogFactory reads to build a dialog.
 * The values cannot change after construction and are stored exactly as given, with no null
 * checks.
 */
using Autodesk.Bim360.Revit.Issues.Addin.Browsing;
using System;
using System.Windows;

namespace Autodesk.Bim360.Revit.Issues.Addin.UI
{
    #region Class DialogSettings

    public class DialogSettings : IDialogSettings
    {
        public DialogSettings(Guid id, IDialogHostObject dialogHostObject, Size size, string uri)
        {
            Id = id;
            DialogHostObject = dialogHostObject;
            Size = size;
            Uri = uri;
        }

        #region Public Properties

        public Guid Id { get; }

        public IDialogHostObject DialogHostObject { get; }

        public Size Size { get; }

        public string Uri { get; }

        #endregion Public Properties
    }

    #endregion Class DialogSettings
}
