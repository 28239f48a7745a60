/*
 * Lets a project ISelectionFilter act as Revit's selection filter: for each candidate Revit tests,
 * the element is turned into a project element through ElementAdapterFactory, or the reference and
 * pick point are wrapped in ReferenceAdapter and XYZAdapter, and the project filter's answer is
 * returned unchanged.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using IRevitElement = Autodesk.Revit.DB.Element;
using IRevitReference = Autodesk.Revit.DB.Reference;
using IRevitXYZ = Autodesk.Revit.DB.XYZ;
using IRevitISelectionFilter = Autodesk.Revit.UI.Selection.ISelectionFilter;
using Autodesk.Bim360.RevitAPI.Adapters.Factories.Impl;
using Autodesk.Extensions;
using Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;

namespace Autodesk.Bim360.RevitAPIUI.Adapters.Selection.Impl;

[ExcludeFromCodeCoverage]
public class SelectionFilterAdapterIn : IRevitISelectionFilter
{
    private readonly ISelectionFilter _instance;

    public SelectionFilterAdapterIn(ISelectionFilter instance)
    {
        Check.IsNotNull(instance, nameof(instance));

        _instance = instance;
    }

    public bool AllowElement(IRevitElement elem)
    {
        // A new adapter is built for each candidate element Revit tests.
        var element = ElementAdapterFactory.CreateElement(elem);

        return _instance.AllowElement(element);
    }

    public bool AllowReference(IRevitReference reference, IRevitXYZ position)
    {
        return _instance.AllowReference(new ReferenceAdapter(reference), new XYZAdapter(position));
    }
}
