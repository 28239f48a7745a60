using Autodesk.Bim360.RevitAPI.Adapters;
using Autodesk.Bim360.RevitAPI.Adapters.ApplicationServices.Impl;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.DB.ExtensibleStorage;
using Autodesk.Bim360.RevitAPI.Adapters.DB.ExternalService;
using Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;
using Autodesk.Bim360.RevitAPI.Adapters.Factories;
using Autodesk.Bim360.RevitAPI.Adapters.Factories.ExtensibleStorage;
using Autodesk.Bim360.RevitAPI.Adapters.Factories.Impl;
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Bim360.RevitAPIUI.Adapters.Factories.Impl;
using Autodesk.Bim360.RevitAPIUI.Adapters.Impl;
using Microsoft.Extensions.DependencyInjection;
using Revit = Autodesk.Revit;

namespace Tests.Adapters;

public class AdapterTests
{
    /// <summary>The host with one add-in loaded and one document holding a 3D view type and a 3D view.</summary>
    private sealed class Host : Revit.UI.IExternalApplication
    {
        /// <summary>
        /// Controlled stays null until OnStartup runs, and the pane, event and idling tests use it
        /// right after construction, so they rely on LoadApplication having called OnStartup here.
        /// </summary>
        public Host()
        {
            UiApp = new Revit.UI.UIApplication(new Revit.ApplicationServices.Application("2025"));
            UiApp.LoadApplication(this);
            // EntityWrittenOnANewViewReadsBack picks this type with Single, so the document must
            // hold exactly one three-dimensional view family type.
            Doc.AddElement(new Revit.DB.ViewFamilyType { ViewFamily = Revit.DB.ViewFamily.ThreeDimensional });
            Doc.AddElement(View);
        }

        public Revit.UI.UIApplication UiApp { get; }
        public UIControlledApplicationAdapter Controlled { get; private set; }
        /// <summary>
        /// The title "model" is what Handler.Execute records and what the document events in
        /// HostEventsReachTheAdaptersEvents report.
        /// </summary>
        public Revit.DB.Document Doc { get; } = new() { Title = "model" };
        public Revit.DB.View3D View { get; } = new();
        /// <summary>
        /// Every Host builds its own provider, so singletons registered by AddRevitAPIAdapters are
        /// not shared between tests.
        /// </summary>
        public IServiceProvider Services { get; } = new ServiceCollection().AddRevitAPIAdapters().BuildServiceProvider();

        public Revit.UI.Result OnStartup(Revit.UI.UIControlledApplication application)
        {
            Controlled = new UIControlledApplicationAdapter(application, new ViewFactory());
            return Revit.UI.Result.Succeeded;
        }

        public Revit.UI.Result OnShutdown(Revit.UI.UIControlledApplication application) => Revit.UI.Result.Succeeded;
    }

    /// <summary>
    /// One object serves both as an external event handler and as a temporary-graphics server.
    /// Calls collects a document title from Execute and a control index from OnClick, so a test can
    /// tell which path fired and how often.
    /// </summary>
    private sealed class Handler : IExternalEventHandler, ITemporaryGraphicsHandler
    {
        public readonly List<object> Calls = new();
        /// <summary>
        /// A fresh id per handler, used to add, activate and remove it as a server.
        /// </summary>
        public readonly Guid Id = Guid.NewGuid();

        public void Execute(IUIApplication app) => Calls.Add(app.ActiveUIDocument.Document.Title);
        public void OnClick(ITemporaryGraphicsCommandData data) => Calls.Add(data.Index);
        public string GetName() => "handler";
        public Guid GetServerId() => Id;
        public string GetVendorId() => "vendor";
        public string GetDescription() => "test";
        /// <summary>
        /// Whatever T is asked for, an adapter around this handler is built. The cast throws
        /// InvalidCastException when T is not a type that the adapter converts to.
        /// </summary>
        public T ToRevit<T>() where T : class => (T)(object)new TemporaryGraphicsHandlerAdapter(this);
    }

    private sealed class Pane : IDockablePaneProvider
    {
        /// <summary>
        /// Because of this setting, the pane reports IsShown false until Show is called in
        /// RegisteredPaneIsShownAndHidden.
        /// </summary>
        public void SetupDockablePane(IDockablePaneProviderData data) => data.VisibleByDefault = false;
    }

