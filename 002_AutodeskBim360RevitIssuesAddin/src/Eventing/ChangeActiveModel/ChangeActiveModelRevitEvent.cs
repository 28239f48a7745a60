/*
 * Revit external event that passes the document of the currently active UI document to the active
 * model updater. The active document is looked up when the event runs. With no active UI document,
 * or one without a document, nothing is updated.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.Eventing.ChangeActiveModel
{
    using System.Threading;

    using Revit.Addin.Support.Revit;

    /// <summary>
    /// Revit external event for updating the active model.
    /// </summary>
    public class ChangeActiveModelRevitEvent : IRevitEvent
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ChangeActiveModelRevitEvent(
            IRevitActiveUIDocumentProvider revitActiveUIDocumentProvider,
            IActiveModelUpdater activeModelUpdater)
        {
            _revitActiveUIDocumentProvider = revitActiveUIDocumentProvider;
            _activeModelUpdater = activeModelUpdater;
        }

        /// <inheritdoc />
        public void Execute(CancellationToken ct)
        {
            var doc = _revitActiveUIDocumentProvider.Active?.Document;

            if (doc == null)
            {
                return;
            }

            _activeModelUpdater.Update(doc);
        }

        private readonly IRevitActiveUIDocumentProvider _revitActiveUIDocumentProvider;

        private readonly IActiveModelUpdater _activeModelUpdater;
    }
}
