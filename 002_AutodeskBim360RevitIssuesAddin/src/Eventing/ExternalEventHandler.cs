/*
 * Forwarding handler: it holds the IRequestHandler registered through SetHandler and passes each
 * Execute call and each name lookup to it, so SetHandler must be called first.
 */
using System;
using Autodesk.Bim360.RevitAPIUI.Adapters;

namespace Autodesk.Bim360.Revit.Issues.Addin.Eventing
{
    public class ExternalEventHandler : IExternalEventHandler
    {
        private IRequestHandler _instance;

        public virtual void SetHandler(IRequestHandler instance)
        {
            // Null is rejected, so once a handler is set it can be replaced but never cleared.
            _instance = instance ?? throw new ArgumentNullException(nameof(instance));
        }

        public void Execute(IUIApplication uiApplication)
        {
            if (_instance == null)
            {
                throw new InvalidOperationException("Cannot execute external event handler until the handler is set using `SetHandler`.");
            }

            _instance.Execute(uiApplication);
        }

        public string GetName()
        {
            return _instance.GetName();
        }
    }
}
