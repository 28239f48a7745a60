/*
 * Serializes an ApiDocument as one JSON object through the given JsonWriter, working top-down:
 * WriteDocument emits jsonapi, meta, links, data, included and errors, while WriteData serves both
 * primary data and relationship linkage. WriteString and WriteObject skip null values, so a null
 * model property yields no member at all. The JsonWriter is only written to and is never flushed
 * or closed here, so the caller keeps ownership of it. WriteResource is public and can also write
 * a lone resource wherever the writer expects a value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.JsonApi.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Autodesk.JsonApi.Serialization
{
    /// <summary>
    /// This class writes an ApiDocument to a JsonWriter using the JsonApi spec; the counterpart of <see cref="JsonApiReader"/>.
    /// </summary>
    public class JsonApiWriter
    {
        private readonly JsonWriter writer;

        public JsonApiWriter(JsonWriter writer)
        {
            // The writer is not checked for null; a null writer throws on the first write.
            this.writer = writer;
        }

        public void WriteDocument(ApiDocument document)
        {
            writer.WriteStartObject();
            // The jsonapi member appears only when set, and it becomes {} if both its version and
            // its meta are null.
            if (document.JsonApi != null)
            {
                writer.WritePropertyName("jsonapi");
                writer.WriteStartObject();
                WriteString("version", document.JsonApi.Version);
                WriteObject("meta", document.JsonApi.Metadata);
                writer.WriteEndObject();
            }
            WriteObject("meta", document.Metadata);
            WriteLinks(document.Links);
            // A null Resources writes no data member at all, whereas an empty non-collection
            // writes "data": null.
            if (document.Resources != null)
            {
                WriteData(document.Resources, document.IsCollection, WriteResource);
            }
            // Included is dropped when null or empty, but Errors below is written as [] when it is
            // empty and not null.
            if (document.Included != null && document.Included.Any())
            {
                writer.WritePropertyName("included");
                writer.WriteStartArray();
                foreach (ApiResource resource in document.Included)
                {
                    WriteResource(resource);
                }
                writer.WriteEndArray();
            }
            if (document.Errors != null)
            {
                writer.WritePropertyName("errors");
                writer.WriteStartArray();
                foreach (Error error in document.Errors)
                {
                    WriteError(error);
                }
                writer.WriteEndArray();
            }
            writer.WriteEndObject();
        }

        public void WriteResource(ApiResource resource)
        {
            writer.WriteStartObject();
            WriteString("type", resource.Type);
            WriteString("id", resource.Id);
            // Attributes and relationships are skipped when empty, unlike meta, which WriteObject
            // writes even as {}.
            if (resource.Attributes != null && resource.Attributes.Count > 0)
            {
                WriteObject("attributes", resource.Attributes);
            }
            if (resource.Relationships != null && resource.Relationships.Count > 0)
            {
                writer.WritePropertyName("relationships");
                writer.WriteStartObject();
                // Relationship names are written as the dictionary keys, in the dictionary's
                // enumeration order.
                foreach (KeyValuePair<string, ApiRelationship> relationship in resource.Relationships)
                {
                    writer.WritePropertyName(relationship.Key);
                    WriteRelationship(relationship.Value);
                }
                writer.WriteEndObject();
            }
            // Links and meta follow the relationships, so type and id stay first in each resource
            // object.
            WriteLinks(resource.Links);
            WriteObject("meta", resource.Metadata);
            writer.WriteEndObject();
        }

        private void WriteRelationship(ApiRelationship relationship)
        {
            // A relationship with no links, meta or data is written as {}.
            writer.WriteStartObject();
            WriteLinks(relationship.Links);
            WriteObject("meta", relationship.Metadata);
            if (relationship.Data != null)
            {
                WriteData(relationship.Data, relationship.IsCollection, WriteResourceIdentifier);
            }
            writer.WriteEndObject();
        }

        /// <summary>
        /// Writes primary data or a linkage: an array when it is a collection, else its single item or null.
        /// </summary>
        private void WriteData<T>(IEnumerable<T> items, bool isCollection, Action<T> writeItem) where T : class
        {
            writer.WritePropertyName("data");
            // A collection always yields an array, which is [] when empty.
            if (isCollection)
            {
                writer.WriteStartArray();
                foreach (T item in items)
                {
                    writeItem(item);
                }
                writer.WriteEndArray();
            }
            else
            {
                // Only the first item is used; with IsCollection false, a Resources list of two
                // items writes just the first.
                T item = items.FirstOrDefault();
                if (item == null)
                {
                    writer.WriteNull();
                }
                else
                {
                    writeItem(item);
                }
            }
        }

        private void WriteResourceIdentifier(ApiResourceIdentifier identifier)
        {
            // Linkage carries only type, id and meta, never attributes or relationships.
            writer.WriteStartObject();
            WriteString("type", identifier.Type);
            WriteString("id", identifier.Id);
            WriteObject("meta", identifier.Metadata);
            writer.WriteEndObject();
        }

        private void WriteLinks(IDictionary<string, Link> links)
        {
            // Null or empty links add no links member.
            if (links == null || links.Count == 0)
            {
                return;
            }
            writer.WritePropertyName("links");
            writer.WriteStartObject();
            foreach (KeyValuePair<string, Link> link in links)
            {
                writer.WritePropertyName(link.Key);
                // Without metadata, a link is a bare string, and a null Href writes the member as
                // null; with metadata, it becomes an object whose href may be absent.
                if (link.Value.Metadata == null)
                {
                    writer.WriteValue(link.Value.Href?.ToString());
                }
                else
                {
                    writer.WriteStartObject();
                    WriteString("href", link.Value.Href?.ToString());
                    WriteObject("meta", link.Value.Metadata);
                    writer.WriteEndObject();
                }
            }
            writer.WriteEndObject();
        }

        private void WriteError(Error error)
        {
            writer.WriteStartObject();
            WriteString("id", error.Id);
            // The status is written as text, exactly as HttpStatusCode holds it.
            WriteString("status", error.HttpStatusCode);
            WriteString("code", error.ErrorCode);
            WriteString("title", error.Title);
            WriteString("detail", error.Detail);
            if (error.AboutLink != null)
            {
                writer.WritePropertyName("links");
                writer.WriteStartObject();
                WriteString("about", error.AboutLink.ToString());
                writer.WriteEndObject();
            }
            // A Source with both fields null still writes "source": {}.
            if (error.Source != null)
            {
                writer.WritePropertyName("source");
                writer.WriteStartObject();
                WriteString("pointer", error.Source.Pointer);
                WriteString("parameter", error.Source.Parameter);
                writer.WriteEndObject();
            }
            WriteObject("meta", error.Metadata);
            writer.WriteEndObject();
        }

        private void WriteString(string name, string value)
        {
            // A null value skips the member entirely; an empty string is still written as "".
            if (value != null)
            {
                writer.WritePropertyName(name);
                writer.WriteValue(value);
            }
        }

        private void WriteObject(string name, JToken value)
        {
            if (value != null)
            {
                writer.WritePropertyName(name);
                // WriteTo copies the token as it is, so an empty JObject becomes {}.
                value.WriteTo(writer);
            }
        }
    }
}
