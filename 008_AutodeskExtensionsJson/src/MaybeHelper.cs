/*
 * Reflection wrapper over one closed Maybe type, used to build, inspect and unwrap Maybe values
 * whose type argument is known only at runtime. The constructor resolves the Value and HasValue
 * getters once, and the other members reuse them.
 */
namespace Autodesk.Extensions.Json
{
    using System;
    using System.Linq;
    using System.Reflection;

    [Obsolete("This class will be retired in a future iteration. Prefer C# 8 nullable functionality.")]
    public class MaybeHelper
    {
        private readonly Type _type;
        private readonly MethodInfo getValueMethodInfo;
        private readonly MethodInfo hasValueMethodInfo;

        public MaybeHelper(Type type)
        {
            Check.IsNotNull(type, nameof(type));
            this._type = type;

            // Types not implementing IReflectedMaybe are refused before any reflection lookup.
            if (!typeof(IReflectedMaybe).IsAssignableFrom(type))
                throw new InvalidOperationException("Not a Maybe type: "+type);

            // For Maybe<int> this yields int.
            this.MaybedType = type.GetGenericArguments().First();
            this.getValueMethodInfo = type.GetProperty("Value")!.GetGetMethod()!;
            this.hasValueMethodInfo = type.GetProperty("HasValue")!.GetGetMethod()!;
        }

        public Type MaybedType { get; }

        /// <summary>
        /// A new empty instance on each access, built with the parameterless constructor.
        /// </summary>
        public object EmptyMaybe => Activator.CreateInstance(this._type)!;

        public object GetContainedValue(object val)
        {
            return this.getValueMethodInfo.Invoke(val, null)!;
        }

        public bool HasValue(object val)
        {
            return (bool)this.hasValueMethodInfo.Invoke(val, null)!;
        }

        public object CreateMaybe(object val)
        {
            // Wraps the value through the type's one-argument constructor.
            return Activator.CreateInstance(this._type, new [] {val})!;
        }
    }
}
