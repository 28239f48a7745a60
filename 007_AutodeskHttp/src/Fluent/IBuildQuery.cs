using System;

namespace Autodesk.Http.Fluent
{
	/// <summary>
	/// Provides a portion of the <see cref="IInvoke"/> fluent route that appends query string parameters to the request
	/// </summary>
	public interface IBuildQuery : IContent
	{
		IBuildQuery QueryItem(string name, string value);
		IBuildQuery QueryItem(bool enabled, string name, string value);
		IBuildQuery QueryItem(string name, int? value);
		IBuildQuery QueryItem(bool enabled, string name, int? value);
		IBuildQuery QueryItem(string name, long? value);
		IBuildQuery QueryItem(bool enabled, string name, long? value);
		IBuildQuery QueryItem(string name, bool? value);
		IBuildQuery QueryItem(bool enabled, string name, bool? value);
		IBuildQuery QueryItem(string name, Guid? value);
		IBuildQuery QueryItem(bool enabled, string name, Guid? value);
		IBuildQuery QueryEnumItem<T>(string name, T? value) where T : struct, IConvertible; // equivalent to enum constraint
		IBuildQuery QueryEnumItem<T>(bool enabled, string name, T? value) where T : struct, IConvertible; // equivalent to enum constraint
	}
}
