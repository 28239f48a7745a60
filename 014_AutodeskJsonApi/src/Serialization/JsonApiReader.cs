/*
 * Parses a JSON:API document by hand from a forward-only Newtonsoft JsonReader, choosing what to
 * do from each token and property name. ReadJsonApi finds the top-level object, and ReadDocument
 * sends the meta, links, data, included, jsonapi and errors members to their own readers. Those
 * readers use ParseResource, ReadRelationships and ReadLink for nested objects. All methods share
 * one reader position: each helper expects a particular token on entry and leaves the reader on
 * the last token it consumed, so the caller's next Read moves on. ReadResource and ReadResources
 * are public entry points for a single resource and for relationship data.
 */
using System;
using System.Collections.Generic;
using Autodesk.Extensions.Comparison;
using Autodesk.JsonApi.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Autodesk.JsonApi.Serialization
{
    /// <summary>
    /// This class allows a JsonReader to be converted to a ApiDocument using the JsonApi spec.
    /// </summary>
    public class JsonApiReader : IDisposable
    {
        /// <summary>
        /// The shared cursor that every method advances; its current token is the only state passed
        /// between the helpers.
        /// </summary>
        private readonly JsonReader reader;

        /// <summary>
        /// Dispose closes this reader, so disposing the JsonApiReader also ends the caller's
        /// JsonReader.
        /// </summary>
        public JsonApiReader(JsonReader reader)
        {
            this.reader = reader;
        }

        /// <summary>
        /// Returns the document once the input ends or an EndObject follows it; any other token
        /// after the document, or empty input, throws.
        /// </summary>
        public ApiDocument ReadJsonApi()
        {
            ApiDocument document = null;
            // A fresh reader sits on None, while a reader handed over mid-stream, as by a
            // JsonConverter, already sits on StartObject and must not be advanced.
            if (reader.TokenType == JsonToken.None)
            {
                reader.Read();
            }
            do
            {
                switch (reader.TokenType)
                {
                    case JsonToken.StartObject:
                        document = ReadDocument();
                        break;
                    case JsonToken.EndObject:
                        return document;
                    default:
                        throw reader.GetJsonParseException();
                }
            } while (reader.Read());
            return document;
        }

        /// <summary>
        /// Entered on the document's StartObject and returns on its matching EndObject; if the
        /// tokens run out first, it throws.
        /// </summary>
        private ApiDocument ReadDocument()
        {
            var document = new ApiDocument();
            while (reader.Read())
            {
                JsonToken tokenType = reader.TokenType;
                switch (tokenType)
                {
                    case JsonToken.PropertyName:
                        string propertyName = reader.GetStringValue("Property \"meta\", \"links\", \"data\", \"include\", \"jsonapi\" or \"errors\" not found");

                        // Member names match case-insensitively, so "Data" goes to ReadData; any
                        // other member, including an unknown extension, throws.
                        switch (propertyName.ToLowerInvariant())
                        {
                            case "meta":
                                // meta moves to its value here because ReadMeta reads from the
                                // current token, while the other member readers advance on their
                                // own.
                                reader.Read();
                                ReadMeta(document);
                                break;
                            case "links":
                                ReadLinks(document);
                                break;
                            case "data":
                                ReadData(document);
                                break;
                            case "included":
                                ReadIncluded(document);
                                break;
                            case "jsonapi":
                                document.JsonApi = ReadJsonApiObject();
                                break;
                            case "errors":
                                ReadErrors(document);
                                break;
                            default:
                                throw reader.GetJsonApiParseException(propertyName);
                        }
                        break;
                    case JsonToken.EndObject:
                        return document;
                    default:
                        throw reader.GetJsonParseException();
                }
            }
            throw reader.GetJsonParseException();
        }

        /// <summary>
        /// Entered on the jsonapi member name; the first Read moves onto StartObject. An
        /// unrecognized member's value is not consumed, so that value token reaches the default
        /// branch and throws.
        /// </summary>
        private Model.JsonApi ReadJsonApiObject()
        {
            var jsonApi = new Model.JsonApi();
            reader.Read(); // Read StartObject

            while (reader.Read())
            {
                JsonToken tokenType = reader.TokenType;
                switch (tokenType)
                {
                    case JsonToken.PropertyName:
                        var name = reader.GetStringValue("Property \"version\" or \"meta\" not found");
                        switch (name.ToLowerInvariant())
                        {
                            case "version":
                                reader.Read();
                                jsonApi.Version = reader.GetStringValue("Version not specified");
                                break;
                            case "meta":
                                reader.Read();
                                // The cast assumes meta is an object; a string, number or null
                                // value throws InvalidCastException.
                                jsonApi.Metadata = (JObject)JToken.ReadFrom(reader);
                                break;
                        }
                        break;
                    case JsonToken.EndObject:
                        return jsonApi;
                    default:
                        throw reader.GetJsonParseException();
                }
            }
            throw reader.GetJsonParseException();
        }

        /// <summary>
        /// Expects the reader on meta's value; ReadFrom consumes the whole object and leaves the
        /// reader on its EndObject.
        /// </summary>
        private void ReadMeta(ApiDocument document)
        {
            document.Metadata = (JObject)JToken.ReadFrom(reader);
        }

        /// <summary>
        /// Entered on the data member name and accepts a single object, an array of objects, or
        /// null. For example, [{..},{..}] gives two resources with IsCollection true, {..} gives
        /// one with IsCollection false, and a top-level null returns with an empty list. A null
        /// inside an array throws.
        /// </summary>
        private void ReadData(ApiDocument document)
        {
            var apiResources = new List<ApiResource>();
            // The list is attached before parsing, so the document always has a list, possibly
            // empty, even when data is null or empty.
            document.Resources = apiResources;
            ApiResource apiResource = null;

            document.IsCollection = false;
            while (reader.Read())
            {
                switch (reader.TokenType)
                {
                    case JsonToken.StartArray:
                        document.IsCollection = true;
                        break;
                    case JsonToken.EndArray:
                        if (document.IsCollection)
                        {
                            return;
                        }
                        // An EndArray without a preceding StartArray is malformed input.
                        throw reader.GetJsonParseException();
                    case JsonToken.Null:
                        if (!document.IsCollection)
                        {
                            return;
                        }
                        throw new InvalidOperationException($"{reader.GetReaderPositionInformation()}:'null' items are not allowed in a collection");
                    default:
                        // Every other token belongs to a resource object; AddResource returns true
                        // once a lone resource has closed.
                        if (AddResource(ref apiResource, apiResources, document.IsCollection))
                        {
                            return;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Passes the current token to ParseResource, which returns false only on a resource's
        /// EndObject. The finished resource is then stored, and true is returned only outside a
        /// collection, which tells the caller to stop reading.
        /// </summary>
        private bool AddResource(ref ApiResource apiResource, List<ApiResource> data, bool isCollection)
        {
            if (!ParseResource(ref apiResource))
            {
                if (apiResource != null)
                {
                    data.Add(apiResource);
                }
                if (!isCollection)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Handles included as an array: StartArray is skipped, EndArray ends reading, and each
        /// resource is appended when its object closes.
        /// </summary>
        private void ReadIncluded(ApiDocument document)
        {
            var apiResources = new List<ApiResource>();
            document.Included = apiResources;
            ApiResource apiResource = null;
            while (reader.Read())
            {
                JsonToken tokenType = reader.TokenType;
                if (tokenType != JsonToken.StartArray)
                {
                    if (tokenType == JsonToken.EndArray)
                    {
                        return;
                    }
                    if (!ParseResource(ref apiResource) && apiResource != null)
                    {
                        apiResources.Add(apiResource);
                    }
                }
            }
        }

        /// <summary>
        /// Same single, array and null handling as ReadData, but fills relationship.Data and
        /// IsCollection; entered on a relationship's data member name.
        /// </summary>
        public void ReadResources(ApiRelationship relationship)
        {
            var apiResources = new List<ApiResource>();
            relationship.Data = apiResources;
            ApiResource apiResource = null;
            relationship.IsCollection = false;
            while (reader.Read())
            {
                switch (reader.TokenType)
                {
                    case JsonToken.StartArray:
                        relationship.IsCollection = true;
                        break;
                    case JsonToken.EndArray:
                        if (relationship.IsCollection)
                        {
                            return;
                        }
                        throw reader.GetJsonParseException();
                    case JsonToken.Null:
                        if (!relationship.IsCollection)
                        {
                            return;
                        }
                        throw new InvalidOperationException($"{reader.GetReaderPositionInformation()}:'null' items are not allowed in a collection");
                    default:
                        if (AddResource(ref apiResource, apiResources, relationship.IsCollection))
                        {
                            return;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Calls Read before each token, so the reader must sit just before the resource's
        /// StartObject. It returns at the resource's EndObject and throws if the input ends before
        /// that.
        /// </summary>
        public ApiResource ReadResource()
        {
            ApiResource apiResource = null;
            while (reader.Read())
            {
                if (!ParseResource(ref apiResource))
                {
                    return apiResource;
                }
            }
            throw new InvalidOperationException($"{reader.GetReaderPositionInformation()}: Bad data in ReadResource");
        }

        /// <summary>
        /// Handles one token of a resource object and reports whether the resource is still open.
        /// StartObject starts a new instance, each known member reads its value, and EndObject
        /// returns false. Nested attributes, meta, links and relationships are consumed whole, so
        /// the EndObject seen here is always the resource's own.
        /// </summary>
        private bool ParseResource(ref ApiResource apiResource)
        {
            JsonToken tokenType = reader.TokenType;
            switch (tokenType)
            {
                case JsonToken.StartObject:
                    apiResource = new ApiResource();
                    break;
                case JsonToken.EndObject:
                    return false;
                case JsonToken.PropertyName:

                    var stringValue = reader.GetStringValue("Property is missing");

                    // Member names match case-insensitively; an unknown member throws.
                    switch (stringValue.ToLowerInvariant())
                    {
                        case "id":
                            reader.Read();
                            apiResource.Id = reader.GetStringValue("Value for \"id\" not found");
                            break;
                        case "type":
                            reader.Read();
                            apiResource.Type = reader.GetStringValue("Value for \"type\" not found");
                            break;
                        case "attributes":
                            reader.Read();
                            apiResource.Attributes = (JObject)JToken.ReadFrom(reader);
                            break;
                        case "links":
                            // ReadLinks and ReadRelationships step from the member name onto their
                            // own StartObject, so no Read comes before them.
                            apiResource.Links = ReadLinks();
                            break;
                        case "relationships":
                            apiResource.Relationships = ReadRelationships();
                            break;
                        case "meta":
                            reader.Read();
                            apiResource.Metadata = (JObject)JToken.ReadFrom(reader);
                            break;
                        default:
                            throw reader.GetJsonApiParseException(stringValue);
                    }
                    break;
                default:
                    throw reader.GetJsonParseException();
            }
            return true;
        }

        /// <summary>
        /// Builds a map from relationship name to its parsed object; a duplicate name makes
        /// Dictionary.Add throw ArgumentException.
        /// </summary>
        private IDictionary<string, ApiRelationship> ReadRelationships()
        {
            var relationships = new Dictionary<string, ApiRelationship>();
            reader.Read(); // Read StartObject

            while (reader.Read())
            {
                switch (reader.TokenType)
                {
                    case JsonToken.PropertyName:
                        var name = reader.GetStringValue("Property is missing");
                        // Moves onto the relationship's StartObject; ReadRelationship's loop then
                        // reads from the first member onward.
                        reader.Read();
                        relationships.Add(name, ReadRelationship());
                        break;

                    case JsonToken.EndObject:
                        return relationships;

                    default:
                        throw reader.GetJsonParseException();
                }
            }

            throw reader.GetJsonParseException();
        }

        /// <summary>
        /// Reads the members of one relationship object until its EndObject. data goes to
        /// ReadResources, so a relationship can hold one identifier, an array of them, or null.
        /// </summary>
        private ApiRelationship ReadRelationship()
        {
            var apiRelationship = new ApiRelationship();
            while (reader.Read())
            {
                switch (reader.TokenType)
                {
                    case JsonToken.PropertyName:
                        string stringValue = reader.GetStringValue("Property \"links\", \"meta\" or \"data\" not found");
                        switch (stringValue.ToLowerInvariant())
                        {
                            case "links":
                                apiRelationship.Links = ReadLinks();
                                break;
                            case "meta":
                                reader.Read();
                                apiRelationship.Metadata = (JObject)JToken.ReadFrom(reader);
                                break;
                            case "data":
                                ReadResources(apiRelationship);
                                break;
                            default:
                                throw reader.GetJsonApiParseException(stringValue);
                        }
                        break;

                    case JsonToken.EndObject:
                        return apiRelationship;

                    default:
                        throw reader.GetJsonParseException();
                }
            }

            throw new InvalidOperationException(reader.GetReaderPositionInformation() + ": Unknown position \"ReadRelationship\"");
        }


        /// <summary>
        /// Same loop as the parameterless ReadLinks, but assigns the map to the document only when
        /// the links object closes.
        /// </summary>
        private void ReadLinks(ApiDocument document)
        {
            var links = new Dictionary<string, Link>();
            reader.Read(); // Read StartObject

            while (reader.Read())
            {
                switch (reader.TokenType)
                {
                    case JsonToken.PropertyName:
                        var name = reader.GetStringValue("Property is missing");
                        reader.Read();
                        links.Add(name, ReadLink());
                        break;

                    case JsonToken.EndObject:
                        document.Links = links;
                        return;

                    default:
                        throw reader.GetJsonParseException();
                }
            }
            throw reader.GetJsonParseException();
        }
        /// <summary>
        /// Entered on the links member name; the first Read moves to StartObject, and each name and
        /// value pair becomes a Link. A duplicate name throws from Dictionary.Add.
        /// </summary>
        private IDictionary<string, Link> ReadLinks()
        {
            var links = new Dictionary<string, Link>();
            reader.Read(); // Read StartObject

            while (reader.Read())
            {
                switch (reader.TokenType)
                {
                    case JsonToken.PropertyName:
                        var name = reader.GetStringValue("Property is missing");
                        reader.Read();
                        links.Add(name, ReadLink());
                        break;

                    case JsonToken.EndObject:
                        return links;

                    default:
                        throw reader.GetJsonParseException();
                }
            }
            throw reader.GetJsonParseException();
        }


        /// <summary>
        /// Accepts both link forms, a bare href string or an object with href and meta. Expects the
        /// reader on the value token and leaves it on that value's last token.
        /// </summary>
        private Link ReadLink()
        {
            var link = new Link();
            if (reader.TokenType == JsonToken.String)
            {
                string href = reader.GetStringValue("Property has no value");
                // An empty or whitespace string leaves Href null instead of failing, but a
                // relative string such as "/users/1" makes the Uri constructor throw
                // UriFormatException.
                if (!string.IsNullOrWhiteSpace(href))
                {
                    link.Href = new Uri(href, UriKind.Absolute);
                }
                return link;
            }

            // Object form: move from StartObject onto the first member name.
            reader.Read(); // read into the object

            do // typically two elements "href" and some possible "meta" property
            {
                string name = reader.GetStringValue("Property \"href\" or \"meta\" not found");
                switch (name.ToLowerInvariant())
                {
                    case "href":
                        reader.Read(); // Advance to value
                        string href = reader.GetStringValue("Property \"href\" has no value");
                        // Unlike the string form, an empty href here still reaches the Uri
                        // constructor, which throws UriFormatException.
                        link.Href = new Uri(href ?? string.Empty, UriKind.Absolute);
                        break;
                    case "meta":
                        reader.Read(); // Advance to value
                        link.Metadata = (JObject)JToken.ReadFrom(reader);
                        break;
                    default:
                        throw reader.GetJsonApiParseException(name);
                }
                // Step past the value to the next member name or to the EndObject that ends the
                // loop.
                reader.Read();
            } while (reader.TokenType != JsonToken.EndObject);

            return link;
        }

        /// <summary>
        /// Entered on the errors member name and collects each error object until the array closes.
        /// Tokens other than StartArray, EndArray and StartObject are ignored. Errors is assigned
        /// to the document only when EndArray is reached.
        /// </summary>
        private void ReadErrors(ApiDocument document)
        {
            var errors = new List<Error>();

            while (reader.Read())
            {
                switch (reader.TokenType)
                {
                    case JsonToken.StartArray:
                        errors = new List<Error>();
                        break;
                    case JsonToken.EndArray:
                        document.Errors = errors;
                        return;
                    case JsonToken.StartObject:
                        var error = ReadError();
                        errors.Add(error);
                        break;
                }
            }
        }

        /// <summary>
        /// Called with the reader already on the error's StartObject, so the first Read lands on
        /// the first member name. Unknown members are skipped rather than rejected.
        /// </summary>
        private Error ReadError()
        {
            var error = new Error();
            reader.Read(); // Read StartObject

            do // typically several elements depending on the specifics of the error
            {
                string propertyName = reader.GetStringValue("Property \"id\", \"status\", \"code\", \"title\", \"detail\", \"links\" or \"meta\" is missing");
                switch (propertyName.ToLowerInvariant())
                {
                    case "id":
                        reader.Read();  // Advance to value
                        // Value?.ToString accepts any scalar token, so a numeric status of 404
                        // becomes "404", and a null value leaves the field null.
                        error.Id = reader.Value?.ToString();
                        break;
                    case "status":
                        reader.Read();  // Advance to value
                        error.HttpStatusCode = reader.Value?.ToString();
                        break;
                    case "code":
                        reader.Read();  // Advance to value
                        error.ErrorCode = reader.Value?.ToString();
                        break;
                    case "title":
                        reader.Read();  // Advance to value
                        error.Title = reader.Value?.ToString();
                        break;
                    case "detail":
                        reader.Read();  // Advance to value
                        error.Detail = reader.Value?.ToString();
                        break;
                    case "links":
                        reader.Read();  // Advance to value
                        if (reader.TokenType == JsonToken.Null) break;

                        // The links object is buffered into a JObject, and only its about entry is
                        // kept; other link names are dropped.
                        var errorLink = JsonSerializer.CreateDefault().Deserialize<JObject>(reader);
                        var aboutLinkAsToken = errorLink?["about"];
                        if (aboutLinkAsToken.IsNotNull())
                        {
                            error.AboutLink = new Uri(aboutLinkAsToken?.ToString() ?? string.Empty, UriKind.Absolute);
                        }
                        break;
                    case "source":
                        reader.Read();
                        // A null source is tolerated, and ReadErrorSource returns null when
                        // neither pointer nor parameter is set, leaving Source unset.
                        if (reader.TokenType == JsonToken.Null) break;

                        var errorSource = ReadErrorSource();
                        if (errorSource == null) break;

                        error.Source = errorSource;
                        break;
                    case "meta":
                        reader.Read(); // Advance to value
                        if (reader.TokenType == JsonToken.Null) break;

                        error.Metadata = (JObject)JToken.ReadFrom(reader);
                        break;
                    default:
                        // Skip value for unknown members
                        reader.Read();
                        break;
                }
                // Move past the value to the next member name or to the error's EndObject.
                reader.Read();
            } while (reader.TokenType != JsonToken.EndObject);
            return error;
        }

        /// <summary>
        /// Entered on the source's StartObject, so the first Read lands on the first member name.
        /// Unlike ReadError, an unknown member throws. Returns null unless pointer or parameter
        /// ended up non-null.
        /// </summary>
        private ErrorSource ReadErrorSource()
        {
            var errorSource = new ErrorSource();
            reader.Read(); // Read StartObject

            do // typically one or two elements depending on the specifics of the error
            {
                string propertyName = reader.GetStringValue("Property \"pointer\" or \"parameter\" are missing");

                switch (propertyName.ToLowerInvariant())
                {
                    case "pointer":
                        reader.Read(); // Advance to value
                        errorSource.Pointer = reader.GetStringValue("Property \"pointer\" has no value");
                        break;
                    case "parameter":
                        reader.Read(); // Advance to value
                        errorSource.Parameter = reader.GetStringValue("Property \"parameter\" has no value");
                        break;
                    default:
                        throw reader.GetJsonApiParseException(propertyName);
                }
                reader.Read();
            } while (reader.TokenType != JsonToken.EndObject);

            if (errorSource.Pointer != null || errorSource.Parameter != null) return errorSource;

            return null;
        }

        /// <summary>
        /// We must abide by per the IDispose interface rules
        /// </summary>
        public void Dispose()
        {
            // Closes the JsonReader passed to the constructor, so callers must not read from it
            // afterwards.
            reader.Close();
        }
    }
}
