// Stand-in for the host CAD application's user-interface API: the open document with its views and selection,
// dockable panes, the ribbon, contextual help and the UI event arguments.
using System.Diagnostics;
using System.Windows;
using System.Windows.Media;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public class UIDocument
    {
        private readonly UIApplication _application;
        private readonly List<UIView> _openViews = new();

        internal UIDocument(UIApplication application, Document document)
        {
            _application = application;
            Document = document;
            Selection = new Selection.Selection(document);
        }

        public Document Document { get; }
        public Selection.Selection Selection { get; }
        public bool IsValidObject => Document.IsValidObject;

        public View ActiveView
        {
            get => Document.ActiveView;
            set => _application.ActivateView(value);
        }

        public IList<UIView> GetOpenUIViews() => _openViews.ToList();

        /// <summary>The change takes effect when the host next idles.</summary>
        public void RequestViewChange(View view) => _application.RequestViewChange(view);

        public void RefreshActiveView()
        {
            // In this stub, refreshing a view only asks the active DirectContext3D servers that
            // accept the view to draw it, through UIApplication.Render; there is no model drawing
            // as in Revit. With no active view, nothing is drawn.
            if (ActiveView != null)
            {
                UIApplication.Render(ActiveView);
            }
        }

        /// <summary>
        /// Each view in the open list is drawn again only through the DirectContext3D servers.
        /// Views stay in that list once opened, because this stub has no way to close a window.
        /// </summary>
        public void UpdateAllOpenViews() => _openViews.ForEach(v => UIApplication.Render((View)Document.GetElement(v.ViewId)));

        internal void Open(View view)
        {
            // A view is added only the first time it is activated. Activating it again keeps its
            // existing UIView, so that view's zoom corners stay as they were.
            if (_openViews.All(v => v.ViewId != view.Id))
            {
                _openViews.Add(new UIView(view));
            }
        }
    }

    /// <summary>A view's window: a fixed size, zoomed to the view's crop box until zoomed elsewhere.</summary>
    public class UIView
    {
        private XYZ _corner1, _corner2;

        internal UIView(View view)
        {
            ViewId = view.Id;
            _corner1 = view.CropBox.Min;
            _corner2 = view.CropBox.Max;
        }

        public ElementId ViewId { get; }
        /// <summary>
        /// The stub always reports true, unlike the Revit API, where a UIView becomes invalid once
        /// its window is closed.
        /// </summary>
        public bool IsValidObject => true;

        public Rectangle GetWindowRectangle() => new(0, 0, 1280, 720);

        public IList<XYZ> GetZoomCorners() => new List<XYZ> { _corner1, _corner2 };

        public void ZoomAndCenterRectangle(XYZ viewCorner1, XYZ viewCorner2)
        {
            _corner1 = viewCorner1;
            _corner2 = viewCorner2;
        }
    }

    public class DockablePaneId
    {
        public DockablePaneId(Guid guid) => Guid = guid;

        public Guid Guid { get; }

        public override bool Equals(object obj) => obj is DockablePaneId other && other.Guid == Guid;
        public override int GetHashCode() => Guid.GetHashCode();
    }

    public enum DockPosition
    {
        Top,
        Left,
        Right,
        Bottom,
        Floating,
        Tabbed
    }

    public class DockablePaneState
    {
        public DockPosition DockPosition { get; set; } = DockPosition.Floating;
        public int MinimumWidth { get; set; }
    }

    public interface IFrameworkElementCreator
    {
        FrameworkElement CreateFrameworkElement();
    }

    public interface IDockablePaneProvider
    {
        void SetupDockablePane(DockablePaneProviderData data);
    }

    public class DockablePaneProviderData
    {
        internal DockablePaneProviderData() { }

        public FrameworkElement FrameworkElement { get; set; }
        public IFrameworkElementCreator FrameworkElementCreator { get; set; }
        public DockablePaneState InitialState { get; set; } = new();
        public ContextualHelp ContextualHelp { get; set; }
        public bool VisibleByDefault { get; set; } = true;
    }

    /// <summary>A registered pane; it is shown or hidden, and tells the application when that changes.</summary>
    public class DockablePane
    {
        private static readonly Dictionary<DockablePaneId, DockablePane> Panes = new();
        private readonly UIApplication _application;
        private bool _shown;

        private DockablePane(UIApplication application, DockablePaneId id, string title, DockablePaneProviderData data)
        {
            _application = application;
            Id = id;
            Title = title;
            Data = data;
            _shown = data.VisibleByDefault;
        }

        public DockablePaneId Id { get; }
        public string Title { get; }
        internal DockablePaneProviderData Data { get; }

        public static bool PaneExists(DockablePaneId id)
        {
            lock (Panes)
            {
                return Panes.ContainsKey(id);
            }
        }

        /// <summary>The registered panes (used by the host program).</summary>
        public static List<DockablePane> GetRegisteredPanes()
        {
            lock (Panes)
            {
                return Panes.Values.ToList();
            }
        }

        public bool IsShown() => _shown;

        public void Show() => SetShown(true);

        public void Hide() => SetShown(false);

        internal static void Register(UIApplication application, DockablePaneId id, string title, IDockablePaneProvider provider)
        {
            var data = new DockablePaneProviderData();
            provider.SetupDockablePane(data);
            lock (Panes)
            {
                if (!Panes.TryAdd(id, new DockablePane(application, id, title, data)))
                {
                    throw new ArgumentException("A pane with this id is already registered.", nameof(id));
                }
            }
        }

        internal static DockablePane Get(DockablePaneId id)
        {
            lock (Panes)
            {
                return Panes.TryGetValue(id, out var pane) ? pane : throw new ArgumentException("The pane is not registered.", nameof(id));
            }
        }

        private void SetShown(bool shown)
        {
            if (_shown != shown)
            {
                _shown = shown;
                _application.RaiseDockableFrameVisibilityChanged(Id, shown);
            }
        }
    }

    public enum ContextualHelpType
    {
        None,
        ContextId,
        Url,
        ChmFile
    }

    public class ContextualHelp
    {
        public ContextualHelp(ContextualHelpType helpType, string helpPath) { HelpType = helpType; HelpPath = helpPath; }

        public ContextualHelpType HelpType { get; }
        public string HelpPath { get; }

        /// <summary>The host has no help viewer: it notes the help it would show.</summary>
        public void Launch() => Trace.WriteLine($"help ({HelpType}): {HelpPath}");
    }

    public abstract class RibbonItemData
    {
        private protected RibbonItemData(string name) => Name = name;

        public string Name { get; }
        public string ToolTip { get; set; }
        internal ContextualHelp ContextualHelp { get; private set; }

        public void SetContextualHelp(ContextualHelp contextualHelp) => ContextualHelp = contextualHelp;
    }

    public abstract class ButtonData : RibbonItemData
    {
        private protected ButtonData(string name, string text) : base(name) => Text = text;

        public string Text { get; set; }
        public ImageSource Image { get; set; }
        public ImageSource LargeImage { get; set; }
    }

    public class PushButtonData : ButtonData
    {
        public PushButtonData(string name, string text, string assemblyName, string className) : base(name, text)
        {
            AssemblyName = assemblyName;
            ClassName = className;
        }

        public string AssemblyName { get; }
        public string ClassName { get; }
        public string AvailabilityClassName { get; set; }
    }

    public abstract class RibbonItem
    {
        private ContextualHelp _contextualHelp;

        private protected RibbonItem(RibbonItemData data)
        {
            Name = data.Name;
            ToolTip = data.ToolTip;
            _contextualHelp = data.ContextualHelp;
        }

        public string Name { get; }
        public bool Enabled { get; set; } = true;
        public string ItemText { get; set; }
        public string ToolTip { get; set; }

        public ContextualHelp GetContextualHelp() => _contextualHelp;

        public void SetContextualHelp(ContextualHelp contextualHelp) => _contextualHelp = contextualHelp;
    }

    public abstract class RibbonButton : RibbonItem
    {
        private protected RibbonButton(ButtonData data) : base(data)
        {
            ItemText = data.Text;
            Image = data.Image;
            LargeImage = data.LargeImage;
        }

        public ImageSource Image { get; set; }
        public ImageSource LargeImage { get; set; }
    }

    public class PushButton : RibbonButton
    {
        private readonly UIApplication _application;

        internal PushButton(UIApplication application, PushButtonData data) : base(data)
        {
            _application = application;
            AssemblyName = data.AssemblyName;
            ClassName = data.ClassName;
            AvailabilityClassName = data.AvailabilityClassName;
        }

        public string AssemblyName { get; }
        public string ClassName { get; }
        public string AvailabilityClassName { get; }

        /// <summary>The user presses the button: an enabled, available command runs (used by the host program).</summary>
        public Result Press() => Enabled ? _application.RunCommand(this) : Result.Cancelled;
    }

    public class RibbonPanel
    {
        private readonly UIApplication _application;
        private readonly List<RibbonItem> _items = new();

        internal RibbonPanel(UIApplication application, string name)
        {
            _application = application;
            Name = name;
        }

        public string Name { get; }

        public RibbonItem AddItem(RibbonItemData itemData)
        {
            // Any item data other than PushButtonData throws in this stub. Revit's AddItem also
            // accepts pulldown, split-button, combo-box, text-box and other item data.
            var item = itemData is PushButtonData data
                ? new PushButton(_application, data)
                : throw new ArgumentException("Only push buttons are supported.", nameof(itemData));
            _items.Add(item);
            return item;
        }

        public IList<RibbonItem> GetItems() => _items.ToList();
    }
}

