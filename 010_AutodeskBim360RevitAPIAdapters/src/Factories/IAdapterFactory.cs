/*
 * Declares one entry point for adapter objects: sub-factories for direct shapes, DirectContext3D
 * drawing, transactions and temporary graphics, plus creators for element ids, points, colours,
 * views and outlines built from plain values.
 */
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using System.Collections.Generic;

namespace Autodesk.Bim360.RevitAPI.Adapters.Factories
{
    /// <summary>
    /// Interface of Revit API element factory.
    /// </summary>
    public interface IAdapterFactory
    {
        IDirectShapeFactory DirectShape { get; }
        IDirectContext3DFactory DirectContext3D { get; }
        ITransactionAdapterFactory Transaction { get; }

        IElementId CreateElementId(int id);

        /// <summary>
        /// The params array lets callers pass ids one by one or as an array, and the ids come back
        /// as a list.
        /// </summary>
        IList<IElementId> CreateElementIds(params int[] ids);

        IElementId CreateElementId(BuiltInCategory category);

        IElementId CreateElementId(KnownElementId id);

        IXYZ CreateXYZ();

        IXYZ CreateXYZ(double x, double y, double z);

        IColorWithTransparency CreateColorWithTransparency(uint red, uint green, uint blue, uint transparency);

        /// <summary>
        /// The view argument is an untyped object, so the compiler does not check its type.
        /// </summary>
        IView CreateView(object view);

        IOutline CreateOutline(IXYZ minimumPoint, IXYZ maximumPoint);

        ITemporaryGraphicsFactory TemporaryGraphics { get; }
    }
}
