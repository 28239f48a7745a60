/*
 * Builds the add-in's LightInject service container. Create maps each interface to its
 * implementation, mostly with PerContainerLifetime so that one shared instance lives as long as
 * the container; registrations without a lifetime give a new object on each resolve. Three private
 * helpers add the Revit adapter factories, the command adapters, and delegate registrations. Those
 * delegates either expose an existing instance under extra interfaces or choose a handler for each
 * request. The container also registers itself, and after all registrations it is passed to
 * CommandAdapterFactory.Initialize and returned.
 */
using Autodesk.Bim360.DesktopConnector.Issues;
using Autodesk.Bim360.Revit.Issues.Addin.Browsing;
using Autodesk.Bim360.Revit.Issues.Addin.Commands;
using Autodesk.Bim360.Revit.Issues.Addin.DirectDrawing;
using Autodesk.Bim360.Revit.Issues.Addin.Eventing;
using Autodesk.Bim360.Revit.Issues.Addin.Eventing.MouseHandling;
using Autodesk.Bim360.Revit.Issues.Addin.Helpers;
using Autodesk.Bim360.Revit.Issues.Addin.Logging;
using Autodesk.Bim360.Revit.Issues.Addin.ModelProvision;
using Autodesk.Bim360.Revit.Issues.Addin.Persistence;
using Autodesk.Bim360.Revit.Issues.Addin.PushPins;
using Autodesk.Bim360.Revit.Issues.Addin.Sso;
using Autodesk.Bim360.Revit.Issues.Addin.TemporaryGraphics;
using Autodesk.Bim360.Revit.Issues.Addin.UI;
using Autodesk.Bim360.Revit.Issues.Addin.Views;
using Autodesk.Bim360.Revit.Issues.Shared;
using Autodesk.Bim360.Revit.Issues.Shared.Adapters.System;
using Autodesk.Bim360.Revit.Issues.Shared.Adapters.System.IO;
using Autodesk.Bim360.Revit.Issues.Shared.Browsing;
using Autodesk.Bim360.Revit.Issues.Shared.Configuration;
using Autodesk.Bim360.Revit.Issues.Shared.Helpers;
using Autodesk.Bim360.Revit.Issues.Shared.Remoting;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.DB.ExtensibleStorage;
using Autodesk.Bim360.RevitAPI.Adapters.Factories;
using Autodesk.Bim360.RevitAPI.Adapters.Interfaces.DB;
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Bim360.RevitAPIUI.Adapters.Factories;
using Autodesk.Bim360.SSONET.Adapters;
using CefSharp;
using LightInject;
using Microsoft.Extensions.Logging;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.Revit.Issues.Addin.DependencyInjection
{
    [ExcludeFromCodeCoverage]
    public static class ServiceContainerProvider
    {
        /// <summary>
        /// Each call builds a separate container, so PerContainerLifetime services are singletons
        /// only within the container returned by that call, not across calls.
        /// </summary>
        public static IServiceContainer Create()
        {
            var container = new ServiceContainer();

            #region Misc. Registrations

            // PerContainerLifetime keeps one instance per registration for the container's
            // lifetime, so every consumer of that interface shares it; registrations below without
            // it fall back to LightInject's default of a new instance per resolve.
            container.Register<IDialogWebBrowserFactory, DialogWebBrowserFactory>(new PerContainerLifetime());
            container.Register<IDialogFactory, DialogFactory>(new PerContainerLifetime());
            // No lifetime is given, so each consumer that asks for ITaskFactory gets its own
            // TaskFactory instance.
            container.Register<ITaskFactory, TaskFactory>();
            container.Register<IRevitHelper, RevitHelper>(new PerContainerLifetime());
            container.Register<Shared.Adapters.System.IO.IFile, FileAdapter>(new PerContainerLifetime());
            container.Register<Shared.Adapters.System.IO.IDirectory, DirectoryAdapter>(new PerContainerLifetime());
            container.Register<Shared.Adapters.System.IEnvironment, EnvironmentAdapter>(new PerContainerLifetime());
            container.Register<Shared.Adapters.System.IO.IDateTimeOffset, DateTimeOffsetAdapter>(new PerContainerLifetime());
            container.Register<IDownloadHandler, DownloadHandler>(new PerContainerLifetime());
            container.Register<IViewHelpers, ViewHelpers>(new PerContainerLifetime());
            container.Register<ICustomViewManager, CustomViewManager>(new PerContainerLifetime());
            container.Register<IRequestHandlerFactory, RequestHandlerFactory>(new PerContainerLifetime());
            container.Register<IPathAdapter, PathAdapter>(new PerContainerLifetime());
            container.Register<IDesktopConnectorFacade, DesktopConnectorFacade>(new PerContainerLifetime());
            container.Register<IModelCollectionProvider, ModelCollectionProvider>(new PerContainerLifetime());
            container.Register<IRequestCoordinator, RequestCoordinator>(new PerContainerLifetime());
            container.Register<IIssuesHostObject, IssuesHostObject>(new PerContainerLifetime());
            // Registered as its concrete type with no interface and no lifetime, so it must be
            // requested as OverviewHostObject and a fresh one is built each time.
            container.Register<OverviewHostObject>();
            container.Register<IRevitSso, RevitSso>(new PerContainerLifetime());
            container.Register<IRiaAuthorization, RiaAuthorization>(new PerContainerLifetime());
            container.Register<IApplicationConfigProvider, ApplicationConfigProvider>(new PerContainerLifetime());
            container.Register<IEnvironmentConfigProvider, EnvironmentConfigProvider>(new PerContainerLifetime());
            container.Register<ITemplateProvider, TemplateProvider>(new PerContainerLifetime());

            container.Register<IPushPinMap, PushPinMap>(new PerContainerLifetime());
            container.Register<IPushPinViewController, PushPinViewController>(new PerContainerLifetime());

            container.Register<IIssuesWebBrowser, IssuesWebBrowser>(new PerContainerLifetime());

            // Each web dialog below is wired as a pair: a factory for its host object and a
            // factory for its dialog settings, both shared for the container's lifetime.
            container.Register<IViewOnlineHostObjectFactory, ViewOnlineHostObjectFactory>(new PerContainerLifetime());
            container.Register<IViewOnlineDialogSettingsFactory, ViewOnlineDialogSettingsFactory>(new PerContainerLifetime());

            container.Register<ISelectModelHostObjectFactory, SelectModelHostObjectFactory>(new PerContainerLifetime());
            container.Register<ISelectModelDialogSettingsFactory, SelectModelDialogSettingsFactory>(new PerContainerLifetime());

            container.Register<IToleranceSettingsHostObjectFactory, ToleranceSettingsHostObjectFactory>(
                new PerContainerLifetime());
            container.Register<IToleranceSettingsDialogSettingsFactory, ToleranceSettingsDialogSettingsFactory>(
                new PerContainerLifetime());

            container.Register<IAssociatedModelsHostObjectFactory, AssociatedModelsHostObjectFactory>(
                new PerContainerLifetime());
            container.Register<IAssociatedModelsDialogSettingsFactory, AssociatedModelsDialogSettingsFactory>(
                new PerContainerLifetime());

            container.Register<IViewSettingsHostObjectFactory, ViewSettingsHostObjectFactory>(
                new PerContainerLifetime());
            container.Register<IViewSettingsDialogSettingsFactory, ViewSettingsDialogSettingsFactory>(
                new PerContainerLifetime());

            container.Register<IApplicationState, ApplicationState>(new PerContainerLifetime());
            container.Register<IPushButtonDataFactory, PushButtonDataFactory>(new PerContainerLifetime());
            container.Register<IRibbonPanelFactory, RibbonPanelFactory>(new PerContainerLifetime());
            container.Register<IElementIdFactory, ElementIdFactory>(new PerContainerLifetime());
            container.Register<IDockablePaneIdFactory, DockablePaneIdFactory>(new PerContainerLifetime());
            // This maps IEnvironmentProvider to RevitSso as a separate registration with its own
            // lifetime. RegisterFactories registers the same interface again, through a delegate
            // that resolves IRevitSso.
            container.Register<Shared.Configuration.IEnvironmentProvider, RevitSso>(new PerContainerLifetime());
            container.Register<IEnvironmentConfigProvider, EnvironmentConfigProvider>(new PerContainerLifetime());

            container.Register<IAdWebServicesBase, AdWebServicesBaseAdapter>(new PerContainerLifetime());
            container.Register<IAdWebServicesBaseUI, AdWebServicesBaseUIAdapter>(new PerContainerLifetime());

            // The concrete type is its own service key, so the delegates in RegisterFactories can
            // resolve this single JournalLogger and hand it out as ICrossAppDomainLogger and
            // ILogger.
            container.Register<JournalLogger, JournalLogger>(new PerContainerLifetime());

            container.Register<IGeometryCalculations, GeometryCalculations>(new PerContainerLifetime());
            container.Register<IGeometryFactory, GeometryFactory>(new PerContainerLifetime());

            container.Register<IIssuesPane, IssuesPane>(new PerContainerLifetime());
            container.Register<IIssuesPanePage, IssuesPanePage>(new PerContainerLifetime());

            container.Register<IOverviewPane, OverviewPane>(new PerContainerLifetime());
            container.Register<IOverviewPanePage, OverviewPanePage>(new PerContainerLifetime());

            container.Register<IHelpLinkProvider, HelpLinkProvider>(new PerContainerLifetime());
            container.Register<ICountryCodeMap, CountryCodeMap>(new PerContainerLifetime());

            container.Register<IProcessAdapter, ProcessAdapter>(new PerContainerLifetime());

            // No lifetime, so each resolve builds a new ExternalEventHandler and a new MouseHook
            // rather than sharing one.
            container.Register<ExternalEventHandler>();
            container.Register<IMouseHook, MouseHook>();

            container.Register<IAddinVersionProvider, AddinVersionProvider>();
            container.Register<IIssuesWebBrowserOptions, IssuesWebBrowserOptions>(new PerContainerLifetime());
            container.Register<IOverviewWebBrowserOptions, OverviewWebBrowserOptions>(new PerContainerLifetime());
            container.Register<IOverviewWebBrowser, OverviewWebBrowser>(new PerContainerLifetime());
            container.Register<ICommonWebBrowserOptions, CommonWebBrowserOptions>(new PerContainerLifetime());
            container.Register<IViewOnlineWebBrowserOptions, ViewOnlineWebBrowserOptions>(new PerContainerLifetime());

            // The line adapter, props loaders, image helper and model-errors factory are
            // transient, while PropsProvider is kept once per container.
            container.Register<ILine, LineAdapter>();
            container.Register<ICloudPropsLoader, CloudPropsLoader>();
            container.Register<IDesktopConnectorPropsLoader, DesktopConnectorPropsLoader>();
            container.Register<IPropsProvider, PropsProvider>(new PerContainerLifetime());
            container.Register<IImageHelper, ImageHelper>();
            container.Register<IModelErrorsFactory, ModelErrorsFactory>();

            // The container registers itself as IServiceContainer, so classes such as
            // ViewActivator can take it as a constructor dependency and resolve further services
            // on demand.
            container.RegisterInstance<IServiceContainer>(container);
            container.Register<IViewActivator, ViewActivator>();

            container.Register<IEnumConverter, EnumConverter>(new PerContainerLifetime());
            container.Register<IContextualHelpFactory, ContextualHelpFactory>(new PerContainerLifetime());
            container.Register<IDockablePaneStateFactory, DockablePaneStateFactory>(new PerContainerLifetime());
            container.Register<IHelpLauncher, HelpLauncher>(new PerContainerLifetime());
            container.Register<IUserDataPersister, UserDataPersister>(new PerContainerLifetime());
            container.Register<IRelatedDataCache, RelatedDataCache>(new PerContainerLifetime());
            container.Register<IRevitUiConfigurator, RevitUiConfigurator>(new PerContainerLifetime());
            container.Register<IKnownExternalCommandNames, KnownExternalCommandNames>(new PerContainerLifetime());
            container.Register<IDialogLookup, DialogLookup>(new PerContainerLifetime());
            container.Register<IGuidFactory, GuidFactory>(new PerContainerLifetime());
            container.Register<IDispatcherProvider, DispatcherProvider>(new PerContainerLifetime());

            #endregion

            // These helpers add the Revit adapter factories, the command adapters, and the
            // delegate registrations; the delegates run only when a service is resolved, not here.
            RegisterAdapterFactories(container);
            RegisterCommandAdapters(container);
            RegisterFactories(container);

            // The push-pin drawer is shared for the container's lifetime, while each resolve of
            // ITemporaryGraphicsHandler gets a new handler.
            container.Register<IPushPinDrawer, PushPinTemporaryGraphicsDrawer>(new PerContainerLifetime());
            container.Register<ITemporaryGraphicsHandler, TemporaryGraphicsHandler>();

            // Runs after every registration, so the container it receives already holds all the
            // services above.
            CommandAdapterFactory.Initialize(container);

            return container;
        }

        /// <summary>
        /// Registers factories that build Revit API adapter objects. All are kept once per
        /// container except IDrawingBufferStorageFactory, which has no lifetime and is therefore
        /// created anew on each resolve.
        /// </summary>
        private static void RegisterAdapterFactories(IServiceContainer container)
        {
            container.Register<IAdapterFactory, AdapterFactory>(new PerContainerLifetime());
            container.Register<IDirectShapeFactory, DirectShapeFactory>(new PerContainerLifetime());
            container.Register<IDirectContext3DFactory, DirectContext3DFactory>(new PerContainerLifetime());
            container.Register<IDrawingBufferStorageFactory, DrawingBufferStorageFactory>();
            container.Register<IFilteredElementCollectorFactory, FilteredElementCollectorFactory>(
                new PerContainerLifetime());
            container.Register<ITransactionAdapterFactory, TransactionAdapterFactory>(new PerContainerLifetime());
            container.Register<IDirectContext3DServiceFactory, DirectContext3DServiceFactory>(new PerContainerLifetime());
            container.Register<ISchemaFactory, SchemaFactory>(new PerContainerLifetime());
            container.Register<IView3DFactory, View3DFactory>(new PerContainerLifetime());
            container.Register<ISchemaBuilderFactory, SchemaBuilderFactory>(new PerContainerLifetime());
            container.Register<IEntityFactory, EntityFactory>(new PerContainerLifetime());
            container.Register<IXYZFactory, XYZFactory>(new PerContainerLifetime());
            container.Register<IViewOrientation3DFactory, ViewOrientation3DFactory>(new PerContainerLifetime());
        }

        /// <summary>
        /// Command adapters are registered as concrete types with PerContainerLifetime, so each
        /// command type resolves to one shared adapter instance.
        /// </summary>
        private static void RegisterCommandAdapters(IServiceContainer container)
        {
            container.Register<ReloadCommandAdapter>(new PerContainerLifetime());
            container.Register<ToggleIssuesPaneCommandAdapter>(new PerContainerLifetime());
            container.Register<ToggleOverviewPaneCommandAdapter>(new PerContainerLifetime());
            container.Register<LaunchAssociatedModelsCommandAdapter>(new PerContainerLifetime());
        }

        /// <summary>
        /// Delegate registrations let one existing instance serve several interfaces, and let the
        /// request handler be chosen from a runtime argument instead of being fixed at
        /// registration.
        /// </summary>
        private static void RegisterFactories(IServiceContainer container)
        {
            // Resolving through IRevitSso returns the single instance from that per-container
            // registration, so IEnvironmentProvider and IRevitSso refer to the same RevitSso
            // object.
            container.Register<Shared.Configuration.IEnvironmentProvider>(
                factory => factory.GetInstance<IRevitSso>());

            // The cross-app-domain token provider is the same RevitSso instance as IRevitSso, not
            // a second object.
            container.Register<ICrossAppDomainTokenProvider>(factory => factory.GetInstance<IRevitSso>());

            // Both logger interfaces resolve to the one shared JournalLogger, so
            // ICrossAppDomainLogger and ILogger output goes through the same object.
            container.Register<ICrossAppDomainLogger>(factory => factory.GetInstance<JournalLogger>());
            container.Register<ILogger>(factory => factory.GetInstance<JournalLogger>());

            // This is a LightInject factory that takes a parameter. Callers resolve with an
            // IRequest argument, and the delegate receives it, so each request can map to a
            // different IRequestHandler. Because no lifetime is set, the delegate runs again on
            // every resolve.
            container.Register<IRequest, IRequestHandler>(ResolveRequestHandler);
        }

        /// <summary>
        /// Gets the shared IRequestHandlerFactory on every call and returns whatever its Create
        /// produces for the given request. Choosing and building the handler is left entirely to
        /// that factory.
        /// </summary>
        private static IRequestHandler ResolveRequestHandler(IServiceFactory factory, IRequest request)
        {
            var factoryInstance = factory.GetInstance<IRequestHandlerFactory>();

            return factoryInstance.Create(request);
        }
    }
}