namespace Autodesk.Revit.UI.Events
{
    public class IdlingEventArgs : EventArgs
    {
        internal IdlingEventArgs() { }
    }

    public class ViewActivatingEventArgs : EventArgs
    {
        internal ViewActivatingEventArgs(Document document, View currentActiveView, View newActiveView)
        {
            Document = document; CurrentActiveView = currentActiveView; NewActiveView = newActiveView;
        }

        public Document Document { get; }
        public View CurrentActiveView { get; }
        public View NewActiveView { get; }
    }

    public class ViewActivatedEventArgs : EventArgs
    {
        internal ViewActivatedEventArgs(Document document, View previousActiveView, View currentActiveView)
        {
            Document = document; PreviousActiveView = previousActiveView; CurrentActiveView = currentActiveView;
        }

        public Document Document { get; }
        public View PreviousActiveView { get; }
        public View CurrentActiveView { get; }
    }

    public class DockableFrameVisibilityChangedEventArgs : EventArgs
    {
        internal DockableFrameVisibilityChangedEventArgs(DockablePaneId paneId, bool shown) { PaneId = paneId; DockableFrameShown = shown; }

        public DockablePaneId PaneId { get; }
        public bool DockableFrameShown { get; }
    }
}

namespace Autodesk.Revit.UI.Selection
{
    public enum ObjectType
    {
        Nothing,
        WholeElement,
        PointOnElement,
        Edge,
        Face,
        LinkedElement,
        Subelement
    }

