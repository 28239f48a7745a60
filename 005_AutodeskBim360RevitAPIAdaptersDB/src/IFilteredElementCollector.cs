/*
 * Enumerable element collector; OfClass returns a collector, so filtering calls chain.
 */
using System;
using System.Collections.Generic;
using Revit = Autodesk.Revit.DB;
using FluentReflection;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    public interface IFilteredElementCollector : IEnumerable<IElement>
    {
        IFilteredElementCollector OfClass(Type type);
    }
}
