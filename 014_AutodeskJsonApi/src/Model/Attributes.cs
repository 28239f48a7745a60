using System;

namespace Autodesk.JsonApi.Model
{
    /// <summary>
    /// Marks a class that <see cref="Serialization.JsonApiConvert"/> maps to an <see cref="ApiResource"/>;
    /// <see cref="Type"/> is its static resource type unless a property carries <see cref="JsonApiTypeAttribute"/>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class JsonApiResourceAttribute : Attribute
    {
        public JsonApiResourceAttribute()
        {
        }

        public JsonApiResourceAttribute(string type)
        {
            Type = type;
        }

        public string Type { get; set; }
    }

    /// <summary>
    /// Marks the property holding the resource id.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class JsonApiIdAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks the property holding the resource type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class JsonApiTypeAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks a property of resource identifiers that is the relationship <see cref="Name"/>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class JsonApiRelationshipIdentifierAttribute : Attribute
    {
        public JsonApiRelationshipIdentifierAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
