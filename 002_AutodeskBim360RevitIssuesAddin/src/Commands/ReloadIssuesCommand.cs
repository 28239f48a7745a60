/*
 * A Revit external command that reloads the issues pane through the application wrapper. The
 * adapter does the work, and the command class only builds it from the shared application
 * instance. The command reports itself available only while the pane exists and is shown.
 */
using System;
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Revit.Attributes;

namespace Autodesk.Bim360.Revit.Issues.Addin.Commands
{

    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ReloadIssuesCommand : BaseExternalCommand<ReloadIssuesCommandAdapter>
    {
        public ReloadIssuesCommand()
            : base(new ReloadIssuesCommandAdapter(ApplicationProvider.Instance.Application))
        {

        }
    }

    public class ReloadIssuesCommandAdapter : ICommandAdapter
    {
        private readonly IApplication _application;

        public ReloadIssuesCommandAdapter(IApplication application)
        {
            if (application == null)
            {
                throw new ArgumentNullException(nameof(application));
            }
            _application = application;
        }
        public Result Execute(IExternalCommandData commandData)
        {
            _application.ReloadPane();

            return Result.Succeeded;
        }

        public bool IsCommandAvailable(IUIApplication application)
        {
            // When the pane is missing, the null-conditional yields null, which does not equal
            // true, so the command reports itself unavailable.
            return _application.GetIssuesPane()?.IsShown() == true;
        }
    }
}
