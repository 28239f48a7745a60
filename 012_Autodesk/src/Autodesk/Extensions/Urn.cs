/*
 * Represents a URN as a namespace id, a resource name and a set of values per query key;
 * FromString parses text into these parts, ToString rebuilds the text, and Equals and GetHashCode
 * compare that rebuilt text.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Extensions
{
    /// <summary>
    /// A uniform resource name of the form 'urn:{namespace-id}:{resource-name}[?{key}={value}&amp;...]'.
    /// </summary>
    public class Urn
    {
        private const string Scheme = "urn";

        public Urn(string namespaceId, string resourceName, IEnumerable<KeyValuePair<string, ISet<string>>> queryParams)
        {
            Check.IsNotNullOrWhitespace(namespaceId, nameof(namespaceId));
            Check.IsNotNullOrWhitespace(resourceName, nameof(resourceName));

            NamespaceId = namespaceId;
            ResourceName = resourceName;
            QueryParameters = new Dictionary<string, ISet<string>>();
            // Each value set is copied into a new HashSet, so later changes to the caller's sets
            // do not show here; a null list or null set counts as empty, and a repeated key keeps
            // its last set.
            foreach (var param in queryParams ?? Enumerable.Empty<KeyValuePair<string, ISet<string>>>())
                QueryParameters[param.Key] = new HashSet<string>(param.Value ?? Enumerable.Empty<string>());
        }

        public string NamespaceId { get; }

        public string ResourceName { get; }

        public IDictionary<string, ISet<string>> QueryParameters { get; }

        /// <summary>
        /// Parses a URN string.
        /// </summary>
        /// <exception cref="MalformedUrnException">The string is not of the form 'urn:{namespace-id}:{resource-name}'.</exception>
        public static Urn FromString(string uri)
        {
            Check.IsNotNullOrWhitespace(uri, nameof(uri));

            // The split yields at most three parts, so colons inside the resource name survive:
            // "urn:isbn:a:b" gives "urn", "isbn" and "a:b".
            var parts = uri.Split(new[] { ':' }, 3);
            if (parts.Length != 3 || !Scheme.Equals(parts[0], StringComparison.OrdinalIgnoreCase)
                || string.IsNullOrWhiteSpace(parts[1]) || string.IsNullOrWhiteSpace(parts[2]))
                throw new MalformedUrnException("Improper URN format for '" + uri + "'. The expected format of a URN is: 'urn:{namespace-id}:{resource-name}'.");

            var nameAndQuery = parts[2].Split(new[] { '?' }, 2);
            var query = new Dictionary<string, ISet<string>>();
            if (nameAndQuery.Length == 2)
            {
                // Empty segments from "&&" are dropped, each pair splits at its first '=', a key
                // without '=' gets an empty value, and repeated keys merge into one set:
                // "a=1&a=2&b" gives a {1, 2} and b {""}.
                foreach (var pair in nameAndQuery[1].Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var keyValue = pair.Split(new[] { '=' }, 2);
                    if (!query.TryGetValue(keyValue[0], out var values))
                        query[keyValue[0]] = values = new HashSet<string>();
                    values.Add(keyValue.Length == 2 ? keyValue[1] : string.Empty);
                }
            }

            return new Urn(parts[1], nameAndQuery[0], query);
        }

        public override string ToString()
        {
            var query = string.Join("&", QueryParameters.SelectMany(p => p.Value.Select(v => p.Key + "=" + v)));
            // The scheme is always written in lowercase, so "URN:x:y" comes back as "urn:x:y"; a
            // key whose value set is empty writes nothing.
            return Scheme + ":" + NamespaceId + ":" + ResourceName + (query.Length == 0 ? string.Empty : "?" + query);
        }

        public override bool Equals(object obj) => obj is Urn other && ToString() == other.ToString();

        public override int GetHashCode() => ToString().GetHashCode();
    }
}
