// Stand-in for the host CAD application's API: direct 3D drawing buffers. Buffers keep what is written to them;
// flushing checks them, and the UI stand-in asks the active servers to render when a view is refreshed.
namespace Autodesk.Revit.DB.DirectContext3D;

public enum PrimitiveType
{
    TriangleList,
    LineList,
    PointList
}

public enum VertexFormatBits
{
    Position,
    PositionNormal,
    PositionColored,
    PositionNormalColored
}

public interface IDirectContext3DServer : ExternalService.IExternalServer
{
    string GetApplicationId();
    string GetSourceId();
    bool UsesHandles();
    bool CanExecute(View dBView);
    Outline GetBoundingBox(View dBView);
    bool UseInTransparentPass(View dBView);
    void RenderScene(View dBView, DisplayStyle displayStyle);
}

public abstract class Buffer : APIObject
{
    private protected Buffer(int size) => Size = size;

    public int Size { get; }
    public bool IsMapped { get; private set; }
    internal List<object> Items { get; } = new();

    public bool IsValid() => IsValidObject;

    public void Map(int size)
    {
        if (size > Size)
        {
            throw new ArgumentOutOfRangeException(nameof(size));
        }

        IsMapped = true;
        Items.Clear();
    }

    public void Unmap() => IsMapped = false;

    internal void Add(object item, int size)
    {
        if (!IsMapped || (Items.Count + 1) * size > Size)
        {
            throw new InvalidOperationException("The buffer is not mapped or is full.");
        }

        Items.Add(item);
    }
}

public class VertexPosition
{
    public VertexPosition(XYZ position) => Position = position;
    public XYZ Position { get; }
    public static int GetSizeInFloats() => 3;
}

public class VertexPositionColored
{
    public VertexPositionColored(XYZ position, ColorWithTransparency color) { Position = position; Color = color; }
    public XYZ Position { get; }
    public ColorWithTransparency Color { get; }
    public static int GetSizeInFloats() => 4;
}

public class VertexPositionNormalColored
{
    public VertexPositionNormalColored(XYZ position, XYZ normal, ColorWithTransparency color) { Position = position; Normal = normal; Color = color; }
    public XYZ Position { get; }
    public XYZ Normal { get; }
    public ColorWithTransparency Color { get; }
    public static int GetSizeInFloats() => 7;
}

public class IndexLine
{
    public IndexLine(int index0, int index1) { Index0 = index0; Index1 = index1; }
    public int Index0 { get; }
    public int Index1 { get; }
    public static int GetSizeInShortInts() => 2;
}

public class IndexTriangle
{
    public IndexTriangle(int index0, int index1, int index2) { Index0 = index0; Index1 = index1; Index2 = index2; }
    public int Index0 { get; }
    public int Index1 { get; }
    public int Index2 { get; }
    public static int GetSizeInShortInts() => 3;
}

public class VertexStreamPosition
{
    private readonly VertexBuffer _buffer;
    internal VertexStreamPosition(VertexBuffer buffer) => _buffer = buffer;
    public void AddVertex(VertexPosition vertex) => _buffer.Add(vertex, VertexPosition.GetSizeInFloats());
}

public class VertexStreamPositionColored
{
    private readonly VertexBuffer _buffer;
    internal VertexStreamPositionColored(VertexBuffer buffer) => _buffer = buffer;
    public void AddVertex(VertexPositionColored vertex) => _buffer.Add(vertex, VertexPositionColored.GetSizeInFloats());
}

public class VertexStreamPositionNormalColored
{
    private readonly VertexBuffer _buffer;
    internal VertexStreamPositionNormalColored(VertexBuffer buffer) => _buffer = buffer;
    public void AddVertex(VertexPositionNormalColored vertex) => _buffer.Add(vertex, VertexPositionNormalColored.GetSizeInFloats());
}

public class IndexStreamLine
{
    private readonly IndexBuffer _buffer;
    internal IndexStreamLine(IndexBuffer buffer) => _buffer = buffer;
    public void AddLine(IndexLine line) => _buffer.Add(line, IndexLine.GetSizeInShortInts());
}

public class IndexStreamTriangle
{
    private readonly IndexBuffer _buffer;
    internal IndexStreamTriangle(IndexBuffer buffer) => _buffer = buffer;
    public void AddTriangle(IndexTriangle triangle) => _buffer.Add(triangle, IndexTriangle.GetSizeInShortInts());
}

public class VertexBuffer : Buffer
{
    public VertexBuffer(int sizeInFloats) : base(sizeInFloats) { }
    public VertexStreamPosition GetVertexStreamPosition() => new(this);
    public VertexStreamPositionColored GetVertexStreamPositionColored() => new(this);
    public VertexStreamPositionNormalColored GetVertexStreamPositionNormalColored() => new(this);
}

public class IndexBuffer : Buffer
{
    public IndexBuffer(int sizeInShortInts) : base(sizeInShortInts) { }
    public IndexStreamLine GetIndexStreamLine() => new(this);
    public IndexStreamTriangle GetIndexStreamTriangle() => new(this);
}

public class VertexFormat : APIObject
{
    public VertexFormat(VertexFormatBits bits) => Bits = bits;
    public VertexFormatBits Bits { get; }
    public bool IsValid() => IsValidObject;
}

public class EffectInstance : APIObject
{
    public EffectInstance(VertexFormatBits bits) => Bits = bits;
    public VertexFormatBits Bits { get; }
    public bool IsValid() => IsValidObject;
}

public static class DrawContext
{
    /// <summary>The opaque pass: the stand-in renders every scene once.</summary>
    public static bool IsTransparentPass() => false;

    /// <summary>Checks that the buffers are unmapped and hold what is drawn; there is no screen to draw on.</summary>
    public static void FlushBuffer(VertexBuffer vertexBuffer, int vertexCount, IndexBuffer indexBuffer, int indexCount,
        VertexFormat vertexFormat, EffectInstance effectInstance, PrimitiveType primitiveType, int start, int primitiveCount)
    {
        if (vertexBuffer.IsMapped || indexBuffer.IsMapped)
        {
            throw new InvalidOperationException("Buffers must be unmapped before they are flushed.");
        }

        if (vertexCount > vertexBuffer.Items.Count || indexCount > indexBuffer.Items.Count)
        {
            throw new ArgumentException("The counts exceed what the buffers hold.");
        }
    }
}
