using Autodesk.Bim360.RevitAPI.Adapters;
using DB = Autodesk.Revit.UI;
using RevitDBES = Autodesk.Revit.DB.ExternalService;
using RevitDBESBE = Autodesk.Revit.DB.ExternalService.ExternalServices.BuiltInExternalServices;
using System;
using System.Linq;
using Autodesk.Bim360.RevitAPI.Adapters.DB.ExternalService;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPIUI.Adapters
{
    /// <summary>
    /// Provides an appearance for the ITemporaryGraphicsHandler interface.
    /// NOTE: This class does not contain all the members from the Revit interface that it adapts. Items may be added if need arises.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class TemporaryGraphicsHandlerAdapter : RevitAdapter<ITemporaryGraphicsHandler>, DB.ITemporaryGraphicsHandler
	{
		public TemporaryGraphicsHandlerAdapter(ITemporaryGraphicsHandler instance) : base(instance)
		{
		}
		public Guid GetServerId()
		{
			return ((IExternalServer)Instance).GetServerId();
		}

		public RevitDBES.ExternalServiceId GetServiceId()
		{
			return RevitDBESBE.TemporaryGraphicsHandlerService;
		}

		public string GetName()
		{
			return ((IExternalServer)Instance).GetName();
		}

		public string GetVendorId()
		{
			return Instance.GetVendorId();
		}

		public string GetDescription()
		{
			return Instance.GetDescription();
		}

		public void OnClick(DB.TemporaryGraphicsCommandData data)
		{
			OnClick(new TemporaryGraphicsCommandDataAdapter(data));
		}

		public void OnClick(ITemporaryGraphicsCommandData data)
		{
			Instance.OnClick(data);
		}
	}
}