    [Fact]
    public void ElementIdsCompareAndConvert()
    {
        var factory = new Host().Services.GetRequiredService<IAdapterFactory>();
        IElementId three = factory.CreateElementId(3), five = factory.CreateElementId(5);

        // The ids are compared by value: 3 sorts before 5 and 5 sorts after 3.
        Assert.True(three.CompareTo(five) < 0);
        Assert.True(five.CompareTo(three) > 0);
        // An id made by the factory equals one wrapped directly around a host ElementId of the
        // same value. The next line also compares such an adapter with the plain long 3.
        Assert.Equal(three, new ElementIdAdapter(new Revit.DB.ElementId(3)));
        Assert.True(new ElementIdAdapter(new Revit.DB.ElementId(3)) == 3L);
        Assert.NotEqual(three, five);
        Assert.Equal(5, five.ToRevit<Revit.DB.ElementId>().Value);
        // The factory's invalid id converts back to the host's InvalidElementId.
        Assert.Equal(Revit.DB.ElementId.InvalidElementId, factory.CreateInvalidElementId().ToRevit<Revit.DB.ElementId>());
    }

    [Fact]
    public void TransactionReportsItsStatuses()
    {
        var host = new Host();
        var factory = host.Services.GetRequiredService<IAdapterFactory>();
        var document = new DocumentAdapter(host.Doc);

        // The first transaction is committed and disposed before the second one starts on the same
        // document.
        using (var transaction = factory.CreateTransaction(document))
        {
            transaction.Start("first");
            Assert.Equal(TransactionStatus.Committed, transaction.Commit());
        }

        using (var transaction = factory.CreateTransaction(document))
        {
            transaction.Start("second");
            // While "second" is started, starting another transaction on the document is expected
            // to throw InvalidOperationException. Rolling back the outer one still reports
            // RolledBack.
            Assert.Throws<InvalidOperationException>(() => factory.CreateTransaction(document).Start("nested"));
            Assert.Equal(TransactionStatus.RolledBack, transaction.RollBack());
        }
    }

    [Fact]
    public void EntityWrittenOnANewViewReadsBack()
    {
        var host = new Host();
        var services = host.Services;
        var document = new DocumentAdapter(host.Doc);
        var id = Guid.NewGuid();
        // The schema has one public-readable bool field, "Custom", under a fresh GUID that is
        // later used for Lookup.
        var builder = services.GetRequiredService<ISchemaBuilderFactory>().Create(id);
        builder.SetSchemaName("Flags");
        builder.SetReadAccessLevel(AccessLevel.Public);
        builder.AddSimpleField("Custom", typeof(bool));
        var schema = builder.Finish();
        var viewType = services.GetRequiredService<IFilteredElementCollectorFactory>().Create(document)
            .OfClass(typeof(IViewFamilyType)).OfType<IViewFamilyType>().Single(t => t.IsThreeDimensional);

        using (var transaction = services.GetRequiredService<IAdapterFactory>().CreateTransaction(document))
        {
            transaction.Start("view");
            // The view is created and the entity attached inside the transaction, before Commit.
            var view = services.GetRequiredService<IView3DStatic>().CreateIsometric(document, viewType.Id);
            var entity = services.GetRequiredService<IEntityFactory>().Create(schema);
            entity.Set("Custom", true);
            view.SetEntity(entity);
            transaction.Commit();
        }

        // Assert.Single checks that exactly one 3D view in the document carries the looked-up
        // schema with Custom set to true. Those views include the Host's own View as well as the
        // new one.
        var found = services.GetRequiredService<ISchemaStatic>().Lookup(id);
        var views = services.GetRequiredService<IFilteredElementCollectorFactory>().Create(document).OfClass(typeof(IView3D)).Cast<IView>();
        Assert.Single(views, v => v.GetEntity(found).SchemaGUID == id && v.GetEntity(found).Get<bool>(found.GetField("Custom")));
    }

