using Autodesk.Bim360.Revit.Issues.Addin.Extensions;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.DB.ExtensibleStorage;
using Autodesk.Bim360.RevitAPI.Adapters.Factories;
using Autodesk.Bim360.RevitAPI.Adapters.Factories.ExtensibleStorage;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Autodesk.Bim360.Revit.Issues.Addin.Helpers
{
    /// <summary>
    /// Provides a custom 3D view as an extension of the Revit application when initiating the Revit Issue Add-in.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class CustomViewManager : ICustomViewManager
    {
        private Guid SchemaId = new Guid("AB6C5042-9442-4CD5-9431-844E4433DD90");
        private const string SchemaIssuesViewField = "RIAIssuesCustomView";
        private const string DEFAULT_SPECIAL_VIEW_NAME = "Revit_Issues_Add-in_View";

        private readonly IFilteredElementCollectorFactory _filteredElementCollectorFactory;
        private readonly ISchemaStatic _schemaStatic;
        private readonly IAdapterFactory _adapterFactory;
        private readonly IView3DStatic _view3DStatic;
        private readonly ISchemaBuilderFactory _schemaBuilderFactory;
        private readonly IEntityFactory _entityFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomViewManager"/> class.
        /// </summary>
        /// <param name="filteredElementCollectorFactory">The factory for creating FilteredElementCollector instances.</param>
        /// <param name="schemaStatic">A static class to perform operations on schemas for extensible storage.</param>
        /// <param name="adapterFactory">Factory to instantiate new adapter instances for elements.</param>
        /// <param name="view3DStatic">A static class to provide static factories for Autodesk.</param>
        /// <param name="schemaBuilderFactory">Factory for creating SchemaBuilder instances.</param>
        /// <param name="entityFactory">Factory for creating instances of IEntity.</param>
        public CustomViewManager(
            IFilteredElementCollectorFactory filteredElementCollectorFactory,
            ISchemaStatic schemaStatic,
            IAdapterFactory adapterFactory,
            IView3DStatic view3DStatic,
            ISchemaBuilderFactory schemaBuilderFactory,
            IEntityFactory entityFactory)
        {
            _filteredElementCollectorFactory = filteredElementCollectorFactory;
            _schemaStatic = schemaStatic;
            _adapterFactory = adapterFactory;
            _view3DStatic = view3DStatic;
            _schemaBuilderFactory = schemaBuilderFactory;
            _entityFactory = entityFactory;
        }

        /// <inheritdoc/>
        public IView GetOrCreateCustomIssuesView(IDocument document)
        {
            var schema = GetOrCreateSchema();

            var customView = GetCustomIssuesView(document, schema);

            if (customView is null)
            {
                customView = CreateSpecialView(document, schema);
            }

            return customView;
        }

        /// <inheritdoc/>
        public string GetCustomIssuesViewName(IDocument document)
        {
            var schema = GetOrCreateSchema();
            var customView = GetCustomIssuesView(document, schema);
            return customView != null ? customView.Name : DEFAULT_SPECIAL_VIEW_NAME;
        }

        /// <summary>
        /// Obtain the 3D view that is predefined as the set in settings as the custom issue view.
        /// </summary>
        /// <param name="document">Target Revit document</param>
        /// <param name="schema">The extensible storage schema.</param>
        /// <returns>The custom issues 3d view</returns>
        private IView GetCustomIssuesView(IDocument document, ISchema schema)
        {
            var collector = _filteredElementCollectorFactory.Create(document);
            var threeDViews = collector.OfClass(typeof(IView))
                .Where(v => ((IView)v).Is3D())
                .Cast<IView>();

            var field = schema.GetField(SchemaIssuesViewField);

            var defaultView = threeDViews.FirstOrDefault(view =>
             {
                 var entity = view.GetEntity(schema);

                 if (entity is null)
                 {
                     return false;
                 }

                 if (entity.SchemaGUID != SchemaId)
                 {
                     return false;
                 }

                 var isDefault = entity.Get<bool>(field);

                 if (!isDefault)
                 {
                     return false;
                 }

                 return true;
             });

            return defaultView;
        }

        /// <summary>
        /// Creates the special view.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <returns>The special view</returns>
        private IView CreateSpecialView(IDocument document, ISchema schema)
        {
            var collector = _filteredElementCollectorFactory.Create(document);
            var viewTypes = collector.OfClass(typeof(IViewFamilyType))
                .OfType<IViewFamilyType>()
                .Where(v => v.IsThreeDimensional);

            var viewType = viewTypes.First();

            using (var transaction = _adapterFactory.CreateTransaction(document))
            {
                transaction.Start("RIAMake3DIssuesView");
                var id = viewType.Id;
                var view = _view3DStatic.CreateIsometric(document, id);
                view.ViewTemplateId = _adapterFactory.CreateInvalidElementId();
                view.DisplayStyle = DisplayStyle.Shading;
                view.Name = DEFAULT_SPECIAL_VIEW_NAME;

                var entity = _entityFactory.Create(schema);
                entity.Set(SchemaIssuesViewField, true);

                view.SetEntity(entity);
                transaction.Commit();
                return view;
            }
        }

        private ISchema GetOrCreateSchema()
        {
            var schema = _schemaStatic.Lookup(SchemaId);

            if (schema != null)
            {
                return schema;
            }

            var schemaBuilder = _schemaBuilderFactory.Create(SchemaId);

            schemaBuilder.SetSchemaName(SchemaIssuesViewField);
            schemaBuilder.SetVendorId("ADSK");
            schemaBuilder.SetReadAccessLevel(AccessLevel.Public);
            schemaBuilder.SetWriteAccessLevel(AccessLevel.Vendor);

            schemaBuilder.AddSimpleField(SchemaIssuesViewField, typeof(bool));

            return schemaBuilder.Finish();
        }
    }
}
