/*
 * Returns a named tuple of project id, model id, name, version and URN for the current document;
 * it takes no arguments.
 */
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using System;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Extensions.Logging;
namespace Autodesk.Bim360.Revit.Issues.Addin.ModelProvision;

public interface IUnreliableDocsDataLookup
{
    (Guid ProjectId, string ModelId, string ModelName, int ModelVersion, string ModelUrn)
        GetUnreliableDocsDataForCurrentDocument();
}
