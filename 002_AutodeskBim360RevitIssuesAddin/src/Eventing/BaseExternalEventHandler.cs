/*
 * Base for handlers run through an ExternalEventHandler: subclasses implement Execute against the
 * UI application, and GetName returns the runtime subclass's type name.
 */
using Autodesk.Bim360.RevitAPI.Adapters;
using Autodesk.Bim360.RevitAPIUI.Adapters;

namespace Autodesk.Bim360.Revit.Issues.Addin.Eventing
{
    public abstract class BaseExternalEventHandler : RevitAdapter<ExternalEventHandler>
    {
        public abstract void Execute(IUIApplication app);

        protected BaseExternalEventHandler(ExternalEventHandler instance) : base(instance)
        {
        }

        public string GetName()
        {
            return GetType().Name;
        }
    }
}
