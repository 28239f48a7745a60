using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Extensions
{
    /// <summary>
    /// Extends the Uri class to include ABus specific information like service, resource type, and resource id.
    /// </summary>
    [Obsolete("This class will be retired or replaced in a future iteration. Prefer string or System.Uri or a " +
              "related class that validates the ABus domain.")]
    public class ABusUrn : Urn
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ABusUrn"/> class.
        /// </summary>
        /// <param name="service">Name of the service to which identifies this ABus event in the ABus environment.</param>
        /// <param name="resourceType">Specifies the type of resource, e.g. foo, bar, base.</param>
        /// <param name="resourceId">The unique identifier of the resource.</param>
        /// <param name="queryParams">The query string parameters.</param>
        /// <remarks>http://www.iana.org/assignments/urn-namespaces/urn-namespaces.xhtml</remarks>
        public ABusUrn(string service, string resourceType, string resourceId,
            IEnumerable<KeyValuePair<string, ISet<string>>> queryParams) : this(service, resourceType + ":" + resourceId, queryParams)
        {
            Check.IsNotNullOrWhitespace(service, nameof(service));
            Check.IsNotNullOrWhitespace(resourceType, nameof(resourceType));
            Check.IsNotNullOrWhitespace(resourceId, nameof(resourceId));
        }

        protected ABusUrn(string service, string resourceName, IEnumerable<KeyValuePair<string, ISet<string>>> queryParams)
            : base(service, resourceName, queryParams)
        {
            Check.IsNotNullOrWhitespace(service, nameof(service));
            Check.IsNotNullOrWhitespace(resourceName, nameof(resourceName));
 
            var parseName = resourceName.Split(':');
            if (parseName.Length != 2)
                throw new MalformedUrnException("Improper URN format for '" + service + ":" + resourceName + "'. The expected format of a URN is: " +
                                                "'urn:{service-name}:{resource-type}:{resource-identifier}'. Typically the form of the " +
                                                "'{resource-identifier}' can be '{resource-id}[?{query.key}={query.value}&{query.key}={query.value}...]'.");
            ResourceType = parseName[0];
            if (string.IsNullOrWhiteSpace(ResourceType))
                throw new MalformedUrnException("URN '" + service + ":" + resourceName + "' is missing the resource-type part.");

            ResourceId = parseName[1];
            if (string.IsNullOrWhiteSpace(ResourceId))
                throw new MalformedUrnException("URN '" + service + ":" + resourceName + "' is missing the resource-identifier part.");
        }

        public ABusUrn(string service, string resourceType, string resourceId) : this(service, resourceType, resourceId, null)
        {}

        /// <summary>
        /// Constructs an ABusUrn from a string representation.
        /// </summary>
        /// <param name="uri">URI String to parse. The form must be like: 'urn:{service-name}:{resource-type}:{resource-identifier}'</param>
        /// <returns>ABusUrn constructed from the URN string</returns>
        public static ABusUrn FromString(string uri)
        {
            var urn = Urn.FromString(uri);
            return new ABusUrn(urn.NamespaceId, urn.ResourceName, urn.QueryParameters);
        }

        /// <summary>
        /// Static property of the query param name for setting the object version
        /// </summary>
        public static readonly string VERSION_PARAM = "version";

        /// <summary>
        /// Gets the version of the resource if it is versioned.
        /// </summary>
        /// <value>
        /// The version.
        /// </value>
        public string Version
        {
            get
            {
                ISet<string> val;

                if (QueryParameters.TryGetValue(VERSION_PARAM, out val) && val != null)
                    return val.FirstOrDefault();

                return null;
            }
            set
            {
                if (QueryParameters.ContainsKey(VERSION_PARAM))
                {
                    QueryParameters[VERSION_PARAM].Clear();
                    QueryParameters[VERSION_PARAM].Add(value);
                }
                else
                {
                    QueryParameters.Add(VERSION_PARAM, new HashSet<string>(new List<string> {value}));
                }
            }
        }

        /// <summary>
        /// Gets the identifier of the service.
        /// </summary>
        /// <value>
        /// The service identifier.
        /// </value>
        public string ServiceId => NamespaceId;

        /// <summary>
        /// Gets the type of the resource.
        /// </summary>
        /// <value>
        /// The type of the resource.
        /// </value>
        public string ResourceType { get; }

        /// <summary>
        /// Gets the resource identifier.
        /// </summary>
        /// <value>
        /// The resource identifier.
        /// </value>
        public string ResourceId { get; }

    }
}
