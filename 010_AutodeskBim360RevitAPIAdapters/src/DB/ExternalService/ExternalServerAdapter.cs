/*
 * Wraps a Revit external server and forwards its id and name. MultiServerServiceAdapter.GetServer
 * returns these wrappers, and AddServer unwraps such a wrapper back to the Revit server.
 */
using Autodesk.Revit.DB.ExternalService;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.ExternalService
{
	[ExcludeFromCodeCoverage]
	public class ExternalServerAdapter : RevitAdapter<Autodesk.Revit.DB.ExternalService.IExternalServer>, IExternalServer
	{
		public ExternalServerAdapter(Autodesk.Revit.DB.ExternalService.IExternalServer instance) : base(instance)
		{

		}

		public Guid GetServerId()
		{
			return Instance.GetServerId();
		}

		public string GetName()
		{
			return Instance.GetName();
		}
	}
}
