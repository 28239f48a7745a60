/*
 * Collects the add-in's Microsoft.Extensions.DependencyInjection registrations into public entry
 * points that a setup calls on one IServiceCollection. AddAddinDependencies registers most
 * services and itself calls AddSingletonFactories and the private command-adapter helper;
 * AddOptions layers JSON settings files and binds option sections; AddIsolatedClients wires the
 * isolated plugins. No service is created while registering: every lambda here runs only when the
 * built provider first resolves its service. TryAdd registrations yield to any earlier
 * registration of the same service type, so a setup that wants its own implementation must
 * register it before calling these methods. Several lambdas resolve services registered by another
 * entry point, such as the environment providers read by AddOptions and the token provider and
 * cross-isolation logger read by AddIsolatedClients, so all needed entry points must run before
 * the provider is built.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Autodesk.Bim360.DesktopConnector.Issues;
using Autodesk.Bim360.Revit.Issues.Addin.Background;
using Autodesk.Bim360.Revit.Issues.Addin.Browsing;
using Autodesk.Bim360.Revit.Issues.Addin.Caching;
using Autodesk.Bim360.Revit.Issues.Addin.Commands;
using Autodesk.Bim360.Revit.Issues.Addin.Configuration;
using Autodesk.Bim360.Revit.Issues.Addin.Eventing;
using Autodesk.Bim360.Revit.Issues.Addin.Helpers;
using Autodesk.Bim360.Revit.Issues.Addin.IssueCreation;
using Autodesk.Bim360.Revit.Issues.Addin.Persistence;
using Autodesk.Bim360.Revit.Issues.Addin.Persistence.LegacyMigration;
using Autodesk.Bim360.Revit.Issues.Addin.PushPins;
using Autodesk.Bim360.Revit.Issues.Addin.Sso;
using Autodesk.Bim360.Revit.Issues.Addin.UI;
using Autodesk.Bim360.Revit.Issues.Addin.ModelProvision;
using Autodesk.Bim360.Revit.Issues.Addin.Remoting;
using Autodesk.Bim360.Revit.Issues.Addin.Logging;
using Autodesk.Bim360.Revit.Issues.Addin.TemporaryGraphics;
using Autodesk.Bim360.Revit.Issues.Addin.Views;
using Autodesk.Bim360.Revit.Addin.Support.Revit;
using Autodesk.Bim360.Revit.Issues.Shared;
using Autodesk.Bim360.Revit.Issues.Shared.Configuration;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Bim360.RevitAPIUI.Adapters.Factories;
using Autodesk.Bim360.RevitAPIUI.Adapters.Factories.Impl;
using Autodesk.Bim360.RevitAPIUI.Adapters.Impl;
using Autodesk.Bim360.SSONETUI.Adapters;
using Autodesk.Bim360.SSONETUI.Adapters.Impl;
using Autodesk.Extensions;
using CefSharp;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace Autodesk.Bim360.Revit.Issues.Addin
{
    /// <summary>
    /// To add Available Services to the DI container, 
    /// use the Add* prefix for IServiceCollection method calls.
    ///
    /// * Method calls with the same name but different parameters are used to enable
    /// consumers to overwrite the default implementation. e.g
    /// AddAccNetAdapters(true) vs AddAccNetAdapters(false);
    /// 
    /// * All other method calls are used internally by the current assembly only.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public static class ServiceCollectionExtensions
    {
        /// <summary>
        /// Registers TService as a singleton plus a Func&lt;TService&gt; that resolves it on each
        /// call, so a consumer can take the delegate and defer creation until first use; because
        /// the service is a singleton, every invocation of the delegate returns the same instance.
        /// </summary>
        private static void AddSingletonFactory<TService, TImplementation>(this IServiceCollection services)
            where TService : class
            where TImplementation : class, TService
        {
            services.AddSingleton<TService, TImplementation>();
            services.AddSingleton<Func<TService>>(sp => () => sp.GetRequiredService<TService>());
        }

        /// <summary>
        /// Same pairing as AddSingletonFactory but for a transient service: the delegate is a
        /// singleton, yet each call resolves afresh, so every invocation yields a new
        /// TImplementation. The provider captured by a singleton's factory is the root provider, so
        /// these instances come from the root rather than from any scope.
        /// </summary>
        private static void AddTransientFactory<TService, TImplementation>(this IServiceCollection services)
            where TService : class
            where TImplementation : class, TService
        {
            services.AddTransient<TService, TImplementation>();
            services.AddSingleton<Func<TService>>(sp => () => sp.GetRequiredService<TService>());
        }

        /// <summary>
        /// Registers services that have factories in the container 
        /// </summary>
        public static IServiceCollection AddSingletonFactories(this IServiceCollection services)
        {
            Check.IsNotNull(services, nameof(services));

            services.AddSingletonFactory<IIssuesHostObject, IssuesHostObject>();
            // The only transient factory in this method: each Func<IRevitUiConfigurator> call
            // creates a new configurator, while the other factory services here share one instance
            // each.
            services.AddTransientFactory<IRevitUiConfigurator, RevitUiConfigurator>();
            services.AddSingletonFactory<IPushPinCoordinator, PushPinCoordinator>();
            services.AddSingletonFactory<IPushPinDrawingCoordinator, PushPinDrawingCoordinator>();
            services.AddSingletonFactory<IRequestCoordinator, RequestCoordinator>();
            services.AddSingletonFactory<IIssuesPane, IssuesPane>();
            services.AddSingletonFactory<IOverviewPane, OverviewPane>();
            services.AddSingletonFactory<IApplicationState, ApplicationState>();
            services.AddSingletonFactory<ICustomViewManager, CustomViewManager>();
            services.AddSingletonFactory<IBackgroundQueue, BackgroundQueue>();
            // Registered without a Func; AddIsolatedClients hands this same instance to the
            // ForgeClientArguments it builds.
            services.AddSingleton<ICrossIsolationTokenProvider, CrossIsolationTokenProvider>();

            // we provide here a lazy version of the JournalLogger because the Journal Log is up only
            // when we load the assembly, if we wanted the logger initialised in the constructor, the Journal
            // log may have been lost during Revit's startup and thus the logger would register a logger
            // in vain (i.e. null)
            services.AddSingleton<ILogger>(factory =>
            {
                // Runs once, on the first ILogger request, through Create on the provider; the
                // container then returns that same JournalLogger for every later ILogger request.
                return factory.Create<JournalLogger>();
            });

            // The generic argument is inferred from the lambda's result, so this registers
            // Func<ILogger>; each invocation of the delegate calls CreateLogger on the root
            // provider at that moment, not at registration.
            services.AddSingleton(factory =>
            {
                return new Func<ILogger>(() => factory.CreateLogger());
            });

            return services;
        }

        /// <summary>
        /// All the services needed by the addin.
        /// </summary>
        public static IServiceCollection AddAddinDependencies(this IServiceCollection services)
        {
            Check.IsNotNull(services, nameof(services));
            services.AddMockTypes();

            // basic factories
            var uiAppProvider = new UIApplicationProvider();
            services.AddSingleton<IRevitSso, RevitSso>();
            // One UIApplicationProvider instance is registered under both interfaces, so the
            // object set up through IUIApplicationProviderInitializer is the very one readers get
            // through IUIApplicationProvider. It exists before the container is built, and the
            // container does not dispose instances it was handed.
            services.AddSingleton<IUIApplicationProvider>(uiAppProvider);
            services.AddSingleton<IUIApplicationProviderInitializer>(uiAppProvider);

            // factories with dependencies
            services.AddSingletonFactory<ITemporaryGraphicsHandler, TemporaryGraphicsHandler>();
            services.AddSingleton<LogLevelConverter>();
            services.AddSingleton<IDialogWebBrowserFactory, DialogWebBrowserFactory>();
            services.AddSingleton<IDialogFactory, DialogFactory>();
            services.AddSingleton<ITaskFactory, TaskFactory>();

            // regular services
            services.AddSingleton<IRevitHelper, RevitHelper>();
            services.AddSingleton<IDownloadHandler, DownloadHandler>();
            services.AddSingleton<IViewHelpers, ViewHelpers>();
            services.AddSingleton<IRequestHandlerFactory, RequestHandlerFactory>();
            services.AddSingleton<IPathAdapter, PathAdapter>();
            services.AddSingleton<IDesktopConnectorFacade, DesktopConnectorFacade>();
            services.AddSingleton<IModelCollectionProvider, ModelCollectionProvider>();
            // Registered by its concrete type only, so it must be requested as OverviewHostObject;
            // each request builds a new one.
            services.AddTransient<OverviewHostObject>();
            services.AddSingleton<IRiaAuthorization, RiaAuthorization>();
            services.AddSingleton<ITemplateProvider, TemplateProvider>();
            services.AddSingleton<IPushPinConverter, PushPinConverter>();
            services.AddSingleton<INewIssueAttributesConverter, NewIssueAttributesConverter>();

            // issue pane web browser implementation
            // as we used the TryAddSingleton to also register the IIssuesWebBrowser, we need
            // to explicitly register the concrete type.
            services.AddSingleton<IssuesWebBrowser>();

            // Both interfaces forward to the one IssuesWebBrowser singleton, so calls through
            // IIssuesUriChanger reach the same object that IIssuesWebBrowser consumers hold. If a
            // setup registered either interface earlier, TryAddSingleton skips that forwarding and
            // the setup's type is used, while the concrete IssuesWebBrowser stays registered.
            services.TryAddSingleton<IIssuesWebBrowser>(sp => sp.GetRequiredService<IssuesWebBrowser>());
            services.TryAddSingleton<IIssuesUriChanger>(sp => sp.GetRequiredService<IssuesWebBrowser>());

            services.AddSingleton<IIssuesModeChanger, IssuesModeChanger>();

            // view online dialog implementation
            services.AddSingleton<IViewOnlineHostObjectFactory, ViewOnlineHostObjectFactory>();
            services.AddSingleton<IViewOnlineDialogSettingsFactory, ViewOnlineDialogSettingsFactory>();

            // tolerance settings dialog implementation
            services.AddSingleton<IToleranceSettingsHostObjectFactory, ToleranceSettingsHostObjectFactory>();
            services.AddSingleton<IToleranceSettingsDialogSettingsFactory, ToleranceSettingsDialogSettingsFactory>();

            // associated models dialog implementation
            services.AddSingleton<IAssociatedModelsHostObjectFactory, AssociatedModelsHostObjectFactory>();
            services.AddSingleton<IAssociatedModelsDialogSettingsFactory, AssociatedModelsDialogSettingsFactory>();

            // view settings dialog implementation
            services.AddSingleton<IViewSettingsHostObjectFactory, ViewSettingsHostObjectFactory>();
            services.AddSingleton<IViewSettingsDialogSettingsFactory,ViewSettingsDialogSettingsFactory>();

            // other factories
            services.AddSingleton<IPushButtonDataFactory, PushButtonDataFactory>();
            services.AddSingleton<IRibbonPanelFactory, RibbonPanelFactory>();
            services.AddSingleton<IDockablePaneIdFactory, DockablePaneIdFactory>();

            // special Ria services
            services.AddSingleton<IAdWebServicesBase, AdWebServicesBaseAdapter>();
            services.AddSingleton<IAdWebServicesBaseUI, AdWebServicesBaseUIAdapter>();
            services.AddSingleton<IIssuesPanePage, IssuesPanePage>();
            services.AddSingleton<IOverviewPanePage, OverviewPanePage>();

            // configuration options
            services.TryAddTransient<IHelpLinkProvider, HelpLinkProvider>();
            // These options use TryAddTransient, so a setup that registered one before this call
            // keeps its own; otherwise a new options object is built on every resolution.
            services.TryAddTransient<IIssuesWebBrowserOptions, IssuesWebBrowserOptions>();
            services.TryAddTransient<IIssuePickingModeWebBrowserOptions, IssuePickingModeWebBrowserOptions>();
            services.TryAddTransient<IIssueCreatingModeWebBrowserOptions, IssueCreatingModeWebBrowserOptions>();
            services.TryAddTransient<IOverviewWebBrowserOptions, OverviewWebBrowserOptions>();
            services.TryAddTransient<IAssociatedModelsWebBrowserOptions, AssociatedModelsWebBrowserOptions>();
            services.TryAddTransient<IToleranceSettingsWebBrowserOptions, ToleranceSettingsWebBrowserOptions>();
            services.TryAddTransient<IViewSettingsWebBrowserOptions, ViewSettingsWebBrowserOptions>();

            // overview browser
            services.AddSingleton<IOverviewWebBrowser, OverviewWebBrowser>();
            services.TryAddTransient<ICommonWebBrowserOptions, CommonWebBrowserOptions>();

            // view online browser
            services.AddSingleton<IViewOnlineWebBrowserOptions, ViewOnlineWebBrowserOptions>();

            // misc
            services.AddSingleton<ILine, LineAdapter>();

            // props providing
            services.AddSingleton<ICloudPropsLoader, CloudPropsLoader>();
            services.AddSingleton<IDesktopConnectorPropsLoader, DesktopConnectorPropsLoader>();
            services.AddSingleton<IPropsProvider, PropsProvider>();
            services.AddSingleton<IUnreliableDocsDataLookup, UnreliableDocsDataLookup>();
            services.AddSingleton<IModelPropsSanitiser, ModelPropsSanitiser>();
            services.AddSingleton<IImageHelper, ImageHelper>();
            services.AddSingleton<IModelErrorsFactory, ModelErrorsFactory>();

            services.AddSingleton<IPushPinViewActivator, PushPinViewActivator>();

            services.AddSingleton<IContextualHelpFactory, ContextualHelpFactory>();
            services.AddSingleton<IDockablePaneStateFactory, DockablePaneStateFactory>();
            services.AddSingleton<IDockablePaneStatic, DockablePaneStaticAdapter>();
            services.AddSingleton<IHelpLauncher, HelpLauncher>();

            services.AddSingleton<ILegacyUserDataMigrator, LegacyUserDataMigrator>();
            services.AddSingleton<ILegacyUserDataPersister, LegacyUserDataPersister>();
            services.AddSingleton<IUserDataPersister, UserDataPersister>();

            services.AddSingleton<IRelatedDataCache, RelatedDataCache>();
            services.AddSingleton<IKnownExternalCommandNames, KnownExternalCommandNames>();
            services.AddSingleton<IDialogLookup, DialogLookup>();
            services.AddSingleton<IDispatcherProvider, DispatcherProvider>();
            services.AddSingleton<IRiaDockabledPaneDataConfigurator, RiaDockablePaneDataConfigurator>();

            // Command adapters are registered here, before AddSingletonFactories, but registration
            // order has no effect on when they are constructed.
            AddSingletonCommandAdapters(services);

            // those are straight singletons we just need to AddSingleton for
            // side effects (registering commands-handling, etc.)
            AddSingletonFactories(services);

            services.AddSingleton<IPushPinChangeCalculator, PushPinChangeCalculator>();

            // Drawing extensions
            services.AddSingleton<IPushPinDrawer, PushPinTemporaryGraphicsDrawer>();
            services.AddSingleton<ITemporaryGraphicsHandler, TemporaryGraphicsHandler>();

            // Calculators
            services.AddSingleton<IModelUnitsProvider, ModelUnitsProvider>();

            // API to allow raising of events
            services.AddSingleton<IExternalEventStatic, ExternalEventStaticAdapter>();

            // For 3D Push pins we have to calculate 2D Content positions separately
            services.AddSingleton<IPushPin2DAccPositionProvider, PushPin2DAccPositionProvider>();

            services.AddSingleton<ISetAllPushPinsCoordinator, SetAllPushPinsCoordinator>();

            services.AddSingleton<IVisibleToDrawablePushPinConverter, VisibleToDrawablePushPinConverter>();

            services.AddSingleton<IPushPinToDrawOnView2DCalculator, PushPinToDrawOnView2DCalculator>();
            services.AddSingleton<IDrawPushPinsSequencer, DrawPushPinsSequencer>();

            services.AddSingleton<IActiveModelUpdater, ActiveModelUpdater>();

            services.AddSingleton<ICrossIsolationLogger, LoggerAdapter>();

            // Create a non-keyed singleton for the expensive lookup cache.
            services.AddSingleton(typeof(IExpensiveLookupCache<,>), typeof(ExpensiveLookupCache<,>));

            // Create the RegionCache keyed by ActiveViewKey.
            services.AddScoped<IRegionCache, RegionCache>();
            // Scoped registrations give one instance per service scope: a cache and its lookup
            // resolved in the same scope share instances, and a new scope starts with fresh ones.
            // Resolving them from the root provider is rejected when scope validation is enabled.
            services.AddScoped<IRegionLookup, RegionLookup>();

            // Create the ViewableIdentifiersCache keyed by ActiveViewKey.
            services.AddScoped<IViewableIdentifiersCache, ViewableIdentifiersCache>();
            services.AddScoped<IViewableIdentifiersLookup, ViewableIdentifiersLookup>();

            // Create the TwoDimensionalViewableTransformsCache keyed by ActiveModelKey.
            services.AddScoped<ITwoDimensionalViewableTransformsLookup, TwoDimensionalViewableTransformsLookup>();
            services.AddScoped<ITwoDimensionalViewableTransformsCache, TwoDimensionalViewableTransformsCache>();

            // Also gets a Func<IBackgroundPerDocumentUpdater>, so consumers can defer creating the
            // single updater until they first need it.
            services.AddSingletonFactory<IBackgroundPerDocumentUpdater, BackgroundPerDocumentUpdater>();

            // The issue-creation services below are transient, so each resolution gets a new
            // instance; a singleton that takes one of them through its constructor keeps the first
            // instance it was given for its whole life.
            services.AddTransient<IReferencePicker, ReferencePicker>();
            services.AddTransient<IIssueCreatableSelectionFilter, IssueCreatableSelectionFilter>();
            services.AddTransient<IIssueCreator, IssueCreator>();
            services.AddTransient<IIssueCreationSequencer, IssueCreationSequencer>();
            services.AddSingleton<IPushPinViewClearer, PushPinViewClearer>();
            services.AddTransient<IRevitCloudCameraConverter, RevitCloudCameraConverter>();
            services.AddTransient<ICreateIssueSnapshotter, CreateIssueSnapshotter>();
            services.AddTransient<IPublishedViewChecker, PublishedViewChecker>();
            
            services.AddTransient<ICreateIssueStatusChecker, CreateIssueStatusChecker>();
            services.AddTransient<ICreateIssueStatusUpdater, CreateIssueStatusUpdater>();
            services.AddSingleton<ICreateIssueStatusUpdateBackgroundQueuer, CreateIssueStatusUpdateBackgroundQueuer>();

            // Fallback environment providers: TryAddTransient leaves a setup's earlier
            // registration in place. AddOptions resolves these to pick its second-stage files, so
            // they or an override must be registered before options are read.
            services.TryAddTransient<IAddinUIEnvironmentProvider, AddinUIEnvironmentProvider>();
            services.TryAddTransient<IAddinDataEnvironmentProvider, AddinDataEnvironmentProvider>();

            return services;
        }

        /// <summary>
        /// Registers services that may be overridden from the entry point of each setup.
        /// </summary>
        public static void AddOptions(this IServiceCollection services)
        {
            // read the defaults
            services.ConfigureAddinOptionsJsonFile("first", "settings.startup.json");

            // Now configure the second stage, depending on user environment setting
            services.ConfigureAddinOptionsJsonFile("second", sp =>
            {
                var region = sp.GetRequiredService<IAddinDataEnvironmentProvider>().Current;
                // The environment value's text, lowered with the invariant culture, names the
                // file: a Current whose text is US gives settings.data.us.json. The lambda gets
                // the provider, so the choice is made when the settings are loaded, not here.
                return $"settings.data.{region.ToString().ToLowerInvariant()}.json";
            });

            // Another file under the same second stage name, chosen from the UI environment
            // instead of the data environment; a US value here gives settings.ui.us.json.
            services.ConfigureAddinOptionsJsonFile("second", sp =>
            {
                var region = sp.GetRequiredService<IAddinUIEnvironmentProvider>().Current;
                return $"settings.ui.{region.ToString().ToLowerInvariant()}.json";
            });

            // StartupOptions is bound only from the first stage, the startup defaults; the other
            // three option types bind without naming a stage.
            services.BindOptionsToSection<StartupOptions>("first", "Startup");
            services.BindOptionsToSection<BrowserOptions>("Browser");
            services.BindOptionsToSection<ApiOptions>("Api");
            services.BindOptionsToSection<HelpOptions>("Help");
        }

        /// <summary>
        /// Registers services that run isolated.
        /// These services are executed out of the AppDomain of the addin.
        /// https://docs.microsoft.com/en-us/dotnet/framework/app-domains/application-domains
        /// </summary>
        public static IServiceCollection AddIsolatedClients(this IServiceCollection services)
        {
            // Goes up one level from AddinFolder with Path.GetDirectoryName and appends Remote:
            // C:\Addins\Issues gives C:\Addins\Remote. A trailing separator shifts the result,
            // since C:\Addins\Issues\ yields C:\Addins\Issues\Remote; a root folder makes
            // GetDirectoryName return null, and Path.Combine then throws.
            string GetRemoteLocation(IServiceProvider serviceProvider)
            {
                var addinPath = serviceProvider.GetRequiredService<IAddinInformationProvider>().AddinFolder;
                var remoteFolder = Path.Combine(Path.GetDirectoryName(addinPath)!, "Remote");

                return remoteFolder;
            }

            Check.IsNotNull(services, nameof(services));

            // Register a way to get the arguments to run the Remote Assembly using Factory
            services.TryAddSingleton<IForgeClientArguments>(sp =>
            {
                // Runs once, on first resolution: ApiOptions is read through IOptions.Value at
                // that moment and kept for the singleton's life. IAddinInformationProvider and
                // IRevitVersionProvider must be registered by the setup, or GetRequiredService
                // throws here.
                var addinInformationProvider = sp.GetRequiredService<IAddinInformationProvider>();
                var revitVersionProvider = sp.GetRequiredService<IRevitVersionProvider>();
                return new ForgeClientArguments(
                    sp.GetRequiredService<IOptions<ApiOptions>>().Value,
                    sp.GetRequiredService<ICrossIsolationTokenProvider>(),
                    sp.GetRequiredService<ICrossIsolationLogger>(),
                    "Autodesk.Bim360.Revit.Issues.Remote",
                    addinInformationProvider.FileVersion,
                    addinInformationProvider.InformationVersion,
                    revitVersionProvider.RevitYear);
            });

            // Passes the assembly name, the folder from GetRemoteLocation, a type name and,
            // through the last lambda, an array whose single element is the IForgeClientArguments
            // singleton. The names are plain strings, so renaming the remote assembly or type must
            // be mirrored here.
            services.AddIsolatedPlugin<IForgeClient, ForgeClientAdapterFactory>(
                "Autodesk.Bim360.Revit.Issues.Remote",
                GetRemoteLocation,
                "Autodesk.Bim360.Revit.Issues.Remote.ForgeClientRemote",
                sp => new object[]
                {
                    sp.GetRequiredService<IForgeClientArguments>()
                });

            // Same assembly and folder as the Forge client, but a different type name and no
            // argument lambda.
            services.AddIsolatedPlugin<ITwoDimensionalViewablePushPinCalculator, TwoDimensionalViewablePushPinCalculatorAdapterFactory>(
                "Autodesk.Bim360.Revit.Issues.Remote",
                GetRemoteLocation,
                "Autodesk.Bim360.Revit.Issues.Remote.TwoDimensionalViewablePushPinCalculatorRemote");

            return services;
        }

        /// <summary>
        /// Each adapter is registered by concrete type only, so it is resolved by its class name
        /// and exists once per provider.
        /// </summary>
        private static void AddSingletonCommandAdapters(IServiceCollection services)
        {
            // commands
            services.AddSingleton<ReloadCommandAdapter>();
            services.AddSingleton<ToggleIssuesPaneCommandAdapter>();
            services.AddSingleton<ToggleOverviewPaneCommandAdapter>();
            services.AddSingleton<LaunchAssociatedModelsCommandAdapter>();
        }
    }
}
