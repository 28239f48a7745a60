using System.Text;
using Autodesk.Extensions;

namespace Autodesk.Http.Fluent.Implementation
{
    public class StringContentMarshaller : IContentMarshaller<string>
    {
        private readonly Maybe<Encoding> _encoding;

        public StringContentMarshaller(string str, Encoding encoding) : this(str)
        {
            _encoding = encoding;
        }

        public StringContentMarshaller(string str)
        {
            Original = str;
        }

        public string Original { get; }
    }
}
