namespace Autodesk.Extensions
{
    /// <summary>
    /// A Maybe whose value can be read without knowing its type argument.
    /// </summary>
    public interface IReflectedMaybe
    {
        object Value { get; }
    }
}
