// Stand-in for the host CAD application's API: a document that holds its elements and raises its events, elements,
// ids, parameters, the element collector and transactions. The host program fills a document with AddElement.
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace Autodesk.Revit.DB;

public enum BuiltInCategory
{
    OST_GenericModel = -2000
}

public enum BuiltInParameter
{
    VIEW_PHASE = -1000
}

public class ElementId : APIObject, IEquatable<ElementId>, IComparable<ElementId>
{
    public ElementId(long id) => Value = id;

    public ElementId(BuiltInCategory category) : this((long)category) { }

    public static ElementId InvalidElementId => new(-1);

    public long Value { get; }

    public bool Equals(ElementId other) => other is not null && other.Value == Value;
    public int CompareTo(ElementId other) => other is null ? 1 : Value.CompareTo(other.Value);
    public override bool Equals(object obj) => Equals(obj as ElementId);
    public override int GetHashCode() => Value.GetHashCode();
    public override string ToString() => Value.ToString(System.Globalization.CultureInfo.InvariantCulture);

    public static bool operator ==(ElementId left, ElementId right) => left?.Equals(right) ?? right is null;
    public static bool operator !=(ElementId left, ElementId right) => !(left == right);
}

public class Parameter : APIObject
{
    private ElementId _value = ElementId.InvalidElementId;

    public ElementId AsElementId() => _value;

    public bool Set(ElementId value)
    {
        // Any value is stored and true is returned with no open transaction required, unlike the
        // host API, which refuses parameter changes outside a transaction.
        _value = value;
        return true;
    }
}

public class Element : APIObject
{
    private readonly Dictionary<Guid, Entity> _entities = new();
    private protected readonly Dictionary<BuiltInParameter, Parameter> Parameters = new();

    public Document Document { get; internal set; }
    public ElementId Id { get; internal set; } = ElementId.InvalidElementId;
    public string UniqueId { get; internal set; }
    public virtual string Name { get; set; } = string.Empty;
    public ElementId CreatedPhaseId { get; set; } = ElementId.InvalidElementId;
    public ElementId DemolishedPhaseId { get; set; } = ElementId.InvalidElementId;
    public override bool IsValidObject => base.IsValidObject && Document is { IsValidObject: true };

    /// <summary>The box the host reports for the element in every view (set by the host program).</summary>
    public BoundingBoxXYZ BoundingBox { get; set; }

    public virtual BoundingBoxXYZ get_BoundingBox(View view) => BoundingBox;

    public Parameter get_Parameter(BuiltInParameter parameterId) => Parameters.GetValueOrDefault(parameterId);

    public bool HasPhases() => CreatedPhaseId != ElementId.InvalidElementId;

    /// <summary>A copy of the entity stored under the schema, or an invalid entity when there is none.</summary>
    public Entity GetEntity(Schema schema) =>
        _entities.TryGetValue(schema.GUID, out var entity) ? new Entity(entity) : new Entity();

    public void SetEntity(Entity entity)
    {
        if (!entity.IsValid())
        {
            throw new ArgumentException("The entity is not valid.", nameof(entity));
        }

        Document?.EnsureModifiable();
        _entities[entity.SchemaGUID] = new Entity(entity);
    }
}

public class Phase : Element { }

public class PhaseArray : APIObject, System.Collections.IEnumerable
{
    private readonly List<Phase> _phases;

    internal PhaseArray(IEnumerable<Phase> phases) => _phases = phases.ToList();

    public bool IsEmpty => _phases.Count == 0;
    public int Size => _phases.Count;
    public Phase this[int index] => _phases[index];

    public System.Collections.IEnumerator GetEnumerator() => _phases.GetEnumerator();
}

public class Material : Element
{
    public Color Color { get; set; } = new(0, 0, 0);
    public int Transparency { get; set; }
}

public class RevitLinkInstance : Element
{
    /// <summary>The linked document (set by the host program).</summary>
    public Document LinkDocument { get; set; }

    public Document GetLinkDocument() => LinkDocument;
}

public class DirectShape : Element
{
    private readonly List<GeometryObject> _shape = new();

    public ElementId Category { get; private init; }

    public static DirectShape CreateElement(Document document, ElementId categoryId)
    {
        document.EnsureModifiable();
        // Any category id is accepted here, whereas the host API rejects categories that are not
        // allowed for direct shapes.
        var shape = new DirectShape { Category = categoryId };
        document.AddElement(shape);
        return shape;
    }

    /// <summary>
    /// Geometry is appended with no transaction check and no validation of the shapes, unlike the
    /// host API, which requires both.
    /// </summary>
    public void AppendShape(IList<GeometryObject> pGeomArr) => _shape.AddRange(pGeomArr);
}

public class Document : APIObject
{
    private readonly List<Element> _elements = new();
    private readonly Units _units = new();
    private long _nextId = 1;

    /// <summary>The documents made so far (while they live), which the cloud look-ups of Collaborate search.</summary>
    internal static readonly System.Runtime.CompilerServices.ConditionalWeakTable<Document, object> Made = new();

    public Document() => Made.Add(this, null);

    public string Title { get; init; } = string.Empty;
    private string _pathName = string.Empty;

    public string PathName { get => _pathName; init => _pathName = value; }
    public bool IsDetached { get; init; }
    public bool IsLinked { get; init; }
    public bool IsWorkshared { get; init; }
    public View ActiveView { get; internal set; }

    /// <summary>Where the model lives in the cloud service; null for a local model (set by the host program).</summary>
    public ModelPath CloudModelPath { get; init; }
    public string HubId { get; init; } = string.Empty;
    public string ProjectId { get; init; } = string.Empty;
    public string CloudModelUrn { get; init; } = string.Empty;

    internal Transaction OpenTransaction { get; set; }

