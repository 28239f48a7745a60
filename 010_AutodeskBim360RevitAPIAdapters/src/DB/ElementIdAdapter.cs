using Autodesk.Revit.DB;
using System;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    /// <summary>
    /// Autodesk Revit's ElementId class is used to override the equality operator, therefore,
    /// this has an implicit operator conversion so that the tests can use Autodesk's
    /// equality for comparisons. Do not write tests using the override of this class.
    /// This will fail.
    /// </summary>
    public sealed class ElementIdAdapter : RevitAdapter<ElementId>, IElementId
    {
        public ElementIdAdapter(ElementId instance) : base(instance)
        {
        }

        public long Value => Instance.Value;

        public bool Equals(ElementId other)
        {
            return other != null && other.Value == Value;
        }

        public bool Equals(IElementId other)
        {
            return other != null && other.Value == Value;
        }

        public int CompareTo(IElementId other)
        {
            return other == null ? 1 : Value.CompareTo(other.Value);
        }

        public override bool Equals(object obj)
        {
            var id = obj as ElementId;
            if (id != null)
            {
                return Equals(id);
            }
            var idAdapter = obj as IElementId;
            if (idAdapter != null)
            {
                return Equals(idAdapter);
            }
            if (obj is long)
            {
                var integer = (long)obj;
                return integer == Value;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        /// <summary>
        /// Custom '==' operator used to frilly compare the element IDs with a revit '==' overload, which won't work for our needs.
        /// (as-is) ElementId id = null;
        /// if (id == 1232321)
        /// // The above code causes Revit to crash, but with this override, that will prevent that from occurring since the compiler
        /// knows that the adapter can be null in the equality check.  
        /// </summary>
        /// <param name="one"></param>
        /// <param name="two"></param>
        /// <returns></returns>
        public static bool operator ==(ElementIdAdapter one, object two)
        {
            if (ReferenceEquals(one, null))
            {
                return two == null;
            }
            return one.Equals(two);
        }

        /// <summary>
        /// Custom '==' operator used to frilly compare the element IDs with a revit '==' overload, which won't work for our needs.
        /// (as-is) ElementId id = null;
        /// if (id == 1232321)
        /// // The above code causes Revit to crash, but with this override, that will prevent that from occurring since the compiler
        /// knows that the adapter can be null in the equality check.  
        /// </summary>
        /// <param name="one"></param>
        /// <param name="two"></param>
        /// <returns></returns>
        public static bool operator !=(ElementIdAdapter one, object two)
        {
            if (ReferenceEquals(one, null))
            {
                return two != null;
            }
            return !one.Equals(two);
        }
    }
}
