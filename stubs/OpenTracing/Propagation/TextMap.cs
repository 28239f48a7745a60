// Stands in for the OpenTracing API package (not served): the text-map carrier format and its
// dictionary adapters, used to pass a span context in HTTP headers or message properties.
using System.Collections;

namespace OpenTracing.Propagation
{
    public interface IFormat<TCarrier>
    {
    }

    public interface ITextMap : IEnumerable<KeyValuePair<string, string>>
    {
        void Set(string key, string value);
    }

    public static class BuiltinFormats
    {
        public static readonly IFormat<ITextMap> HttpHeaders = new Format<ITextMap>();

        private sealed class Format<TCarrier> : IFormat<TCarrier>
        {
        }
    }

    public sealed class TextMapInjectAdapter(IDictionary<string, string> dictionary) : ITextMap
    {
        public void Set(string key, string value) => dictionary[key] = value;

        public IEnumerator<KeyValuePair<string, string>> GetEnumerator() =>
            throw new NotSupportedException("An inject adapter is only written to");

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public sealed class TextMapExtractAdapter(IDictionary<string, string> dictionary) : ITextMap
    {
        public void Set(string key, string value) =>
            throw new NotSupportedException("An extract adapter is only read from");

        public IEnumerator<KeyValuePair<string, string>> GetEnumerator() => dictionary.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
