namespace Autodesk.Http.Fluent.Implementation
{
	/// <summary>
	/// Used in conjunction with <see cref="IInvoke.WithSigningPayloadAsFormParameter"/>, this interface is used by a <see cref="IContentMarshaller"/> to overwrite the resulting
	/// signing parameter (since it cannot be obtained at the time of the request before signing)
	/// </summary>
	public interface IFormParametersOverride
	{
		void OverrideKey(string key, string value);
	}
}
