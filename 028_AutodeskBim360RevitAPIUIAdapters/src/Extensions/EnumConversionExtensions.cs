using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters.Helpers;

namespace Autodesk.Bim360.RevitAPIUI.Adapters.Extensions;

/// <summary>
/// Provides extension methods for enum conversion.
/// </summary>
[ExcludeFromCodeCoverage]
public static class EnumConversionExtensions
{
    /// <summary>
    /// Converts the specified result to Revit result.
    /// </summary>
    /// <param name="result">The result to convert.</param>
    /// <returns>Revit's result representation corresponding to the specified value.</returns>
    public static Revit.UI.Result ToRevit(this Result result)
    {
        return EnumConverter.Convert<Result, Revit.UI.Result>(result);
    }
}
