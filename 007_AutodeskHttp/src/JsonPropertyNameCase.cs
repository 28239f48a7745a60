namespace Autodesk.Http
{
	/// <summary>
	/// Camel is the default argument of the settings provider, not the zero value;
	/// default(JsonPropertyNameCase) is NoChange.
	/// </summary>
	public enum JsonPropertyNameCase
	{
        /// <summary>
        /// Do not make any transformations to the property name.
        /// </summary>
	    NoChange = 0,
        /// <summary>
        /// Lower-camelcase the property names. This is the default.
        /// </summary>
	    Camel = 1,
        /// <summary>
        /// Lower-snake_case the property name.
        /// </summary>
	    Snake = 2
	}
}
