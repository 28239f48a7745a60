using System;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
	/// <summary>
	/// Model path holding project and model Guids and a folder id. Flags tell whether it is empty,
	/// a server path or a cloud path. It is disposable.
	/// </summary>
	public interface IModelPath : IDisposable, IRevitAdapter
	{
		Guid GetProjectGUID();
		Guid GetModelGUID();
		string GetFolderId();
		string CentralServerPath { get; }
		bool Empty { get; }
		bool ServerPath { get; }
		bool CloudPath { get; }
	}
}
