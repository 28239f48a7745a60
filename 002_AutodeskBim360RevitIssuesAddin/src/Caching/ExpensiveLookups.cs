/*
 * Declares three member-less interfaces over IExpensiveLookup, each fixing its key and result
 * types: region by string, viewable identifiers, and two-dimensional viewable transforms.
 */
using System.Collections.Generic;
using Autodesk.Bim360.Revit.Issues.Shared;
using Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities;

namespace Autodesk.Bim360.Revit.Issues.Addin.Caching;

public interface IRegionLookup : IExpensiveLookup<string, Region>
{
}

public interface IViewableIdentifiersLookup : IExpensiveLookup<ViewableIdentifiersLookupArgs, IReadOnlyCollection<ViewableIdentifier>>
{
}

public interface ITwoDimensionalViewableTransformsLookup : IExpensiveLookup<TwoDimensionalViewableTransformsLookupArgs, TwoDimensionalViewableTransforms>
{
}
