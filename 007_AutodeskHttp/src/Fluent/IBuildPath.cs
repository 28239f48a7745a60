using Autodesk.Extensions;

namespace Autodesk.Http.Fluent
{
	/// <summary>
	/// Provides a portion of the <see cref="IInvoke"/> fluent route that appends any number of path items
	/// </summary>
	public interface IBuildPath : IBuildQuery
	{
		/// <summary>
		/// Adds a path fragment to the outbound request
		/// </summary>
		/// <remarks>
		/// This is when you want to append additional parameters without an pre-concatenated '/'
		///
		///	Calls to this method are order-specific: all calls are made in the call order, so if you have a path parameter like so:
		///	<code>
		///		path.AddPathFragment("owner1").AddPathFragment("repo").AddPathFragment("issues");
		///	</code>
		///
		/// You would receive a path on the <see cref="Options.BaseUri"/> of:
		///	<code>
		///		/owner1/repo/issues
		///	</code>
		/// </remarks>
		/// <param name="pathItem">A path fragment to add to the uri</param>
		IBuildPath AddPathFragment(string pathItem);

		/// <summary>
		///	Adds a path item enforcing a '/' or URI encoding it so that the value is safe to embed within a URL
		/// </summary>
		IBuildPath AddRelativeUrl(string relativeUrl);
	}
}
