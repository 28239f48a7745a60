namespace JetBrains.Annotations
{
    /// <summary>
    /// Marks a parameter whose argument is fully used while the method runs.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Parameter)]
    internal sealed class InstantHandleAttribute : System.Attribute
    {
        public InstantHandleAttribute()
        {
        }
    }

    /// <summary>
    /// Marks a collection whose items are never null.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Delegate | System.AttributeTargets.Field | System.AttributeTargets.Method |
        System.AttributeTargets.Parameter | System.AttributeTargets.Property)]
    internal sealed class ItemNotNullAttribute : System.Attribute
    {
        public ItemNotNullAttribute()
        {
        }
    }

    /// <summary>
    /// Marks a parameter whose argument is not enumerated by the method.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Parameter)]
    internal sealed class NoEnumerationAttribute : System.Attribute
    {
        public NoEnumerationAttribute()
        {
        }
    }
}