    [Fact]
    public void TemporaryGraphicsControlIsAddedUpdatedClickedAndRemoved()
    {
        var host = new Host();
        host.UiApp.OpenDocument(host.Doc);
        var graphics = host.Services.GetRequiredService<ITemporaryGraphicsFactory>();
        var xyz = host.Services.GetRequiredService<IXYZFactory>();
        var handler = new Handler();
        var service = graphics.CreateHandlerService();
        service.AddServer(handler);
        // The active servers become the ones already active plus this handler, so that clicks on
        // its controls can reach it.
        service.SetActiveServers(service.GetActiveServerIds().Append(handler.Id).ToList());
        // GetTempFileName creates a real empty file to serve as the control's image path. It is
        // deleted at the end of the test.
        var image = Path.GetTempFileName();
        var manager = graphics.GetManager(new DocumentAdapter(host.Doc));

        // A control at (1, 2, 3) is placed on the Host's view. The returned index is used for the
        // update, the click and the removal.
        int index = manager.AddControl(graphics.CreateInCanvasControlData(image, xyz.Create(1, 2, 3)), new ElementIdAdapter(host.View.Id));
        manager.UpdateControl(index, graphics.CreateInCanvasControlData(image, xyz.Create(4, 5, 6)));
        // The host-side manager is read directly to show that the update moved the control, here
        // from X 1 to X 4.
        Assert.Equal(4, Revit.DB.TemporaryGraphicsManager.GetTemporaryGraphicsManager(host.Doc).Controls[index].Position.X);
        // The click is made on the host side. It must reach Handler.OnClick, which records the
        // index, and the assert below expects exactly that one call.
        host.UiApp.ClickControl(index);
        manager.RemoveControl(index);

        Assert.Equal(new object[] { index }, handler.Calls);
        Assert.Empty(Revit.DB.TemporaryGraphicsManager.GetTemporaryGraphicsManager(host.Doc).Controls);
        service.RemoveServer(handler.Id);
        File.Delete(image);
    }

    [Fact]
    public void RegisteredPaneIsShownAndHidden()
    {
        var host = new Host();
        var id = new DockablePaneIdFactory().Create(Guid.NewGuid());
        var changes = new List<bool>();
        // Each visibility change appends DockableFrameShown. Show followed by Hide therefore
        // yields true, then false.
        host.Controlled.DockableFrameVisibilityChanged += (_, e) => changes.Add(e.DockableFrameShown);
        host.Controlled.RegisterDockablePane(id, "Issues", new Pane());
        // The pane is fetched through a separate UIApplicationAdapter around the same
        // UIApplication.
        var pane = new UIApplicationAdapter(host.UiApp, new ViewFactory()).GetDockablePane(id);

        Assert.True(new DockablePaneStaticAdapter().PaneExists(id));
        Assert.False(pane.IsShown());
        pane.Show();
        Assert.True(pane.IsShown());
        pane.Hide();
        Assert.False(pane.IsShown());
        Assert.Equal(new[] { true, false }, changes);
    }

    [Fact]
    public void ExternalEventRunsItsHandlerWhenTheHostIdles()
    {
        var host = new Host();
        // The document is opened so that Execute can read app.ActiveUIDocument.Document.Title when
        // the handler runs.
        host.UiApp.OpenDocument(host.Doc);
        var handler = new Handler();
        int idled = 0;
        host.Controlled.Idling += (_, _) => idled++;
        var externalEvent = new ExternalEventStaticAdapter(new ViewFactory()).Create(handler);

        // The first Raise is accepted. A second Raise before the host idles gives Pending, and the
        // handler has not run yet. RaiseIdling runs it once, recording "model", and the adapter's
        // Idling event fires once.
        Assert.Equal(ExternalEventRequest.Accepted, externalEvent.Raise());
        Assert.Equal(ExternalEventRequest.Pending, externalEvent.Raise());
        Assert.Empty(handler.Calls);
        host.UiApp.RaiseIdling();

        Assert.Equal(new object[] { "model" }, handler.Calls);
        Assert.Equal(1, idled);
        externalEvent.Dispose();
        // Once the external event is disposed, raising it is Denied.
        Assert.Equal(ExternalEventRequest.Denied, externalEvent.Raise());
    }

    [Fact]
    public void HostEventsReachTheAdaptersEvents()
    {
        var host = new Host();
        var seen = new List<string>();
        host.Controlled.ControlledApplication.DocumentOpened += (_, e) => seen.Add("opened " + e.Document.Title);
        host.Controlled.ViewActivated += (_, e) => seen.Add("activated " + e.CurrentActiveView.Id.Value);
        var document = new DocumentAdapter(host.Doc);
        document.DocumentClosing += (_, e) => seen.Add("closing " + e.Document.Title);

        host.UiApp.OpenDocument(host.Doc);
        host.UiApp.ActivateView(host.View);
        // After Controlled is disposed, the second view activation reaches no handler, so
        // "activated" appears only once. DocumentClosing is subscribed on the DocumentAdapter
        // rather than on Controlled, so closing the document is still seen.
        host.Controlled.Dispose();
        host.UiApp.ActivateView(host.View);
        host.Doc.Close();

        Assert.Equal(new[] { "opened model", "activated " + host.View.Id.Value, "closing model" }, seen);
    }
}