    public interface ISelectionFilter
    {
        bool AllowElement(Element elem);
        bool AllowReference(Reference reference, XYZ position);
    }

    /// <summary>
    /// The selected elements. With no user to point at the screen, picking takes the first selected element the filter
    /// allows, and is cancelled when there is none.
    /// </summary>
    public class Selection
    {
        private readonly Document _document;
        private List<ElementId> _ids = new();

        internal Selection(Document document) => _document = document;

        public ICollection<ElementId> GetElementIds() => _ids.ToList();

        public void SetElementIds(ICollection<ElementId> elementIds) => _ids = elementIds.ToList();

        public Reference PickObject(ObjectType objectType, string statusPrompt) => PickObject(objectType, null, statusPrompt);

        public Reference PickObject(ObjectType objectType, ISelectionFilter selectionFilter, string statusPrompt)
        {
            foreach (var element in _ids.Select(_document.GetElement).Where(e => e != null))
            {
                // The reference always covers the whole element, even when Edge, Face or
                // PointOnElement is requested. In Revit, such a pick returns a reference to the
                // picked edge, face or point.
                var reference = new Reference(element);
                if (selectionFilter == null
                    || (selectionFilter.AllowElement(element)
                        && (objectType == ObjectType.WholeElement || selectionFilter.AllowReference(reference, reference.GlobalPoint))))
                {
                    return reference;
                }
            }

            throw new Exceptions.OperationCanceledException("The pick was cancelled.");
        }
    }
}
