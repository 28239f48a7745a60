/*
 * Parses, builds, compares and prints URNs of the form
 * urn:{namespace-id}:{namespace-specific-string}[?query]. FromString splits the text into three
 * parts: a namespace id, a resource name (everything after the namespace id up to an optional '?')
 * and a multi-valued query map. It passes them to the constructor, which normalizes the keys, and
 * ToString reverses the process. Equality and hashing use the namespace id, the resource name and
 * the query keys with their value sets, so query order does not affect Equals.
 */
namespace Autodesk.Forge.Dm.Client
{
    using Autodesk.Extensions;
    using Autodesk.Extensions.Comparison;

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Class to allow reading and creation of the forge Urns for consumption by the rest api.
    /// </summary>
    public sealed class ForgeDmUrn : IEquatable<ForgeDmUrn>
    {
        public static readonly string UNIFORM_RESOURCE_NAME = "urn";
        private const int MINIMUM_URN_PARTS = 3;

        public ForgeDmUrn(string namespaceId, string resourceName, IEnumerable<KeyValuePair<string, ISet<string>>> queryParams)
        {
            Check.IsNotNullOrWhitespace(namespaceId, nameof(namespaceId));
            Check.IsNotNullOrWhitespace(resourceName, nameof(resourceName));

            NamespaceId = namespaceId;
            ResourceName = resourceName;
            QueryParameters = new Dictionary<string, ISet<string>>();

            if (queryParams != null)
            {
                // Entries with a null, empty or whitespace key are dropped. Keys are trimmed, so '
                // a ' and 'a' collapse into one entry and the later one wins. The value set
                // reference is stored as given.
                foreach (var item in queryParams.Where(q => !string.IsNullOrWhiteSpace(q.Key)))
                {
                    QueryParameters[item.Key.Trim()] = item.Value;
                }
            }
        }

        public ForgeDmUrn(string namespaceId, string resourceName)
            : this(namespaceId, resourceName, null)
        {
        }

        /// <summary>
        /// Returns null for null, empty or whitespace input and throws InvalidUrnException for
        /// malformed text. Example: 'urn:ns:type:id?v=1&amp;v=2' yields namespace 'ns', resource
        /// 'type:id' and query v → {1, 2}.
        /// </summary>
        public static ForgeDmUrn FromString(string uri)
        {
            if (string.IsNullOrWhiteSpace(uri))
            {
                return null;
            }

            // urn:<namespace-id>:<namespace-specific-string>
            string[] quadparts = ParseUrnParts(uri);

            // parts[1] = type:id
            string[] parts = quadparts[1].Split('?');

            // parts[1] (type:id) will have two parts when we have query parameters set, otherwise there will be one part (just the type)
            bool hasQueryParams = parts.Length == 2;

            // ParseUrnParts allows at most one '?', so the split gives one or two pieces. A blank
            // resource before '?', as in 'urn:ns:?a=b', is rejected by the constructor's check
            // rather than by an InvalidUrnException.
            return new ForgeDmUrn(quadparts[0], parts[0], hasQueryParams ? ParseQueryParams(parts[1]) : null);
        }

        /// <summary>
        /// Catches only InvalidUrnException; failures raised by other checks, such as the
        /// constructor's, still propagate.
        /// </summary>
        public static ForgeDmUrn TryFromString(string uri)
        {
            try
            {
                return ForgeDmUrn.FromString(uri);
            }
            catch (InvalidUrnException)
            {
                return null;
            }
        }

        public string NamespaceId { get; }

        public string ResourceName { get; }

        public IDictionary<string, ISet<string>> QueryParameters { get; }

        public override string ToString()
        {
            /*
             * Full URN is "urn:{namespace-id}:{namespace-specific-string}" = urn:{namespace-id}:{resource-type}:{resource-id}[?key=value]
             */
            string forgeDmUrn = $"{UNIFORM_RESOURCE_NAME}:{NamespaceId}:{ResourceName}";

            if (QueryParameters.Count == 0)
            {
                return forgeDmUrn;
            }

            var stringBuilder = new StringBuilder(forgeDmUrn);

            bool first = true;
            // Each value in each set becomes its own key=value pair, so {v: {1, 2}} prints as
            // '?v=1&v=2'. A key whose set is empty prints nothing, and pair order follows the
            // enumeration of the dictionary and the sets.
            foreach (var queryParam in QueryParameters)
            {
                var hashSet = queryParam.Value;

                foreach (var item in hashSet)
                {
                    stringBuilder.AppendFormat("{0}{1}={2}", GetAppendedSymbol(first), queryParam.Key, item);

                    first = false;
                }
            }

            return stringBuilder.ToString();
        }

        private string GetAppendedSymbol(bool first)
        {
            return first ? "?" : "&";
        }

        public override bool Equals(object obj)
        {
            return ((obj is ForgeDmUrn urn) && Equals(urn));
        }

