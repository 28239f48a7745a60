/*
 * Forwards path resolution and joining directly to System.IO.Path behind IPathAdapter. GetFullPath
 * resolves relative paths against the current directory.
 */
using System.IO;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.DesktopConnector.Issues.SystemAdapters
{
	[ExcludeFromCodeCoverage]
	internal class PathAdapter : IPathAdapter
	{
		public string GetFullPath(string path) => Path.GetFullPath(path);

		public string Combine(params string[] paths) => Path.Combine(paths);
	}
}
