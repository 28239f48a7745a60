using Autodesk.DesktopConnector.API.Proxies;

namespace Autodesk.DesktopConnector.API
{
    /// <summary>
    /// A class that represents a server object id for an item
    /// </summary>
    public class ServerId
    {
        /// <summary>
        /// A simple constructor that sets all properties
        /// </summary>
        /// <param name="collectionId">The collection id</param>
        /// <param name="spaceId">The space id</param>
        /// <param name="id">The object id</param>
        /// <param name="wipUrn">The object wip urn</param>
        public ServerId(string collectionId, string spaceId, string id, string wipUrn)
        {
            CollectionId = collectionId;
            SpaceId = spaceId;
            Id = id;
            WipUrn = wipUrn;
        }

        /// <summary>
        /// The collection id
        /// </summary>
        public string CollectionId { get; private set; }

        /// <summary>
        /// The space id
        /// </summary>
        public string SpaceId { get; private set; }

        /// <summary>
        /// The object id
        /// </summary>
        public string Id { get; private set; }

        /// <summary>
        /// The object wip urn
        /// </summary>
        public string WipUrn { get; private set; }

        /// <summary>
        /// Helper method that returns a new instance of the proxy type associated with this type.
        /// </summary>
        internal Proxies.ServerId ToProxy()
        {
            return new Proxies.ServerId {CollectionId = CollectionId, SpaceId = SpaceId, Id = Id, WipUrn = WipUrn};
        }
    }
}