        /// <summary>
        /// Namespace id and resource name are compared ordinally and case-sensitively. The query
        /// maps must then have the same key count, the same keys and, for each key, the same values
        /// in any order.
        /// </summary>
        public bool Equals(ForgeDmUrn other)
        {
            if (other == null)
            {
                return false;
            }

            if (NamespaceId != other.NamespaceId)
            {
                return false;
            }

            if (ResourceName != other.ResourceName)
            {
                return false;
            }

            var otherQueryParams = other.QueryParameters;
            if (QueryParameters.Count != otherQueryParams.Count)
            {
                return false;
            }

            foreach (var queryParam in QueryParameters)
            {
                if (!otherQueryParams.ContainsKey(queryParam.Key))
                {
                    return false;
                }

                var ourHashSet = queryParam.Value;
                var otherHashSet = otherQueryParams[queryParam.Key];
                // A null set on this side skips the value comparison for that key.
                if (ourHashSet != null && !ourHashSet.SetEquals(otherHashSet))
                {
                    return false;
                }
            }

            return true;
        }

        public override int GetHashCode()
        {
            // Null parts hash as 1. The list holds the two name hashes and, for each key, the
            // value hashes followed by the key hash, all combined by HashCodeHelper.
            var hashCodes = new List<int> { NamespaceId?.GetHashCode() ?? 1, ResourceName?.GetHashCode() ?? 1 };

            foreach (var queryParams in this.QueryParameters)
            {
                if (queryParams.Value != null)
                {
                    hashCodes.AddRange(queryParams.Value.Select(x => x?.GetHashCode() ?? 1));
                }

                hashCodes.Add(queryParams.Key.GetHashCode());
            }

            return HashCodeHelper.GetHashCode(hashCodes.ToArray());
        }

        private static string[] ParseUrnParts(string urn)
        {
            Check.IsNotNullOrWhitespace(urn, nameof(urn));

            // Splitting on every ':' spreads a resource id or query value that contains ':' over
            // several parts, and the join below puts them back together.
            string[] parts = urn.Split(":");
            if (parts.Length < MINIMUM_URN_PARTS)
            {
                throw new InvalidUrnException($"Improper URN format for '{urn}'. The expected format of a URN is: 'urn:{{namespace-id}}:{{namespace-specific-string}}'. Typically the form of the '{{namespace-specific-string}}' is '{{resource-type}}:{{resource-id}}[?{{query.key}}={{query.value}}&{{query.key}}={{query.value}}...]'.");
            }

            // The 'urn' prefix is matched ignoring case but is not stored; ToString always writes
            // the lower-case constant.
            if (!UNIFORM_RESOURCE_NAME.Equals(parts[0], StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidUrnException($"Expected URN '{urn}' to start with '{UNIFORM_RESOURCE_NAME}'.");
            }

            if (string.IsNullOrWhiteSpace(parts[1]))
            {
                throw new InvalidUrnException($"URN '{urn}' is missing the namespace-id part.");
            }

            // Parts from index 2 onward are rejoined with ':', so for 'urn:ns:type:id' the
            // namespace-specific string is 'type:id'.
            string namespaceSpecific = (parts.Length > 2) ? string.Join(":", parts.Skip(2)) : parts[2];
            if (string.IsNullOrWhiteSpace(namespaceSpecific))
            {
                throw new InvalidUrnException($"URN '{urn}' is missing the namespace-specific-string part.");
            }

            if (namespaceSpecific.Count(c => c.Equals('?')) > 1)
            {
                throw new InvalidUrnException($"Found more than one question marks ('?') in the namespace-specific-string for '{urn}'.");
            }

            return new[] { parts[1].Trim(), namespaceSpecific };
        }

        private static IDictionary<string, ISet<string>> ParseQueryParams(string rawQueryString)
        {
            var queryParams = new Dictionary<string, ISet<string>>();
            // Each pair is split on the first '=' only, so 'a=b=c' gives key 'a' and value 'b=c'.
            var keyValuePairs = rawQueryString.Split('&').Select(q => q.Split(new char[1] { '=' }, 2));

            foreach (var value in keyValuePairs)
            {
                if (!string.IsNullOrWhiteSpace(value[0]))
                {
                    string key = value[0].Trim();
                    // Pairs with a blank key are skipped, a key with no '=' gets an empty-string
                    // value, and repeated keys accumulate into one set. For example,
                    // 'a=1&a=2&a=1&b' gives a → {1, 2} and b → {''}.
                    string item = value.Length > 1 ? value[1] : string.Empty;

                    if (queryParams.ContainsKey(key))
                    {
                        queryParams[key].Add(item);
                    }
                    else
                    {
                        queryParams.Add(key, new HashSet<string>() { item });
                    }
                }
            }

            return queryParams;
        }

        [Obsolete("Will be retired in future iterations when Storage.Client is updated.")]
        public Urn ToUrn() => Urn.FromString(this.ToString());
    }
}
