/*
 * Holds the reflected JSON:API mapping for one type. The two constructors match the two modes: a
 * static type string, or a property that carries the type for each instance. HasStaticType tells
 * the modes apart, and TypePropertyInfo stays null in static mode.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Autodesk.JsonApi.Serialization
{
    public class JsonApiTypeInfo
    {
	    public JsonApiTypeInfo(string type, PropertyInfo idPropertyInfo, Dictionary<string, PropertyInfo> relationships)
	    {
		    Type = type;
		    IdPropertyInfo = idPropertyInfo;
		    Relationships = relationships;
	    }

	    public JsonApiTypeInfo(PropertyInfo idPropertyInfo, PropertyInfo typePropertyInfo, Dictionary<string, PropertyInfo> relationships)
	    {
		    IdPropertyInfo = idPropertyInfo;
		    TypePropertyInfo = typePropertyInfo;
		    Relationships = relationships;
	    }

	    public string Type { get; }

	    /// <summary>
	    /// An empty string counts as no static type, so both EMPTY and the property-based infos
	    /// report false.
	    /// </summary>
	    public bool HasStaticType => !string.IsNullOrEmpty(Type);

	    public PropertyInfo IdPropertyInfo { get; }

	    public PropertyInfo TypePropertyInfo { get; }

	    public Dictionary<string, PropertyInfo> Relationships { get; }
    }
}
