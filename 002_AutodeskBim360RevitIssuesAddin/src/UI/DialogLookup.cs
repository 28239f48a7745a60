/*
 * Tracks open browser dialogs by id, together with the dispatcher each one was launched on. Launch
 * builds a dialog, records it, then shows it through that dispatcher. Close closes the dialog on
 * the same dispatcher and drops its entry, and Get returns the dialog, or null for an unknown id.
 * The concurrent dictionary lets Close and Get run from other threads while a dialog is open.
 */
using Autodesk.Bim360.Revit.Issues.Addin.Helpers;
using System;
using System.Collections.Concurrent;

namespace Autodesk.Bim360.Revit.Issues.Addin.UI
{
    #region Class DialogLookup

    public class DialogLookup : IDialogLookup
    {
        private readonly IDialogFactory _dialogFactory;
        private readonly IDispatcherProvider _dispatcherProvider;
        private readonly ConcurrentDictionary<Guid, Tuple<IDispatcherAdapter, IBrowserDialog>> _openDialogs;

        public DialogLookup(IDialogFactory dialogFactory, IDispatcherProvider dispatcherProvider)
        {
            _dialogFactory = dialogFactory;
            _dispatcherProvider = dispatcherProvider;
            _openDialogs = new ConcurrentDictionary<Guid, Tuple<IDispatcherAdapter, IBrowserDialog>>();
        }

        public void Close(Guid id)
        {
            if (_openDialogs.TryGetValue(id, out var dialogDetails))
            {
                dialogDetails.Item1.Invoke(() =>
                {
                    // Close the window with the Primary Dispatcher Thread
                    dialogDetails.Item2.Close();
                });
                // The entry is removed after the close has been dispatched; an unknown or already
                // removed id does nothing.
                _openDialogs.TryRemove(id, out _);
            }
        }

        public IBrowserDialog Get(Guid id)
        {
            _openDialogs.TryGetValue(id, out var dialogDetails);
            return dialogDetails?.Item2;
        }

        public Guid Launch(IDialogSettings dialogSettings)
        {
            var dialog = _dialogFactory.Create(dialogSettings);
            var dispatcher = _dispatcherProvider.ResolveDispatcher();
            var dialogDetails = new Tuple<IDispatcherAdapter, IBrowserDialog>(dispatcher, dialog);

            if (_openDialogs.TryAdd(dialog.Id, dialogDetails))
            {
                dispatcher.Invoke(() =>
                {
                    dialogDetails.Item2.ShowDialog();
                    // ShowDialog returns once the window has closed, however it was closed
                    _openDialogs.TryRemove(dialog.Id, out _);
                });

                return dialog.Id;
            }

            // A duplicate id throws before the new dialog is ever shown, and the dialog that
            // already exists stays registered.
            throw new ArgumentException($"A dialog with the ID: {dialog.Id} already exists.", nameof(dialogSettings));
        }
    }

    #endregion Class DialogLookup
}
