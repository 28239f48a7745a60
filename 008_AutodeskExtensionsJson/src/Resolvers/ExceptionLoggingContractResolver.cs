/*
 * Contract resolver for writing exceptions and related objects to JSON logs. CreateProperties adds
 * a computed EType property holding each exception's runtime type name and removes the duplicate
 * InnerException from aggregates. CreateProperty hides members that are unsuitable or noisy in a
 * log: reflection handles, tasks, remoting objects, disposables, pointers and stack traces. It
 * also drops empty collections at write time.
 */
namespace Autodesk.Extensions.Json.Resolvers
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net.Http;
    using System.Reflection;
    using System.Threading.Tasks;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Serialization;

    /* Allows Json serialization of exceptions and inner exceptions for logging purposes.
     */
    public class ExceptionLoggingContractResolver : DefaultContractResolver
    {
        /// <summary>
        /// JSON name of the computed type-name property.
        /// </summary>
        public static readonly string ExceptionType = "EType";

        public ExceptionLoggingContractResolver()
            : base()
        {
            // Exceptions implement ISerializable; ignoring that interface makes them serialize
            // through their public properties like ordinary objects.
            this.IgnoreSerializableInterface = true;
        }

        protected override IList<JsonProperty> CreateProperties(Type type, MemberSerialization memberSerialization)
        {
            var properties = base.CreateProperties(type, memberSerialization);

            //Exceptions get an extra computed property holding the full name of their concrete type.
            if (typeof(Exception).IsAssignableFrom(type))
            {
                //Make sure not to add it twice.
                if (!properties.Any(x => x.PropertyName == ExceptionType))
                {
                    // Index 0 puts EType first in the written object; TypeNameProvider reads the
                    // runtime type, so a derived exception reports its own name, e.g.
                    // System.ArgumentNullException.
                    properties.Insert(0, new JsonProperty()
                    {
                        DeclaringType = type,
                        PropertyType = typeof(string),
                        ValueProvider = new TypeNameProvider(),
                        PropertyName = ExceptionType,
                        UnderlyingName = ExceptionType,
                        ShouldSerialize = x => true,
                        Readable = true,
                    });
                }
            }

            //Special Case - Remove the InnerException property for aggregates
            if (typeof(AggregateException).IsAssignableFrom(type))
            {
                // AggregateException.InnerException is the first entry of InnerExceptions, which
                // is still written, so keeping both would log it twice; Single expects exactly one
                // such property.
                properties.Remove(properties.Single(x => x.PropertyName == "InnerException"));
            }

            return properties;
        }

        /* Determine whether we want to serialize each property or not. */
        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            Check.IsNotNull(member, nameof(member));
            var prop = base.CreateProperty(member, memberSerialization);

            //No MemberInfo's
            if (typeof(MemberInfo).IsAssignableFrom(prop.PropertyType))
            {
                // Covers Exception.TargetSite, whose type is MethodBase.
                prop.ShouldSerialize = o => false;
            }

            //No "Task"s
            if (typeof(Task).IsAssignableFrom(prop.PropertyType))
            {
                prop.ShouldSerialize = o => false;
            }

            //No "MarshalByRefObject"s
            if (typeof(MarshalByRefObject).IsAssignableFrom(prop.PropertyType))
            {
                prop.ShouldSerialize = o => false;
            }

            //No "IDisposables", except http response messages
            if (typeof(IDisposable).IsAssignableFrom(prop.PropertyType) && !typeof(HttpResponseMessage).IsAssignableFrom(prop.PropertyType))
            {
                // HttpResponseMessage is exempt and is written, while other disposable members are
                // skipped.
                prop.ShouldSerialize = o => false;
            }

            //Special case for HttpResponseMessage: skip IsSuccessStatusCode and Version
            if (typeof(HttpResponseMessage).IsAssignableFrom(member.DeclaringType))
            {
                if (prop.PropertyName == nameof(HttpResponseMessage.IsSuccessStatusCode) || prop.PropertyName == nameof(HttpResponseMessage.Version))
                {
                    prop.ShouldSerialize = o => false;
                }
            }

            //Nothing of type IntPtr
            if (typeof(IntPtr).IsAssignableFrom(prop.PropertyType))
            {
                // IntPtr is a struct, so only properties typed exactly IntPtr match.
                prop.ShouldSerialize = o => false;
            }

            //No StackTrace's
            if (prop.PropertyName == nameof(Exception.StackTrace) && typeof(Exception).IsAssignableFrom(member.DeclaringType))
            {
                prop.ShouldSerialize = o => false;
            }

            //Empty collections are not serialized
            if (typeof(ICollection).IsAssignableFrom(prop.PropertyType))
            {
                // Runs last, so for a collection-typed property it replaces any false set above,
                // and it is evaluated per object while writing. Example: an empty Exception.Data,
                // an IDictionary and so an ICollection, is omitted; a null value or one with
                // entries is passed on to the writer.
                prop.ShouldSerialize = (obj) =>
                {
                    if (prop.ValueProvider == null)
                        return true;

                    if (prop.ValueProvider.GetValue(obj) is not ICollection collectionProperty)
                        return true;

                    return collectionProperty.Count != 0;
                };
            }

            return prop;
        }

        /// <summary>
        /// Value provider for the EType property: it reads the target's runtime type full name, and
        /// writing through it throws NotSupportedException.
        /// </summary>
        internal class TypeNameProvider : IValueProvider
        {
            public void SetValue(object target, object? value)
            {
                throw new NotSupportedException();
            }

            public object? GetValue(object target)
            {
                var type = target.GetType();
                return type.FullName;
            }
        }
    }
}
