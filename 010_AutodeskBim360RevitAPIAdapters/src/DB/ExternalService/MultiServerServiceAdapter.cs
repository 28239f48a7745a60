using Autodesk.Revit.DB.ExternalService;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.ExternalService
{
	/// <summary>
	/// Wraps a Revit MultiServerService. Id-based calls pass straight through. AddServer unwraps
	/// the given server adapter to Revit's IExternalServer, GetServer wraps Revit's result in a new
	/// ExternalServerAdapter, and Dispose disposes the wrapped service. Ids handed to RemoveServer
	/// or SetActiveServers are presumably those listed by GetRegisteredServerIds.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public sealed class MultiServerServiceAdapter : RevitAdapter<MultiServerService>, IMultiServerService
	{
		public MultiServerServiceAdapter(MultiServerService instance) : base(instance)
		{
		}

		public void RemoveServer(Guid serverId)
		{
			Instance.RemoveServer(serverId);
		}

		public IList<Guid> GetActiveServerIds()
		{
			return Instance.GetActiveServerIds();
		}

		public IList<Guid> GetRegisteredServerIds()
		{
			return Instance.GetRegisteredServerIds();
		}

		public void SetActiveServers(IList<Guid> serverIds)
		{
			Instance.SetActiveServers(serverIds);
		}

		public void AddServer(IExternalServer server)
		{
			// Rejects null with a named exception before the unwrapping cast is attempted.
			if (server == null)
			{
				throw new ArgumentNullException(nameof(server));
			}

			// The server must implement IRevitAdapter and wrap a Revit IExternalServer, as
			// ExternalServerAdapter does.
			var packedServer = ((IRevitAdapter)server).ToRevit<Autodesk.Revit.DB.ExternalService.IExternalServer>();
			Instance.AddServer(packedServer);
		}

		public IExternalServer GetServer(Guid serverId)
		{
			// Builds a new wrapper on every call around whatever Revit returns for that id.
			return new ExternalServerAdapter(Instance.GetServer(serverId));
		}

		public void Dispose()
		{
			// Disposes the Revit service itself, so this adapter must not be used afterwards.
			Instance.Dispose();
		}
	}
}
