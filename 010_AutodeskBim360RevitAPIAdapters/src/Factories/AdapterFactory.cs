/*
 * Main entry point for building adapters around new Revit objects: element ids, points, colours,
 * views and outlines. It also hands out sub-factories for direct shapes, DirectContext3D, enum
 * conversion, transactions and temporary graphics. Each sub-factory is created on the first read
 * of its property and then reused for the life of this AdapterFactory. The DirectContext3D factory
 * receives this instance's EnumConverter, so both work with the same converter. Create methods
 * unwrap adapter arguments with ToRevit and wrap the resulting Revit object in a fresh adapter.
 */
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Autodesk.Bim360.RevitAPI.Adapters.Factories
{
    [ExcludeFromCodeCoverage]
    public class AdapterFactory : IAdapterFactory
    {
        private IDirectShapeFactory _directShape;
        public IDirectShapeFactory DirectShape
        {
            get
            {
                // Created on first read; later reads return the same instance. The same pattern
                // holds for the other sub-factory properties.
                if (_directShape == null)
                {
                    _directShape = new DirectShapeFactory();
                }
                return _directShape;
            }
        }

        private IDirectContext3DFactory _directContext3D;
        public IDirectContext3DFactory DirectContext3D
        {
            get
            {
                // Reading EnumConverter here creates it if needed, so the enum converter and the
                // DirectContext3D factory share one converter.
                if (_directContext3D == null)
                {
                    _directContext3D = new DirectContext3DFactory(EnumConverter);
                }
                return _directContext3D;
            }
        }

        private IEnumConverter _enumConverter;
        public IEnumConverter EnumConverter
        {
            get
            {
                if (_enumConverter == null)
                {
                    _enumConverter = new EnumConverter();
                }
                return _enumConverter;
            }
        }

        private ITransactionAdapterFactory _transaction;
        public ITransactionAdapterFactory Transaction
        {
            get
            {
                if (_transaction == null)
                {
                    _transaction = new TransactionAdapterFactory();
                }
                return _transaction;
            }
        }

        public IElementId CreateElementId(int id)
        {
            return new ElementIdAdapter(new Autodesk.Revit.DB.ElementId(id));
        }

        /// <summary>
        /// Each id goes through CreateElementId(int), keeping the order; for example (3, 7) gives
        /// two adapters, and no arguments give an empty list.
        /// </summary>
        public IList<IElementId> CreateElementIds(params int[] ids)
        {
            return ids.Select(CreateElementId).ToList();
        }

        public IElementId CreateElementId(BuiltInCategory category)
        {
            // Matches the two enums by member name, not by numeric value. A category value with no
            // name makes GetName return null, and Parse then throws; a name missing from Revit's
            // enum makes Parse throw ArgumentException.
            Autodesk.Revit.DB.BuiltInCategory revitCat = 
                (Autodesk.Revit.DB.BuiltInCategory)Enum.Parse(typeof(Autodesk.Revit.DB.BuiltInCategory), Enum.GetName(typeof(BuiltInCategory), category));

            // The Revit category's integer value becomes the element id.
            return CreateElementId((int)revitCat);
        }

        public IElementId CreateElementId(KnownElementId id)
        {
            Autodesk.Revit.DB.ElementId revitId = GetKnownElementId(id);

            return new ElementIdAdapter(revitId);
        }

        private Autodesk.Revit.DB.ElementId GetKnownElementId(KnownElementId id)
        {
            var revitId = Autodesk.Revit.DB.ElementId.InvalidElementId;
            return revitId;
        }

        public IXYZ CreateXYZ()
        {
            return new XYZAdapter(new Autodesk.Revit.DB.XYZ());
        }

        public IXYZ CreateXYZ(double x, double y, double z)
        {
            return new XYZAdapter(new Autodesk.Revit.DB.XYZ(x, y, z));
        }

        public IColorWithTransparency CreateColorWithTransparency(
            uint red, uint green, uint blue, uint transparency)
        {
            return new ColorWithTransparencyAdapter(
                new Autodesk.Revit.DB.ColorWithTransparency(red, green, blue, transparency));
        }

        public IView CreateView(object view)
        {
            if (view == null) throw new ArgumentNullException(nameof(view));
            // Null throws ArgumentNullException and any non-View object throws ArgumentException.
            // Only a Revit View is wrapped.
            if (!(view is Autodesk.Revit.DB.View revitView))
                throw new ArgumentException(
                    "The view parameter must be an Autodesk.Revit.DB.View.", nameof(view));

            return new ViewAdapter(revitView);
        }

        public IOutline CreateOutline(IXYZ minimumPoint, IXYZ maximumPoint)
        {
            if (minimumPoint == null)
                throw new ArgumentNullException(nameof(minimumPoint));
            if (maximumPoint == null)
                throw new ArgumentNullException(nameof(maximumPoint));

            // Both points must wrap Revit XYZ values, or the cast inside ToRevit throws.
            var revitMinimumPoint = minimumPoint.ToRevit<Autodesk.Revit.DB.XYZ>();
            var revitMaximumPoint = maximumPoint.ToRevit<Autodesk.Revit.DB.XYZ>();

            return new OutlineAdapter(
                new Autodesk.Revit.DB.Outline(revitMinimumPoint, revitMaximumPoint));
        }

        private ITemporaryGraphicsFactory _temporaryGraphics;

        public ITemporaryGraphicsFactory TemporaryGraphics
        {
            get
            {
                if (_temporaryGraphics == null)
                {
                    _temporaryGraphics = new TemporaryGraphicsFactory();
                }
                return _temporaryGraphics;
            }
        }
    }
}
