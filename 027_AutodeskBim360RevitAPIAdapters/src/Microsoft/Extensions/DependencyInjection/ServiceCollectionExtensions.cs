/*
 * Registers every Revit adapter, static adapter and factory as a singleton in the dependency
 * injection container, so one instance of each serves the whole application. TryAddSingleton
 * leaves any registration already made for a service type in place, so callers can register their
 * own implementations before calling this method. Constructor dependencies such as the static
 * adapters and IViewFactory needed by AdapterFactory are resolved at resolve time, so the order of
 * registration within the method does not matter.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

using Autodesk.Bim360.RevitAPI.Adapters;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D;
using Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D.Impl;
using Autodesk.Bim360.RevitAPI.Adapters.DB.ExtensibleStorage;
using Autodesk.Bim360.RevitAPI.Adapters.DB.ExtensibleStorage.Impl;
using Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;
using Autodesk.Bim360.RevitAPI.Adapters.Factories;
using Autodesk.Bim360.RevitAPI.Adapters.Factories.ExtensibleStorage;
using Autodesk.Bim360.RevitAPI.Adapters.Factories.ExtensibleStorage.Impl;
using Autodesk.Bim360.RevitAPI.Adapters.Factories.Impl;

// ReSharper disable once CheckNamespace
namespace Microsoft.Extensions.DependencyInjection
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddRevitAPIAdapters(this IServiceCollection services)
        {
            // TryAdd keeps an earlier registration for the same interface, so calling this method
            // twice adds nothing the second time.
            services.TryAddSingleton<IDrawContextStatic, DrawContextStaticAdapter>();
            services.TryAddSingleton<IIndexTriangleStatic, IndexTriangleStaticAdapter>();
            services.TryAddSingleton<IVertexPositionColoredStatic, VertexPositionColoredStaticAdapter>();
            services.TryAddSingleton<IVertexPositionNormalColoredStatic, VertexPositionNormalColoredStaticAdapter>();
            services.TryAddSingleton<IVertexPositionStatic, VertexPositionStaticAdapter>();

            services.TryAddSingleton<ISchemaStatic, SchemaStaticAdapter>();

            services.TryAddSingleton<IDirectShapeStatic, DirectShapeStaticAdapter>();
            services.TryAddSingleton<ISpecTypeIdStatic, SpecTypeIdStaticAdapter>();
            services.TryAddSingleton<IUnitTypeIdStatic, UnitTypeIdStaticAdapter>();
            services.TryAddSingleton<IElementIdStatic, ElementIdStaticAdapter>();
            services.TryAddSingleton<ITemporaryGraphicsManagerStatic, TemporaryGraphicsManagerStaticAdapter>();
            services.TryAddSingleton<IView3DStatic, View3DStaticAdapter>();

            services.TryAddSingleton<IEntityFactory, EntityFactory>();

            services.TryAddSingleton<ISchemaBuilderFactory, SchemaBuilderFactory>();

            // AdapterFactory takes the six static adapters and IViewFactory registered in this
            // method through its constructor.
            services.TryAddSingleton<IAdapterFactory, AdapterFactory>();
            services.TryAddSingleton<IFilteredElementCollectorFactory, FilteredElementCollectorFactory>();
            services.TryAddSingleton<IViewFactory, ViewFactory>();

            services.TryAddSingleton<IBoundingBoxUVAdapterFactory, BoundingBoxUVAdapterFactory >();
            // Note that AdapterFactory.TemporaryGraphics builds its own instance with new rather
            // than resolving this registration.
            services.TryAddSingleton<ITemporaryGraphicsFactory, TemporaryGraphicsFactory>();
            services.TryAddSingleton<IImageExportOptionsFactory, ImageExportOptionsFactory>();
            services.TryAddSingleton<IViewOrientation3DFactory, ViewOrientation3DFactory>();
            services.TryAddSingleton<IXYZFactory, XYZFactory>();
            // The same collection is returned so registrations can be chained.
            return services;
        }
    }
}
