namespace SonarQube.Annotations
{
    /// <summary>
    /// When applied to a parameter, for example to s ... void M([ValidatedNotNull] string s) ...,
    /// a code inspection warns if M is fed null here.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Parameter)]
    internal sealed class ValidatedNotNullAttribute : System.Attribute
    {
        public ValidatedNotNullAttribute()
        {
        }
    }
}