    public bool IsModelInCloud => CloudModelPath != null;
    public PhaseArray Phases => new(_elements.OfType<Phase>());

    public event EventHandler<DocumentClosingEventArgs> DocumentClosing;
    public event EventHandler<DocumentSavingEventArgs> DocumentSaving;
    public event EventHandler<DocumentSavedEventArgs> DocumentSaved;
    public event EventHandler<DocumentSavingAsEventArgs> DocumentSavingAs;
    public event EventHandler<DocumentSavedAsEventArgs> DocumentSavedAs;

    internal IReadOnlyList<Element> Elements => _elements;

    /// <summary>Adds an element to the document, giving it its id and its unique id: the one the model file keeps, else a new one
    /// (used by the host program).</summary>
    public ElementId AddElement(Element element, string uniqueId = null)
    {
        element.Document = this;
        element.Id = new ElementId(_nextId++);
        element.UniqueId = uniqueId ?? Guid.NewGuid() + "-" + element.Id.Value.ToString("x8");
        _elements.Add(element);
        return element.Id;
    }

    public Element GetElement(ElementId id) => _elements.FirstOrDefault(e => e.Id == id);

    public Element GetElement(string uniqueId) => _elements.FirstOrDefault(e => e.UniqueId == uniqueId);

    public Units GetUnits() => _units;

    public ModelPath GetCloudModelPath() =>
        CloudModelPath ?? throw new InvalidOperationException("The document is not a cloud model.");

    public string GetHubId() => HubId;
    public string GetProjectId() => ProjectId;
    public string GetCloudModelUrn() => CloudModelUrn;

    /// <summary>Writes the image to <see cref="ImageExportOptions.FilePath"/>; there is no renderer, so it is blank.</summary>
    public void ExportImage(ImageExportOptions options)
    {
        if (string.IsNullOrEmpty(options.FilePath))
        {
            throw new ArgumentException("The file path is not set.", nameof(options));
        }

        BlankImage.Write(options.FilePath, options.PixelSize, options.PixelSize * 3 / 4);
    }

    public void Save()
    {
        // Only the events are raised and nothing is written to disk, unlike the host API.
        DocumentSaving?.Invoke(this, new DocumentSavingEventArgs(this));
        DocumentSaved?.Invoke(this, new DocumentSavedEventArgs(this));
    }

    public void SaveAs(string pathName)
    {
        DocumentSavingAs?.Invoke(this, new DocumentSavingAsEventArgs(this));
        _pathName = pathName;
        DocumentSavedAs?.Invoke(this, new DocumentSavedAsEventArgs(this));
    }

    public void Close()
    {
        DocumentClosing?.Invoke(this, new DocumentClosingEventArgs(this));
        IsValidObject = false;
    }

    internal void EnsureModifiable()
    {
        if (OpenTransaction == null)
        {
            throw new InvalidOperationException("The document can only be modified inside a started transaction.");
        }
    }
}

public enum TransactionStatus
{
    Uninitialized,
    Started,
    RolledBack,
    Committed,
    Pending,
    Error,
    Proceed
}

public class Transaction : APIObject
{
    private readonly Document _document;

    public Transaction(Document document) => _document = document;

    private TransactionStatus _status = TransactionStatus.Uninitialized;

    public TransactionStatus GetStatus() => _status;

    public TransactionStatus Start(string name)
    {
        if (_status == TransactionStatus.Started || _document.OpenTransaction != null)
        {
            throw new InvalidOperationException("A transaction is already started in the document.");
        }

        _document.OpenTransaction = this;
        return _status = TransactionStatus.Started;
    }

    public TransactionStatus Commit() => End(TransactionStatus.Committed);

    /// <summary>
    /// Rolling back only ends the transaction, so changes made inside it, such as added elements or
    /// stored entities, stay in place, whereas the host API undoes them.
    /// </summary>
    public TransactionStatus RollBack() => End(TransactionStatus.RolledBack);

    public override void Dispose()
    {
        if (_status == TransactionStatus.Started)
        {
            RollBack();
        }

        base.Dispose();
    }

    private TransactionStatus End(TransactionStatus status)
    {
        if (_status != TransactionStatus.Started)
        {
            throw new InvalidOperationException("The transaction has not been started.");
        }

        _document.OpenTransaction = null;
        return _status = status;
    }
}

public class FilteredElementCollector : APIObject, IEnumerable<Element>
{
    private readonly Document _document;
    private readonly Type _class;

    public FilteredElementCollector(Document document) : this(document, typeof(Element)) { }

    private FilteredElementCollector(Document document, Type type) { _document = document; _class = type; }

    /// <summary>
    /// A new collector is returned and this one stays unfiltered, while the host API applies the
    /// filter to the same collector and returns it.
    /// </summary>
    public FilteredElementCollector OfClass(Type type) => new(_document, type);

    public Element FirstElement() => this.FirstOrDefault();

    /// <summary>
    /// Iterating with no filter applied is allowed here, unlike the host API, which throws until a
    /// filter is set.
    /// </summary>
    public IEnumerator<Element> GetEnumerator() =>
        _document.Elements.Where(_class.IsInstanceOfType).ToList().GetEnumerator();

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
}

/// <summary>The elements an external command is given, and hands back to be shown when it fails.</summary>
public class ElementSet : APIObject, IEnumerable<Element>
{
    private readonly List<Element> _elements = new();

    public int Size => _elements.Count;

    public bool Insert(Element element)
    {
        if (_elements.Contains(element))
        {
            return false;
        }

        _elements.Add(element);
        return true;
    }

    public IEnumerator<Element> GetEnumerator() => _elements.GetEnumerator();

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
}

/// <summary>The categories selected when the host asks whether a command is available.</summary>
public class CategorySet : APIObject { }
