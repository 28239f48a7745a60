/*
 * Provides the identity transform; the interface is internal to this assembly.
 */
using Autodesk.Bim360.RevitAPI.Adapters.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.Factories;

internal interface ITransformFactory
{
    ITransform Identity();
}
