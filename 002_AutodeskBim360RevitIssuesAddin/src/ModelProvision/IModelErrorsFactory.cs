/*
 * Maps an exception to the ModelError DTO that describes it.
 */
using Autodesk.Bim360.Revit.Issues.Addin.ModelProvision.DTO;
using System;
namespace Autodesk.Bim360.Revit.Issues.Addin.ModelProvision;

public interface IModelErrorsFactory
{
    ModelError CreateError(Exception exception);
}
