/*
 * Exercises small helpers from the extensions library: argument guards, the Maybe type,
 * enum-to-string mapping through an attribute, URN parsing and printing, an async context stack,
 * and a stream that hashes what it reads. Each test builds its input inline and shares no state.
 */
using Autodesk.Extensions;
using Autodesk.Extensions.Context;
using Autodesk.Extensions.Streams;

namespace Tests.Extensions;

public class ExtensionsTests
{
    /// <summary>
    /// Deriving from EnumStringValueAttribute lets the generic Enum&lt;T&gt; helpers select this
    /// attribute through a type parameter.
    /// </summary>
    private class LabelAttribute(string value) : EnumStringValueAttribute(value);

    private enum Color { [Label("light-red")] Red, Blue }

    [Fact]
    public void GuardsReturnTheirArgumentAndNameTheFailingOne()
    {
        // Guards hand back the value they checked, so they can be used inline in an expression.
        Assert.Equal("a", "a".IsNotNullOrWhitespace("name"));
        Assert.Equal(3, 3.IsPositive("count"));
        string missing = null;
        // No name is passed here, yet ParamName is expected to be the argument expression itself.
        Assert.Equal("missing", Assert.Throws<ArgumentNullException>(() => Check.IsNotNull(missing)).ParamName);
        Assert.Throws<ArgumentException>(() => Guid.Empty.IsNotEqual(Guid.Empty, "id"));
        Assert.Throws<ArgumentOutOfRangeException>(() => 0.IsPositive("count"));
    }

    [Fact]
    public void MaybeHoldsAValueOrNone()
    {
        Assert.Equal("x", "x".ToMaybe().Or("y"));
        Assert.Equal("y", ((string)null).ToMaybe().Or("y"));
        Assert.Throws<InvalidOperationException>(() => Maybe.Empty<string>().Value);
    }

    [Fact]
    public void EnumUsesItsStringAttributeBothWays()
    {
        Assert.Equal("light-red", Enum<Color>.ToString<LabelAttribute>(Color.Red));
        Assert.Equal("Blue", Enum<Color>.ToString<LabelAttribute>(Color.Blue));
        // Blue has no label: ToString falls back to the member name, while ToStringRequired
        // throws.
        Assert.Throws<ArgumentException>(() => Enum<Color>.ToStringRequired<LabelAttribute>(Color.Blue));
        Assert.Equal(Color.Red, Enum<Color>.Parse("light-red"));
    }

    [Fact]
    public void UrnRoundTripsThroughItsString()
    {
        var text = "urn:adsk.wipprod:dm.lineage:abc?version=2";
        var urn = ABusUrn.FromString(text);
        // The version is taken from the ?version= query and kept as a string.
        Assert.Equal(("adsk.wipprod", "dm.lineage", "abc", "2"), (urn.ServiceId, urn.ResourceType, urn.ResourceId, urn.Version));
        Assert.Equal(text, urn.ToString());
        // Text without the urn: prefix is rejected.
        Assert.Throws<MalformedUrnException>(() => Urn.FromString("nope:x"));
    }

    [Fact]
    public async Task ContextStackFlowsIntoAwaitedCodeAndPopsOnDispose()
    {
        var stack = new AsyncCallContextStack<string>();
        using (stack.Push("outer"))
        {
            // Yielding moves the rest of the method into a continuation, so finding "outer"
            // afterwards shows the pushed item flows across the await.
            await Task.Yield();
            Assert.True(stack.TryGetTopContextualItem(out var top));
            Assert.Equal("outer", top);
        }
        Assert.False(stack.TryGetTopContextualItem(out _));
    }

    [Fact]
    public void Md5StreamHashesWhatPassesThroughAndRefusesToSeek()
    {
        var data = System.Text.Encoding.UTF8.GetBytes("payload");
        using var stream = new Md5Stream(new MemoryStream(data));
        // CopyTo reads the inner stream to its end, so the hash covers all seven bytes.
        stream.CopyTo(Stream.Null);
        Assert.Equal(System.Security.Cryptography.MD5.HashData(data), stream.GetMd5Read());
        Assert.Throws<NotSupportedException>(() => stream.Seek(0, SeekOrigin.Begin));
    }
}
