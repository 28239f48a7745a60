/*
 * Entry point for building adapters. Its properties expose sub-factories for direct shapes, direct
 * rendering, transactions and temporary graphics. Its own methods turn plain numbers and enums
 * into element ids, points, colors, views and outlines. Callers get adapter interfaces back in
 * every case.
 */
using System.Collections.Generic;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D;
using Autodesk.Bim360.RevitAPI.Adapters.DB.ExternalService;

namespace Autodesk.Bim360.RevitAPI.Adapters.Factories
{
    /// <summary>
    /// Factory interface to create RvtAdapter objects
    /// </summary>
    public interface IAdapterFactory
    {
        IDirectShapeFactory DirectShape { get; }
        IDirectContext3DFactory DirectContext3D { get; }
        /// <summary>
        /// Factory of <see cref="ITransaction"/>.
        /// </summary>
        ITransactionAdapterFactory Transaction { get; }
        IElementId CreateElementId(int id);
        /// <summary>
        /// The params array lets callers write CreateElementIds(1, 2, 3) or pass an existing int
        /// array.
        /// </summary>
        IList<IElementId> CreateElementIds(params int[] ids);
        IElementId CreateElementId(BuiltInCategory category);
        IElementId CreateElementId(KnownElementId id);
        IXYZ CreateXYZ();
        IXYZ CreateXYZ(double x, double y, double z);
        /// <summary>
        /// Channels and transparency are uint here, unlike the byte channels of IColor.
        /// </summary>
        IColorWithTransparency CreateColorWithTransparency(uint red, uint green, uint blue, uint transparency);
        /// <summary>
        /// Takes an untyped object and returns it as an IView.
        /// </summary>
        IView CreateView(object view);
        IOutline CreateOutline(IXYZ minimumPoint, IXYZ maximumPoint);
        ITemporaryGraphicsFactory TemporaryGraphics { get; }
    }
}
