/*
 * Launch checks that the id is not blank, has the factory create context-id help for it and
 * launches that help.
 */
using Autodesk.Bim360.Revit.Addin.Support.Wpf.Model;
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Bim360.RevitAPIUI.Adapters.Factories;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit;

/// <summary>
/// Opens the host's help at a help context id.
/// </summary>
internal class HelpLauncher : IHelpLauncher
{
    private readonly IContextualHelpFactory _contextualHelpFactory;

    public HelpLauncher(IContextualHelpFactory contextualHelpFactory)
    {
        Check.IsNotNull(contextualHelpFactory, nameof(contextualHelpFactory));
        _contextualHelpFactory = contextualHelpFactory;
    }

    public void Launch(string helpContextId)
    {
        // A null, empty or whitespace id is rejected before any help object is created.
        Check.IsNotNullOrWhitespace(helpContextId, nameof(helpContextId));
        _contextualHelpFactory.Create(ContextualHelpType.ContextId, helpContextId).Launch();
    }
}
